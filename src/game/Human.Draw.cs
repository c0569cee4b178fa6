/*
 * Builds one on-screen person each frame. Draw(g, index) culls against the game view and works out
 * a sort depth and a darkness flag. It then calls SetDrawParam and queues the person plus any
 * props through apdat_.InsertGameObject: chair, fire, trays, memo, register or kitchen items.
 * SetDrawParam(seb) picks hat, head and body image ids by job, and its four-argument overload
 * turns the animation number seb and the frame counter into offsets, sprite-set indices and frames
 * stored in draw_param. The layered Draw(g, x, y, layer_id, ...) overload later reads whatever
 * draw_param holds to paint body, head, hat and an evaluation badge.
 */
using form;
using kairo.unity.ui;
using kairo.unity.util;
using data;
using java.util;
using main;
namespace game
{
	public partial class Human
	{
		/// <summary>
		/// Queues this person for depth-sorted drawing; index is forwarded as the object id of the
		/// main entry, while the props use this.id. Bit 1 of flag_ hides the person entirely.
		/// </summary>
		public void Draw(Graphics g, int index)
		{
			if (BitUtil.Check(flag_, 1))
			{
				return;
			}
			// disp_pos gives the screen point used for culling and placement, while the
			// static-render conversion supplies the Y used only for the sort depth.
			Camera.ConvertGlobalToCamera(pos, disp_pos);
			Camera.ConvertGlobalToCamera_staticRender(pos, camera_pos_shadow_staticRender);
			// The cull box is 20 wide and 30 tall, centred on the feet point and extending upward;
			// feet at (100, 200) test the rectangle (90, 170, 20, 30).
			if (!GameUtil.ChRectHitRect(disp_pos[0] - 10, disp_pos[1] - 30, 20, 30, form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.GAME_VIEW_W, form.GameForm.GAME_VIEW_H, false))
			{
				return;
			}
			// depth_off is consumed here and reset, so an offset set elsewhere affects only the
			// next Draw call.
			int depth = camera_pos_shadow_staticRender[1] + 1 + depth_off;
			depth_off = 0;
			// Clerks (job 1) are queued as object type 2; every other job uses type 1.
			int objType = 1;
			if (job == 1)
			{
				objType = 2;
			}
			bool dark = false;
			// Group members take the leader's flags, so the whole group shares the leader's
			// lighting rule.
			int leaderFlag = flag_;
			if (group != null && group.leader.id != id)
			{
				leaderFlag = group.leader.flag_;
			}
			Map map;
			// With leader bit 32, the person is lit during business hours or on maps whose bit 1
			// is set, and dark otherwise. Without bit 32, lighting follows daytime alone.
			if (BitUtil.Check(leaderFlag, 32))
			{
				if (apdat_.frmGame_.ChBusinessHour())
				{
					dark = false;
				}
				else
				{
					map = apdat_.GetMaps()[map_id];
					if (BitUtil.Check(map.flag_, 1))
					{
						dark = false;
					}
					else
					{
						dark = true;
					}
				}
			}
			else if (apdat_.frmGame_.ChDaytime())
			{
				dark = false;
			}
			else
			{
				dark = true;
			}
			// Refreshes draw_param for the current seb before queuing; the 0 or 1 result becomes
			// param_id for the main entry and most props.
			int param_id = this.SetDrawParam(this.GetSeb());
			apdat_.InsertGameObject(objType, index, depth, 0, 0, 0, disp_pos[0], disp_pos[1], dark, param_id);
			if (job == 0)
			{
				// Seated guests (bit 8) get a chair overlay whose depth offset comes from the seat
				// table, indexed [seatMax][seatIndex][0]. Furniture bit 256 forces the one-seat
				// row.
				if (BitUtil.Check(flag_, 8))
				{
					int seatIndex = GetSeatIndex();
					SetMath setMath = use_tableSetMath;
					int chairId = GetChairId();
					if (setMath.furniture_set != null)
					{
						int seatMax = GetSeatMax();
						if (BitUtil.Check(setMath.furniture_set.flag_, 256))
						{
							seatMax = 1;
						}
						int[][][] objOffset = setMath.GetObjOffset(1, chairId, setMath.data[5]);
						int seatDepth = objOffset[seatMax][seatIndex][0];
						// Chair ids 0 and 1 differ only in the sixth argument (1 versus 0); any
						// other chair id queues no overlay.
						if (chairId == 0)
						{
							apdat_.InsertGameObject(9, this.id, depth + seatDepth, 0, 0, 1, disp_pos[0] + HUMAN_MENU[chairId][0], disp_pos[1] + HUMAN_MENU[chairId][1], false);
						}
						else if (chairId == 1)
						{
							apdat_.InsertGameObject(9, this.id, depth + seatDepth, 0, 0, 0, disp_pos[0] + HUMAN_MENU[chairId][0], disp_pos[1] + HUMAN_MENU[chairId][1], false);
						}
					}
				}
				if (dish_num > 0 && BitUtil.Check(flag_, 2048))
				{
					// frame % 12 / 4 steps through fire frames 0, 1 and 2, four frames each; frame
					// 17 gives 5 / 4 = 1. Depth - 1 keeps the fire just behind the guest, placed
					// at head X and body Y.
					int fireFrame = frame % 12 / 4;
					int fireParam = 24;
					apdat_.InsertGameObject(6, this.id, depth - 1, 38, fireParam, fireFrame, disp_pos[0] + draw_param[0], disp_pos[1] + draw_param[6], false);
				}
			}
			else if (job == 1)
			{
				// Tray precedence is bit 512 (index 1), then 1024 (index 2), then 256. With 256,
				// one target gives index 0 and n targets give 4 + (n - 2), so 2 targets give 4 and
				// 3 give 5.
				if (BitUtil.Check(flag_, 256) || BitUtil.Check(flag_, 512) || BitUtil.Check(flag_, 1024))
				{
					int trayIndex = 0;
					if (BitUtil.Check(flag_, 512))
					{
						trayIndex = 1;
					}
					else if (BitUtil.Check(flag_, 1024))
					{
						trayIndex = 2;
					}
					else if (BitUtil.Check(flag_, 256))
					{
						int size = clerk_targetSmIndex.Size();
						if (size == 1)
						{
							trayIndex = 0;
						}
						else
						{
							trayIndex = 4 + (size - 2);
						}
					}
					int trayScr = 20;
					int trayLayer = 2;
					// The bounce toggles 0 and 1 every SEB_C_WALK_ASPEED frames, the same period
					// as the clerk's walking head bob in SetDrawParam, so tray and head move
					// together.
					int trayBounce = frame % (Human.SEB_C_WALK_ASPEED * 2) / Human.SEB_C_WALK_ASPEED;
					if (!BitUtil.Check(flag_, 2) || GetSeb() == 13)
					{
						trayBounce = 0;
					}
					int trayDepth = 1;
					// Facing direction 3 puts the tray one step behind the clerk instead of in
					// front.
					if (direct == 3)
					{
						trayDepth = -1;
					}
					apdat_.InsertGameObject(9, this.id, depth + trayDepth, trayScr, trayLayer, trayIndex, disp_pos[0] + CLERK_TRAY[direct][0], disp_pos[1] + trayBounce + CLERK_TRAY[direct][1], false, param_id);
				}
				else if (state == 19)
				{
					// The memo is shown only in state 19 with bit 128; directions 0 and 3 sort it
					// behind. Its last argument is the literal 1, not param_id.
					if (BitUtil.Check(flag_, 128))
					{
						int memoDepth = 1;
						if (direct == 0 || direct == 3)
						{
							memoDepth = -1;
						}
						apdat_.InsertGameObject(9, this.id, depth + memoDepth, 21, 7, direct, disp_pos[0], disp_pos[1], false, 1);
					}
				}
				else if (state == 22 && GetSeb() == 9 && frame >= Human.SEB_H_REGI_ANIME[0] && frame < Human.SEB_H_REGI_ANIME[1])
				{
					int regiIndex = 0;
					int regiScr = 20;
					int regiLayer = 2;
					int regiDepth = 11;
					if (direct == 0 || direct == 3)
					{
						regiDepth = -4;
					}
					apdat_.InsertGameObject(9, this.id, depth + regiDepth, regiScr, regiLayer, regiIndex, disp_pos[0] + CLERK_TRAY_REGI[direct][0], disp_pos[1] + CLERK_TRAY_REGI[direct][1], false, param_id);
				}
				else if (state == 20 && GetSeb() == 9 && frame >= Human.SEB_H_REGI_ANIME[0] && frame < Human.SEB_H_REGI_ANIME[1])
				{
					int regiIndex = 2;
					int regiScr = 20;
					int regiLayer = 2;
					int regiDepth = 11;
					if (direct == 0 || direct == 3)
					{
						regiDepth = -4;
					}
					apdat_.InsertGameObject(9, this.id, depth + regiDepth, regiScr, regiLayer, regiIndex, disp_pos[0] + CLERK_TRAY_REGI[direct][0], disp_pos[1] + CLERK_TRAY_REGI[direct][1], false, param_id);
				}
				else if (GetSeb() == 15)
				{
					if (seb_opt == 3)
					{
						// shake is the index parity, the same parity that picks the body frame for
						// seb 15, so pan and arms jiggle by one pixel together.
						int kitAnimeIndex = Map.GetKitAnimeIndex(0, this.frame);
						int shake = kitAnimeIndex % 2;
						apdat_.InsertGameObject(6, this.id, depth + KITCHEN_FRYPAN[2], 57, 44, kitAnimeIndex % 2 + 1, disp_pos[0] + KITCHEN_FRYPAN[0], disp_pos[1] + KITCHEN_FRYPAN[1] + shake, false, param_id);
						// Kitchen indices 4 to 7 add the tossed food, which rises by -4, -8, -6
						// and then -2 pixels as a short arc.
						if (kitAnimeIndex >= 4 && kitAnimeIndex <= 7)
						{
							apdat_.InsertGameObject(6, this.id, depth + KITCHEN_FRYPAN[2], 57, 44, 4, disp_pos[0] + KITCHEN_FRYPAN[0] + 7, disp_pos[1] + KITCHEN_FRYPAN[1] + 2 + shake, false, param_id);
							int riseY = 0;
							if (kitAnimeIndex == 4)
							{
								riseY = -4;
							}
							else if (kitAnimeIndex == 5)
							{
								riseY = -8;
							}
							else if (kitAnimeIndex == 6)
							{
								riseY = -6;
							}
							else if (kitAnimeIndex == 7)
							{
								riseY = -2;
							}
							apdat_.InsertGameObject(6, this.id, depth + KITCHEN_FRYPAN[2], 57, 44, 3, disp_pos[0] + KITCHEN_FRYPAN[0] + 7, disp_pos[1] + KITCHEN_FRYPAN[1] + 2 + riseY, false, param_id);
						}
						int steamIndex = 0;
						// Steam uses a 22-frame cycle: 0–5 give index 0, 6–11 give 1, 12–15 give
						// 2, and 16–21 give 3.
						if (frame % 22 < 6)
						{
							steamIndex = 0;
						}
						else if (frame % 22 < 12)
						{
							steamIndex = 1;
						}
						else if (frame % 22 < 16)
						{
							steamIndex = 2;
						}
						else
						{
							steamIndex = 3;
						}
						// Index 3 is skipped, so steam is hidden for 6 of every 22 frames. steamY
						// = -9 - 4 × index gives -9, -13 and -17.
						if (steamIndex >= 0 && steamIndex <= 2)
						{
							int steamY = -9 + steamIndex * -4;
							apdat_.InsertGameObject(6, this.id, depth + KITCHEN_PAN[2] - 3, 61, 48, steamIndex, disp_pos[0] + KITCHEN_FRYPAN[0] + 10, disp_pos[1] + KITCHEN_FRYPAN[1] + steamY + 11, false, param_id);
						}
					}
					else if (seb_opt == 4)
					{
						int kitAnimeIndex2 = Map.GetKitAnimeIndex(1, this.frame);
						apdat_.InsertGameObject(6, this.id, depth + KITCHEN_PAN[2], 58, 45, kitAnimeIndex2 % 2 + 2, disp_pos[0] + KITCHEN_PAN[0], disp_pos[1] + KITCHEN_PAN[1], false, param_id);
						// Pot steam is drawn only for kitchen indices 0 to 2, rising four pixels
						// per step.
						if (kitAnimeIndex2 >= 0 && kitAnimeIndex2 <= 2)
						{
							int steamY = -9 + kitAnimeIndex2 * -4;
							apdat_.InsertGameObject(6, this.id, depth + KITCHEN_PAN[2] - 3, 61, 48, kitAnimeIndex2, disp_pos[0] + KITCHEN_PAN[0], disp_pos[1] + KITCHEN_PAN[1] + steamY, false, param_id);
						}
					}
					else if (seb_opt == 5)
					{
						int kitAnimeIndex3 = Map.GetKitAnimeIndex(2, this.frame);
						apdat_.InsertGameObject(6, this.id, depth + KITCHEN_WATER[2], 59, 46, kitAnimeIndex3 % 2, disp_pos[0] + KITCHEN_WATER[0], disp_pos[1] + KITCHEN_WATER[1], false, param_id);
					}
					else if (seb_opt == 6)
					{
						int kitAnimeIndex4 = Map.GetKitAnimeIndex(3, this.frame);
						apdat_.InsertGameObject(6, this.id, depth + KITCHEN_VEGETABLE[2], 60, 47, kitAnimeIndex4 % 2, disp_pos[0] + KITCHEN_VEGETABLE[0], disp_pos[1] + KITCHEN_VEGETABLE[1], false, param_id);
					}
				}
				else if (GetSeb() == 16 && seb_opt == 7)
				{
					// The animation index uses frame % 100, while the pack image uses frame / 100;
					// frame 250 gives pack 2. Animation indices 6 and 7 switch to pack 4.
					int kitAnimeIndex5 = Map.GetKitAnimeIndex(4, this.frame % 100);
					int packIndex = frame / 100;
					if (kitAnimeIndex5 == 6 || kitAnimeIndex5 == 7)
					{
						packIndex = 4;
					}
					apdat_.InsertGameObject(6, this.id, depth + KITCHEN_PACK[2] + 1, 63, 50, packIndex, disp_pos[0] + KITCHEN_PACK[0] - 10, disp_pos[1] + KITCHEN_PACK[1] - 6, false, param_id);
				}
			}
		}
		/// <summary>
		/// Passes fromZSort as false, so this path never applies the fade-in blend.
		/// </summary>
		public void Draw(Graphics g, int x, int y, int layer_id)
		{
			this.Draw(g, x, y, layer_id, false);
		}
		/// <summary>
		/// Draws from the values SetDrawParam last left in draw_param; x and y are the screen feet
		/// point. When called from the z-sort with fadeInFrame_ below 15, the 0–15 count is mapped
		/// to a 0–255 alpha for blending.
		/// </summary>
		public void Draw(Graphics g, int x, int y, int layer_id, bool fromZSort)
		{
			if (fromZSort && fadeInFrame_ < 15)
			{
				int alpha = GameUtil.RateConvert(fadeInFrame_, 0, 15, 0, 255, true);
				g.SetRenderMode(1, alpha, 255 - alpha);
			}
			// Records the draw origin so effects can be placed on the person.
			effect_pos[0] = x;
			effect_pos[1] = y;
			// Body set 20 (the seb 15 kitchen pose) first draws frame 0 from the human image bank
			// as an underlay. This happens even for guests, before the layered parts.
			if (draw_param[7] == 20)
			{
				apdat_.DrawSeb(g, x + draw_param[5], y + draw_param[6], apdat_.resHuman_.seb[draw_param[7]], apdat_.resHuman_.img[draw_param[8]], 0);
			}
			// Layer 0 paints the body and then the head on top; layer 1 reverses the order. Guests
			// take body images from resGuestBody_, everyone else from resHuman_. The head sits 12
			// pixels above the body origin.
			if (layer_id == 0)
			{
				if (job == 0)
				{
					apdat_.DrawSeb(g, x + draw_param[5], y + draw_param[6], apdat_.resHuman_.seb[draw_param[7]], apdat_.resGuestBody_.img[draw_param[8]], draw_param[9]);
				}
				else
				{
					apdat_.DrawSeb(g, x + draw_param[5], y + draw_param[6], apdat_.resHuman_.seb[draw_param[7]], apdat_.resHuman_.img[draw_param[8]], draw_param[9]);
				}
				apdat_.DrawSeb(g, x + draw_param[0], y - 12 + draw_param[1], apdat_.resHuman_.seb[draw_param[2]], apdat_.resHuman_.img[draw_param[3]], draw_param[4]);
			}
			else if (layer_id == 1)
			{
				apdat_.DrawSeb(g, x + draw_param[0], y - 12 + draw_param[1], apdat_.resHuman_.seb[draw_param[2]], apdat_.resHuman_.img[draw_param[3]], draw_param[4]);
				if (job == 0)
				{
					apdat_.DrawSeb(g, x + draw_param[5], y + draw_param[6], apdat_.resHuman_.seb[draw_param[7]], apdat_.resGuestBody_.img[draw_param[8]], draw_param[9]);
				}
				else
				{
					apdat_.DrawSeb(g, x + draw_param[5], y + draw_param[6], apdat_.resHuman_.seb[draw_param[7]], apdat_.resHuman_.img[draw_param[8]], draw_param[9]);
				}
			}
			// A hat id of -1 means no hat; SetDrawParam leaves -1 for guests. The hat sheet has
			// one 16-pixel column per direction. Seb 15 forces column 0 and seb 16 forces column
			// 2.
			if (draw_param[10] != -1)
			{
				int hatDirect = direct;
				int curSeb = GetSeb();
				if (curSeb != 15)
				{
					if (curSeb == 16)
					{
						hatDirect = 2;
					}
				}
				else
				{
					hatDirect = 0;
				}
				Image image = apdat_.resHuman_.img[draw_param[10]];
				int height = image.GetHeight();
				// The hat's bottom edge is anchored at y + bodyY - 21 + headY, and it is centred
				// on the head X.
				g.DrawImage(image, (float)(x + draw_param[0] - 8), (float)(y + draw_param[6] - 21 + draw_param[1] - height), 16 * hatDirect, 0, 16, height);
			}
			// The evaluation badge needs a management plan id, a 48×25 box above the feet that
			// touches the view, top form id 2, and a guest.
			if (this.managePlan_id_ != -1 && GameUtil.ChRectHitRect(x - 24, y - 25, 48, 25, form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.VIEW_W, form.GameForm.VIEW_H, false) && FormManager.GetInstance().GetTopForm().GetId() == 2 && job == 0)
			{
				int evaY = y - data.PlayerData.EFF_STOREEVA_INITY;
				apdat_.DrawSeb(g, x, evaY, apdat_.resCom_.seb[42], apdat_.resCom_.img[53], 0);
				int iconFrame = 0;
				int rankFrame = 0;
				// Guest state 3 skips the icon and rank marks but still draws the number and the
				// gauge.
				if (p_data.guest_state != 3)
				{
					if (this.storeEva_guest >= 80)
					{
						iconFrame = 3;
					}
					else
					{
						iconFrame = 5;
					}
					apdat_.DrawSeb(g, x - 20, evaY - 23, apdat_.resCom_.seb[42], apdat_.resCom_.img[53], iconFrame);
					// Rank frames: 80 or more gives 0, 60–79 gives 1, 40–59 gives 2, and anything
					// lower gives 3.
					if (this.storeEva_guest >= 80)
					{
						rankFrame = 0;
					}
					else if (this.storeEva_guest >= 60)
					{
						rankFrame = 1;
					}
					else if (this.storeEva_guest >= 40)
					{
						rankFrame = 2;
					}
					else
					{
						rankFrame = 3;
					}
					apdat_.DrawSeb(g, x, evaY - 23 - 1, apdat_.resCom_.seb[70], apdat_.resCom_.img[94], rankFrame);
				}
				int eva = this.storeEva_guest;
				// Values under 100 are drawn as digits, exactly 100 uses frame 12 of the number
				// sprite, and values above 100 show no number.
				if (eva < 100)
				{
					apdat_.DrawNumImage(g, 11, (long)eva, x + 8, evaY - 21, 0, 4);
				}
				else if (eva == 100)
				{
					apdat_.DrawSeb(g, x + 8 - 16, evaY - 21, apdat_.resCom_.seb[11], apdat_.resCom_.img[18], 12);
				}
				// Maps a score of 0–100 onto a gauge width of 0–40 pixels, cut from the badge
				// image.
				int gauge = GameUtil.RateConvert(eva, 0, 100, 0, 40, true);
				g.DrawImage(apdat_.resCom_.img[53], (float)(x - 20), (float)(evaY - 9), 4, 31, gauge, 2);
			}
			// Restores the normal render mode under the same condition that enabled blending;
			// fadeInFrame_ is not changed in between.
			if (fromZSort && fadeInFrame_ < 15)
			{
				g.SetRenderMode(0, 255, 0);
			}
		}
		public void Draw_test(Graphics g)
		{
		}
		/// <summary>
		/// Chooses image ids, then delegates. Guests use their own face and body with no hat.
		/// Clerks always take hat and head from human_img_. Their own body is used when the job
		/// flag allows it: flag 4 for job_info 1, flag 2 otherwise. Otherwise the base hall or
		/// kitchen body for their sex is used, and job flag 8 or 16 swaps in faceImgId_ as the
		/// head.
		/// </summary>
		public int SetDrawParam(int seb)
		{
			int hat_id = -1;
			int head_id = 0;
			int body_id = 0;
			if (job == 0)
			{
				head_id = this.face_img;
				body_id = this.body_img;
			}
			else if (job == 1)
			{
				ClerkData clerkData = apdat_.clerkData_[this.data_index];
				bool flag = false;
				if (job_info == 1)
				{
					if (BitUtil.Check(clerkData.job_.flag_, 4))
					{
						flag = true;
					}
				}
				else if (BitUtil.Check(clerkData.job_.flag_, 2))
				{
					flag = true;
				}
				hat_id = clerkData.human_img_[0];
				head_id = clerkData.human_img_[1];
				if (flag)
				{
					body_id = clerkData.human_img_[2];
				}
				else
				{
					if (job_info == 1)
					{
						body_id = apdat_.job_[data.Job.BASE_JOB_HALL].human_img_[clerkData.sex_][2];
					}
					else
					{
						body_id = apdat_.job_[data.Job.BASE_JOB_KITCHEN].human_img_[clerkData.sex_][2];
					}
					if (BitUtil.Check(clerkData.job_.flag_, 8) || BitUtil.Check(clerkData.job_.flag_, 16))
					{
						head_id = clerkData.faceImgId_;
					}
				}
			}
			return SetDrawParam(hat_id, head_id, body_id, seb);
		}
		/// <summary>
		/// Each branch sets the body sprite set, frame and offset from body_off[seb], and the head
		/// offset and frame from head_off[seb]. An unlisted seb leaves every value at zero. The
		/// head offset is relative to the body offset.
		/// </summary>
		public int SetDrawParam(int hat_id, int head_id, int body_id, int seb)
		{
			int bodyX = 0;
			int bodyY = 0;
			int bodySeb = 0;
			int bodyImg = body_id;
			int bodyFrame = 0;
			int headX = 0;
			int headY = 0;
			int clt_img_pos = 0;
			int headImg = head_id;
			int headFrame = 0;
			int time = frame;
			// Without bit 2 of flag_ the time is frozen at 0, so every cyclic pose shows its first
			// frame.
			if (!BitUtil.Check(flag_, 2))
			{
				time = 0;
			}
			bool result = true;
			if (seb == 0)
			{
				int walkSpeed = Human.SEB_H_WALK_ASPEED;
				if (job == 1)
				{
					walkSpeed = Human.SEB_C_WALK_ASPEED;
				}
				bodyImg = body_id;
				bodySeb = 0 + direct;
				// The walk body cycles frames 0–3 every walkSpeed frames, and the head bobs 0 or 1
				// pixel. With walkSpeed 6 and time 20, the frame is 20 % 24 / 6 = 3 and the bob is
				// 20 % 12 / 6 = 1.
				bodyFrame = time % (walkSpeed * 4) / walkSpeed;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = direct;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1] + time % (walkSpeed * 2) / walkSpeed;
				if (job == 1 && state == 21)
				{
					bodySeb = 0 + direct;
				}
			}
			else if (seb == 1)
			{
				bodyImg = body_id;
				bodySeb = 5;
				if (seb_opt == 1)
				{
					// Frames alternate between 2 and 3, every 6 frames for seb_opt 1, every 3 for
					// 2, and every 12 otherwise. Frame 3 swaps the head frame and nudges it one
					// pixel.
					bodyFrame = time % 12 / 6 + 2;
				}
				else if (seb_opt == 2)
				{
					bodyFrame = time % 6 / 3 + 2;
				}
				else
				{
					bodyFrame = time % 24 / 12 + 2;
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				headFrame = 2;
				if (bodyFrame == 3)
				{
					headFrame = 7;
					headX--;
				}
			}
			else if (seb == 2)
			{
				bodyImg = body_id;
				bodySeb = 7;
				if (seb_opt == 1)
				{
					bodyFrame = time % 12 / 6 + 2;
				}
				else if (seb_opt == 2)
				{
					bodyFrame = time % 6 / 3 + 2;
				}
				else
				{
					bodyFrame = time % 24 / 12 + 2;
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				headFrame = 0;
				if (bodyFrame == 3)
				{
					headFrame = 6;
					headX++;
				}
				// Returns 1 for this pose; Draw forwards that as param_id.
				result = false;
			}
			else if (seb == 3 || seb == 4)
			{
				bodyImg = body_id;
				bodySeb = 5;
				if (seb == 3)
				{
					bodyFrame = 0;
				}
				if (seb == 4)
				{
					bodyFrame = 1;
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = 2;
				if (seb == 3)
				{
					headFrame = direct;
				}
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				if (seb == 3 && direct == 1)
				{
					headX++;
				}
			}
			else if (seb == 6 || seb == 7)
			{
				bodyImg = body_id;
				bodySeb = 7;
				if (seb == 6)
				{
					bodyFrame = 0;
				}
				if (seb == 7)
				{
					bodyFrame = 1;
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = 0;
				if (seb == 6)
				{
					headFrame = direct;
				}
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				result = false;
			}
			else if (seb == 5 || seb == 8)
			{
				bodyImg = body_id;
				bodySeb = 19;
				if (seb == 5)
				{
					bodyFrame = 0;
				}
				if (seb == 8)
				{
					bodyFrame = 1;
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = 2;
				if (seb == 8)
				{
					headFrame = 0;
				}
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				if (seb == 8)
				{
					result = false;
				}
				if (seb == 5)
				{
					headX++;
				}
			}
			else if (seb == 9)
			{
				bodyImg = body_id;
				if (job_info == 1)
				{
					bodySeb = 31 + direct;
				}
				else
				{
					bodySeb = 8 + direct;
				}
				// Within each SEB_H_REGI_ANIME[2]-frame cycle, frame 1 plays during [0], [1) and
				// frame 0 elsewhere. During frame 1 the head leans one pixel by direction.
				int regiTime = time % Human.SEB_H_REGI_ANIME[2];
				if (regiTime >= 0 && regiTime < Human.SEB_H_REGI_ANIME[0])
				{
					bodyFrame = 0;
				}
				else if (regiTime >= Human.SEB_H_REGI_ANIME[0] && regiTime < Human.SEB_H_REGI_ANIME[1])
				{
					bodyFrame = 1;
				}
				else
				{
					bodyFrame = 0;
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = direct;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				if (bodyFrame == 1)
				{
					if (direct == 0)
					{
						headX++;
						headY++;
					}
					else if (direct == 1)
					{
						headX++;
					}
					else if (direct == 2)
					{
						headX--;
					}
					else if (direct == 3)
					{
						headX--;
						headY++;
					}
				}
				if (job == 1 && (job_info == 2 || job_info == 3))
				{
					clt_img_pos = 4;
				}
			}
			else if (seb == 10)
			{
				bodyImg = body_id;
				bodySeb = 12;
				if (direct == 3)
				{
					bodySeb = 13;
				}
				bodyFrame = 1;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				// The head dips to the second BOW_HEAD_F frame inside the bow window. Facing 3
				// uses body set 13 with its own head shift and returns 1.
				int bowTime = time % Human.SEB_C_BOW_ANIME[2];
				int bowIndex = 0;
				if (bowTime >= Human.SEB_C_BOW_ANIME[0] && bowTime < Human.SEB_C_BOW_ANIME[1])
				{
					bowIndex = 1;
				}
				headFrame = Human.BOW_HEAD_F[direct][bowIndex];
				if (bodySeb == 12)
				{
					headX += 3;
					headY += 4;
				}
				else if (bodySeb == 13)
				{
					headX += -7;
					headY += 2;
					result = false;
				}
			}
			else if (seb == 11)
			{
				bodyImg = body_id;
				bodySeb = 18;
				// The cycle is three times the sum of four durations; the first half uses frames
				// 0/1 and the second half frames 2/3. Each half repeats a sixth of the cycle. With
				// durations 2, 2, 2, 2 the cycle is 24: time 5 gives 5 % 4 = 1, so frame 0; time
				// 15 gives 15 % 4 = 3, so frame 3.
				int cleanCycle = (Human.SEB_C_CELAN_ANIME[0] + Human.SEB_C_CELAN_ANIME[1] + Human.SEB_C_CELAN_ANIME[2] + Human.SEB_C_CELAN_ANIME[3]) * 3;
				int cleanTime = time % cleanCycle;
				if (cleanTime < cleanCycle / 2)
				{
					cleanTime %= cleanCycle / 6;
					if (cleanTime < Human.SEB_C_CELAN_ANIME[0])
					{
						bodyFrame = 0;
					}
					else
					{
						bodyFrame = 1;
					}
				}
				else
				{
					cleanTime %= cleanCycle / 6;
					if (cleanTime < Human.SEB_C_CELAN_ANIME[2])
					{
						bodyFrame = 2;
					}
					else
					{
						bodyFrame = 3;
					}
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				headFrame = 1;
				if (bodyFrame == 2 || bodyFrame == 3)
				{
					headFrame = 2;
				}
			}
			else if (seb == 12)
			{
				bodyImg = body_id;
				bodySeb = 6;
				bodyFrame = 0;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = 2;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
			}
			else if (seb == 13)
			{
				bodyImg = body_id;
				bodySeb = 21;
				bodyFrame = direct;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = direct;
				if (this.head_opt != 0 && state == 17)
				{
					// Rotates the head by head_opt directions, wrapping at 4; direction 1 with
					// head_opt -1 gives (1 - 1 + 4) % 4 = 0.
					headFrame = (headFrame + head_opt + 4) % 4;
				}
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
			}
			else if (seb == 14)
			{
				bodyImg = body_id;
				bodySeb = 22;
				bodyFrame = 0;
				if (direct == 3)
				{
					bodyFrame = 1;
				}
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headFrame = direct;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				// The bowed head in state 19 lasts one call, because head_opt is cleared here.
				if (head_opt == 1 && state == 19)
				{
					headFrame = Human.BOW_HEAD_F[direct][1];
					if (direct == 1)
					{
						headX += 2;
						headY += 2;
					}
					else if (direct == 3)
					{
						headX += -4;
						headY++;
					}
					head_opt = 0;
				}
			}
			else if (seb == 15)
			{
				bodyImg = body_id;
				bodySeb = 20;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				// Kitchen options 3–6 alternate body frames 1 and 2 by animation parity. The head
				// moves left one pixel and down 3 plus that parity. Options 7 and 8 alternate
				// frames 2 and 3 every 3 frames.
				if (seb_opt == 3)
				{
					int kitAnimeIndex = Map.GetKitAnimeIndex(0, time);
					bodyFrame = kitAnimeIndex % 2 + 1;
					headX = bodyX + Human.head_off[seb][0] - 1;
					headY = bodyY + Human.head_off[seb][1] + kitAnimeIndex % 2 + 3;
				}
				else if (seb_opt == 4)
				{
					int kitAnimeIndex2 = Map.GetKitAnimeIndex(1, time);
					bodyFrame = kitAnimeIndex2 % 2 + 1;
					headX = bodyX + Human.head_off[seb][0] - 1;
					headY = bodyY + Human.head_off[seb][1] + kitAnimeIndex2 % 2 + 3;
				}
				else if (seb_opt == 5)
				{
					int kitAnimeIndex3 = Map.GetKitAnimeIndex(2, time);
					bodyFrame = kitAnimeIndex3 % 2 + 1;
					headX = bodyX + Human.head_off[seb][0] - 1;
					headY = bodyY + Human.head_off[seb][1] + kitAnimeIndex3 % 2 + 3;
				}
				else if (seb_opt == 6)
				{
					int kitAnimeIndex4 = Map.GetKitAnimeIndex(3, time);
					bodyFrame = kitAnimeIndex4 % 2 + 1;
					headX = bodyX + Human.head_off[seb][0] - 1;
					headY = bodyY + Human.head_off[seb][1] + kitAnimeIndex4 % 2 + 3;
				}
				else if (seb_opt == 7)
				{
					bodyFrame = time % 6 / 3 + 2;
				}
				else if (seb_opt == 8)
				{
					bodyFrame = time % 6 / 3 + 2;
				}
				headFrame = 0;
			}
			else if (seb == 16)
			{
				bodyImg = body_id;
				bodySeb = 29;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				if (seb_opt == 7)
				{
					// Body frame follows animation parity; frame 1 nudges the head one pixel left
					// and down.
					int kitAnimeIndex5 = Map.GetKitAnimeIndex(4, time);
					bodyFrame = kitAnimeIndex5 % 2;
					headX = bodyX + Human.head_off[seb][0];
					headY = bodyY + Human.head_off[seb][1];
					if (bodyFrame == 1)
					{
						headX += -1;
						headY++;
					}
				}
				headFrame = 2;
			}
			else if (seb == 17)
			{
				bodyImg = body_id;
				bodySeb = 26;
				if (direct == 2)
				{
					bodySeb = 27;
				}
				data.PlayerData instance = data.PlayerData.GetInstance();
				// Study animation speed defaults to 4 frames and uses SSRANK_VALUE[rank][3] for
				// ranks 0 to 2. The body alternates frames 0 and 1 at that speed.
				int studySpeed = 4;
				if (instance.study_studyRank >= 0 && instance.study_studyRank <= 2)
				{
					studySpeed = data.PlayerData.SSRANK_VALUE[instance.study_studyRank][3];
				}
				bodyFrame = time % (studySpeed * 2) / studySpeed;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				headFrame = direct;
			}
			else if (seb == 18)
			{
				bodyImg = body_id;
				if (job_info == 1)
				{
					bodySeb = 30;
				}
				else
				{
					bodySeb = 28;
				}
				bodyFrame = 0;
				bodyX = Human.body_off[seb][0];
				bodyY = Human.body_off[seb][1];
				clt_img_pos = 4;
				headX = bodyX + Human.head_off[seb][0];
				headY = bodyY + Human.head_off[seb][1];
				headFrame = 2;
			}
			// Layout read by the layered Draw: 0–1 head offset, 2 head sprite set, 3 head image, 4
			// head frame, 5–6 body offset, 7 body sprite set, 8 body image, 9 body frame, 10 hat
			// image or -1.
			draw_param[0] = headX;
			draw_param[1] = headY;
			draw_param[2] = clt_img_pos;
			draw_param[3] = headImg;
			draw_param[4] = headFrame;
			draw_param[5] = bodyX;
			draw_param[6] = bodyY;
			draw_param[7] = bodySeb;
			draw_param[8] = bodyImg;
			draw_param[9] = bodyFrame;
			draw_param[10] = hat_id;
			// 0 for most poses; 1 for seb 2, 6, 7 and 8 and for the bow facing direction 3.
			if (result)
			{
				return 0;
			}
			return 1;
		}
	}
}
