/*
 * Renders one frame of several SubForm pop-up windows and picks the layout from type_: the
 * animated result of strengthening a menu, a food picker shared by menu development and
 * strengthening, a chef picker, a store's grid of menu slots, two management-plan views and a
 * table-information panel. Any other type goes to _draw2_1. Each call reads shared fields such as
 * page_, frame_, select_ and scrollValue_, together with game data held by apdat_, p_data,
 * PlayerData and Menu. It also registers every touch area again through GameView.AddTouch, so
 * input handling must set those fields before each frame is drawn. The menu-slot branch does more
 * than draw: it rebuilds allList, writes collection flags into apdat_.save_.ints, and can call
 * CollcetOKIder and AnnounceClassicDishesAndRaiseAttract. Japanese and other languages take
 * separate paths that mostly differ by a smaller font size and one-pixel offsets.
 */
using game;
using java.lang;
using java.util;
using main;
using data;
using surface;
using kairo.unity.ui;
using System.Collections.Generic;
using kairo.unity.surface;
using kairo.unity.util;

namespace form
{
    public partial class SubForm : MyFormBase
    {
		/// <summary>
		/// Each branch draws one whole window for its type_, and no branch falls into another.
		/// Three branches return early when their data is missing: no target menu in the food
		/// picker, an empty ary1 in the plan list, or a null furniture set in the table panel. Such
		/// a return also skips the touch areas that would have been registered after that point.
		/// </summary>
		private void _draw2(Graphics g)
		{
			// The font is read once here. It is used only to measure text widths when centring the
			// pop-up numbers and the compatibility line. All drawing goes through g itself.
			Font font = g.GetFont(null);
            // Strengthening result. page_ 0 animates the change from the current menu to
            // PlayerData.menu_stren against frame_, using the frame marks held in
            // anime_strenFinish. page_ 1 shows the eight-parameter graph. Both pages share the
            // button and effects drawn at the end of this branch.
            if (type_ == TYPE_MENUSTREN_UP)
            {
                // Jp() separates the Japanese layout from the localised one. Here the Japanese
                // title is passed as is, and the half-width title is passed through LT for other
                // languages.
                if (Jp())
                {
                    apdat_.DrawWindow(g, 222, 183, 0, "メニュー");
                }
                else
                {
                    apdat_.DrawWindow(g, 222, 183, 0, LT("ﾒﾆｭｰ"));
                }
                // Static selection state in Menu picks what is shown. menuStren_foodId gives the
                // food, and menuSet_storeIndex with menuSet_index give the store slot whose menu
                // is being strengthened.
                Food food = apdat_.food_[Menu.menuStren_foodId];
                Menu menu = null;
                // Across this file a slot value of 99 marks an empty slot; the menu grid below
                // draws 設定なし for it. A menu is looked up only for other ids.
                int menuId = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
                if (menuId != 99)
                {
                    menu = apdat_.menu_[menuId];
                }
                // Each difference is taken between the strengthened copy in PlayerData.menu_stren
                // and the current menu. Taste and charm are stored scaled by 1000, and each side
                // is truncated before subtracting. For example, 12500 against 10999 gives 12 - 10
                // = 2, not 1.
                int priceDiff = PlayerData.menu_stren.GetMenuPrice() - menu.GetMenuPrice();
                int tasteDiff = PlayerData.menu_stren.menu_taste_ / 1000 - menu.menu_taste_ / 1000;
                int charmDiff = PlayerData.menu_stren.menu_charm_ / 1000 - menu.menu_charm_ / 1000;
                // Compatibility is read from a table indexed first by menu id and then by food id.
                // The values 0, 1 and 4 pick special cases below, and the food picker colours the
                // results in three bands: up to 1, exactly 2, and higher.
                int compatibility = Menu.COMPATIBILITY_MENUFOOD[menu.id_][food.id_];
                if (page_ == 0)
                {
                    // The framing box is drawn only for page_ 0. page_ 1 draws its own two boxes
                    // further down.
                    apdat_.DrawBox(g, 15, TYPE_AREA_START, 224, 194);
                }
                if (page_ == 0)
                {
                    // The fixed background picture goes down first, so every icon, star and number
                    // drawn after it lies on top.
                    g.DrawImage(apdat_.resCom_.img[218], 19f, 67f);
                    if (frame_ < anime_strenFinish[0])
                    {
                        // Icon sheets have 15 cells per row, each cell 16 pixels, so icon_ % 15
                        // gives the column and icon_ / 15 gives the row. For example, icon_ 17
                        // selects the cell at x 32, y 16. Until anime_strenFinish[0] the current
                        // menu and its rank stars are shown while the food animates in.
                        g.DrawImage(apdat_.resCom_.img[112], 112f, 80f, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                        Draw_star(g, 131, TYPE_RECIPE_DICTIONARY, menu.rank_, 6);
                        // The food appears from frame 5. Frames 5 to 24 animate a drop. From 25 up
                        // to TYPE_STORE_START a cycling sprite plays. Once frame_ reaches
                        // anime_strenFinish[0], the else branch shows only the menu.
                        if (frame_ >= 5)
                        {
                            if (frame_ < 25)
                            {
                                // dropFrame runs from 0 to 19. RateConvert turns it into a y that
                                // runs from TYPE_GET_GUEST to TYPE_GIVE, and the food icon is
                                // drawn 16 pixels above that y.
                                int dropFrame = frame_ - 5;
                                int dropY = GameUtil.RateConvert(dropFrame, 0, 19, TYPE_GET_GUEST, TYPE_GIVE, true);
                                g.DrawImage(apdat_.resCom_.img[111], 112f, (float)(dropY - 16), food.icon_ % 15 * 16, food.icon_ / 15 * 16, 16, 16);
                            }
                            else if (frame_ < TYPE_STORE_START)
                            {
                                // The sprite index cycles every 8 frames. The remainder of frame_
                                // + 15 divided by 8 is scaled by 3/8, which gives 0 for remainders
                                // 0 to 2, 1 for 3 to 5 and 2 for 6 to 7. For example, frame_ 25
                                // gives 40 % 8 = 0, so index 0; frame_ 28 gives remainder 3 and 9
                                // / 8 = 1, so index 1.
                                int smokeFrame = (frame_ - 5 + 20) % 8 * 3 / 8;
                                apdat_.DrawSeb(g, 120, TYPE_NEWGAME, apdat_.resCom_.seb[TYPE_JOB_CHANGE], apdat_.resCom_.img[TYPE_STORE_INFO_TOP], smokeFrame);
                            }
                        }
                    }
                    else
                    {
                        // After anime_strenFinish[0] only the menu icon and stars remain, at the
                        // same position as before, so the drop and cycling sprite stop without the
                        // menu moving.
                        g.DrawImage(apdat_.resCom_.img[112], 112f, 80f, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                        Draw_star(g, 131, TYPE_RECIPE_DICTIONARY, menu.rank_, 6);
                    }
                    g.SetColor(SC_WINDOW_BLACK);
                    if (Jp())
                    {
                        // The menu name is centred under the icon. Other languages draw it at size
                        // 10 and 2 pixels lower.
                        g.DrawString(menu.name_, 119f, 101f, 2);
                    }
                    else
                    {
                        // PushFontSize and BackFontSize must stay paired. Every non-Japanese path
                        // in this file pushes a size, draws, and pops before any other text, so
                        // later text keeps the default size.
                        PushFontSize(g, 10);
                        g.DrawString(menu.name_, 119f, 103f, 2);
                        BackFontSize(g);
                    }
                    // changed becomes false when compatibility is 0 or 1, or when price, taste and
                    // charm are all unchanged. It is passed to the mini characters as their last
                    // argument once they start reacting.
                    bool changed = true;
                    if (compatibility == 0 || compatibility == 1)
                    {
                        changed = false;
                    }
                    else if (priceDiff == 0 && tasteDiff == 0 && charmDiff == 0)
                    {
                        changed = false;
                    }
                    int charaY = 132;
                    // Two mini characters share y 132, one at x TYPE_TABLE_CHANGE and one at 192.
                    // i % 2 passes 0 to the first and 1 to the second.
                    int[] charaX = new int[]
                    {
                        TYPE_TABLE_CHANGE,
                        192
                    };
                    for (int i = 0; i < charaX.Length; i++)
                    {
                        int delay = 0;
                        // Before anime_strenFinish[6] the characters receive -1 as their frame and
                        // true as their flag. From then on they receive the number of frames
                        // elapsed since that mark; for example, 3 frames past it passes 3. delay
                        // stays 0, so the last two branches pass the same frame value.
                        if (frame_ < anime_strenFinish[6])
                        {
                            p_data.Draw_miniChara(g, charaX[i], charaY, -1, i % 2, true);
                        }
                        else if (!changed || (priceDiff == 0 && tasteDiff == 0 && charmDiff == 0))
                        {
                            p_data.Draw_miniChara(g, charaX[i], charaY, frame_ - anime_strenFinish[6], i % 2, changed);
                        }
                        else
                        {
                            p_data.Draw_miniChara(g, charaX[i], charaY, frame_ - anime_strenFinish[6] - delay, i % 2, changed);
                        }
                    }
                    // Once the reaction phase starts, compatibility 4 draws effect sprite 0 and
                    // compatibility 0 draws sprite 1. Other compatibility values draw no effect.
                    if (frame_ >= anime_strenFinish[6])
                    {
                        if (compatibility == 4 || compatibility == 0)
                        {
                            int effectIndex = 1;
                            if (compatibility == 4)
                            {
                                effectIndex = 0;
                            }
                            // The effect bobs. For 4 frames out of every 19, when frame_ % 19 is
                            // below 4, it is drawn 2 pixels lower; otherwise it sits at its base
                            // y. Frames 0 to 3, 19 to 22 and so on are the low ones.
                            int blink = frame_ % 19;
                            int offsetY;
                            if (blink < 4)
                            {
                                offsetY = 2;
                            }
                            else
                            {
                                offsetY = 0;
                            }
                            apdat_.DrawSeb(g, 120, TYPE_STORE_NEWOPEN + offsetY, apdat_.resCom_.seb[TYPE_JOB_MASTER], apdat_.resCom_.img[TYPE_MENUPROVIDE], effectIndex);
                        }
                    }
                    // Three table rows, 19 pixels apart at y 142, 161 and 180, hold price, taste
                    // and charm. Each row has an outline, a 56-pixel tinted label cell, two
                    // dividers, and a 57-pixel tinted cell starting 130 pixels in, where the grade
                    // sprite goes.
                    for (int j = 0; j < 3; j++)
                    {
                        int rowX = TYPE_CLERK_INFO;
                        int rowY = 142 + j * 19;
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawRect((float)rowX, (float)rowY, 187f, 16f);
                        g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                        g.FillRect((float)(rowX + 1), (float)(rowY + 1), 56f, 15f);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine((float)(rowX + 1 + TYPE_FOODSEARCH_PLACE), (float)rowY, (float)(rowX + 1 + TYPE_FOODSEARCH_PLACE), (float)(rowY + 15), 1f);
                        g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                        g.DrawLine((float)(rowX + 1 + 128), (float)rowY, (float)(rowX + 1 + 128), (float)(rowY + 15), 1f);
                        g.SetColor(Graphics.GetColorOfRGB(238, 172, TYPE_JOB_CHANGE_SETSKILL));
                        g.FillRect((float)(rowX + 1 + 128 + 1), (float)(rowY + 1), 57f, 15f);
                        g.SetColor(SC_WINDOW_BLUE);
                        if (Jp())
                        {
                            if (j == 0)
                            {
                                g.DrawString("販売価格", (float)(rowX + 30), (float)(rowY + 3), 2);
                            }
                            else if (j == 1)
                            {
                                g.DrawString("味", (float)(rowX + 30), (float)(rowY + 3), 2);
                            }
                            else if (j == 2)
                            {
                                g.DrawString("魅力", (float)(rowX + 30), (float)(rowY + 3), 2);
                            }
                        }
                        else
                        {
                            // Other languages draw the row labels at size 10, one pixel lower. The
                            // size is pushed once for the row and popped after its single label.
                            int textOffset = 1;
                            PushFontSize(g, 10);
                            if (j == 0)
                            {
                                g.DrawString("販売価格", (float)(rowX + 30), (float)(rowY + 3 + textOffset), 2);
                            }
                            else if (j == 1)
                            {
                                g.DrawString("味", (float)(rowX + 30), (float)(rowY + 3 + textOffset), 2);
                            }
                            else if (j == 2)
                            {
                                g.DrawString("魅力", (float)(rowX + 30), (float)(rowY + 3 + textOffset), 2);
                            }
                            BackFontSize(g);
                        }
                    }
                    // Values are placed relative to baseX and baseY, and x and y are reassigned
                    // for each column. Grades sit at baseX + 136, taste and charm numbers at baseX
                    // + TYPE_MENU_OK, and the price at baseX + TYPE_GIVE. Rows are 19 pixels apart
                    // in every column.
                    int baseX = TYPE_AREA_START;
                    int baseY = 145;
                    int x = baseX + 136;
                    int y = baseY;
                    // Grade sprites go through three phases. Before anime_strenFinish[5] the
                    // current grades are shown. Between [5] and [6] any grade that changes slides
                    // in. From [6] on, the grades of the new values are shown. Price grades use
                    // GetPriceGrade on the price; taste and charm use GetMenuPGrade on the scaled
                    // value.
                    if (frame_ < anime_strenFinish[5])
                    {
                        int grade = Menu.GetPriceGrade(menu.GetMenuPrice());
                        apdat_.DrawSeb(g, x, y + 12, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], grade);
                        grade = Menu.GetMenuPGrade(menu.menu_taste_);
                        apdat_.DrawSeb(g, x, y + 12 + 19, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], grade);
                        grade = Menu.GetMenuPGrade(menu.menu_charm_);
                        apdat_.DrawSeb(g, x, y + 12 + TYPE_MDEV_MENU_SELECT, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], grade);
                    }
                    else if (frame_ < anime_strenFinish[6])
                    {
                        // slide goes from 24 to 12 over the frames from anime_strenFinish[5] to
                        // anime_strenFinish[6] - 15, and it is added to the row's y. Each row is
                        // clipped to a 20 by 12 box starting 10 pixels left of x, so the moving
                        // sprite shows only inside its cell. Every ClipRect here is matched by a
                        // PopClip before the next row.
                        int slide = GameUtil.RateConvert(frame_, anime_strenFinish[5], anime_strenFinish[6] - 15, 24, 12, true);
                        g.ClipRect((float)(x - 10), (float)y, 20f, 12f, true);
                        // Only a grade that differs after the difference is added slides in; a
                        // grade that stays the same is drawn at its resting offset of 12. Taste
                        // and charm differences are multiplied back by 1000 so they compare on the
                        // stored scale. Either way only the new grade is drawn during this phase.
                        int newGrade = Menu.GetPriceGrade(menu.GetMenuPrice() + priceDiff);
                        if (newGrade != Menu.GetPriceGrade(menu.GetMenuPrice()))
                        {
                            apdat_.DrawSeb(g, x, y + slide, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], newGrade);
                        }
                        else
                        {
                            apdat_.DrawSeb(g, x, y + 12, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], newGrade);
                        }
                        g.PopClip();
                        g.ClipRect((float)(x - 10), (float)(y + 19), 20f, 12f, true);
                        newGrade = Menu.GetMenuPGrade(menu.menu_taste_ + tasteDiff * 1000);
                        if (newGrade != Menu.GetMenuPGrade(menu.menu_taste_))
                        {
                            apdat_.DrawSeb(g, x, y + 19 + slide, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], newGrade);
                        }
                        else
                        {
                            apdat_.DrawSeb(g, x, y + 19 + 12, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], newGrade);
                        }
                        g.PopClip();
                        g.ClipRect((float)(x - 10), (float)(y + TYPE_MDEV_MENU_SELECT), 20f, 12f, true);
                        newGrade = Menu.GetMenuPGrade(menu.menu_charm_ + charmDiff * 1000);
                        if (newGrade != Menu.GetMenuPGrade(menu.menu_charm_))
                        {
                            apdat_.DrawSeb(g, x, y + TYPE_MDEV_MENU_SELECT + slide, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], newGrade);
                        }
                        else
                        {
                            apdat_.DrawSeb(g, x, y + TYPE_MDEV_MENU_SELECT + 12, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], newGrade);
                        }
                        g.PopClip();
                    }
                    else
                    {
                        // From anime_strenFinish[6] on, the grades of the new values are drawn at
                        // the resting offset of 12. This matches where the slide ends, so no jump
                        // is visible.
                        int grade = Menu.GetPriceGrade(menu.GetMenuPrice() + priceDiff);
                        apdat_.DrawSeb(g, x, y + 12, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], grade);
                        grade = Menu.GetMenuPGrade(menu.menu_taste_ + tasteDiff * 1000);
                        apdat_.DrawSeb(g, x, y + 12 + 19, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], grade);
                        grade = Menu.GetMenuPGrade(menu.menu_charm_ + charmDiff * 1000);
                        apdat_.DrawSeb(g, x, y + 12 + TYPE_MDEV_MENU_SELECT, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], grade);
                    }
                    // Taste and charm numbers count from the old value to the new one between
                    // anime_strenFinish[2] and anime_strenFinish[3] - 10, then hold the new value.
                    // For example, old taste 10 with tasteDiff 2 counts from 10 to 12. Because the
                    // difference was built from truncated values, the final number always equals
                    // menu_stren's taste divided by 1000.
                    x = baseX + TYPE_MENU_OK;
                    y = baseY + 19;
                    if (frame_ < anime_strenFinish[2])
                    {
                        apdat_.DrawNumImage(g, 6, (long)(menu.menu_taste_ / 1000), x, y, 0, 4);
                        apdat_.DrawNumImage(g, 6, (long)(menu.menu_charm_ / 1000), x, y + 19, 0, 4);
                    }
                    else if (frame_ < anime_strenFinish[3])
                    {
                        int taste = GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, menu.menu_taste_ / 1000, menu.menu_taste_ / 1000 + tasteDiff, true);
                        int charm = GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, menu.menu_charm_ / 1000, menu.menu_charm_ / 1000 + charmDiff, true);
                        apdat_.DrawNumImage(g, 6, (long)taste, x, y, 0, 4);
                        apdat_.DrawNumImage(g, 6, (long)charm, x, y + 19, 0, 4);
                    }
                    else
                    {
                        apdat_.DrawNumImage(g, 6, (long)(menu.menu_taste_ / 1000 + tasteDiff), x, y, 0, 4);
                        apdat_.DrawNumImage(g, 6, (long)(menu.menu_charm_ / 1000 + charmDiff), x, y + 19, 0, 4);
                    }
                    // The price uses the same timing but counts straight from the menu's price to
                    // menu_stren's price. The Japanese path draws a comma-separated number with a
                    // currency sprite at the same spot. Other languages use DrawMoney_en, shifted
                    // 8 pixels right.
                    x = baseX + TYPE_GIVE;
                    y = baseY;
                    if (Jp())
                    {
                        if (frame_ < anime_strenFinish[2])
                        {
                            apdat_.DrawNumImageComma(g, 6, menu.GetMenuPrice(), x - 9, y, 0, 1, 4);
                        }
                        else if (frame_ < anime_strenFinish[3])
                        {
                            int price = GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, menu.GetMenuPrice(), PlayerData.menu_stren.GetMenuPrice(), true);
                            apdat_.DrawNumImageComma(g, 6, price, x - 9, y, 0, 1, 4);
                        }
                        else
                        {
                            apdat_.DrawNumImageComma(g, 6, PlayerData.menu_stren.GetMenuPrice(), x - 9, y, 0, 1, 4);
                        }
                        apdat_.DrawSeb(g, x - 9, y, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
                    }
                    else if (frame_ < anime_strenFinish[2])
                    {
                        apdat_.DrawMoney_en(g, 6, (long)menu.GetMenuPrice(), x - 9 + 8, y, 0, 0, 4);
                    }
                    else if (frame_ < anime_strenFinish[3])
                    {
                        int price = GameUtil.RateConvert(frame_, anime_strenFinish[2], anime_strenFinish[3] - 10, menu.GetMenuPrice(), PlayerData.menu_stren.GetMenuPrice(), true);
                        apdat_.DrawMoney_en(g, 6, (long)price, x - 9 + 8, y, 0, 0, 4);
                    }
                    else
                    {
                        apdat_.DrawMoney_en(g, 6, (long)PlayerData.menu_stren.GetMenuPrice(), x - 9 + 8, y, 0, 0, 4);
                    }
                    // From anime_strenFinish[0], a signed difference pops up next to each value
                    // around x 163. baseX is overwritten for this, while baseY still holds the
                    // price row's y.
                    if (frame_ >= anime_strenFinish[0])
                    {
                        int width = 0;
                        int popFrames = 12;
                        // Each pop-up follows a hop lasting popFrames = 12 frames. Velocity and
                        // acceleration come from SetVStop and SetAStop, given -5000 over half that
                        // span. Positions are kept in thousandths of a pixel.
                        int velocity = (int)GameUtil.SetVStop(-5000f, popFrames / 2);
                        int accel = (int)GameUtil.SetAStop(-5000f, popFrames / 2);
                        baseX = 163;
                        // popFrame counts frames since anime_strenFinish[0]. Once it reaches 12 it
                        // is pinned to 0, so the pop-up rests at its starting height from then on.
                        // A negative value means the row hasn't started yet, and nothing is drawn.
                        int popFrame = frame_ - anime_strenFinish[0];
                        if (popFrame >= popFrames)
                        {
                            popFrame = 0;
                        }
                        if (popFrame >= 0)
                        {
                            // After t frames the offset is v·t + a·t(t+1)/2, which is the sum of
                            // the per-frame velocities v + a·k for k from 1 to t. It is divided by
                            // 1000 when drawn. At t = 0 the offset is 0, so the resting position
                            // is also the start.
                            int popY = velocity * popFrame + accel * popFrame * (popFrame + 1) / 2;
                            // The width is estimated so the label can be centred on baseX. It is
                            // the font width of the signed number plus 9, less 8 for negatives.
                            // JString.ValueOf includes the minus sign, but what is drawn is the
                            // absolute value next to a separate sprite.
                            width = font.StringWidth(JString.ValueOf(priceDiff)) + 9;
                            if (priceDiff < 0)
                            {
                                width -= 8;
                            }
                            if (Jp())
                            {
                                // A non-negative difference uses colour set 6 with sprite 14. A
                                // negative one uses set 12 with sprite 11 and draws -priceDiff, so
                                // the drawn number is never negative.
                                if (priceDiff >= 0)
                                {
                                    apdat_.DrawNumImage(g, 6, (long)priceDiff, baseX - width / 2 + 10, baseY + popY / 1000, 0, 1);
                                    apdat_.DrawSeb(g, baseX - width / 2, baseY + popY / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                                }
                                else
                                {
                                    apdat_.DrawNumImage(g, 12, (long)(-priceDiff), baseX - width / 2 + 10, baseY + popY / 1000, 0, 1);
                                    apdat_.DrawSeb(g, baseX - width / 2, baseY + popY / 1000, apdat_.resCom_.seb[12], apdat_.resCom_.img[18], 11);
                                }
                            }
                            else
                            {
                                // Outside Japanese the width is 10 plus 8 per character of
                                // shownValue; three characters give 34. shownValue is priceDiff,
                                // divided by TYPE_EXPLAIN2 when sysSave_.ints[14] is 1. The label
                                // is drawn a further 2 pixels right.
                                int shownValue = priceDiff;
                                bool reduced = main.AppData.GetInstance().sysSave_.ints[14] == 1;
                                if (reduced)
                                {
                                    shownValue /= TYPE_EXPLAIN2;
                                }
                                width = 10 + StringEx.Length(JString.ValueOf(shownValue)) * 8;
                                int shift = 2;
                                if (priceDiff >= 0)
                                {
                                    apdat_.DrawMoney_en(g, 6, (long)priceDiff, baseX - width / 2 + 10 + shift, baseY + popY / 1000, 0, 0, 1, false);
                                    apdat_.DrawSeb(g, baseX - width / 2 + shift, baseY + popY / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                                }
                                else
                                {
                                    apdat_.DrawMoney_en(g, 15, (long)(-priceDiff), baseX - width / 2 + 10 + shift, baseY + popY / 1000, 0, 0, 1, false);
                                    apdat_.DrawSeb(g, baseX - width / 2 + shift, baseY + popY / 1000, apdat_.resCom_.seb[15], apdat_.resCom_.img[21], 15);
                                }
                            }
                        }
                        // Taste pops 10 frames after price and charm 20 frames after, at 19 and 38
                        // pixels below the price row. Both use the same hop, pinning and sign
                        // handling as the price.
                        popFrame = frame_ - anime_strenFinish[0] - 10;
                        if (popFrame >= popFrames)
                        {
                            popFrame = 0;
                        }
                        if (popFrame >= 0)
                        {
                            int popY = velocity * popFrame + accel * popFrame * (popFrame + 1) / 2;
                            width = font.StringWidth(JString.ValueOf(tasteDiff)) + 9;
                            if (tasteDiff < 0)
                            {
                                width -= 8;
                            }
                            if (tasteDiff >= 0)
                            {
                                apdat_.DrawNumImage(g, 6, (long)tasteDiff, baseX - width / 2 + 10, baseY + 19 + popY / 1000, 0, 1);
                                apdat_.DrawSeb(g, baseX - width / 2, baseY + 19 + popY / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                            }
                            else
                            {
                                apdat_.DrawNumImage(g, 12, (long)(-tasteDiff), baseX - width / 2 + 10, baseY + 19 + popY / 1000, 0, 1);
                                apdat_.DrawSeb(g, baseX - width / 2, baseY + 19 + popY / 1000, apdat_.resCom_.seb[12], apdat_.resCom_.img[18], 11);
                            }
                        }
                        popFrame = frame_ - anime_strenFinish[0] - 20;
                        if (popFrame >= popFrames)
                        {
                            popFrame = 0;
                        }
                        if (popFrame >= 0)
                        {
                            int popY = velocity * popFrame + accel * popFrame * (popFrame + 1) / 2;
                            width = font.StringWidth(JString.ValueOf(charmDiff)) + 9;
                            if (charmDiff < 0)
                            {
                                width -= 8;
                            }
                            if (charmDiff >= 0)
                            {
                                apdat_.DrawNumImage(g, 6, (long)charmDiff, baseX - width / 2 + 10, baseY + 38 + popY / 1000, 0, 1);
                                apdat_.DrawSeb(g, baseX - width / 2, baseY + 38 + popY / 1000, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                            }
                            else
                            {
                                apdat_.DrawNumImage(g, 12, (long)(-charmDiff), baseX - width / 2 + 10, baseY + 38 + popY / 1000, 0, 1);
                                apdat_.DrawSeb(g, baseX - width / 2, baseY + 38 + popY / 1000, apdat_.resCom_.seb[12], apdat_.resCom_.img[18], 11);
                            }
                        }
                    }
                }
                else if (page_ == 1)
                {
                    // The left box draws the element graph from mdev_graphParam1 and
                    // mdev_graphParam2. It is timed by frame2_ rather than frame_, so its
                    // animation runs on a separate counter.
                    apdat_.DrawBox(g, 14, TYPE_CLERK_LIST, 134, 186);
                    int baseX = -2;
                    int baseY = 11;
                    DrawGraph_menuElement(g, baseX, baseY, PlayerData.mdev_graphParam1, PlayerData.mdev_graphParam2, frame2_);
                    surface.GameView.AddTouch(g, TYPE_CLERK_SKILL_SELECT, 19, 129, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 3, 851968, TouchOption.Create().Margin(TYPE_AREA_START, 30, 30, 30));
                    apdat_.DrawBox(g, 136, TYPE_CLERK_LIST, 227, 186);
                    baseX = 144;
                    baseY = TYPE_CHANGE_NOWSTOREINDEX;
                    // Eight rows, 14 pixels apart, list the strengthened menu's v_param_. For each
                    // index, the number's colour set is 6 when mdev_graphParam2 is higher than
                    // mdev_graphParam1, 14 when they are equal, and 12 when it is lower.
                    int[] v_param_ = PlayerData.menu_stren.v_param_;
                    for (int k = 0; k < 8; k++)
                    {
                        int y = baseY + 14 * k;
                        apdat_.DrawSeb(g, baseX - 2, y, apdat_.resCom_.seb[TYPE_FOODSEARCH_MAIN], apdat_.resCom_.img[TYPE_RECIPE_DICTIONARY], k);
                        g.SetColor(SC_WINDOW_BLACK);
                        int numColor = 0;
                        if (PlayerData.mdev_graphParam2[k] > PlayerData.mdev_graphParam1[k])
                        {
                            numColor = 6;
                        }
                        else if (PlayerData.mdev_graphParam2[k] == PlayerData.mdev_graphParam1[k])
                        {
                            numColor = 14;
                        }
                        else
                        {
                            numColor = 12;
                        }
                        apdat_.DrawNumImage(g, numColor, (long)v_param_[k], baseX + TYPE_MEDAL_GET, y + 1, 0, 4);
                        g.SetColor(Graphics.GetColorOfRGB(225, 222, 255));
                        g.DrawRect((float)(baseX - 6), (float)(y - 1), 85f, 13f);
                    }
                }
                // The bottom 了解 button gets buttomFlag for both of its flags. That flag becomes
                // true only once frame_ reaches anime_strenFinish[6], the same frame the
                // characters start reacting.
                int buttonY = 209;
                bool buttomFlag = false;
                if (frame_ >= anime_strenFinish[6])
                {
                    buttomFlag = true;
                }
                Draw_btmMsg(g, "了解", buttonY - 2, buttomFlag, buttomFlag);
                // Sub-window effects are drawn last, so they cover everything drawn in this window
                // before them.
                apdat_.DrawEffectSubWin(g);
            }
            else if (type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT)
            {
                // heightAdd is 1, so each heightAdd / 2 below is 0 under integer division. Only
                // the window height grows by one pixel.
                int heightAdd = 1;
                // Each page is one food category from Menu.subwin_disp. The title fills LT's <0>
                // and <1> placeholders with page_ + 1 and the page count, joined by a tab.
                apdat_.DrawWindow(g, 217, 160 + heightAdd, 0, LT("食材 <0>/<1>", "" + (page_ + 1) + "\t" + Menu.subwin_disp.Length));
                // The page arrows bounce outward by frame_ % 20 / 5, a step from 0 to 3 that moves
                // on every 5 frames; the left arrow moves left and the right arrow moves right.
                // Their y is 8 + (240 - 161) / 2 + 12 = 8 + 39 + 12 = 59.
                surface.GameView.AddTouch(g, 1, TYPE_STORE_START - frame_ % 20 / 5, 8 + (240 - (160 + heightAdd)) / 2 + 12, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 3, 16);
                surface.GameView.AddTouch(g, 1, 188 + frame_ % 20 / 5, 8 + (240 - (160 + heightAdd)) / 2 + 12, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 0, 18);
                apdat_.DrawBox(g, 20, TYPE_STORE_EXTEND - heightAdd / 2, 221, TYPE_STORE_EXTEND - heightAdd / 2 + 106);
                int x;
                int y = TYPE_STORE_MOVE - heightAdd / 2;
                g.SetColor(SC_WINDOW_BLACK);
                // The category name comes from CATEGORY_F_NAME, indexed by the current page's
                // category id. The total count of entries is drawn to the right in a lighter
                // colour.
                g.DrawString(Menu.CATEGORY_F_NAME[Menu.subwin_categoryId[page_]], 30f, (float)y, 1);
                g.SetColor(Graphics.GetColorOfRGB(203, 172, 127));
                g.DrawString(LT("全 <0>種", (long)Menu.subwin_disp[page_].Size()), 173f, (float)y);
                y = 196 - heightAdd / 2;
                // The food is compared with the menu under development for TYPE_MDEV_FOOD_SELECT,
                // or with the menu in the chosen store slot for TYPE_MENUSTREN_FOODSELECT. If
                // there is no such menu the method returns here, before the list, scroll bar,
                // arrows and notes, leaving only the window and header.
                Menu targetMenu = null;
                if (type_ == TYPE_MDEV_FOOD_SELECT)
                {
                    targetMenu = PlayerData.menuDev_selectMenu;
                }
                else if (type_ == TYPE_MENUSTREN_FOODSELECT)
                {
                    int setMenuId = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
                    if (setMenuId != 99)
                    {
                        targetMenu = apdat_.menu_[setMenuId];
                    }
                }
                if (targetMenu == null)
                {
                    return;
                }
                // subwin_disp holds boxed JInteger food ids for each page. An id of -1 is the
                // 食材を外す row, which gets no compatibility line. select_ must be a valid index on
                // the current page, since ElementAt reads it directly.
                int selectedFoodId = ((JInteger)Menu.subwin_disp[page_].ElementAt(select_)).IntValue();
                if (selectedFoodId != -1)
                {
                    if (Jp())
                    {
                        Food selectedFood = apdat_.food_[selectedFoodId];
                        g.SetColor(SC_WINDOW_BLACK);
                        string s = LT("<0>との相性：", targetMenu.name_);
                        // The compatibility word comes from MATCH_STR and is wrapped in one of
                        // three inline colour tags that DrawString2 renders: one tag for values up
                        // to 1, one for 2, and one for anything higher.
                        if (Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_] <= 1)
                        {
                            s = s + "<co=FF6419>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_]] + "</co>";
                        }
                        else if (Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_] == 2)
                        {
                            s = s + "<co=5C331F>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_]] + "</co>";
                        }
                        else
                        {
                            s = s + "<co=0064FF>" + Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_]] + "</co>";
                        }
                        g.DrawString2(s, 120f, (float)y, 2);
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        int textOffset = 1;
                        Food selectedFood = apdat_.food_[selectedFoodId];
                        g.SetColor(SC_WINDOW_BLACK);
                        string label = LT("<0>との相性：", targetMenu.name_);
                        // The non-Japanese line is measured before it is drawn. The total is the
                        // label's width plus the tagged word's width, minus the width of an empty
                        // tag pair so the markup isn't counted. The label and the word are then
                        // drawn half that total to either side of x 120.
                        int labelWidth = font.StringWidth(label);
                        string text = string.Empty;
                        if (Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_] <= 1)
                        {
                            text = "<co=FF6419>" + LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_]]) + "</co>";
                        }
                        else if (Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_] == 2)
                        {
                            text = "<co=5C331F>" + LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_]]) + "</co>";
                        }
                        else
                        {
                            text = "<co=0064FF>" + LT(Menu.MATCH_STR[Menu.COMPATIBILITY_MENUFOOD[targetMenu.id_][selectedFood.id_]]) + "</co>";
                        }
                        int textWidth = font.StringWidth(text) - font.StringWidth("<co=FF6419></co>");
                        int totalWidth = labelWidth + textWidth;
                        g.DrawString2(label, (float)(120 - totalWidth / 2), (float)(y + textOffset), 1);
                        g.DrawString2(text, (float)(120 + totalWidth / 2), (float)(y + textOffset), 4);
                        BackFontSize(g);
                    }
                }
                x = 30;
                y = TYPE_GET_MONEY - heightAdd / 2;
                // Only six rows are drawn. Items before scrollValue_ are skipped, and the loop
                // stops at the first row past the sixth visible one. Each row sits 16 pixels below
                // the previous, so scrollValue_ 2 puts item 2 at the top.
                for (int i = 0; i < Menu.subwin_disp[page_].Size(); i++)
                {
                    int row = i - scrollValue_;
                    if (row < 0)
                    {
                        continue;
                    }
                    if (row >= 6)
                    {
                        break;
                    }
                    int rowY = y + 16 * row;
                    int foodId = ((JInteger)Menu.subwin_disp[page_].ElementAt(i)).IntValue();
                    if (foodId == -1)
                    {
                        // In the remove row, the selection fill is drawn before the text so the
                        // text stays readable on top of it.
                        if (i == select_)
                        {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect((float)(x + 19), (float)(rowY + 1), 163f, 16f);
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        if (Jp())
                        {
                            g.DrawString("食材を外す", (float)(x + 23), (float)(rowY + 3));
                        }
                        else
                        {
                            PushFontSize(g, 10);
                            g.DrawString("食材を外す", (float)(x + 23), (float)(rowY + 3 + 1));
                            BackFontSize(g);
                        }
                    }
                    else
                    {
                        Food rowFood = apdat_.food_[foodId];
                        // The food icon sits at x. The selection fill starts at x + 19, clear of
                        // the 16-pixel icon, and is drawn before the name so the text stays on
                        // top.
                        g.DrawImage(apdat_.resCom_.img[111], (float)x, (float)rowY, rowFood.icon_ % 15 * 16, rowFood.icon_ / 15 * 16, 16, 16);
                        if (i == select_)
                        {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect((float)(x + 19), (float)(rowY + 1), 163f, 16f);
                        }
                        g.SetColor(SC_WINDOW_BLACK);
                        // Foods with no stock are drawn in gray but stay listed and touchable. The
                        // star rank and the owned count are drawn with the same colour.
                        if (rowFood.haveNum_ <= 0)
                        {
                            g.SetColor(SC_WINDOW_GRAY);
                        }
                        if (Jp())
                        {
                            g.DrawString(rowFood.name_, (float)(x + 23), (float)(rowY + 3));
                        }
                        else
                        {
                            PushFontSize(g, 10);
                            g.DrawString(rowFood.name_, (float)(x + 23), (float)(rowY + 3 + 1));
                            BackFontSize(g);
                        }
                        Draw_star(g, x + 109, rowY + 3, rowFood.star_, 6);
                        g.DrawString(LT("<0>個", (long)rowFood.haveNum_), (float)(x + 178), (float)(rowY + 3), 4);
                        // The new-item mark is drawn last and overlaps the icon's lower-left
                        // corner.
                        if (rowFood.new_)
                        {
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], (float)(x - 4), (float)(rowY + 8));
                        }
                    }
                    // Each visible row registers its own touch area. The id ORs a fixed code with
                    // the item index i, so every row gets a different id, and the margin option
                    // widens the area sideways.
                    surface.GameView.AddTouch(g, 11, x + 19, rowY + 1, 163, 16, 131072 | i, TouchOption.Create(16).Margin(TYPE_CLERK_MANAGER, TYPE_CLERK_MANAGER, 0, 0));
                }
                x = 30;
                y = TYPE_GET_MONEY - heightAdd / 2;
                // The scroll bar is given scrollValue_, a maximum of Size() - 1 and 6 visible
                // rows, which match the list loop above.
                apdat_.DrawVerticalScroll2(g, x + 192, y - 3, 4, 105, scrollValue_, Menu.subwin_disp[page_].Size() - 1, 6);
                x = 120;
                y = TYPE_TVNEWS - heightAdd / 2;
                int arrowSpan = 169;
                // When udArrowCnt is 0, plain rectangles are registered above and below the list.
                // Otherwise arrow sprites are registered with margins. Both versions are placed
                // arrowSpan = 169 pixels apart.
                if (udArrowCnt == 0)
                {
                    TouchOption touchOption = TouchOption.Create();
                    TouchOption touchOption2 = TouchOption.Create();
                    surface.GameView.AddTouch(g, 2, x - 25 - 5, y, TYPE_NEW_DISH_INFO, 30, 1376456, touchOption);
                    surface.GameView.AddTouch(g, 2, x - 25 - 5, y + arrowSpan, TYPE_NEW_DISH_INFO, 30, 1376456, touchOption2);
                }
                else
                {
                    TouchOption touchOption3 = TouchOption.Create();
                    TouchOption touchOption4 = TouchOption.Create();
                    surface.GameView.AddTouch(g, TYPE_CLERK_ALL, x, y + TYPE_MENU_DEVELOP_FINISH, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 0, 17, touchOption3.Margin(TYPE_MDEV_CLERK_SELECT, TYPE_MDEV_CLERK_SELECT, TYPE_LEADER_STUDY, 0));
                    surface.GameView.AddTouch(g, TYPE_CLERK_ALL, x, y + arrowSpan - 20 - 3, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 1, 19, touchOption4.Margin(TYPE_MDEV_CLERK_SELECT, TYPE_MDEV_CLERK_SELECT, -15, 60));
                }
                // The explanation notes follow the selected food. They are skipped for the remove
                // row, which has no food.
                int explainFoodId = ((JInteger)Menu.subwin_disp[page_].ElementAt(select_)).IntValue();
                if (explainFoodId != -1)
                {
                    Food explainFood = apdat_.food_[explainFoodId];
                    DrawEnExplainNotes(g, null, explainFood);
                }
            }
            else if (type_ == TYPE_MDEV_CLERK_SELECT)
            {
                // Chef picker for menu development: a header row of columns, a scrolling list of
                // candidates from subwin_disp[0], and a detail box for the clerk at select_.
                apdat_.DrawWindow(g, 217, 185, 0, "シェフ選択");
                apdat_.DrawBox(g, 20, TYPE_SETLAYOUT, 221, 168);
                apdat_.DrawBox(g, 20, 170, 221, 211);
                int x;
                int y = 60;
                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString("料理人", 54f, (float)y);
                    g.DrawString("回数", 132f, (float)y);
                    g.DrawString("研究", 181f, (float)y);
                }
                else
                {
                    int textOffset = 0;
                    PushFontSize(g, 11);
                    g.DrawString("料理人", 54f, (float)(y + textOffset));
                    g.DrawString("回数", 129f, (float)(y + textOffset));
                    g.DrawString("研究", 172f, (float)(y + textOffset));
                    BackFontSize(g);
                }
                // The detail box at the bottom shows the clerk at select_ in subwin_disp[0], the
                // only page this picker uses. It shows the job name, the job level and two stat
                // bars.
                int selectedClerkId = ((JInteger)Menu.subwin_disp[0].ElementAt(select_)).IntValue();
                ClerkData clerk = apdat_.clerkData_[selectedClerkId];
                y = 187;
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString(clerk.job_.name_, 64f, (float)y);
                int lvOffset = 0;
                // The Simplified Chinese layout moves the Lv label right by UPARROW_ADDH. All
                // other languages keep x 159.
                if (Language.GetLanguageCode() == "zh-CN")
                {
                    lvOffset = UPARROW_ADDH;
                }
                g.DrawString("Lv", (float)(159 + lvOffset), (float)y);
                apdat_.DrawNumImage(g, 3, (long)clerk.job_lv_[clerk.job_.id_], 174, y, 0, 1);
                int[] dispValues = clerk.disp_v;
                // Two stat boxes sit side by side. p % 2 moves the second box right by
                // TYPE_CHINAMAP, and p / 2 is 0 for both, so they share y 202. Labels come from
                // PARAM_STR[2] and [3], and values from disp_v[2] and [3].
                for (int p = 0; p < 2; p++)
                {
                    int boxX = TYPE_CLERK_INFO + p % 2 * TYPE_CHINAMAP;
                    int boxY = 202 + p / 2 * 21;
                    g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                    g.DrawRect((float)boxX, (float)boxY, 91f, 16f);
                    g.SetColor(Graphics.GetColorOfRGB(191, 239, 243));
                    g.FillRect((float)(boxX + 1), (float)(boxY + 1), 40f, 15f);
                    g.SetColor(Graphics.GetColorOfRGB(233, 233, 232));
                    g.DrawLine((float)(boxX + 1 + TYPE_MDEV_CLERK_SELECT), (float)boxY, (float)(boxX + 1 + TYPE_MDEV_CLERK_SELECT), (float)(boxY + 15), 1f);
                    g.SetColor(SC_WINDOW_BLUE);
                    if (Jp())
                    {
                        g.DrawString(ClerkData.PARAM_STR[p + 2], (float)(boxX + 1 + 20), (float)(boxY + 3), 2);
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(ClerkData.PARAM_STR[p + 2], (float)(boxX + 1 + 20), (float)(boxY + 3 + 1), 2);
                        BackFontSize(g);
                    }
                    // Bar widths are scaled onto 0 to TYPE_STORE_START pixels. disp_v[2] is scaled
                    // from the range 0 to 999, and disp_v[3] from the range 3 to 99.
                    int barWidth = 0;
                    if (p == 1)
                    {
                        barWidth = GameUtil.RateConvert(dispValues[3], 3, 99, 0, TYPE_STORE_START, true);
                    }
                    else
                    {
                        barWidth = GameUtil.RateConvert(dispValues[2], 0, 999, 0, TYPE_STORE_START, true);
                    }
                    g.SetColor(Graphics.GetColorOfRGB(133, 214, TYPE_RECIPE_GET));
                    g.FillRect((float)(boxX + TYPE_MENU_SELECT), (float)(boxY + 1), (float)barWidth, 15f);
                    g.SetColor(Graphics.GetColorOfRGB(TYPE_MENU_EXPLAIN, TYPE_TVNEWS, TYPE_TVNEWS));
                    g.DrawString("" + dispValues[p + 2], (float)(boxX + TYPE_JOB_MASTER), (float)(boxY + 3), 2);
                }
                x = 24;
                y = TYPE_CLERK_JOBOFFER;
                // Six rows are visible, 17 pixels apart, starting at scrollValue_. Each row
                // registers a touch area whose id ORs a fixed code with the item index.
                for (int i = 0; i < Menu.subwin_disp[0].Size(); i++)
                {
                    int row = i - scrollValue_;
                    if (row < 0)
                    {
                        continue;
                    }
                    if (row >= 6)
                    {
                        break;
                    }
                    int rowY = y + 17 * row;
                    if (i == select_)
                    {
                        g.SetColor(SC_WINDOW_SELECT);
                        g.FillRect((float)x, (float)rowY, 190f, 16f);
                    }
                    surface.GameView.AddTouch(g, 11, x, rowY, 190, 16, 131072 | i, TouchOption.Create(16).Margin(TYPE_CLERK_MANAGER, TYPE_CLERK_MANAGER, 0, 0));
                    int clerkId = ((JInteger)Menu.subwin_disp[0].ElementAt(i)).IntValue();
                    ClerkData rowClerk = apdat_.clerkData_[clerkId];
                    // The clerk figure is drawn inside a 16 by 16 clip that starts 3 pixels into
                    // the row, so only the part inside the icon cell shows. PopClip restores the
                    // previous clip before the name is drawn.
                    g.ClipRect((float)(x + 3), (float)rowY, 16f, 16f, true);
                    HumanManager.Draw_clerk(g, tempDisp_human, x + 11, rowY + TYPE_CLERK_INFO_FROM_MAIN, rowClerk.id_, 13, 1, rowClerk.jobInfo_, false, rowClerk.job_);
                    g.PopClip();
                    g.SetColor(SC_WINDOW_BLACK);
                    if (Jp())
                    {
                        g.DrawString(rowClerk.name_, (float)(x + 25), (float)(rowY + 2));
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(rowClerk.name_, (float)(x + 25 - 2), (float)(rowY + 2 + 1));
                        BackFontSize(g);
                    }
                    // Per row, the clerk's study_num_ goes in the count column and disp_v[3] in
                    // the study column. These are the same value the right-hand bar uses for the
                    // selected clerk.
                    apdat_.DrawNumImage(g, 6, (long)rowClerk.study_num_, x + 125, rowY + 5, 0, 4);
                    int studyValue = rowClerk.disp_v[3];
                    apdat_.DrawNumImage(g, 3, (long)studyValue, x + 178, rowY + 2, 0, 4);
                }
                g.SetColor(Graphics.GetColorOfRGB(234, 207, 188));
                // Two vertical dividers at x 123 and x 165 separate the name, count and study
                // columns over the list area.
                g.DrawLine(123f, 75f, 123f, 177f, 1f);
                g.DrawLine(165f, 75f, 165f, 177f, 1f);
                x = 24;
                y = TYPE_CLERK_JOBOFFER;
                apdat_.DrawVerticalScroll2(g, x + 198, y - 3, 4, 105, scrollValue_, Menu.subwin_disp[0].Size() - 1, 6);
                x = 120;
                y = TYPE_MENU_DEVELOP_FINISH;
                // The same arrow scheme as the food picker is used here, with arrowSpan = 192. In
                // the rectangle version the lower area is 60 pixels tall and starts 30 pixels
                // higher.
                int arrowSpan = 192;
                if (udArrowCnt == 0)
                {
                    TouchOption touchOption = TouchOption.Create(2);
                    TouchOption touchOption2 = TouchOption.Create(2);
                    surface.GameView.AddTouch(g, 2, x - 25 - 5, y, TYPE_NEW_DISH_INFO, 30, 1376456, touchOption);
                    surface.GameView.AddTouch(g, 2, x - 25 - 5, y + arrowSpan - 30, TYPE_NEW_DISH_INFO, 60, 1376456, touchOption2);
                }
                else
                {
                    TouchOption touchOption3 = TouchOption.Create(2);
                    TouchOption touchOption4 = TouchOption.Create(2);
                    surface.GameView.AddTouch(g, TYPE_CLERK_ALL, x, y + TYPE_MENU_DEVELOP_FINISH, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 0, 17, touchOption3.Margin(TYPE_MDEV_CLERK_SELECT, TYPE_MDEV_CLERK_SELECT, TYPE_LEADER_STUDY, 0));
                    surface.GameView.AddTouch(g, TYPE_CLERK_ALL, x, y + arrowSpan - 23, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 1, 19, touchOption4.Margin(TYPE_MDEV_CLERK_SELECT, TYPE_MDEV_CLERK_SELECT, 15, 60));
                }
            }
            else if (type_ == TYPE_MENU_SET || type_ == TYPE_GUESTOLDER_MENUSELECT)
            {
                // The store's menu-slot grid. page_ 0 moves a cursor over the header and the
                // slots. page_ 1 opens a command popup for the chosen slot. Both pages also run
                // the collection bookkeeping below.
                apdat_.DrawWindow(g, 228, 200, 0, "店内メニュー");
                // isBigMenu is set to true every time this branch draws.
                isBigMenu = true;
                apdat_.DrawBox(g, 9, TYPE_PAYSALARY_LIST, 231, 174);
                apdat_.DrawBox(g, 9, 176, 231, 217);
                int left;
                int top = TYPE_TVNEWS;
                // menuSet_index 99 means the store header row is selected rather than a slot, so
                // the header gets the highlight. Otherwise the header is registered as a touch
                // area, but only on page_ 0.
                if (Menu.menuSet_index == 99)
                {
                    g.SetColor(SC_WINDOW_SELECT);
                    g.FillRect(60f, (float)top, 120f, 16f);
                }
                else if (page_ == 0)
                {
                    surface.GameView.AddTouch(g, 10, TYPE_AREA_START, top, 140, 16, 917603);
                }
                int x;
                int y;
                // Store arrows appear only with two or more stores. Their targets wrap around:
                // with 3 stores and index 0, the left arrow gives (0 - 1 + 3) % 3 = 2, and with
                // index 2 the right arrow gives (2 + 1 + 3) % 3 = 0. The target index is ORed into
                // each arrow's touch id.
                if (p_data.nowStoreNum >= 2 && page_ == 0)
                {
                    int nowStoreNum = p_data.nowStoreNum;
                    surface.GameView.AddTouch(g, TYPE_CLERK_SKILL_SELECT, TYPE_MDEV_MENU_SELECT, TYPE_FOODSEARCH_MAIN, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 3, 1310720 | (Menu.menuSet_storeIndex - 1 + nowStoreNum) % nowStoreNum, TouchOption.Create().Margin(TYPE_AREA_START, 30, 30, 30));
                    surface.GameView.AddTouch(g, TYPE_CLERK_SKILL_SELECT, 199, TYPE_FOODSEARCH_MAIN, apdat_.resCom_.seb[TYPE_CLERK_INFO_FROM_ALL], 0, 1310720 | (Menu.menuSet_storeIndex + 1 + nowStoreNum) % nowStoreNum, TouchOption.Create().Margin(30, TYPE_AREA_START, 30, 30));
                }
                g.SetColor(SC_WINDOW_BLACK);
                if (Jp())
                {
                    g.DrawString(LT("<0>号店", (long)(Menu.menuSet_storeIndex + 1)) + p_data.now_store[Menu.menuSet_storeIndex].name_, 120f, (float)(top + 2), 2);
                }
                else
                {
                    int textOffset = 1;
                    PushFontSize(g, 10);
                    g.DrawString(LT("<0>号店", (long)(Menu.menuSet_storeIndex + 1)) + " " + p_data.now_store[Menu.menuSet_storeIndex].name_, 120f, (float)(top + 2 + textOffset), 2);
                    BackFontSize(g);
                }
                left = 20;
                top = TYPE_NEW_DISH;
                // allList is cleared and refilled with the menus of the non-empty slots on every
                // draw, then published through AllList. It therefore always reflects the store on
                // screen.
                int setCount = p_data.now_store[Menu.menuSet_storeIndex].menu_set.Length;
                int[] menuSet = p_data.now_store[Menu.menuSet_storeIndex].menu_set;
                List<int> menuIds = new List<int>();
                allList.Clear();
                for (int i = 0; i < setCount; i++)
                {
                    if (menuSet[i] != 99)
                    {
                        allList.Add(apdat_.menu_[menuSet[i]]);
                    }
                }
                AllList = allList;
                menuIds.Clear();
                // Slots form a grid three columns wide. For j = 4 the column is 1 and the row is
                // 1, giving x = left + TYPE_JOB_MASTER and y = top + TYPE_CLERK_MANAGER.
                for (int j = 0; j < setCount; j++)
                {
                    x = left + TYPE_JOB_MASTER * (j % 3);
                    y = top + TYPE_CLERK_MANAGER * (j / 3);
                    g.SetColor(Graphics.GetColorOfRGB(236, 211, 206));
                    g.DrawRect((float)x, (float)y, 65f, 27f);
                    if (page_ == 0)
                    {
                        // Touch areas are registered only on page_ 0. An empty slot gets an area
                        // enlarged by 5 pixels on every side; the margins of 10 are split in half.
                        // A filled slot uses a margin option instead.
                        if (menuSet[j] == 99)
                        {
                            int marginW = 10;
                            int marginH = 10;
                            surface.GameView.AddTouch(g, TYPE_CLERK_INFO_FROM_MAIN, x - marginW / 2, y - marginH / 2, TYPE_GET_NEWMENU + marginW, TYPE_CLERK_INFO_FROM_MAIN + marginH, 917504 | j);
                        }
                        else
                        {
                            surface.GameView.AddTouch(g, 10, x, y, TYPE_GET_NEWMENU, TYPE_CLERK_INFO_FROM_MAIN, 917504 | j, TouchOption.Create(16).Margin(10, 10, 0, 0));
                        }
                    }
                    if (menuSet[j] == 99)
                    {
                        g.SetColor(Graphics.GetColorOfRGB(220, 225, 228));
                        g.FillRect((float)(x + 1), (float)(y + 1), 64f, 26f);
                        g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
                        g.DrawString("設定なし", (float)(x + 11), (float)(y + 8));
                    }
                    else
                    {
                        Menu setMenu = apdat_.menu_[menuSet[j]];
                        // menuIds collects the ids of the filled slots in order. It drives the
                        // collection checks below.
                        menuIds.Add(setMenu.id_);
                        // The selected slot's highlight is drawn before its icon, stars and price,
                        // and 1 pixel larger than the cell outline.
                        if (j == Menu.menuSet_index)
                        {
                            g.SetColor(SC_WINDOW_SELECT);
                            g.FillRect((float)x, (float)y, 66f, 28f);
                        }
                        g.DrawImage(apdat_.resCom_.img[112], (float)(x + 7), (float)(y + 1), setMenu.icon_ % 15 * 16, setMenu.icon_ / 15 * 16, 16, 16);
                        Draw_star(g, x + TYPE_CLERK_INFO_FROM_MAIN, y + 3, setMenu.rank_, 6);
                        if (Jp())
                        {
                            apdat_.DrawNumImageComma(g, 14, setMenu.GetMenuPrice(), x + TYPE_PAYSALARY, y + 17, 0, 0, 4);
                            apdat_.DrawSeb(g, x + TYPE_PAYSALARY, y + 17, apdat_.resCom_.seb[14], apdat_.resCom_.img[20], 12);
                        }
                        else
                        {
                            apdat_.DrawMoney_en(g, 14, (long)setMenu.GetMenuPrice(), x + TYPE_PAYSALARY + 8, y + 17, 0, 0, 4);
                        }
                        if (setMenu.new_)
                        {
                            g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], (float)(x + 3), (float)(y + 13));
                        }
                    }
                }
                // Each of these eight checks fires at most once per save. If the menu id is in
                // this store's slots and its save flag is still 0, the flag becomes 1 and canMenu
                // is raised. AnnounceClassicDishesAndRaiseAttract runs whenever canMenu is true,
                // and nothing in this method sets canMenu back to false.
                if (menuIds.IndexOf(TYPE_STORE_POPULAR) != -1 && apdat_.save_.ints[TYPE_MDEV_MENU_SELECT] == 0)
                {
                    apdat_.save_.ints[TYPE_MDEV_MENU_SELECT] = 1;
                    canMenu = true;
                }
                if (menuIds.IndexOf(TYPE_NEWGAME) != -1 && apdat_.save_.ints[TYPE_MDEV_FOOD_SELECT] == 0)
                {
                    apdat_.save_.ints[TYPE_MDEV_FOOD_SELECT] = 1;
                    canMenu = true;
                }
                if (menuIds.IndexOf(TYPE_MENUPROVIDE) != -1 && apdat_.save_.ints[TYPE_MDEV_CLERK_SELECT] == 0)
                {
                    apdat_.save_.ints[TYPE_MDEV_CLERK_SELECT] = 1;
                    canMenu = true;
                }
                if (menuIds.IndexOf(TYPE_MENUPROVIDE_MAIN) != -1 && apdat_.save_.ints[TYPE_MENU_SET] == 0)
                {
                    apdat_.save_.ints[TYPE_MENU_SET] = 1;
                    canMenu = true;
                }
                if (menuIds.IndexOf(TYPE_GET_MONEY) != -1 && apdat_.save_.ints[TYPE_MENU_SELECT] == 0)
                {
                    apdat_.save_.ints[TYPE_MENU_SELECT] = 1;
                    canMenu = true;
                }
                if (menuIds.IndexOf(TYPE_MENU_EXPLAIN) != -1 && apdat_.save_.ints[TYPE_MENUSTREN_FOODSELECT] == 0)
                {
                    apdat_.save_.ints[TYPE_MENUSTREN_FOODSELECT] = 1;
                    canMenu = true;
                }
                if (menuIds.IndexOf(TYPE_FOOD_EXPLAIN) != -1 && apdat_.save_.ints[TYPE_MENUSTREN_UP] == 0)
                {
                    apdat_.save_.ints[TYPE_MENUSTREN_UP] = 1;
                    canMenu = true;
                }
                if (menuIds.IndexOf(TYPE_FOOD_COLLECT) != -1 && apdat_.save_.ints[TYPE_LEADER_STUDY] == 0)
                {
                    apdat_.save_.ints[TYPE_LEADER_STUDY] = 1;
                    canMenu = true;
                }
                if (canMenu)
                {
                    AnnounceClassicDishesAndRaiseAttract();
                }
                // Every collection group below follows one pattern. Each of three menu ids sets
                // its own save flag to 1 when it appears in this store's slots. Flags are never
                // cleared here, so a group can be completed over different stores or visits. While
                // all three flags are 1, CollcetOKIder runs on every draw with the group's two
                // numbers and its three menu ids.
                if (menuIds.IndexOf(TYPE_GUEST_STOREEVA) != -1)
                {
                    apdat_.save_.ints[TYPE_FOODSEARCH_MAIN] = 1;
                }
                if (menuIds.IndexOf(TYPE_CHANGE_NOWSTOREINDEX) != -1)
                {
                    apdat_.save_.ints[TYPE_FOODSEARCH_LIST] = 1;
                }
                if (menuIds.IndexOf(TYPE_RECIPE_DICTIONARY) != -1)
                {
                    apdat_.save_.ints[TYPE_MASKCLERK] = 1;
                }
                if (apdat_.save_.ints[TYPE_FOODSEARCH_MAIN] == 1 && apdat_.save_.ints[TYPE_FOODSEARCH_LIST] == 1 && apdat_.save_.ints[TYPE_MASKCLERK] == 1)
                {
                    CollcetOKIder(240, 20, new int[]
                    {
                        TYPE_GUEST_STOREEVA,
                        TYPE_CHANGE_NOWSTOREINDEX,
                        TYPE_RECIPE_DICTIONARY
                    });
                }
                // In this group and the ones after it, the flag index differs from the menu id it
                // records. One menu id can also feed both a classic-dish flag and a group flag.
                // TYPE_FOOD_EXPLAIN, for example, sets TYPE_MENUSTREN_UP above and TYPE_SETLAYOUT
                // here.
                if (menuIds.IndexOf(TYPE_PAYSALARY_LIST) != -1)
                {
                    apdat_.save_.ints[60] = 1;
                }
                if (menuIds.IndexOf(TYPE_CLERK_LIST) != -1)
                {
                    apdat_.save_.ints[TYPE_GUEST_INFOALL] = 1;
                }
                if (menuIds.IndexOf(TYPE_FOOD_EXPLAIN) != -1)
                {
                    apdat_.save_.ints[TYPE_SETLAYOUT] = 1;
                }
                if (apdat_.save_.ints[60] == 1 && apdat_.save_.ints[TYPE_GUEST_INFOALL] == 1 && apdat_.save_.ints[TYPE_SETLAYOUT] == 1)
                {
                    CollcetOKIder(221, 1, new int[]
                    {
                        TYPE_PAYSALARY_LIST,
                        TYPE_CLERK_LIST,
                        TYPE_FOOD_EXPLAIN
                    });
                }
                if (menuIds.IndexOf(TYPE_MENU_EXPLAIN) != -1)
                {
                    apdat_.save_.ints[TYPE_GET_TABLE] = 1;
                }
                if (menuIds.IndexOf(6) != -1)
                {
                    apdat_.save_.ints[TYPE_GET_GUEST] = 1;
                }
                if (menuIds.IndexOf(TYPE_NEW_DISH_INFO) != -1)
                {
                    apdat_.save_.ints[TYPE_GET_NEWMENU] = 1;
                }
                if (apdat_.save_.ints[TYPE_GET_TABLE] == 1 && apdat_.save_.ints[TYPE_GET_GUEST] == 1 && apdat_.save_.ints[TYPE_GET_NEWMENU] == 1)
                {
                    CollcetOKIder(222, 2, new int[]
                    {
                        TYPE_MENU_EXPLAIN,
                        6,
                        TYPE_NEW_DISH_INFO
                    });
                }
                if (menuIds.IndexOf(10) != -1)
                {
                    apdat_.save_.ints[TYPE_JOB_CHANGE] = 1;
                }
                if (menuIds.IndexOf(TYPE_CLERK_INFO_FROM_MAIN) != -1)
                {
                    apdat_.save_.ints[TYPE_JOB_CHANGE_SETSKILL] = 1;
                }
                if (menuIds.IndexOf(TYPE_MDEV_MENU_SELECT) != -1)
                {
                    apdat_.save_.ints[TYPE_JOB_MASTER] = 1;
                }
                if (apdat_.save_.ints[TYPE_JOB_CHANGE] == 1 && apdat_.save_.ints[TYPE_JOB_CHANGE_SETSKILL] == 1 && apdat_.save_.ints[TYPE_JOB_MASTER] == 1)
                {
                    CollcetOKIder(223, 3, new int[]
                    {
                        10,
                        TYPE_CLERK_INFO_FROM_MAIN,
                        TYPE_MDEV_MENU_SELECT
                    });
                }
                if (menuIds.IndexOf(TYPE_MENU_INFO) != -1)
                {
                    apdat_.save_.ints[TYPE_NEW_DISH] = 1;
                }
                if (menuIds.IndexOf(TYPE_CLERK_INFO_FROM_ALL) != -1)
                {
                    apdat_.save_.ints[TYPE_NEW_DISH_INFO] = 1;
                }
                if (menuIds.IndexOf(TYPE_STORE_EXTEND) != -1)
                {
                    apdat_.save_.ints[TYPE_CLERK_LIST] = 1;
                }
                if (apdat_.save_.ints[TYPE_NEW_DISH] == 1 && apdat_.save_.ints[TYPE_NEW_DISH_INFO] == 1 && apdat_.save_.ints[TYPE_CLERK_LIST] == 1)
                {
                    CollcetOKIder(224, 4, new int[]
                    {
                        TYPE_MENU_INFO,
                        TYPE_CLERK_INFO_FROM_ALL,
                        TYPE_STORE_EXTEND
                    });
                }
                // The 225 group records its three ids in the flags at TYPE_REFORM,
                // TYPE_STORE_NEWOPEN and TYPE_STORE_MOVE. Several later groups use save indices
                // that share their names with menu ids checked elsewhere, so each index has to be
                // read as a flag slot only.
                if (menuIds.IndexOf(TYPE_CLERK_JOBOFFER) != -1)
                {
                    apdat_.save_.ints[TYPE_REFORM] = 1;
                }
                if (menuIds.IndexOf(TYPE_GUESTOLDER_MENUSELECT) != -1)
                {
                    apdat_.save_.ints[TYPE_STORE_NEWOPEN] = 1;
                }
                if (menuIds.IndexOf(TYPE_PUMPKIN) != -1)
                {
                    apdat_.save_.ints[TYPE_STORE_MOVE] = 1;
                }
                if (apdat_.save_.ints[TYPE_REFORM] == 1 && apdat_.save_.ints[TYPE_STORE_NEWOPEN] == 1 && apdat_.save_.ints[TYPE_STORE_MOVE] == 1)
                {
                    CollcetOKIder(225, 5, new int[]
                    {
                        TYPE_CLERK_JOBOFFER,
                        TYPE_GUESTOLDER_MENUSELECT,
                        TYPE_PUMPKIN
                    });
                }
                if (menuIds.IndexOf(TYPE_STORE_NEWOPEN) != -1)
                {
                    apdat_.save_.ints[TYPE_STORE_EXTEND] = 1;
                }
                if (menuIds.IndexOf(TYPE_MENUSTREN_UP) != -1)
                {
                    apdat_.save_.ints[TYPE_MEDAL_INFO] = 1;
                }
                if (menuIds.IndexOf(2) != -1)
                {
                    apdat_.save_.ints[TYPE_MEDAL_GET] = 1;
                }
                if (apdat_.save_.ints[TYPE_STORE_EXTEND] == 1 && apdat_.save_.ints[TYPE_MEDAL_INFO] == 1 && apdat_.save_.ints[TYPE_MEDAL_GET] == 1)
                {
                    CollcetOKIder(226, 6, new int[]
                    {
                        TYPE_STORE_NEWOPEN,
                        TYPE_MENUSTREN_UP,
                        2
                    });
                }
                if (menuIds.IndexOf(TYPE_CLERK_ALL) != -1)
                {
                    apdat_.save_.ints[TYPE_CLERK_JOBOFFER] = 1;
                }
                if (menuIds.IndexOf(TYPE_AREA_INFO) != -1)
                {
                    apdat_.save_.ints[TYPE_GUESTOLDER_MENUSELECT] = 1;
                }
                if (menuIds.IndexOf(TYPE_MENU_SET) != -1)
                {
                    apdat_.save_.ints[TYPE_PUMPKIN] = 1;
                }
                if (apdat_.save_.ints[TYPE_CLERK_JOBOFFER] == 1 && apdat_.save_.ints[TYPE_GUESTOLDER_MENUSELECT] == 1 && apdat_.save_.ints[TYPE_PUMPKIN] == 1)
                {
                    CollcetOKIder(227, 7, new int[]
                    {
                        TYPE_CLERK_ALL,
                        TYPE_AREA_INFO,
                        TYPE_MENU_SET
                    });
                }
                if (menuIds.IndexOf(TYPE_MENUPROVIDE_MAIN) != -1)
                {
                    apdat_.save_.ints[TYPE_RECIPE_GET] = 1;
                }
                if (menuIds.IndexOf(TYPE_GET_MONEY) != -1)
                {
                    apdat_.save_.ints[TYPE_RECIPE_DICTIONARY] = 1;
                }
                if (menuIds.IndexOf(23) != -1)
                {
                    apdat_.save_.ints[TYPE_STORE_REPORT] = 1;
                }
                if (apdat_.save_.ints[TYPE_RECIPE_GET] == 1 && apdat_.save_.ints[TYPE_RECIPE_DICTIONARY] == 1 && apdat_.save_.ints[TYPE_STORE_REPORT] == 1)
                {
                    CollcetOKIder(228, 8, new int[]
                    {
                        TYPE_MENUPROVIDE_MAIN,
                        TYPE_GET_MONEY,
                        23
                    });
                }
                if (menuIds.IndexOf(4) != -1)
                {
                    apdat_.save_.ints[TYPE_STORE_INFO_TOP] = 1;
                }
                if (menuIds.IndexOf(TYPE_MENU_DEVELOP_FINISH) != -1)
                {
                    apdat_.save_.ints[TYPE_GUEST_STOREEVA] = 1;
                }
                if (menuIds.IndexOf(TYPE_MASKCLERK) != -1)
                {
                    apdat_.save_.ints[TYPE_CHANGE_NOWSTOREINDEX] = 1;
                }
                if (apdat_.save_.ints[TYPE_STORE_INFO_TOP] == 1 && apdat_.save_.ints[TYPE_GUEST_STOREEVA] == 1 && apdat_.save_.ints[TYPE_CHANGE_NOWSTOREINDEX] == 1)
                {
                    CollcetOKIder(229, 9, new int[]
                    {
                        4,
                        TYPE_MENU_DEVELOP_FINISH,
                        TYPE_MASKCLERK
                    });
                }
                if (menuIds.IndexOf(TYPE_MEDAL_INFO) != -1)
                {
                    apdat_.save_.ints[TYPE_STORE_POPULAR] = 1;
                }
                if (menuIds.IndexOf(TYPE_RECIPE_GET) != -1)
                {
                    apdat_.save_.ints[TYPE_NEWGAME] = 1;
                }
                if (menuIds.IndexOf(TYPE_MEDAL_GET) != -1)
                {
                    apdat_.save_.ints[TYPE_MENUPROVIDE] = 1;
                }
                if (apdat_.save_.ints[TYPE_STORE_POPULAR] == 1 && apdat_.save_.ints[TYPE_NEWGAME] == 1 && apdat_.save_.ints[TYPE_MENUPROVIDE] == 1)
                {
                    CollcetOKIder(230, 10, new int[]
                    {
                        TYPE_MEDAL_INFO,
                        TYPE_RECIPE_GET,
                        TYPE_MEDAL_GET
                    });
                }
                if (menuIds.IndexOf(TYPE_FOODSEARCH_PLACE) != -1)
                {
                    apdat_.save_.ints[TYPE_MENUPROVIDE_MAIN] = 1;
                }
                if (menuIds.IndexOf(TYPE_GET_NEWMENU) != -1)
                {
                    apdat_.save_.ints[TYPE_GET_MONEY] = 1;
                }
                if (menuIds.IndexOf(TYPE_JOB_MASTER) != -1)
                {
                    apdat_.save_.ints[TYPE_MENU_EXPLAIN] = 1;
                }
                if (apdat_.save_.ints[TYPE_MENUPROVIDE_MAIN] == 1 && apdat_.save_.ints[TYPE_GET_MONEY] == 1 && apdat_.save_.ints[TYPE_MENU_EXPLAIN] == 1)
                {
                    CollcetOKIder(231, 11, new int[]
                    {
                        TYPE_FOODSEARCH_PLACE,
                        TYPE_GET_NEWMENU,
                        TYPE_JOB_MASTER
                    });
                }
                if (menuIds.IndexOf(17) != -1)
                {
                    apdat_.save_.ints[TYPE_FOOD_EXPLAIN] = 1;
                }
                if (menuIds.IndexOf(TYPE_MDEV_CLERK_SELECT) != -1)
                {
                    apdat_.save_.ints[TYPE_FOOD_COLLECT] = 1;
                }
                if (menuIds.IndexOf(TYPE_TVNEWS) != -1)
                {
                    apdat_.save_.ints[TYPE_MENU_OK] = 1;
                }
                if (apdat_.save_.ints[TYPE_FOOD_EXPLAIN] == 1 && apdat_.save_.ints[TYPE_FOOD_COLLECT] == 1 && apdat_.save_.ints[TYPE_MENU_OK] == 1)
                {
                    CollcetOKIder(232, 12, new int[]
                    {
                        17,
                        TYPE_MDEV_CLERK_SELECT,
                        TYPE_TVNEWS
                    });
                }
                if (menuIds.IndexOf(TYPE_CLERK_INFO) != -1)
                {
                    apdat_.save_.ints[TYPE_GIVE] = 1;
                }
                if (menuIds.IndexOf(21) != -1)
                {
                    apdat_.save_.ints[TYPE_REMOVEAD] = 1;
                }
                if (menuIds.IndexOf(TYPE_FOOD_COLLECT) != -1)
                {
                    apdat_.save_.ints[TYPE_CHINAMAP] = 1;
                }
                if (apdat_.save_.ints[TYPE_GIVE] == 1 && apdat_.save_.ints[TYPE_REMOVEAD] == 1 && apdat_.save_.ints[TYPE_CHINAMAP] == 1)
                {
                    CollcetOKIder(233, 13, new int[]
                    {
                        TYPE_CLERK_INFO,
                        21,
                        TYPE_FOOD_COLLECT
                    });
                }
                // From the 234 group on, several flag slots are plain numbers from 99 to 116, used
                // in groups of three. They must stay in step with the sum below.
                if (menuIds.IndexOf(TYPE_CLERK_JOBSELECT) != -1)
                {
                    apdat_.save_.ints[99] = 1;
                }
                if (menuIds.IndexOf(TYPE_CLERK_MANAGER) != -1)
                {
                    apdat_.save_.ints[TYPE_EXPLAIN2] = 1;
                }
                if (menuIds.IndexOf(30) != -1)
                {
                    apdat_.save_.ints[101] = 1;
                }
                if (apdat_.save_.ints[99] == 1 && apdat_.save_.ints[TYPE_EXPLAIN2] == 1 && apdat_.save_.ints[101] == 1)
                {
                    CollcetOKIder(234, 14, new int[]
                    {
                        TYPE_CLERK_JOBSELECT,
                        TYPE_CLERK_MANAGER,
                        30
                    });
                }
                if (menuIds.IndexOf(TYPE_GUEST_INFOALL) != -1)
                {
                    apdat_.save_.ints[102] = 1;
                }
                if (menuIds.IndexOf(TYPE_STORE_REPORT) != -1)
                {
                    apdat_.save_.ints[103] = 1;
                }
                if (menuIds.IndexOf(TYPE_STORE_INFO_TOP) != -1)
                {
                    apdat_.save_.ints[104] = 1;
                }
                if (apdat_.save_.ints[102] == 1 && apdat_.save_.ints[103] == 1 && apdat_.save_.ints[104] == 1)
                {
                    CollcetOKIder(235, 15, new int[]
                    {
                        TYPE_GUEST_INFOALL,
                        TYPE_STORE_REPORT,
                        TYPE_STORE_INFO_TOP
                    });
                }
                if (menuIds.IndexOf(15) != -1)
                {
                    apdat_.save_.ints[105] = 1;
                }
                if (menuIds.IndexOf(13) != -1)
                {
                    apdat_.save_.ints[106] = 1;
                }
                if (menuIds.IndexOf(TYPE_FOODSEARCH_MAIN) != -1)
                {
                    apdat_.save_.ints[107] = 1;
                }
                if (apdat_.save_.ints[105] == 1 && apdat_.save_.ints[106] == 1 && apdat_.save_.ints[107] == 1)
                {
                    CollcetOKIder(236, 16, new int[]
                    {
                        15,
                        13,
                        TYPE_FOODSEARCH_MAIN
                    });
                }
                if (menuIds.IndexOf(TYPE_MENU_SELECT) != -1)
                {
                    apdat_.save_.ints[108] = 1;
                }
                if (menuIds.IndexOf(TYPE_NEW_DISH) != -1)
                {
                    apdat_.save_.ints[109] = 1;
                }
                if (menuIds.IndexOf(8) != -1)
                {
                    apdat_.save_.ints[110] = 1;
                }
                if (apdat_.save_.ints[108] == 1 && apdat_.save_.ints[109] == 1 && apdat_.save_.ints[110] == 1)
                {
                    CollcetOKIder(237, 17, new int[]
                    {
                        TYPE_MENU_SELECT,
                        TYPE_NEW_DISH,
                        8
                    });
                }
                if (menuIds.IndexOf(11) != -1)
                {
                    apdat_.save_.ints[111] = 1;
                }
                if (menuIds.IndexOf(TYPE_GET_GUEST) != -1)
                {
                    apdat_.save_.ints[112] = 1;
                }
                if (menuIds.IndexOf(24) != -1)
                {
                    apdat_.save_.ints[113] = 1;
                }
                if (apdat_.save_.ints[111] == 1 && apdat_.save_.ints[112] == 1 && apdat_.save_.ints[113] == 1)
                {
                    CollcetOKIder(238, 18, new int[]
                    {
                        11,
                        TYPE_GET_GUEST,
                        24
                    });
                }
                if (menuIds.IndexOf(TYPE_JOB_CHANGE_SETSKILL) != -1)
                {
                    apdat_.save_.ints[114] = 1;
                }
                if (menuIds.IndexOf(TYPE_MENU_DEVELOP) != -1)
                {
                    apdat_.save_.ints[115] = 1;
                }
                if (menuIds.IndexOf(TYPE_AREA_INFO_FROM_M) != -1)
                {
                    apdat_.save_.ints[116] = 1;
                }
                if (apdat_.save_.ints[114] == 1 && apdat_.save_.ints[115] == 1 && apdat_.save_.ints[116] == 1)
                {
                    CollcetOKIder(239, 19, new int[]
                    {
                        TYPE_JOB_CHANGE_SETSKILL,
                        TYPE_MENU_DEVELOP,
                        TYPE_AREA_INFO_FROM_M
                    });
                }
                // ints[128] becomes the total of the 60 group flags, which is 20 groups of three.
                // With flags of 0 or 1 this counts how many are set, from 0 to 60. Whenever the
                // total differs from ints[127], ints[126] is set to 1. A new group needs its three
                // flags added here as well.
                apdat_.save_.ints[128] = apdat_.save_.ints[TYPE_FOODSEARCH_MAIN] + apdat_.save_.ints[TYPE_FOODSEARCH_LIST] + apdat_.save_.ints[TYPE_MASKCLERK]
                    + apdat_.save_.ints[60] + apdat_.save_.ints[TYPE_GUEST_INFOALL] + apdat_.save_.ints[TYPE_SETLAYOUT]
                    + apdat_.save_.ints[TYPE_GET_TABLE] + apdat_.save_.ints[TYPE_GET_GUEST] + apdat_.save_.ints[TYPE_GET_NEWMENU]
                    + apdat_.save_.ints[TYPE_JOB_CHANGE] + apdat_.save_.ints[TYPE_JOB_CHANGE_SETSKILL] + apdat_.save_.ints[TYPE_JOB_MASTER]
                    + apdat_.save_.ints[TYPE_NEW_DISH] + apdat_.save_.ints[TYPE_NEW_DISH_INFO] + apdat_.save_.ints[TYPE_CLERK_LIST]
                    + apdat_.save_.ints[TYPE_REFORM] + apdat_.save_.ints[TYPE_STORE_NEWOPEN] + apdat_.save_.ints[TYPE_STORE_MOVE]
                    + apdat_.save_.ints[TYPE_STORE_EXTEND] + apdat_.save_.ints[TYPE_MEDAL_INFO] + apdat_.save_.ints[TYPE_MEDAL_GET]
                    + apdat_.save_.ints[TYPE_CLERK_JOBOFFER] + apdat_.save_.ints[TYPE_GUESTOLDER_MENUSELECT] + apdat_.save_.ints[TYPE_PUMPKIN]
                    + apdat_.save_.ints[TYPE_RECIPE_GET] + apdat_.save_.ints[TYPE_RECIPE_DICTIONARY] + apdat_.save_.ints[TYPE_STORE_REPORT]
                    + apdat_.save_.ints[TYPE_STORE_INFO_TOP] + apdat_.save_.ints[TYPE_GUEST_STOREEVA] + apdat_.save_.ints[TYPE_CHANGE_NOWSTOREINDEX]
                    + apdat_.save_.ints[TYPE_STORE_POPULAR] + apdat_.save_.ints[TYPE_NEWGAME] + apdat_.save_.ints[TYPE_MENUPROVIDE]
                    + apdat_.save_.ints[TYPE_MENUPROVIDE_MAIN] + apdat_.save_.ints[TYPE_GET_MONEY] + apdat_.save_.ints[TYPE_MENU_EXPLAIN]
                    + apdat_.save_.ints[TYPE_FOOD_EXPLAIN] + apdat_.save_.ints[TYPE_FOOD_COLLECT] + apdat_.save_.ints[TYPE_MENU_OK]
                    + apdat_.save_.ints[TYPE_GIVE] + apdat_.save_.ints[TYPE_REMOVEAD] + apdat_.save_.ints[TYPE_CHINAMAP]
                    + apdat_.save_.ints[99] + apdat_.save_.ints[TYPE_EXPLAIN2] + apdat_.save_.ints[101]
                    + apdat_.save_.ints[102] + apdat_.save_.ints[103] + apdat_.save_.ints[104]
                    + apdat_.save_.ints[105] + apdat_.save_.ints[106] + apdat_.save_.ints[107]
                    + apdat_.save_.ints[108] + apdat_.save_.ints[109] + apdat_.save_.ints[110]
                    + apdat_.save_.ints[111] + apdat_.save_.ints[112] + apdat_.save_.ints[113]
                    + apdat_.save_.ints[114] + apdat_.save_.ints[115] + apdat_.save_.ints[116];
                if (apdat_.save_.ints[128] != apdat_.save_.ints[127])
                {
                    apdat_.save_.ints[126] = 1;
                }
                // On page_ 0 the cursor sprite seb[30] points at the header when menuSet_index is
                // 99, and otherwise at the selected slot, using the same three-column grid as
                // above.
                if (page_ == 0)
                {
                    if (Menu.menuSet_index == 99)
                    {
                        x = left + TYPE_NEW_DISH_INFO;
                        y = top - 21;
                        apdat_.resCom_.seb[30].Draw(g, (float)(x + TYPE_JOB_CHANGE + TYPE_CLERK_INFO_FROM_ALL), (float)(y + 11), apdat_.resCom_.img, -1);
                    }
                    else
                    {
                        x = left + TYPE_JOB_MASTER * (Menu.menuSet_index % 3);
                        y = top + TYPE_CLERK_MANAGER * (Menu.menuSet_index / 3);
                        apdat_.resCom_.seb[30].Draw(g, (float)(x + TYPE_JOB_CHANGE), (float)(y + 11), apdat_.resCom_.img, -1);
                    }
                }
                // The bottom panel shows the selected slot's icon, name, and taste and charm
                // grades. It is skipped when the header is selected or the slot is empty.
                if (Menu.menuSet_index != 99)
                {
                    int[] selectedSet = p_data.now_store[Menu.menuSet_storeIndex].menu_set;
                    if (selectedSet[Menu.menuSet_index] != 99)
                    {
                        Menu selectedMenu = apdat_.menu_[selectedSet[Menu.menuSet_index]];
                        left = TYPE_CLERK_INFO;
                        top = 193;
                        g.DrawImage(apdat_.resCom_.img[112], (float)left, (float)top, selectedMenu.icon_ % 15 * 16, selectedMenu.icon_ / 15 * 16, 16, 16);
                        g.SetColor(SC_WINDOW_BLACK);
                        g.DrawString(selectedMenu.name_, (float)(left + 24), (float)(top + 2));
                        g.SetColor(SC_WINDOW_BLUE);
                        if (Jp())
                        {
                            g.DrawString("味", 72f, 211f);
                            g.DrawString("魅力", 153f, 211f);
                        }
                        else
                        {
                            int textOffset = 1;
                            PushFontSize(g, 10);
                            g.DrawString("味", 66f, (float)(211 + textOffset));
                            g.DrawString("魅力", 147f, (float)(211 + textOffset));
                            BackFontSize(g);
                        }
                        int menuPGrade = Menu.GetMenuPGrade(selectedMenu.menu_taste_);
                        apdat_.DrawSeb(g, 110, 223, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], menuPGrade);
                        menuPGrade = Menu.GetMenuPGrade(selectedMenu.menu_charm_);
                        apdat_.DrawSeb(g, 197, 223, apdat_.resCom_.seb[TYPE_MENUSTREN_FOODSELECT], apdat_.resCom_.img[TYPE_PAYSALARY_LIST], menuPGrade);
                    }
                }
                // page_ 1 opens a popup of three commands beside the selected slot. It uses the
                // same grid arithmetic, starting at x 17 and y TYPE_CHINAMAP.
                if (page_ == 1)
                {
                    left = 17 + TYPE_JOB_MASTER * (Menu.menuSet_index % 3);
                    top = TYPE_CHINAMAP + TYPE_CLERK_MANAGER * (Menu.menuSet_index / 3);
                    int width = TYPE_STORE_EXTEND;
                    int height = TYPE_CLERK_INFO;
                    // If the popup's bottom edge, including the graphics origin, would pass VIEW_Y
                    // + VIEW_H, top is moved up by the overflow. For example, an overflow of 5
                    // moves it up 5 pixels so all three rows stay on screen.
                    int overflow = g.GetOriginY() + top + height * 3 - (GameForm.VIEW_Y + GameForm.VIEW_H);
                    if (overflow > 0)
                    {
                        top -= overflow;
                    }
                    x = left;
                    y = top;
                    // The three commands are 強化する, 入れ替え and 能力を見る. Each takes one row of height
                    // TYPE_CLERK_INFO inside the popup's frame.
                    string[] commands = new string[]
                    {
                        "強化する",
                        "入れ替え",
                        "能力を見る"
                    };
                    g.SetColor(Graphics.GetColorOfRGB(122, 104, TYPE_MENU_EXPLAIN));
                    g.DrawRect((float)x, (float)y, (float)width, (float)(height * 3 + 1));
                    for (int i = 0; i < commands.Length; i++)
                    {
                        y = top + height * i;
                        g.SetColor(Graphics.GetColorOfRGB(TYPE_REMOVEAD, TYPE_MENUSTREN_UP, 12));
                        g.DrawRect((float)(x + 1), (float)(y + 1), (float)(width - 2), (float)(height - 1));
                        // The row at select_ gets the brighter fill and the cursor sprite to its
                        // right. select_ here indexes the commands, not the slots.
                        if (i == select_)
                        {
                            g.SetColor(Graphics.GetColorOfRGB(255, TYPE_JOB_CHANGE_SETSKILL, 120));
                        }
                        else
                        {
                            g.SetColor(Graphics.GetColorOfRGB(127, TYPE_FOODSEARCH_PLACE, TYPE_LEADER_STUDY2));
                        }
                        g.FillRect((float)(x + 2), (float)(y + 2), (float)(width - 3), (float)(height - 2));
                        int touchMarginW = TYPE_PUMPKIN;
                        int touchMarginH = TYPE_MDEV_CLERK_SELECT;
                        // Each command's touch area is widened by half of TYPE_PUMPKIN and half of
                        // TYPE_MDEV_CLERK_SELECT on each side. Its id ORs a fixed code with the
                        // command index.
                        surface.GameView.AddTouch(g, TYPE_CLERK_INFO_FROM_MAIN, x + 2 - touchMarginW / 2, y + 2 - touchMarginH / 2, width - 3 + touchMarginW, height - 2 + touchMarginH, 131072 | i);
                        g.SetColor(SC_WINDOW_WHITE);
                        g.DrawString(commands[i], (float)(x + (width / 2 + 1)), (float)(y + (height - 12) / 2 + 1), 2);
                        if (i == select_)
                        {
                            apdat_.resCom_.seb[30].Draw(g, (float)(x + width + 3), (float)(y + height / 2 - 1), apdat_.resCom_.img, -1);
                        }
                    }
                    surface.GameView.AddTouch(4, 22, TouchOption.Create(2));
                }
            }
			else if (type_ == TYPE_LEADER_STUDY)
			{
				// Management-plan overview: one block per store, showing the plan that store is
				// acting on, how long is left, and which store it belongs to.
				apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
				apdat_.DrawBox(g, 9, TYPE_FOODSEARCH_PLACE, 227, 217);
                g.SetColor(SC_WINDOW_BLACK);
                g.DrawString("経営計画を指示", 120f, 53f, 2);
				int left = 20;
				int top = TYPE_REFORM;
				int x;
				int y;
				// Stores that are null are skipped, but their block position is still reserved,
				// because y is computed from i. An acting_leaderInstructId_ of -1 means there is
				// no plan, which shows 設定なし.
				for (int i = 0; i < p_data.now_store.Length; i++)
				{
					Store store = p_data.now_store[i];
					if (store == null)
					{
						continue;
					}
					data.ManagePlan managePlan = null;
					if (store.acting_leaderInstructId_ != -1)
					{
						managePlan = apdat_.mplan_[store.acting_leaderInstructId_];
					}
					x = left;
					y = top + TYPE_TVNEWS * i;
					if (managePlan != null)
					{
						// Plan icons come from a sheet six cells wide with 20-pixel cells. icon_ 8
						// selects the cell at x 40, y 20.
						g.DrawImage(apdat_.resCom_.img[TYPE_GUESTOLDER_MENUSELECT], (float)(x + 14), (float)(y + 14), managePlan.icon_ % 6 * 20, managePlan.icon_ / 6 * 20, 20, 20);
					}
                    g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                    g.DrawLine(12f, (float)(y + TYPE_STORE_START), 225f, (float)(y + TYPE_STORE_START), 1f);
                    g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                    if (managePlan != null)
					{
						g.DrawString(managePlan.name_, (float)(x + 24), (float)(y + TYPE_MENU_INFO), 2);
					}
					else
					{
						g.DrawString("設定なし", (float)(x + 24), (float)(y + TYPE_MENU_INFO), 2);
					}
					if (i == select_)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect((float)(x + TYPE_FOODSEARCH_LIST), (float)y, 143f, 17f);
					}
					if (managePlan != null)
					{
						g.SetColor(SC_WINDOW_BLUE);
						g.DrawString(managePlan.name_, (float)(x + 132), (float)(y + 3), 2);
					}
					else
					{
						g.SetColor(SC_WINDOW_GRAY);
                        g.DrawString("設定なし", (float)(x + 132), (float)(y + 3), 2);
					}
					g.SetColor(SC_WINDOW_BLACK);
					if (managePlan != null)
					{
						g.DrawString("実施中のこり", (float)(x + TYPE_MEDAL_GET), (float)(y + 19));
						// The remaining count is acting_cnt divided by 10800, plus 1. acting_cnt 0
						// and acting_cnt 10799 both show 1, and 10800 shows 2.
						int remaining = managePlan.acting_cnt / 10800 + 1;
						g.DrawString(LT("", (long)remaining), (float)(x + 191), (float)(y + 19), 4);
					}
					g.SetColor(SC_WINDOW_BLACK);
					g.DrawString("担当", (float)(x + TYPE_MEDAL_GET), (float)(y + TYPE_MENU_GRAPH));
					g.DrawString(LT("<0>号店", (long)(i + 1)), (float)(x + 119), (float)(y + TYPE_MENU_GRAPH));
				}
            }
			else if (type_ == TYPE_LEADER_STUDY2)
			{
				// Plan selection list. Up to five plans from ary1 are shown from scrollValue_ on,
				// with their costs, and textLay_ is drawn underneath. An empty ary1 returns right
				// after the boxes.
				apdat_.DrawWindow(g, 228, 200, 0, "経営計画");
				apdat_.DrawBox(g, 9, TYPE_PAYSALARY, 227, 176);
				apdat_.DrawBox(g, 9, 178, 227, 216);
				if (ary1.Size() == 0)
				{
					return;
				}
				int left;
				int top = TYPE_AREA_INFO;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString("内容", 48f, (float)top);
				left = 13;
				top = TYPE_STORE_NEWOPEN;
				int x;
				int y;
				// The loop starts at scrollValue_ and stops after five rows, each 22 pixels tall.
				// A row is highlighted when select_ equals the item's absolute index.
				for (int i = scrollValue_; i < ary1.Size(); i++)
				{
					int row = i - scrollValue_;
					if (row >= 5)
					{
						break;
					}
					data.ManagePlan managePlan = (data.ManagePlan)ary1.ElementAt(i);
					x = left;
					y = top + 22 * row;
					g.DrawImage(apdat_.resCom_.img[TYPE_GUESTOLDER_MENUSELECT], (float)left, (float)y, managePlan.icon_ % 6 * 20, managePlan.icon_ / 6 * 20, 20, 20);
					if (select_ == i)
					{
						g.SetColor(SC_WINDOW_SELECT);
						g.FillRect((float)(left + 20), (float)(y + 2), 191f, 16f);
					}
					surface.GameView.AddTouch(g, 11, left + 20, y + 2, 191, 16, 131072 | i, TouchOption.Create(16).Margin(10, 10, 0, 0));
					PushFontSize(g, 11);
					// Task 12 adds p_data.extendable_num_ to its name through LT's two
					// placeholders. Other tasks show only the name.
					if (managePlan.task_ == 12)
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(LT("<0> <1>回", managePlan.name_ + "\t" + p_data.extendable_num_), (float)(left + 20 + 2), (float)(y + 2 + 2));
					}
					else
					{
						g.SetColor(SC_WINDOW_BLACK);
						g.DrawString(managePlan.name_, (float)(left + 20 + 2), (float)(y + 2 + 2));
					}
					BackFontSize(g);
					PushFontSize(g, 11);
					// The cost is blue when apdat_.save_.lngs[0] covers it and red otherwise.
					// Tasks 11, 12, 2, 3 and 4 compare and show temp_minCost_ followed by 〜. All
					// other tasks use cost_ with no suffix.
					if (managePlan.task_ == 11)
					{
						if (apdat_.save_.lngs[0] >= managePlan.temp_minCost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", (long)managePlan.temp_minCost_) + "〜", (float)(left + 204), (float)(y + 2 + 2), 4);
					}
					else if (managePlan.task_ == 12)
					{
						if (apdat_.save_.lngs[0] >= managePlan.temp_minCost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", (long)managePlan.temp_minCost_) + "〜", (float)(left + 204), (float)(y + 2 + 2), 4);
					}
					else if (managePlan.task_ == 2 || managePlan.task_ == 4 || managePlan.task_ == 3)
					{
						if (apdat_.save_.lngs[0] >= managePlan.temp_minCost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", (long)managePlan.temp_minCost_) + "〜", (float)(left + 204), (float)(y + 2 + 2), 4);
					}
					else
					{
						if (apdat_.save_.lngs[0] >= managePlan.cost_)
						{
							g.SetColor(SC_WINDOW_BLUE);
						}
						else
						{
							g.SetColor(SC_WINDOW_RED);
						}
						g.DrawString(YEN("円", (long)managePlan.cost_), (float)(left + 204), (float)(y + 2 + 2), 4);
					}
					BackFontSize(g);
					if (managePlan.new_)
					{
						g.DrawImage(apdat_.resCom_.img[TYPE_GET_MONEY], (float)(x - 2), (float)(y + 9));
					}
				}
				// The scroll bar is given ary1.Size() - 1 as its maximum and 5 visible rows, which
				// match the loop above.
				apdat_.DrawVerticalScroll2(g, 228, TYPE_JOB_CHANGE_SETSKILL, 4, 121, scrollValue_, ary1.Size() - 1, 5);
				g.SetColor(SC_WINDOW_BLACK);
				// Other languages set textLay_'s anchor to TYPE_MENU_INFO before drawing. The
				// anchor is not set back afterwards.
				if (Jp())
				{
					textLay_.Draw(g, 9f, 190f);
				}
				else
				{
					textLay_.SetAnchor(TYPE_MENU_INFO);
					textLay_.Draw(g, 9f, 190f);
				}
			}
			else if (type_ == TYPE_TABLE_INFO)
			{
				// Table information for the setmath node at setMath_index on the current store's
				// map. It shows the furniture set's picture, rank, popularity for each generation,
				// and its description.
				apdat_.DrawWindow(g, 216, 160, 0, "テーブル情報");
				int x;
				int y;
				apdat_.DrawBox(g, 19, TYPE_STORE_MOVE, 116, 157);
				apdat_.DrawBox(g, 19, 158, 221, 181);
				apdat_.DrawBox(g, 119, TYPE_STORE_MOVE, 221, 157);
				// The boxes are drawn before the null check. When the node has no furniture set,
				// only the empty window remains.
				SetMath setMath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
				data.FurnitureSet furniture_set = setMath.furniture_set;
				if (furniture_set == null)
				{
					return;
				}
				y = TYPE_STORE_NEWOPEN;
				g.SetColor(SC_WINDOW_BLACK);
				g.DrawString(furniture_set.name_, 120f, (float)y, 2);
				y = 196;
				g.SetColor(SC_WINDOW_BLUE);
				g.DrawString("タッチで入れ替えができます", 120f, (float)y, 2);
				x = TYPE_MEDAL_GET;
				y = 101;
				// The picture is clipped to the left box. Its origin moves with setSize_: size 1
				// sits 12 pixels lower, size 2 sits 6 pixels right and 4 lower, size 4 sits 7
				// pixels left and 2 higher, and other sizes use the base point.
				g.ClipRect(22f, 89f, 91f, 62f, true);
				if (furniture_set.setSize_ == 1)
				{
					y += 12;
				}
				else if (furniture_set.setSize_ == 2)
				{
					x += 6;
					y += 4;
				}
				else if (furniture_set.setSize_ == 4)
				{
					x -= 7;
					y -= 2;
				}
				Draw_furnitureSet(g, x, y, furniture_set, setMath);
				g.PopClip();
				x = 25;
				y = 153;
				g.SetColor(SC_WINDOW_BLACK);
				if (Jp())
				{
					g.DrawString("ﾗﾝｸ", (float)x, (float)y);
					Draw_star(g, x + 21, y - 1, furniture_set.rank_, 13);
				}
				else
				{
					PushFontSize(g, 10);
					g.DrawString("ﾗﾝｸ", (float)(x - 2), (float)(y + 1));
					Draw_star(g, x + 21 + 2, y - 1, furniture_set.rank_, 13);
					BackFontSize(g);
				}
                x = 159;
                y = TYPE_FOOD_EXPLAIN;
				g.SetColor(SC_WINDOW_BLUE);
				if (Jp())
				{
					g.DrawString("人気", (float)x, (float)y);
				}
				else
				{
                    g.DrawString("人気", (float)(x + 12), (float)y, 2);
                }
				// Up to three generation rows, 17 pixels apart from y 107. A -1 entry is skipped,
				// and its space stays empty. Each row shows a generation sprite, the name from
				// Generation.NAME, and hearts for popular_ at that generation.
				int[] generationAry = data.FurnitureSet.GetGenerationAry(furniture_set);
				for (int j = 0; j < 3; j++)
				{
					if (generationAry[j] == -1)
					{
						continue;
					}
					int rowY = 107 + 17 * j;
                    g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
                    g.DrawLine(121f, (float)rowY, 218f, (float)rowY, 1f);
                    g.DrawLine(121f, (float)(rowY + 17), 218f, (float)(rowY + 17), 1f);
                    g.DrawLine(180f, (float)rowY, 180f, (float)(rowY + 17 - 1), 1f);
                    apdat_.DrawSeb(g, 124, rowY + 1, apdat_.resCom_.seb[TYPE_GET_TABLE], apdat_.resCom_.img[TYPE_MEDAL_GET], generationAry[j]);
                    g.SetColor(SC_WINDOW_BLACK);
					if (Jp())
					{
                        g.DrawString(data.Generation.NAME[generationAry[j]], 141f, (float)(rowY + 3));
                    }
					else
					{
						PushFontSize(g, 10);
						g.DrawString(data.Generation.NAME[generationAry[j]], 141f, (float)(rowY + 3 + 1));
						BackFontSize(g);
					}
					Draw_heart(g, 183, rowY + 5, furniture_set.popular_[generationAry[j]]);
				}
                g.SetColor(SC_WINDOW_BLACK);
				x = 30;
				y = 176;
				if (Jp())
				{
					g.DrawString(furniture_set.explain_, (float)x, (float)y);
				}
				else
				{
					PushFontSize(g, 11);
					g.DrawString(furniture_set.explain_, (float)x, (float)y);
					BackFontSize(g);
				}
                surface.GameView.AddTouch(2, TouchOption.Create(2));
            }
            else
            {
                // Types not handled here are drawn by _draw2_1 with the same Graphics.
                _draw2_1(g);
            }
        }
    }
}
