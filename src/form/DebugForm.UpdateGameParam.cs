/*
 * Runs one frame of input handling for the debug screen's parameter editor. The editor has five
 * pages, chosen by state_, and the highlighted row is held in select_. Each call reads key repeats
 * and pulses from canvas_ and changes the value tied to the current row. It returns true to keep
 * the form open, or the result of formMan_.Pop() when a row finishes an action or soft label 2 is
 * pressed. Most rows edit static tuning fields on GameForm, AppData, SetMath, Human, HumanManager
 * and Test, or save slots in apdat_.save_. A few rows on the first page change stores, furniture,
 * clerks and menus through p_data and the maps. Row 0 of every page switches pages, and the last
 * page can hand control to the minigame form.
 */
using System;
using java.util;
using java.lang;
using game;
using main;
using kairo.unity;
using kairo.unity.form;
using UnityEngine;

namespace form {
    public partial class DebugForm : MyFormBase {

        /// <summary>
        /// Called once per frame. Each key check is independent, so two keys held in the same frame
        /// both apply, in the order written. The key masks are used only as bits: 1&lt;&lt;17 and
        /// 1&lt;&lt;19 move select_, 1&lt;&lt;16 and 1&lt;&lt;18 lower and raise the row's value,
        /// 1&lt;&lt;20 is a pulse used for confirm actions, and 1&lt;&lt;4 and 1&lt;&lt;6 give
        /// steps of ten on the day-length rows.
        /// </summary>
        public bool Update_gameParam() {
            // Number of pages. state_ cycles through 0 to 4, and each value selects one of the
            // branches below.
            int page = 5;
            if (state_ == 0) {
                // Page 0 has 16 rows. Adding 16 before the modulo keeps the result non-negative,
                // so moving back from row 0 gives (0 - 1 + 16) % 16 = 15.
                if (canvas_.CheckKeyRepeat(1<<17)) {
                    select_ = (select_ - 1 + 16)%16;
                }
                if (canvas_.CheckKeyRepeat(1<<19)) {
                    select_ = (select_ + 1 + 16)%16;
                }
                // Page switching can only happen from row 0, so select_ is still 0 after state_
                // changes. That keeps select_ a valid row on every page, whatever its row count.
                // The pulse only moves forward, wrapping from page 4 to page 0.
                if (select_ == 0) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        state_ = (state_ - 1 + page)%page;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        state_ = (state_ + 1)%page;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        state_ = (state_ + 1)%page;
                    }
                }
                if (select_ == 1) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // Save slot ints[1] is held in 0 to 100 by clamping, not wrapping.
                        apdat_.save_.ints[1] = main.AppData.ClampMin(apdat_.save_.ints[1] - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.save_.ints[1] = main.AppData.ClampMax(apdat_.save_.ints[1] + 1, 100);
                    }
                }
                if (select_ == 2) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // ints[2] wraps over 12 values, so lowering 0 gives 11 and raising 11
                        // gives 0.
                        apdat_.save_.ints[2] = (apdat_.save_.ints[2] - 1 + 12)%12;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.save_.ints[2] = (apdat_.save_.ints[2] + 1 + 12)%12;
                    }
                }
                if (select_ == 3) {
                    // GetGameSec() is read as six units per hour: dividing by 6 gives the hour,
                    // and the remainder is kept so only the hour moves. For example, a value of 63
                    // is hour 10 with remainder 3.
                    int old_hour = apdat_.frmGame_.GetGameSec()/6;
                    int hour = old_hour;
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        hour = (hour - 1 + 24)%24;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        hour = (hour + 1 + 24)%24;
                    }
                    // Writes only when the hour actually changed, so a frame without input leaves
                    // the clock alone.
                    if (old_hour != hour) {
                        int min = apdat_.frmGame_.GetGameSec()%6;
                        // hour*6+min is an index from 0 to 143 into 144 slots per day. It is
                        // passed to RateConvert with the 0–144 and 0–10800 ranges and stored in
                        // ints[4], and SetGameSec is called after that write. Lowering hour 0 with
                        // remainder 3 wraps to 23*6+3 = 141.
                        apdat_.save_.ints[4] = GameUtil.RateConvert(hour*6+min, 0, 144, 0, 10800, true);
                        apdat_.frmGame_.SetGameSec();
                    }
                }
                if (select_ == 4) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // lngs[0] moves in steps of 10000 within 0 to 1000000000. The 1<<20 key
                        // adds 1000000 per repeat under the same cap.
                        apdat_.save_.lngs[0] = main.AppData.ClampMin(apdat_.save_.lngs[0] - 10000L, 0L);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.save_.lngs[0] = main.AppData.ClampMax(apdat_.save_.lngs[0] + 10000L, 1000000000L);
                    }
                    if (canvas_.CheckKeyRepeat(1<<20)) {
                        apdat_.save_.lngs[0] = main.AppData.ClampMax(apdat_.save_.lngs[0] + 1000000L, 1000000000L);
                    }
                }
                if (select_ == 5) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // 1 - x flips a 0/1 flag, so both keys toggle it the same way.
                        HumanManager.FLG_HUMAN_APPEAR = 1-HumanManager.FLG_HUMAN_APPEAR;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        HumanManager.FLG_HUMAN_APPEAR = 1-HumanManager.FLG_HUMAN_APPEAR;
                    }
                }
                if (select_ == 6) {
                    // furnitureSet_v holds JInteger set ids, and its size is the modulus, so the
                    // list must not be empty.
                    int size = furnitureSet_v.Size();
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        FUNITURESET_SELECT = (FUNITURESET_SELECT - 1 + size)%size;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        FUNITURESET_SELECT = (FUNITURESET_SELECT + 1 + size)%size;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        // An id of -1 clears furniture sets from every setmath node of the current
                        // store's map. Any other id places that set on every node. In both cases a
                        // full redraw is requested and the form is popped.
                        int fset_id = ((JInteger)furnitureSet_v.ElementAt(FUNITURESET_SELECT)).IntValue();
                        // The map is chosen by the current store index, so only that store's nodes
                        // change.
                        game.Map p_map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
                        if (fset_id == -1) {
                            for (int i = 0; i < p_map.setmath_node.Length; i++) {
                                p_map.setmath_node[i].RemoveFunitureSet(apdat_.GetNowStoreIndex());
                            }
                        } else {
                            for (int i = 0; i < p_map.setmath_node.Length; i++) {
                                p_map.setmath_node[i].SetFurnitureSet(apdat_.furnitureSet_[fset_id]);
                            }
                        }
                        apdat_.frmGame_.SetAllDraw();
                        formMan_.Pop();
                    }
                }
                if (select_ == 7) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.DISP_COPAREA = 1-GameForm.DISP_COPAREA;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.DISP_COPAREA = 1-GameForm.DISP_COPAREA;
                    }
                }
                if (select_ == 8) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // REOLDER_RATE is held in 0 to 100.
                        SetMath.REOLDER_RATE = main.AppData.ClampMin(SetMath.REOLDER_RATE - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        SetMath.REOLDER_RATE = main.AppData.ClampMax(SetMath.REOLDER_RATE + 1, 100);
                    }
                }
                if (select_ == 9) {
                    // CH_ID_CHMAPCHIP is clamped to 0 to 2, and a full redraw is requested only
                    // when the value actually changed.
                    int old_chipid = CH_ID_CHMAPCHIP;
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        CH_ID_CHMAPCHIP = main.AppData.ClampMin(CH_ID_CHMAPCHIP - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        CH_ID_CHMAPCHIP = main.AppData.ClampMax(CH_ID_CHMAPCHIP + 1, 2);
                    }
                    if (old_chipid != CH_ID_CHMAPCHIP) {
                        apdat_.frmGame_.SetAllDraw();
                    }
                }
                if (select_ == 10) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // CH_ID_STOREINDEX wraps over the store_ catalogue length to choose which
                        // store type to add.
                        CH_ID_STOREINDEX = (CH_ID_STOREINDEX - 1 + apdat_.store_.Length) % apdat_.store_.Length;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        CH_ID_STOREINDEX = (CH_ID_STOREINDEX + 1 + apdat_.store_.Length) % apdat_.store_.Length;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        // At most three stores can be open. The dialog is pushed and the method
                        // returns before anything is changed.
                        if (p_data.nowStoreNum == 3) {
                            Push(SubForm.MakeDialog("これ以上設置できません"));
                            return true;
                        }
                        // Picks the first null now_store slot for the new store. If no slot is
                        // null, store_id stays 0.
                        int store_id = 0;
                        for (int i = 0; i < p_data.now_store.Length; i++) {
                            if (p_data.now_store[i] == null) {
                                store_id = i;
                                break;
                            }
                        }
                        // Refuses a second copy of the same store type. Any occupied slot whose
                        // id_ equals the chosen index raises the dialog, and nothing is added.
                        bool eqextend = false;
                        for (int i = 0; i < p_data.now_store.Length; i++) {
                            if (p_data.now_store[i] == null) {
                                continue;
                            }
                            if (p_data.now_store[i].id_ == CH_ID_STOREINDEX) {
                                eqextend = true;
                                break;
                            }
                        }
                        if (eqextend) {
                            Push(SubForm.MakeDialog("すでに設置済みです"));
                            return true;
                        }
                        // Adds the store with the catalogue's extend_num, then calls
                        // SetHumanAppearData for that slot and RefreshStoreParam. Doing the add
                        // first means both later calls see the new store. The form is then popped
                        // and that result is returned.
                        p_data.AddNewStore(store_id, CH_ID_STOREINDEX, apdat_.store_[CH_ID_STOREINDEX].extend_num);
                        p_data.SetHumanAppearData(store_id);
                        p_data.RefreshStoreParam();
                        return formMan_.Pop();
                    }
                }
                if (select_ == 11) {
                    // This selector wraps over the store slots; an empty slot does nothing on confirm.
                    int exnum = p_data.now_store.Length;
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        CH_ID_STOREINDEX_EXTEND = (CH_ID_STOREINDEX_EXTEND - 1 + exnum) % exnum;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        CH_ID_STOREINDEX_EXTEND = (CH_ID_STOREINDEX_EXTEND + 1 + exnum) % exnum;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        data.Store store = p_data.now_store[CH_ID_STOREINDEX_EXTEND];
                        if (store == null) {
                            return true;
                        }
                        // A store already extended to 2 cannot grow further. Otherwise ExtendStore
                        // is followed by the same appear-data and refresh calls used when adding a
                        // store, plus a full redraw before popping.
                        if (store.extend_num == 2) {
                            Push(SubForm.MakeDialog("これ以上増設できません"));
                            return true;
                        }
                        p_data.ExtendStore(CH_ID_STOREINDEX_EXTEND);
                        p_data.SetHumanAppearData(CH_ID_STOREINDEX_EXTEND);
                        p_data.RefreshStoreParam();
                        apdat_.frmGame_.SetAllDraw();
                        return formMan_.Pop();
                    }
                }
                if (select_ == 12) {
                    // Either the raise key or the confirm pulse runs the fill below; the lower key
                    // does nothing on this row. The fill unlocks clerks, furniture sets and menus,
                    // then furnishes, staffs and sets menus for every open store.
                    if (canvas_.CheckKeyRepeat(1<<18) || canvas_.CheckKeyPulse(1<<20)) {
                        // テーブル兼店員数に合わせる
                        CH_ID_STORE_TABLECLERK_FULL = 1;
                        // 店員
                        for (int i = 0; i < apdat_.clerkData_.Length; i++) {
                            // Only clerks in state_ 0 are switched to state 1 and have their index
                            // appended to both clerks and clerks_stock. Clerks already past state
                            // 0 are left as they are.
                            if (apdat_.clerkData_[i].state_ == 0) {
                                apdat_.clerkData_[i].ChangeState(1);
                                if (p_data.clerks.IndexOf(apdat_.clerkData_[i]) == -1) {
                                    p_data.clerks.AddElement(new JInteger(i));
                                }
                                if (p_data.clerks_stock.IndexOf(apdat_.clerkData_[i]) == -1) {
                                    p_data.clerks_stock.AddElement(new JInteger(i));
                                }
                            }
                        }
                        CH_ID_ALLFIND_CLERK = 1;
                        // Runs after the clerk lists change, and runs again below after each store
                        // is staffed.
                        p_data.SetClerkBelongStoreId();
                        // 家具セット
                        for (int i = 0; i < apdat_.furnitureSet_.Length; i++) {
                            // Furniture sets still in state_ 0 become state 1 with a stock of 99.
                            // Sets already past state 0 keep their current haveNum_.
                            if (apdat_.furnitureSet_[i].state_ == 0) {
                                apdat_.furnitureSet_[i].ChangeState(1);
                                apdat_.furnitureSet_[i].haveNum_ = 99;
                            }
                        }
                        CH_ID_ALLFIND_FSET = 1;
                        // メニュー
                        for (int i = 0; i < apdat_.menu_.Length; i++) {
                            // Every menu is passed to FindMenu and its stock set to 50, whether or
                            // not it was found before.
                            data.Menu.FindMenu(apdat_.menu_[i]);
                            apdat_.menu_[i].haveNum_ = 50;
                        }
                        CH_ID_ALLFIND_MENU = 1;
                        // Store slot i is paired with map GetMaps()[i], so map indices follow
                        // now_store slots. Empty slots are skipped.
                        for (int i = 0; i < p_data.now_store.Length; i++) {
                            if (p_data.now_store[i] == null) {
                                continue;
                            }
                            data.Store store = p_data.now_store[i];
                            game.Map p_map = apdat_.GetMaps()[i];
                            // 家具セット
                            for (int j = 0; j < p_map.setmath_node.Length; j++) {
                                SetMath setmath = p_map.setmath_node[j];
                                // Nodes that already hold a furniture set keep it.
                                if (setmath.furniture_set != null) {
                                    continue;
                                }
                                // The node's size code is turned into a setSize_ value: 0 becomes
                                // 1, 1 becomes 2 and 2 becomes 4. Any other code is compared as it
                                // is.
                                int size = setmath.data[(int)SetMath.IDX_DATA.SIZE];
                                // 設置サイズを置き換え
                                if (size == 0) {
                                    size = 1;
                                } else if (size == 1) {
                                    size = 2;
                                } else if (size == 2) {
                                    size = 4;
                                }
                                data.FurnitureSet fset = null;
                                // Each set is tried in array order but skipped when
                                // GameUtil.Random(100) is below 60. So the pick is random, and a
                                // node can stay empty even when a fitting set is in stock. A
                                // chosen set must match the size and have haveNum_ above 0, and
                                // placing it takes one from its stock.
                                for (int k = 0; k < apdat_.furnitureSet_.Length; k++) {
                                    if (GameUtil.Random(100) < 60) {
                                        continue;
                                    }
                                    if (size == apdat_.furnitureSet_[k].setSize_ && apdat_.furnitureSet_[k].haveNum_ > 0) {
                                        fset = apdat_.furnitureSet_[k];
                                        break;
                                    }
                                }
                                if (fset != null) {
                                    setmath.SetFurnitureSet(fset);
                                    fset.haveNum_--;
                                }
                            }
                            // お手伝い店員
                            for (int j = 0; j < store.clerk_kitchen.Length; j++) {
                                if (store.clerk_kitchen[j] != -1) {
                                    continue;
                                }
                                if (p_data.clerks_stock.Size() == 0) {
                                    break;
                                }
                                int idx = 0;
                                int clerk_id = ((JInteger)p_data.clerks_stock.ElementAt(idx)).IntValue();
                                p_data.clerks_stock.RemoveElementAt(idx);
                                store.clerk_kitchen[j] = clerk_id;
                                // Each seated clerk is passed to apdat_.hm.AddClerk with store i
                                // and the kitchen job, and its jobInfo_ is set to match. This
                                // keeps the seat array and the clerk data in step.
                                apdat_.hm.AddClerk(i, (int)HumanManager.JOBINFO.KITCHEN, clerk_id);
                                apdat_.clerkData_[clerk_id].jobInfo_ = (int)HumanManager.JOBINFO.KITCHEN;
                            }
                            for (int j = 0; j < store.clerk_hall.Length; j++) {
                                if (store.clerk_hall[j] != -1) {
                                    continue;
                                }
                                if (p_data.clerks_stock.Size() == 0) {
                                    break;
                                }
                                int idx = 0;
                                int clerk_id = ((JInteger)p_data.clerks_stock.ElementAt(idx)).IntValue();
                                p_data.clerks_stock.RemoveElementAt(idx);
                                store.clerk_hall[j] = clerk_id;
                                // Same registration as the kitchen loop, with the hall job.
                                apdat_.hm.AddClerk(i, (int)HumanManager.JOBINFO.HALL, clerk_id);
                                apdat_.clerkData_[clerk_id].jobInfo_ = (int)HumanManager.JOBINFO.HALL;
                            }
                            p_data.SetClerkBelongStoreId();
                            // メニュー
                            for (int j = 0; j < store.menu_set.Length; j++) {
                                // Every menu slot of the store gets a menu chosen through
                                // GameUtil.Random over menu_.Length. The same menu can fill
                                // several slots.
                                data.Menu.SetMenuSet(store, j, apdat_.menu_[GameUtil.Random(apdat_.menu_.Length)]);
                            }
                        }
                        // Store parameters are recomputed once, after every store has been filled.
                        p_data.RefreshStoreParam();
                    }
                }
                if (select_ == 13) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // The removal slot wraps over three fixed values, 0 to 2. Confirm removes
                        // that slot and pops the form.
                        CH_ID_STOREINDEX_REMOVE = (CH_ID_STOREINDEX_REMOVE - 1 + 3)%3;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        CH_ID_STOREINDEX_REMOVE = (CH_ID_STOREINDEX_REMOVE + 1 + 3)%3;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        p_data.RemoveStore(CH_ID_STOREINDEX_REMOVE);
                        return formMan_.Pop();
                    }
                }
                // This row is compared with PAGEOFF_ANIME. FLG_PROCESSTIME flips between 0 and 1
                // through a two-value wrap.
                if (select_ == PAGEOFF_ANIME) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.FLG_PROCESSTIME = (GameForm.FLG_PROCESSTIME - 1 + 2)%2;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.FLG_PROCESSTIME = (GameForm.FLG_PROCESSTIME + 1 + 2)%2;
                    }
                }
                if (select_ == 15) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // DISP_STOREEVA flips between 0 and 1 the same way.
                        Human.DISP_STOREEVA = (Human.DISP_STOREEVA - 1 + 2)%2;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        Human.DISP_STOREEVA = (Human.DISP_STOREEVA + 1 + 2)%2;
                    }
                }
                // Soft label 2 closes the debug form from any row of this page. Every page ends
                // with the same check.
                if (apdat_.IsPushSoftLabel(2)) {
                    return formMan_.Pop();
                }
            } else if (state_ == 1) {
                if (canvas_.CheckKeyRepeat(1<<17)) {
                    // Page 1 uses PAGEOFF_ANIME as its row count, and the rows handled here run
                    // from 0 to 13.
                    select_ = (select_ - 1 + PAGEOFF_ANIME)%PAGEOFF_ANIME;
                }
                if (canvas_.CheckKeyRepeat(1<<19)) {
                    select_ = (select_ + 1 + PAGEOFF_ANIME)%PAGEOFF_ANIME;
                }
                if (select_ == 0) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        state_ = (state_ - 1 + page)%page;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        state_ = (state_ + 1)%page;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        state_ = (state_ + 1)%page;
                    }
                }
                if (select_ == 1) {
                    // The four day-length rows share one pattern. DAY_SECOND moves by 1 on 1<<16
                    // and 1<<18 and by 10 on 1<<4 and 1<<6, and is held in 1 to 1000. The floor of
                    // 1 keeps the divisor below above zero.
                    int old_second = AppData.DAY_SECOND1;
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        AppData.DAY_SECOND1 = AppData.ClampMin(AppData.DAY_SECOND1 - 1, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        AppData.DAY_SECOND1 = AppData.ClampMax(AppData.DAY_SECOND1 + 1, 1000);
                    }
                    if (canvas_.CheckKeyRepeat(1<<4)) {
                        AppData.DAY_SECOND1 = AppData.ClampMin(AppData.DAY_SECOND1 - 10, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<6)) {
                        AppData.DAY_SECOND1 = AppData.ClampMax(AppData.DAY_SECOND1 + 10, 1000);
                    }
                    // FRAME_TIME1 is recomputed only on change, with integer division. For
                    // example, 50 gives 10800/1000 = 10, 1 gives 540, and any value above 540
                    // gives 0.
                    if (old_second != AppData.DAY_SECOND1) {
                        AppData.FRAME_TIME1 = 10800/(AppData.DAY_SECOND1*20);
                    }
                }
                if (select_ == 2) {
                    int old_second = AppData.DAY_SECOND2;
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        AppData.DAY_SECOND2 = AppData.ClampMin(AppData.DAY_SECOND2 - 1, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        AppData.DAY_SECOND2 = AppData.ClampMax(AppData.DAY_SECOND2 + 1, 1000);
                    }
                    if (canvas_.CheckKeyRepeat(1<<4)) {
                        AppData.DAY_SECOND2 = AppData.ClampMin(AppData.DAY_SECOND2 - 10, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<6)) {
                        AppData.DAY_SECOND2 = AppData.ClampMax(AppData.DAY_SECOND2 + 10, 1000);
                    }
                    if (old_second != AppData.DAY_SECOND2) {
                        // Same formula as FRAME_TIME1; for example, 100 gives 10800/2000 = 5.
                        AppData.FRAME_TIME2 = 10800/(AppData.DAY_SECOND2*20);
                    }
                }
                if (select_ == 3) {
                    int old_second = AppData.DAY_SECOND3;
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        AppData.DAY_SECOND3 = AppData.ClampMin(AppData.DAY_SECOND3 - 1, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        AppData.DAY_SECOND3 = AppData.ClampMax(AppData.DAY_SECOND3 + 1, 1000);
                    }
                    if (canvas_.CheckKeyRepeat(1<<4)) {
                        AppData.DAY_SECOND3 = AppData.ClampMin(AppData.DAY_SECOND3 - 10, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<6)) {
                        AppData.DAY_SECOND3 = AppData.ClampMax(AppData.DAY_SECOND3 + 10, 1000);
                    }
                    if (old_second != AppData.DAY_SECOND3) {
                        // Same formula; for example, 200 gives 10800/4000 = 2.
                        AppData.FRAME_TIME3 = 10800/(AppData.DAY_SECOND3*20);
                    }
                }
                if (select_ == 4) {
                    int old_second = AppData.DAY_SECOND4;
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        AppData.DAY_SECOND4 = AppData.ClampMin(AppData.DAY_SECOND4 - 1, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        AppData.DAY_SECOND4 = AppData.ClampMax(AppData.DAY_SECOND4 + 1, 1000);
                    }
                    if (canvas_.CheckKeyRepeat(1<<4)) {
                        AppData.DAY_SECOND4 = AppData.ClampMin(AppData.DAY_SECOND4 - 10, 1);
                    }
                    if (canvas_.CheckKeyRepeat(1<<6)) {
                        AppData.DAY_SECOND4 = AppData.ClampMax(AppData.DAY_SECOND4 + 10, 1000);
                    }
                    if (old_second != AppData.DAY_SECOND4) {
                        // Same formula; for example, 300 gives 10800/6000 = 1.
                        AppData.FRAME_TIME4 = 10800/(AppData.DAY_SECOND4*20);
                    }
                }
                if (select_ == 5) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // OPEN_TIME, and CLOSE_TIME on the next row, are each held in 0 to 24.
                        GameForm.OPEN_TIME = AppData.ClampMin(GameForm.OPEN_TIME - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.OPEN_TIME = AppData.ClampMax(GameForm.OPEN_TIME + 1, 24);
                    }
                }
                if (select_ == 6) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.CLOSE_TIME = AppData.ClampMin(GameForm.CLOSE_TIME - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.CLOSE_TIME = AppData.ClampMax(GameForm.CLOSE_TIME + 1, 24);
                    }
                }
                if (select_ == 7) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // CUSTOMER_APPEAR_START, CUSTOMER_APPEAR_END, CUSTOMER_PROCESSION_END and
                        // CUSTOMER_RETURN_TIME all clamp to 0 to 180.
                        GameForm.CUSTOMER_APPEAR_START = AppData.ClampMin(GameForm.CUSTOMER_APPEAR_START - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.CUSTOMER_APPEAR_START = AppData.ClampMax(GameForm.CUSTOMER_APPEAR_START + 1, 180);
                    }
                }
                if (select_ == 8) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.CUSTOMER_APPEAR_END = AppData.ClampMin(GameForm.CUSTOMER_APPEAR_END - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.CUSTOMER_APPEAR_END = AppData.ClampMax(GameForm.CUSTOMER_APPEAR_END + 1, 180);
                    }
                }
                if (select_ == 9) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.CUSTOMER_PROCESSION_END = AppData.ClampMin(GameForm.CUSTOMER_PROCESSION_END - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.CUSTOMER_PROCESSION_END = AppData.ClampMax(GameForm.CUSTOMER_PROCESSION_END + 1, 180);
                    }
                }
                if (select_ == 10) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // CUSTOMER_RETURN_NIGHT wraps over 144 values instead of clamping, so
                        // lowering 0 gives 143. 144 is also the per-day slot count used by the
                        // clock row on page 0.
                        GameForm.CUSTOMER_RETURN_NIGHT = (GameForm.CUSTOMER_RETURN_NIGHT - 1 + 144)%144;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.CUSTOMER_RETURN_NIGHT = (GameForm.CUSTOMER_RETURN_NIGHT + 1 + 144)%144;
                    }
                }
                if (select_ == 11) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.CUSTOMER_RETURN_TIME = AppData.ClampMin(GameForm.CUSTOMER_RETURN_TIME - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.CUSTOMER_RETURN_TIME = AppData.ClampMax(GameForm.CUSTOMER_RETURN_TIME + 1, 180);
                    }
                }
                if (select_ == 12) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // REOLDER_PROHIBIT is held in 0 to 180.
                        SetMath.REOLDER_PROHIBIT = AppData.ClampMin(SetMath.REOLDER_PROHIBIT - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        SetMath.REOLDER_PROHIBIT = AppData.ClampMax(SetMath.REOLDER_PROHIBIT + 1, 180);
                    }
                }
                if (select_ == 13) {
                    // The pulse sets all four day lengths to 50 times the next rate and recomputes
                    // their frame times. CH_ID_VIRTUALTIME then advances through 0 to 4, so
                    // presses starting from 0 give 50, 100, 150, 200 and 250, then wrap back to
                    // 50. For example, index 2 gives rate 3, a day length of 150 and a frame time
                    // of 10800/3000 = 3.
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        int rate = CH_ID_VIRTUALTIME + 1;
                        AppData.DAY_SECOND1 = 50*rate;
                        AppData.DAY_SECOND2 = 50*rate;
                        AppData.DAY_SECOND3 = 50*rate;
                        AppData.DAY_SECOND4 = 50*rate;
                        AppData.FRAME_TIME1 = 10800/(AppData.DAY_SECOND1*20);
                        AppData.FRAME_TIME2 = 10800/(AppData.DAY_SECOND2*20);
                        AppData.FRAME_TIME3 = 10800/(AppData.DAY_SECOND3*20);
                        AppData.FRAME_TIME4 = 10800/(AppData.DAY_SECOND4*20);
                        CH_ID_VIRTUALTIME = (CH_ID_VIRTUALTIME + 1)%5;
                    }
                }
                if (apdat_.IsPushSoftLabel(2)) {
                    return formMan_.Pop();
                }
            } else if (state_ == 2) {
                if (canvas_.CheckKeyRepeat(1<<17)) {
                    // Page 2 has five rows: the page switch and one row per MENU_BACK entry.
                    select_ = (select_ - 1 + 5)%5;
                }
                if (canvas_.CheckKeyRepeat(1<<19)) {
                    select_ = (select_ + 1 + 5)%5;
                }
                if (select_ == 0) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        state_ = (state_ - 1 + page)%page;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        state_ = (state_ + 1)%page;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        state_ = (state_ + 1)%page;
                    }
                }
                if (select_ == 1) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // MENU_BACK entries 0 to 3 are each held in 0 to 255.
                        GameForm.MENU_BACK[0] = AppData.ClampMin(GameForm.MENU_BACK[0] - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.MENU_BACK[0] = AppData.ClampMax(GameForm.MENU_BACK[0] + 1, 255);
                    }
                }
                if (select_ == 2) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.MENU_BACK[1] = AppData.ClampMin(GameForm.MENU_BACK[1] - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.MENU_BACK[1] = AppData.ClampMax(GameForm.MENU_BACK[1] + 1, 255);
                    }
                }
                if (select_ == 3) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.MENU_BACK[2] = AppData.ClampMin(GameForm.MENU_BACK[2] - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.MENU_BACK[2] = AppData.ClampMax(GameForm.MENU_BACK[2] + 1, 255);
                    }
                }
                if (select_ == 4) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        GameForm.MENU_BACK[3] = AppData.ClampMin(GameForm.MENU_BACK[3] - 1, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        GameForm.MENU_BACK[3] = AppData.ClampMax(GameForm.MENU_BACK[3] + 1, 255);
                    }
                }
                if (apdat_.IsPushSoftLabel(2)) {
                    return formMan_.Pop();
                }
            } else if (state_ == 3) {
                if (canvas_.CheckKeyRepeat(1<<17)) {
                    // Page 3 has five rows.
                    select_ = (select_ - 1 + 5)%5;
                }
                if (canvas_.CheckKeyRepeat(1<<19)) {
                    select_ = (select_ + 1 + 5)%5;
                }
                if (select_ == 0) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        state_ = (state_ - 1 + page)%page;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        state_ = (state_ + 1)%page;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        state_ = (state_ + 1)%page;
                    }
                }
                if (select_ == 1) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // The Test values have no bounds, and the pulse resets the value to 0. The
                        // same holds for the next two rows.
                        Test.TEST_VALUE1--;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        Test.TEST_VALUE1++;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        Test.TEST_VALUE1 = 0;
                    }
                }
                if (select_ == 2) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        Test.TEST_VALUE2--;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        Test.TEST_VALUE2++;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        Test.TEST_VALUE2 = 0;
                    }
                }
                if (select_ == 3) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        Test.TEST_VALUE3--;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        Test.TEST_VALUE3++;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        Test.TEST_VALUE3 = 0;
                    }
                }
                if (select_ == 4) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // 2 - x swaps 0 and 2 while 1 maps to itself, so both keys toggle
                        // FLG_TABLEOPT the same way.
                        SetMath.FLG_TABLEOPT = 2 - SetMath.FLG_TABLEOPT;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        SetMath.FLG_TABLEOPT = 2 - SetMath.FLG_TABLEOPT;
                    }
                }
                if (apdat_.IsPushSoftLabel(2)) {
                    return formMan_.Pop();
                }
            } else if (state_ == 4) {
                if (canvas_.CheckKeyRepeat(1<<17)) {
                    // Page 4 has seven rows, and row 1 has no action.
                    select_ = (select_ - 1 + 7)%7;
                }
                if (canvas_.CheckKeyRepeat(1<<19)) {
                    select_ = (select_ + 1 + 7)%7;
                }
                if (select_ == 0) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        state_ = (state_ - 1 + page)%page;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        state_ = (state_ + 1)%page;
                    }
                    if (canvas_.CheckKeyPulse(1<<20)) {
                        state_ = (state_ + 1)%page;
                    }
                }
                if (select_ == 1) {
                }
                if (select_ == 2) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // target_lv wraps over 0 to 9. initFavor_lv and goal_lv on the next rows
                        // wrap over 0 to 99.
                        apdat_.frmMiniGame_.target_lv = (apdat_.frmMiniGame_.target_lv - 1 + 10)%10;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.frmMiniGame_.target_lv = (apdat_.frmMiniGame_.target_lv + 1)%10;
                    }
                }
                if (select_ == 3) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        apdat_.frmMiniGame_.initFavor_lv = (apdat_.frmMiniGame_.initFavor_lv - 1 + 100)%100;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.frmMiniGame_.initFavor_lv = (apdat_.frmMiniGame_.initFavor_lv + 1)%100;
                    }
                }
                if (select_ == 4) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        apdat_.frmMiniGame_.goal_lv = (apdat_.frmMiniGame_.goal_lv - 1 + 100)%100;
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.frmMiniGame_.goal_lv = (apdat_.frmMiniGame_.goal_lv + 1)%100;
                    }
                }
                if (select_ == 5) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // GAME_LIMIT moves in steps of 10 within 0 to 10000.
                        apdat_.frmMiniGame_.GAME_LIMIT = AppData.ClampMin(apdat_.frmMiniGame_.GAME_LIMIT - 10, 0);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.frmMiniGame_.GAME_LIMIT = AppData.ClampMax(apdat_.frmMiniGame_.GAME_LIMIT + 10, 10000);
                    }
                }
                if (select_ == 6) {
                    if (canvas_.CheckKeyRepeat(1<<16)) {
                        // ITEM_ENEMYCHARGE_TIME has a floor of 3 rather than 0.
                        apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME = AppData.ClampMin(apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME - 1, 3);
                    }
                    if (canvas_.CheckKeyRepeat(1<<18)) {
                        apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME = AppData.ClampMax(apdat_.frmMiniGame_.ITEM_ENEMYCHARGE_TIME + 1, 10000);
                    }
                }
                // On this page the pulse is checked outside the row tests, so it fires from any
                // row. It calls Pop and then pushes apdat_.frmMiniGame_, the form whose fields the
                // rows above edit.
                if (canvas_.CheckKeyPulse(1<<20)) {
                    Pop();
                    Push(apdat_.frmMiniGame_);
                    return true;
                }
                if (apdat_.IsPushSoftLabel(2)) {
                    return formMan_.Pop();
                }
            }
            // Reached when no closing action fired, which keeps the form open.
            return true;
        }
    }

}
