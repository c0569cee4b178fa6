/*
 * Drives an in-game debug editor for a store map, with a free-walk control mode beside it. Update
 * reads the arrow and select keys and works in one of two modes. In the object mode they nudge the
 * offsets and depth of the furniture on the selected SetMath. In the human mode they seat up to
 * six placeholder Humans at that table and change their direction, seb, count and option.
 * Proc_regist opens and closes the two adjustment panels, and test_adjustMainMode chooses which
 * open panel takes the arrow keys. Test_adjustObjPos_draw shows the values and also re-seats the
 * placeholder humans on every call, so it must run each frame. A separate control mode moves a
 * spawned Human, makes the camera follow it, and steers two follower Humans.
 */
using java.util;
using kairo.unity.m3d4.util3d;
using kairo.unity.ui;
using kairo.unity.util;
using data;
using java.lang;

namespace game
{
	public class Test
	{
	    /// <summary>
	    /// Both references come from singletons in the constructor; every map, human list and
	    /// furniture lookup below goes through apdat_ using the current store index.
	    /// </summary>
	    private main.AppData apdat_;
        private Canvas canvas_;

	    /// <summary>
	    /// Static 0/1 switch flipped by SELECT2 while in control mode; Draw_controlMode2 draws its
	    /// marker only when it is 1.
	    /// </summary>
	    public static int FLG_CONTROL_DISPPANEL = 0;
		
		/// <summary>
		/// Static scratch values that nothing in this class writes; PrintOut only logs them.
		/// </summary>
		public static int TEST_VALUE1 = 0;
		public static int TEST_VALUE2 = 0;
		public static int TEST_VALUE3 = 0;

		public static int TEST_3KEYSTOP = 0;

		/// <summary>
		/// Chooses how Update_humanSub moves the two followers: 1 makes them trail in a chain, 2
		/// places them in a formation around the leader, and any other value leaves them still.
		/// </summary>
		public static int HUMAN_DISP_MODE = 0;
		
		public Test()
		{
		    apdat_ = main.AppData.GetInstance();
            canvas_ = Canvas.GetInstance();
		}

        public static void PrintOut()
        {
            Log.Info("VALUE1=" + TEST_VALUE1 + ", VALUE2=" + TEST_VALUE2 + ", VALUE3 = " + TEST_VALUE3);
        }

        /// <summary>
        /// Says which open panel takes the arrow keys: 1 is the furniture panel, 2 is the human
        /// panel, 0 is neither. Both panels can be open at once, but only one has focus.
        /// </summary>
        public int test_adjustMainMode = 0;

        // [家具距離設定作業] ------------------------------
        public int test_adjustObjPos_flg = 0;
        /// <summary>
        /// Furniture slot being edited, from 0 to 2. It selects the entry in furnitureset.funiture_
        /// and the pair set_off_[mode*2], set_off_[mode*2+1].
        /// </summary>
        public int test_adjustObjPos_mode = 0;
        /// <summary>
        /// Index into map.setmath_node for the object panel. Update also passes it to Proc_regist
        /// as the candidate when opening either panel, so a new panel targets the last used node (0
        /// at start).
        /// </summary>
        public int test_adjustObjPos_selectIndex = 0;

	    public int test_adjustObjPos_strX = 0;
	    public int test_adjustObjPos_strY = 0;

        public int test_adjustHumanPos_flg = 0;
        /// <summary>
        /// Seat pair being edited, 0 or 1. It maps to set_off_[6 + mode*2] and [7 + mode*2], so the
        /// human offsets use entries 6 to 9.
        /// </summary>
        public int test_adjustHumanPos_mode = 0;
        public int test_adjustHumanPos_selectIndex = 0;

        public int test_adjustHumanPos_strX = 0;
        public int test_adjustHumanPos_strY = 0;

        /// <summary>
        /// Index into Human.SEB_NAME that is applied to the placeholder humans. It is shown by name
        /// in the human panel.
        /// </summary>
        public int test_adjustHumanPos_seb = 0;
        /// <summary>
        /// Facing sent to the seat-1 humans; the other seat gets it shifted by two.
        /// </summary>
        public int test_adjustHumanPos_direct = 0;

        /// <summary>
        /// Runs once per frame. Control mode takes over the whole frame; otherwise the panel switch
        /// keys are handled first, and then each panel that is open and focused edits its values.
        /// </summary>
        public void Update()
	    {
            // While control mode runs, the adjustment panels get no input at all, not even the
            // select keys that open them.
            if (test_control_flg == 1) {
                Update_controlMode();
                return;
            }
            // The select keys are handled before the edits, so a panel opened this frame already
            // takes arrow input in the blocks below.
            Proc_regist(test_adjustObjPos_selectIndex);

	        //--------------------------------------------------------
	        // 家具の位置設定
	        //--------------------------------------------------------
            if (test_adjustObjPos_flg == 1 && test_adjustMainMode == 1) {
                // The SetMath is looked up again each frame from the current store, so changing
                // the store moves the panel to that store's node at the same index.
                Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];

                SetMath setmath = map.setmath_node[test_adjustObjPos_selectIndex];

                data.FurnitureSet furnitureset = setmath.furniture_set;

                data.Furniture furniture;

                // A slot value of -1 means no furniture sits there. The whole object edit is
                // skipped that frame, including the mode row, so an empty slot cannot be stepped
                // out of from here.
                if (furnitureset.funiture_[test_adjustObjPos_mode] != -1) {
                    furniture = apdat_.furniture_[furnitureset.funiture_[test_adjustObjPos_mode]];
                }else{
                    return;
                }

                // Offsets come in x/y pairs per slot. For example, mode 2 edits set_off_[4] and
                // set_off_[5].
                int index = test_adjustObjPos_mode * 2;
                
                // Four cursor rows: 0 is x offset, 1 is y offset, 2 is depth, 3 is slot mode. This
                // matches the text rows Test_adjustObjPos_draw shows at y 40, 55, 70 and 85.
                int number = 4;

                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
                    // Adding number before the modulo keeps the result non-negative: from row 0,
                    // UP gives (0-1+4)%4 = 3, so the cursor wraps to the last row.
                    adh_index1 = ((adh_index1 - 1) + number) % number;
                }

                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
                    adh_index1 = ((adh_index1 + 1) + number) % number;
                }

                if (adh_index1 == 0) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        furnitureset.set_off_[index + 0]--;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        furnitureset.set_off_[index + 0]++;
                    }
                }

                if (adh_index1 == 1) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        furnitureset.set_off_[index + 1]--;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        furnitureset.set_off_[index + 1]++;
                    }
                }

                // Depth is changed on the furniture entry looked up from apdat_.furniture_ by its
                // id, not in the set's offset array.
                if (adh_index1 == 2) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        furniture.depth_revise_--;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        furniture.depth_revise_++;
                    }
                }

                if (adh_index1 == 3) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        // The slot mode cycles through 0, 1 and 2 in both directions; from 0, LEFT
                        // gives (0-1+3)%3 = 2.
                        test_adjustObjPos_mode = ((test_adjustObjPos_mode - 1) + 3) % 3;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        test_adjustObjPos_mode = ((test_adjustObjPos_mode + 1) + 3) % 3;
                    }
                }
            }

	        //--------------------------------------------------------
	        // 人の位置設定
	        //--------------------------------------------------------
            if (test_adjustHumanPos_flg == 1 && test_adjustMainMode == 2) {
                Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];

                SetMath setmath = map.setmath_node[test_adjustHumanPos_selectIndex];

                data.FurnitureSet furnitureset = setmath.furniture_set;

                // Human offsets come after the six furniture values. Mode 0 edits set_off_[6] and
                // [7], and mode 1 edits [8] and [9].
                int index = test_adjustHumanPos_mode * 2 + 6;

                // [画面のスケール情報を使用して、位置補正を行う] -----
                Camera.ConvertAddressAndCellToScreen(apdat_.GetNowStoreIndex(), setmath.data[2], setmath.data[3], setmath.data[4], screen_pos);
                Camera.ConvertScreenToCamera(screen_pos, camera_pos);

                int p1 = SetMath.S_MATH[setmath.data[5]][0];
                int p2 = SetMath.S_MATH[setmath.data[5]][1];

                int pos_x = furnitureset.set_off_[index+0] * (30*p1) / 100  + furnitureset.set_off_[index+1] * (-30*p2) / 100;
                int pos_y = furnitureset.set_off_[index+0] * (15*p1) / 100  + furnitureset.set_off_[index+1] *  (15*p2) / 100;
                // Eight cursor rows, in the panel's display order: 0 x, 1 y, 2 direction, 3 seb, 4
                // seat mode, 5 head count, 6 option, 7 sit space. A wrap works as in the object
                // panel; for example, DOWN from row 7 goes to 0.
                int number = 8;

                if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
                    adh_index2 = ((adh_index2 - 1) + number) % number;
                }

                if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
                    adh_index2 = ((adh_index2 + 1) + number) % number;
                }

                // [カウンター位置] ------------------------------
                if (adh_index2 == 0) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        furnitureset.set_off_[index+0]--;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        furnitureset.set_off_[index+0]++;
                    }
                }

                if (adh_index2 == 1) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        furnitureset.set_off_[index+1]--;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        furnitureset.set_off_[index+1]++;
                    }
                }

                if (adh_index2 == 2) {
                    // The value before the keys is kept, so facing commands are queued only on a
                    // frame where the direction really changed, not on every frame the row is
                    // selected.
                    int v = test_adjustHumanPos_direct;

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        test_adjustHumanPos_direct = ((test_adjustHumanPos_direct - 1 + Human.HUMAN_DIRECT_MAX)) % Human.HUMAN_DIRECT_MAX;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        test_adjustHumanPos_direct = ((test_adjustHumanPos_direct + 1 + Human.HUMAN_DIRECT_MAX)) % Human.HUMAN_DIRECT_MAX;
                    }

                    if (v != test_adjustHumanPos_direct) {
                        for (int i = 0; i < adh_human.Length; i++) {
                            Human human = adh_human[i];
                            int id = GetChairId(i);

                            // Humans at even group positions (chair id 0) take the chosen
                            // direction; the others take it plus two, modulo HUMAN_DIRECT_MAX, so
                            // the two chairs face differently.
                            if (id == ID_SEAT1) {
                                human.AddCommandChangeDirect(test_adjustHumanPos_direct);
                            }else{
                                human.AddCommandChangeDirect((test_adjustHumanPos_direct + 2) % Human.HUMAN_DIRECT_MAX);
                            }
                        }
                    }
                }

                if (adh_index2 == 3) {
                    // As with direction, the previous seb is kept so commands go out only when the
                    // value changes.
                    int v = test_adjustHumanPos_seb;

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        test_adjustHumanPos_seb = ((test_adjustHumanPos_seb - 1 + Human.SEB_NAME.Length)) % Human.SEB_NAME.Length;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        test_adjustHumanPos_seb = ((test_adjustHumanPos_seb + 1 + Human.SEB_NAME.Length)) % Human.SEB_NAME.Length;
                    }

                    if (v != test_adjustHumanPos_seb) {
                        for (int i = 0; i < adh_human.Length; i++) {
                            int id = GetChairId(i);
                            Human human = adh_human[i];

                            // Seat-1 humans take the seb index unchanged. The other seat takes a
                            // mapped index.
                            if (id == ID_SEAT1) {
	                            human.AddCommandChangeSeb(test_adjustHumanPos_seb);
                            } else {
	                            // The mapping for the other seat is 0→0, 1→2, 2→1, 3→6, 4→7, 5→8,
	                            // 6→3, 7→4, 8→5. Any index above 8 sends no command to those
	                            // humans.
	                            if (test_adjustHumanPos_seb == 0) {
		                            human.AddCommandChangeSeb(0);
	                            }

	                            if (test_adjustHumanPos_seb == 1) {
		                            human.AddCommandChangeSeb(2);
	                            }

	                            if (test_adjustHumanPos_seb == 2) {
		                            human.AddCommandChangeSeb(1);
	                            }
	                            
	                            if (test_adjustHumanPos_seb == 3) {
		                            human.AddCommandChangeSeb(6);
	                            }

	                            if (test_adjustHumanPos_seb == 4) {
		                            human.AddCommandChangeSeb(7);
	                            }

	                            if (test_adjustHumanPos_seb == 5) {
		                            human.AddCommandChangeSeb(8);
	                            }
	                            
	                            if (test_adjustHumanPos_seb == 6) {
		                            human.AddCommandChangeSeb(3);
	                            }

	                            if (test_adjustHumanPos_seb == 7) {
		                            human.AddCommandChangeSeb(4);
	                            }

	                            if (test_adjustHumanPos_seb == 8) {
		                            human.AddCommandChangeSeb(5);
	                            }
                            }
                        }
                    }
                }

                if (adh_index2 == 4) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        // There are only two seat pairs, so LEFT and RIGHT both flip the mode
                        // between 0 and 1.
                        test_adjustHumanPos_mode = ((test_adjustHumanPos_mode - 1 + 2)) % 2;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        test_adjustHumanPos_mode = ((test_adjustHumanPos_mode + 1 + 2)) % 2;
                    }
                }
                
                if (adh_index2 == 5) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        // The head count stays between 1 and adh_human.Length (six).
                        // Test_adjustObjPos_draw seats only the first adh_hnum humans.
                        adh_hnum = main.AppData.ClampMin(adh_hnum - 1, 1);
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        adh_hnum = main.AppData.ClampMax(adh_hnum + 1, adh_human.Length);
                    }
                }

                if (adh_index2 == 6) {
                    // Option values 0 to 3 index OPT_NAME. The option is applied only when the
                    // value actually changes.
                    int v = this.adh_opt;

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        adh_opt = ((adh_opt - 1 + 4)) % 4;
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        adh_opt = ((adh_opt + 1 + 4)) % 4;
                    }
                    
                    if (v != adh_opt) {
                        // The previous option is first removed from all six humans: dish params
                        // are deleted and flag bits 8 and 16 are cleared. Only the new option is
                        // then applied, and option 0 leaves everything cleared.
                        setmath.Proc_deleteDishParam();

                        for (int i = 0; i < adh_human.Length; i++) {
                            adh_human[i].flag_ = BitUtil.Off(adh_human[i].flag_, 8);
                            adh_human[i].flag_ = BitUtil.Off(adh_human[i].flag_, 16);
                        }

                        if (adh_opt == 1) {
                            for (int i = 0; i < adh_hnum; i++) {
                                // Each seated human registers a dish with its position i, its
                                // chair id (i%2), its seat max and its row i/2. For example, the
                                // fourth human (i=3) goes to chair 1, row 1.
                                setmath.Proc_registDishParam(0, 0, i, GetChairId(i), GetSeatMax(i), i / 2, 0);
                            }
                        }else if (adh_opt == 2) {
                            for (int i = 0; i < adh_hnum; i++) {
                                adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, 8);
                            }
                        }else if (adh_opt == 3) {
                            for (int i = 0; i < adh_hnum; i++) {
                                adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, 16);
                            }
                        }
                    }
                }
                
                if (adh_index2 == 7) {
                    if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
                        // SIT_SPACE is a static on Human, so this change reaches every Human, not
                        // just the placeholders. It is kept between 0 and 100.
                        Human.SIT_SPACE = main.AppData.ClampMin(Human.SIT_SPACE - 1, 0);
                    }

                    if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
                        Human.SIT_SPACE = main.AppData.ClampMax(Human.SIT_SPACE + 1, 100);
                    }
                }
            }
        }

        //=================================
        // 位置調整ﾓｰﾄﾞの切り替え
        //=================================
        public void Proc_regist(int selectIndex)
        {
            

            // SELECT1 handles the object panel. If both panels are open and the human panel has
            // focus, the first press only moves focus to objects. Otherwise an open object panel
            // closes and focus passes to the human panel if it is open.
            if (canvas_.CheckKeyRepeat(Canvas.KEY_SELECT1)) {
                if (test_adjustObjPos_flg == 1) {
                    if (test_adjustHumanPos_flg == 1 && test_adjustMainMode == 2) {
                        test_adjustMainMode = 1;
                    }else{
                        test_adjustObjPos_flg = 0;

                        if (test_adjustHumanPos_flg == 1) {
                            test_adjustMainMode = 2;
                        }
                    }
                }else{
                    // A panel opens only for a real index whose SetMath has a furniture set;
                    // otherwise the key does nothing.
                    if (selectIndex != -1) {
                        Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];

                        SetMath setmath = map.setmath_node[selectIndex];

                        FurnitureSet furnitureset = setmath.furniture_set;

                        if (test_adjustObjPos_flg == 0 && furnitureset != null) {
                            test_adjustObjPos_flg = 1;
                            test_adjustObjPos_mode = 0;
                            test_adjustObjPos_selectIndex = selectIndex;

                            test_adjustMainMode = 1;
                        }
                    }
                }
            }

            // SELECT2 mirrors SELECT1 for the human panel. Closing it also changes flag bit 1 on
            // the placeholders through Adh_dispOff and removes the controlled human.
            if (canvas_.CheckKeyRepeat(Canvas.KEY_SELECT2)) {
                if (test_adjustHumanPos_flg == 1) {
                    if (test_adjustObjPos_flg == 1 && test_adjustMainMode == 1) {
                        test_adjustMainMode = 2;
                    }else{
                        test_adjustHumanPos_flg = 0;

                        Adh_dispOff();
                        End_human();

                        if (test_adjustObjPos_flg == 1) {
                            test_adjustMainMode = 1;
                        }
                    }
                }else{
                    if (selectIndex != -1) {
                        Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];

                        SetMath setmath = map.setmath_node[selectIndex];

                        FurnitureSet furnitureset = setmath.furniture_set;

                        // The opening order matters. AdhHuman_init must create the placeholders
                        // before Adh_dispOn walks them, and Start_human replaces any human
                        // controlled before.
                        if (test_adjustHumanPos_flg == 0 && furnitureset != null) {
                            test_adjustHumanPos_flg     = 1;
                            AdhHuman_init(setmath);
                            Adh_dispOn(setmath);
                            test_adjustHumanPos_mode    = 0;
                            test_adjustHumanPos_selectIndex = selectIndex;

                            Human human = Start_human();
                            // Bit 1 of flag_debug_ is set on the newly controlled human only; the
                            // placeholders do not get it.
                            human.flag_debug_ = BitUtil.On(human.flag_debug_, 1);

                            test_adjustMainMode = 2;
                        }
                    }
                }
            }
        }


        //=================================
        // 位置調整ﾓｰﾄﾞの表示
        //=================================
        public void Test_adjustObjPos_draw(Graphics g)
        {
            // Object panel: it draws the frame for the current slot, then the cursor and values.
            // The depth line is left out when the slot holds no furniture.
            if (test_adjustObjPos_flg == 1) {
                Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];

                SetMath setmath = map.setmath_node[test_adjustObjPos_selectIndex];
                setmath.DrawFurnitureFrame(g, test_adjustObjPos_mode);

                data.FurnitureSet furnitureset = setmath.furniture_set;

                data.Furniture furniture = null;

                if (furnitureset.funiture_[test_adjustObjPos_mode] != -1) {
                    furniture = apdat_.furniture_[furnitureset.funiture_[test_adjustObjPos_mode]];
                }

                int index = test_adjustObjPos_mode * 2;

                // The yellow cursor appears only while this panel has focus. Its y is 40 + 15*row,
                // matching the text rows below.
                if (test_adjustMainMode == 1) {
                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                    g.FillRect(8, 40 + 15 * adh_index1, 6, 6);
                }

                g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
                g.DrawString("x=" + furnitureset.set_off_[index + 0], 10, 40);
                g.DrawString("y=" + furnitureset.set_off_[index + 1], 10, 55);
                
                if (furniture != null) {
                    g.DrawString("depth=" + furniture.depth_revise_, 10, 70);
                }

                g.DrawString("mode=" + test_adjustObjPos_mode, 10, 85);
            }

            // The human panel is drawn in a second column at x 160 and shows eight rows in the
            // same order as adh_index2.
            if (test_adjustHumanPos_flg == 1) {
                Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];

                SetMath setmath = map.setmath_node[test_adjustHumanPos_selectIndex];

                data.FurnitureSet furnitureset = setmath.furniture_set;

                int index = test_adjustHumanPos_mode * 2 + 6;

                if (test_adjustMainMode == 2) {
                    g.SetColor(Graphics.GetColorOfRGB(255, 255, 0));
                    g.FillRect(158, 40 + 15 * adh_index2, 6, 6);
                }

                g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
                g.DrawString("x=" + furnitureset.set_off_[index + 0], 160, 40);
                g.DrawString("y=" + furnitureset.set_off_[index + 1], 160, 55);
                g.DrawString("direct", 160, 70);
                g.DrawString("seb=" + Human.SEB_NAME[test_adjustHumanPos_seb], 160, 85);
                g.DrawString("mode=" + test_adjustHumanPos_mode, 160, 100);
                g.DrawString("人数=" + adh_hnum, 160, 115);
                g.DrawString("opt=" + OPT_NAME[adh_opt], 160, 130);
                g.DrawString("space=" + Human.SIT_SPACE, 160, 145);

                // Drawing also changes state. Bit 1 is set on all six placeholders, then cleared
                // only on the first adh_hnum, and each of those is re-seated. A lower head count
                // changes which humans get the bit at the next draw.
                for (int i = 0; i < this.adh_human.Length; i++) {
                    Human human = adh_human[i];
                    human.flag_ = BitUtil.On(human.flag_, 1);
                }

                for (int i = 0; i < this.adh_hnum; i++) {
                    Human human = adh_human[i];
                    human.flag_ = BitUtil.Off(human.flag_, 1);

                    // The positions are recomputed on every draw from the current offsets, so each
                    // offset change shows at once without a separate update.
                    SetSitChair(setmath, human, i, test_adjustHumanPos_mode, adh_hnum);
                }
            }
        }
        
        //=================================
        // テーブルの配置人数設定
        //=================================
        public void SetSitChair(SetMath sm, Human human, int older, int mode, int h_num)
        {
            // Places one human at its chair: it starts from the table's global position, then adds
            // offsets turned by the table's direction. Both goal_pos and pos get the result, so
            // the human stands there at once instead of walking.
            int[] set_off = sm.furniture_set.set_off_;

            // data[INFO_SIZEID] is used as a row of SetMath.S_MATH. The two entries of that row
            // set the sign or scale of the x and z offsets.
            int direct = sm.data[SetMath.INFO_SIZEID];

            Camera.ConvertAddressAndCellToGlobal(apdat_.GetNowStoreIndex(), sm.data[SetMath.INFO_X], sm.data[SetMath.INFO_Y], sm.data[SetMath.INFO_CELL], human.goal_pos);

            // [◆設置テーブルタイプ] --------------------
            int a = GetChairId(older);
            
            // A lone human always uses the second chair's offsets, whatever its position.
            if (h_num == 1) {
                a = ID_SEAT2;
            }

            // Two humans share each row: positions 0 and 1 are row 0, positions 2 and 3 are row 1,
            // and so on.
            int b = human.group_older / 2;

            const int wayt = 1;

            int[][] seat_evax = Human.SEAT_EVAX;

            int max = GetSeatMax(human.group_older);

            // The x offset is the SEAT_EVAX table entry for this head count and row, plus the
            // pair's x value. For example, with position 3 and six humans, a=1, b=1,
            // max=(6-1)/2=2, so p1 = SEAT_EVAX[2][1] + set_off[8].
            int p1 = seat_evax[max][b] * wayt + set_off[6 + a * 2];
            human.goal_pos.x_ += GameUtil.RateConvert(p1, 0, 100, 0, Map.STEP_GW * SetMath.S_MATH[direct][0], true);
            human.goal_pos.z_ += GameUtil.RateConvert(set_off[6 + a * 2 + 1], 0, 100, 0, Map.STEP_GH * SetMath.S_MATH[direct][1], true);
            
            // Copying goal_pos into pos puts the human straight at the target.
            human.pos.x_  = human.goal_pos.x_;
            human.pos.z_  = human.goal_pos.z_;
        }

        /// <summary>
        /// Even positions get chair 0 and odd positions get chair 1; this alternates humans between
        /// the two chairs.
        /// </summary>
        public int GetChairId(int older)
        {
            return older % 2;
        }
        
        public int GetSeatMax(int older)
        {
            // The result is (adh_hnum-1)/2 for both parities of older. For example, 6 humans give
            // 2, 3 or 4 humans give 1, and 1 human gives 0.
            int num = adh_hnum - 1;

            if (older % 2 == 0)
                return num / 2;

            return num / 2;
        }
        
        //================================================
        // >> 各ﾓｰﾄﾞの判定
        //================================================
        public bool Ch_mode()
        {
            // True while any of the three debug modes is active; the object panel, the human panel
            // and control mode all count.
            if (test_adjustObjPos_flg == 1) {
                return true;
            }
            
            if (test_adjustHumanPos_flg == 1) {
                return true;
            }
            
            if (test_control_flg == 1) {
                return true;
            }

            return false;
        }
        
        //================================================
        // >> 人間のﾃﾞｰﾀを確保
        //================================================
        const int ID_SEAT1 = 0;
        /// <summary>
        /// The two values GetChairId can return; the seb, direction and seating logic branches on
        /// them.
        /// </summary>
        const int ID_SEAT2 = 1;
        
        /// <summary>
        /// Number of placeholders seated, from 1 to 6.
        /// </summary>
        public int adh_hnum = 1;

        /// <summary>
        /// Cursor rows of the two panels: adh_index1 runs from 0 to 3 and adh_index2 from 0 to 7.
        /// </summary>
        public int adh_index1 = 0;
        public int adh_index2 = 0;
        public int adh_opt = 0;

        private string[] OPT_NAME = new string[]{"なし", "料理", "ﾒﾆｭｰ", "ｺｯﾌﾟ"};
        
        /// <summary>
        /// The six placeholders are created once and kept while panels open and close. They stay in
        /// the store's human list after the panel closes.
        /// </summary>
        private Human[] adh_human;
        
        private void AdhHuman_init(SetMath sm)
        {
            // Later calls return at once, so the humans keep their first table and store.
            // Adh_dispOn only updates use_tableSetMath.
            if (adh_human != null)
                return;
            
            adh_human = new Human[6];

            int storeIndex = apdat_.GetNowStoreIndex();

            // Each placeholder is added to the store's live human list, so the normal human update
            // and drawing handle it.
            Vector hms = apdat_.hm.GetHumans_s(storeIndex);
            
            for (int i = 0; i < this.adh_human.Length; i++) {
                // A new id is requested for each human before Init, so the six do not share an id.
                int  humanId = apdat_.hm.GetHumanId(storeIndex);
                
                adh_human[i] = new Human();
                adh_human[i].Init(humanId, storeIndex, 0, 0, 0);
                adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, 2);
                
                hms.AddElement(adh_human[i]);
            
                // Bit 1 starts set. Adh_dispOn clears it right after, and the draw pass then sets
                // it again on humans beyond adh_hnum.
                adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, 1);
                adh_human[i].use_tableSetMath       = sm;
                adh_human[i].use_tableEntranceNode  = sm.toTable_node[0];
            }
            
            // All six join one Group. Position 0 is the leader and positions 1 to 5 fill sub, so
            // group_older matches the array index that GetChairId and GetSeatMax use.
            Group newGroup = new Group();
            int sita_max = this.adh_human.Length;
            newGroup.Init(sita_max);
            newGroup.sub = new Human[sita_max - 1];

            for (int i = 0; i < sita_max; i++) {
                adh_human[i].group = newGroup;
                adh_human[i].group_older = i;

                if (i == 0) {
                    newGroup.leader = adh_human[i];
                }else{
                    newGroup.sub[i-1] = adh_human[i];
                }
            }
        }
        
        /// <summary>
        /// Clears bit 1 on all six and points them at the chosen table; AdhHuman_init must have run
        /// first.
        /// </summary>
        private void Adh_dispOn(SetMath sm)
        {
            for (int i = 0; i < adh_human.Length; i++) {
                adh_human[i].flag_ = BitUtil.Off(adh_human[i].flag_, 1);
                adh_human[i].use_tableSetMath = sm;
            }
        }

        /// <summary>
        /// Sets bit 1 on all six; the humans stay in the store list.
        /// </summary>
        private void Adh_dispOff()
        {
            for (int i = 0; i < adh_human.Length; i++) {
                adh_human[i].flag_ = BitUtil.On(adh_human[i].flag_, 1);
            }
        }

        //================================================
        // >> 人間操作モードに分岐する
        //================================================
        public Human Start_human()
        {
            // Spawns the human that control mode steers, or that marks the open human panel, in
            // the current store, and records its id in controlObj_id.
            int storeIndex  = apdat_.GetNowStoreIndex();
            Vector hms      = apdat_.hm.GetHumans_s(storeIndex);
            
            // Only one controlled human exists at a time. If one is active, it is removed from the
            // list before the new one is added.
            if (flg_control) {
                flg_control = false;
                
                if (controlObj_id != -1) {
                    hms.RemoveElement(apdat_.hm.GetHumanFromId(storeIndex, controlObj_id));
                    controlObj_id = -1;
                }
            }

            flg_control = true;
            int humanId = apdat_.hm.GetHumanId(storeIndex);

            Human human = new Human();
            human.Init(humanId, storeIndex, 0, 0, 0);
            human.flag_ = BitUtil.On(human.flag_, 2);

            hms.AddElement(human);
            controlObj_id = humanId;
            
            return human;
        }
        
        /// <summary>
        /// Removes the controlled human found by its id and clears the control state. It does
        /// nothing if no human is controlled.
        /// </summary>
        public void End_human()
        {
            int storeIndex = apdat_.GetNowStoreIndex();
            Vector hms = apdat_.hm.GetHumans_s(storeIndex);
            
            if (flg_control) {
                flg_control = false;
                
                if (controlObj_id != -1) {
                    Human human = apdat_.hm.GetHumanFromId(storeIndex, controlObj_id);
                    hms.RemoveElement(human);
                    controlObj_id = -1;
                }
            }
        }

        /// <summary>
        /// Adds one follower human for each slot of controlObj_id_sub (two) and stores their ids
        /// for Update_humanSub.
        /// </summary>
        public void Start_subHuman()
        {
            int storeIndex = apdat_.GetNowStoreIndex();
            Vector hms = apdat_.hm.GetHumans_s(storeIndex);
            
            for (int i = 0; i < controlObj_id_sub.Length; i++) {
                int humanId = apdat_.hm.GetHumanId(storeIndex);

                Human human = new Human();
                human.Init(humanId, storeIndex, 0, 0, 0);
                human.flag_ = BitUtil.On(human.flag_, 2);

                hms.AddElement(human);
                
                controlObj_id_sub[i] = humanId;
            }
        }

        /// <summary>
        /// flg_control says whether controlObj_id refers to a human in the store list; -1 means
        /// none.
        /// </summary>
        public bool flg_control = false;
        public int controlObj_id = -1;
        public int[] controlObj_id_sub = new int[2];
        
        /// <summary>
        /// Scratch buffers that the camera conversions fill; they are reused across calls instead
        /// of being allocated each frame.
        /// </summary>
        internal int[] screen_pos = new int[2];
        internal int[] camera_pos = new int[2];

        //#######################################################################################################
        // human control
        public int test_control_flg = 0;
        
	    /// <summary>
	    /// MOVE_DIS and TEMP_GOAL are scratch vectors that Update_humanSub overwrites each frame.
	    /// </summary>
	    internal Vector3D MOVE_DIS = new Vector3D();
	    /// <summary>
	    /// Formation offsets of the two followers for a leader with direction 0; other directions
	    /// rotate them.
	    /// </summary>
	    internal Vector3D[] INIT_DIS = new Vector3D[]{
	        new Vector3D(-600, 0, -800),
	        new Vector3D( 600, 0, -1200)
	    };
	    internal Vector3D TEMP_GOAL = new Vector3D();
	    /// <summary>
	    /// Following distance for chain mode; RateChA and RateChB spread it across the gap before
	    /// the step is taken.
	    /// </summary>
	    internal int SPACE = 1050;

        /// <summary>
        /// The leader is spawned before the followers, and the flag is set in between, so
        /// Update_controlMode finds all three ids ready on the next frame.
        /// </summary>
        public void Start_controlMode()
        {
            Start_human();
            test_control_flg = 1;
            Start_subHuman();
        }
        
        /// <summary>
        /// Moves the leader by one key, makes the camera follow it, handles the panel and exit
        /// keys, and then steps the followers.
        /// </summary>
        public void Update_controlMode()
        {
            int storeIndex = apdat_.GetNowStoreIndex();
            
            if (test_control_flg == 1) {
                Human human = apdat_.hm.GetHumanFromId(storeIndex, controlObj_id);

                // The else-if chain allows one direction per frame, in priority up, down, left,
                // right, so diagonal movement is not possible.
                if (canvas_.CheckKeyState(Canvas.KEY_UP)) {
                    human.pos.z_ += Human.HUMAN_V;
                }else if (canvas_.CheckKeyState(Canvas.KEY_DOWN)) {
                    human.pos.z_ -= Human.HUMAN_V;
                }else if (canvas_.CheckKeyState(Canvas.KEY_LEFT)) {
                    human.pos.x_ -= Human.HUMAN_V;
                }else if (canvas_.CheckKeyState(Canvas.KEY_RIGHT)) {
                    human.pos.x_ += Human.HUMAN_V;
                }

                Camera.ConvertGlobalToScreen(human.pos, screen_pos);
                
                // The previous camera position is saved before the new one is written; the camera
                // is then set to the leader's screen position.
                Camera.old_pos.x_ = Camera.pos.x_;
                Camera.old_pos.y_ = Camera.pos.y_;
                Camera.pos.x_     = screen_pos[0];
                Camera.pos.y_     = screen_pos[1];

                if (canvas_.CheckKeyRepeat(Canvas.KEY_SELECT2)) {
                    FLG_CONTROL_DISPPANEL = 1 - FLG_CONTROL_DISPPANEL;
                }

                // Exiting removes the leader and returns at once, so the followers are not updated
                // on that frame.
                if (canvas_.CheckKeyRepeat(Canvas.KEY_SELECT1)) {
                    End_human();
                    test_control_flg = 0;
                    return;
                }

                Update_humanSub();
            }
        }

        /// <summary>
        /// Moves the two followers toward their targets by at most a capped step each frame, so
        /// they never go past the target.
        /// </summary>
        private void Update_humanSub()
        {
            int stortIndex = apdat_.GetNowStoreIndex();
            
            Human human = apdat_.hm.GetHumanFromId(stortIndex, controlObj_id);
            Human human2 = apdat_.hm.GetHumanFromId(stortIndex, controlObj_id_sub[0]);
            Human human3 = apdat_.hm.GetHumanFromId(stortIndex, controlObj_id_sub[1]);

            if (HUMAN_DISP_MODE == 1) {
                // Chain mode: the first pass moves human2 toward the leader, and the second pass
                // moves human3 toward human2.
                for (int i = 0; i < 2; i++) {
                    Vector3D src01 = human.pos;
                    Vector3D src02 = human2.pos;
                    Vector3D src03 = human2.v;

                    if (i == 1) {
                        src01 = human2.pos;
                        src02 = human3.pos;
                        src03 = human3.v;
                    }
                    
                    // The gap is taken as absolute distances per axis; the sign is restored after
                    // the step is worked out.
                    MOVE_DIS.x_ = JMath.Abs(src01.x_ - src02.x_);
                    MOVE_DIS.z_ = JMath.Abs(src01.z_ - src02.z_);
        
                    // The spacing share is taken from each axis and clamped at zero, so a follower
                    // already within SPACE gets a zero step.
                    float px  = GameUtil.RateChA(MOVE_DIS.x_, MOVE_DIS.z_, SPACE);
                    float py  = GameUtil.RateChB(MOVE_DIS.x_, MOVE_DIS.z_, SPACE);
                    
                    MOVE_DIS.x_ -= px;
                    MOVE_DIS.z_ -= py;
                    
                    if (MOVE_DIS.x_ < 0) {
                        MOVE_DIS.x_ = 0;
                    }

                    if (MOVE_DIS.z_ < 0) {
                        MOVE_DIS.z_ = 0;
                    }
        
                    // The step length is HUMAN_V, capped at the larger remaining axis distance.
                    // For example, a remaining gap of (40, 10) with HUMAN_V above 40 gives a step
                    // length of 40.
                    float Vm1 = Human.HUMAN_V;
        
                    float p4 = MOVE_DIS.x_;
        
                    if (p4 < MOVE_DIS.z_) {
                        p4 = MOVE_DIS.z_;
                    }

                    if (Vm1 > p4) {
                        Vm1 = p4;
                    }
                    
                    src03.x_ = GameUtil.RateChA(MOVE_DIS.x_, MOVE_DIS.z_, Vm1);
                    src03.z_ = GameUtil.RateChB(MOVE_DIS.x_, MOVE_DIS.z_, Vm1);
                    
                    // The step is pointed back toward the leader: its sign is flipped on each axis
                    // where the leader's coordinate is lower.
                    if (src01.x_ < src02.x_) {
                        src03.x_ *= -1;
                    }
                    
                    if (src01.z_ < src02.z_) {
                        src03.z_ *= -1;
                    }
                    
                    src02.x_ += src03.x_;
                    src02.z_ += src03.z_;
                }
            }else if (HUMAN_DISP_MODE == 2) {
                // Formation mode: both followers target the leader's position plus their own
                // rotated INIT_DIS offset, not each other.
                for (int i = 0; i < 2; i++) {
                    Vector3D src01 = human.pos;
                    Vector3D src02 = human2.pos;
                    Vector3D src03 = human2.v;

                    if (i == 1) {
                        src02 = human3.pos;
                        src03 = human3.v;
                    }

                    // ●頭の方向から角度を求めて計算する！
                    float p1 = 0;
                    float p2 = 0;

                    // The offset turns with the leader's direction. For example, follower 0's
                    // offset (-600, -800) becomes (-800, 600) for direction 1 and (600, 800) for
                    // direction 2. Any direction other than 0 to 3 gives a zero offset.
                    if (human.direct == 0) {
                        p1 =  INIT_DIS[i].x_;
                        p2 =  INIT_DIS[i].z_;
                    }else if (human.direct == 1) {
                        p1 =  INIT_DIS[i].z_;
                        p2 = -INIT_DIS[i].x_;
                    }else if (human.direct == 2) {
                        p1 = -INIT_DIS[i].x_;
                        p2 = -INIT_DIS[i].z_;
                    }else if (human.direct == 3) {
                        p1 = -INIT_DIS[i].z_;
                        p2 =  INIT_DIS[i].x_;
                    }

                    TEMP_GOAL.x_ = src01.x_ + p1;
                    TEMP_GOAL.z_ = src01.z_ + p2;
                    
                    MOVE_DIS.x_ = JMath.Abs(TEMP_GOAL.x_ - src02.x_);
                    MOVE_DIS.z_ = JMath.Abs(TEMP_GOAL.z_ - src02.z_);
                    
                    // Formation followers move up to HUMAN_V+30, faster than the leader, so they
                    // can catch up. The cap keeps them from overshooting.
                    float velo  = Human.HUMAN_V + 30f;
                    float num   = MOVE_DIS.x_;

                    if (num < MOVE_DIS.z_) {
                        num = MOVE_DIS.z_;
                    }

                    if (velo > num) {
                        velo = num;
                    }
                    
                    src03.x_ = GameUtil.RateChA(MOVE_DIS.x_, MOVE_DIS.z_, velo);
                    src03.z_ = GameUtil.RateChB(MOVE_DIS.x_, MOVE_DIS.z_, velo);
                    
                    if (TEMP_GOAL.x_ < src02.x_) {
                        src03.x_ *= -1;
                    }
                    
                    if (TEMP_GOAL.z_ < src02.z_) {
                        src03.z_ *= -1;
                    }
                    
                    src02.x_ += src03.x_;
                    src02.z_ += src03.z_;
                }
            }
        }
        
        /// <summary>
        /// Shows the key help for control mode in the same column as the human panel.
        /// </summary>
        public void Draw_controlMode(Graphics g)
        {
            if (test_control_flg == 1) {
                g.SetColor(Graphics.GetColorOfRGB(0, 0, 255));
                g.DrawString("1key:終了", 160, 40);
                g.DrawString("2key:ﾊﾟﾈﾙ", 160, 55);
            }
        }
        
        /// <summary>
        /// While the panel switch is on, draws a green diamond, 60 by 30 pixels, centered on the
        /// leader's camera-space position.
        /// </summary>
        public void Draw_controlMode2(Graphics g)
        {
            int storeIndex = apdat_.GetNowStoreIndex();

            if (test_control_flg == 1 && FLG_CONTROL_DISPPANEL == 1) {
                Human human = apdat_.hm.GetHumanFromId(storeIndex, controlObj_id);
                
                Camera.ConvertGlobalToScreen(human.pos, screen_pos);
                Camera.ConvertScreenToCamera(screen_pos, camera_pos);

                //camera
                camera_pos[0] -= 30;
                camera_pos[1] -= 15;

                g.SetColor(Graphics.GetColorOfRGB(0, 255, 0));
                // After the 30/15 shift, the four lines join the top (30,0), left (0,15), bottom
                // (30,30) and right (60,15) points, so the diamond's center lands on the leader.
                g.DrawLine(camera_pos[0] + 30, camera_pos[1] + 0, camera_pos[0] + 0, camera_pos[1] + 15, 1);
                g.DrawLine(camera_pos[0] + 30, camera_pos[1] + 0, camera_pos[0] + 60, camera_pos[1] + 15, 1);
                g.DrawLine(camera_pos[0] + 30, camera_pos[1] + 30, camera_pos[0] + 0, camera_pos[1] + 15, 1);
                g.DrawLine(camera_pos[0] + 30, camera_pos[1] + 30, camera_pos[0] + 60, camera_pos[1] + 15, 1);
            }
        }

        /// <summary>
        /// Runs the two-axis version in forward order.
        /// </summary>
        public int[][] Test_v0DataSet(int[] in_DIS, int TIME)
        {
            return Test_v0DataSet(in_DIS, TIME, true);
        }

        /// <summary>
        /// Shared working arrays that each Test_v0DataSet call overwrites, so a returned table does
        /// not depend on them after the call.
        /// </summary>
        private int[]   V = new int[2];
        private int[]   A = new int[2];
        private int[] DIS = new int[2];
        
        /// <summary>
        /// Builds a TIME-by-2 table of positions per frame for motion on x and y. The motion starts
        /// from the speed and acceleration GameUtil.SetVStop and SetAStop give for that distance
        /// and time.
        /// </summary>
        public int[][] Test_v0DataSet(int[] in_DIS, int TIME, bool older)
        {
            // Distances are multiplied by 1000 so that speed and position build up in fixed point.
            // Each stored entry is divided back by 1000.
            DIS[0] = in_DIS[0]*1000;
            DIS[1] = in_DIS[1]*1000;
            
            V[0] = (int)GameUtil.SetVStop(DIS[0], TIME);
            A[0] = (int)GameUtil.SetAStop(DIS[0], TIME);

            V[1] = (int)GameUtil.SetVStop(DIS[1], TIME);
            A[1] = (int)GameUtil.SetAStop(DIS[1], TIME);
            
            int[][] temp = JTool.MakeArray<int[][]>(TIME, 2);
            int pos_x = 0;
            int pos_y = 0;

            // For each frame, the acceleration is added to the speed and the speed to the
            // position, so the first entry already holds one frame of movement.
            if (older) {
                for (int i = 0; i < temp.Length; i++) {
                    V[0] += A[0];
                    pos_x += V[0];
                    temp[i][0] = pos_x/1000;

                    V[1] += A[1];
                    pos_y += V[1];
                    temp[i][1] = pos_y/1000;
                }
            } else {
                // When older is false, the same values fill the table from the last row backward,
                // giving the path in reverse time order.
                for (int i = temp.Length - 1; i >= 0; i--) {
                    V[0] += A[0];
                    pos_x += V[0];
                    temp[i][0] = pos_x/1000;

                    V[1] += A[1];
                    pos_y += V[1];
                    temp[i][1] = pos_y/1000;
                }
            }

            return temp;
        }
        
        /// <summary>
        /// Single-axis form of the same fixed-point sequence; it uses only V[0] and A[0] and
        /// returns TIME positions.
        /// </summary>
        public int[] Test_v0DataSet(int DIS, int TIME)
        {
            DIS *= 1000;
            
            V[0] = (int)GameUtil.SetVStop(DIS, TIME);
            A[0] = (int)GameUtil.SetAStop(DIS, TIME);

            int[] temp = new int[TIME];
            int pos_x = 0;

            for (int i = 0; i < temp.Length; i++) {
                V[0] += A[0];
                pos_x += V[0];
                temp[i] = pos_x/1000;
            }
            
            return temp;
        }
        


        //========================
        // デバック用の結果表示
        //========================
        public void Print_nodeAddress(string str, SetMath sm, MoveNode mn)
        {
            // A grid address is the block coordinate times DIV_NUM plus the cell's column (CELL %
            // DIV_NUM) or row (CELL / DIV_NUM). For example, if DIV_NUM were 2, X=3 with CELL=3
            // would give new_x=7 and new_y=Y*2+1.
            int new_x = mn.data[MoveNode.INFO_X] * MoveNode.DIV_NUM + mn.data[MoveNode.INFO_CELL] % MoveNode.DIV_NUM;
            int new_y = mn.data[MoveNode.INFO_Y] * MoveNode.DIV_NUM + mn.data[MoveNode.INFO_CELL] / MoveNode.DIV_NUM;

            int new_x2 = sm.data[SetMath.INFO_X] * MoveNode.DIV_NUM + sm.data[SetMath.INFO_CELL] % MoveNode.DIV_NUM;
            int new_y2 = sm.data[SetMath.INFO_Y] * MoveNode.DIV_NUM + sm.data[SetMath.INFO_CELL] / MoveNode.DIV_NUM;

            int id = mn.data[MoveNode.INFO_ID];

            // Logs the fine-grid positions of the SetMath and the MoveNode side by side, along
            // with the node id and the caller's label.
            Log.Info("■ " + str + " ノードの位置をチェック(address) sm_x=" + new_x2 + ", sm_y=" + new_y2 + ", mn_x=" + new_x + ", mn_y=" + new_y + ", mn_id=" + id);
        }
	}
}
