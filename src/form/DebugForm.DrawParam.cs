/*
 * Draws one page of a debug parameter screen onto Graphics g, with state_ choosing which of the
 * pages (0 to 24) to show. Every page builds a table of label/value string pairs from static
 * tuning fields and this form's CH_ID_* selections, draws it as white text on a black square, and
 * marks the row equal to select_ with a circle. Some pages also draw a preview after the table: a
 * customer, a hall clerk, a kitchen clerk, a chip model or a speech balloon. The method only reads
 * state: select_, state_ and the CH_ID_* values are set elsewhere in this partial class, and each
 * call redraws the whole page.
 */
using System;

using game;
using data;
using main;

using java.lang;
using kairo.common.cfg;
using kairo.unity.util;
using kairo.unity.ui;


namespace form
{
	//-----------------------------------------------==
	// デバックフォーム
	//==
	public partial class DebugForm : MyFormBase
	{
		//----------------------------------------------------
		// パラメータ表示
		public void Draw_param(Graphics g)
		{
			// Clears a fixed 240x240 area to black before each page is drawn, so text from the
			// previous frame or page does not show through; anything outside that square is left
			// as it was.
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect( 0, 0, 240, 240);

			//----------
			if( state_ == 0)
			{
				// Page 0 covers sound and overlay toggles. Row 0 is always the page header, so
				// select_ 0 marks it. The fade-in start is stored in ten-minute steps: 75 gives
				// 75/6 = 12 and (75%6)*10 = 30, shown as "12:30". The BGM restart value is split
				// by 60, so 125 shows as "2:5" with no zero padding. Each on_off lookup needs its
				// flag to be a valid index into on_off, and ch_bgmIndex, ch_seIndex and
				// guest_index must be in range for their arrays or building the table throws.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "BGM再生" , ""+AppData.SOUND_FILENAME[0][ch_bgmIndex]},
						new string[]{ "SE再生"  , ""+AppData.SOUND_FILENAME[1][ch_seIndex]},
						new string[]{ "openSe_ﾌｪｰﾄﾞｲﾝｽﾀｰﾄ" , "　　　　　　"+GameForm.openSe_fadeInStart/6+":"+(GameForm.openSe_fadeInStart%6)*10},
						new string[]{ "openSe_bgm復帰" , "　　　　　　"+GameForm.openSe_bgmReStart/60+":"+(GameForm.openSe_bgmReStart%60)},
						new string[]{ "FPS" , "　　　　"+on_off[GameForm.SHOW_FPS]},
						new string[]{ "MEMORY" , "　　　　"+on_off[GameForm.SHOW_MEMORY]},
						new string[]{ "処理時間" , "　　　　"+on_off[GameForm.SHOW_PDTIME]},
						new string[]{ "テーブル占有率" , "　　　　"+on_off[GameForm.SHOW_CHUUSER]},
						new string[]{ "経路探索log_out" , "　　　　" },
						new string[]{ "ﾃｰﾌﾞﾙ利用時間の表示" , "　　　　"+on_off[Map.FLG_DISP_TABLEUSETIME]},
						new string[]{ "ﾃｰﾌﾞﾙ利用時間ﾘｾｯﾄ(決定)" , "　　　　"+"min="+Map.TEMP_USETIME_MIN[apdat_.GetNowStoreIndex()]+", max="+Map.TEMP_USETIME_MAX[apdat_.GetNowStoreIndex()]},
						new string[]{ "ゲストscript_ch" , "　　　　"+apdat_.guest_[guest_index].name_},
						new string[]{ "ゲストscript_ch2(決定)" , "　　　　"+guest_script_index},
						new string[]{ "bugCH_経営計画:新規出店３finishへ（決定）" , "　　　　 " },

					};
				// White is set once before the loop, so every label, value and marker on the page
				// uses the same color.
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				// Rows are laid out top to bottom at 10 + i*PAGEOFF_ANIME. The row count is just
				// params1.Length, so adding or removing an entry in the initializer moves all
				// later rows and changes which select_ value points at them.
				for( int i = 0; i < params1.Length;i++)
				{
					// Labels start at x=20, which leaves room for the selection marker at x=5.
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					// Values start at a fixed x=120. The full-width spaces at the start of many
					// values push them further right inside that column.
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					// select_ is compared with the row index only. If select_ is past the last row
					// of this page, no marker is drawn at all.
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 1){
				
				// Page 1 lists on/off cheat switches. Each CH_ID_* here is used directly as an
				// index into on_off, so these fields must hold a value that on_off can index.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "店員全て発見" , "　　　　"+on_off[CH_ID_ALLFIND_CLERK]},
						new string[]{ "家具全て発見", "　　　　"+on_off[CH_ID_ALLFIND_FSET]},
						new string[]{ "食材探索場所全て発見","　　　　"+on_off[CH_ID_ALLFIND_FS]},
						new string[]{ "食材探索のお宝全て表示","　　　　"+on_off[CH_ID_ALLFIND_FS_TRESURE]},
						new string[]{ "ﾒﾆｭｰ全て発見","　　　　"+on_off[CH_ID_ALLFIND_MENU]},
						new string[]{ "食材全て所持","　　　　"+on_off[CH_ID_ALLFIND_FOOD]},
						new string[]{ "ｼﾞｮﾌﾞｽｷﾙ開放&転職可能","　　　　"+on_off[CH_ID_ALLFIND_JOB]},
						new string[]{ "ﾚｼﾋﾟ辞典全て発見","　　　　"+on_off[CH_ID_RECIPE]},
						new string[]{ "全ﾒﾆｭｰ在庫0","　　　　"+on_off[CH_ID_ALLMENUSET_STOCK0]},
						new string[]{ "ｹﾞｽﾄ全て発見","　　　　"+on_off[CH_ID_ALLFIND_GUEST]},
						new string[]{ "経営計画全てFREE","　　　　"+on_off[CH_ID_MPLAN]},			
						new string[]{ "ゲスト評価ALL100","　　　　"+on_off[CH_ID_GUESTALL100]},		
						new string[]{ "店員全員LVMAX","　　　　"+on_off[CH_ID_CLERK_STRENGTH]},		
						new string[]{ "ずっと行列","　　　　"+on_off[CH_ID_ADVERTISE]},		
							
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 2){
				// Page 2: the task priority fields are stored times ten and shown as one decimal
				// place, so 15 shows as "×1.5". The layout rows show the current selection 1-based
				// over the size of the matching java.util.Vector in ary1; ary1 must hold at least
				// three Vector elements for this page.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "お客出現のテーブル占有率","　　　　"+game.HumanManager.USERCH_LIMIT_PARSENT+"%"},
						new string[]{ "店員ﾀｽｸ優先度_注文" , "　　　　　×"+game.HumanManager.PRIORITY_LEVEL_OLDER/10+"."+game.HumanManager.PRIORITY_LEVEL_OLDER%10},
						new string[]{ "店員ﾀｽｸ優先度_配膳" , "　　　　　×"+game.HumanManager.PRIORITY_LEVEL_CARRY/10+"."+game.HumanManager.PRIORITY_LEVEL_CARRY%10},
						new string[]{ "店員ﾀｽｸ優先度_レジ" , "　　　　　×"+game.HumanManager.PRIORITY_LEVEL_REGI/10+"."+game.HumanManager.PRIORITY_LEVEL_REGI%10},
						new string[]{ "ﾚｲｱｳﾄ_floor" , "　　　　"+(CH_ID_LAYOUT[0]+1)+"/"+(((java.util.Vector)ary1.ElementAt(0)).Size())},
						new string[]{ "ﾚｲｱｳﾄ_wall" , "　　　　"+(CH_ID_LAYOUT[1]+1)+"/"+(((java.util.Vector)ary1.ElementAt(1)).Size())},
						new string[]{ "ﾚｲｱｳﾄ_regi" , "　　　　"+(CH_ID_LAYOUT[2]+1)+"/"+(((java.util.Vector)ary1.ElementAt(2)).Size())},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 3){
				// Page 3 shows customer spawn settings for one store. CH_ID_SELECTMAP is a 0-based
				// store index that is shown plus one, and it indexes the per-store evaAppear,
				// APPEAR_RATE and APPEAR_NUM arrays. The empty row only adds a blank line, but it
				// still counts as a selectable index.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "<<次の店舗へ>>" , "　　　　"+(CH_ID_SELECTMAP+1)+"号店"},
						new string[]{ "出現間隔評価","　　　　"+p_data.evaAppear[CH_ID_SELECTMAP]+"点"},
						new string[]{ "出現間隔min","　　　　"+(PlayerData.APPEAR_RATE_MIN)},
						new string[]{ "出現間隔max","　　　　"+(PlayerData.APPEAR_RATE_MAX)},
						new string[]{ "出現人数min","　　　　"+(PlayerData.APPEAR_NUM_MIN)},
						new string[]{ "出現人数max","　　　　"+(PlayerData.APPEAR_NUM_MAX)},
						new string[]{ "","　　　　"},
						new string[]{ "現在_出現間隔","　　　　"+p_data.APPEAR_RATE[CH_ID_SELECTMAP]},
						new string[]{ "現在_出現人数","　　　　"+p_data.APPEAR_NUM[CH_ID_SELECTMAP]},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 4){
				// Lookup tables that turn Human's mode fields into display names. s2 and s3 have
				// three entries and s4 has two, so HUMAN_SIT_CHAIRID, HUMAN_USE_TABLEDIRECT,
				// CLERK_ACT_CHAIRID and HUMAN_HOW_SIT must stay inside those ranges.
				string[] s2={"奥","手前","ﾗﾝﾀﾞﾑ"};
				string[] s3={"左上","右下","ﾗﾝﾀﾞﾑ"};
				string[] s4={"手前から","奥から"};
				
				// Page 4. The clerk increase and clerk decrease rows both show the size of
				// apdat_.hm.GetClerks_s(0), so the two rows show the same count side by side. The
				// three darkness values are shown raw.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "ラインとノードの表示" , "　　　　"+on_off[Map.FLG_DEBUG_LINE_AND_POINT]},
						new string[]{ "描画_テーブル" , "　　　　"+on_off[SetMath.FLG_DRAW_TABLE]},
						new string[]{ "お客のテーブルの入る方向" , "　　　　"+s3[Human.HUMAN_USE_TABLEDIRECT]},
						new string[]{ "お客の座るイスの指定" , "　　　　"+s2[Human.HUMAN_SIT_CHAIRID]},
						new string[]{ "店員のｱｸｼｮﾝ位置指定" , "　　　　"+s3[Human.CLERK_ACT_CHAIRID]},
						new string[]{ "お客の出現RATE(決定+)","　　　　"+game.HumanManager.APPEAR_RATE},
						new string[]{ "通行人の出現RATE(決定+)","　　　　"+game.HumanManager.APPEAR_RATE_PASSERBY},
						new string[]{ "店員増加(決定)","　　　　"+apdat_.hm.GetClerks_s(0).Size()},
						new string[]{ "店員減少(決定)" , "　　　　"+apdat_.hm.GetClerks_s(0).Size()},
						new string[]{ "グループ人数MAX","　　　　"+game.HumanManager.APPEAR_HUMAN_MAX},
						new string[]{ "グループ人数の固定" , "　　　　"+on_off[game.HumanManager.FLG_FIXGROUP_HUMANNUM]},
						new string[]{ "イスに座る順番" , "　　　　"+s4[Human.HUMAN_HOW_SIT]},
						new string[]{ "外の暗さ1","　　　　"+GameForm.W_ALPHA1},
						new string[]{ "外の暗さ2(お客0)","　　　　"+GameForm.W_ALPHA2},
						new string[]{ "外の暗さ3(朝方)","　　　　"+GameForm.W_ALPHA3},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 5){
				// Page 5 shows timing and distance tuning values as they are stored. Its header
				// row has an empty value string instead of padding.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "注文時間","　　　　"+(Human.CLERK_OLDER_WAIT)},
						new string[]{ "食事時間","　　　　"+(Human.HUMAN_EATING_TIME)},
						new string[]{ "料理時間","　　　　"+(Human.COOK_TIME_BASE)},
						new string[]{ "イス移動_x","　　　　"+(SetMath.CHAIR_MOVE_DIS[0])},
						new string[]{ "イス移動_y","　　　　"+(SetMath.CHAIR_MOVE_DIS[1])},
						new string[]{ "イス移動_time","　　　　"+(SetMath.CHAIR_MOVE_TIME)},
						new string[]{ "イス移動_引きwait","　　　　"+(SetMath.CHAIR_MOVE_WAIT)},
						new string[]{ "店内_列のSPACE","　　　　"+(Human.CHASE_SPACE)},
						new string[]{ "行列の最大人数","　　　　"+(Map.PROCESSION_MAX)},
						new string[]{ "ヒットRECTの表示","　　　　"+on_off[Camera.FLG_DISPHITRECT]},
						new string[]{ "カメラ当たり幅","　　　　"+(Camera.CAMERA_R_W)},
						new string[]{ "料理、ｺｯﾌﾟを置く間隔","　　　　"+(Human.DISH_INTERVAL)},
						new string[]{ "行列の間隔距離","　　　　"+(Map.PROCESSION_DIS)},
				};
				
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 6){
				// Page 6: the study and report start and end times use the same ten-minute
				// encoding as page 0, so 138 shows as "23:0". The _D_ and _T fields are shown raw.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "深夜研究_出現受付st","　　　　　　"+(PlayerData.KIT_STUDY_START/6)+":"+(PlayerData.KIT_STUDY_START%6)*10},
						new string[]{ "深夜研究_出現受付end","　　　　　　"+(PlayerData.KIT_STUDY_START2/6)+":"+(PlayerData.KIT_STUDY_START2%6)*10},
						new string[]{ "深夜研究_店員退出時刻","　　　　　　"+(PlayerData.KIT_STUDY_END1/6)+":"+(PlayerData.KIT_STUDY_END1%6)*10},
						new string[]{ "深夜研究_画面退出後のfout","　　　　　　"+(PlayerData.KIT_STUDY_D_OFFFRAME)},
						new string[]{ "深夜研究_画面speed","　　　　　　"+(PlayerData.KIT_STUDY_D_SPEED)},
						new string[]{ "収支報告_st","　　　　　　"+(GameForm.KIT_REPORT_START/6)+":"+(GameForm.KIT_REPORT_START%6)*10},
						new string[]{ "収支報告_end","　　　　　　"+(GameForm.KIT_REPORT_END/6)+":"+(GameForm.KIT_REPORT_END%6)*10},
						new string[]{ "収支報告_st_画面T","　　　　　　"+(GameForm.KIT_REPORT_START_T)},
						new string[]{ "収支報告_end_画面T","　　　　　　"+(GameForm.KIT_REPORT_END_T)},
				};
				
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 7){
				// Human.IDLE_PARAM[IDLE_MODE] holds running totals. This loop turns them back into
				// the width of each step by subtracting the sum so far. For example,
				// {20,40,70,90,100} becomes idle_p {20,20,30,20,10}. idle_p must be at least as
				// long as that row.
				idle_p[0]=Human.IDLE_PARAM[IDLE_MODE][0];
				int idle_sum=idle_p[0];
				for(int i=1;i<Human.IDLE_PARAM[IDLE_MODE].Length;++i)
				{
					idle_p[i]=Human.IDLE_PARAM[IDLE_MODE][i]-idle_sum;
					idle_sum+=idle_p[i];
				}
				// juaw is the sum of every slot in idle_p and is used as the denominator for the
				// percentages below. In the example above it is 100.
				int juaw=0;
				for( int i=0;i<idle_p.Length;i++)
				{
					juaw+=idle_p[i];
				}

				// s2 names the three idle modes, so IDLE_MODE must be 0 to 2. It also indexes
				// IDLE_PARAM and IDLE_COMMON_WAIT.
				string[] s2={"注文まだ","注文中","料理まだ"};
				// Each action shows its width and an integer percentage, width*100/juaw,
				// truncated. With widths {30,30,20,10,0} the total is 90, so the first row shows
				// "30 (33%)". The table reads idle_p[0] to idle_p[4], and the percentages require
				// juaw to be nonzero.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						
						new string[]{ "　　<< "+s2[IDLE_MODE]+" >>","　　　　"},
						new string[]{ "共通のWAIT_min","　　　　"+(Human.IDLE_COMMON_WAIT[IDLE_MODE][0])},
						new string[]{ "共通のWAIT_max","　　　　"+(Human.IDLE_COMMON_WAIT[IDLE_MODE][1])},
						new string[]{ "左を向く","　　　　"+(idle_p[0]) + " ("+(idle_p[0]*100/juaw)+"%)"},
						new string[]{ "右を向く","　　　　"+(idle_p[1]) + " ("+(idle_p[1]*100/juaw)+"%)"},
						new string[]{ "ﾒﾆｭｰを開く","　　　　"+(idle_p[2]) + " ("+(idle_p[2]*100/juaw)+"%)"},
						new string[]{ "手を上げる","　　　　"+(idle_p[3]) + " ("+(idle_p[3]*100/juaw)+"%)"},
						new string[]{ "何もしない","　　　　"+(idle_p[4]) + " ("+(idle_p[4]*100/juaw)+"%)"},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 8){
				// spt holds two values for the speed check selected by CH_ID_SPEED. The last row
				// shows each one divided by 100 with the remainder as decimals, so 1234 shows as
				// "12.34".
				int[] spt=ChHumanVSPos( CH_ID_SPEED );
				
				// Page 8. Each 0 to 100 speed parameter is shown together with the value
				// GameUtil.RateConvert produces when given 0 and 100 as the source bounds and
				// SPEED_MIN and SPEED_MAX as the target bounds. This lets the raw setting and the
				// speed it leads to be read side by side.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "ｽﾋﾟｰﾄﾞmin","　　　　"+(Human.SPEED_MIN)},
						new string[]{ "ｽﾋﾟｰﾄﾞmax","　　　　"+(Human.SPEED_MAX)},
						new string[]{ "お客速度ﾊﾟﾗﾒｰﾀ(0~100)", "　　　　"+(Human.HUMAN_SP_VALUE)+" ("+ GameUtil.RateConvert((float)Human.HUMAN_SP_VALUE, 0f, 100f, (float)Human.SPEED_MIN, (float)Human.SPEED_MAX,true)+")"},
						new string[]{ "Hall速度ﾊﾟﾗﾒｰﾀ(0~100)", "　　　　"+(Human.HALL_SP_VALUE)+" ("+ GameUtil.RateConvert((float)Human.HALL_SP_VALUE, 0f, 100f, (float)Human.SPEED_MIN, (float)Human.SPEED_MAX,true)+")"},
						new string[]{ "Kitchen速度ﾊﾟﾗﾒｰﾀ(0~100)", "　　　　"+(Human.KIT_SP_VALUE)+" ("+ GameUtil.RateConvert((float)Human.KIT_SP_VALUE, 0f, 100f, (float)Human.SPEED_MIN, (float)Human.SPEED_MAX,true)+")"},
						new string[]{ "お客の移動ｽﾋﾟｰﾄﾞ_ﾃｰﾌﾞﾙ内","　　　　"+(Human.HUMAN_V_INTABLE)},
						new string[]{ "店員の移動ｽﾋﾟｰﾄ_ｱｲﾄﾞﾙﾀｲﾑ","　　　　"+(Human.CLERK_V_IDLE)},
						new string[]{ "店員:ｱｲﾄﾞﾙﾀｲﾑ中の分散値","　　　　"+(Human.CLERK_IDLE_DISPERSE)},
						
						new string[]{ "ｽﾋﾟｰﾄﾞ移動値のチェック("+CH_ID_SPEED+")",""},
						new string[]{ "",""+spt[0]/100+"."+spt[0]%100+", "+spt[1]/100+"."+spt[1]%100},
						
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 9){
				// Page 9 has only the header and one energy value, so select_ can only mark row 0
				// or row 1 here.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "元気加算ｽﾋﾟｰﾄﾞ" , "　　　　"+(Human.ENERGY_ADD)},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 10){
				// Page 10 shows the experience and store rating effect timings and offsets as
				// stored.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "EXP_wait","　　　　"+(PlayerData.EFF_EXP_WAIT)},
						new string[]{ "EXP_上昇時間","　　　　"+(PlayerData.EFF_EXP_TIME1)},
						new string[]{ "EXP_停止時間","　　　　"+(PlayerData.EFF_EXP_TIME2)},
						new string[]{ "EXP_初期ｵﾌｾｯﾄY","　　　　"+(PlayerData.EFF_EXP_INITY)},
						new string[]{ "EXP_距離","　　　　"+(PlayerData.EFF_EXP_DIS)},
						new string[]{ "お店評価_wait","　　　　"+(PlayerData.EFF_STOREEVA_WAIT)},
						new string[]{ "お店評価_停止時間1","　　　　"+(PlayerData.EFF_STOREEVA_TIME1)},
						new string[]{ "お店評価_ﾒｰﾀｰ駆動時間","　　　　"+(PlayerData.EFF_STOREEVA_TIME2)},
						new string[]{ "お店評価_停止時間2","　　　　"+(PlayerData.EFF_STOREEVA_TIME3)},
						new string[]{ "お店評価_初期ｵﾌｾｯﾄY","　　　　"+(PlayerData.EFF_STOREEVA_INITY)},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 11){
				// Page 11. Every value is shown raw except the meter distance, which is divided by
				// 1000 using integer division, so 2500 shows as 2.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "元気値EF_wait","　　　　"+(PlayerData.EFF_GETENE_WAIT)},
						new string[]{ "元気値EF_停止時間1","　　　　"+(PlayerData.EFF_GETENE_TIME1)},
						new string[]{ "元気値EF_ﾒｰﾀｰ駆動時間","　　　　"+(PlayerData.EFF_GETENE_TIME2)},
						new string[]{ "元気値EF_停止時間2","　　　　"+(PlayerData.EFF_GETENE_TIME3)},
						new string[]{ "元気値EF_初期ｵﾌｾｯﾄY","　　　　"+(PlayerData.EFF_GETENE_INITY)},
						new string[]{ "元気値EF_ﾒｰﾀｰ駆動距離","　　　　"+(PlayerData.EFF_GETEVE_DIS/1000)},
						new string[]{ "LVUP_wait","　　　　"+(PlayerData.EFF_LVUP_WAIT)},
						new string[]{ "LVUP_上昇時間","　　　　"+(PlayerData.EFF_LVUP_TIME1)},
						new string[]{ "LVUP_停止時間","　　　　"+(PlayerData.EFF_LVUP_TIME2)},
						new string[]{ "LVUP_初期ｵﾌｾｯﾄY","　　　　"+(PlayerData.EFF_LVUP_INITY)},
						new string[]{ "LVUP_距離","　　　　"+(PlayerData.EFF_LVUP_DIS)},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 12){
				// Page 12 has a header and a label with a blank value, so the second row is
				// selectable but shows no number.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "食材探索:攻略ゴール値" , "　　　　"},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 13){
				// Page 13 shows the clerk's wait before and after the bow, both after taking an
				// order and after carrying food.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,"　　　　"},
						new string[]{ "注文後：おじぎ前のwait" , "　　　　"+Human.WAIT_OLDER_PRI2},
						new string[]{ "注文後：おじぎ後のwait" , "　　　　"+Human.WAIT_OLDER_AFTER2},
						new string[]{ "料理運び：おじぎ前のwait" , "　　　　"+Human.WAIT_CAFINI_PRI},
						new string[]{ "料理運び：おじぎ後のwait" , "　　　　"+Human.WAIT_CAFINI_AFTER},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 14){
				// Display names for the preview background, chosen by CH_ID_BACK, and for the held
				// object, chosen by CH_ID_OBJECT. CH_ID_BACK must be 0 to 2 and CH_ID_OBJECT must
				// be 0 or 1.
				string[] s2={"ﾏｯﾌﾟﾁｯﾌﾟ","黒","白"};
				string[] s3={"なし","イス"};
				
				// GetSebHuman turns the selected motion into an animation index nH. That index is
				// used for SEB_NAME, body_off and head_off, so all three tables must share its
				// range. temp_directName is added after the animation name.
				int nH=GetSebHuman( CH_ID_MOTION );
				string temp_sebname=temp_directName;
				int[] body_ofs=Human.body_off[nH];
				int[] head_ofs=Human.head_off[nH];
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "お客id","　　　　"+CH_ID_CUSTOMER+" :"+apdat_.guest_[CH_ID_CUSTOMER].name_},
						new string[]{ "アニメーション","　　　　"+Human.SEB_NAME[nH]+temp_sebname},
						new string[]{ "歩行アニメスピード","　　　　"+Human.SEB_H_WALK_ASPEED},
						new string[]{ "背景" , "　　　　"+s2[CH_ID_BACK]},
						new string[]{ "body_x","　　　　"+body_ofs[0]},
						new string[]{ "body_y","　　　　"+body_ofs[1]},
						new string[]{ "head_x","　　　　"+head_ofs[0]},
						new string[]{ "head_y","　　　　"+head_ofs[1]},
						new string[]{ "アニメフラグ" , "　　　　"+on_off[CH_ID_ANIME]},
						new string[]{ "obj" , "　　　　"+s3[CH_ID_OBJECT]},
						
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
				
				// 人の表示
				Draw_chHumanObj( g, CH_ID_CUSTOMER, CH_ID_MOTION, CH_ID_BACK, CH_ID_OBJECT );

			}	
			//----------
			else if( state_ == 15){
				// Page 15 shows the register animation phases from SEB_H_REGI_ANIME. The first row
				// is entry 0, the second is entry 1 minus entry 0, and the third is entry 2 minus
				// both. For {10,25,40} the page shows 10, 15 and 5.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "レジ_手出すまで" , "　　　　"+Human.SEB_H_REGI_ANIME[0]},
						new string[]{ "レジ_手出し中","　　　　"+(Human.SEB_H_REGI_ANIME[1]-Human.SEB_H_REGI_ANIME[0])},
						new string[]{ "レジ_手出した後","　　　　"+(Human.SEB_H_REGI_ANIME[2]-Human.SEB_H_REGI_ANIME[1]-Human.SEB_H_REGI_ANIME[0])},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}	
			//----------
			else if( state_ == 16){
				// Background and tray object names for the hall clerk preview. CH_ID_OBJECT_C must
				// be 0 to 2.
				string[] s2={"ﾏｯﾌﾟﾁｯﾌﾟ","黒","白"};
				string[] s3={"なし","料理","料理(空)"};
				
				// temp_motion is the animation index for the selected clerk motion. It chooses the
				// name, the body and head offsets, and the table used for the tray offset.
				int temp_motion=GetSebClerk( CH_ID_MOTION_C );
				string temp_sebname=temp_directName;
				int[] body_ofs=Human.body_off[temp_motion];
				int[] head_ofs=Human.head_off[temp_motion];
				// If temp_motion is neither 0 nor 9, temp_set stays a new zeroed array and both
				// obj rows show 0.
				int[] temp_set=new int[2];
				// For motion 0 the tray offset comes from CLERK_TRAY indexed by the motion
				// selection. For motion 9 it comes from CLERK_TRAY_REGI at the selection minus 6,
				// so a selection of 7 reads entry 1.
				if( temp_motion == 0 ){
					temp_set=Human.CLERK_TRAY[CH_ID_MOTION_C];
				}else if( temp_motion == 9 ){
					temp_set=Human.CLERK_TRAY_REGI[CH_ID_MOTION_C-6];
				}

				// Names for the clerk's assignment, picked by CH_ID_CLERK_JOBINFO, which must be 0
				// or 1.
				string[] s4={"ｷｯﾁﾝ","ﾌﾛｱ"};
				
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "店員id","　　　　"+CH_ID_CLERK+" :"+apdat_.clerkData_[CH_ID_CLERK].name_},
						new string[]{ "ｼﾞｮﾌﾞ","　　　　"+apdat_.job_[CH_ID_CLERK_JOB].name_},
						new string[]{ "配属","　　　　"+s4[CH_ID_CLERK_JOBINFO]},
						new string[]{ "アニメーション","　　　　"+Human.SEB_NAME[temp_motion]+temp_sebname},
						new string[]{ "歩行アニメスピード","　　　　"+Human.SEB_C_WALK_ASPEED},
						new string[]{ "背景" , "　　　　"+s2[CH_ID_BACK]},
						new string[]{ "body_x","　　　　"+body_ofs[0]},
						new string[]{ "body_y","　　　　"+body_ofs[1]},
						new string[]{ "head_x","　　　　"+head_ofs[0]},
						new string[]{ "head_y","　　　　"+head_ofs[1]},
						new string[]{ "アニメフラグ" , "　　　　"+on_off[CH_ID_ANIME]},
						new string[]{ "obj" , "　　　　"+s3[CH_ID_OBJECT_C]},
						new string[]{ "obj_x" , "　　　　"+temp_set[0]},
						new string[]{ "obj_y" , "　　　　"+temp_set[1]},
						new string[]{ "obj_上下" , "　　　　"+on_off[CH_ID_TRAYUPDOWN]},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
				
				// 人の表示
				Draw_chClerkObj( g, CH_ID_CLERK, CH_ID_CLERK_JOB,CH_ID_CLERK_JOBINFO, CH_ID_MOTION_C, CH_ID_BACK, CH_ID_OBJECT_C );

			}
			//----------
			else if( state_ == 17){
				// Page 17 shows the three bow phases from SEB_C_BOW_ANIME, worked out the same way
				// as the register phases on page 15.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "おじぎ_頭下げるまで" , "　　　　"+Human.SEB_C_BOW_ANIME[0]},
						new string[]{ "おじぎ_頭下げ中","　　　　"+(Human.SEB_C_BOW_ANIME[1]-Human.SEB_C_BOW_ANIME[0])},
						new string[]{ "おじぎ_頭下げた後","　　　　"+(Human.SEB_C_BOW_ANIME[2]-Human.SEB_C_BOW_ANIME[1]-Human.SEB_C_BOW_ANIME[0])},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}	
			//----------
			else if( state_ == 18){
				// Background and held object names for the kitchen clerk preview, picked by
				// CH_ID_BACK and CH_ID_OBJECT_CK.
				string[] s2={"ﾏｯﾌﾟﾁｯﾌﾟ","黒","白"};
				string[] s3={"なし","フライパン","------"};
				
				// The kitchen preview gets its animation index from GetSebClerkKitchen. It follows
				// the same tray rule as the hall clerk, except that motion 9 reads CLERK_TRAY_REGI
				// at the selection minus 4.
				int temp_motion=GetSebClerkKitchen( CH_ID_MOTION_CK );
				string temp_sebname=temp_directName;
				int[] body_ofs=Human.body_off[temp_motion];
				int[] head_ofs=Human.head_off[temp_motion];
				// temp_set stays {0,0} for any motion other than 0 or 9.
				int[] temp_set=new int[2];
				if( temp_motion == 0 ){
					temp_set=Human.CLERK_TRAY[CH_ID_MOTION_CK];
				}else if( temp_motion == 9 ){
					temp_set=Human.CLERK_TRAY_REGI[CH_ID_MOTION_CK-4];
				}

				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "店員id","　　　　"+CH_ID_CLERK},
						new string[]{ "アニメーション","　　　　"+Human.SEB_NAME[temp_motion]+temp_sebname},
						new string[]{ "歩行アニメスピード","　　　　"+Human.SEB_C_WALK_ASPEED},
						new string[]{ "背景" , "　　　　"+s2[CH_ID_BACK]},
						new string[]{ "body_x","　　　　"+body_ofs[0]},
						new string[]{ "body_y","　　　　"+body_ofs[1]},
						new string[]{ "head_x","　　　　"+head_ofs[0]},
						new string[]{ "head_y","　　　　"+head_ofs[1]},
						new string[]{ "アニメフラグ" , "　　　　"+on_off[CH_ID_ANIME]},
						new string[]{ "obj" , "　　　　"+s3[CH_ID_OBJECT_CK]},
						new string[]{ "obj_x" , "　　　　"+temp_set[0]},
						new string[]{ "obj_y" , "　　　　"+temp_set[1]},
						new string[]{ "obj_上下" , "　　　　"+on_off[CH_ID_TRAYUPDOWN]},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
				
				// 人の表示
				Draw_chClerkKitchenObj( g, CH_ID_CLERK, CH_ID_MOTION_CK, CH_ID_BACK, CH_ID_OBJECT_C );

			}
			//----------
			else if( state_ == 19){
				// Page 19 shows the same bow phase rows as page 17, read from the same
				// SEB_C_BOW_ANIME entries.
				string[][] params1 = {
						new string[]{ "<< 次のページへ"+state_+" >> " ,""},
						new string[]{ "おじぎ_頭下げるまで" , "　　　　"+Human.SEB_C_BOW_ANIME[0]},
						new string[]{ "おじぎ_頭下げ中","　　　　"+(Human.SEB_C_BOW_ANIME[1]-Human.SEB_C_BOW_ANIME[0])},
						new string[]{ "おじぎ_頭下げた後","　　　　"+(Human.SEB_C_BOW_ANIME[2]-Human.SEB_C_BOW_ANIME[1]-Human.SEB_C_BOW_ANIME[0])},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 20){
				// Test.HUMAN_DISP_MODE picks one of the three display mode names, so it must be 0
				// to 2.
				string[] s2={"ｼﾝｸﾞﾙ","後ろ追尾","隊列"};

				string[][] params1 = {
						new string[]{ "<< 次のページへ" +state_+" >> " ,""},
						new string[]{ "決定キーで操作モードスタート" , "　　　　"},
						new string[]{ "表示モード" , "　　　　"+s2[Test.HUMAN_DISP_MODE]},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//----------
			else if( state_ == 21){
				// Page 21 shows the name and depth correction of the common chip model at
				// CH_ID_CHIPMODEL_DEPATH. The same index is passed to the preview below.
				string[][] params1 = {
						new string[]{ "<< 次のページへ" +state_+" >> " ,""},
						new string[]{ "チップモデル名","　　　　"+apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].name_},
						new string[]{ "depth","　　　　"+apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].depth_revise_},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
				// The chip model preview is drawn after the table, so it is painted over any text
				// it overlaps.
				Draw_chChipModel( g, CH_ID_CHIPMODEL_DEPATH);

			}
			//----------
			else if( state_ == 22){
				// mapoff is the x/y offset pair from Map.mapChip_offset for the selected change
				// chip. CH_ID_MAPCHIP_CHA_OFF must also be a valid index into
				// apdat_.changeChipModels_.
				int[] mapoff=Map.mapChip_offset[CH_ID_MAPCHIP_CHA_OFF];
				string[][] params1 = {
						new string[]{ "<< 次のページへ" +state_+" >> " ,"　　壁チェック"},
						new string[]{ "チップモデル名","　"+apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].name_},
						new string[]{ "x","　　　　"+mapoff[0]},
						new string[]{ "y","　　　　"+mapoff[1]},
						new string[]{ "depth","　　　　"+apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
				// Draws the selected change chip after the table, so that offset and depth changes
				// can be checked on screen.
				Draw_chChipModelCha( g, CH_ID_MAPCHIP_CHA_OFF);

			}
			//-----------
			else if( state_ == 23)
			{
				
				// The selected talk entry is split on a tab character, and its first field is used
				// as the name shown in the talk row.
				string talksS=AppData.talks_[ch_talks];
				string[] talkSS=StringUtil.Split(talksS,"	");
				string talkNames=talkSS[0];
				int ave=0;
				if( apdat_.frmGame_.checkList.Size() > 0)
				{
					int sum=0;
					for(int i=0;i<apdat_.frmGame_.checkList.Size();++i)
					{
						int loadtemp=((JInteger)apdat_.frmGame_.checkList.ElementAt(i)).IntValue();
						sum+=loadtemp;
					}
					ave=sum/apdat_.frmGame_.checkList.Size();
				}
				
				// Menu and food explanation rows start with the 0-based id and the item name. The
				// item is then marked ○ if its en_explain_ text is non-empty and × if it is empty.
				string menuExp=ch_menuExplain+":"+apdat_.menu_[ch_menuExplain].name_;
				string foodExp=ch_foodExplain+":"+apdat_.food_[ch_foodExplain].name_;
				if( StringEx.Length(apdat_.menu_[ch_menuExplain].en_explain_) > 0 ) {
					menuExp="○:"+menuExp;
				}else{
					menuExp="×:"+menuExp;
				}
				if( StringEx.Length(apdat_.food_[ch_foodExplain].en_explain_) > 0 ) {
					foodExp="○:"+foodExp;
				}else{
					foodExp="×:"+foodExp;
				}

				
				// The year and month rows show apdat_.save_.ints[1] and ints[2] plus one. The
				// news, talk, event and popup rows also show their indices plus one.
				string[][] params1 = {
					new string[]{ "<< 次のページへ" +state_+" >> " ,"　　　　"},
					new string[]{ "負荷チェック" , "　　　"+on_off[flg_loadCheck]},
					new string[]{ "ＦＰＳ表示" , "　　　"+on_off[PlayerData.DEBUG_DISPFPS]},
					new string[]{ "新聞チェック" , "　　"+(ch_news+1)+":"+apdat_.newsTitles_[ch_news]},
					new string[]{ "会話文チェック" , "　　"+(ch_talks+1)+":"+talkNames},
					new string[]{ "ｲﾍﾞﾝﾄﾒｯｾｰｼﾞﾁｪｯｸ" , "　　"+(ch_eventMsgs+1)+":"+talkNames},
					new string[]{ "ﾎﾟｯﾌﾟｱｯﾌﾟﾁｪｯｸ" , "　　"+(ch_popUp+1)+":"+AppData.PUP_STR[ch_popUp]},
					new string[]{ "ゲーム要素open" , "　　"+on_off[ch_elements]},
					new string[]{ "ﾒﾆｭｰ説明ﾁｪｯｸ" , "　　"+menuExp},
					new string[]{ "食材説明ﾁｪｯｸ" , "　　"+foodExp},
					new string[]{ "年" , "　　"+(apdat_.save_.ints[1]+1)},
					new string[]{ "月" , "　　"+(apdat_.save_.ints[2]+1)},
					new string[]{ "ﾒﾆｭｰのﾊﾟﾗﾒｰﾀMAX" , "　　"+on_off[ch_menuParamMax]},
					new string[]{ "フキダシ" , ""+(fukiIndex_+1)+"/"+AppData.FUKIDASHI_MAX},
				};
				
				// The balloon preview is drawn at (200,200) before the table, so any row text that
				// reaches it is painted over it.
				AppData.draw_fukidashi_debug(g, 200, 200, fukiIndex_);
				
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}	
				}
			}
			//-----------
			else if( state_ == 24)
			{
				int[] mapoff=Map.mapChip_offset[CH_ID_MAPCHIP_CHA_OFF];
				string[][] params1 = {
						new string[]{ "<< 次のページへ" +state_+" >> " ,"　　"},
				};
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for( int i = 0; i < params1.Length;i++)
				{
					g.DrawString( params1[i][0], 20, 10+i*PAGEOFF_ANIME);
					g.DrawString( params1[i][1], 120, 10+i*PAGEOFF_ANIME);
					if( select_ == i )
					{
						g.DrawString( "○", 5, 10+i*PAGEOFF_ANIME);
					}
				}
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));			
				// ライセンス文字列
				string licStr = Config.BASE64_PUBLIC_KEY;
				// k counts the rows drawn and cnt is the character position already printed, both
				// used by the loop below.
				int k = 0;
				int cnt = 0;
				// Draws the Config.BASE64_PUBLIC_KEY string as rows, with each row holding w
				// characters taken from position cnt. An empty string skips the loop.
				while (StringEx.Length(licStr) > 0) {				
					// w is the chunk width that AppData.ClampMax returns when given 35 and the
					// number of characters still left after cnt.
					int w = AppData.ClampMax(35, StringEx.Length(licStr) - cnt);
					string str = licStr.Substring(cnt, w);
					int x_ = 5;
					// Rows start at y = ELEMENT_MAX and move down 15 pixels each time, all at x=5
					// under the table.
					int y_ = ELEMENT_MAX + k * 15;
					g.DrawString(str , x_, y_);
					cnt += w;			
					k++;
					// The loop stops once cnt reaches the string length, that is, once every
					// character has been drawn.
					if (cnt >= StringEx.Length(licStr)) {
						break;					
					}
				}
			}
			
		}
	}
}
