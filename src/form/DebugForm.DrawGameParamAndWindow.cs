/*
 * Renders the debug screen's parameter pages and window-launcher pages. It also draws a preview of
 * a customer, hall clerk, kitchen clerk or map chip model with a chosen motion, backdrop and held
 * object, and provides a command that sets many game tables to state 1. Each page builds a
 * label/value string table from live game statics and save data, then draws it with one shared row
 * layout: state_ is the page number and select_ is the highlighted row. The preview methods map a
 * motion id to a sprite-sequence id with the GetSeb helpers, which also fill temp_directName. They
 * then derive the facing direction from that id and call SetDrawParam before Draw on the shared
 * human, clerk or kitchen objects.
 */
using System;
using kairo.unity;
using kairo.unity.ui;
using data;
using java.lang;
using java.util;

namespace form
{
    public partial class DebugForm : MyFormBase
    {
        /// <summary>
        /// Draws the parameter page chosen by state_ (0 to 4). Values are read fresh on every call,
        /// so the page reflects the current game state each frame.
        /// </summary>
        public void Draw_gameParam(Graphics g)
        {
            // Clears a 240x240 square to black first; a state_ outside 0 to 4 leaves only this
            // black area.
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            g.FillRect(0, 0, 240, 240);

            if (state_ == 0)
            {
                // This initial value is always replaced by one of the two branches below.
                String furniture_set_name = "全て:";
                // A value of 0 selects the fixed label. Any other value n reads furnitureSet_[n -
                // 1], so 1 shows the first set and n must not exceed furnitureSet_.Length.
                if (FUNITURESET_SELECT == 0)
                {
                    furniture_set_name = "撤去";
                }
                else
                {
                    furniture_set_name = apdat_.furnitureSet_[FUNITURESET_SELECT - 1].name_;
                }

                // Shown as hours = time_sec / 6 and minutes = (time_sec % 6) * 10, so each unit
                // displays as ten minutes. For example, 63 gives "10:30" and 60 gives "10:0",
                // because minutes are not zero-padded.
                int time_sec = apdat_.frmGame_.GetGameSec();
                // CH_ID_STOREINDEX must be a valid index into store_, because the new-store row
                // reads its name.
                data.Store store = apdat_.store_[CH_ID_STOREINDEX];
                // Row 0 is the page header, and year and month are shown one higher than the
                // stored values. on_off is indexed directly by flag values, so those flags must be
                // 0 or 1. The extend row uses ?. so an empty slot adds null, which concatenates as
                // nothing. The time-stop row shows on_off[1 - FLG_PROCESSTIME], the inverse of
                // that flag.
                String[][] param = {
					new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:window" },
					new String[] { "年", "\u3000\u3000" + (apdat_.save_.ints[1] + 1) },
					new String[] { "月", "\u3000\u3000" + (apdat_.save_.ints[2] + 1) },
					new String[] { "時刻", ("\u3000\u3000" + ((int) (time_sec / 6)) + ":" + ((int) (time_sec % 6 * 10))) },
					new String[] { "お金(決定+)", "\u3000\u3000" + main.AppData
							.CommaSeparate(apdat_.save_.lngs[0]) + "万" },
					new String[] { "人の出現フラグ", "\u3000\u3000" + on_off[game.HumanManager.FLG_HUMAN_APPEAR] },
					new String[] { "家具の変更(決定)", "\u3000\u3000" + furniture_set_name },
					new String[] { "コピーエリアの使用", "\u3000\u3000\u3000\u3000" + on_off[GameForm.DISP_COPAREA] },
					new String[] { "再オーダーの確率", "\u3000\u3000\u3000\u3000" + game.SetMath.REOLDER_RATE + "%" },
					new String[] { "マップチップ変更", "\u3000\u3000\u3000\u3000" + CH_ID_CHMAPCHIP },
					new String[] { "新規出店", "\u3000\u3000\u3000\u3000" + store.name_ },
					new String[] { "増築", "\u3000\u3000\u3000\u3000" + p_data.now_store[CH_ID_STOREINDEX_EXTEND]?.name_ },
					new String[] { "ﾃｰﾌﾞﾙ店員をFULL配置", "\u3000\u3000\u3000\u3000" + on_off[CH_ID_STORE_TABLECLERK_FULL] },
					new String[] { "お店をたたむ", "\u3000\u3000\u3000\u3000 index:" + CH_ID_STOREINDEX_REMOVE },
					new String[] { "時間停止", "\u3000\u3000\u3000\u3000 " + on_off[1 - GameForm.FLG_PROCESSTIME] },
					new String[] { "お店評価点の表示", "\u3000\u3000\u3000\u3000 " + on_off[game.Human.DISP_STOREEVA] }
                };
                // All rows are drawn in white on the black background.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                // Labels go at x 20 and values at x 120, with row i at y 10 + i * PAGEOFF_ANIME;
                // with a spacing of 14, row 3 lands at y 52.
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    // Only the row equal to select_ gets the marker at x 5; a select_ beyond this
                    // page's row count draws no marker.
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
            // Page 1 lists the day-phase durations and the shop and customer timing values.
            if (state_ == 1)
            {
                // Each time is shown as value / 6, then ":", then value % 6 followed by a literal
                // "0". The trailing + 0 appends a character because the left side is already a
                // string, so 63 shows as "10:30".
                String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    " },
                    new String[] { "体感時間_営業中(4,6)", "\u3000\u3000\u3000\u3000\u3000" + (main.AppData.DAY_SECOND1) },
                    new String[] { "体感時間_閉店~24:00(4,6)", "\u3000\u3000\u3000\u3000\u3000" + (main.AppData.DAY_SECOND2) },
                    new String[] { "体感時間_24:00~6:00(4,6)", "\u3000\u3000\u3000\u3000\u3000" + (main.AppData.DAY_SECOND3) },
                    new String[] { "体感時間_6:00~開店(4,6)", "\u3000\u3000\u3000\u3000\u3000" + (main.AppData.DAY_SECOND4) },

					new String[] { "開店時間", "\u3000\u3000" + GameForm.OPEN_TIME },
					new String[] { "閉店時間", "\u3000\u3000" + GameForm.CLOSE_TIME },
					new String[] { "お客出現始まり", ("\u3000\u3000"
						 + (int)(GameForm.CUSTOMER_APPEAR_START / 6) + ":" + (GameForm.CUSTOMER_APPEAR_START % 6) + 0) },
					new String[] { "お客出現終わり", ("\u3000\u3000"
						 + (int)(GameForm.CUSTOMER_APPEAR_END / 6) + ":" + (GameForm.CUSTOMER_APPEAR_END % 6) + 0) },
					new String[] { "お客行列終わり", ("\u3000\u3000"
						 + (int)(GameForm.CUSTOMER_PROCESSION_END / 6) + ":" + (GameForm.CUSTOMER_PROCESSION_END % 6) + 0) },
					new String[] { "お客退去:深夜", ("\u3000\u3000"
						 + (int)(GameForm.CUSTOMER_RETURN_NIGHT / 6) + ":" + (GameForm.CUSTOMER_RETURN_NIGHT % 6) + 0) },
					new String[] { "お客退去:滞在時間", ("\u3000\u3000"
						 + (int)(GameForm.CUSTOMER_RETURN_TIME / 6) + ":" + (GameForm.CUSTOMER_RETURN_TIME % 6) + 0) },
					new String[] { "再オーダー禁止時間", ("\u3000\u3000"
						 + (int)(game.SetMath.REOLDER_PROHIBIT / 6) + ":" + (game.SetMath.REOLDER_PROHIBIT % 6) + 0) },
					new String[] { "debug_体感ALL50(決定)", "\u3000\u3000"}
                };
                // Same white text and row layout as page 0.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
            // Page 2 shows the four MENU_BACK components, so that array needs at least four
            // entries.
            if (state_ == 2)
            {
                String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:window" },
                    new String[] { "ﾒﾆｭｰ_背景_r", "\u3000\u3000\u3000\u3000" + GameForm.MENU_BACK[0] },
					new String[] { "ﾒﾆｭｰ_背景_g", "\u3000\u3000\u3000\u3000" + GameForm.MENU_BACK[1] },
					new String[] { "ﾒﾆｭｰ_背景_b", "\u3000\u3000\u3000\u3000" + GameForm.MENU_BACK[2] },
					new String[] { "ﾒﾆｭｰ_背景_a", "\u3000\u3000\u3000\u3000" + GameForm.MENU_BACK[3] }
                };
                // Same white text and row layout as page 0.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
            // Page 3 shows the game.Test values and SetMath.FLG_TABLEOPT.
            if (state_ == 3)
            {
                String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:window" },
                    new String[] { "TEST_VALUE1", "\u3000\u3000\u3000\u3000" + game.Test.TEST_VALUE1 },
					new String[] { "TEST_VALUE2", "\u3000\u3000\u3000\u3000" + game.Test.TEST_VALUE2 },
					new String[] { "TEST_VALUE3", "\u3000\u3000\u3000\u3000" + game.Test.TEST_VALUE3 },
					new String[] { "SetMath.FLG_TABLEOPT", "\u3000\u3000\u3000\u3000" + game.SetMath.FLG_TABLEOPT }
                };
                // Same white text and row layout as page 0.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
            // Page 4 reads the minigame form's level, time-limit and charge settings; row 1 has an
            // empty value column.
            if (state_ == 4)
            {
                String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:window" },
                    new String[] { "ミニゲームの駆動", "\u3000\u3000\u3000\u3000"},
                    new String[] { "獲得難度Lv", "\u3000\u3000\u3000\u3000" + apdat_.frmMiniGame_.target_lv },
					new String[] { "初期ターゲット位置Lv", "\u3000\u3000\u3000\u3000" + apdat_.frmMiniGame_.initFavor_lv },
					new String[] { "ゴール位置Lv", "\u3000\u3000\u3000\u3000" + apdat_.frmMiniGame_.goal_lv },
                    new String[] { "ゲーム時間", "\u3000\u3000\u3000\u3000" + apdat_.frmMiniGame_.GAME_LIMIT },
					new String[] { "攻撃の着弾までのﾌﾚｰﾑ", "\u3000\u3000\u3000\u3000" + apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME},

                };
                // Same white text and row layout as page 0.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the window-launcher list chosen by state_ (0 to 3). Most rows carry an empty value
        /// column; only a few show the index that the launched window will use.
        /// </summary>
        public void Draw_window(Graphics g)
        {
            g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
            g.FillRect(0, 0, 240, 240);

            // Page 0's value column shows WIN_CLERKINDEX and WIN_MENUINDEX next to the rows that
            // use them.
            if (state_ == 0)
            {
                String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:param" },
                    new String[] { "店員情報画面", "\u3000\u3000店員index:" + WIN_CLERKINDEX },
					new String[] { "店員ﾏﾈｰｼﾞｬｰ画面", "\u3000\u3000"},
                    new String[] { "メニュー情報", "\u3000\u3000ﾒﾆｭｰindex:" + WIN_MENUINDEX },
					new String[] { "メニューグラフ", "\u3000\u3000" },
					new String[] { "メニュー開発", "\u3000\u3000" },
					new String[] { "メニュー開発_完了", "\u3000\u3000" },
					new String[] { "メニュー選択", "\u3000\u3000" },
					new String[] { "食材選択", "\u3000\u3000" },
					new String[] { "メニューセット", "\u3000\u3000" },
					new String[] { "食材探索：場所セレクト", "\u3000\u3000" },
					new String[] { "食材探索：メイン", "\u3000\u3000" },
                    new String[] { "特別なお客さん", "\u3000\u3000" },
					new String[] { "お店情報", "\u3000\u3000" },
                    new String[] { "お客一覧", "\u3000\u3000" },
                    new String[] { "新規出店", "\u3000\u3000" },
                 };

                // Same white text and row layout as the parameter pages.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }

            if (state_ == 1)
            {
                String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:param" },
                    new String[] { "周辺地域","\u3000\u3000" },
                    new String[] { "リーダー研究","\u3000\u3000" },
                    new String[] { "リーダー研究その２","\u3000\u3000" },
                    new String[] { "テーブル情報", "\u3000\u3000" },
					new String[] { "テーブル入れ替え", "\u3000\u3000" },
					new String[] { "店舗スタート", "\u3000\u3000" },
					new String[] { "地域スタート", "\u3000\u3000" },
					new String[] { "TVニュース", "\u3000\u3000" },
					new String[] { "年末の給料の支払い", "\u3000\u3000" },
					new String[] { "年末の給料の支払い_リスト", "\u3000\u3000" },
					new String[] { "店員ジョブ選択", "\u3000\u3000" },
					new String[] { "店員ｽｷﾙ選択", "\u3000\u3000" },
                 };
                // Same white text and row layout as the parameter pages.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
			// Page 2 reads furnitureSet_[WIN_TABLE_INDEX] and guest_[WIN_GUEST_INDEX] on every
			// draw, so both indices must stay in range while this page is shown.
			if(state_==2)
			{
				String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:param" },
                    new String[] { "get_テーブル", "\u3000\u3000" +apdat_.furnitureSet_[WIN_TABLE_INDEX].name_ },
					new String[] { "new_ゲスト", "\u3000\u3000" +apdat_.guest_[WIN_GUEST_INDEX].name_ },
					new String[] { "job_マスター","\u3000\u3000" },
					new String[] { "喜び画面", "\u3000\u3000" },
					new String[] { "悲しみ画面", "\u3000\u3000" },
					new String[] { "店員リスト(給料支払い)", "\u3000\u3000" },
					new String[] { "クリアポイント", "\u3000\u3000" },
					new String[] { "メダル情報", "\u3000\u3000" },
					new String[] { "メダル獲得", "\u3000\u3000" },
					new String[] { "求人募集画面", "\u3000\u3000" },
					new String[] { "NEWOPEN", "\u3000\u3000" },
					new String[] { "新しい料理の発見", "\u3000\u3000" },
					new String[] { "ジョブチェンジ", "\u3000\u3000" },
					new String[] { "ﾊﾟﾝﾌﾟｷﾝ商会", "\u3000\u3000" },
					new String[] { "レシピ辞典", "\u3000\u3000" },
                 };
                // Same white text and row layout as the parameter pages.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
            if (state_ == 3)
            {
				String[][] param = {
                    new String[] { ("<< 次のページへ" + state_ + " >> "), "    0:param" },
                    new String[] { "収支一覧画面", "\u3000\u3000" },
					new String[] { "店員一覧画面", "\u3000\u3000" },
					new String[] { "ゲスト情報画面", "\u3000\u3000" },
					new String[] { "お店情報TOP", "\u3000\u3000" },
					new String[] { "ｸﾘｱﾎﾟｲﾝﾄの算出", "\u3000\u3000" },
					new String[] { "新規開始画面", "\u3000\u3000" },
                 };
                // Same white text and row layout as the parameter pages.
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                for (int i = 0; i < param.Length; i++)
                {
                    g.DrawString(param[i][0], 20, 10 + i * PAGEOFF_ANIME);
                    g.DrawString(param[i][1], 120, 10 + i * PAGEOFF_ANIME);
                    if (select_ == i)
                    {
                        g.DrawString("○", 5, 10 + i * PAGEOFF_ANIME);
                    }
                }
            }
        }

        /// <summary>
        /// Always reports true without restoring any state.
        /// </summary>
        public override bool Resume()
        {
            return true;
        }

        /// <summary>
        /// Draws the customer preview: a backdrop, an optional furniture piece and the shared human
        /// object posed by id_motion, all anchored near (120, 150).
        /// </summary>
        public void Draw_chHumanObj(Graphics g, int id_customer, int id_motion, int id_back, int id_object)
        {
            ResourceManager comRE = apdat_.resCommanMapChip_;

            // Backdrop 0 draws the table tile four times in a diamond at (90,120), (60,135),
            // (120,135) and (90,150). Backdrop 2 fills a white 32x48 box at (104,110), and any
            // other value draws no backdrop.
            if (id_back == 0)
            {
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 90, 100 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 60, 115 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 120, 115 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 90, 130 + 20, comRE.img, 0, -1);
            }
            if (id_back == 2)
            {
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(104, 90 + 20, 32, 48);
            }

            // Only object id 1 draws anything here; it maps to furniture sprite 0 at (120,150).
            if (id_object == 1)
            {
                int objectId = id_object - 1;
                apdat_.resFurniture_.seb[objectId]
                       .DrawFrame(g, 120, 150, apdat_.resFurniture_.img, 0, -1);
            }

            // Only the four-direction motion groups set direct. For example, id_motion 19 gives
            // sebId 9 and direct (19 - 18) % 4 = 1. Ids 4, 5, 10, 11, 16 and 17 leave direct at
            // whatever the previous draw set.
            int sebId = GetSebHuman(id_motion);
            if (sebId == 0)
            {
                human.direct = id_motion % 4;
            }
            if (sebId == 9)
            {
                human.direct = (id_motion - 18) % 4;
            }
            if (sebId == 3)
            {
                human.direct = (id_motion - 6) % 4;
            }
            if (sebId == 6)
            {
                human.direct = (id_motion - 12) % 4;
            }
            // BitUtil.On with 2 is reapplied to flag_ before every draw.
            human.flag_ = (int)kairo.unity.util.BitUtil.On(human.flag_, 2);
            // When CH_ID_ANIME is 1 the frame advances once per draw. The modulo takes frame back
            // to 0 when frame + 1 reaches int.MaxValue, so the counter never overflows.
            if (CH_ID_ANIME == 1)
            {
                human.frame = ((human.frame + 1) % int.MaxValue);
            }

            // id_customer indexes guest_, and only the first face and body images of that guest
            // are used.
            data.Guest gu = apdat_.guest_[id_customer];
            human.face_img = gu.face_[0];
            human.body_img = (gu.body_[0]);

            // SetDrawParam runs after direct, frame and images are set; its returned flag is
            // passed to Draw.
            int flag = human.SetDrawParam(sebId);
            human.Draw(g, 120, 130 + 20, flag);
        }

        /// <summary>
        /// Index into resCommanMapChip_.seb of the table tile used by the backdrop of all three
        /// character previews.
        /// </summary>
        private const int CH_6_ST_TABLE = 3;

        /// <summary>
        /// Draws the hall-clerk preview. It poses the clerk from id_motion, applies id_job and
        /// id_jobInfo, and may draw a held tray or register item on top.
        /// </summary>
        public void Draw_chClerkObj(Graphics g, int id_customer, int id_job, int id_jobInfo, int id_motion, int id_back, int id_object)
        {
            clerk.flag_ = (int)kairo.unity.util.BitUtil.On(clerk.flag_, 2);
            if (CH_ID_ANIME == 1)
            {
                clerk.frame = ((clerk.frame + 1) % int.MaxValue);
            }
            int i = clerk.frame;
            // j alternates between 0 and 1 every SEB_C_WALK_ASPEED frames; with a speed of 4,
            // frames 0 to 3 give 0 and frames 4 to 7 give 1. It is added to the tray's y as a bob,
            // and CH_ID_TRAYUPDOWN 0 holds it at 0.
            int j = i % (game.Human.SEB_C_WALK_ASPEED * 2) / game.Human.SEB_C_WALK_ASPEED;
            if (CH_ID_TRAYUPDOWN == 0)
            {
                j = 0;
            }

            ResourceManager comRE = apdat_.resCommanMapChip_;

            if (id_back == 0)
            {
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 90, 100 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 60, 115 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 120, 115 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 90, 130 + 20, comRE.img, 0, -1);
            }
            if (id_back == 2)
            {
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(104, 90 + 20, 32, 48);
            }

            // Objects 1 and 2 select state 21, anything else selects 17. This is set before
            // SetDrawParam is called below.
            if (id_object == 1 || id_object == 2)
            {
                clerk.state = 21;
            }
            else
            {
                clerk.state = 17;
            }
            // Motions 4 and 5 (sebId 10) face 1 and 3 respectively. Motions 16 and 17 (sebId 14)
            // use (id - 16) % 2 * 2 + 1, giving 1 and 3. sebIds 11 and 12 keep the previous
            // direct.
            int sebId = GetSebClerk(id_motion);
            if (sebId == 0)
            {
                clerk.direct = id_motion % 4;
            }
            if (sebId == 10)
            {
                clerk.direct = 1;
                if (id_motion == 5)
                {
                    clerk.direct = 3;
                }
            }
            if (sebId == 9)
            {
                clerk.direct = (id_motion - 6) % 4;
            }
            if (sebId == 13)
            {
                clerk.direct = (id_motion - 12) % 4;
            }
            if (sebId == 14)
            {
                clerk.direct = (id_motion - 16) % 2 * 2 + 1;
            }

            // SetJob and jobInfo_ write into the ClerkData record in apdat_.clerkData_, so a
            // preview change persists in that game data, not only in the preview object.
            clerk.data_index = id_customer;
            data.ClerkData clerkD = apdat_.clerkData_[id_customer];
            clerkD.SetJob(id_job);
            clerk.job_info = id_jobInfo;
            clerkD.jobInfo_ = id_jobInfo;
            int flag = clerk.SetDrawParam(sebId);
            clerk.Draw(g, 120, 130 + 20, flag);


            // The tray is drawn after the clerk so it appears on top, and only for the walking
            // group (sebId 0). Object 1 uses tray frames 0/1 and object 2 uses 2/3, with the
            // second frame of each pair used when direct is 2 or 3.
            if (id_object == 1 || id_object == 2)
            {
                if (sebId == 0)
                {
                    int trayId = 0;
                    if (id_object == 1)
                    {
                        trayId = 0;
                        if (clerk.direct == 2 || clerk.direct == 3)
                        {
                            trayId = 1;
                        }
                    }
                    else if (id_object == 2)
                    {
                        trayId = 2;
                        if (clerk.direct == 2 || clerk.direct == 3)
                        {
                            trayId = 3;
                        }
                    }
                    // The offset comes from CLERK_TRAY[direct], so direct must be a valid index
                    // into that table; j adds the bob.
                    apdat_.DrawSeb(g, 120 + game.Human.CLERK_TRAY[clerk.direct][0], 130 + game.Human.CLERK_TRAY[clerk.direct][1] + 20 + j, apdat_.resArticle_.seb[2], apdat_.resArticle_.img[20], trayId);
                }
            }
            // In the register pose (sebId 9), object 1 draws frame 4 and object 2 draws frame 5,
            // offset by CLERK_TRAY_REGI[direct] with no bob.
            if (id_object == 1 || id_object == 2)
            {
                if (sebId == 9)
                {
                    int regiId = 0;
                    if (id_object == 1)
                    {
                        regiId = 4;
                    }
                    else if (id_object == 2)
                    {
                        regiId = 5;
                    }
                    apdat_.DrawSeb(g, 120 + game.Human.CLERK_TRAY_REGI[clerk.direct][0], 130 + game.Human.CLERK_TRAY_REGI[clerk.direct][1] + 20, apdat_.resArticle_.seb[2], apdat_.resArticle_.img[20], regiId);
                }
            }
        }

        /// <summary>
        /// Draws the kitchen-clerk preview with the same backdrop rules and an optional frying pan
        /// for the cooking motions.
        /// </summary>
        public void Draw_chClerkKitchenObj(Graphics g, int id_customer, int id_motion, int id_back, int id_object)
        {
            kitchen.flag_ = (int)kairo.unity.util.BitUtil.On(kitchen.flag_, 2);
            if (CH_ID_ANIME == 1)
            {
                kitchen.frame = ((kitchen.frame + 1) % int.MaxValue);
            }
            ResourceManager comRE = apdat_.resCommanMapChip_;


            if (id_back == 0)
            {
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 90, 100 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 60, 115 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 120, 115 + 20, comRE.img, 0, -1);
                comRE.seb[CH_6_ST_TABLE].DrawFrame(g, 90, 130 + 20, comRE.img, 0, -1);
            }
            if (id_back == 2)
            {
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(104, 90 + 20, 32, 48);
            }



            // Motions 9 and 10 give sebId 17 with (id - 9) % 4 + 1, so they face 1 and 2. Motions
            // 8 and 11 give sebId 15 and leave direct unchanged.
            int sebId = GetSebClerkKitchen(id_motion);
            if (sebId == 0)
            {
                kitchen.direct = id_motion % 4;
            }
            if (sebId == 9)
            {
                kitchen.direct = (id_motion - 4) % 4;
            }
            if (sebId == 17)
            {
                kitchen.direct = (id_motion - 9) % 4 + 1;
            }
            // The pan is drawn before the cook, so the cook covers it. Its offset i toggles
            // between 0 and 1 every 4 frames (frame % 8 / 4).
            if (sebId == 15 && id_object == 1)
            {
                int i = kitchen.frame % 8 / 4;
                apdat_.DrawSeb(g, 120 + game.Human.KITCHEN_FRYPAN[0], 130 + game.Human.KITCHEN_FRYPAN[1] + 20 + i, apdat_.resArticle_.seb[4], apdat_.resArticle_.img[15 + 15], 0);
            }




            // data_index is set just before SetDrawParam so the draw uses this clerk's data.
            kitchen.data_index = id_customer;

            int flag = kitchen.SetDrawParam(sebId);
            kitchen.Draw(g, 120, 130 + 20, flag);
        }

        /// <summary>
        /// Maps a customer motion id to a sprite-sequence id. Ids 0-3, 6-9, 12-15 and 18-21 form
        /// four-direction groups that also set temp_directName. The single ids 4, 5, 10, 11, 16 and
        /// 17 map to 1, 2, 4, 5, 7 and 8. Any other id returns 0 with temp_directName left empty.
        /// </summary>
        public int GetSebHuman(int input_id)
        {
            temp_directName = string.Empty;
            int result = 0;
            if (input_id >= 0 && input_id <= 3)
            {
                result = 0;
                temp_directName = direct_name[input_id % 4];
            }
            else if (input_id == 4)
            {
                result = 1;
            }
            else if (input_id == 5)
            {
                result = 2;
            }
            else if (input_id >= 6 && input_id <= 9)
            {
                result = 3;
                temp_directName = direct_name[(input_id - 6) % 4];
            }
            else if (input_id == 10)
            {
                result = 4;
            }
            else if (input_id == 11)
            {
                result = 5;
            }
            else if (input_id >= 12 && input_id <= 15)
            {
                result = 6;
                temp_directName = direct_name[(input_id - 12) % 4];
            }
            else if (input_id == 16)
            {
                result = 7;
            }
            else if (input_id == 17)
            {
                result = 8;
            }
            else if (input_id >= 18 && input_id <= 21)
            {
                result = 9;
                temp_directName = direct_name[(input_id - 18) % 4];
            }

            return result;
        }

        /// <summary>
        /// Clerk version of the motion mapping. Ids 0-3 give 0, 4-5 give 10, 6-9 give 9, 10 gives
        /// 11, 11 gives 12, 12-15 give 13 and 16-17 give 14. Only the four-id groups set
        /// temp_directName, and out-of-range ids return 0.
        /// </summary>
        public int GetSebClerk(int input_id)
        {
            temp_directName = string.Empty;
            int result = 0;
            if (input_id >= 0 && input_id <= 3)
            {
                result = 0;
                temp_directName = direct_name[input_id % 4];
            }
            else if (input_id == 4 || input_id == 5)
            {
                result = 10;
            }
            else if (input_id >= 6 && input_id <= 9)
            {
                result = 9;
                temp_directName = direct_name[(input_id - 6) % 4];
            }
            else if (input_id == 10)
            {
                result = 11;
            }
            else if (input_id == 11)
            {
                result = 12;
            }
            else if (input_id >= 12 && input_id <= 15)
            {
                result = 13;
                temp_directName = direct_name[(input_id - 12) % 4];
            }
            else if (input_id >= 16 && input_id <= 17)
            {
                result = 14;
            }

            return result;
        }

        /// <summary>
        /// Kitchen version of the motion mapping. Ids 0-3 give 0, 4-7 give 9, and 8 and 11 both
        /// give 15. Ids 9 and 10 give 17 and name direction entries 1 and 2.
        /// </summary>
        public int GetSebClerkKitchen(int input_id)
        {
            temp_directName = string.Empty;
            int result = 0;
            if (input_id >= 0 && input_id <= 3)
            {
                result = 0;
                temp_directName = direct_name[input_id % 4];
            }
            else if (input_id >= 4 && input_id <= 7)
            {
                result = 9;
                temp_directName = direct_name[(input_id - 4) % 4];
            }
            else if (input_id == 8)
            {
                result = 15;
            }
            else if (input_id >= 9 && input_id <= 10)
            {
                result = 17;
                temp_directName = direct_name[input_id - 9 + 1];
            }
            else if (input_id == 11)
            {
                result = 15;
            }
            return result;
        }


        /// <summary>
        /// Draws the sprite named by the chip model's seb_ at (90,120); chipModel_id must index
        /// commonChipModels_.
        /// </summary>
        public void Draw_chChipModel(Graphics g, int chipModel_id)
        {

            data.ChipModel chip = apdat_.commonChipModels_[chipModel_id];
            int disp_x = 90;
            int disp_y = 120;
            apdat_.resCommanMapChip_.seb[chip.seb_]
                    .DrawFrame(g, disp_x, disp_y, apdat_.resCommanMapChip_.img, 0,
                            -1);
        }

        public void Draw_chChipModelCha(Graphics g, int chipModel_id)
        {
        }



        /// <summary>
        /// Splits speed into x and z components with RateChA and RateChB, using the absolute grid
        /// step sizes. It projects the point (vx, 0, vz) through the camera and scales the screen
        /// coordinates by 100, truncating toward zero, so a screen x of 0.457 gives 45. The
        /// returned array is the shared temp_dispSPos, overwritten by the next call.
        /// </summary>
        public int[] ChHumanVSPos(float speed)
        {
            float gw = JMath.Abs(game.Map.STEP_GW);
            float gh = JMath.Abs(game.Map.STEP_GH) * 1;
            float vx = game.GameUtil.RateChA(gw, gh, speed);
            float vz = game.GameUtil.RateChB(gw, gh, speed);

            temp_gPos.x_ = vx;
            temp_gPos.y_ = 0;
            temp_gPos.z_ = vz;
            game.Camera.ConvertGlobalToScreen(temp_gPos, temp_sPos);
            temp_dispSPos[0] = ((int)(temp_sPos.x_ * 100));
            temp_dispSPos[1] = ((int)(temp_sPos.y_ * 100));
            
            // Logs the world-space components for each call.
            kairo.unity.util.Log.Info("■DebugForm.java chHumanVSPos() vx = " + vx + ", vz = " + vz + "", null);
            return temp_dispSPos;
        }

        /// <summary>
        /// Debug command that grants money and sets the state of clerks, furniture, menus, foods,
        /// jobs, recipes, guests, generations, plans and layouts to 1, then refreshes clerk data.
        /// </summary>
        private bool CommandGameElementOn()
        {
            // Together these add 2,000,000 to ints[0] and 10,000,000 to lngs[0], the value the
            // parameter page shows as money.
            apdat_.save_.ints[0] += 10 * 10000 * 10;
            apdat_.save_.ints[0] += 10 * 10000 * 10;
            apdat_.save_.lngs[0] += 1000 * 10000L;
            PlayerData.DEBUG_MENU_OPEN = true;
            // Only clerks still in state 0 are switched. For each one, its index is appended as a
            // JInteger to clerks and clerks_stock when IndexOf on that clerk object returns -1.
            for (int i = 0; i < apdat_.clerkData_.Length; i++)
            {
                if (apdat_.clerkData_[i].state_==0)
                {
                    apdat_.clerkData_[i].ChangeState(1);
                    if (p_data.clerks.IndexOf(apdat_.clerkData_[i]) == -1)
                    {
                        p_data.clerks.AddElement(new java.lang.JInteger(i));
                    }
                    if (p_data.clerks_stock.IndexOf(apdat_.clerkData_[i]) == -1)
                    {
                        p_data.clerks_stock.AddElement(new java.lang.JInteger(i));
                    }
                }
            }
            CH_ID_ALLFIND_CLERK = 1;
            // Runs after the clerk lists are extended so store membership is computed from the new
            // entries.
            p_data.SetClerkBelongStoreId();
            // haveNum_ is set to 10 only for furniture sets that were in state 0.
            for (int i = 0; i < apdat_.furnitureSet_.Length; i++)
            {
                if (apdat_.furnitureSet_[i].state_==0)
                {
                    apdat_.furnitureSet_[i].ChangeState(1);
                    apdat_.furnitureSet_[i].haveNum_ = 10;
                }
            }
            for (int i = 0; i < apdat_.fs_.Length; i++)
            {
                if (apdat_.fs_[i].state_==0)
                {
                    apdat_.fs_[i].ChangeState(1);
                }
            }
            for (int i = 0; i < apdat_.menu_.Length; i++)
            {
                data.Menu.FindMenu(apdat_.menu_[i]);
            }
            // Every food is passed to FindFood and gets haveNum_ 10, whatever its previous state.
            for (int i = 0; i < apdat_.food_.Length; i++)
            {
                data.Food.FindFood(apdat_.food_[i]);
                apdat_.food_[i].haveNum_ = 10;
            }
            for (int i = 0; i < apdat_.job_.Length; i++)
            {
                apdat_.job_[i].ChangeState(1);
            }
            // Marks every skill of every clerk as learned (1).
            for (int i = 0; i < apdat_.clerkData_.Length; i++)
            {
                data.ClerkData c = apdat_.clerkData_[i];
                for (int j = 0; j < c.skill_learnState.Length; j++)
                {
                    c.skill_learnState[j] = 1;
                }
            }
            CH_ID_ALLFIND_JOB = 1;
            data.Job.JOBCHANGE_ALLOK = true;
            
           
            for (int i = 0; i < apdat_.recipe_.Length; i++)
            {
                if (apdat_.recipe_[i].state_ == 0)
                {
                    apdat_.recipe_[i].ChangeState(1);
                }
            }

            for (int i = 0; i < apdat_.guest_.Length; i++)
            {
                if (apdat_.guest_[i].state_ == 0)
                {
                    apdat_.guest_[i].ChangeState(1);
                }
            }
            // The loop stops one short, so the last generation entry is left as it was.
            for (int i = 0; i < apdat_.generation_.Length - 1; i++)
            {
                if (apdat_.generation_[i].state_ == 0)
                {
                    apdat_.generation_[i].ChangeState(1);
                    
                }
            }
            for (int i = 0; i < apdat_.mplan_.Length; i++)
            {
                apdat_.mplan_[i].ChangeState(1);
            }

            // Layouts get state_ written directly instead of through ChangeState.
            for (int i = 0; i < apdat_.layout_.Length; i++)
            {
                data.Layout l = apdat_.layout_[i];
                l.state_ = (1);
            }
            p_data.extendable_num_ = 10;
            // Job levels are set to 5 first, because SetClerkJobData and then SetDispValue
            // recompute each clerk's derived values from them.
            for (int i = 0; i < apdat_.clerkData_.Length; i++)
            {
                for (int j = 0; j < apdat_.clerkData_[i].job_lv_.Length; j++)
                {
                    apdat_.clerkData_[i].job_lv_[j]=5;
                }
                apdat_.clerkData_[i].SetClerkJobData();
                apdat_.clerkData_[i].SetDispValue();
            }
            // Always returns false.
            return false;
        }

    }
}
