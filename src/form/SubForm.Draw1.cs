/*
 * Draws the body of a sub-form for four values of type_: the clerk manager, the job-change screen,
 * skill selection and menu info. Every other type_ is passed on to _draw1_2. Each branch reads
 * shared cursor state (page_, page2_, select_, scrollValue_, frame_) and player data (p_data,
 * apdat_) and only renders; it changes none of that state. Touch regions are registered through
 * GameView.AddTouch in the same pass, at the same coordinates as the sprites, so every hit area
 * follows the current layout frame by frame. Nearly every text block has two code paths, picked by
 * Jp(). The non-Jp path shrinks the font with PushFontSize and shifts text by a pixel or two, then
 * restores the font with BackFontSize.
 */
using java.lang;
using java.util;
using kairo.unity.surface;
using kairo.unity.ui;
using game;
using kairo.unity;

namespace form
{
    using surface;

    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Renders one frame of the sub-form chosen by type_. The branches have no early exit
        /// between them except the menu-info case with an empty slot, which returns before its
        /// scroll bar. The locals a, b, c and d are reused throughout as scratch base and cell
        /// coordinates, so each section sets them again before it uses them.
        /// </summary>
        private void _draw1_1(Graphics g)
        {
            // All four scratch coordinates start at zero. The chained declaration only gives d its
            // value, so a, b and c are set from vo one at a time below.
            int vo = 0;
            int a, b, c, d = vo;
            c = vo;
            b = vo;
            a = vo;
            // Keeps a handle to the current font. Only the non-Jp menu-info path uses it, to
            // measure string widths so two strings can be centred as a pair.
            Font e = g.GetFont(null);
            if (type_ == TYPE_CLERK_MANAGER)
            {
                apdat_.DrawWindow(g, 222, 205, 0, "店員ﾏﾈｰｼﾞｬｰ");
                // Each clerkM_menu entry is an int pair. When f[0] is 0, f[1] indexes
                // p_data.now_store and the entry is a store. When f[0] is 1, the entry is the
                // clerks_stock list. page_ selects the entry whose panels are drawn.
                int[] f = (int[])p_data.clerkM_menu.ElementAt(page_);
                // h is the clerkData_ index of the clerk under the cursor, shown in the bottom
                // detail panel. It stays -1 when the cursor is on the tab column (page2_ 0) or on
                // an empty slot.
                int h = -1;
                data.Store i;
                // The f[1] <= 2 test bounds the store index before now_store is read. In a store,
                // page2_ 1 reads the kitchen array and page2_ 2 reads the hall array, both at
                // select_.
                if (f[0] == 0 && f[1] <= 2)
                {
                    i = p_data.now_store[f[1]];
                    if (page2_ == 1)
                        h = i.clerk_kitchen[select_];
                    else if (page2_ == 2)
                        h = i.clerk_hall[select_];
                }
                else if (f[0] == 1 && page2_ != 0 && select_ < p_data.clerks_stock.Size())
                    h = ((JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
                // Left tab column frame: two outlined rectangles inset by one pixel each, then a
                // fill inset by two. The same three-layer pattern frames every panel in this
                // branch.
                a = 18;
                b = TYPE_AREA_START;
                g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
                g.DrawRect(a, b, 53, 130);
                g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
                g.DrawRect(a + 1, b + 1, 51, 128);
                g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
                g.FillRect(a + 2, b + 2, 50, 127);
                int j = 0;
                int k = -18;
                int m = 12;
                a = TYPE_LEADER_STUDY2 + j;
                b = TYPE_CHANGE_NOWSTOREINDEX + k;
                // One tab label per clerkM_menu entry. Stores are labelled from f[1] + 1, so the
                // first store shows as number 1. Any other entry gets the fixed room label.
                for (int n = 0; n < p_data.clerkM_menu.Size(); n++)
                {
                    f = (int[])p_data.clerkM_menu.ElementAt(n);
                    string o;
                    if (f[0] == 0)
                        o = LT("<0>\u53f7\u5e97", f[1] + 1);
                    else
                        o = "控室";
                    // Rows are 16 + m = 28 pixels apart. For example, the third entry (n = 2) sits
                    // at b + 56.
                    d = b + (16 + m) * n;
                    // The Jp() path draws at the default size. The other path picks a font size
                    // and a vertical nudge per entry type before drawing the same highlight and
                    // label.
                    if (Jp())
                    {
                        if (page_ == n)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, TYPE_JOB_CHANGE_SETSKILL, 120));
                            g.FillRect(a - 23, d - 1, 44, 14);
                            g.SetColor(SC_WINDOW_WHITE);
                            g.DrawString(o, a, d, (2));
                            // The cursor sprite beside the active tab appears only while page2_ is
                            // 0, the level where the tab itself is being chosen.
                            if (page2_ == 0)
                                apdat_.resCom_.seb[TYPE_CLERK_JOBSELECT].Draw(g, a - TYPE_CLERK_INFO_FROM_MAIN, d + 6, apdat_.resCom_.img);
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(o, a, d, (2));
                        }
                    }
                    else
                    {
                        // Store labels use size 10 shifted down 1 pixel. Other entries use size 8
                        // shifted down 2, to keep the smaller text vertically centred in the
                        // 14-pixel highlight.
                        int p = 10;
                        int r = 1;
                        if (f[0] != 0)
                        {
                            p = 8;
                            r = 2;
                        }
                        // PushFontSize must be matched by the BackFontSize at the end of this
                        // block. Both label paths fall through to it.
                        PushFontSize(g, p);
                        if (page_ == n)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, TYPE_JOB_CHANGE_SETSKILL, 120));
                            g.FillRect(a - 23, d - 1, 44, 14);
                            g.SetColor(SC_WINDOW_WHITE);
                            g.DrawString(o, a, d + r, (2));
                            if (page2_ == 0)
                                apdat_.resCom_.seb[TYPE_CLERK_JOBSELECT].Draw(g, a - TYPE_CLERK_INFO_FROM_MAIN, d + 6, apdat_.resCom_.img);
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString(o, a, d + r, (2));
                        }
                        BackFontSize(g);
                    }
                    // No tab touches are registered while page2_ is 3, the state where the option
                    // popup is open. This keeps taps from reaching the panels behind the popup.
                    if (page2_ != 3)
                    {
                        int s = TYPE_AREA_START;
                        int t = 10;
                        // The hit box extends beyond the drawn highlight on each side by half of s
                        // and t, making it easier to hit. The id is 0x110000 ORed with the row
                        // index n, so each tab gets its own id.
                        GameView.AddTouch(g, TYPE_CLERK_INFO_FROM_MAIN, a - 23 - s / 2 - 30, d - 1 - t / 2, TYPE_MENUSTREN_UP + s, 14 + t, 0x110000 | (0 + n));
                    }
                }
                // The tab loop overwrote f, so it is read again for the current page before the
                // right-hand panels are chosen.
                f = (int[])p_data.clerkM_menu.ElementAt(page_);
                // Store page, upper panel: one row of kitchen slots, 21 pixels apart, read from
                // the store's clerk_kitchen array.
                if (f[0] == 0)
                {
                    a = TYPE_STORE_EXTEND;
                    b = TYPE_AREA_START;
                    g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
                    g.DrawRect(a, b, 147, 51);
                    g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
                    g.DrawRect(a + 1, b + 1, 145, 49);
                    g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
                    g.FillRect(a + 2, b + 2, 144, 48);
                    // Copies a 146x17 strip from the header image onto the top edge of the panel.
                    // The section title sprite is drawn over it.
                    g.DrawImage(apdat_.resCom_.img[TYPE_EXPLAIN2], a + 1, b + 1, 0, 0, 146, 17);
                    apdat_.DrawSeb(g, a + 4, b + 3, apdat_.resCom_.seb[TYPE_MENU_INFO], apdat_.resCom_.img[102], 1);
                    data.Store u = p_data.now_store[f[1]];
                    int[] v = u.clerk_kitchen;
                    d = b + 21;
                    for (int y = 0; y < v.Length; y++)
                    {
                        apdat_.DrawSeb(g, a + 16, d + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
                        c = a + TYPE_CLERK_INFO_FROM_ALL + y * 21;
                        g.DrawImage(apdat_.resCom_.img[104], c, d);
                        // A slot is highlighted in two cases. The first is when the cursor is on
                        // it in kitchen mode (page2_ 1). The second is when the popup is open and
                        // this kitchen slot is the one it was opened from (s1_page2 1 and
                        // s1_aryIndex).
                        if (page2_ == 1 && y == select_ || page2_ == 3 && p_data.s1_page2 == 1 && y == p_data.s1_aryIndex)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, TYPE_JOB_CHANGE_SETSKILL, 120));
                            g.FillRect(c + 1, d + 1, 18, 23);
                        }
                        if (page2_ != 3)
                        {
                            int z = 20;
                            int ar = 20;
                            // Kitchen slot ids are TYPE_EXPLAIN2 + y, hall slots use 200 + index
                            // and stock slots use 500 + index. The three lists share the 0x100000
                            // tag but have separate offsets.
                            GameView.AddTouch(g, TYPE_CLERK_INFO_FROM_MAIN, c + 1 - z / 2, d + 1 - ar / 2, 18 + z, 23 + ar, 0x100000 | (TYPE_EXPLAIN2 + y));
                        }
                        int x = v[y];
                        // A slot value of -1 means the slot is empty, so the placeholder image is
                        // drawn instead of a clerk.
                        if (x == -1)
                            g.DrawImage(apdat_.resCom_.img[103], c + 6, d + 5);
                        else
                        {
                            data.ClerkData w = apdat_.clerkData_[x];
                            // The clerk the popup acts on is drawn 4 pixels higher with a 41-pixel
                            // clip, so its sprite rises above the slot frame. Other clerks are
                            // clipped to a 16-pixel band inside the slot.
                            if (page2_ == 3 && p_data.s1_page2 == 1 && y == p_data.s1_aryIndex)
                            {
                                g.ClipRect(c, d - 24, 20, 41, true);
                                HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN - 4, w.id_, 0, 1, 2, false, w.job_);
                                g.PopClip();
                            }
                            else if (page2_ == 1 && y == select_)
                            {
                            }
                            else if (x == p_data.s1_clerkId)
                            {
                                if (frame_ % 20 < 10)
                                {
                                    // d - -1 is d + 1: the clip starts one pixel below the slot
                                    // top and is 16 pixels tall.
                                    g.ClipRect(c, d - -1, 20, 16, true);
                                    HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN, w.id_, 0, 1, 2, false, w.job_);
                                    g.PopClip();
                                }
                            }
                            else
                            {
                                g.ClipRect(c, d - -1, 20, 16, true);
                                HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN, w.id_, 0, 1, 2, false, w.job_);
                                g.PopClip();
                            }
                            // The level-up count and the new-clerk badge are drawn for every
                            // occupied slot, outside the clip, whichever sprite branch ran above.
                            apdat_.DrawNumImage(g, 7, w.lvUp_num_, c + 10, d + 19, 1, 18);
                            if (w.new_)
                                g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], c - 2, d + 17);
                        }
                    }
                    // The selected kitchen slot is drawn last so its raised sprite overlaps its
                    // neighbours. If a clerk is held, that clerk appears in the slot with a marker
                    // image. If not, the slot's own occupant appears with the cursor sprite.
                    if (page2_ == 1)
                    {
                        c = a + TYPE_CLERK_INFO_FROM_ALL + select_ * 21;
                        // Both branches lead to one rule: the held clerk if there is one,
                        // otherwise the occupant of the selected slot.
                        int x = p_data.s1_clerkId;
                        if (p_data.s1_clerkId != -1)
                            x = p_data.s1_clerkId;
                        else
                            x = v[select_];
                        // An empty selected slot with nothing held shows only the cursor sprite, 4
                        // pixels lower because there is no raised clerk for it to sit on.
                        if (x != -1)
                        {
                            data.ClerkData w = apdat_.clerkData_[x];
                            g.ClipRect(c, d - 24, 20, 41, true);
                            HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN - 4, w.id_, 0, 1, 2, false, w.job_);
                            if (p_data.s1_clerkId != -1)
                                g.DrawImage(apdat_.resCom_.img[TYPE_CHINAMAP], c + 4, d - 13);
                            else
                                apdat_.resCom_.seb[TYPE_CLERK_SKILL_SELECT].Draw(g, c + 12, d - 12, apdat_.resCom_.img);
                            g.PopClip();
                        }
                        else
                            apdat_.resCom_.seb[TYPE_CLERK_SKILL_SELECT].Draw(g, c + 12, d - 12 + 4, apdat_.resCom_.img);
                    }
                }
                // Store page, lower panel: the hall slots, laid out in rows of five below the
                // kitchen panel.
                if (f[0] == 0)
                {
                    a = TYPE_STORE_EXTEND;
                    b = 103;
                    g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
                    g.DrawRect(a, b, 147, 77);
                    g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
                    g.DrawRect(a + 1, b + 1, 145, 75);
                    g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
                    g.FillRect(a + 2, b + 2, 144, 74);
                    g.DrawImage(apdat_.resCom_.img[TYPE_EXPLAIN2], a + 1, b + 1, 0, 0, 146, 17);
                    apdat_.DrawSeb(g, a + 4, b + 3, apdat_.resCom_.seb[TYPE_MENU_INFO], apdat_.resCom_.img[102], 2);
                    data.Store @as = p_data.now_store[f[1]];
                    int[] ay = @as.clerk_hall;
                    // This value of d is used only when the hall array is empty. Then the loop
                    // never runs, and the row label after the loop still has a y.
                    d = b + 22;
                    for (int ch = 0; ch < ay.Length; ch++)
                    {
                        // Grid position comes from ch % 5 for the column and ch / 5 for the row.
                        // For example, ch = 7 gives column 2 (x offset 42) and row 1.
                        c = a + TYPE_CLERK_INFO_FROM_ALL + ch % 5 * 21;
                        d = b + 21 + ch / 5 * TYPE_CLERK_INFO_FROM_MAIN;
                        g.DrawImage(apdat_.resCom_.img[104], c, d);
                        if (page2_ == 2 && ch == select_ || page2_ == 3 && p_data.s1_page2 == 2 && ch == p_data.s1_aryIndex)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, TYPE_JOB_CHANGE_SETSKILL, 120));
                            g.FillRect(c + 1, d + 1, 18, 23);
                        }
                        if (page2_ != 3)
                        {
                            int cm = 20;
                            int cr = 20;
                            GameView.AddTouch(g, TYPE_CLERK_INFO_FROM_MAIN, c + 1 - cm / 2, d + 1 - cr / 2, 18 + cm, 23 + cr, 0x100000 | (200 + ch));
                        }
                        int by = ay[ch];
                        // While the cursor is on a hall slot and a clerk is held, the slot
                        // previews the held clerk instead of its occupant. This is why the
                        // empty-slot test uses by and not ay[ch].
                        if (page2_ == 2 && ch == select_ && p_data.s1_clerkId != -1)
                            by = p_data.s1_clerkId;
                        if (by == -1)
                        {
                            g.DrawImage(apdat_.resCom_.img[103], c + 6, d + 5);
                            // An empty hall slot under the cursor gets the cursor sprite here,
                            // because the raised redraw after the loop is skipped when there is no
                            // clerk to draw.
                            if (page2_ == 2 && ch == select_)
                                apdat_.resCom_.seb[TYPE_CLERK_SKILL_SELECT].Draw(g, c + 12, d - 12 + 4, apdat_.resCom_.img);
                        }
                        else
                        {
                            data.ClerkData bi = apdat_.clerkData_[by];
                            g.ClipRect(c, d - 24, 20, 41, true);
                            // Hall clerks are drawn with different fixed pose arguments from
                            // kitchen clerks: 13 and 1 here, 0 and 2 in the kitchen. The raise,
                            // skip and blink rules are the same as in the kitchen loop.
                            if (page2_ == 3 && p_data.s1_page2 == 2 && ch == p_data.s1_aryIndex)
                                HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN - 4, bi.id_, 13, 1, 1, false, bi.job_);
                            else if (page2_ == 2 && ch == select_)
                            {
                            }
                            else if (by == p_data.s1_clerkId)
                            {
                                if (frame_ % 20 < 10)
                                    HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN, bi.id_, 13, 1, 1, false, bi.job_);
                            }
                            else
                                HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN, bi.id_, 13, 1, 1, false, bi.job_);
                            g.PopClip();
                            apdat_.DrawNumImage(g, 7, bi.lvUp_num_, c + 10, d + 19, 1, 18);
                            if (bi.new_)
                                g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], c - 2, d + 17);
                        }
                        // A row label is drawn at the start of every five slots, using that row's
                        // y.
                        if (ch % 5 == 0)
                            apdat_.DrawSeb(g, a + 16, d + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
                    }
                    // Draws the row label again at the y of the last row reached. With an empty
                    // array that is the b + 22 set above.
                    apdat_.DrawSeb(g, a + 16, d + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
                    if (page2_ == 2)
                    {
                        // The selected hall slot is redrawn last, with the same grid formula as
                        // the loop, so its raised sprite overlaps neighbouring cells.
                        c = a + TYPE_CLERK_INFO_FROM_ALL + select_ % 5 * 21;
                        d = b + 21 + select_ / 5 * TYPE_CLERK_INFO_FROM_MAIN;
                        int by = p_data.s1_clerkId;
                        if (p_data.s1_clerkId != -1)
                            by = p_data.s1_clerkId;
                        else
                            by = ay[select_];
                        if (by != -1)
                        {
                            data.ClerkData bi = apdat_.clerkData_[by];
                            g.ClipRect(c, d - 24, 20, 41, true);
                            HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN - 4, bi.id_, 13, 1, 1, false, bi.job_);
                            if (p_data.s1_clerkId != -1)
                                g.DrawImage(apdat_.resCom_.img[TYPE_CHINAMAP], c + 4, d - 13);
                            else
                                apdat_.resCom_.seb[TYPE_CLERK_SKILL_SELECT].Draw(g, c + 12, d - 12, apdat_.resCom_.img);
                            g.PopClip();
                        }
                        else
                            apdat_.resCom_.seb[TYPE_CLERK_SKILL_SELECT].Draw(g, c + 12, d - 12 + 4, apdat_.resCom_.img);
                    }
                }
                // Stock page: one tall panel listing clerks_stock in a grid five wide and four
                // tall, scrolled by whole rows.
                if (f[0] == 1)
                {
                    a = TYPE_STORE_EXTEND;
                    b = TYPE_AREA_START;
                    g.SetColor(Graphics.GetColorOfRGB(243, 223, 208));
                    g.DrawRect(a, b, 147, 130);
                    g.SetColor(Graphics.GetColorOfRGB(239, 206, 191));
                    g.DrawRect(a + 1, b + 1, 145, 128);
                    g.SetColor(Graphics.GetColorOfRGB(255, 244, 182));
                    g.FillRect(a + 2, b + 2, 144, 127);
                    if (page2_ != 3)
                        apdat_.DrawVerticalScroll3(g, 225, TYPE_CLERK_LIST, 4, 107, scrollValue_, (p_data.clerks_stock.Size() + 4) / 5, 4);
                    g.DrawImage(apdat_.resCom_.img[TYPE_EXPLAIN2], a + 1, b + 1, 0, 0, 146, 17);
                    apdat_.DrawSeb(g, a + 4, b + 3, apdat_.resCom_.seb[TYPE_MENU_INFO], apdat_.resCom_.img[102], 0);
                    for (int cy = 0; cy < p_data.clerks_stock.Size(); cy++)
                    {
                        // @do is the clerk's index within the visible window, since scrollValue_
                        // counts rows of five. For example, scrollValue_ 2 and cy 13 give @do 3:
                        // the first visible row, column 3. Items before the window are skipped,
                        // and the loop stops after 20 visible cells.
                        int @do = cy - scrollValue_ * 5;
                        if (@do < 0)
                            continue;
                        if (@do >= 20)
                            break;
                        int cx = ((JInteger)p_data.clerks_stock.ElementAt(cy)).IntValue();
                        c = a + TYPE_CLERK_INFO_FROM_ALL + @do % 5 * 21;
                        d = b + 21 + @do / 5 * TYPE_CLERK_INFO_FROM_MAIN;
                        g.DrawImage(apdat_.resCom_.img[104], c, d);
                        // On the stock page the cursor mode is page2_ 5, and popup ties use
                        // s1_page2 5. cy is compared against the absolute list index, not the
                        // visible one.
                        if (page2_ == 5 && cy == select_ || page2_ == 3 && p_data.s1_page2 == 5 && cy == p_data.s1_aryIndex)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, TYPE_JOB_CHANGE_SETSKILL, 120));
                            g.FillRect(c + 1, d + 1, 18, 23);
                        }
                        if (page2_ != 3)
                        {
                            int dx = 20;
                            int dy = 20;
                            GameView.AddTouch(g, TYPE_CLERK_INFO_FROM_MAIN, c + 1 - dx / 2, d + 1 - dy / 2, 18 + dx, 23 + dy, 0x100000 | (500 + cy));
                        }
                        if (cx == -1)
                        {
                            g.DrawImage(apdat_.resCom_.img[103], c + 6, d + 5);
                            if (page2_ == 1 && cy == select_)
                                apdat_.resCom_.seb[TYPE_CLERK_SKILL_SELECT].Draw(g, c + 12, d - 12 + 4, apdat_.resCom_.img);
                        }
                        else
                        {
                            data.ClerkData cs = apdat_.clerkData_[cx];
                            g.ClipRect(c, d - 24, 20, 41, true);
                            // Stock clerks are drawn with their own jobInfo_, where the kitchen
                            // and hall draws pass a fixed value in that position.
                            if (page2_ == 3 && p_data.s1_page2 == 5 && cy == p_data.s1_aryIndex)
                                HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN - 4, cs.id_, 13, 1, cs.jobInfo_, false, cs.job_);
                            else if (page2_ == 5 && cy == select_)
                            {
                            }
                            else if (cx == p_data.s1_clerkId)
                            {
                                if (frame_ % 20 < 10)
                                    HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN, cs.id_, 13, 1, cs.jobInfo_, false, cs.job_);
                            }
                            else
                                HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN, cs.id_, 13, 1, cs.jobInfo_, false, cs.job_);
                            g.PopClip();
                            apdat_.DrawNumImage(g, 7, cs.lvUp_num_, c + 10, d + 19, 1, 18);
                            if (cs.new_)
                                g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], c - 2, d + 17);
                        }
                        if (cy % 5 == 0)
                            apdat_.DrawSeb(g, a + 16, d + 18, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
                    }
                    // The selected stock clerk is redrawn raised only if select_ is inside the
                    // list and its cell falls within the 20 visible cells.
                    if (page2_ == 5 && select_ < p_data.clerks_stock.Size())
                    {
                        int fs = select_ - scrollValue_ * 5;
                        if (fs >= 0 && fs < 20)
                        {
                            c = a + TYPE_CLERK_INFO_FROM_ALL + fs % 5 * 21;
                            d = b + 21 + fs / 5 * TYPE_CLERK_INFO_FROM_MAIN;
                            int cx = ((JInteger)p_data.clerks_stock.ElementAt(select_)).IntValue();
                            data.ClerkData cs = apdat_.clerkData_[cx];
                            g.ClipRect(c, d - 24, 20, 41, true);
                            HumanManager.Draw_clerk(g, tempDisp_human, c + 11, d + TYPE_CLERK_INFO_FROM_MAIN - 4, cs.id_, 13, 1, cs.jobInfo_, false, cs.job_);
                            if (p_data.s1_clerkId != -1)
                                g.DrawImage(apdat_.resCom_.img[TYPE_CHINAMAP], c + 4, d - 13);
                            else
                                apdat_.resCom_.seb[TYPE_CLERK_SKILL_SELECT].Draw(g, c + 12, d - 12, apdat_.resCom_.img);
                            g.PopClip();
                        }
                    }
                }
                // Bottom area. While a clerk is held and the popup is closed, it splits into two
                // panels: the held clerk on the left and the clerk under the cursor on the right.
                // Otherwise one wide panel is drawn.
                a = 107;
                b = 183;
                if (p_data.s1_clerkId != -1 && page2_ != 3)
                {
                    a = 12;
                    b = 183;
                    // The left panel width comes from TYPE_MDEV_CLERK_SELECT. The three outlines,
                    // the 28x39 portrait box and the stripe follow the same inset layout as the
                    // wide panel below.
                    int gd = TYPE_MDEV_CLERK_SELECT;
                    g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
                    g.DrawRect(a, b, gd, 45);
                    g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
                    g.DrawRect(a + 1, b + 1, gd - 2, 43);
                    g.SetColor(Graphics.GetColorOfRGB(198, TYPE_GIVE, TYPE_MENUSTREN_FOODSELECT));
                    g.DrawRect(a + 2, b + 2, gd - 4, 41);
                    g.SetColor(Graphics.GetColorOfRGB(255, 143, TYPE_STORE_NEWOPEN));
                    g.DrawRect(a + 3, b + 3, 28, 39);
                    g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
                    g.FillRect(a + 4, b + 4, 27, 7);
                    g.SetColor(Graphics.GetColorOfRGB(207, 116, TYPE_MASKCLERK));
                    g.FillRect(a + 4, b + 11, 27, 31);
                    g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
                    g.FillRect(a + TYPE_CLERK_SKILL_SELECT, b + 3, 6, 40);
                    if (p_data.s1_clerkId != -1)
                    {
                        // Left panel content: the held clerk's level figure, full-body sprite and
                        // new badge.
                        data.ClerkData go = apdat_.clerkData_[p_data.s1_clerkId];
                        apdat_.DrawSeb(g, a + 8, b + 5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
                        apdat_.DrawNumImage(g, 7, go.lvUp_num_, a + 8 + 19, b + 5, 1, 20);
                        HumanManager.Draw_clerk(g, tempDisp_human, a + 18, b + TYPE_MDEV_CLERK_SELECT, go.id_, 0, 1, go.jobInfo_, true, go.job_);
                        if (go.new_)
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], a + 5, b + TYPE_CLERK_SKILL_SELECT);
                    }
                    a = TYPE_FOODSEARCH_MAIN;
                    b = 183;
                    int hm = 170;
                    g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
                    g.DrawRect(a, b, hm, 45);
                    g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
                    g.DrawRect(a + 1, b + 1, hm - 2, 43);
                    g.SetColor(Graphics.GetColorOfRGB(198, TYPE_GIVE, TYPE_MENUSTREN_FOODSELECT));
                    g.DrawRect(a + 2, b + 2, hm - 4, 41);
                    g.SetColor(Graphics.GetColorOfRGB(255, 143, TYPE_STORE_NEWOPEN));
                    g.DrawRect(a + 3, b + 3, 28, 39);
                    g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
                    g.FillRect(a + 4, b + 4, 27, 7);
                    g.SetColor(Graphics.GetColorOfRGB(207, 116, TYPE_MASKCLERK));
                    g.FillRect(a + 4, b + 11, 27, 31);
                    g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
                    g.FillRect(a + TYPE_CLERK_SKILL_SELECT, b + 3, hm - TYPE_MENU_INFO, 40);
                    // The right panel shows a clerk when one is under the cursor, or when the
                    // popup is open and a clerk is held.
                    if (h != -1 || (p_data.s1_clerkId != -1 && page2_ == 3))
                    {
                        // Falls back to the held clerk when nothing is under the cursor. When the
                        // popup is open, the held clerk always wins over h.
                        if (h == -1)
                            h = p_data.s1_clerkId;
                        if (page2_ == 3)
                            h = p_data.s1_clerkId;
                        a = TYPE_FOODSEARCH_MAIN;
                        b = 183;
                        data.ClerkData id = apdat_.clerkData_[h];
                        apdat_.DrawSeb(g, a + 8, b + 5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
                        apdat_.DrawNumImage(g, 7, id.lvUp_num_, a + 8 + 19, b + 5, 1, 20);
                        HumanManager.Draw_clerk(g, tempDisp_human, a + 18, b + TYPE_MDEV_CLERK_SELECT, id.id_, 0, 1, id.jobInfo_, true, id.job_);
                        if (id.new_)
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], a + 5, b + TYPE_CLERK_SKILL_SELECT);
                        // disp_v holds the four displayed stats, labelled by PARAM_STR.
                        int[] @if = id.disp_v;
                        // The stats sit in a 2x2 grid, with @in % 2 as the column and @in / 2 as
                        // the row, 15 pixels apart. For example, @in = 3 is column 1, row 1, at d
                        // = b + 25.
                        for (int @in = 0; @in < 4; @in++)
                        {
                            if (Jp())
                            {
                                c = a + TYPE_MENU_DEVELOP + @in % 2 * TYPE_MEDAL_GET;
                                d = b + 10 + @in / 2 * 15;
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString(data.ClerkData.PARAM_STR[@in], c, d, (1));
                                apdat_.DrawNumImage(g, 14, @if[@in], c + TYPE_AREA_INFO, d + 2, 0, 4);
                            }
                            else
                            {
                                c = a + TYPE_MENU_DEVELOP + @in % 2 * TYPE_JOB_CHANGE_SETSKILL;
                                d = b + 10 + @in / 2 * 15;
                                g.SetColor(SC_WINDOW_BLUE);
                                int io = 2;
                                PushFontSize(g, 8);
                                g.DrawString(data.ClerkData.PARAM_STR[@in], c, d + io, (1));
                                apdat_.DrawNumImage(g, 14, @if[@in], c + TYPE_AREA_INFO + 10, d + 2, 0, 4);
                                BackFontSize(g);
                            }
                        }
                    }
                    else if (p_data.s1_clerkId != -1)
                    {
                        a = TYPE_FOODSEARCH_MAIN;
                        b = 183;
                        g.DrawImage(apdat_.resCom_.img[103], a + 18 - 5, b + TYPE_MDEV_CLERK_SELECT - 12);
                        if (page2_ == 0)
                        {
                            if (f[0] == 0)
                            {
                                int ip = f[1];
                                g.SetColor(SC_WINDOW_BLACK);
                                // The store number is shown 1-based, from f[1] + 1.
                                g.DrawString(LT("<0>号店に移動します。", ip + 1), 95, 200);
                            }
                            else if (f[0] == 1)
                            {
                                g.SetColor(SC_WINDOW_BLACK);
                                g.DrawString("控室に移動します。", 95, 200);
                            }
                        }
                        else
                        {
                            g.SetColor(SC_WINDOW_BLACK);
                            g.DrawString("タッチで配置できます。", 95, 200);
                        }
                    }
                }
                else
                {
                    a = 12;
                    b = 183;
                    int @is = 215;
                    g.SetColor(Graphics.GetColorOfRGB(253, 210, 189));
                    g.DrawRect(a, b, @is, 45);
                    g.SetColor(Graphics.GetColorOfRGB(255, 254, 251));
                    g.DrawRect(a + 1, b + 1, @is - 2, 43);
                    g.SetColor(Graphics.GetColorOfRGB(198, TYPE_GIVE, TYPE_MENUSTREN_FOODSELECT));
                    g.DrawRect(a + 2, b + 2, @is - 4, 41);
                    g.SetColor(Graphics.GetColorOfRGB(255, 143, TYPE_STORE_NEWOPEN));
                    g.DrawRect(a + 3, b + 3, 28, 39);
                    g.SetColor(Graphics.GetColorOfRGB(250, 204, 114));
                    g.FillRect(a + 4, b + 4, 27, 7);
                    g.SetColor(Graphics.GetColorOfRGB(207, 116, TYPE_MASKCLERK));
                    g.FillRect(a + 4, b + 11, 27, 31);
                    g.SetColor(Graphics.GetColorOfRGB(255, 218, 106));
                    g.FillRect(a + TYPE_CLERK_SKILL_SELECT, b + 3, 181, 40);
                    // Wide panel: the same clerk and stat layout, anchored at the left edge with a
                    // wider stat spacing.
                    if (h != -1 || (p_data.s1_clerkId != -1 && page2_ == 3))
                    {
                        if (h == -1)
                            h = p_data.s1_clerkId;
                        if (page2_ == 3)
                            h = p_data.s1_clerkId;
                        a = 12;
                        b = 183;
                        data.ClerkData lc = apdat_.clerkData_[h];
                        apdat_.DrawSeb(g, a + 8, b + 5, apdat_.resCom_.seb[7], apdat_.resCom_.img[14], 10);
                        apdat_.DrawNumImage(g, 7, lc.lvUp_num_, a + 8 + 19, b + 5, 1, 20);
                        HumanManager.Draw_clerk(g, tempDisp_human, a + 18, b + TYPE_MDEV_CLERK_SELECT, lc.id_, 0, 1, lc.jobInfo_, true, lc.job_);
                        if (lc.new_)
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], a + 5, b + TYPE_CLERK_SKILL_SELECT);
                        int[] lp = lc.disp_v;
                        for (int lt = 0; lt < 4; lt++)
                        {
                            if (Jp())
                            {
                                c = a + TYPE_FOODSEARCH_PLACE + lt % 2 * TYPE_MEDAL_GET;
                                d = b + 10 + lt / 2 * 15;
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString(data.ClerkData.PARAM_STR[lt], c, d, (1));
                                apdat_.DrawNumImage(g, 14, lp[lt], c + TYPE_AREA_INFO, d + 2, 0, 4);
                            }
                            else
                            {
                                int lv = 1;
                                PushFontSize(g, 10);
                                c = a + TYPE_FOODSEARCH_PLACE - 7 + lt % 2 * TYPE_MEDAL_GET;
                                d = b + 10 + lt / 2 * 15;
                                g.SetColor(SC_WINDOW_BLUE);
                                g.DrawString(data.ClerkData.PARAM_STR[lt], c, d + lv, (1));
                                apdat_.DrawNumImage(g, 14, lp[lt], c + TYPE_AREA_INFO + 18, d + 2, 0, 4);
                                BackFontSize(g);
                            }
                        }
                    }
                    else if (page2_ == 0)
                    {
                        if (f[0] == 0)
                        {
                            g.SetColor(SC_WINDOW_BLACK);
                            string mn = string.Empty;
                            int ms = f[1];
                            bool no = false;
                            // no starts false, so the kitchen scan always runs. If every kitchen
                            // slot is -1, the kitchen-empty message is kept and the hall scan is
                            // skipped. If the kitchen has someone, the hall is scanned. Only when
                            // both are occupied does the final message replace mn.
                            if (!no)
                            {
                                for (int on = 0; on < p_data.now_store[ms].clerk_kitchen.Length; on++)
                                {
                                    if (p_data.now_store[ms].clerk_kitchen[on] != -1)
                                    {
                                        no = true;
                                        break;
                                    }
                                }
                                if (!no)
                                    mn = "ｷｯﾁﾝには誰もいません。";
                            }
                            if (no)
                            {
                                no = false;
                                for (int op = 0; op < p_data.now_store[ms].clerk_hall.Length; op++)
                                {
                                    if (p_data.now_store[ms].clerk_hall[op] != -1)
                                    {
                                        no = true;
                                        break;
                                    }
                                }
                                if (!no)
                                    mn = "ﾎｰﾙには誰もいません。";
                            }
                            if (no)
                                mn = "店員編成を行えます。";
                            g.DrawString(mn, 60, 200);
                        }
                        else if (f[0] == 1)
                        {
                            g.SetColor(SC_WINDOW_BLACK);
                            // On the stock tab the line reports either an empty room or the count
                            // from clerks_stock.Size().
                            if (p_data.clerks_stock.Size() == 0)
                                g.DrawString("控室に現在誰もいません。", 60, 200);
                            else
                                g.DrawString(LT("控室に現在<0>人います。", p_data.clerks_stock.Size()), 60, 200);
                        }
                    }
                }
                // Animated prompt while holding a clerk: @or alternates between frames 0 and 1
                // every 6 ticks, since frame_ % 12 / 6 is 0 for ticks 0–5 and 1 for 6–11.
                if (p_data.s1_clerkId != -1 && page2_ != 3)
                {
                    int @or = frame_ % 12 / 6;
                    apdat_.DrawSeb(g, TYPE_PAYSALARY_LIST, 220, apdat_.resCom_.seb[TYPE_MENU_DEVELOP], apdat_.resCom_.img[99], @or);
                    g.DrawImage(apdat_.resCom_.img[TYPE_REMOVEAD], 38, 196);
                }
                // Option popup, drawn last so it covers the panels. Its column comes from the slot
                // it was opened on. For the stock list the scroll offset is subtracted so the
                // popup follows the visible cell.
                if (page2_ == 3)
                {
                    int os = p_data.s1_aryIndex;
                    if (f[0] == 1)
                        os = p_data.s1_aryIndex - scrollValue_ * 5;
                    a = TYPE_MENU_GRAPH + os % 5 * 21;
                    // The popup's y depends on which list it was opened from. Kitchen is a single
                    // row, and hall and stock move down one cell height per row of five.
                    if (p_data.s1_page2 == 1)
                        b = TYPE_RECIPE_GET;
                    else if (p_data.s1_page2 == 2)
                        b = 134 + os / 5 * TYPE_CLERK_INFO_FROM_MAIN;
                    else if (p_data.s1_page2 == 5)
                        b = TYPE_RECIPE_GET + os / 5 * TYPE_CLERK_INFO_FROM_MAIN;
                    // Three options. When the popup comes from the stock list (s1_page2 5), only
                    // the first two are drawn and made touchable, and the outline is two rows tall
                    // instead of three.
                    string[] ox = new string[] { "\u5165\u308c\u66ff\u3048", "\u80fd\u529b\u3092\u898b\u308b", "\u63a7\u5ba4\u3078" };
                    int oy = TYPE_STORE_EXTEND;
                    int pb = TYPE_CLERK_INFO;
                    int pn = TYPE_PUMPKIN;
                    int pt = TYPE_MDEV_CLERK_SELECT;
                    g.SetColor(Graphics.GetColorOfRGB(122, 104, TYPE_MENU_EXPLAIN));
                    if (p_data.s1_page2 != 5)
                        g.DrawRect(a, b, oy, pb * 3 + 1);
                    else
                        g.DrawRect(a, b, oy, pb * 2 + 1);
                    c = a;
                    for (int px = 0; px < ox.Length; px++)
                    {
                        d = b + pb * px;
                        if (px <= 1 || p_data.s1_page2 != 5)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(TYPE_REMOVEAD, TYPE_MENUSTREN_UP, 12));
                            g.DrawRect(c + 1, d + 1, oy - 2, pb - 1);
                        }
                        if (px <= 1 || p_data.s1_page2 != 5)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(127, TYPE_FOODSEARCH_PLACE, TYPE_LEADER_STUDY2));
                            g.FillRect(c + 2, d + 2, oy - 3, pb - 2);
                        }
                        // While the popup is open, select_ indexes the popup options, not slots.
                        if (px == select_)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, TYPE_JOB_CHANGE_SETSKILL, 120));
                            g.FillRect(c + 2, d + 3, oy - 3, pb - 4);
                        }
                        if (px <= 1 || p_data.s1_page2 != 5)
                            GameView.AddTouch(g, TYPE_CLERK_INFO_FROM_MAIN, c + 2 - pn / 2, d + 3 - pt / 2, oy - 3 + pn, pb - 4 + pt, 0x20000 | px);
                        if (px <= 1 || p_data.s1_page2 != 5)
                        {
                            g.SetColor(SC_WINDOW_WHITE);
                            if (Jp())
                                g.DrawString(ox[px], c + (oy / 2 - 1), d + (pb - 12) / 2 + 1, (2));
                            else if (px <= 1)
                                g.DrawString(ox[px], c + (oy / 2 - 1), d + (pb - 12) / 2 + 1, (2));
                            else
                            {
                                int py = 0;
                                // For the third option on the non-Jp path the font is set to 11
                                // before drawing and restored afterwards.
                                SetFontSize(g, 11);
                                g.DrawString(ox[px], c + (oy / 2 - 1), d + (pb - 12) / 2 + 1 + py, (2));
                                BackFontSize(g);
                            }
                        }
                    }
                    GameView.AddTouch(4, 22, TouchOption.Create(2));
                }
            }
            else if (type_ == TYPE_CLERK_JOBSELECT)
            {
                // Job-change screen. rs is the clerk being edited, and sb is the candidate job at
                // page_ in ary1. The title's two placeholders get page_ + 1 and ary1.Size(),
                // joined by a tab.
                data.ClerkData rs = apdat_.clerkData_[clerkData_index];
                data.Job sb = (data.Job)ary1.ElementAt(page_);
                apdat_.DrawWindow(g, 222, 170, 0, LT("\u8ee2\u8077\u3059\u308b <0>/<1>", (page_ + 1) + "\t" + ary1.Size()));
                apdat_.DrawBox(g, TYPE_MENU_INFO, 104, 212, 126);
                apdat_.DrawBox(g, 15, 128, 224, 187);
                b = TYPE_JOB_MASTER;
                // A nowStoreIndex other than -1 means the clerk is in a store. That shows a store
                // badge framed by that index and the clerk's jobInfo_ label. Otherwise the room
                // label is shown, at an x that depends on Jp().
                if (rs.nowStoreIndex != -1)
                {
                    apdat_.DrawSeb(g, 23, b - 3, apdat_.resCom_.seb[TYPE_PAYSALARY_LIST], apdat_.resCom_.img[TYPE_NEW_DISH_INFO], rs.nowStoreIndex);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(rs.name_, 47, b);
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("\u62c5\u5f53", 147, b);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(data.ClerkData.JOBINFO_STR[rs.jobInfo_], 183, b);
                }
                else
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(rs.name_, 47, b);
                    if (Jp())
                        g.DrawString("控室", 165, b);
                    else
                        g.DrawString("控室", 147, b);
                }
                // Status line, checked in order: the candidate is the current job, the candidate
                // is allowed (temp_possibleJobChange, which shows a touch prompt), or neither (red
                // message).
                if (rs.job_.id_ == sb.id_)
                {
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("\u73fe\u5728\u306e\u8077\u696d\u3067\u3059", 120, 202, (2));
                }
                else if (sb.temp_possibleJobChange)
                    Draw_btmMsg(g, "\u30bf\u30c3\u30c1\u3067\u8077\u696d\u3092\u6c7a\u5b9a", 200, true, false);
                else
                {
                    g.SetColor(SC_WINDOW_RED);
                    g.DrawString("\u6761\u4ef6\u3092\u6e80\u305f\u3057\u3066\u3044\u307e\u305b\u3093", 120, 202, (2));
                }
                b = 112;
                // se becomes 2 when bit 2 of the job's flag_ is set, and is passed to the preview
                // sprite of the clerk in the candidate job.
                int se = 1;
                if (kairo.unity.util.BitUtil.Check(sb.flag_, 2))
                    se = 2;
                HumanManager.Draw_clerk(g, tempDisp_human, 147, b, -1, 13, 1, se, true, sb, rs.sex_, rs.faceImgId_);
                // A job_lv_ of 5 for the candidate job adds a badge next to the preview.
                if (rs.job_lv_[sb.id_] == 5)
                    apdat_.DrawSeb(g, 159, b - 9, apdat_.resCom_.seb[TYPE_MENU_DEVELOP_FINISH], apdat_.resCom_.img[TYPE_LEADER_STUDY], 1);
                // The clerk in the current job is drawn at TYPE_MENUPROVIDE_MAIN, alongside the
                // candidate-job preview at x 147.
                HumanManager.Draw_clerk(g, tempDisp_human, TYPE_MENUPROVIDE_MAIN, b, clerkData_index, 0, 1, rs.jobInfo_, true, rs.job_, rs.sex_);
                // sm cycles through 0–2 with frame_, and the three dots between the two figures
                // light up in turn.
                int sm = frame_ % TYPE_MENU_SELECT / 14;
                for (int st = 0; st < 3; st++)
                {
                    if (st == sm)
                        apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL].DrawFrame(g, 110 + st * 8, b - 13, apdat_.resCom_.img, 3);
                    else
                        apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL].DrawFrame(g, 110 + st * 8, b - 13, apdat_.resCom_.img, 1);
                }
                b = 121;
                b = 121;
                // Left and right page arrows are registered as sprite touches (frames 3 and 0)
                // with asymmetric margins, so each hit area extends toward its own screen edge.
                GameView.AddTouch(g, 18, TYPE_AREA_START, b + 5, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 3, 16, TouchOption.Create().Margin(TYPE_GET_NEWMENU, 15, TYPE_LEADER_STUDY, TYPE_LEADER_STUDY));
                GameView.AddTouch(g, 18, 199, b + 5, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 0, 18, TouchOption.Create().Margin(15, TYPE_GET_NEWMENU, TYPE_LEADER_STUDY, TYPE_LEADER_STUDY));
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(sb.name_, 64, b);
                // A job level of 0 shows an image in place of the level. Otherwise "Lv" and the
                // number are drawn, shifted left and down for the zh-CN language code.
                if (rs.job_lv_[sb.id_] == 0)
                {
                    if (Jp())
                        g.DrawImage(apdat_.resCom_.img[TYPE_STORE_EXTEND], 165, b - 2);
                    else
                        g.DrawImage(apdat_.resCom_.img[TYPE_STORE_EXTEND], 165, b - 2 + 2);
                }
                else
                {
                    int sx = 0, sy = 0;
                    if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
                    {
                        sx = -12;
                        sy = 2;
                    }
                    g.DrawString("Lv", 166 + sx, b);
                    apdat_.DrawNumImage(g, 3, rs.job_lv_[sb.id_], 179, b - 1 + sy);
                }
                b = 184;
                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString("\u56fa\u6709\uff7d\uff77\uff8b", 21, b);
                    // learn_skillId[0] of -1 means the job has no innate skill. Otherwise that
                    // skill's dispName_ is shown.
                    if (sb.learn_skillId[0] == -1)
                        g.DrawString("\u306a\u3057", 120, b, (2));
                    else
                        g.DrawString(string.Empty + apdat_.skill_[sb.learn_skillId[0]].dispName_, 120, b, (2));
                }
                else
                {
                    c = TYPE_MENUPROVIDE_MAIN;
                    PushFontSize(g, 11);
                    g.DrawString("\u56fa\u6709\uff7d\uff77\uff8b", 21, b);
                    if (sb.learn_skillId[0] == -1)
                        g.DrawString("\u306a\u3057", c, b, (1));
                    else
                        g.DrawString(string.Empty + apdat_.skill_[sb.learn_skillId[0]].dispName_, c, b, (1));
                    BackFontSize(g);
                }
                // th holds the clerk's four parameter values under the candidate job, one bar per
                // parameter.
                int[] th = rs.GetDispValue(sb);
                for (int to = 0; to < 4; to++)
                {
                    // The bars form a 2x2 grid, 99 pixels apart horizontally and 21 vertically.
                    // For example, to = 2 is at (21, 165).
                    c = 21 + to % 2 * 99;
                    d = 144 + to / 2 * 21;
                    g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                    g.DrawRect(c, d, 91, 16);
                    g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                    g.FillRect(c + 1, d + 1, 40, 15);
                    g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                    g.DrawLine(c + 1 + TYPE_MDEV_CLERK_SELECT, d, c + 1 + TYPE_MDEV_CLERK_SELECT, d + 15, 1);
                    g.SetColor(SC_WINDOW_BLUE);
                    if (Jp())
                        g.DrawString(data.ClerkData.PARAM_STR[to], c + 1 + 20, d + 3, (2));
                    else
                    {
                        int ub = 1;
                        int uc = 10;
                        // Only the fourth label drops to font size 9 on the non-Jp path.
                        if (to == 3)
                            uc = 9;
                        PushFontSize(g, uc);
                        g.DrawString(data.ClerkData.PARAM_STR[to], c + 1 + 20, d + 3 + ub, (2));
                        BackFontSize(g);
                    }
                    // Scales th[to] from the 0–999 range into the bar's pixel width.
                    int ud = GameUtil.RateConvert(th[to], 0, 999, 0, TYPE_STORE_START, true);
                    g.SetColor(Graphics.GetColorOfRGB(133, 214, TYPE_RECIPE_GET));
                    g.FillRect(c + TYPE_MENU_SELECT, d + 1, ud, 15);
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_MENU_EXPLAIN, TYPE_TVNEWS, TYPE_TVNEWS));
                    // Marks for the job's rate on this parameter, tested high to low so the first
                    // match wins: three marks, two marks, one mark, or one mark in a different
                    // sprite frame.
                    if (sb.clerkParam_rate_[to] > TYPE_EXPLAIN2)
                    {
                        for (int ue = 0; ue < 3; ue++)
                            apdat_.DrawSeb(g, c + TYPE_TVNEWS + ue * 10, d + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                    }
                    else if (sb.clerkParam_rate_[to] >= TYPE_PUMPKIN)
                    {
                        for (int uf = 0; uf < 2; uf++)
                            apdat_.DrawSeb(g, c + TYPE_TVNEWS + uf * 10, d + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                    }
                    else if (sb.clerkParam_rate_[to] >= TYPE_AREA_START)
                        apdat_.DrawSeb(g, c + TYPE_TVNEWS, d + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                    else
                        apdat_.DrawSeb(g, c + TYPE_TVNEWS, d + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 15);
                }
            }
            else if (type_ == TYPE_CLERK_SKILL_SELECT)
            {
                // Skill selection for the clerk at clerkData_index. ary1 holds skill ids as
                // JInteger, shown six rows at a time, 16 pixels apart.
                data.ClerkData ug = apdat_.clerkData_[clerkData_index];
                apdat_.DrawWindow(g, 217, 185, 0, "\uff7d\uff77\uff8b\u9078\u629e");
                apdat_.DrawBox(g, 19, TYPE_SETLAYOUT, 220, 168);
                apdat_.DrawBox(g, 19, 170, 220, 211);
                b = 60;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(LT("<0>\u3055\u3093\u304c\u7fd2\u5f97\u3057\u305f\uff7d\uff77\uff8b", ug.name_), 120, b, (2));
                g.SetColor(SC_WINDOW_GRAY);
                if (Jp())
                    textLay_.Draw(g, 47, 183);
                else
                {
                    PushFontSize(g, 11);
                    textLay_.Draw(g, 29, 183);
                    BackFontSize(g);
                }
                a = TYPE_MDEV_MENU_SELECT;
                b = TYPE_CLERK_JOBOFFER;
                for (int uh = 0; uh < ary1.Size(); uh++)
                {
                    // ui is the visible row, since scrollValue_ counts single rows here. For
                    // example, scrollValue_ 3 and uh 5 give row 2, at b + 32.
                    int ui = uh - scrollValue_;
                    if (ui < 0)
                        continue;
                    if (ui >= 6)
                        break;
                    int uj = ((JInteger)ary1.ElementAt(uh)).IntValue();
                    data.Skill uk = apdat_.skill_[uj];
                    d = b + 16 * ui;
                    if (uh == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect(a, d, 163, 16);
                    }
                    // Row touch ids are 0x20000 ORed with the absolute list index uh, so scrolling
                    // does not change a skill's id.
                    GameView.AddTouch(g, 11, a, d, 163, 16, 0x20000 | uh, TouchOption.Create(16).Margin(TYPE_CLERK_MANAGER, TYPE_CLERK_MANAGER, 0, 0));
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(data.Skill.CATEGORY_NAME[uk.category_], a + 4, d + 2);
                    int ul = 0;
                    int um = 0;
                    int un = 0;
                    // For zh-CN the "Lv" text is drawn in a temporary size-8 font and shifted. The
                    // earlier size saved in ul is reapplied right after, through a new Font.
                    if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
                    {
                        Font uo = new Font();
                        ul = uo.GetSize();
                        uo.SetSize(8, true);
                        g.SetFont(uo);
                        um = 3;
                        un = -3;
                    }
                    g.DrawString("Lv", a + 135 + un, d + 4 + um);
                    if (kairo.unity.util.Language.GetLanguageCode() == "zh-CN")
                    {
                        Font up = new Font();
                        up.SetSize(ul, true);
                        g.SetFont(up);
                    }
                    apdat_.DrawNumImage(g, 3, uk.lv_, a + 135 + 14, d + 3);
                }
                // The scroll bar gets ary1.Size() - 1 as its range and 6 visible rows.
                apdat_.DrawVerticalScroll2(g, 221, TYPE_STORE_EXTEND, 4, 105, scrollValue_, ary1.Size() - 1, 6);
                a = 120;
                b = TYPE_MENU_DEVELOP_FINISH;
                int uq = 193;
                // The up and down touches come in two forms. When udArrowCnt is 0, two fixed
                // rectangles share one id and sit uq pixels apart. Otherwise arrow sprites are
                // registered as touches.
                if (udArrowCnt == 0)
                {
                    TouchOption ur = TouchOption.Create(2);
                    TouchOption us = TouchOption.Create(2);
                    GameView.AddTouch(g, 2, a - 25 - 5, b, TYPE_NEW_DISH_INFO, 30, 0x1500C8, ur);
                    GameView.AddTouch(g, 2, a - 25 - 5, b + uq, TYPE_NEW_DISH_INFO, 30, 0x1500C8, us);
                }
                else
                {
                    TouchOption ut = TouchOption.Create();
                    TouchOption uu = TouchOption.Create();
                    GameView.AddTouch(g, TYPE_CLERK_ALL, a, b + TYPE_MENU_DEVELOP_FINISH, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 0, 17, ut.Margin(TYPE_MDEV_CLERK_SELECT, TYPE_MDEV_CLERK_SELECT, TYPE_LEADER_STUDY, 0));
                    GameView.AddTouch(g, TYPE_CLERK_ALL, a, b + uq - 23, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 1, 19, uu.Margin(TYPE_MDEV_CLERK_SELECT, TYPE_MDEV_CLERK_SELECT, -5, 60));
                }
            }
            else if (type_ == TYPE_MENU_INFO)
            {
                // Menu info for the slot menuSet_index in store menuSet_storeIndex. A slot value
                // of 99 means no menu is set, and uv stays null.
                data.Menu uv = null;
                int[] uw = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set;
                if (uw[data.Menu.menuSet_index] != 99)
                    uv = apdat_.menu_[uw[data.Menu.menuSet_index]];
                GameView.AddTouch(2);
                apdat_.DrawWindow(g, 226, 167, 0, LT("\uff92\uff86\uff6d\u60c5\u5831 <0>/<1>", (data.Menu.menuSet_index + 1) + "\t" + uw.Length));
                // The page arrows bob outward by frame_ % 20 / 5, which is 0 to 3 pixels. The left
                // arrow moves left and the right arrow moves right.
                GameView.AddTouch(g, 1, TYPE_STORE_START - frame_ % 20 / 5, TYPE_PAYSALARY_LIST, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 3, 16);
                GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, TYPE_PAYSALARY_LIST, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 0, 18);
                a = TYPE_LEADER_STUDY2;
                b = TYPE_STORE_MOVE;
                // An empty slot shows a notice and a hint, then returns. This skips the scroll
                // indicator at the end of this branch.
                if (uv == null)
                {
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString("設定なし", 120, b + 6, (2));
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("\u30bf\u30c3\u30c1\u3067\u5165\u308c\u66ff\u3048\u304c\u3067\u304d\u307e\u3059", 120, 196, (2));
                    return;
                }
                // select_ is the info page here, 0 to 2. All three pages share the icon, name,
                // touch hint and star rank header.
                if (select_ == 0 || select_ == 1 || select_ == 2)
                {
                    // Icons are 16x16 cells, 15 to a sheet row. For example, icon_ 17 is read from
                    // x 32, y 16.
                    g.DrawImage(apdat_.resCom_.img[112], 41, 67, uv.icon_ % 15 * 16, uv.icon_ / 15 * 16, 16, 16);
                    g.SetColor(SC_WINDOW_BLACK);
                    g.DrawString(uv.name_, 59, 70);
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("\u30bf\u30c3\u30c1\u3067\u5165\u308c\u66ff\u3048\u304c\u3067\u304d\u307e\u3059", 120, 202, (2));
                    Draw_star(g, 189, TYPE_NEW_DISH, uv.rank_, 6);
                }
                if (select_ == 0)
                {
                    apdat_.DrawBox(g, 10, TYPE_REFORM, 223, 187);
                    a = TYPE_CLERK_SKILL_SELECT;
                    b = 117;
                    g.SetColor(SC_WINDOW_BLACK);
                    // Three rows, for price, taste and charm. Each row has a label cell, a value
                    // area and a grade sprite chosen by uz.
                    for (int ux = 0; ux < 3; ux++)
                    {
                        c = TYPE_PAYSALARY;
                        d = TYPE_GIVE + ux * 17;
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawRect(c, d, 131, 16);
                        g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                        g.FillRect(c + 1, d + 1, 40, 15);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine(c + 1 + TYPE_MDEV_CLERK_SELECT, d, c + 1 + TYPE_MDEV_CLERK_SELECT, d + 15, 1);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine(c + 1 + 105, d, c + 1 + 105, d + 15, 1);
                        g.SetColor(Graphics.GetColorOfRGB(238, 172, TYPE_JOB_CHANGE_SETSKILL));
                        g.FillRect(c + 1 + 105 + 1, d + 1, 24, 15);
                        g.SetColor(SC_WINDOW_BLUE);
                        if (Jp())
                        {
                            if (ux == 0)
                                g.DrawString("\u4fa1\u683c", c + 23, d + 3, (2));
                            else if (ux == 1)
                                g.DrawString("味", c + 23, d + 3, (2));
                            else if (ux == 2)
                                g.DrawString("魅力", c + 23, d + 3, (2));
                        }
                        else
                        {
                            int uy = 1;
                            PushFontSize(g, 10);
                            if (ux == 0)
                                g.DrawString("\u4fa1\u683c", c + 23, d + 3 + uy, (2));
                            else if (ux == 1)
                                g.DrawString("味", c + 23, d + 3 + uy, (2));
                            else if (ux == 2)
                                g.DrawString("魅力", c + 23, d + 3 + uy, (2));
                            BackFontSize(g);
                        }
                        int uz = 0;
                        if (ux == 0)
                        {
                            int va = uv.GetMenuPrice();
                            // vb is the price width: 8 pixels per digit plus 8 for the currency
                            // sprite. For example, 1500 gives 40, and the group is centred on c +
                            // TYPE_MEDAL_INFO with the sprite placed right after the digits.
                            int vb = StringEx.Length(JString.ValueOf(va)) * 8 + 8;
                            if (Jp())
                            {
                                apdat_.DrawNumImageComma(g, 14, va, c + TYPE_MEDAL_INFO - vb / 2, d + 3 + 1, 0, 0, 1);
                                apdat_.DrawSeb(g, c + TYPE_MEDAL_INFO - vb / 2 + StringEx.Length(JString.ValueOf(va)) * 8, d + 3 + 1, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
                            }
                            else
                                apdat_.DrawMoney_en(g, 14, va, c + TYPE_MEDAL_INFO - vb / 2 + StringEx.Length(JString.ValueOf(va)) * 8, d + 3 + 1, 0, 0, 4);
                            uz = data.Menu.GetPriceGrade(uv.GetMenuPrice());
                        }
                        else if (ux == 1)
                        {
                            // Taste and charm are shown divided by 1000 with integer division, so
                            // 2999 displays as 2.
                            apdat_.DrawNumImage(g, 14, uv.menu_taste_ / 1000, c + TYPE_MEDAL_INFO, d + 3 + 1, 0, 2);
                            uz = data.Menu.GetMenuPGrade(uv.menu_taste_);
                        }
                        else if (ux == 2)
                        {
                            apdat_.DrawNumImage(g, 14, uv.menu_charm_ / 1000, c + TYPE_MEDAL_INFO, d + 3 + 1, 0, 2);
                            uz = data.Menu.GetMenuPGrade(uv.menu_charm_);
                        }
                        apdat_.DrawSeb(g, c + 120, d + 14 + 1, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], uz);
                    }
                    // vc starts at haveNum_ and gains one for every slot in every non-null store
                    // whose menu_set holds this menu's id. vc - haveNum_ is the count of slots
                    // using it.
                    int vc = uv.haveNum_;
                    for (int vd = 0; vd < p_data.now_store.Length; vd++)
                    {
                        if (p_data.now_store[vd] == null)
                            continue;
                        for (int ve = 0; ve < p_data.now_store[vd].menu_set.Length; ve++)
                        {
                            if (p_data.now_store[vd].menu_set[ve] == uv.id_)
                                vc++;
                        }
                    }
                    if (Jp())
                    {
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(LT("", vc), 102, 155, (4));
                        g.DrawString(LT("/ <0>個提供中", vc - uv.haveNum_), 116, 155, (1));
                    }
                    else
                    {
                        // The non-Jp path measures both strings with the font kept at the start.
                        // It places them at 120 minus and plus half of their combined width plus a
                        // 4-pixel gap.
                        string vf = LT("", vc);
                        string vg = LT("/ <0>個提供中", vc - uv.haveNum_);
                        int vh = e.StringWidth(vf);
                        int vi = e.StringWidth(vg);
                        int vj = vh + 4 + vi;
                        g.SetColor(SC_WINDOW_BLUE);
                        g.DrawString(LT("", vc), 120 - vj / 2, 155, (1));
                        g.DrawString(LT("/ <0>個提供中", vc - uv.haveNum_), 120 + vj / 2, 155, (4));
                    }
                    g.SetColor(SC_WINDOW_BLUE);
                    g.DrawString("仕入れ/月", 59, 177);
                    int vk = uv.GetMenuCost();
                    if (Jp())
                    {
                        apdat_.DrawNumImageComma(g, 14, vk, 175, 178, 0, 0, 4);
                        apdat_.DrawSeb(g, 176, 178, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
                    }
                    else
                        apdat_.DrawMoney_en(g, 14, vk, 183, 178, 0, 0, 4);
                }
                else if (select_ == 1)
                {
                    apdat_.DrawBox(g, 10, TYPE_REFORM, 130, 187);
                    apdat_.DrawBox(g, 132, TYPE_REFORM, 223, 187);
                    a = -6;
                    b = 12;
                    // Page 1 draws the graph from mdev_graphParam1 and mdev_graphParam2, then
                    // lists the eight values of v_param_ beside it.
                    DrawGraph_menuElement(g, a, b, data.PlayerData.mdev_graphParam1, data.PlayerData.mdev_graphParam2, frame_);
                    a = 140;
                    b = TYPE_STORE_POPULAR;
                    int[] vl = uv.v_param_;
                    for (int vm = 0; vm < 8; vm++)
                    {
                        d = b + 14 * vm;
                        apdat_.DrawSeb(g, a - 2, d, apdat_.resCom_.seb[TYPE_FOODSEARCH_MAIN], apdat_.resCom_.img[TYPE_RECIPE_DICTIONARY], vm);
                        g.SetColor(SC_WINDOW_BLACK);
                        int vn = 0;
                        // Each value's number style follows its graph comparison: 6 when
                        // mdev_graphParam2 is higher, 14 when they are equal, 12 when it is lower.
                        if (data.PlayerData.mdev_graphParam2[vm] > data.PlayerData.mdev_graphParam1[vm])
                            vn = 6;
                        else if (data.PlayerData.mdev_graphParam2[vm] == data.PlayerData.mdev_graphParam1[vm])
                            vn = 14;
                        else
                            vn = 12;
                        apdat_.DrawNumImage(g, vn, vl[vm], a + TYPE_MEDAL_GET, d + 1, 0, 4);
                        g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
                        g.DrawRect(a - 6, d - 1, 85, 13);
                    }
                }
                else if (select_ == 2)
                    apdat_.DrawBox(g, 20, TYPE_MENUPROVIDE, 219, 181);
                // Page indicator driven by select_. It is reached only when a menu is set, because
                // the empty case returned earlier.
                apdat_.DrawVerticalScroll2(g, 225, TYPE_STORE_INFO_TOP, 4, 115, select_, 1, 1);
            }
            else
                _draw1_2(g);
        }
    }
}
