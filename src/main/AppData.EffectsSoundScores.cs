/*
 * Runs per-frame visual effects for AppData and also handles background music, sound effects,
 * jingles, stored high scores and a few dialog helpers. Effects are int arrays kept in two lists,
 * effect_ and effect_subWin_. Element 0 of each array picks the effect kind, and the other slots
 * hold that kind's timers, positions, velocities or values. UpdateEffect and UpdateEffectSubWin
 * move timers and motion forward and drop records that have expired. DrawEffect and
 * DrawEffectSubWin only read the records and render them. The Removee methods drop records by a
 * kind bitmask. Any slot layout used by one kind has to match between its update and draw cases.
 */
using System;
using kairo.unity.util;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using kairo.unity.form;
using game;
using data;
using form;

namespace main {
	public partial class AppData {

		/// <summary>
		/// Walks effect_ from front to back without changing it. When flg_draw has EFF_FLG_GAME
		/// set, slot 1 must equal the current store index, and this check applies to every kind.
		/// After that, a record is drawn only if bit (1 &lt;&lt; kind) is set in flg_draw.
		/// </summary>
		public void DrawEffect( Graphics g, int flg_draw ) {
			int	store_now = GetNowStoreIndex();
			for ( int c0 = 0; c0 < effect_.Size(); c0++ ) {
				int []	eff_params = (int []) effect_.ElementAt( c0 );
				if ( BitUtil.Check( flg_draw, EFF_FLG_GAME ) && eff_params[1] != store_now )
				    continue;
				if ( !BitUtil.Check( flg_draw, 1 << eff_params[0] ) )
				    continue;
				switch ( eff_params[0] ) {
				case 0:
					// Kind 0: slot 5 is a frame counter that UpdateEffect raises until
					// EFF_INCOME_TIME. A negative value means the effect has not started yet. The
					// counter also picks the row of EFPOS_DATA[0] that offsets the base point in
					// slots 2 and 3.
					if ( eff_params[5] < 0 ) {
						continue;
					}
					screen_pos[0] = eff_params[2] + EFPOS_DATA[0][eff_params[5]][0];
					screen_pos[1] = eff_params[3] + EFPOS_DATA[0][eff_params[5]][1];
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					// Culls a 48x25 box, centred horizontally and ending at the point, against the
					// view rectangle.
					if ( !GameUtil.ChRectHitRect( camera_pos[0] - 24, camera_pos[1] - 25, 48, 25,
					                             GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false ) ) {
						continue;
					}

                    // Non-Japanese builds draw through DrawMoney_en. The Japanese branch lays out
                    // the digit sprites by hand.
                    if (!MyFormBase.Jp())
                    {
                        DrawMoney_en(g, 6, eff_params[4], camera_pos[0], camera_pos[1], 0,0,2);
                    }
                    else
                    {
                        int fixlen = 0;
					    // The width is 9 for the leading frame 11 plus 8 per digit of the raw
					    // value, not counting commas. For example, 12345 gives 9 + 40 = 49, so x
					    // starts 24 px left of centre.
					    int	str_w = 9;
					    str_w += java.lang.StringEx.Length( java.lang.JString.ValueOf( eff_params[4] ) ) * 8;

					    int	x = camera_pos[0] - str_w / 2;
					    int	y = camera_pos[1];

					    String	str = CommaSeparate( eff_params[4] );
					    // fixlen is 0, so the substring keeps the whole comma-separated string.
					    str = java.lang.StringEx.SubstringJ( str, 0, java.lang.StringEx.Length( str ) - fixlen );

					    resCom_.seb[6].DrawFrame( g, x, y, resCom_.img, 11, -1 );
					    x += 9;
					    bool	flg_comma = false;
					    for ( int c1 = 0; c1 < java.lang.StringEx.Length( str ); c1++ ) {
						    char	ch = java.lang.StringEx.CharAt( str, c1 );
						    // A comma takes no horizontal space. It only sets a flag so that comma
						    // frame 10 is drawn 2 px left of the next digit. For "1,234", digit 1
						    // goes at x, digit 2 at x+8, and the comma at x+6.
						    if ( ch == ',' ) {
							    flg_comma = true;
							    continue;
						    }
						    // ch - '0' turns a digit character into sprite frames 0 to 9.
						    resCom_.seb[6].DrawFrame( g, x, y, resCom_.img, ch - '0', -1 );
						    if ( flg_comma ) {
							    resCom_.seb[6].DrawFrame( g, x - 2, y, resCom_.img, 10, -1 );
							    flg_comma = false;
						    }
						    x += 8;
					    }
                    }

					break;
				case 1:
					if ( eff_params[5] < 0 ) {
						continue;
					}
					screen_pos[0] = eff_params[2] + EFPOS_DATA[0][eff_params[5]][0];
					screen_pos[1] = eff_params[3] + EFPOS_DATA[0][eff_params[5]][1];
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					// Kind 1 shares kind 0's timing and position rules but prints the raw value as
					// text and skips view culling.
					g.DrawString( "" + eff_params[4], camera_pos[0], camera_pos[1] );

					break;
				case 2:
					// Kind 2: slot 2 is the timer, and a negative value means a delay. Slot 4
					// chooses a customer (0) or a clerk, looked up by store slot 1 and id slot 8.
					if ( eff_params[2] < 0 ) {
						continue;
					}
					Human	human = null;
					if ( eff_params[4] == 0 ) {
						human = hm.GetHumanFromId( eff_params[1], eff_params[8] );
					} else {
						human = hm.GetClerkFromId( eff_params[1], eff_params[8] );
					}
					if ( human == null ) {
						continue;
					}
					screen_pos[0] = human.screen_pos[0];
					screen_pos[1] = human.screen_pos[1] + EFF_HUMANFUKIDASHI_INIY;
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					if ( !GameUtil.ChRectHitRect( camera_pos[0] - 36, camera_pos[1] - 12, 72, 21,
					                             GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false ) ) {
						continue;
					}

					string	msg = null;
                
					// The message is picked by group slot 5 and entry slot 6, then localised and
					// trimmed.
					msg = Language.LT( fukiMessage[eff_params[5]][eff_params[6]], "" ).Trim();

					Balloon	balloon = new Balloon( msg, -15972869 );
				  	// Message groups 16 and 23 get a different text colour from the balloon
				  	// default.
				  	if ( (eff_params[5]==16) || (eff_params[5]==23) )			balloon.TextColor = -51144;
					balloon.Draw( g, camera_pos[0]+2, camera_pos[1]+15 );
					break;
				case 3:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					Human	cus = null;
					// Kind 3: the customer comes from store slot 1 and id slot 3, and slot 2 is
					// the timer.
					cus = hm.GetHumanFromId( eff_params[1], eff_params[3] );
					if ( cus == null ) {
						continue;
					}
					screen_pos[0] = cus.screen_pos[0];
					screen_pos[1] = cus.screen_pos[1] + PlayerData.EFF_STOREEVA_INITY;
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					if ( !GameUtil.ChRectHitRect( camera_pos[0] - 24, camera_pos[1] - 25, 48, 25,
					                             GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false ) ) {
						continue;
					}
                    DrawSeb(g, camera_pos[0], camera_pos[1], resCom_.seb[42], resCom_.img[53], 0);

					int	rate;
					// Converts timer slot 2 from the range TIME1..TIME1+TIME2 into the range
					// between the values in slots 4 and 5, giving the displayed rate.
					rate = GameUtil.RateConvert( eff_params[2], PlayerData.EFF_STOREEVA_TIME1,
					                            PlayerData.EFF_STOREEVA_TIME1 + PlayerData.EFF_STOREEVA_TIME2, eff_params[4], eff_params[5], true );
					// Below 100 the number is drawn. Exactly 100 shows frame 12 of another sprite
					// set instead. Above 100 nothing is drawn.
					if ( rate < 100 ) {
						DrawNumImage( g, 11, rate, camera_pos[0] + 8, camera_pos[1] - 21, 0, 4 );
					} else if ( rate == 100 ) {
                        DrawSeb(g, camera_pos[0] + 8-16, camera_pos[1] - 21, resCom_.seb[11], resCom_.img[18], 12);
					}

					int	row;
					// Maps rate 0..100 to a bar width of 0..40 px, so rate 50 gives a 20 px wide,
					// 2 px tall strip cut from the source image.
					row = GameUtil.RateConvert( rate, 0, 100, 0, 40, true );

					g.DrawImage( resCom_.img[53], camera_pos[0] - 20, camera_pos[1] - 9, 4, 31, row, 2 );
					break;
				case 4:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					Human	clerk = null;
					clerk = hm.GetClerkFromId( eff_params[1], eff_params[7] );
					if ( clerk == null ) {
						continue;
					}
					screen_pos[0] = clerk.screen_pos[0];
					screen_pos[1] = clerk.screen_pos[1] + PlayerData.EFF_EXP_INITY;
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					if ( !GameUtil.ChRectHitRect( camera_pos[0] - 24, camera_pos[1] - 25, 48, 25,
					                             GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false ) ) {
						continue;
					}
					// Kind 4: the elapsed frames are capped at slot 3, so the label stops moving
					// after that point. UpdateEffect keeps the record for slot 4 more frames so it
					// stays visible.
					int	exp_sum1 = eff_params[2];
					if ( exp_sum1 > eff_params[3] ) {
						exp_sum1 = eff_params[3];
					}
					int	exp_row1;
					// Gives the displacement under constant acceleration in thousandths of a
					// pixel: velocity slot 5 times t, plus acceleration slot 6 times t(t+1)/2.
					// With slot 5 = -2000, slot 6 = 100 and t = 10, this is -20000 + 5500 =
					// -14500, which draws 14 px up.
					exp_row1 = eff_params[5] * exp_sum1 + eff_params[6] * exp_sum1 * ( exp_sum1 + 1 ) / 2;

                    // For zh-CN, a bold text label replaces the image. The font size is saved
                    // first and restored afterwards so that later drawing keeps its size.
                    if (Language.GetLanguageCode() != "zh-CN")
                    {
					    g.DrawImage( resCom_.img[54], camera_pos[0] - 14, camera_pos[1] - 8 + exp_row1 / 1000 );
                    }
                    else
                    {
                        Font f = new Font();

                        int fs;

                        fs = f.GetSize();
                        f.SetSize(8,true); g.SetFont( f );

                        g.SetColor(0,247,154);

                         g.DrawStringBold( "经验值", camera_pos[0] - 14 - 10 , camera_pos[1] - 8 + exp_row1 / 1000-3, -16777216 );

                        f.SetSize(fs,true); g.SetFont( f );
                    }
					// The number in slot 8 is drawn 2 px above the label and moves with it.
					DrawNumImage( g, 10, eff_params[8], camera_pos[0], camera_pos[1] - 10 + exp_row1 / 1000 );
					break;
				case 5:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					Human	clerk2 = null;
					clerk2 = hm.GetClerkFromId( eff_params[1], eff_params[7] );
					if ( clerk2 == null ) {
						continue;
					}
					screen_pos[0] = clerk2.screen_pos[0];
					screen_pos[1] = clerk2.screen_pos[1] + PlayerData.EFF_LVUP_INITY;
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					if ( !GameUtil.ChRectHitRect( camera_pos[0] - 15, camera_pos[1] - 15, 39, 15,
					                             GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false ) ) {
						continue;
					}
					// Kind 5 uses the same capped-acceleration offset as kind 4.
					int	exp_sum2 = eff_params[2];
					if ( exp_sum2 > eff_params[3] ) {
						exp_sum2 = eff_params[3];
					}
					int	exp_row2;
					exp_row2 = eff_params[5] * exp_sum2 + eff_params[6] * exp_sum2 * ( exp_sum2 + 1 ) / 2;

					int	seq;
					// Toggles the sprite frame every 6 frames: timer 14 gives (14 % 12) / 6 = 0,
					// and timer 20 gives 8 / 6 = 1.
					seq = (eff_params[2] % 12) / 6;
					DrawSeb( g, camera_pos[0], camera_pos[1] + exp_row2 / 1000, resCom_.seb[58], resCom_.img[71], seq );
					break;
				case 6:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					Human	clerk3 = null;
					// Kind 6: the clerk is found by store slot 1 and id slot 3, and its energy
					// sets the bar size.
					clerk3 = hm.GetClerkFromId( eff_params[1], eff_params[3] );
					if ( clerk3 == null ) {
						continue;
					}
					screen_pos[0] = clerk3.screen_pos[0];
					screen_pos[1] = clerk3.screen_pos[1] + PlayerData.EFF_GETENE_INITY;
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					if ( !GameUtil.ChRectHitRect( camera_pos[0] - 16, camera_pos[1] - 5, 31, 5,
					                             GameForm.VIEW_X, GameForm.VIEW_Y, GameForm.VIEW_W, GameForm.VIEW_H, false ) ) {
						continue;
					}

					ClerkData	cdata = clerkData_[clerk3.data_index];
					
					// The bar is 1 px plus 3 px per energy point, so 4 points make it 13 px wide,
					// centred on the clerk.
					int	egw = 1 + cdata.p_energy_ * 3;

                    g.DrawImage(resCom_.img[50], camera_pos[0] - egw/2, camera_pos[1], 0, 0, egw, 5);

					int	rt;
					// rt runs from slot 4 minus 1 up to slot 4 during the TIME1..TIME1+TIME2
					// window. A negative result skips the fill and the edge line.
					rt = GameUtil.RateConvert( eff_params[2], PlayerData.EFF_GETENE_TIME1,
					                          PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2, eff_params[4] - 1, eff_params[4], true );

					if ( rt < 0 ) {
						continue;
					}

					int	egt = 0;
					// Only inside that window does a 3x3 piece at the end of the filled part move,
					// by egt thousandths, using the acceleration formula with the window-relative
					// time. Outside the window only the rt * 3 px fill is drawn.
					if ( eff_params[2] >= PlayerData.EFF_GETENE_TIME1 && eff_params[2] < PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2 ) {
						int	sub_t;
						sub_t = Clamp( eff_params[2], PlayerData.EFF_GETENE_TIME1, PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2 )
						        - PlayerData.EFF_GETENE_TIME1;
						egt = 0 + eff_params[5] * sub_t + eff_params[6] * sub_t * ( sub_t + 1 ) / 2;

                        g.DrawImage(resCom_.img[50], camera_pos[0] - egw/2+1, camera_pos[1]+1,
						           1, 5, rt * 3, 3 );
                        g.DrawImage(resCom_.img[50], camera_pos[0] - egw/2+1 + rt * 3, camera_pos[1]+1 + egt / 1000,
						           1+rt*3, 5, 3, 3 );
					} else {
                        g.DrawImage(resCom_.img[50], camera_pos[0] - egw/2+1, camera_pos[1]+1,
						           1, 5, rt * 3, 3 );
					}
                    g.SetColor(Graphics.GetColorOfRGB(47, 103, 19));
					// A 5 px vertical line marks the bar's right edge at x = centre - egw/2 + egw
					// - 1.
					g.DrawLine( camera_pos[0] - egw / 2 + egw - 1, camera_pos[1],
					           camera_pos[0] - egw / 2 + egw - 1, camera_pos[1] + 4, 1f ); 
					break;
				case 7:
				case 8:
				case 9:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					// Kinds 7 to 9 store their screen position in thousandths in slots 4 and 5,
					// and slot 9 is the sprite frame.
					DrawSeb( g, eff_params[4] / 1000, eff_params[5] / 1000,
					        resCom_.seb[40], resCom_.img[125], eff_params[9] );
					if ( eff_params[0] == 8 ) {
						if ( eff_params[9] <= 2 ) {
							// For kind 8 only, the value in slot 10 is shown while the frame is 2
							// or less. Positive values use style 6. Zero and negative values use
							// style 4 with the sign removed.
							if ( eff_params[10] > 0 ) {
								DrawNumImage( g, 6, eff_params[10], eff_params[4] / 1000, eff_params[5] / 1000 );
							} else {
								DrawNumImage( g, 4, -eff_params[10], eff_params[4] / 1000, eff_params[5] / 1000 );
							}
						}
					}
					break;
				case 10:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					// Kind 10 uses the same sign rule for slot 9, with its position in thousandths
					// in slots 5 and 6.
					if ( eff_params[9] > 0 ) {
						DrawNumImage( g, 6, eff_params[9], eff_params[5] / 1000, eff_params[6] / 1000 );
					} else {
						DrawNumImage( g, 4, -eff_params[9], eff_params[5] / 1000, eff_params[6] / 1000 );
					}
					break;
				case 11:
					Human	cook = PlayerData.kitchen_clerk;
					int		bkx;
					int		bky;
					// Kind 11 places a balloon under the kitchen clerk. The centre x comes from
					// 120 px left of (VIEW_X + VIEW_W) / 2 plus the cook's x divided by EVA_MAX,
					// and the value is kept in bky. When soft-label space is short, the view
					// offset is dropped and a fixed row is used.
					bkx = ( GameForm.VIEW_X + GameForm.VIEW_W ) / 2 -120; 
					bky = (int) cook.pos.x_ / EVA_MAX + bkx;
					int	kitemu_y;
					kitemu_y = GameForm.VIEW_Y + GameForm.VIEW_H - 3 - EFF_HUMANFUKIDASHI_INIY - 18+8;

					if(isSoftLabelSpaceShort())
					{
						bky = (int) cook.pos.x_ / EVA_MAX;
						kitemu_y = EVENT_COLLECT20;
					}

					if ( eff_params[2] < 0 ) {
						continue;
					}

					int	kit_im_w1 = eff_params[6];
					// Widths up to 60 take a single slice centred on source x 36. Wider balloons
					// are tiled from source x 6 in pieces of at most 27 px (8 * 2 + 11), so 70 px
					// becomes 27 + 27 + 16. A 5 px centre piece is then drawn at bky - 2.
					if ( kit_im_w1 <= 60 ) {  
						g.DrawImage( resCom_.img[37], bky - kit_im_w1 / 2, kitemu_y,
						            36 - kit_im_w1 / 2, 0, kit_im_w1, 21 );
					} else {
						int	kit_im_w2 = kit_im_w1;
						int	kit_im_x = bky - kit_im_w1 / 2;
						for (;;) {
							int	w3 = ClampMax( 8 * 2 + 11, kit_im_w2);
							g.DrawImage( resCom_.img[37], kit_im_x, kitemu_y, 6, 0, w3, 21 );
							kit_im_x += w3;
							kit_im_w2 -= w3;
							if ( kit_im_w2 <= 0 ) {
								break;
							}
						}

						g.DrawImage( resCom_.img[37], bky - 2, kitemu_y, 33, 0, 5, 21 );
					}
					// End caps, frames 0 and 1, go just outside both edges. The text in slot 4 is
					// then drawn over the balloon with slot 5 as the entry.
					DrawSeb( g, bky - kit_im_w1 / 2 - 6, kitemu_y, resCom_.seb[23], resCom_.img[37], 0 );
					DrawSeb( g, bky + kit_im_w1 / 2, kitemu_y, resCom_.seb[23], resCom_.img[37], 1 );
					g.SetColor( Graphics.GetColorOfRGB( 0x00, 0x00, 0x00 ) );
					g.DrawString( "" + Human.ef_fukiMessage[eff_params[4]][eff_params[5]],bky, kitemu_y + 3, 2);

					break;
				case 12:
					// Kinds 12 and 13 are drawn by the mini-game form, which reads the same
					// record.
					frmMiniGame_.DrawEffect_fukidashi( g, eff_params );
					break;
				case 13:
					frmMiniGame_.DrawEffect_bonusPt( g, eff_params );
					break;
				case 14:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					// Kind 14 is anchored to the first entry in kitanime_pos[5] of the map in slot
					// 1.
					Map map = GetMaps()[eff_params[1]];
					Vector3D	pos3;
					pos3 = (Vector3D) map.kitanime_pos[5].ElementAt( 0 );
					Camera.ConvertGlobalToCamera( pos3, camera_pos );
					int	sek;
					// Steps through four frames across duration slot 3. For example, timer 5 with
					// duration 20 gives 5 * 4 / 20 = 1, and the result is held at 3.
					sek = ClampMax( eff_params[2] * 4 / eff_params[3], 3 );
					
					DrawSeb( g, camera_pos[0] + 3, camera_pos[1] - 8, resCom_.seb[51], resCom_.img[64], sek );
				
					break;
				case 15:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					// Kind 15 draws a fixed image offset 18 px left and 20 px down from the point
					// in slots 4 and 5.
					screen_pos[0] = eff_params[4] - 18;
					screen_pos[1] = eff_params[5] + 20;
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					g.DrawImage( resCom_.img[66], camera_pos[0], camera_pos[1] );

					break;
				case 16:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					screen_pos[0] = eff_params[4];
					screen_pos[1] = eff_params[5];
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );
					// Splits duration slot 3 into thirds. With 30 frames, timers 0–9 give frame 0,
					// 10–19 give 1 and 20–29 give 2, and anything beyond is held at 2.
					int	fi_se = eff_params[2] / ( eff_params[3] / 3 );
					if ( fi_se >= (3) ) {
						fi_se = ( 3 - 1 );
					}
					DrawSeb( g, camera_pos[0], camera_pos[1], resCom_.seb[67], resCom_.img[88], fi_se );

					break;
				case 17:
					if ( eff_params[2] < 0 ) {
						continue;
					}
					screen_pos[0] = eff_params[4];
					screen_pos[1] = eff_params[5];
					Camera.ConvertScreenToCamera( screen_pos, camera_pos );

					// ba_se is 0 in the first half and 1 in the second, so the drawn frame goes
					// from 3 to 0.
					int	ba_se = eff_params[2] / ( eff_params[3] / 2 );
					if ( ba_se >= (2) ) {
						ba_se = ( 2 - 1 );
					}
					DrawSeb( g, camera_pos[0], camera_pos[1], resCom_.seb[67], resCom_.img[88], 3 + ba_se * (-3) );

					break;
				}
			}
		}

		/// <summary>
		/// Loops backwards so that RemoveElementAt does not shift an unvisited record into the
		/// current index. Only kinds whose bit is set in flg_update are advanced. Kinds 7, 9 and 10
		/// have no case here, so this method never advances or removes them.
		/// </summary>
		public void UpdateEffect( int flg_update ) {
			for ( int c0 = effect_.Size() - 1; c0 >= 0; c0-- ) {
				int []	eff_params = (int []) effect_.ElementAt( c0 );
				if ( !BitUtil.Check( flg_update, 1 << eff_params[0] ) )
				    continue;
				switch ( eff_params[0] ) {
				case 0:
					// Kinds 0 and 1 count up their slot 5 counter and expire at EFF_INCOME_TIME.
					eff_params[5]++;
					if ( eff_params[5] >= EFF_INCOME_TIME ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 1:
					eff_params[5]++;
					if ( eff_params[5] >= EFF_INCOME_TIME ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 2:
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 3:
					eff_params[2]++;
					if ( eff_params[2] >= ( PlayerData.EFF_STOREEVA_TIME1 + PlayerData.EFF_STOREEVA_TIME2
							               + PlayerData.EFF_STOREEVA_TIME3 ) ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 4:
					eff_params[2]++;
					// Kinds 4 and 5 live for the movement span in slot 3 plus the hold time in
					// slot 4.
					if ( eff_params[2] >= eff_params[3] + eff_params[4] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 5:
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] + eff_params[4] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 6:
					eff_params[2]++;
					if ( eff_params[2] >= ( PlayerData.EFF_GETENE_TIME1 + PlayerData.EFF_GETENE_TIME2
							               + PlayerData.EFF_GETENE_TIME3 ) ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 8:
					// Kind 8: acceleration slot 8 is added to velocity slot 7. Once the velocity
					// turns positive, both are zeroed so the item rises and then stops. For
					// example, velocity -3000 with acceleration 500 reaches zero after 6 frames.
					// Position slot 5 is in thousandths.
					eff_params[7] += eff_params[8];
					if ( eff_params[7] > 0 ) {
						eff_params[7] = 0;
						eff_params[8] = 0;
					}
					eff_params[5] += eff_params[7];
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 11:
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 12:
					eff_params[1]++;
					if ( eff_params[1] >= eff_params[2] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 13:
					// Kind 13: until 4 frames before EFF_BONUSICON_TIME2, slot 5 grows by 200000
					// times slot 6 divided by the number of EFPOS_DATA[13] rows, plus a random
					// value from -10000 to 10000. With slot 6 = 1 and 10 rows, that is about 20000
					// per frame.
					if ( eff_params[1] < EFF_BONUSICON_TIME2 - 4 ) {
						int	bp_add_sum = 200000 * eff_params[6];
						int	bp_add_per = bp_add_sum / EFPOS_DATA[13].Length;
						int	bp_buf = eff_params[5];
						bp_buf += bp_add_per + GameUtil.RateConvert( GameUtil.Random( 100 ), 0, 99, -10000, 10000, true );
						eff_params[5] = bp_buf;
					}
					eff_params[1]++;
					if ( eff_params[1] >= eff_params[2] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 14:
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 15:
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 16:
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				case 17:
					eff_params[2]++;
					if ( eff_params[2] >= eff_params[3] ) {
						effect_.RemoveElementAt( c0 );
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Removes every record whose kind bit is set in flg_remove. The loop runs backwards so
		/// that no index is skipped after a removal.
		/// </summary>
		public void RemoveeEffect( int flg_remove ) {
			for ( int c0 = effect_.Size() - 1; c0 >= 0; c0-- ) {
				int []	eff_params = (int []) effect_.ElementAt( c0 );
				if ( !BitUtil.Check( flg_remove, 1 << eff_params[0] ) )
				    continue;
				effect_.RemoveElementAt( c0 );
			}
		}
		
		/// <summary>
		/// Sub-window effects use slot 1 as a timer, and a negative value means a start delay. X in
		/// slot 4 is in whole pixels, and y in slot 5 is in thousandths.
		/// </summary>
		public void DrawEffectSubWin( Graphics g ) {
			int	store_now = GetNowStoreIndex();
			for ( int c0 = 0; c0 < effect_subWin_.Size(); c0++ ) {
				int []	eff_params = (int []) effect_subWin_.ElementAt( c0 );
				switch ( eff_params[0] ) {
				case 16:
					if ( eff_params[1] < 0 ) {
						continue;
					}
					// Slot 8 picks the source: 0 is a food icon, 1 is a menu icon, and 2 is a
					// money amount. Icons are 16x16 on a sheet with 15 per row, so icon 17 is cut
					// from (32, 16).
					if ( eff_params[8] == 0 ) {
						Food	food = food_[eff_params[9]];
						g.DrawImage( resCom_.img[111], eff_params[4] - 8, eff_params[5] / 1000 - 8,
						            food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16 );
					} else if ( eff_params[8] == 1 ) {
						Menu	menu = menu_[eff_params[9]];
						g.DrawImage( resCom_.img[112], eff_params[4] - 8, eff_params[5] / 1000 - 8,
						            menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16 );
					} else if ( eff_params[8] == 2 ) {
                        if (!MyFormBase.Jp())
                        {
                            DrawMoney_en(g, 6, eff_params[9], eff_params[4], eff_params[5] / 1000-5, 0,0,2);
                        }
                        else
                        {
						    // Same comma-overlay digit layout as kind 0 in DrawEffect, drawn 5 px
						    // higher.
						    String	str = CommaSeparate( eff_params[9] );
						    str = java.lang.StringEx.SubstringJ( str, 0, java.lang.StringEx.Length( str ) );

						    int	str_w = 9;
						    str_w += java.lang.StringEx.Length( java.lang.JString.ValueOf( eff_params[9] ) ) * 8;

						    int	x = eff_params[4] - str_w / 2;
						    int	y = eff_params[5] / 1000 - 5;

						    resCom_.seb[6].DrawFrame( g, x, y, resCom_.img, 11, -1 );
						    x += 9;
						    bool	flg_comma = false;
						    for ( int c1 = 0; c1 < java.lang.StringEx.Length( str ); c1++ ) {
							    char	ch = java.lang.StringEx.CharAt( str, c1 );
							    if ( ch == ',' ) {
								    flg_comma = true;
								    continue;
							    }
							    resCom_.seb[6].DrawFrame( g, x, y, resCom_.img, ch - '0', -1 );
							    if ( flg_comma ) {
								    resCom_.seb[6].DrawFrame( g, x - 2, y, resCom_.img, 10, -1 );
								    flg_comma = false;
							    }
							    x += 8;
						    }
                        }
					}
					break;
				case 17:
					if ( eff_params[1] < 0 ) {
						continue;
					}
					DrawSeb( g, eff_params[4] - 5, eff_params[5] / 1000 - 10, resCom_.seb[41], resCom_.img[51], 0 );
					break;
				case 18:
					if ( eff_params[1] < 0 ) {
						continue;
					}
					// Kind 18: the width of the digits positions a sign sprite left of the number.
					// For a negative value, the "-" character is left out of the width by the -1.
					if ( eff_params[9] >= 0 ) {
						int	plus_str_w = java.lang.StringEx.Length( java.lang.JString.ValueOf( eff_params[9] ) ) * 8;
						DrawNumImageComma( g, 6, eff_params[9], eff_params[4], eff_params[5] / 1000, 0, 1, 4);
						DrawSeb( g, eff_params[4] - plus_str_w - 8, eff_params[5] / 1000,
						        resCom_.seb[6], resCom_.img[13], 14 );
					} else {
						int	minus_str_w = ( java.lang.StringEx.Length( java.lang.JString.ValueOf( eff_params[9] ) ) - 1) * 8;
						DrawNumImage( g, 12, -eff_params[9], eff_params[4], eff_params[5] / 1000,
						             0, 4 );
						DrawSeb( g, eff_params[4] - minus_str_w - 8, eff_params[5] / 1000,
						        resCom_.seb[12], resCom_.img[18], 11 );
					}
					break;
				case 19:
					if ( eff_params[1] < 0 ) {
						continue;
					}
					int	t_val = eff_params[9];
					// When sysSave_.ints[14] is 1, the value is divided by 100 only for measuring
					// the sign offset. DrawMoney_en still receives the unscaled slot 9.
					bool	android_flg = (GetInstance().sysSave_.ints[14] == 1) ? true : false;
					if ( android_flg == true ) {
						t_val = t_val / 100;
					}
					int	t_str_w = java.lang.StringEx.Length( java.lang.JString.ValueOf( java.lang.JMath.Abs(t_val) ) ) * 8;
					if ( t_val >= 0 ) {
						DrawMoney_en( g, 6, eff_params[9], eff_params[4], eff_params[5] / 1000,
						             0, 0, 4, false);
						DrawSeb( g, eff_params[4] - t_str_w - 10 + 2, eff_params[5] / 1000,
						 resCom_.seb[6], resCom_.img[13], 14 );
					} else {
						DrawMoney_en( g, 15, -eff_params[9], eff_params[4], eff_params[5] / 1000,
						             0, 0, 4, false);
						DrawSeb( g, eff_params[4] - t_str_w - 10 + 2, eff_params[5] / 1000,
						        resCom_.seb[15], resCom_.img[21], 15 );
					}
					break;
				}
			}
		}

		/// <summary>
		/// Slot 1 counts up from a negative delay, and nothing moves until it reaches 0. Velocity
		/// slot 6 and acceleration slot 7 move y slot 5. At slot 2 the motion stops. The record is
		/// removed after slot 3 more frames of holding.
		/// </summary>
		public void UpdateEffectSubWin() {
			for ( int c0 = effect_subWin_.Size() - 1; c0 >= 0; c0-- ) {
				int []	eff_params = (int []) effect_subWin_.ElementAt( c0 );
				switch ( eff_params[0] ) {
				case 16:
					eff_params[1]++;
					if ( eff_params[1] < 0 ) {
						continue;
					}
					eff_params[6] += eff_params[7];
					eff_params[5] += eff_params[6];
					if ( eff_params[1] == eff_params[2] ) {
						eff_params[6] = 0;
						eff_params[7] = 0;
					}
					if ( eff_params[1] >= eff_params[2] + eff_params[3] ) {
						effect_subWin_.RemoveElementAt( c0 );
					}
					break;
				case 17:
					eff_params[1]++;
					if ( eff_params[1] < 0 ) {
						continue;
					}
					eff_params[5] += eff_params[6];
					if ( eff_params[1] == eff_params[2] ) {
						eff_params[6] = 0;
					}
					if ( eff_params[1] >= eff_params[2] + eff_params[3] ) {
						effect_subWin_.RemoveElementAt( c0 );
					}
					break;
				case 18:
				case 19:
					eff_params[1]++;
					if ( eff_params[1] < 0 ) {
						continue;
					}
					eff_params[6] += eff_params[7];
					eff_params[5] += eff_params[6];
					// Kinds 18 and 19 also stop y at the limit in slot 8.
					if ( eff_params[5] > eff_params[8] ) {
						eff_params[5] = eff_params[8];
					}
					if ( eff_params[1] == eff_params[2] ) {
						eff_params[6] = 0;
						eff_params[7] = 0;
					}
					if ( eff_params[1] >= eff_params[2] + eff_params[3] ) {
						effect_subWin_.RemoveElementAt( c0 );
					}
					break;
				}
			}
		}

		/// <summary>
		/// Same backward bitmask removal as RemoveeEffect, applied to the sub-window list.
		/// </summary>
		public void RemoveeEffectSubWin( int flg_remove ) {
			for ( int c0 = effect_subWin_.Size() - 1; c0 >= 0; c0-- ) {
				int []	eff_params = (int []) effect_subWin_.ElementAt( c0 );
				if ( !BitUtil.Check( flg_remove, 1 << eff_params[0] ) )
				    continue;
				effect_subWin_.RemoveElementAt( c0 );
			}
		}

		/// <summary>
		/// Takes a zero-based month: 2–4 is spring, 5–7 summer and 8–10 autumn. Every other value,
		/// including 11, 0, 1 and any value out of range, falls through to winter.
		/// </summary>
		public int GetSeason( int month ) {
			if ( 3 <= ( month + 1 ) && ( month + 1 ) <= 5 ) {
				return (int) form.GameForm.SEASSON_SPRING;
			}
			if ( 6 <= ( month + 1 ) && ( month + 1 ) <= 8 ) {
				return (int) form.GameForm.SEASSON_SUMMER;
			}
			if ( 9 <= ( month + 1 ) && ( month + 1 ) <= 11 ) {
				return (int) form.GameForm.SEASSON_FALL;
			}
			return (int) form.GameForm.SEASSON_WINTER;
		}

		/// <summary>
		/// Each element is cast to JInteger, so any element of another type throws
		/// InvalidCastException.
		/// </summary>
		public int[] IntegerVectorToIntAry( java.util.Vector ary ) {
			int[]	buf = new int[ary.Size()];
			for ( int c0 = 0; c0 < buf.Length; c0++ ) {
				buf[c0] = ( (java.lang.JInteger) ary.ElementAt( c0 ) ).IntValue();
			}
			return buf;
		}

		/// <summary>
		/// Does nothing if sounds are not loaded or the requested track is already in state 2.
		/// Otherwise it stops every BGM entry in state 2 before playing the new one and records its
		/// id in PlayerData.
		/// </summary>
		public void PlayBgm( int bgm ) {
			if ( resSound_.sound == null ) {
				return;
			}
			if ( resSound_.sound[bgm].GetState() == 2 ) {
				return;
			}
			for ( int c0 = 0; c0 < BGM.Length; c0++ ) {
				if ( resSound_.sound[BGM[c0]].GetState() == 2 ) {
					resSound_.sound[BGM[c0]].Stop();
				}
			}
			kairo.unity.ui.SoundPlayer	player = kairo.unity.ui.SoundPlayer.GetInstance();
			player.Play( resSound_.sound[bgm] );
			PlayerData.GetInstance().bgmId_ = bgm;
		}
		
		public void PlaySe( int se ) {
			kairo.unity.ui.SoundPlayer	player = kairo.unity.ui.SoundPlayer.GetInstance();
			player.Play( resSound_.sound[se] );
		}

		public void PlayJingle( int jingle ) {
            // Registers the sound with Main as a jingle with argument 20, then plays it through
            // the normal sound-effect path.
            Main.SetJingle(resSound_.sound[jingle], 20);
			PlaySe( jingle );
		}

		/// <summary>
		/// Prefers the HTTP layer's error text and falls back to a fixed Japanese message when none
		/// is set.
		/// </summary>
		public string GetHttpErrorText() {
			string	str = "通信を許可し電波状況<br>を確認して下さい";
			if (	Http.GetErrorText() != null ) {
				str = Http.GetErrorText();
			}
			return str;
		}

		public bool ShowNews( int id, string arg ) {
			FormManager		fm = FormManager.GetInstance();
			fm.Push( SubForm.MakeNews( id, arg ) );
			// Pushes the news form, then a notice dialog on top of it. Only the second push's
			// result is returned.
			return fm.Push( SubForm.MakeDialog( "まんぷく新聞最新号<br>が発行されました" ) );
		}

		/// <summary>
		/// Slots 0 to 3 of sysSave_.lngs hold the score, net score, money score and net money
		/// score, in that order.
		/// </summary>
		public long GetHighScore() {
			return sysSave_.lngs[0];
		}
		
		public void SetHighScore( long score ) {
			sysSave_.lngs[0] = score;
		}

		public long GetNetHighScore() {
			return sysSave_.lngs[1];
		}
		
		public void SetNetHighScore( long score ) {
			sysSave_.lngs[1] = score;
		}

		public long GetMoneyHighScore() {
			return sysSave_.lngs[2];
		}
		
		public void SetMoneyHighScore( long score ) {
			sysSave_.lngs[2] = score;
		}
		public long GettMoneyNetHighScore() {
			return sysSave_.lngs[3];
		}
		public void SettMoneyNetHighScore( long score ) {
			sysSave_.lngs[3] = score;
		}
	    
		/// <summary>
		/// Both overloads lead to the int form, passing 0 by default or 1 when scratchpad is true.
		/// </summary>
		public void SendSaveData( string text ) {
			SendSaveData( text, false );
		}
		
		public void SendSaveData( string text, bool scratchpad ) {
			SendSaveData( text, scratchpad ? 1 : 0 );
		}
	}
}
