/*
 * Draws the body of the sub-window for whichever mode `type_` selects, with one branch per mode.
 * The modes cover collection and reward pages, recipe and food explanations, store and clerk
 * statistics, new-game setup and a timed menu-serving sequence. Each branch reads shared game
 * state from `apdat_` (menus, foods, clerks, save slots and image sheets) and paging state from
 * `p_data` and the form's own fields (`page_`, `select_`, `scrollValue_`, `frame_`). While
 * drawing, each branch also registers touch regions through `surface.GameView.AddTouch`, so the
 * same call defines both what is shown and what can be tapped in that frame. Layouts assume a
 * 240-pixel-wide logical screen centred on x 120, with separate coordinates for Japanese (`Jp()`),
 * en-US, other languages and screens wider than 240.
 */
using data;
using game;
using java.lang;
using java.util;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;

namespace form
{
public partial class SubForm: MyFormBase
{
    /// <summary>
    /// Paints one frame of the current mode; nothing is drawn when `type_` matches no branch, and
    /// the `TYPE_STORE_INFO_TOP` branch can return early after drawing a sub-page. Touch regions
    /// are added during drawing, so a mode that is not drawn in a frame has no tappable areas in
    /// that frame.
    /// </summary>
    private void _draw3(Graphics g)
    {
        // Text widths throughout the method are measured with this font, fetched once at entry
        // before any `PushFontSize` call.
        Font font = g.GetFont();
        // Shows a single collected group: a banner picked by `collectOK` with its title centred
        // over it.
        if (type_ == TYPE_MENU_OK)
        {
            // If `collectOK` is outside 1..20, no case matches, so the title stays empty and
            // `imageIndex` stays 0.
            string str = string.Empty;
            int imageIndex = 0;
            int selectMenuIndex = 0;
            // The window is 222 by 140, and the title passes through `LT` for localisation.
            apdat_.DrawWindow(g, 222, 140, 0, LT("菜系收集"));
            apdat_.DrawBox(g, 12, 160, 228, 172);
            // Adds touch region 2 with a default option; the other modes also register this id, so
            // it is added no matter which page is showing.
            surface.GameView.AddTouch(2, TouchOption.Create(2));

            // Each value from 1 to 20 maps to banner image 208 + 2 * collectOK, for example
            // `collectOK` 5 gives 218 and 20 gives 248, always an even index.
            switch (collectOK)
            {
                case 1:
                    imageIndex = 210;
                    str = "雅丽江南";                   
                    break;
                case 2:
                    imageIndex = 212;
                    str = "麻辣川渝";
                    break;
                case 3:
                    imageIndex = 214;
                    str = "鲜嫩岭南";
                    break;
                case 4:
                    imageIndex = 216;
                    str = "雍华鲁味";
                    break;
                case 5:
                    imageIndex = 218;
                    str = "灵秀潇湘 ";
                    break;
                case 6:
                    imageIndex = 220;
                    str = "清秀苏杭";
                    break;
                case 7:
                    imageIndex = 222;
                    str = "酸辣云贵";
                    break;
                case 8:
                    imageIndex = 224;
                    str = "淡爽八闽 ";
                    break;
                case 9:
                    imageIndex = 226;
                    str = "十足京味 ";
                    break;
                case 10:
                    imageIndex = 228;
                    str = "本色荆楚";
                    break;
                case 11:
                    imageIndex = 230;
                    str = "浓郁徽帮";
                    break;
                case 12:
                    imageIndex = 232;
                    str = "古香秦川";
                    break;
                case 13:
                    imageIndex = 234;
                    str = "咸辣江西 ";
                    break;
                case 14:
                    imageIndex = 236;
                    str = "白山黑水";
                    break;
                case 15:
                    imageIndex = 238;
                    str = "醇厚中原 ";
                    break;
                case 16:
                    imageIndex = 240;
                    str = "清甜魔都";
                    break;
                case 17:
                    imageIndex = 242;
                    str = "浓香西域";
                    break;
                case 18:
                    imageIndex = 244;
                    str = "嫩爽广西 ";
                    break;
                case 19:
                    imageIndex = 246;
                    str = "津津有味";
                    break;
                case 20:
                    imageIndex = 248;
                    str = "咸香三晋";
                    break;
            }

            // Reads the menu at `selectMenuIndex`, which this branch leaves at 0, and passes it to
            // the explanation notes below.
            data.Menu menu = apdat_.menu_[selectMenuIndex];

            // The banner is 212 by 110, drawn at (14, 101) from the sheet's origin, the same
            // position the collection pages use.
            g.DrawImage(apdat_.resHuman_.img[imageIndex], 14f, 101f, 0, 0, 212, 110);
            int dy = 1;
            int y3 = 109;

            // The width includes 18 extra pixels, the same padding used where a 16-pixel icon and
            // a 2-pixel gap precede the text, so the centring matches the icon-and-text titles
            // elsewhere.
            var strWidth = 18 + font.StringWidth(str);
            g.SetColor(224);
            // Centres on 120 and then shifts right by 16 - 7 = 9. For example, a 60-pixel title
            // gives a width of 78 and draws at 120 - 39 + 9 = 90.
            g.DrawString(str, 120 - (strWidth / 2) + 16 - 7, y3 + 2 + dy);
            DrawEnExplainNotes(g, menu, null);
        }
        else if (type_ == TYPE_FOOD_COLLECT)
        {
            // Browses all 20 collection groups. The title is filled with the 1-based current page
            // and the fixed total 20, passed to `LT` as tab-separated values for the `<0>` and
            // `<1>` slots.
            apdat_.DrawWindow(g, 222, 140, 0, LT("菜系收集 <0>/<1>", (p_data.subWindow_recipeSelect_ + 1) + "\t" + 20));
            apdat_.DrawBox(g, 12, 160, 228, 172);
            // Left and right page arrows bob with the frame counter: `frame_ % 20 / 5` steps
            // through 0 to 3. For example, `frame_` 13 gives 2, so the left arrow sits at 183 and
            // the right arrow at 190, moving apart as the value grows.
            surface.GameView.AddTouch(g, 1, 185 - (frame_ % 20 / 5), 188, apdat_.resCom_.seb[1], 3, 16);
            surface.GameView.AddTouch(g, 1, 188 + (frame_ % 20 / 5), 188, apdat_.resCom_.seb[1], 0, 18);
            // Touch id 2 is registered here just as in the single-group page.
            surface.GameView.AddTouch(2, TouchOption.Create(2));
            // On screens wider than 240 the extra button sits 163 pixels in from the right edge at
            // y 30. Otherwise it hugs the right edge at x width - 33, y 20. The image and its
            // touch region share the same rectangle in both layouts.
            if (view_.GetGameWidth() > 240)
            {
                g.DrawImage(apdat_.resHuman_.img[326], view_.GetGameWidth() - 163, 30f, 0, 0, 35, 22);
                // The touch value here is fixed, and the map page uses its own value for the
                // matching button.
                surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 163, 30, 35, 22, 1703936);
            }
            else
            {
                g.DrawImage(apdat_.resHuman_.img[326], view_.GetGameWidth() - 33, 20f, 0, 0, 35, 22);
                surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 33, 20, 35, 22, 1703936);
            }
            
            // Every selection from 0 to 19 sets the title, draws background image 211 + 2 *
            // selection, then draws up to three item badges whose flags live in
            // `apdat_.save_.ints`.
            string str = string.Empty;
            // Badge slots are at x 14, 86 and 158 on the same row as the background; each is drawn
            // only when its save flag equals exactly 1.
            if (p_data.subWindow_recipeSelect_ == 0)
            {
                str = "雅丽江南";
                g.DrawImage(apdat_.resHuman_.img[211], 14f, 101f, 0, 0, 212, 110);
                // Group 0 reads flags 60 to 62 and badge images 269 to 271.
                if (apdat_.save_.ints[60] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[269], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[61] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[270], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[62] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[271], 158f, 101f, 0, 0, 59, 60);
                }
            }
            // From group 1 on, each group's badge images follow the previous group's by 3. For
            // example, group 4 uses images 281 to 283 with flags 69 to 71.
            if (p_data.subWindow_recipeSelect_ == 1)
            {
                str = "麻辣川渝";
                g.DrawImage(apdat_.resHuman_.img[213], 14f, 101f, 0, 0, 212, 110);
                // Group 1 reads flags 35 to 37, separate from the consecutive run that groups 2 to
                // 12 use (63 to 95).
                if (apdat_.save_.ints[35] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[272], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[36] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[273], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[37] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[274], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 2)
            {
                str = "鲜嫩岭南";
                g.DrawImage(apdat_.resHuman_.img[215], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[63] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[275], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[64] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[276], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[65] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[277], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 3)
            {
                str = "雍华鲁味";
                g.DrawImage(apdat_.resHuman_.img[217], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[66] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[278], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[67] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[279], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[68] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[280], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 4)
            {
                str = "灵秀潇湘";
                g.DrawImage(apdat_.resHuman_.img[219], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[69] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[281], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[70] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[282], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[71] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[283], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 5)
            {
                str = "清秀苏杭";
                g.DrawImage(apdat_.resHuman_.img[221], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[72] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[284], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[73] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[285], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[74] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[286], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 6)
            {
                str = "酸辣云贵";
                g.DrawImage(apdat_.resHuman_.img[223], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[75] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[287], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[76] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[288], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[77] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[289], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 7)
            {
                str = "淡爽八闽";
                g.DrawImage(apdat_.resHuman_.img[225], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[78] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[290], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[79] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[291], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[80] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[292], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 8)
            {
                str = "十足京味";
                g.DrawImage(apdat_.resHuman_.img[227], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[81] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[293], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[82] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[294], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[83] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[295], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 9)
            {
                str = "本色荆楚";
                g.DrawImage(apdat_.resHuman_.img[229], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[84] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[296], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[85] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[297], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[86] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[298], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 10)
            {
                str = "浓郁徽帮";
                g.DrawImage(apdat_.resHuman_.img[231], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[87] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[299], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[88] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[300], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[89] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[301], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 11)
            {
                str = "古香秦川";
                g.DrawImage(apdat_.resHuman_.img[233], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[90] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[302], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[91] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[303], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[92] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[304], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 12)
            {
                str = "咸辣江西";
                g.DrawImage(apdat_.resHuman_.img[235], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[93] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[305], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[94] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[306], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[95] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[307], 158f, 101f, 0, 0, 59, 60);
                }
            }
            // Groups 13 to 18 read flags from 99 upward, three per group, ending at 116 for group
            // 18.
            if (p_data.subWindow_recipeSelect_ == 13)
            {
                str = "白山黑水";
                g.DrawImage(apdat_.resHuman_.img[237], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[99] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[308], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[100] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[309], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[101] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[310], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 14)
            {
                str = "醇厚中原";
                g.DrawImage(apdat_.resHuman_.img[239], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[102] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[311], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[103] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[312], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[104] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[313], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 15)
            {
                str = "清甜魔都";
                g.DrawImage(apdat_.resHuman_.img[241], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[105] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[314], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[106] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[315], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[107] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[316], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 16)
            {
                str = "浓香西域";
                g.DrawImage(apdat_.resHuman_.img[243], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[108] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[317], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[109] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[318], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[110] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[319], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 17)
            {
                str = "嫩爽广西";
                g.DrawImage(apdat_.resHuman_.img[245], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[111] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[320], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[112] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[321], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[113] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[322], 158f, 101f, 0, 0, 59, 60);
                }
            }
            if (p_data.subWindow_recipeSelect_ == 18)
            {
                str = "津津有味";
                g.DrawImage(apdat_.resHuman_.img[247], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[114] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[323], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[115] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[324], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[116] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[325], 158f, 101f, 0, 0, 59, 60);
                }
            }

            // The last group uses badge images 266 to 268, below group 0's, and flags 57 to 59.
            if (p_data.subWindow_recipeSelect_ == 19)
            {
                str = "咸香三晋";
                g.DrawImage(apdat_.resHuman_.img[249], 14f, 101f, 0, 0, 212, 110);
                if (apdat_.save_.ints[57] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[266], 14f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[58] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[267], 86f, 101f, 0, 0, 60, 60);
                }
                if (apdat_.save_.ints[59] == 1)
                {
                    g.DrawImage(apdat_.resHuman_.img[268], 158f, 101f, 0, 0, 59, 60);
                }
            }
            
            // The title-centring block below runs after the if-chain, so an out-of-range selection
            // leaves `str` empty and draws no background.
            int dy = 1;
            int y3 = 109;

            // Same padded width as the single-group page, but the title here is shifted right by
            // 14 instead of 9.
            var x = 18 + font.StringWidth(str);
            g.SetColor(224);
            g.DrawString(str, 120 - (x / 2) + 16 - 2, y3 + 2 + dy);

            g.SetColor(35);
            // Both bonus lines sit 102 pixels below the title row and are offset by the title's
            // half-width, so their x positions move with the title length.
            g.DrawString("魅力提升10%", 60 - (x / 2) + 16, y3 + 2 + dy + 102);
            g.SetColor(35);
            g.DrawString("味道提升10%", 150 - (x / 2) + 16, y3 + 2 + dy + 102);
        }
        else if (type_ == TYPE_GIVE)
        {
            // Reward pages: each selection picks a banner and a menu whose icon and name are shown
            // as the title.
            int imageIndex = 0;
            int menuIndex = 0;
            // The page total shown is `save_.ints[17] - 2`.
            apdat_.DrawWindow(g, 222, 140, 0, LT("奖励 <0>/<1>", (p_data.subWindow_recipeSelect_ + 1) + "\t" + (apdat_.save_.ints[17] - 2)));
            apdat_.DrawBox(g, 12, 160, 228, 172);
            surface.GameView.AddTouch(g, 1, 185 - (frame_ % 20 / 5), 188, apdat_.resCom_.seb[1], 3, 16);
            surface.GameView.AddTouch(g, 1, 188 + (frame_ % 20 / 5), 188, apdat_.resCom_.seb[1], 0, 18);
            surface.GameView.AddTouch(2, TouchOption.Create(2));

            // Selections 0 to 7 map to fixed pairs, for example 3 gives banner 254 and menu 14.
            // Any other value keeps banner 0 and menu 0.
            if (p_data.subWindow_recipeSelect_ == 0)
            {
                imageIndex = 250;
                menuIndex = 2;
            }
            else if (p_data.subWindow_recipeSelect_ == 1)
            {
                imageIndex = 252;
                menuIndex = 7;
            }
            else if (p_data.subWindow_recipeSelect_ == 2)
            {
                imageIndex = 253;
                menuIndex = 10;
            }
            else if (p_data.subWindow_recipeSelect_ == 3)
            {
                imageIndex = 254;
                menuIndex = 14;
            }
            else if (p_data.subWindow_recipeSelect_ == 4)
            {
                imageIndex = 255;
                menuIndex = 15;
            }
            else if (p_data.subWindow_recipeSelect_ == 5)
            {
                imageIndex = 256;
                menuIndex = 16;
            }
            else if (p_data.subWindow_recipeSelect_ == 6)
            {
                imageIndex = 257;
                menuIndex = 17;
            }
            else if (p_data.subWindow_recipeSelect_ == 7)
            {
                imageIndex = 258;
                menuIndex = 19;
            }

            data.Menu menu = apdat_.menu_[menuIndex];
            // The banner here is 216 wide at x 12, unlike the 212 at x 14 on the collection pages.
            g.DrawImage(apdat_.resHuman_.img[imageIndex], 12f, 100f, 0, 0, 216, 110);
            int dy = 1;


            // The title is drawn at font size 10 but measured with the entry font; `BackFontSize`
            // below restores the size.
            PushFontSize(g, 10);
            int y3 = 109;
            string message = menu.name_;
            // The title width is the text width plus 18, for the 16-pixel icon and a 2-pixel gap.
            int x = 18 + font.StringWidth(message);
            // Icons come from a sheet 15 cells wide of 16-pixel squares. The source x is (icon_ %
            // 15) * 16 and y is (icon_ / 15) * 16, so icon 17 reads from (32, 16).
            g.DrawImage(apdat_.resCom_.img[112], 120 - (x / 2), y3, (menu.icon_ % 15 * 16), (menu.icon_ / 15 * 16), 16, 16);
            g.SetColor(224);
            // The text starts 18 pixels after the icon's left edge. For example, a width of 78
            // puts the icon at 81 and the text at 99.
            g.DrawString(message, 120 - (x / 2) + 16 + 2, y3 + 2 + dy);
            BackFontSize(g);
        }
        else if (type_ == TYPE_CHINAMAP)
        {
            // Treasure-map pages: a taller 222 by 205 window with one full map image per
            // selection.
            int imageIndex = 0;
            // The page total is `save_.ints[111] + 1`.
            apdat_.DrawWindow(g, 222, 205, 0, LT("美食宝图 <0>/<1>", (p_data.subWindow_recipeSelect_ + 1) + "\t" + (apdat_.save_.ints[111] + 1)));
            // The arrows sit at y 209 here instead of 188, because the window is taller.
            surface.GameView.AddTouch(g, 1, 185 - (frame_ % 20 / 5), 209, apdat_.resCom_.seb[1], 3, 16);
            surface.GameView.AddTouch(g, 1, 188 + (frame_ % 20 / 5), 209, apdat_.resCom_.seb[1], 0, 18);
            surface.GameView.AddTouch(2, TouchOption.Create(2));
            
            // The corner button uses the same wide and narrow split as the collection page, with
            // different offsets and its own touch value.
            if (view_.GetGameWidth() > 240)
            {
                g.DrawImage(apdat_.resHuman_.img[326], view_.GetGameWidth() - 170, 30f, 0, 0, 35, 22);
                surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 170, 30, 35, 22, 1900544);
            }
            else
            {
                g.DrawImage(apdat_.resHuman_.img[326], view_.GetGameWidth() - 30, 0f, 0, 0, 35, 22);
                surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 30, 0, 35, 22, 1900544);
            }
            // Selections 0 to 6 use map image 259 + selection. Other values keep image 0.
            if (p_data.subWindow_recipeSelect_ == 0)
            {
                imageIndex = 259;
            }
            else if (p_data.subWindow_recipeSelect_ == 1)
            {
                imageIndex = 260;
                // Selections 1 to 5 each add a 24-pixel button while their own save flag (118 to
                // 122) is 0. The touch value rises by 65536 per selection, from 1966080 for
                // selection 1.
                if (apdat_.save_.ints[118] == 0)
                {
                    if (view_.GetGameWidth() > 240)
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], view_.GetGameWidth() - 170, 60f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 170, 60, 24, 24, 1966080);
                    }
                    else
                    {
                        // On narrow screens the button moves to the top-left at (8, 0), clear of
                        // the corner button at the right edge.
                        g.DrawImage(apdat_.resHuman_.img[344], 8f, 0f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, 8, 0, 24, 24, 1966080);
                    }
                }
            }
            else if (p_data.subWindow_recipeSelect_ == 2)
            {
                imageIndex = 261;
                if (apdat_.save_.ints[119] == 0)
                {
                    if (view_.GetGameWidth() > 240)
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], view_.GetGameWidth() - 170, 60f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 170, 60, 24, 24, 2031616);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], 8f, 0f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, 8, 0, 24, 24, 2031616);
                    }
                }
            }
            else if (p_data.subWindow_recipeSelect_ == 3)
            {
                imageIndex = 262;
                if (apdat_.save_.ints[120] == 0)
                {
                    if (view_.GetGameWidth() > 240)
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], view_.GetGameWidth() - 170, 60f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 170, 60, 24, 24, 2097152);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], 8f, 0f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, 8, 0, 24, 24, 2097152);
                    }
                }
            }
            else if (p_data.subWindow_recipeSelect_ == 4)
            {
                imageIndex = 263;
                if (apdat_.save_.ints[121] == 0)
                {
                    if (view_.GetGameWidth() > 240)
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], view_.GetGameWidth() - 170, 60f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 170, 60, 24, 24, 2162688);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], 8f, 0f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, 8, 0, 24, 24, 2162688);
                    }
                }
            }
            else if (p_data.subWindow_recipeSelect_ == 5)
            {
                imageIndex = 264;
                if (apdat_.save_.ints[122] == 0)
                {
                    if (view_.GetGameWidth() > 240)
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], view_.GetGameWidth() - 170, 60f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, view_.GetGameWidth() - 170, 60, 24, 24, 2228224);
                    }
                    else
                    {
                        g.DrawImage(apdat_.resHuman_.img[344], 8f, 0f, 0, 0, 24, 24);
                        surface.GameView.AddTouch(g, 4, 8, 0, 24, 24, 2228224);
                    }
                }
            }
            else if (p_data.subWindow_recipeSelect_ == 6)
            {
                imageIndex = 265;
            }
            // The map is drawn last, 224 by 205 at (8, 47), after the optional buttons.
            g.DrawImage(apdat_.resHuman_.img[imageIndex], 8f, 47f, 0, 0, 224, 205);
        }
        else if (type_ == TYPE_RECIPE_DICTIONARY)
        {
            // Recipe pages: one entry of `ary1` per page, with the page total taken from its size.
            apdat_.DrawWindow(g, 222, 140, 0, LT("食谱宝典 <0>/<1>", (p_data.subWindow_recipeSelect_ + 1) + "\t" + ary1.Size()));
            apdat_.DrawBox(g, 12, 160, 228, 172);
            surface.GameView.AddTouch(g, 1, 185 - (frame_ % 20 / 5), 188, apdat_.resCom_.seb[1], 3, 16);
            surface.GameView.AddTouch(g, 1, 188 + (frame_ % 20 / 5), 188, apdat_.resCom_.seb[1], 0, 18);
            surface.GameView.AddTouch(2, TouchOption.Create(2));
            

            // The element is cast to `data.Recipe`; the selection must be below `ary1.Size()`.
            data.Recipe recipe = (data.Recipe)ary1.ElementAt(p_data.subWindow_recipeSelect_);
            // `new_menu_` is the dish the recipe produces and supplies the title, while `menu_` is
            // the base dish listed in the first ingredient row.
            data.Menu menu = apdat_.menu_[recipe.new_menu_];
            data.Menu menu2 = apdat_.menu_[recipe.menu_];
            data.Food food = null;
            data.Food food2 = null;
            // A value of -1 in `foodA_` or `foodB_` means the slot is empty; the null left behind
            // makes the row loop skip that line.
            if (recipe.foodA_ != -1)
            {
                food = apdat_.food_[recipe.foodA_];
            }
            if (recipe.foodB_ != -1)
            {
                food2 = apdat_.food_[recipe.foodB_];
            }

            int dy = 1;
            PushFontSize(g, 10);
            var titleY = 109;
            // The recipe title is built by `LT` around the produced menu's name.
            var message = LT("<0>の作り方", menu.name_);
            var titleWidth = 18 + font.StringWidth(message);
            g.DrawImage(apdat_.resCom_.img[112], 120 - (titleWidth / 2), titleY, (menu.icon_ % 15 * 16), (menu.icon_ / 15 * 16), 16, 16);
            g.SetColor(224);
            g.DrawString(message, 120 - (titleWidth / 2) + 16 + 2, titleY + 2 + dy);
            BackFontSize(g);
            // Recipes flagged `new_` get a marker at y titleY + 3. In Japanese it sits at a fixed
            // x 28; otherwise it is placed 4 pixels left of the centred icon, so it follows the
            // title width.
            if (recipe.new_)
            {
                if (Jp())
                {
                    g.DrawImage(apdat_.resCom_.img[7], 28f, titleY + 3);
                }
                else
                {
                    g.DrawImage(apdat_.resCom_.img[7], 120 - titleWidth / 2 - 4, titleY + 3);
                }
            }

            int x = 14;
            int listY = 109;
            // Row 0 is the base menu, row 1 food A and row 2 food B, each 25 pixels apart starting
            // at y 109. Missing food rows are skipped without moving the rows below.
            for (var row = 0; row < 3; row++)
            {
                int rowY = listY + 25 * row; // food y
                // `continue` here skips only the drawing for this row; `rowY` for later rows comes
                // from the row number, not from a running offset.
                if (row == 1)
                {
                    if (food == null)
                    {
                        continue;
                    }
                }
                else if (row == 2 && food2 == null)
                {
                    continue;
                }

                // Rows after the first get a small connector sprite drawn 10 pixels above the row
                // (rowY + 15 - 25).
                if (row != 0)
                {
                    apdat_.DrawSeb(g, x + 4, rowY + 15 - 25, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 14);
                }

                // `all` decides the colour and the owned/not-owned label: for the menu row it is
                // set when `state_` is non-zero, and for a food row when its computed count is
                // above zero.
                bool all = false;
                if (row == 0)
                {
                    if (menu2.state_ != 0)
                    {
                        all = true;
                    }
                }
                else if (row == 1)
                {
                    // The count is the stored `haveNum_` plus one for each of the two
                    // `PlayerData.menuDev_selectFood` slots holding this food. So a food with 0
                    // stock that sits in slot 0 still counts as held.
                    var foodNum = food.haveNum_;
                    if (PlayerData.menuDev_selectFood[0] != null && PlayerData.menuDev_selectFood[0].id_ == food.id_)
                    {
                        foodNum++;
                    }
                    if (PlayerData.menuDev_selectFood[1] != null && PlayerData.menuDev_selectFood[1].id_ == food.id_)
                    {
                        foodNum++;
                    }
                    if (foodNum > 0)
                    {
                        all = true;
                    }
                }
                else if (row == 2)
                {
                    var foodNum = food2.haveNum_;
                    if (PlayerData.menuDev_selectFood[0] != null && PlayerData.menuDev_selectFood[0].id_ == food2.id_)
                    {
                        foodNum++;
                    }
                    if (PlayerData.menuDev_selectFood[1] != null && PlayerData.menuDev_selectFood[1].id_ == food2.id_)
                    {
                        foodNum++;
                    }
                    if (foodNum > 0)
                    {
                        all = true;
                    }
                }
                // Menu rows use icon sheet 112 and food rows use sheet 111, with the same
                // 15-column cell arithmetic.
                if (row == 0)
                {
                    g.DrawImage(apdat_.resCom_.img[112], x, rowY, (menu2.icon_ % 15 * 16), (menu2.icon_ / 15 * 16), 16, 16);
                }
                else if (row == 1)
                {
                    g.DrawImage(apdat_.resCom_.img[111], x, rowY, (food.icon_ % 15 * 16), (food.icon_ / 15 * 16), 16, 16);
                }
                else if (row == 2)
                {
                    g.DrawImage(apdat_.resCom_.img[111], x, rowY, (food2.icon_ % 15 * 16), (food2.icon_ / 15 * 16), 16, 16);
                }
                // Names are drawn in colour 35 when held and 237 when not.
                if (all)
                {
                    g.SetColor(35);
                }
                else
                {
                    g.SetColor(237);
                }
                // Size 11 is pushed per row and popped at the end of each pass, so rows skipped by
                // `continue` never leave a size pushed.
                PushFontSize(g, 11);
                if (row == 0)
                {
                    g.DrawString(menu2.name_, x + 16 + 2, rowY + 2);
                }
                else if (row == 1)
                {
                    g.DrawString(food.name_, x + 16 + 2, rowY + 2);
                }
                else if (row == 2)
                {
                    g.DrawString(food2.name_, x + 16 + 2, rowY + 2);
                }
                // The owned label and the not-owned label are both drawn at x + 152 with anchor 2,
                // in colours 35 and 38 respectively.
                if (all)
                {
                    g.SetColor(35);
                    g.DrawString("もってる", x + 152, rowY + 2, 2);
                }
                else
                {
                    g.SetColor(38);
                    g.DrawString("もってない", x + 152, rowY + 2, 2);
                }
                BackFontSize(g);
            }
            // Produced dishes are counted as `haveNum_` plus one for every slot in every non-null
            // store's `menu_set` that equals the menu id. Duplicates inside one store each add
            // one.
            int menuNum = menu.haveNum_;
            for (int j = 0; j < p_data.now_store.Length; j++)
            {
                if (p_data.now_store[j] == null)
                {
                    continue;
                }
                for (int k = 0; k < p_data.now_store[j].menu_set.Length; k++)
                {
                    if (p_data.now_store[j].menu_set[k] == menu.id_)
                    {
                        menuNum++;
                    }
                }
            }
            // A positive count shows a localised line carrying the number; zero shows a fixed line
            // in colour 38. Both are centred at (120, 187).
            if (menuNum > 0)
            {
                g.SetColor(35);
                g.DrawString(LT("有了完成菜的数量", (long)menuNum), 120f, 187f, 2);
            }
            else
            {
                g.SetColor(38);
                g.DrawString("完成品を所持していません", 120f, 187f, 2);
            }
            // The explanation notes are given the produced menu, not the base menu.
            DrawEnExplainNotes(g, menu, null);
        }
        else if (type_ == TYPE_STORE_REPORT)
        {
            // Draws only the report view; this mode adds no page arrows or scroll bar of its own.
            Draw_storeReport(g);
        }
        else if (type_ == TYPE_STORE_INFO_TOP)
        {
            // Registers touch id 2 with no option, unlike the other modes, which pass
            // `TouchOption.Create(2)`.
            surface.GameView.AddTouch(2);
            // `point` is the number of sub-views: 4 on page 0 (summary, graph and two report
            // views) and 2 on store pages. `point - 1` is the scroll bar's maximum.
            int point = 4;
            if (page_ != 0)
            {
                point = 2;
            }
            //店舗情報 x/y
            apdat_.DrawWindow(g, 221, 176, 0, LT("店舗情報 <0>/<1>", (page_ + 1) + "\t" + (p_data.nowStoreNum + 1)));
            // The title total is `nowStoreNum + 1`; page 0 is the all-stores summary and page n is
            // store n - 1.
            apdat_.DrawBox(g, 16, 250, 223, 188);
            surface.GameView.AddTouch(g, 1, 185 - (frame_ % 20 / 5), 413, apdat_.resCom_.seb[1], 3, 16);
            surface.GameView.AddTouch(g, 1, 188 + (frame_ % 20 / 5), 413, apdat_.resCom_.seb[1], 0, 18);
            // On a store page, sub-view 0 is the popularity bar for store `page_ - 1`. Each
            // sub-view draws the scroll bar and returns, so the summary below is skipped.
            if (select_ == 0 && page_ != 0)
            {
                Draw_storePopularBar(g, page_ - 1);
                apdat_.DrawVerticalScroll2(g, 224, 130, 4, 122, select_, point - 1, 1);
                return;
            }
            // The income graph gets -1 on page 0 and the store index otherwise.
            if (select_ == 1)
            {
                if (page_ == 0)
                {
                    Draw_storeIncomeGraph(g, -1);
                }
                else
                {
                    Draw_storeIncomeGraph(g, page_ - 1);
                }
                apdat_.DrawVerticalScroll2(g, 224, 130, 4, 122, select_, point - 1, 1);
                return;
            }
            // Sub-views 2 and 3 reach only page 0 in practice, since store pages allow at most
            // `select_` 1; both draw the report.
            if (select_ == 2 || select_ == 3)
            {
                Draw_storeReport(g);
                apdat_.DrawVerticalScroll2(g, 224, 130, 4, 122, select_, point - 1, 1);
                return;
            }
            // Reached only when `select_` is 0 on page 0, or above 3: the all-stores summary.
            int y = 115;
            g.SetColor(224);
            if (Jp())
            {
                g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120f, y, 2);
            }
            else
            {
                PushFontSize(g, 10);
                g.DrawString(LT("<0> 全店舗", apdat_.save_.strs[0]), 120f, y + 1, 2);
                BackFontSize(g);
            }

            // The two clerks at positions `subWin_topClerkId` and `subWin_topClerkId + 1` of
            // `p_data.clerks` flank the header. Both positions must exist in the list, and the
            // boxed integer is cast to `JInteger` to index `clerkData_`.
            data.ClerkData leftClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData rightClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];
            // The clip keeps both clerk sprites inside a 20-pixel strip starting 5 pixels above
            // the header; `PopClip` removes it after both are drawn.
            g.ClipRect(0f, y - 5, 240f, 20f, true);
            if (Jp())
            {
                // Japanese places the clerks at x 42 and 198; other languages use 38 and 204 to
                // make room for longer text. The argument after 13 differs between the two clerks
                // (1 for the left, 2 for the right).
                HumanManager.Draw_clerk(g, 
                    tempDisp_human, 
                    42, 
                    y + 8, 
                    leftClerk.id_, 
                    13, 
                    1, 
                    leftClerk.jobInfo_,
                    false, 
                    leftClerk.job_);
                HumanManager.Draw_clerk(g, 
                    tempDisp_human, 
                    198, 
                    y + 8, 
                    rightClerk.id_, 
                    13, 
                    2, 
                    rightClerk.jobInfo_,
                    false, 
                    rightClerk.job_);
            }
            else
            {
                HumanManager.Draw_clerk(g, tempDisp_human, 38, y + 8, leftClerk.id_, 13, 1, leftClerk.jobInfo_, false, leftClerk.job_);
                HumanManager.Draw_clerk(g, tempDisp_human, 204, y + 8, rightClerk.id_, 13, 2, rightClerk.jobInfo_, false, rightClerk.job_);
            }
            g.PopClip();
            int num = 23;
            y = 160;
            g.SetColor(224);
            // The year counter in `save_.ints[1]` is zero-based, so it is shown plus one.
            g.DrawString(LT("創業 <0>年", (long)(apdat_.save_.ints[1] + 1)), 120f, y, 2);
            y = 107;
            g.SetColor(35);
            g.DrawString("年間最高売上", 23f, y, 1);
            g.SetColor(224);
            // The yearly best income is drawn with anchor 4 at x 215, so the number's position is
            // fixed at that column instead of flowing from the left.
            g.DrawString(YEN("円", p_data.player_yearhighIncome), 215f, y + 18, 4);
            // Six counters from `storeInfoTop_param` fill a two-column grid on three rows (150,
            // 166, 182). Labels sit at 24 and 156 and values at 114 and 216.
            if (Jp())
            {
                y = 150;
                g.SetColor(35);
                g.DrawString("食材発見", 24f, y, 1);
                g.DrawString("計画実行", 156f, y, 2);
                g.SetColor(224);
                g.DrawString(LT("<0>種", (long)p_data.storeInfoTop_param[0]), 114f, y, 4);
                g.DrawString(LT("<0>枚", (long)p_data.storeInfoTop_param[1]), 216f, y, 4);
                y = 166;
                g.SetColor(35);
                g.DrawString("ﾃｰﾌﾞﾙ発見", 24f, y, 1);
                g.DrawString("ﾚｼﾋﾟ", 156f, y, 2);
                g.SetColor(224);
                g.DrawString(LT("<0>種", (long)p_data.storeInfoTop_param[2]), 114f, y, 4);
                g.DrawString(LT("<0>種", (long)p_data.storeInfoTop_param[3]), 216f, y, 4);
                y = 182;
                g.SetColor(35);
                g.DrawString("客層", 24f, y, 1);
                g.DrawString("店員", 156f, y, 2);
                g.SetColor(224);
                g.DrawString(LT("<0>組", (long)p_data.storeInfoTop_param[4]), 114f, y, 4);
                g.DrawString(LT("<0>人", (long)p_data.storeInfoTop_param[5]), 216f, y, 4);
            }
            else
            {
                // Non-Japanese layouts shift every row down by `dy` 1 and pull the right-hand
                // labels left by `dx` 24, and switch them to left alignment.
                int dy = 1;
                int dx = -24;
                y = 150 + dy;
                g.SetColor(35);
                // The first label is set at size 8 for en-US and 10 for other languages, each
                // popped right away. The rest of the grid is then drawn at the size 10 pushed
                // below.
                if (Language.GetLanguageCode() == "en-US")
                {
                    PushFontSize(g, 8);
                    g.DrawString("食材発見", 24f, y + 1, 1);
                    BackFontSize(g);
                }
                else
                {
                    PushFontSize(g, 10);
                    g.DrawString("食材発見", 24f, y + 1, 1);
                    BackFontSize(g);
                }
                
                // This push covers all remaining grid text and is popped at the end of the block.
                PushFontSize(g, 10);
                g.DrawString("計画実行", 156f + dx, y, 1);
                g.SetColor(224);
                g.DrawString(LT("<0>種", (long)p_data.storeInfoTop_param[0]), 114f, y, 4);
                g.DrawString(LT("<0>枚", (long)p_data.storeInfoTop_param[1]), 216f, y, 4);
                y = 166 + dy;
                g.SetColor(35);
                g.DrawString("ﾃｰﾌﾞﾙ発見", 24f, y, 1);
                g.DrawString("ﾚｼﾋﾟ", 156f + dx, y, 1);
                g.SetColor(224);
                g.DrawString(LT("<0>種", (long)p_data.storeInfoTop_param[2]), 114f, y, 4);
                g.DrawString(LT("<0>種", (long)p_data.storeInfoTop_param[3]), 216f, y, 4);
                y = 182 + dy;
                g.SetColor(35);
                g.DrawString("客層", 24f, y, 1);
                g.DrawString("店員", 156f + dx, y, 1);
                g.SetColor(224);
                g.DrawString(LT("<0>組", (long)p_data.storeInfoTop_param[4]), 114f, y, 4);
                g.DrawString(LT("<0>人", (long)p_data.storeInfoTop_param[5]), 216f, y, 4);
                BackFontSize(g);

            }
            // Draws the scroll bar for the summary, with `select_` as its position.
            apdat_.DrawVerticalScroll2(g, 224, 130, 4, 122, select_, point - 1, 1);
        }
        else if (type_ == TYPE_GUEST_STOREEVA)
        {
        }
        else if (type_ == TYPE_CLERK_ALL)
        {
            //全体员工 x/y
            apdat_.DrawWindow(g, 217, 175, 0, LT("店員一覧 <0>/4", (long)(page_ + 1)));
            // Clerk roster: four pages of columns over the same scrolling list of clerks. Headers
            // come from `CLERKALL_TOPNAME[page_]`.
            apdat_.DrawBox(g, 20, 200, 221, 205);
            surface.GameView.AddTouch(g, 1, 185 - (frame_ % 20 / 5), 195, apdat_.resCom_.seb[1], 3, 16);
            surface.GameView.AddTouch(g, 1, 188 + (frame_ % 20 / 5), 195, apdat_.resCom_.seb[1], 0, 18);

            // `number` is a 1-pixel vertical nudge used with the size-10 non-Japanese text, both
            // in the header and in page 0's name column.
            int number = 0; //y
            var y = 42;
            g.SetColor(224);
            // Header x positions are tuned per page and language. Non-en-US languages anchor most
            // headers with 4 at the right-hand end of each column, while Japanese and en-US draw
            // them from the left.
            if (page_ == 0)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[0][0], 60f, y);
                    g.DrawString(CLERKALL_TOPNAME[0][1], 127f, y);
                    g.DrawString(CLERKALL_TOPNAME[0][2], 178f, y);
                }
                else
                {
                    if (Language.GetLanguageCode() == "en-US")
                    {
                        number = 1;
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[0][0], 54f, y + number);
                        g.DrawString(CLERKALL_TOPNAME[0][1], 120f, y + number);
                        g.DrawString(CLERKALL_TOPNAME[0][2], 172f, y + number);
                        BackFontSize(g);
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[0][0], 54f, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[0][1], 156f, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[0][2], 210f, y, 4);
                        BackFontSize(g);
                    }
                }
            }
            else if (page_ == 1)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[1][0], 52f, y);
                    g.DrawString(CLERKALL_TOPNAME[1][1], 96f, y);
                    g.DrawString(CLERKALL_TOPNAME[1][2], 161f, y);
                }
                else
                {
                    if (Language.GetLanguageCode() == "en-US")
                    {
                        number = 1;
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[1][0], 58f, y + number);
                        g.DrawString(CLERKALL_TOPNAME[1][1], 105f, y + number);
                        g.DrawString(CLERKALL_TOPNAME[1][2], 174f, y + number);
                        BackFontSize(g);
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[1][0], 88f, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[1][1], 135f, y, 4);
                        g.DrawString(CLERKALL_TOPNAME[1][2], 209f, y, 4);
                        BackFontSize(g);
                    }
                }
            }
            else if (page_ == 2)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[2][0], 60f, y);
                    g.DrawString(CLERKALL_TOPNAME[2][1], 143f, y);
                }
                else
                {
                    // Page 2 has only two headers, and every non-Japanese language shares the
                    // en-US style here.
                    number = 1;
                    PushFontSize(g, 10);
                    g.DrawString(CLERKALL_TOPNAME[2][0], 60f, y + number);
                    g.DrawString(CLERKALL_TOPNAME[2][1], 143f, y + number);
                    BackFontSize(g);
                }
            }
            else if (page_ == 3)
            {
                if (Jp())
                {
                    g.DrawString(CLERKALL_TOPNAME[3][0], 57f, y);
                    g.DrawString(CLERKALL_TOPNAME[3][1], 91f, y);
                    g.DrawString(CLERKALL_TOPNAME[3][2], 160f, y);
                }
                else
                {
                    if (Language.GetLanguageCode() == "en-US")
                    {
                        number = 1;
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[3][0], 55f, y + number);
                        g.DrawString(CLERKALL_TOPNAME[3][1], 88f, y + number);
                        g.DrawString(CLERKALL_TOPNAME[3][2], 145f, y + number);
                        BackFontSize(g);
                    }
                    else
                    {
                        PushFontSize(g, 10);
                        g.DrawString(CLERKALL_TOPNAME[3][0], 55f, y + number);
                        g.DrawString(CLERKALL_TOPNAME[3][1], 113f, y + number, 2);
                        g.DrawString(CLERKALL_TOPNAME[3][2], 185f, y + number, 4);
                        BackFontSize(g);

                    }

                }
            }
            // The list shows at most 8 rows, 16 pixels tall, starting at y 58 and at index
            // `scrollValue_`.
            int x = 24;
            int y2 = 58;
            for (int k = scrollValue_; k < p_data.clerks.Size(); k++)
            {
                int row = k - scrollValue_;
                // The row index is relative to the scroll position. For example, `scrollValue_` 3
                // and k 10 give row 7 at y 58 + 112 = 170; k 11 would be row 8 and ends the loop.
                if (row >= 8)
                {
                    break;
                }
                int rowY = y2 + 16 * row;
                // `select_` holds an absolute clerk index, so the highlight appears only while
                // that clerk is scrolled into view.
                if (select_ == k)
                {
                    g.SetColor(2);
                    g.FillRect(x, rowY, 190f, 16f);
                }
                // Each row's touch value carries its list index in the low bits. For example, k 3
                // gives 131072 | 3 = 131075.
                surface.GameView.AddTouch(g, 11, x, rowY, 190, 16, 131072 | k);
                data.ClerkData clerkData = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(k)).IntValue()];
                // Each portrait is clipped to a 16 by 16 square at the row's left so that only
                // part of the clerk sprite shows.
                g.ClipRect(x + 3, rowY, 16f, 16f, true);
                HumanManager.Draw_clerk(g, tempDisp_human, x + 11, rowY + 10, clerkData.id_, 13, 1, clerkData.jobInfo_, false, clerkData.job_);
                g.PopClip();
                // `disp_v` holds the per-clerk values shown in the numeric columns: indices 2 and
                // 3 on page 0, 0 and 1 on page 1.
                var dispValues = clerkData.disp_v;
                if (page_ == 0)
                {
                    g.SetColor(224);
                    if (Jp())
                    {
                        g.DrawString(clerkData.name_, x + 25, rowY + 2);
                        apdat_.DrawNumImage(g, 6, (dispValues[2]), x + 121, rowY + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, (dispValues[3]), x + 173, rowY + 4, 0, 4);
                    }
                    else
                    {
                        number = 1;
                        PushFontSize(g, 10);
                        g.DrawString(clerkData.name_, x + 25, rowY + 2 + number);
                        BackFontSize(g);
                        // Non-Japanese text is wider, so numbers shift right by 10 and 8 pixels.
                        apdat_.DrawNumImage(g, 6, (dispValues[2]), x + 121 + 10, rowY + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, (dispValues[3]), x + 173 + 8, rowY + 4, 0, 4);
                    }
                }
                else if (page_ == 1)
                {
                    if (Jp())
                    {
                        apdat_.DrawNumImage(g, 6, (dispValues[0]), x + 24 + 82, rowY + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, dispValues[1], x + 24 + 106, rowY + 4, 0, 4);
                        // In Japanese the salary is drawn with comma grouping and followed by a
                        // currency sprite at the same x 195.
                        apdat_.DrawNumImageComma(g, 6, clerkData.salary_, 195, rowY + 4, 0, 0, 4);               //工资
                        apdat_.DrawSeb(g, 195, rowY + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);          //円
                    }
                    else
                    {
                        apdat_.DrawNumImage(g, 6, (dispValues[0]), x + 24 + 82 + 12, rowY + 4, 0, 4);
                        apdat_.DrawNumImage(g, 6, dispValues[1], x + 24 + 106 + 16, rowY + 4, 0, 4);
                        if (Jp())
                        {
                            apdat_.DrawNumImageComma(g, 6, clerkData.salary_, 197, rowY + 4, 0, 0, 4);
                            apdat_.DrawSeb(g, 197, rowY + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
                        }
                        else
                        {
                            // Non-Japanese layouts use the English money formatter at x 205
                            // instead of the number-plus-sprite pair.
                            apdat_.DrawMoney_en(g, 6,  clerkData.salary_, 205, rowY + 4, 0, 0, 4);
                        }
                    }
                }
                else if (page_ == 2)
                {
                    // Months worked are counted from the low 12 bits of `goWorkMonthNum_`. For
                    // example, a value of 0b101 counts 2.
                    int workMonths = 0;
                    for (int l = 0; l < 12; l++)
                    {
                        if (BitUtil.Check(clerkData.goWorkMonthNum_, 1 << l))
                        {
                            workMonths++;
                        }
                    }
                    apdat_.DrawNumImage(g, 6, (workMonths ), x + 24 + 82, rowY + 4, 0, 4);
                    g.SetColor(224);
                    if (Jp())
                    {
                        g.DrawString("ヵ月", x + 24 + 82, rowY + 3);
                    }
                    else
                    {
                        g.DrawString("ヵ月", x + 24 + 82 + 6, rowY + 3);
                    }
                    if (Jp())
                    {
                        apdat_.DrawNumImageComma(g, 6, clerkData.totalSalary_, 195, rowY + 4, 0, 0, 4);
                        apdat_.DrawSeb(g, 195, rowY + 4, apdat_.resCom_.seb[6], apdat_.resCom_.img[13], 12);
                    }
                    else
                    {
                        apdat_.DrawMoney_en(g, 6, (long)clerkData.totalSalary_, 203, rowY + 4, 0, 0, 4);
                    }
                }
                else if (page_ == 3)
                {
                    // Shows the level for the clerk's current `job_id_`, then `lvUp_num_`.
                    apdat_.DrawNumImage(g, 6, clerkData.job_lv_[clerkData.job_id_], x + 24 + 106, rowY + 4, 0, 4);
                    apdat_.DrawNumImage(g, 6, clerkData.lvUp_num_, x + 24 + 130, rowY + 4, 0, 4);
                    g.SetColor(224);
                    // A `nowStoreIndex` of -1 means no store, shown as a fixed label; otherwise
                    // the 1-based store number is shown.
                    if (clerkData.nowStoreIndex != -1)
                    {
                        g.DrawString(LT("<0>号店", (long)(clerkData.nowStoreIndex + 1)), x + 148, rowY + 3, 2);
                    }
                    else
                    {
                        g.DrawString("控室", x + 148, rowY + 3, 2);
                    }
                }
            }
            // The scroll bar maximum is the last clerk index, with 8 visible rows.
            apdat_.DrawVerticalScroll2(g, 222, 154, 4, 136, scrollValue_, p_data.clerks.Size() - 1, 8);
        }
        else if (type_ == TYPE_STORE_POPULAR)
        {
            // Shows only the popularity bar for `nowStore_index`, with no paging arrows.
            apdat_.DrawWindow(g, 221, 176, 0, "店舗情報");
            apdat_.DrawBox(g, 16, 250, 223, 188);
            Draw_storePopularBar(g, nowStore_index);
            surface.GameView.AddTouch(2, TouchOption.Create(2));
        }
        else if (type_ == TYPE_NEWGAME)
        {
            //新規開店 x/y
            apdat_.DrawWindow(g, 221, 159, 0, "新規開店");
            // New-game setup: a store-name row, a starting-menu row with a three-item preview, and
            // a start button. `select_` 0, 1 and 2 map to those three rows.
            apdat_.DrawBox(g, 18, 60, 226, 103);
            apdat_.DrawBox(g, 18, 105, 226, 179);
            int y = 68;
            g.SetColor(224);
            g.DrawString("開店の準備", 120f, y, 2);
            // The two decorative sprites are clipped to an 18-pixel band at y 70. Outside Japanese
            // they are pushed 18 pixels further apart.
            g.ClipRect(0f, 70f, 240f, 18f, true);
            if (Jp())
            {
                apdat_.DrawSeb(g, 185, y + 23, apdat_.resCom_.seb[16], apdat_.resCom_.img[200], 0);
                apdat_.DrawSeb(g, 113, y + 23, apdat_.resCom_.seb[1], apdat_.resCom_.img[199], 1);
            }
            else
            {
                var xs = 18;
                apdat_.DrawSeb(g, 185 + xs, y + 23, apdat_.resCom_.seb[16], apdat_.resCom_.img[200], 0);
                apdat_.DrawSeb(g, 113 - xs, y + 23, apdat_.resCom_.seb[1], apdat_.resCom_.img[199], 1);
            }
            g.PopClip();
            y = 80;
            // The highlight is narrower in Japanese (90 at x 117) than in other languages (100 at
            // x 112).
            if (select_ == 0)
            {
                g.SetColor(4);
                if (Jp())
                {
                    g.FillRect(117f, y - 2, 90f, 17f);
                }
                else
                {
                    g.FillRect(112f, y - 2, 100f, 17f);
                }
            }
            // The name row's touch rectangle is adjusted by the four values in `DLGSEL_TRECT[0]`,
            // and its value is 131072, for row 0.
            surface.GameView.AddTouch(g, 11, 117 + DLGSEL_TRECT[0][0], y - 2 + DLGSEL_TRECT[0][1], 106 + DLGSEL_TRECT[0][2], 17 + DLGSEL_TRECT[0][3], 131072);
            g.SetColor(35);
            g.DrawString("お店の名前", 28f, y); //商店名
            g.SetColor(224);
            // The store name typed on the title form is drawn centred at x 162.
            g.DrawString(apdat_.frmTitle_.newGameName_, 162f, y, 2);

            y = 122;
            g.SetColor(35);
            if (Jp())
            {
                g.DrawString("最初のﾒﾆｭｰ", 28f, y); //最初菜单
            }
            else
            {
                PushFontSize(g, 11);
                g.DrawString("最初のﾒﾆｭｰ", 28f, y); //最初菜单
                BackFontSize(g);
            }
            // The arrows either side of the menu choice share touch id 18 and use margins that
            // enlarge the tap area beyond the sprite.
            surface.GameView.AddTouch(g, 18, 111, y + 4, apdat_.resCom_.seb[1], 3, 16, TouchOption.Create().Margin(30, 5, 20, 20));
            surface.GameView.AddTouch(g, 18, 212, y + 4, apdat_.resCom_.seb[1], 0, 18, TouchOption.Create().Margin(5, 20, 20, 20));
            if (select_ == 1)
            {
                g.SetColor(4);
                g.FillRect(129f, y - 2, 66f, 17f);
            }
            // Tapping the menu row sends 131073, one above the name row's value.
            surface.GameView.AddTouch(g, 22, 119, y - 2 - 5, 71, 22, 131073);

            g.SetColor(224);
            // `initMenuSelect_` indexes the name table directly, so it must stay within
            // `NEWGAME_BFORM_STR`.
            g.DrawString(NEWGAME_BFORM_STR[p_data.initMenuSelect_], 162f, y, 2);   //new game select

            y = 141;
            int listedNum = 0;
            // Lists the first three menus, in table order, whose `flag_` has bit 1 +
            // initMenuSelect_ set. For example, choice 0 tests value 2 and choice 2 tests value 8.
            for (int xs = 0; xs < apdat_.menu_.Length; xs++)
            {
                if (BitUtil.Check(apdat_.menu_[xs].flag_, 1 << (1 + p_data.initMenuSelect_)))
                {
                    data.Menu menu = apdat_.menu_[xs];
                    int rowY = y + 16 * listedNum;
                    if (Jp())
                    {
                        g.DrawImage(apdat_.resCom_.img[112], 81f, rowY, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                        g.SetColor(35);
                        g.DrawString(menu.name_, 99f, rowY);
                    }
                    else
                    {
                        var xs3 = 12;
                        g.DrawImage(apdat_.resCom_.img[112], 81f - xs3, rowY, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
                        g.SetColor(35);
                        g.DrawString(menu.name_, 99f - xs3, rowY);
                    }
                    listedNum++;
                    // Stops after three matches, so the preview never runs past the box; with
                    // fewer matches, fewer rows are drawn.
                    if (listedNum >= 3)
                    {
                        break;
                    }
                }
            }
            y = 196;
            bool selected = false;
            if (select_ == 2)
            {
                selected = true;
            }
            int buttonY = y - 2;
            string heme = "ゲーム開始"; //ゲームスタート
            // The button width is measured from the current font.
            int w2 = g.GetFont().StringWidth(heme);
            if (selected)
            {
                g.SetColor(4);
                // The highlight is 16 pixels wider than the text and centred on 120.
                g.FillRect(120 - (w2 + 16) / 2, buttonY, w2 + 16, 16f);
            }
            var xz1 = 26;
            var xz2 = 30;
            // The tap area extends 26 pixels wider and 30 taller than the highlight and sends
            // 131074, for row 2.
            surface.GameView.AddTouch(g, 11, 120 - (w2 + 16) / 2 + 6 - xz1 / 2, buttonY - 3 - xz2 / 2, w2 + 16 + xz1, 16 + xz2, 131074);
            g.SetColor(224);
            g.DrawString(heme, 120f, buttonY + 2, 2);

            // Draws a cursor sprite at the right end of whichever row is selected, using that
            // row's y.
            if (select_ == 0)
            {
                y = 80;
                apdat_.resCom_.seb[30].Draw(g, 211f, (float)(y + 6), apdat_.resCom_.img, -1);
            }
            else if (select_ == 1)
            {
                y = 122;
                apdat_.resCom_.seb[30].Draw(g, 200f, (float)(y + 6), apdat_.resCom_.img, -1);
            }
            else if (select_ == 2)
            {
                y = 196;
                apdat_.resCom_.seb[30].Draw(g, 159f, (float)(y + 6), apdat_.resCom_.img, -1);
            }
        }
        else if (type_ == TYPE_MENUPROVIDE_MAIN)
        {
            // Timed serving sequence: the clerk at `clerkData_index` is served the menu at
            // `menu_index`, and everything shown depends on how far `frame_` has advanced.
            data.ClerkData clerkData = apdat_.clerkData_[this.clerkData_index];
            data.Menu menu = apdat_.menu_[this.menu_index];
            //イベント x/y
            apdat_.DrawWindow(g, 222, 169, 0, "イベント");
            apdat_.DrawBox(g, 15, 141, 224, 187);
            int centerX2 = 30;
            int y = 33;
            g.DrawImage(apdat_.resCom_.img[130], 30f, y);
            HumanManager.Draw_clerk(g, tempDisp_human, 120, y + 33, clerkData.id_, 13, 2, clerkData.jobInfo_, false, clerkData.job_);
            int num11 = 120;
            int iconY = (y + 33);
            // The speech balloon is built from two end caps around a middle strip 60 pixels wide,
            // taken from the centre of image 140 (source x 30 - 30 = 0).
            if (frame_ >= anime_menuProvide_fuki[0])
            {
                int balloonWidth = 60;
                y = 81;
                // Between `anime_menuProvide_fuki[0]` and `[1]` the first balloon message shows.
                // From `[2]` on the result message shows; in between there is no balloon.
                if (frame_ < anime_menuProvide_fuki[1])
                {
                    apdat_.DrawSeb(g, 120 - balloonWidth / 2 - 6, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[140], 0);
                    apdat_.DrawSeb(g, 120 + balloonWidth / 2, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[140], 1);
                    g.DrawImage(apdat_.resCom_.img[140], 120 - balloonWidth / 2, y, 30 - balloonWidth / 2, 0, balloonWidth, 21);
                    g.SetColor(224);
                    g.DrawString(LT(data.Menu.MENUPROVIDE_MEM[0]), 120f, y + 3, 2);
                }
                else if (frame_ >= anime_menuProvide_fuki[2])
                {
                    apdat_.DrawSeb(g, 120 - balloonWidth / 2 - 6, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[140], 0);
                    apdat_.DrawSeb(g, 120 + balloonWidth / 2, y, apdat_.resCom_.seb[23], apdat_.resCom_.img[140], 1);
                    g.DrawImage(apdat_.resCom_.img[140], 120 - balloonWidth / 2, y, 30 - balloonWidth / 2, 0, balloonWidth, 21);
                    g.SetColor(224);
                    var index = 1;
                    // The message index comes from the size of the gain in
                    // `MENUPROVIDE_UPPARAM[2]`: 1 when it is 0 or less, 2 for 1 to 4, 3 for 5 or
                    // more.
                    if (data.Menu.MENUPROVIDE_UPPARAM[2] > 0 && data.Menu.MENUPROVIDE_UPPARAM[2] < 5)
                    {
                        index = 2;
                    }
                    else if (data.Menu.MENUPROVIDE_UPPARAM[2] >= 5)
                    {
                        index = 3;
                    }
                    g.DrawString(LT(data.Menu.MENUPROVIDE_MEM[index]), 120f, y + 3, 2);
                }
            }
            // Frames 0 to 9 draw nothing extra, frames 10 to 19 draw the menu icon at a y from
            // `RateConvert`, and frames 20 to 49 play the sprite effect.
            if (frame_ < 10)
            {
                
            }
            else if (frame_ < 20)
            {
                iconY = game.GameUtil.RateConvert(frame_ - 10, 0, 30, 115, 135, true);
                g.DrawImage(apdat_.resCom_.img[112], 112f, iconY - 16, (menu.icon_ % 15 * 16), (menu.icon_ / 15 * 16), 16, 16);
            }
            else if (frame_ < 50)
            {
                // The effect frame is (frame_ - 20) % 12 / 4, cycling 0, 1, 2 with four frames
                // each. For example, frame 33 gives 13 % 12 / 4 = 0.
                apdat_.DrawSeb(g, 120, 127, apdat_.resCom_.seb[90], apdat_.resCom_.img[235], (frame_ - 20) % 12 / 4);
            }
            y = 170;
            g.SetColor(224);
            // Before `anime_menuProvide[0]` the serving line shows; from `[1]` the outcome shows;
            // between them the text area stays empty.
            if (frame_ < anime_menuProvide[0])
            {
                g.DrawString(LT("<0>を", menu.name_), 120f, y - 8, 2);
                g.DrawString("ごちそうしたところ…。", 120f, y + 8, 2);
            }
            else if (frame_ >= anime_menuProvide[1])
            {
                // `MENUPROVIDE_UPPARAM[0]` picks one of these four labels and `[2]` is the amount
                // raised, so `[0]` must be 0 to 3.
                string[] paramNames = new string[] { "EXP", "魅力", "速度", "調理" };
                if (data.Menu.MENUPROVIDE_UPPARAM[2] > 0)
                {
                    if (Jp())
                    {
                        g.DrawString2(LT("<co=0064FF><0></co>が<1>ｱｯﾌﾟしました。", paramNames[data.Menu.MENUPROVIDE_UPPARAM[0]] + "\t" + data.Menu.MENUPROVIDE_UPPARAM[2]), 120f, y, 2);
                    }
                    else
                    {
                        string message = LT("<co=0064FF><0></co>", paramNames[data.Menu.MENUPROVIDE_UPPARAM[0]]);
                        string upMessage = LT("が<0>ｱｯﾌﾟしました。", (long)data.Menu.MENUPROVIDE_UPPARAM[2]);
                        // The colour markup is drawn but not shown, so its width is subtracted to
                        // get the visible name width.
                        int nameWidth = font.StringWidth(message) - font.StringWidth("<co=0064FF></co>");
                        int upWidth = font.StringWidth(upMessage);
                        // Name and gain text are laid out as one line centred on 120 with a
                        // 6-pixel gap. For example, widths 30 and 60 give 96, so the name starts
                        // at 72 and the gain text is anchored at 168.
                        int totalWidth = nameWidth + 6 + upWidth;
                        g.DrawString2(message, 120 - totalWidth / 2, y, 1);
                        g.SetColor(224);
                        g.DrawString2(upMessage, 120 + totalWidth / 2, y, 4);
                    }
                }
                else
                {
                    g.DrawString2("効果はありませんでした…。", 120f, y, 2);
                }
            }
            y = 202;
            bool finished = false;
            // The sequence counts as finished once `frame_` reaches the last entry of
            // `anime_menuProvide`, and only then is the confirm prompt passed true.
            if (frame_ >= anime_menuProvide[anime_menuProvide.Length - 1])
            {
                finished = true;
            }
            Draw_btmMsg(g, "了解", y - 2, finished, finished);
            apdat_.DrawEffectSubWin(g);
        }
        else if (type_ == TYPE_MENU_EXPLAIN || type_ == TYPE_FOOD_EXPLAIN)
        {
            // Explains one menu or one food, chosen by `type_`; `value1_` indexes `menu_` or
            // `food_` accordingly.
            apdat_.DrawWindow(g, 222, 140, 0, "説明");
            apdat_.DrawBox(g, 12, 160, 228, 172);
            int centerX2 = 0;
            int y2 = 0;
            y2 = 115;
            string message;
            // Menus use icon sheet 112 and foods sheet 111, both titled with the centred
            // icon-and-name layout.
            if (type_ == TYPE_MENU_EXPLAIN)
            {
                data.Menu menu = apdat_.menu_[value1_];
                message = menu.name_;
                int titleWidth = 18 + font.StringWidth(message);
                g.DrawImage(apdat_.resCom_.img[112], 120 - (titleWidth / 2), y2, (menu.icon_ % 15 * 16), (menu.icon_ / 15 * 16), 16, 16);
                g.SetColor(224);
                g.DrawString(message, 120 - (titleWidth / 2) + 16 + 2, y2 + 2);
            }
            else
            {
                data.Food food = apdat_.food_[value1_];
                message = food.name_;
                int titleWidth = 18 + font.StringWidth(message);
                g.DrawImage(apdat_.resCom_.img[111], 120 - (titleWidth / 2), y2, (food.icon_ % 15 * 16), (food.icon_ / 15 * 16), 16, 16);
                g.SetColor(224);
                g.DrawString(message, 120 - (titleWidth / 2) + 16 + 2, y2 + 2);
            }
            // The same two-clerk header as the store summary: both list positions must exist.
            data.ClerkData leftClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData rightClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];
            // This clip is 23 pixels tall, three more than in the store summary.
            g.ClipRect(0f, y2 - 5, 240f, 23f, true);
            HumanManager.Draw_clerk(g, tempDisp_human, 38, y2 + 8, leftClerk.id_, 13, 1, leftClerk.jobInfo_, false, leftClerk.job_);
            HumanManager.Draw_clerk(g, tempDisp_human, 204, y2 + 8, rightClerk.id_, 13, 2, rightClerk.jobInfo_, false, rightClerk.job_);
            g.PopClip();
            // The body text is placed from the first two entries of `ENEXPLAIN_POS`, plus 2 and 4
            // pixels.
            centerX2 = ENEXPLAIN_POS[0];
            y2 = ENEXPLAIN_POS[1];
            int num21 = ENEXPLAIN_POS[2];
            int num22 = ENEXPLAIN_POS[3];
            // `textLay_` is drawn as already laid out; this method does not set its content.
            textLay_.Draw(g, centerX2 + 2, y2 + 4);
            Draw_btmMsg(g, "確認", 185, true, true);
        }
        else if (type_ == 99)
        {
            // Numeric type 99 shows the explanation layout with a fixed collection title and no
            // icon.
            apdat_.DrawWindow(g, 222, 140, 0, "説明");
            apdat_.DrawBox(g, 12, 160, 228, 172);
            int textX = 0;
            int y = 0;
            y = 115;
            string message = "菜系收集";
            // The 18-pixel icon padding stays in the width even though no icon is drawn, so the
            // title sits 16 - 9 = 7 pixels right of true centre for an even width.
            int x = 18 + font.StringWidth(message);
            g.SetColor(224);
            g.DrawString(message, 120 - (x / 2) + 16, y + 2);
            data.ClerkData leftClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
            data.ClerkData rightClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];
            g.ClipRect(0f, y - 5, 240f, 23f, true);
            HumanManager.Draw_clerk(g, tempDisp_human, 38, y + 8, leftClerk.id_, 13, 1, leftClerk.jobInfo_, false, leftClerk.job_);
            HumanManager.Draw_clerk(g, tempDisp_human, 204, y + 8, rightClerk.id_, 13, 2, rightClerk.jobInfo_, false, rightClerk.job_);
            g.PopClip();
            textX = ENEXPLAIN_POS[0];
            y = ENEXPLAIN_POS[1];
            int num21 = ENEXPLAIN_POS[2];
            int num22 = ENEXPLAIN_POS[3];
            textLay_.Draw(g, textX + 2, y + 4);
            Draw_btmMsg(g, "確認", 185, true, true);

        }
        else if (type_ == TYPE_EXPLAIN2)
        {
            int textX = 0;
            int y = 0;
            // Wider screens use the standard 140-tall explanation window.
            if (view_.GetGameWidth() > 240)
            {
                apdat_.DrawWindow(g, 222, 140, 0, "説明");
                apdat_.DrawBox(g, 12, 160, 228, 172);
                y = 115;
                string message = "美食宝图";
                int x = 18 + font.StringWidth(message);
                g.SetColor(224);
                g.DrawString(message, 120 - (x / 2) + 16, y + 2);
                data.ClerkData leftClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
                data.ClerkData rightClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];
                g.ClipRect(0f, y - 5, 240f, 23f, true);
                HumanManager.Draw_clerk(g, tempDisp_human, 38, y + 8, leftClerk.id_, 13, 1, leftClerk.jobInfo_, false, leftClerk.job_);
                HumanManager.Draw_clerk(g, tempDisp_human, 204, y + 8, rightClerk.id_, 13, 2, rightClerk.jobInfo_, false, rightClerk.job_);
                g.PopClip();
                textX = ENEXPLAIN_POS[0];
                y = ENEXPLAIN_POS[1];
                int num21 = ENEXPLAIN_POS[2];
                int num22 = ENEXPLAIN_POS[3];
                textLay_.Draw(g, textX + 2, y + 4);
                Draw_btmMsg(g, "確認", 185, true, true);
            }
            else
            {
                // Screens 240 or narrower get a 210-tall window with the title at y 185, and the
                // confirm prompt at 220 instead of 185.
                apdat_.DrawWindow(g, 222, 210, 0, "説明");
                apdat_.DrawBox(g, 12, 230, 228, 207);
                y = 185;
                string message = "美食宝图";
                int x = 18 + font.StringWidth(message);
                g.SetColor(224);
                g.DrawString(message, 120 - (x / 2) + 16, y + 2);
                data.ClerkData leftClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId)).IntValue()];
                data.ClerkData rightClerk = apdat_.clerkData_[((JInteger)p_data.clerks.ElementAt(p_data.subWin_topClerkId + 1)).IntValue()];
                g.ClipRect(0f, y - 5, 240f, 23f, true);
                HumanManager.Draw_clerk(g, tempDisp_human, 38, y + 8, leftClerk.id_, 13, 1, leftClerk.jobInfo_, false, leftClerk.job_);
                HumanManager.Draw_clerk(g, tempDisp_human, 204, y + 8, rightClerk.id_, 13, 2, rightClerk.jobInfo_, false, rightClerk.job_);
                g.PopClip();
                textX = ENEXPLAIN_POS[0];
                y = ENEXPLAIN_POS[1];
                int num21 = ENEXPLAIN_POS[2];
                int num22 = ENEXPLAIN_POS[3];
                // The body text on this layout is shifted up by the value of `TYPE_MENU_GRAPH`.
                textLay_.Draw(g, textX + 2, y + 4 - TYPE_MENU_GRAPH);
                Draw_btmMsg(g, "確認", 220, true, true);
            }
        }

    }
}
}
