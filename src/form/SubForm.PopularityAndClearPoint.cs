/*
 * Draws and updates several SubForm screens. One is a store popularity panel showing a store
 * header, two clerks and six generation bars. A few helpers pick guest description strings. A
 * clear-point announcement runs as a frame-driven state machine: Update_clearPoint advances it and
 * Draw_clearPoint renders it, both reading the shared clearPoint_mode, clearPoint_cnt,
 * clearPoint_index and clearPoint_score fields, so each drawn frame shows whatever step the last
 * update reached. ChGenePopularOver50 raises one-time popularity flags and pushes a popularity
 * SubForm, and DrawConfig_jp draws the settings rows while registering their touch areas.
 */
using System;
using game;
using java.lang;
using java.util;
using kairo;
using kairo.common.cfg;
using kairo.unity;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;
using main;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        // 人気バー
        public void Draw_storePopularBar(Graphics g, int nowStore_index)
        {
            int y, x, BASE_Y;
            // nowStore_index must be a valid index into p_data.now_store; it is also shown to the
            // player one-based, so index 0 appears as store 1.
            data.Store store = p_data.now_store[nowStore_index];
            // 店舗名
            y = TYPE_GET_GUEST;
            g.SetColor(SC_WINDOW_BLACK);
            // Outside the Jp() branch the title is drawn at font size 10 and one pixel lower;
            // every PushFontSize here is paired with a BackFontSize so later text keeps the
            // previous size.
            if (Jp())
            {
                // The template's <0> and <1> placeholders receive the one-based store number and
                // the store name as a single tab-separated string, the same form used for the
                // other multi-value templates in this file.
                g.DrawString(LT("<0>号店 <1>", "" + (nowStore_index + 1) + "\t" + store.name_), 120, y, Graphics.HCENTER);
            }
            else
            {
                PushFontSize(g, 10);
                g.DrawString(LT("<0>号店 <1>", "" + (nowStore_index + 1) + "\t" + store.name_), 120, y + 1, Graphics.HCENTER);
                BackFontSize(g);
            }
            // 従業員
            data.ClerkData leftClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData rightClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];
            // Restricts drawing to a 240-wide, 20-high band starting 5 pixels above the title
            // line; the PopClip after both clerks restores the previous clip, so the pair must
            // stay balanced.
            g.ClipRect(0, y - 5, 240, 20, true);
            if (Jp())
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_SELECT, y + TYPE_CLERK_INFO, leftClerk.id_, 0x0d, 1, leftClerk.jobInfo_, false, leftClerk.job_);
                // The right clerk's x differs between branches (198 versus 204), matching the left
                // clerk's different x constant in each branch.
                game.HumanManager.Draw_clerk(g, tempDisp_human, 198, y + TYPE_CLERK_INFO, rightClerk.id_, 0x0d, 2, rightClerk.jobInfo_, false, rightClerk.job_);
            }
            else
            {
                game.HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENU_DEVELOP, y + TYPE_CLERK_INFO, leftClerk.id_, 0x0d, 1, leftClerk.jobInfo_, false, leftClerk.job_);
                game.HumanManager.Draw_clerk(g, tempDisp_human, 204, y + TYPE_CLERK_INFO, rightClerk.id_, 0x0d, 2, rightClerk.jobInfo_, false, rightClerk.job_);
            }
            g.PopClip();
            // 人気
            y = TYPE_RECIPE_DICTIONARY;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("お客さんの人気", 120, y, Graphics.HCENTER);
            BASE_Y = TYPE_MENU_OK;
            // One row per generation, six in all, spaced 17 pixels apart: row 0 starts at BASE_Y +
            // 1 and row 5 at BASE_Y + 86.
            for (int i = 0; i < 6; i++)
            {
                y = BASE_Y + 1 + i * 17;
                x = 22;
                // 世代アイコン
                apdat_.DrawSeb(g, x, y, apdat_.resCom_.seb[TYPE_GET_TABLE], apdat_.resCom_.img[TYPE_MEDAL_GET], i);
                // 世代名
                g.SetColor(Graphics.GetColorOfRGB(221, 190, 195));
                // A 194-pixel separator sits at the bottom of each row, y + 16, just above the
                // next row's top at y + 17.
                g.DrawLine(x, y + 16, x + 194, y + 16, 1);
                x += 17;
                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString(data.Generation.NAME[i], x, y + 2);
                }
                else
                {
                    PushFontSize(g, 10);
                    g.DrawString(data.Generation.NAME[i], x, y + 2);
                    BackFontSize(g);
                }
                // 人気バー
                x += TYPE_MENU_SET;
                // Two stacked hearts, one filled and one not, form the bar's legend; they match
                // the hearts drawn in the two caption boxes at the bottom, so the filled heart
                // marks the first bar segment and the unfilled heart the second.
                Draw_heart(g, x, y + 1, 2, true);
                Draw_heart(g, x + 4, y + 1 + 7, 2, false);
                x += 14;
                g.SetColor(Graphics.GetColorOfRGB(104, 23, TYPE_MDEV_CLERK_SELECT));
                // The bar is a 91x5 outline with a 90x4 background inside it; the two colored
                // segments below are drawn over that background.
                g.DrawRect(x, y + 5, 91, 5);
                g.SetColor(Graphics.GetColorOfRGB(TYPE_LEADER_STUDY2, TYPE_GET_NEWMENU, TYPE_LEADER_STUDY2));
                g.FillRect(x + 1, y + 5 + 1, 90, 4);
                // Each of the generation's two scores is converted separately from the range
                // 0..TYPE_EXPLAIN2 to a pixel width in 0..TYPE_MENUPROVIDE_MAIN; generation_eva is
                // a static table on data.Store, so it must already hold the values for this store.
                int n0 = GameUtil.RateConvert(data.Store.generation_eva[i][0], 0, TYPE_EXPLAIN2, 0, TYPE_MENUPROVIDE_MAIN, true);
                int n1 = GameUtil.RateConvert(data.Store.generation_eva[i][1], 0, TYPE_EXPLAIN2, 0, TYPE_MENUPROVIDE_MAIN, true);
                if ((n0 + n1) > TYPE_MENUPROVIDE_MAIN) // n0+n1が必ず上限以下になるよう補正（レアケースで超えてしまう）
                {
                    // Only n1 is trimmed, so the first segment keeps its full width and the second
                    // ends exactly at the limit; if n0 alone reaches the limit, n1 becomes 0.
                    n1 = TYPE_MENUPROVIDE_MAIN - n0;
                }
                g.SetColor(Graphics.GetColorOfRGB(170, 239, 170));
                // The first segment starts at the bar's inner left edge, and the second starts n0
                // pixels further right, so the two are drawn end to end without overlap.
                g.FillRect(x + 1, y + 5 + 1, n0, 4);
                g.SetColor(Graphics.GetColorOfRGB(255, 154, 255));
                g.FillRect(x + 1 + n0, y + 5 + 1, n1, 4);
                x += 119;
                // The number is the raw sum of the two scores, not the pixel widths, so it can
                // differ from what the bar lengths suggest after conversion and trimming.
                apdat_.DrawNumImage(g, 6, data.Store.generation_eva[i][0] + data.Store.generation_eva[i][1], x, y + 4, 0, 4);
            }
            // 地域の人口と店舗の人気
            x = 21;
            // The frame spans all six rows: 6 rows of 17 pixels gives its height of 102, and the
            // vertical line splits off the icon and name columns from the bars.
            y = BASE_Y;
            g.SetColor(Graphics.GetColorOfRGB(221, 190, 195));
            g.DrawRect(x, y, 195, 102);
            g.DrawLine(x + TYPE_FOODSEARCH_MAIN, y, x + TYPE_FOODSEARCH_MAIN, y + 102 - 1, 1);
            // Two caption boxes explain the two hearts; in the Jp() branch they sit at fixed x
            // positions with fixed widths, while the other branch measures the text and centers
            // the pair.
            if (Jp())
            {
                // Each box is a 74x15 outline with an 18-wide tinted cell for the heart and a
                // white cell for the label.
                x = TYPE_CLERK_ALL;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, 74, 15);
                g.FillRect(x + 1, y + 1, 18, 14);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, 55, 14);
                Draw_heart(g, x + 5, y + 4, 2, true);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("地域人口", x + 22, y + 2);
                x = 134;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, 74, 15);
                g.FillRect(x + 1, y + 1, 18, 14);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20 - 1, y + 1, 55, 14);
                Draw_heart(g, x + 5, y + 4, 2, false);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("店舗人気", x + 22, y + 2);
            }
            else
            {
                // The labels are drawn 2 pixels lower in this branch to sit centered at the
                // smaller font size 8.
                int textTrim = 2;

                PushFontSize(g, 8);
                string text0 = "地域人口";
                string text1 = "店舗人気";
                // Box width is the 20-pixel icon cell plus the measured label width plus 4 pixels
                // of right padding.
                int w0 = 20 + g.GetFont().StringWidth(text0) + 4;
                int w1 = 20 + g.GetFont().StringWidth(text1) + 4;
                int buttonHeight = 15;
                // The pair plus a 12-pixel gap is centered on x = 120; for w0 = w1 = 60 the total
                // is 132, so the left box starts at 54 and ends at 114, and the right box starts
                // at 120 + 66 - 60 = 126, leaving exactly 12 pixels between them.
                x = 120 - (w0 + w1 + 12) / 2;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, w0, buttonHeight);
                g.FillRect(x + 1, y + 1, 18, buttonHeight - 1);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                // The white cell starts at x + 20 and is w0 - 19 wide so it reaches the outline's
                // right edge at x + w0.
                g.FillRect(x + 20, y + 1, w0 - 19, buttonHeight - 1);
                Draw_heart(g, x + 5, y + 4, 2, true);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(text0, x + 22, y + 2 + textTrim);
                // The right box is placed so its right edge lands at 120 plus half the total
                // width, mirroring the left box's start.
                x = 120 + (w0 + w1 + 12) / 2 - w1;
                y = 202;
                g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                g.DrawRect(x, y, w1, buttonHeight);
                g.FillRect(x + 1, y + 1, 18, buttonHeight - 1);
                g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                g.FillRect(x + 20, y + 1, w1 - 19, buttonHeight - 1);
                Draw_heart(g, x + 5, y + 4, 2, false);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(text1, x + 22, y + 2 + textTrim);
                BackFontSize(g);
            }
        }

        /// <summary>
        /// Returns a description chosen by two keys: the guest's strongest element and an age band
        /// derived from generation_.
        /// </summary>
        private string GetGuestMessage(data.Guest guest)
        {
            // Generations are paired into bands and capped at 2: generations 0 and 1 give 0, 2 and
            // 3 give 1, and 4 or higher give 2.
            int index = guest.generation_ / 2;
            if (index > 2)
            {
                index = 2;
            }

            int eva = 0;
            int evamax = 0;
            // Only a strictly larger value replaces the current maximum, so ties keep the first
            // index; for w_element_ {3, 7, 7} eva is 1. If no element is above 0, eva stays 0.
            for (int i = 0; i < guest.w_element_.Length; i++)
            {
                if (evamax < guest.w_element_[i])
                {
                    evamax = guest.w_element_[i];
                    eva = i;
                }
            }

            return GUESTINFO_EVA_MEM[eva][index];
        }

        private string GetGuestEatMem(data.Guest guest)
        {
            // The target range ends at Length - 1, so the appetite value maps onto a valid index
            // of GUESTINFO_EAT_MEM; a longer array automatically gets finer steps.
            int index = GameUtil.RateConvert(guest.appetite_, 0, TYPE_EXPLAIN2, 0, GUESTINFO_EAT_MEM.Length - 1, true);
            return GUESTINFO_EAT_MEM[index];
        }

        private string GetGuestFriendMem(data.Guest guest)
        {
            // Uses the same mapping as GetGuestEatMem, applied to friend_ and sized to
            // GUESTINFO_FRIEND_MEM.
            int index = GameUtil.RateConvert(guest.friend_, 0, TYPE_EXPLAIN2, 0, GUESTINFO_FRIEND_MEM.Length - 1, true);
            return GUESTINFO_FRIEND_MEM[index];
        }

        /// <summary>
        /// Clears the new_ mark on every furniture set whose index is listed in ary1, so calling it
        /// more than once has no further effect.
        /// </summary>
        public void UpdateFSetNewMark()
        {
            for (int i = 0; i < ary1.Size(); i++)
            {
                int setIndex = ((JInteger)ary1.ElementAt(i)).IntValue();
                // Entries of -1 are not valid indexes into apdat_.furnitureSet_ and are skipped
                // rather than used.
                if (setIndex == -1)
                {
                    continue;
                }
                apdat_.furnitureSet_[setIndex].new_ = false;
            }
        }

        //-- クリアポイント発表

        //メインループの更新
        public void Update_clearPoint()
        {
            // The modulo keeps the counter below int.MaxValue: when frame_ is int.MaxValue - 1 the
            // sum is int.MaxValue, which wraps to 0, so the increment never overflows.
            // Draw_clearPoint uses frame_ for its blinking effects.
            frame_ = (frame_ + 1) % int.MaxValue;
            //文字送り
            if (clearPoint_cnt < CLEARPOINT_ANIMETIME[clearPoint_mode])
            {
                // clearPoint_cnt counts frames of the current step up to
                // CLEARPOINT_ANIMETIME[clearPoint_mode]; Draw_clearPoint reveals text at fixed
                // points of this count.
                clearPoint_cnt++;
                // In debug builds the key skips straight to the end of the step; the equality
                // check below still fires, so points are not lost by skipping.
                if (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST))
                {
                    clearPoint_cnt = CLEARPOINT_ANIMETIME[clearPoint_mode];
                }
                // This equality holds only on the frame the count reaches its limit, because the
                // count stops increasing afterwards, so each item's points are added to
                // clearPoint_score exactly once.
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode])
                {
                    if (clearPoint_mode == 3)
                    {
                        // clear_point[index][1] holds the points for item index, while
                        // clear_point[index][0] holds the raw value shown in mode 1; only indexes
                        // 0 to 5 add points.
                        if (clearPoint_index == 0)
                        {
                            clearPoint_score += p_data.clear_point[0][1];
                        }
                        else if (clearPoint_index == 1)
                        {
                            clearPoint_score += p_data.clear_point[1][1];
                        }
                        else if (clearPoint_index == 2)
                        {
                            clearPoint_score += p_data.clear_point[2][1];
                        }
                        else if (clearPoint_index == 3)
                        {
                            clearPoint_score += p_data.clear_point[3][1];
                        }
                        else if (clearPoint_index == 4)
                        {
                            clearPoint_score += p_data.clear_point[4][1];
                        }
                        else if (clearPoint_index == 5)
                        {
                            clearPoint_score += p_data.clear_point[5][1];
                        }
                    }
                }
            }
            //次の文字送りへ
            if (clearPoint_cnt >= CLEARPOINT_ANIMETIME[clearPoint_mode])
            {
                // Step order: mode 0 waits for KEY_SELECT, then 1 shows the item, 2 introduces its
                // points, and 3 shows them and waits for KEY_SELECT. Mode 5 leads back to 1 for
                // the next item; after the last item, mode 4 plays when the score beats the high
                // score, then 6 finishes. Modes 1, 2, 4 and 5 advance automatically once their
                // animation time is up.
                if (clearPoint_mode == 0)
                {
                    if (canvas_.CheckKeyPulse(KEY_SELECT))
                    {
                        clearPoint_cnt = 0;
                        clearPoint_mode = 1;
                        // Returning right after resetting the count means the new step starts
                        // counting on the next update, not this one.
                        return;
                    }
                }
                else if (clearPoint_mode == 1)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 2;
                    return;
                }
                else if (clearPoint_mode == 2)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 3;
                    return;
                }
                else if (clearPoint_mode == 3)
                {
                    if (canvas_.CheckKeyPulse(KEY_SELECT))
                    {
                        clearPoint_cnt = 0;
                        // The index is incremented before the check, so after item 5 it becomes 6
                        // and the announcement moves to its ending.
                        clearPoint_index++;
                        clearPoint_mode = 5;
                        if (clearPoint_index < 6)
                        {
                            clearPoint_mode = 5;
                        }
                        else if (clearPoint_score > clearPoint_highScore)
                        {
                            // Mode 4 is the step in which Draw_clearPoint flashes its sprites, so
                            // it is only reached with a strictly higher score.
                            clearPoint_mode = 4;
                        }
                        else
                        {
                            clearPoint_mode = 6;
                        }
                        return;
                    }
                }
                else if (clearPoint_mode == 4)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 6;
                    return;
                }
                else if (clearPoint_mode == 5)
                {
                    clearPoint_cnt = 0;
                    clearPoint_mode = 1;
                    return;
                }
                else if (clearPoint_mode == 6)
                {
                    // タイトルに戻る
                    formMan_.Pop();
                    // The form is popped first, then music and event 22 start, and after that the
                    // result event is queued.
                    apdat_.PlayBgm(1);
                    apdat_.ExecEvent(22);
                    // Only a strictly greater score counts as a new record; an equal score takes
                    // the event 21 path and leaves the saved record unchanged.
                    if (clearPoint_score > clearPoint_highScore)
                    {
                        // The rank stored in sysSave_.ints[10] is 4 from 100000, 3 from 75000, 2
                        // from 50000 and 1 below that; a score of 80000 gives 3. The rank also
                        // picks the TROPHY_NAME entry passed to event 20.
                        if (clearPoint_score >= 100000L)
                        {
                            apdat_.sysSave_.ints[10] = 4;
                        }
                        else if (clearPoint_score >= 75000L)
                        {
                            apdat_.sysSave_.ints[10] = 3;
                        }
                        else if (clearPoint_score >= 50000L)
                        {
                            apdat_.sysSave_.ints[10] = 2;
                        }
                        else
                        {
                            apdat_.sysSave_.ints[10] = 1;
                        }
                        apdat_.ExecEvent(20, AppData.CommaSeparate(clearPoint_score) + "\t" + LT(TROPHY_NAME[apdat_.sysSave_.ints[10]]));
                        // The new record value and the string in save_.strs[0] are stored together
                        // in the system save data, which SaveSystem then writes.
                        apdat_.sysSave_.lngs[0] = clearPoint_score;
                        apdat_.sysSave_.strs[0] = apdat_.save_.strs[0];
                    }
                    else
                    {
                        apdat_.ExecEvent(21, AppData.CommaSeparate(clearPoint_score));
                    }
                    clearPoint_cnt = 0;
                    // Mode 7 matches no transition branch, so this ending block cannot run a
                    // second time.
                    clearPoint_mode = 7;

                    // システムセーブ
                    try
                    {
                        // An exception from SaveSystem is only logged; the pop, events and mode
                        // change made above stay in effect.
                        apdat_.SaveSystem();
                    }
                    catch (System.Exception e)
                    {
                        Log.Info(e);
                    }
                }
            }
        }

        // クリアポイント発表
        public void Draw_clearPoint(Graphics g)
        {
            // The current font is kept so the mode 3 text can be measured for centering.
            Font font = g.GetFont();
            // 枠
            apdat_.DrawWindow(g, 222, 155, 0, "ｸﾘｱﾎﾟｲﾝﾄ発表");
            // 人物欄
            apdat_.DrawBox(g, 17, TYPE_RECIPE_GET, 224, 177);
            int y;
            y = 105;
            g.DrawImage(apdat_.resCom_.img[130], 30, y);
            // 文字
            apdat_.DrawBox(g, 21, TYPE_REMOVEAD, 218, 149, -12);
            y = 181;
            // In mode 4 the two sprites flash: (frame_ % 6) * 2 < 6 is true for frame_ % 6 of 0, 1
            // or 2, so po is 1 for three frames and 0 for the next three, switching between sprite
            // frames 4 and 3.
            if (clearPoint_mode == 4)
            {
                int po = 0;
                if ((frame_ % 6) * 2 < 6)
                {
                    po = 1;
                }
                apdat_.DrawSeb(g, 190, y, apdat_.resCom_.seb[TYPE_CLERK_ALL], apdat_.resCom_.img[200], po + 3);
                apdat_.DrawSeb(g, TYPE_TVNEWS, y, apdat_.resCom_.seb[TYPE_SETLAYOUT], apdat_.resCom_.img[199], po + 3);
            }
            else
            {
                apdat_.DrawSeb(g, 190, y, apdat_.resCom_.seb[TYPE_CLERK_ALL], apdat_.resCom_.img[200], 0);
                apdat_.DrawSeb(g, TYPE_TVNEWS, y, apdat_.resCom_.seb[TYPE_SETLAYOUT], apdat_.resCom_.img[199], 1);
            }
            // In each mode the first line appears once the count reaches 15, and a second line
            // appears at (limit + 15) / 2; for a 45-frame step that is count 30.
            if (clearPoint_mode == 0)
            {
                if (clearPoint_cnt >= 15)
                {
                    y = 105;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(LT("それではさっそく"), 120, y, Graphics.HCENTER);
                    if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
                    {
                        y += 22;
                        g.DrawString(LT("ｸﾘｱﾎﾟｲﾝﾄの計算に入ります。"), 120, y, Graphics.HCENTER);
                    }
                }
                // The prompt sprite appears only once the step's animation is complete, and blinks
                // by showing only while frame_ % TYPE_MDEV_CLERK_SELECT is above 20.
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode] && (frame_ % TYPE_MDEV_CLERK_SELECT) > 20)
                {
                    apdat_.DrawSeb(g, 213, 179, apdat_.resCom_.seb[TYPE_CLERK_MANAGER], apdat_.resCom_.img[TYPE_MENUSTREN_FOODSELECT], 0);
                }
            }
            else if (clearPoint_mode == 1)
            {
                if (clearPoint_cnt >= 15)
                {
                    y = 105;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(data.PlayerData.CPOINT_STR[clearPoint_index][0], 120, y
                        , Graphics.HCENTER);
                    if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
                    {
                        y += 22;
                        // Item 0 is shown as a yen amount; the other items show the
                        // comma-separated value followed by the unit text in CPOINT_STR[index][1].
                        if (clearPoint_index == 0)
                        {
                            g.DrawString(LT("<0>", YEN("円", p_data.clear_point[clearPoint_index][0]))
                            , 120, y, Graphics.HCENTER);
                        }
                        else
                        {
                            g.DrawString(LT("<0><1>", AppData.CommaSeparate(p_data.clear_point[clearPoint_index][0]) + "\t" + LT(data.PlayerData.CPOINT_STR[clearPoint_index][1]))
                            , 120, y, Graphics.HCENTER);
                        }
                    }
                }
            }
            else if (clearPoint_mode == 2)
            {
                if (clearPoint_cnt >= 15)
                {
                    y = 117;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("ｸﾘｱﾎﾟｲﾝﾄに…", 120, y, Graphics.HCENTER);
                }
            }
            else if (clearPoint_mode == 3)
            {
                if (clearPoint_cnt >= 15)
                {
                    // The string stays empty if clearPoint_index is outside 0 to 5, and only the
                    // label is then drawn.
                    string pointText = string.Empty;
                    if (clearPoint_index == 0)
                    {
                        pointText = AppData.CommaSeparate(p_data.clear_point[0][1]);
                    }
                    else if (clearPoint_index == 1)
                    {
                        pointText = AppData.CommaSeparate(p_data.clear_point[1][1]);
                    }
                    else if (clearPoint_index == 2)
                    {
                        pointText = AppData.CommaSeparate(p_data.clear_point[2][1]);
                    }
                    else if (clearPoint_index == 3)
                    {
                        pointText = AppData.CommaSeparate(p_data.clear_point[3][1]);
                    }
                    else if (clearPoint_index == 4)
                    {
                        pointText = AppData.CommaSeparate(p_data.clear_point[4][1]);
                    }
                    else if (clearPoint_index == 5)
                    {
                        pointText = AppData.CommaSeparate(p_data.clear_point[5][1]);
                    }
                    string label = LT("点追加!!");
                    // The value and label are centered together with a 6-pixel gap; for widths 40
                    // and 50 the value starts at 120 - 96 / 2 = 72 and the label at 72 + 46 = 118.
                    int x = 120 - (font.StringWidth(pointText) + 6 + font.StringWidth(label)) / 2;
                    y = 117;
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString(pointText, x, y);
                    x += font.StringWidth(pointText) + 6;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(label, x, y);
                }
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode] && (frame_ % TYPE_MDEV_CLERK_SELECT) > 20)
                {
                    apdat_.DrawSeb(g, 213, 179, apdat_.resCom_.seb[TYPE_CLERK_MANAGER], apdat_.resCom_.img[TYPE_MENUSTREN_FOODSELECT], 0);
                }
            }
            else if (clearPoint_mode == 5)
            {
                if (clearPoint_cnt >= 15)
                {
                    y = 117;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("つづきまして…", 120, y, Graphics.HCENTER);
                }
            }
            else if (clearPoint_mode == 6)
            {
                if (clearPoint_cnt >= 15)
                {
                    y = 105;
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("ｸﾘｱﾎﾟｲﾝﾄの計算は", 120, y, Graphics.HCENTER);
                    if (clearPoint_cnt >= (CLEARPOINT_ANIMETIME[clearPoint_mode] + 15) / 2)
                    {
                        y += 22;
                        g.DrawString("以上となります。", 120, y, Graphics.HCENTER);
                    }
                }
                // The blinking prompt in mode 6 is drawn at y 167, unlike the 179 used in modes 0
                // and 3.
                if (clearPoint_cnt == CLEARPOINT_ANIMETIME[clearPoint_mode] && (frame_ % TYPE_MDEV_CLERK_SELECT) > 20)
                {
                    apdat_.DrawSeb(g, 213, 167, apdat_.resCom_.seb[TYPE_CLERK_MANAGER], apdat_.resCom_.img[TYPE_MENUSTREN_FOODSELECT], 0);
                }
            }
            // 現在のクリアポイント
            y = TYPE_CLERK_JOBOFFER;
            g.SetColor(SC_WINDOW_BLACK);
            // When En() is false the caption is right-aligned to x = 93; otherwise it is
            // left-aligned from x = 33. The value is always right-aligned to 213.
            if (!En())
            {
                g.DrawString("現在ﾎﾟｲﾝﾄ:", 93, y, Graphics.RIGHT);
            }
            else
            {
                g.DrawString("現在ﾎﾟｲﾝﾄ:", 33, y, Graphics.LEFT);
            }
            // This total grows as each mode 3 step finishes, so partial sums show during the
            // announcement.
            g.DrawString(LT("<0>点", AppData.CommaSeparate(clearPoint_score)), 213, y, Graphics.RIGHT);
            // ハイスコア
            y = 192;
            g.SetColor(SC_WINDOW_BLUE);
            g.DrawString("ﾊｲｽｺｱ  :", 93, y, Graphics.RIGHT);
            g.DrawString(LT("<0>点", AppData.CommaSeparate(clearPoint_highScore)), 213, y, Graphics.RIGHT);
        }

        /// <summary>
        /// 店舗の人気が一定割合を超えているかチェック（このメソッドを呼ぶとp_data.flg_storePopularOver50が書き換わる）
        /// </summary>
        public void ChGenePopularOver50(bool older)
        {
            // 今いるお店のインデックス
            int now_store_index = apdat_.GetNowStoreIndex();
            // 現在の店舗人気を計算
            data.Store.SetPopularEvaFromSubForm(now_store_index);
            //--------------------------
            //　人気が一定以上をチェック
            //--------------------------
            for (int ageIndex = 0; ageIndex < 6; ageIndex++)
            {
                // Each generation owns bit 1 << ageIndex in flg_storePopularOver50; once set, that
                // generation is never reported again, even if its popularity later drops and
                // rises.
                if (kairo.unity.util.BitUtil.Check(p_data.flg_storePopularOver50, 1 << ageIndex))
                {
                    continue;
                }
                // generation_eva is the static table just filled for the current store, the same
                // one Draw_storePopularBar reads; the threshold applies to the sum of both scores.
                if (data.Store.generation_eva[ageIndex][0] + data.Store.generation_eva[ageIndex][1] >= TYPE_AREA_START)
                {
                    //まだ達成していないもの限定
                    p_data.flg_storePopularOver50 = kairo.unity.util.BitUtil.On(p_data.flg_storePopularOver50, 1 << ageIndex);
                    // Both branches run the same events and push the same form; older only decides
                    // whether event 188 comes before or after event 189.
                    if (older)
                    {
                        //店名 世代 人気バー上昇！
                        apdat_.ExecEvent(188, (now_store_index + 1) + "\t" + data.Generation.NAME[ageIndex]);
                        // The pushed form gets the current store index, so it displays the same
                        // store whose popularity was checked.
                        SubForm exfrm_storeInfo = new SubForm(TYPE_STORE_POPULAR);
                        exfrm_storeInfo.nowStore_index = apdat_.GetNowStoreIndex();
                        apdat_.Push(exfrm_storeInfo);
                        //店名 世代 人気バーが一定以上になった！
                        apdat_.ExecEvent(189, (now_store_index + 1) + "\t" + LT(data.Generation.NAME[ageIndex]));
                    }
                    else
                    {
                        //店名 世代 人気バーが一定以上になった！
                        apdat_.ExecEvent(189, (now_store_index + 1) + "\t" + LT(data.Generation.NAME[ageIndex]));
                        SubForm exfrm_storeInfo = new SubForm(TYPE_STORE_POPULAR);
                        exfrm_storeInfo.nowStore_index = apdat_.GetNowStoreIndex();
                        apdat_.Push(exfrm_storeInfo);
                        //店名 世代 人気バー上昇！
                        apdat_.ExecEvent(188, (now_store_index + 1) + "\t" + data.Generation.NAME[ageIndex]);
                    }
                    // At most one generation is reported per call; any other generations over the
                    // threshold are picked up on later calls because their bits are still clear.
                    break;
                }
            }

        }

        // 設定全般(jp)
        private void DrawConfig_jp(Graphics g)
        {
            // ret holds the inner box edges, indexed by the WNDRET_BOX_* constants, and all row
            // positions below are derived from it.
            int[] ret = DrawWindow(g, BASE_X + 15, BASE_Y, "設定", 4, 4, 266, 176, WNDFLAG_BOX);
            int lx = ret[WNDRET_BOX_LEFT] + 10;
            int ly = ret[WNDRET_BOX_TOP] + 10;
            // Names start 10 pixels inside the box, values from 92 pixels right of that, and the
            // value area ends 15 pixels before the box's right edge.
            int rx = lx + 92;
            int rx2 = ret[WNDRET_BOX_RIGHT] - 15;
            for (int i = 0; i < CONFIG_NAMES.Length; i++)
            {
                // The width of the selection highlight depends on the row's name length: 46 by
                // default, 60 for the volume rows and 74 for the orientation and report rows.
                int len = 46;
                if (i == CONFIG_BGM || i == CONFIG_SE)
                {
                    len = 60;
                }
                else if (i == CONFIG_ORIENTATION)
                {
                    len = 74;
                }
                else if (i == CONFIG_REPORT)
                {
                    len = 74;
                }
                if (select_ == i)
                {
                    g.SetColor(159, 189, 255);
                    g.FillRect(lx - 1, ly - 1, len + 2, 14);
                }
                {
                    // タッチ場所
                    int rx_ = lx + 30;
                    // The row touch area carries TP_ON_CONFIG | i, so the row index is OR'd into
                    // the id; this assumes TP_ON_CONFIG leaves the low bits free for i.
                    PanelView.AddTouch(g, 6, -LocalizeTF.X(120), ly - PanelView.OFS, LocalizeTF.X(120 + rx_), 24, TP_ON_CONFIG | i);
                    // 名前
                    g.SetColor(30, 30, 30);
                    g.DrawString(CONFIG_NAMES[i], lx, ly);
                    // A reversed setting flips 0 and 1 with (v + 1) % 2, so the stored 0 is shown
                    // as option 1 and the stored 1 as option 0.
                    int v = GetTouchValue(CONFIG_VALUES[i]);
                    if (CONFIG_VALUE_REVERSE[i])
                    {
                        v = (v + 1) % 2;
                    }
                    // The volume rows show a number with decrement and increment zones on either
                    // side of a drag area; the drag area is rx2 - rx - 30 pixels wide and starts
                    // 25 pixels right of rx.
                    if (i == CONFIG_BGM || i == CONFIG_SE)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString("" + v, rx - 12, ly, Graphics.RIGHT);
                        PanelView.AddTouch(g, 21, rx_, ly - PanelView.OFS, rx + 20 - rx_, 24, TP_ON_CONFIG | i, TouchOption.Create().ExtendValues(TPOPT_CONFIG_DEC));
                        PanelView.AddTouch(g, 20, rx2 - 20, ly - PanelView.OFS, LocalizeTF.X(240), 24, TP_ON_CONFIG | i, TouchOption.Create().ExtendValues(TPOPT_CONFIG_INC));
                        PanelView.AddTouch(g, 19, rx + 25, ly - PanelView.OFS, rx2 - rx - 25 - 5, 24, CONFIG_VALUES[i], TouchOption.Drag(g.GetOriginX() + rx + 25, g.GetOriginY(), rx2 - rx - 25 - 5, 0, 6, 0).Flag(4).ExtendValues(TP_ON_CONFIG | i));
                    }
                    else
                    {
                        for (int j = 0; j < CONFIG_VALUE_NAMES[i].Length; j++)
                        {
                            // タッチ場所の作成と必要ならば選択されているものバックを表示
                            int[] area = apdat_.GetEvenlyDivisionArea(rx, rx2, 2, j, 2);
                            bool background = false;
                            // Orientation stores -1 for portrait; any other value highlights the
                            // second option, so only -1 versus anything else matters here.
                            if (i == CONFIG_ORIENTATION)
                            {
                                if (j == 0 && v == -1)
                                {
                                    background = true;
                                }
                                if (j == 1 && v != -1)
                                {
                                    background = true;
                                }
                            }
                            else
                            {
                                if (v == j)
                                {
                                    background = true;
                                }
                            }
                            if (background)
                            {
                                g.SetColor(159, 189, 255);
                                // The 54-wide highlight starts 26 pixels left of the column
                                // center, so it runs from center - 26 to center + 28.
                                g.FillRect(area[0] + (area[1] - area[0]) / 2 - 50 / 2 - 1, ly - 1, 54, 14);
                            }
                            g.SetColor(30, 30, 30);
                            // When sysSave_.ints[9] is 0 the speed-limit option is drawn in grey,
                            // and the continue below skips its touch area, so it cannot be chosen.
                            if (i == CONFIG_SPEED && j == CONFIG_SPEED_LIMIT && apdat_.sysSave_.ints[9] == 0)
                            {
                                g.SetColor(128, 128, 128);
                            }
                            // Landscape is greyed out when Config.ADMOB_ENABLE is set, but unlike
                            // the speed option its touch area is still registered.
                            if (Config.ADMOB_ENABLE && i == CONFIG_ORIENTATION && j == CONFIG_ORIENTATION_LANDSCAPE)
                            {
                                g.SetColor(128, 128, 128);
                            }
                            g.DrawString(CONFIG_VALUE_NAMES[i][j], area[0] + (area[1] - area[0]) / 2, ly, Graphics.HCENTER);
                            if (i == CONFIG_SPEED && j == CONFIG_SPEED_LIMIT && apdat_.sysSave_.ints[9] == 0)
                            {
                                continue; // 制限速度
                            }

                            int replace;
                            if (i == CONFIG_ORIENTATION)
                            {
                                // Portrait is sent as -1, while landscape takes the current value
                                // from app_.GetOrientation(), matching the highlight rule above.
                                if (j == CONFIG_ORIENTATION_PORTRAIT)
                                {
                                    replace = -1;
                                }
                                else
                                {
                                    replace = app_.GetOrientation();
                                }
                            }
                            else
                            {
                                replace = j;
                                // 反転型（ssvibration）をtouch_ slidebarで値を正しく処理するため
                                if (CONFIG_VALUE_REVERSE[i])
                                {
                                    // Flipping the value again turns the displayed option back
                                    // into the stored value, so choosing an option on a reversed
                                    // row stores its opposite.
                                    replace = (replace + 1) % 2;
                                }
                            }
                            // 選択時の値をIDにまとめる
                            PanelView.AddTouch(g, 6, j == 0 ? rx_ : area[0] - 2, ly - PanelView.OFS, j == 0 ? area[1] + 2 - rx_ : LocalizeTF.X(240), 24, Tv(CONFIG_VALUES[i], replace), TouchOption.Create().ExtendValues(TP_ON_CONFIG | i));
                        }
                    }
                }
                // Rows are 24 pixels apart, the same height as every touch area registered for a
                // row.
                ly += 24;
            }
            // The two-line help text below the box depends on select_ and is drawn only when
            // BririlinUtil.IsLocalized() is false; rows not listed here show no help.
            ly = GetBoxFooterY(ret[WNDRET_BOX_BOTTOM]);
            if (!BririlinUtil.IsLocalized())
            {
                if (select_ == CONFIG_REPORT)
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("ONにすると夜中に収支報告の"), ret[WNDRET_BOX_LEFT] + 15, ly, Graphics.TOP | Graphics.LEFT);
                    g.DrawString(LT("表示がされます"), ret[WNDRET_BOX_LEFT] + 15, ly + 18, Graphics.TOP | Graphics.LEFT);
                }
                else if (select_ == CONFIG_QUALITY)
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString("速度優先にすると一部の演出や", ret[WNDRET_BOX_LEFT] + 15, ly, Graphics.TOP | Graphics.LEFT);
                    g.DrawString("表示が削除されます", ret[WNDRET_BOX_LEFT] + 15, ly + 18, Graphics.TOP | Graphics.LEFT);
                }
                else if (select_ == CONFIG_SPEED)
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString("ゲームの動作速度を変更します", ret[WNDRET_BOX_LEFT] + 15, ly, Graphics.TOP | Graphics.LEFT);
                    // The second speed line is drawn in red to set it apart from the description
                    // above it.
                    g.SetColor(200, 0, 0);
                    g.DrawString("ｹﾞｰﾑをｸﾘｱすると変更できます", ret[WNDRET_BOX_LEFT] + 15, ly + 18, Graphics.TOP | Graphics.LEFT);
                }
                else if (select_ == CONFIG_BGM || select_ == CONFIG_SE)
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString("ゲーム中のボリュームを", ret[WNDRET_BOX_LEFT] + 15, ly, Graphics.TOP | Graphics.LEFT);
                    g.DrawString("設定します", ret[WNDRET_BOX_LEFT] + 15, ly + 18, Graphics.TOP | Graphics.LEFT);
                }
                else if (select_ == CONFIG_ORIENTATION)
                {
                    if (Config.ADMOB_ENABLE)
                    {
                        g.SetColor(200, 0, 0);
                        g.DrawString(("横画面モードは"), ret[WNDRET_BOX_LEFT] + 15, ly, Graphics.TOP | Graphics.LEFT);
                        g.DrawString(("正式版でご利用頂けます!!"), ret[WNDRET_BOX_LEFT] + 15, ly + 18, Graphics.TOP | Graphics.LEFT);
                    }
                    else
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString(("本体の向きに合わせて"), ret[WNDRET_BOX_LEFT] + 15, ly, Graphics.TOP | Graphics.LEFT);
                        g.DrawString(("画面を回転するか設定します"), ret[WNDRET_BOX_LEFT] + 15, ly + 18, Graphics.TOP | Graphics.LEFT);
                    }
                }
            }
        }
    }
}
