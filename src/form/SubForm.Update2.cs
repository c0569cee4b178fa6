/*
 * Runs one frame of input and state changes for the SubForm screen types, choosing a branch by
 * type_. Types not handled here go to Update3, except TYPE_CLERK_JOBOFFER, which does nothing.
 * Most branches advance frame_, move a cursor with CheckKeyRepeat and act on a CheckKeyPulse
 * confirm or a soft label, then push a child form or dialog or pop through FormManager. A child's
 * answer comes back through dialog_ or subForm_: the branch keeps the pushed form, reads its
 * result_ and value1_ on a later frame, then clears the field. Purchases compare the cost with
 * apdat_.save_.lngs[0] before SubMoney, and the store fades change the store on fixed frame counts
 * built from FADE_TIME_V, FADE_TIME_WAIT and NEWOPEN_WAIT.
 */
using java.lang;
using java.util;
using data;
using game;
using main;
using kairo.common.cfg;
using kairo.unity;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// Where a branch returns through Push or Pop, their value is passed straight back. Every
        /// other path ends with true at the bottom.
        /// </summary>
        private bool Update2()
        {
            // The singleton is fetched once per call and used by most branches to pop the current
            // screen. Some branches pop through formMan_ instead.
            FormManager formManager = FormManager.GetInstance();
            // Menu-set screen. Page 0 is a three-column grid of the current store's menu_set
            // slots, with a 99 row above it for changing store. Page 1 is a three-item action list
            // for the slot under the cursor.
            if (type_ == TYPE_MENU_SET)
            {
                frame_++;
                // dialog_ is checked on the frame after the dialog closes. result_ 0 is the
                // affirmative button and ends the screen. Any other result only clears the dialog
                // so input resumes.
                if ((object)dialog_ != null)
                {
                    // The dialog result is handled before any key, so the answer given in the
                    // dialog is acted on before this frame's input.
                    if (dialog_.result_ == 0)
                    {
                        // Cleared first so the handled result is not read again on a later frame.
                        dialog_ = null;
                        // New marks are cleared on this exit as well as on the direct exit below,
                        // so leaving by either route removes them.
                        p_data.ChMenuAndFoodNewMark();
                        return formManager.Pop();
                    }
                    // Any other result_, including a declined dialog, only drops the reference,
                    // and this frame's keys are then processed as usual.
                    dialog_ = null;
                }
                if (page_ == 0)
                {
                    // 99 is the "above the grid" sentinel. menuSet_index must be set back to a
                    // real slot before it is used to index menu_set.
                    if (data.Menu.menuSet_index == 99)
                    {
                        // KEY_DOWN has priority. SelectMoveStoreIndex only gets the chance to
                        // change the store on frames where KEY_DOWN is not repeating.
                        if (canvas_.CheckKeyRepeat(KEY_DOWN))
                        {
                            // Re-entering the grid always lands on the first slot, not on the
                            // column the cursor left from.
                            data.Menu.menuSet_index = 0;
                        }
                        else
                        {
                            // SelectMoveStoreIndex is given the current store index and returns
                            // the index to keep, which may be unchanged.
                            data.Menu.menuSet_storeIndex = p_data.SelectMoveStoreIndex(data.Menu.menuSet_storeIndex);
                        }
                    }
                    else
                    {
                        // The count is read on every frame, so a store change made on the sentinel
                        // row is reflected as soon as the cursor re-enters the grid.
                        int menuSetCount = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
                        // The four key checks are separate ifs, so two keys can act on the same
                        // frame. For example, with 9 slots and index 4, UP gives 1 and DOWN then
                        // gives 4 again.
                        if (canvas_.CheckKeyRepeat(KEY_UP))
                        {
                            if (data.Menu.menuSet_index >= 3)
                            {
                                // The grid has three columns. Stepping back three moves one row
                                // up, and adding menuSetCount before the modulo keeps the result
                                // non-negative. For example, with 9 slots and index 4: (4 - 3 + 9)
                                // % 9 = 1.
                                data.Menu.menuSet_index = (data.Menu.menuSet_index - 3 + menuSetCount) % menuSetCount;
                            }
                            else
                            {
                                // Stepping up from the top row leaves the grid and parks the
                                // cursor on the sentinel 99. In that state, the block above
                                // changes the store with the other keys instead of moving in the
                                // grid.
                                data.Menu.menuSet_index = 99;
                            }
                        }
                        // The bounds check stops the cursor from wrapping past the last row. For
                        // example, with 9 slots, index 6 stays put because 6 + 3 is not less than
                        // 9.
                        if (canvas_.CheckKeyRepeat(KEY_DOWN) && data.Menu.menuSet_index + 3 < menuSetCount)
                        {
                            // Because of the bounds check, adding menuSetCount and taking the
                            // modulo never changes the result here. For example, index 2 with 9
                            // slots gives 5.
                            data.Menu.menuSet_index = (data.Menu.menuSet_index + 3 + menuSetCount) % menuSetCount;
                        }
                        // Index % 3 == 0 is the left column, so the cursor cannot step sideways
                        // into the previous row.
                        if (canvas_.CheckKeyRepeat(KEY_LEFT) && data.Menu.menuSet_index % 3 != 0)
                        {
                            // The left column is excluded, so the index is at least 1 and the
                            // result is simply index - 1. For example, 4 becomes 3.
                            data.Menu.menuSet_index = (data.Menu.menuSet_index - 1 + menuSetCount) % menuSetCount;
                        }
                        // Index % 3 == 2 is the right column, so the cursor stays within its row.
                        if (canvas_.CheckKeyRepeat(KEY_RIGHT) && data.Menu.menuSet_index % 3 != 2)
                        {
                            // Only the right column is excluded, so the modulo can still wrap. For
                            // example, with 8 slots, index 7 is in the middle column, and (7 + 1 +
                            // 8) % 8 gives 0, the first slot.
                            data.Menu.menuSet_index = (data.Menu.menuSet_index + 1 + menuSetCount) % menuSetCount;
                        }
                    }
                }
                else if (page_ == 1)
                {
                    // The three actions form a wrapping list. From 0, UP gives (0 - 1 + 3) % 3 =
                    // 2.
                    if (canvas_.CheckKeyRepeat(KEY_UP))
                    {
                        select_ = (select_ - 1 + 3) % 3;
                    }
                    if (canvas_.CheckKeyRepeat(KEY_DOWN))
                    {
                        select_ = (select_ + 1) % 3;
                    }
                }
                // The debug key state reuses TYPE_GET_GUEST as its key value. With
                // Config.DEBUG_CMD set, holding it acts like the confirm pulse on every frame. The
                // same pattern repeats on every screen below.
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // On the sentinel row, confirm only drops into the grid, the same as KEY_DOWN
                    // there.
                    if (data.Menu.menuSet_index == 99)
                    {
                        data.Menu.menuSet_index = 0;
                    }
                    else if (page_ == 0)
                    {
                        // A slot holding 99 is empty. When it is empty, or value1_ is 1, the menu
                        // chooser opens directly and the three-option page is skipped.
                        if (value1_ == 1 || p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index] == 99)
                        {
                            // The chooser is pushed without changing page_, so this screen is
                            // still on the grid when the chooser closes.
                            return base.Push(new SubForm(TYPE_MENU_SELECT));
                        }
                        // Otherwise the action list opens with its cursor back on the first item.
                        page_ = 1;
                        select_ = 0;
                    }
                    else if (page_ == 1)
                    {
                        // page_ is set back to 0 before any child is pushed, so this screen shows
                        // the grid again when the child closes.
                        page_ = 0;
                        if (select_ == 0)
                        {
                            // The event is raised before the food-select screen is pushed.
                            apdat_.ExecEvent(TYPE_GET_NEWMENU, null, null);
                            return base.Push(new SubForm(TYPE_MENUSTREN_FOODSELECT));
                        }
                        if (select_ == 1)
                        {
                            return base.Push(new SubForm(TYPE_MENU_SELECT));
                        }
                        if (select_ == 2)
                        {
                            return base.Push(new SubForm(TYPE_MENU_INFO));
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Soft label 2 is only checked on frames without confirm and acts as back. On
                    // page 0 it leaves the screen, and on page 1 it returns to the grid.
                    if (page_ == 0)
                    {
                        // value1_ 0 exits at once after clearing new marks. Any other value asks
                        // first through the dialog handled at the top of this branch.
                        if (value1_ == 0)
                        {
                            p_data.ChMenuAndFoodNewMark();
                            // The value of Pop is not returned here, so the method goes on to
                            // return true at the end.
                            formManager.Pop();
                        }
                        else
                        {
                            // The dialog is kept in dialog_ so the check at the top of this branch
                            // reads its result_ on a later frame.
                            dialog_ = MakeDialog("ﾒﾆｭｰ設定を終了して<br>よろしいですか", BUTTONSTR_HAI_IIE);
                            return base.Push(dialog_);
                        }
                    }
                    else
                    {
                        // Returning to the grid from the action list redraws every form.
                        page_ = 0;
                        formMan_.DrawAllForms();
                    }
                }
                else if (apdat_.IsPushSoftLabel(14))
                {
                    // Soft label 14 opens the info screen only from the grid page. On page 1 it
                    // does nothing.
                    if (page_ == 0)
                    {
                        return base.Push(new SubForm(TYPE_MENU_INFO));
                    }
                }
                else if (apdat_.IsPushSoftLabel(8) && data.Menu.menuSet_index != 99)
                {
                    // Soft label 8 removes the slot under the cursor from the current store. The
                    // 99 test in the condition keeps the sentinel from being used as an index. It
                    // works from either page and always leaves page_ at 0.
                    data.Menu.RemoveMenuSet(p_data.now_store[data.Menu.menuSet_storeIndex], data.Menu.menuSet_index);
                    page_ = 0;
                }
            }
            else if (type_ == TYPE_GUESTOLDER_MENUSELECT)
            {
                // Guest order screen. It uses the same grid as the menu-set screen. Confirm asks
                // whether to order the highlighted menu, and soft label 2 asks whether to order
                // nothing. The dialog's value1_ tells the two questions apart when its result
                // comes back.
                frame_++;
                if ((object)dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        // The screen is popped before the guest is updated, so the order takes
                        // effect with the game screen current again.
                        formManager.Pop();
                        // The guest is looked up by the store index and human index held on this
                        // form, so both must be set on the form before it is pushed.
                        game.Human human = apdat_.hm.GetHumanFromId(nowStore_index, human_index);
                        // value1_ on the dialog records which question was asked. 1 means the
                        // guest orders nothing and is sent back through the script commands. 2
                        // means the highlighted menu is ordered.
                        if (dialog_.value1_ == 1)
                        {
                            // The guest's script is cleared first. A fixed sequence of commands is
                            // then added, ending with a state change to 10.
                            human.ClearScript();
                            human.AddCommandFlagOff(TYPE_CLERK_INFO_FROM_ALL);
                            human.Proc_registPartChair(human);
                            human.AddCommandChangeSeb(0);
                            human.AddCommandChangeState(10);
                        }
                        else if (dialog_.value1_ == 2)
                        {
                            // The ordered menu is read through the slot under the cursor when the
                            // result is handled. It is then recorded in older_menu as a pair of
                            // menu id and 1, and passed with the guest's map and table index to
                            // OlderDish.
                            data.Menu menu = apdat_.menu_[p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index]];
                            ((Vector<object>)human.older_menu).AddElement(new int[2] { menu.id_, 1 });
                            apdat_.hm.OlderDish(human.map_id, human.use_tableSetMath.index, menu.id_);
                            // The store evaluation step is applied with 1 for this guest after the
                            // dish is ordered.
                            data.PlayerData.CustomerGetStoreEva(1, human);
                        }
                        // Both dialog outcomes end the frame here with true, so no key is
                        // processed on the frame the answer is read.
                        dialog_ = null;
                        return true;
                    }
                    // A non-zero result_ drops the dialog, and the guest stays on this screen to
                    // choose again.
                    dialog_ = null;
                }
                // Unlike the menu-set screen, the sentinel here has no store switching. The only
                // way back into the grid is the key shown.
                if (data.Menu.menuSet_index == 99)
                {
                    if (canvas_.CheckKeyRepeat(KEY_DOWN))
                    {
                        data.Menu.menuSet_index = 0;
                    }
                }
                else
                {
                    // The same three-column navigation as the menu-set grid is used here. The
                    // worked examples there apply unchanged.
                    int menuSetCount = p_data.now_store[data.Menu.menuSet_storeIndex].menu_set.Length;
                    if (canvas_.CheckKeyRepeat(KEY_UP))
                    {
                        if (data.Menu.menuSet_index >= 3)
                        {
                            data.Menu.menuSet_index = (data.Menu.menuSet_index - 3 + menuSetCount) % menuSetCount;
                        }
                        else
                        {
                            data.Menu.menuSet_index = 99;
                        }
                    }
                    if (canvas_.CheckKeyRepeat(KEY_DOWN) && data.Menu.menuSet_index + 3 < menuSetCount)
                    {
                        data.Menu.menuSet_index = (data.Menu.menuSet_index + 3 + menuSetCount) % menuSetCount;
                    }
                    if (canvas_.CheckKeyRepeat(KEY_LEFT) && data.Menu.menuSet_index % 3 != 0)
                    {
                        data.Menu.menuSet_index = (data.Menu.menuSet_index - 1 + menuSetCount) % menuSetCount;
                    }
                    if (canvas_.CheckKeyRepeat(KEY_RIGHT) && data.Menu.menuSet_index % 3 != 2)
                    {
                        data.Menu.menuSet_index = (data.Menu.menuSet_index + 1 + menuSetCount) % menuSetCount;
                    }
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // On the sentinel, confirm only re-enters the grid. On a slot holding 99
                    // nothing happens, so only a filled slot opens the order dialog.
                    if (data.Menu.menuSet_index == 99)
                    {
                        data.Menu.menuSet_index = 0;
                    }
                    else if (p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index] != 99)
                    {
                        // The menu record is found by taking the id stored in the slot and
                        // indexing apdat_.menu_ with it.
                        data.Menu selectedMenu = apdat_.menu_[p_data.now_store[data.Menu.menuSet_storeIndex].menu_set[data.Menu.menuSet_index]];
                        // The menu name is passed to LT together with the text that holds the <0>
                        // placeholder.
                        dialog_ = MakeDialog(LT("<0>で<br>よろしいですか", selectedMenu.name_), BUTTONSTR_HAI_IIE);
                        // value1_ 2 marks this as the order question for the result handling at
                        // the top of the branch.
                        dialog_.value1_ = 2;
                        return base.Push(dialog_);
                    }
                }
                else
                {
                    // Soft labels 2 and 14 are only checked on frames without a confirm press.
                    if (apdat_.IsPushSoftLabel(2))
                    {
                        dialog_ = MakeDialog("ﾒﾆｭｰを選択しないで<br>よろしいですか", BUTTONSTR_HAI_IIE);
                        // value1_ 1 marks this as the order-nothing question, which leads to the
                        // script commands above when confirmed.
                        dialog_.value1_ = 1;
                        return base.Push(dialog_);
                    }
                    if (apdat_.IsPushSoftLabel(14) && page_ == 0)
                    {
                        return base.Push(new SubForm(TYPE_MENU_INFO));
                    }
                }
            }
            else if (type_ == TYPE_LEADER_STUDY)
            {
                // Store picker for a leader plan. select_ holds a slot of now_store and is moved
                // each frame by SelectMoveStoreIndexUpDown, which returns the slot to keep.
                frame_++;
                select_ = p_data.SelectMoveStoreIndexUpDown(select_);
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // select_ indexes now_store directly, so SelectMoveStoreIndexUpDown must keep
                    // it inside the array.
                    data.Store store = p_data.now_store[select_];
                    // A null store is an unopened slot. Confirming on it is consumed without
                    // effect.
                    if (store == null)
                    {
                        return true;
                    }
                    // -1 means this store has no plan running. Otherwise the running plan's name
                    // is shown through an event instead of opening the chooser, with the store
                    // number shown 1-based.
                    if (store.acting_leaderInstructId_ == -1)
                    {
                        SubForm leaderForm = new SubForm(TYPE_LEADER_STUDY2);
                        // The chosen slot reaches the plan list through nowStore_index. That
                        // screen passes it on to DecideLeaderInstruct or to its follow-up chooser.
                        leaderForm.nowStore_index = select_;
                        return base.Push(leaderForm);
                    }
                    data.ManagePlan actingPlan = apdat_.mplan_[store.acting_leaderInstructId_];
                    // The event text joins the 1-based slot and the plan name with a tab. For
                    // example, a store in slot 0 gives "1", a tab, then the name.
                    apdat_.ExecEvent(TYPE_TABLE_CHANGE, (select_ + 1) + "\t" + actingPlan.name_, null);
                    return true;
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    // This is reached only when confirm was not pressed, because every confirm
                    // path above returns.
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_LEADER_STUDY2)
            {
                // Plan list. ary1 holds the ManagePlan entries on offer and select_ the
                // highlighted one, shown through a five-row scrolling window.
                frame_++;
                // An empty plan list pops immediately. This also guards the modulo by planCount
                // below against division by zero.
                if (((Vector<object>)ary1).Size() == 0)
                {
                    formManager.Pop();
                    return true;
                }
                // subForm_ is a follow-up chooser pushed by SelectLeaderInstruct. Its result_ 0
                // commits the plan for the store index it carries, not this screen's
                // nowStore_index.
                if ((object)subForm_ != null)
                {
                    if (subForm_.result_ == 0)
                    {
                        // The committed plan is taken at select_, the same index that was
                        // highlighted when the chooser was pushed.
                        data.ManagePlan decidedPlan = (data.ManagePlan)((Vector<object>)ary1).ElementAt(select_);
                        int decideResult = decidedPlan.DecideLeaderInstruct(subForm_.nowStore_index);
                        subForm_ = null;
                        // DecideLeaderInstruct returns 1 on success and 2 when funds are short.
                        // Any other value falls through, so the screen stays open.
                        if (decideResult == 1)
                        {
                            // On success the game form is made current before the events below are
                            // raised.
                            formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
                            // Event 209 fires once. It needs a task-4 plan whose target store has
                            // a smaller extend_num than the player's store in slot 0 to 2.
                            if (!apdat_.CheckAlreadyEvent(209) && decidedPlan.task_ == 4)
                            {
                                int targetStoreId = -1;
                                // acting_dataAry may be empty, and then targetStoreId stays -1 and
                                // the event check is skipped.
                                if (decidedPlan.acting_dataAry.Length >= 1)
                                {
                                    targetStoreId = decidedPlan.acting_dataAry[0];
                                }
                                if (decidedPlan.taskOpt_storeNumber_ >= 0 && decidedPlan.taskOpt_storeNumber_ <= 2 && targetStoreId != -1)
                                {
                                    data.Store currentStore = p_data.now_store[decidedPlan.taskOpt_storeNumber_];
                                    data.Store targetStore = apdat_.store_[targetStoreId];
                                    // For example, a slot store with extend_num 2 and a target
                                    // with extend_num 1 raises event 209. Equal values do not.
                                    if (currentStore != null && currentStore.extend_num > targetStore.extend_num)
                                    {
                                        apdat_.ExecEvent(209, null, null);
                                    }
                                }
                            }
                            // Event 15 is raised on every successful commit, after the one-time
                            // check for event 209.
                            apdat_.ExecEvent(15, null, null);
                            // Every plan loses its new mark once any plan is committed, not only
                            // the chosen one.
                            for (int i = 0; i < apdat_.mplan_.Length; i++)
                            {
                                apdat_.mplan_[i].new_ = false;
                            }
                            return true;
                        }
                        if (decideResult == 2)
                        {
                            // subForm_ was already cleared, so once this dialog closes the list
                            // takes input again with the same selection.
                            dialog_ = MakeDialog("資金が足りません");
                            return base.Push(dialog_);
                        }
                    }
                    // A rejected chooser, or a DecideLeaderInstruct value other than 1 or 2,
                    // leaves the list open with the same selection.
                    subForm_ = null;
                }
                // The selection is saved before the keys are read so a change can be detected
                // below.
                int previousSelect = select_;
                int planCount = ((Vector<object>)ary1).Size();
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    // With 6 plans, UP from 0 gives (0 - 1 + 6) % 6 = 5, the last plan.
                    select_ = (select_ - 1 + planCount) % planCount;
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    select_ = (select_ + 1) % planCount;
                }
                // The explanation text is rebuilt only when the selection changes. Flush shows it
                // fully at once instead of typing it out.
                if (previousSelect != select_)
                {
                    data.ManagePlan shownPlan = (data.ManagePlan)((Vector<object>)ary1).ElementAt(select_);
                    // A new TextLayout is built on each change instead of reusing the old one, so
                    // no typed-out state carries over.
                    textLay_ = new TextLayout();
                    textLay_.SetSize(218f, 38f);
                    textLay_.SetSpeed(2000);
                    textLay_.SetColor(SC_WINDOW_BLACK);
                    textLay_.SetLineSpace(4);
                    textLay_.SetText(shownPlan.explain_);
                    textLay_.Flush();
                }
                // value1_ follows select_ on every frame. This branch never reads it back.
                value1_ = select_;
                // Five rows are visible. The scroll offset is clamped so select_ is always inside
                // [scrollValue_, scrollValue_ + 4]. For example, select_ 7 with scrollValue_ 0
                // gives scrollValue_ 3.
                int visibleRows = 5;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + visibleRows <= select_)
                {
                    scrollValue_ = select_ - visibleRows + 1;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    data.ManagePlan selectedPlan = (data.ManagePlan)((Vector<object>)ary1).ElementAt(select_);
                    // The new mark is cleared on the chosen plan before it is known whether a
                    // chooser follows.
                    selectedPlan.new_ = false;
                    // SelectLeaderInstruct returns either a follow-up form or null. A form is kept
                    // in subForm_ and read at the top of this branch on a later frame.
                    subForm_ = selectedPlan.SelectLeaderInstruct();
                    // A plan with no chooser is committed straight away for this screen's store.
                    if ((object)subForm_ != null)
                    {
                        // The store slot and plan id are copied onto the chooser. The commit at
                        // the top reads nowStore_index back from it.
                        subForm_.nowStore_index = nowStore_index;
                        subForm_.mplan_index = selectedPlan.id_;
                        // The value of Push is not returned here, so the method goes on to return
                        // true.
                        base.Push(subForm_);
                    }
                    else
                    {
                        int decideResult = selectedPlan.DecideLeaderInstruct(nowStore_index);
                        if (decideResult == 1)
                        {
                            formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
                            apdat_.ExecEvent(15, null, null);
                            for (int j = 0; j < apdat_.mplan_.Length; j++)
                            {
                                apdat_.mplan_[j].new_ = false;
                            }
                            return true;
                        }
                        if (decideResult == 2)
                        {
                            dialog_ = MakeDialog("資金が足りません");
                            return base.Push(dialog_);
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    // Leaving without a choice also clears the new mark on every plan, after the
                    // pop.
                    formManager.Pop();
                    for (int k = 0; k < apdat_.mplan_.Length; k++)
                    {
                        apdat_.mplan_[k].new_ = false;
                    }
                }
            }
            else if (type_ == TYPE_TABLE_INFO)
            {
                // Table info for setmath_node[setMath_index] on the current store's map. Confirm
                // opens the change list for the same tile, and soft label 11 asks whether to
                // remove the placed set.
                if ((object)dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        dialog_ = null;
                        // The placed set goes back to stock (haveNum_ + 1) before it is detached
                        // from the tile.
                        game.SetMath setMath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
                        // If no set is on the tile, confirming the dialog only closes the screen.
                        if (setMath.furniture_set != null)
                        {
                            setMath.furniture_set.haveNum_++;
                            setMath.furniture_set = null;
                        }
                        return formManager.Pop();
                    }
                    dialog_ = null;
                }
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    SubForm tableChangeForm = new SubForm(TYPE_TABLE_CHANGE);
                    tableChangeForm.setMath_index = setMath_index;
                    // The tile index is copied so both screens act on the same SetMath.
                    return base.Push(tableChangeForm);
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(11))
                {
                    // The set is looked up again here. With no set on the tile, soft label 11 does
                    // nothing.
                    game.SetMath infoSetMath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
                    data.FurnitureSet placedSet = infoSetMath.furniture_set;
                    if (placedSet != null)
                    {
                        dialog_ = MakeDialog(LT("<0>を<br>撤去します", placedSet.name_), BUTTONSTR_HAI_IIE);
                        return base.Push(dialog_);
                    }
                }
            }
            else if (type_ == TYPE_TABLE_CHANGE)
            {
                // Furniture list for one tile. ary1 holds set ids as JInteger, with -1 as the
                // entry that stores the placed set away. Dialogs pushed from this screen are
                // resolved here on a later frame, keyed by the id at select_ and by value1_.
                if ((object)dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        game.SetMath dialogSetMath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
                        // ary1 holds furniture set ids as JInteger, where -1 is the "store it
                        // away" entry.
                        int dialogSetId = ((JInteger)((Vector<object>)ary1).ElementAt(select_)).IntValue();
                        if (dialogSetId == -1)
                        {
                            if (dialogSetMath.furniture_set != null)
                            {
                                // Storing away only detaches the set from the tile. haveNum_ is
                                // not changed on this path.
                                dialogSetMath.furniture_set = null;
                            }
                            formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
                            // UpdateFSetNewMark runs on each path here that returns to the game
                            // form after a change.
                            UpdateFSetNewMark();
                            return true;
                        }
                        data.FurnitureSet boughtSet = apdat_.furnitureSet_[dialogSetId];
                        // save_.lngs[0] is compared as available money before SubMoney. Nothing is
                        // deducted when funds are short.
                        if (boughtSet.cost_ > apdat_.save_.lngs[0])
                        {
                            // The purchase is refused with no change. Control then reaches the
                            // clear below, and the list keeps taking input.
                            base.Push(MakeDialog("資金が足りません"));
                        }
                        else
                        {
                            // The second argument is 0 on every furniture purchase in this branch.
                            // Other screens in this method pass 2, 3 or 4.
                            apdat_.SubMoney(boughtSet.cost_, 0);
                            // Stock rises by one on purchase. On the place path, BuildTable then
                            // puts the set on the tile.
                            boughtSet.haveNum_++;
                            // value1_ 1 means buy and place on the tile. The value 2 set by the
                            // purchase key means buy into stock only.
                            if (dialog_.value1_ == 1)
                            {
                                dialogSetMath.BuildTable(boughtSet.id_);
                                formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
                                UpdateFSetNewMark();
                                apdat_.frmGame_.SetAllDraw();
                                p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());
                                // Event 4 is raised with the set name on both purchase paths.
                                apdat_.ExecEvent(4, boughtSet.name_, null);
                                // ChGenePopularOver50 gets true only on this path. Placing from
                                // the list below passes false.
                                ChGenePopularOver50(true);
                                // Event 212 fires once, only for a four-seat set whose second
                                // furniture slot is filled (funiture_[1] != -1).
                                if (!apdat_.CheckAlreadyEvent(212) && boughtSet.setSize_ == 4 && boughtSet.funiture_[1] != -1)
                                {
                                    apdat_.ExecEvent(212, null, null);
                                }
                            }
                            else
                            {
                                // Buying into stock leaves this screen open and the tile
                                // unchanged.
                                apdat_.ExecEvent(4, boughtSet.name_, null);
                            }
                            dialog_ = null;
                            return true;
                        }
                    }
                    // This is reached for a non-zero result and for a refused purchase, so the
                    // list keeps taking input on this frame.
                    dialog_ = null;
                }
                frame_++;
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    // Size() is read twice here. With 4 entries, UP from 0 gives (0 - 1 + 4) % 4 =
                    // 3.
                    select_ = (select_ - 1 + ((Vector<object>)ary1).Size()) % ((Vector<object>)ary1).Size();
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    select_ = (select_ + 1) % ((Vector<object>)ary1).Size();
                }
                // Nine visible rows. The clamping works the same way as the five-row list above.
                int visibleRows = 9;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + visibleRows <= select_)
                {
                    scrollValue_ = select_ - visibleRows + 1;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    game.SetMath targetSetMath = apdat_.GetMaps()[apdat_.GetNowStoreIndex()].setmath_node[setMath_index];
                    int selectedSetId = ((JInteger)((Vector<object>)ary1).ElementAt(select_)).IntValue();
                    if (selectedSetId == -1)
                    {
                        // The store-away entry raises a dialog only when a set is on the tile. On
                        // an empty tile, confirm does nothing.
                        data.FurnitureSet currentSet = targetSetMath.furniture_set;
                        if (currentSet != null)
                        {
                            dialog_ = MakeDialog(LT("<0>を<br>倉庫にしまいます", currentSet.name_), BUTTONSTR_HAI_IIE);
                            return base.Push(dialog_);
                        }
                    }
                    else
                    {
                        data.FurnitureSet selectedSet = apdat_.furnitureSet_[selectedSetId];
                        // Choosing the set already on the tile changes nothing but closes the
                        // screen and reports it.
                        if (targetSetMath.furniture_set != null && targetSetMath.furniture_set.id_ == selectedSet.id_)
                        {
                            formManager.Pop();
                            formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
                            UpdateFSetNewMark();
                            // The report is pushed onto the game form as MakeSystemDialog type 1
                            // with the set name.
                            apdat_.frmGame_.Push(MakeSystemDialog(1, selectedSet.name_));
                            // The placed set's stock count drops by one after the game form
                            // becomes current.
                            targetSetMath.furniture_set.haveNum_--;
                            return true;
                        }
                        // A set with no stock is bought and placed in one step. With stock, it is
                        // placed without charge.
                        if (selectedSet.haveNum_ == 0)
                        {
                            // This is the same check as the dialog purchase path: the cost is
                            // compared with save_.lngs[0] before anything changes.
                            if (selectedSet.cost_ > apdat_.save_.lngs[0])
                            {
                                base.Push(MakeDialog("資金が足りません"));
                            }
                            else
                            {
                                // Money is taken and stock is raised before BuildTable, in the
                                // same order as the dialog purchase path.
                                apdat_.SubMoney(selectedSet.cost_, 0);
                                selectedSet.haveNum_++;
                                targetSetMath.BuildTable(selectedSet.id_);
                                formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
                                apdat_.frmGame_.SetAllDraw();
                                UpdateFSetNewMark();
                                p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());
                                ChGenePopularOver50(false);
                                apdat_.ExecEvent(4, selectedSet.name_, null);
                                if (!apdat_.CheckAlreadyEvent(212) && selectedSet.setSize_ == 4 && selectedSet.funiture_[1] != -1)
                                {
                                    apdat_.ExecEvent(212, null, null);
                                }
                                return true;
                            }
                        }
                        else
                        {
                            // Placing from stock charges nothing and leaves haveNum_ unchanged.
                            targetSetMath.BuildTable(selectedSet.id_);
                            formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
                            UpdateFSetNewMark();
                            p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());
                            ChGenePopularOver50(false);
                            // This report uses MakeSystemDialog type 0 and goes through
                            // apdat_.Push, unlike the type 1 report above, which goes to frmGame_.
                            apdat_.Push(MakeSystemDialog(0, selectedSet.name_));
                            if (!apdat_.CheckAlreadyEvent(212) && selectedSet.setSize_ == 4 && selectedSet.funiture_[1] != -1)
                            {
                                apdat_.ExecEvent(212, null, null);
                            }
                            return true;
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    game.Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
                    game.SetMath cancelSetMath = map.setmath_node[setMath_index];
                    if (cancelSetMath.furniture_set != null)
                    {
                        // Cancelling lowers the placed set's stock count by one.
                        cancelSetMath.furniture_set.haveNum_--;
                    }
                    formManager.Pop();
                    // New marks are refreshed after the pop.
                    UpdateFSetNewMark();
                }
                else if (apdat_.IsPushSoftLabel(16))
                {
                    // Soft label 16 offers a stock-only purchase of the highlighted id. The
                    // store-away entry (-1) is skipped.
                    int buySetId = ((JInteger)((Vector<object>)ary1).ElementAt(select_)).IntValue();
                    if (buySetId != -1)
                    {
                        data.FurnitureSet buySet = apdat_.furnitureSet_[buySetId];
                        // The set name and the price text from YEN are joined with a tab and
                        // passed to LT as the two values for <0> and <1>.
                        dialog_ = MakeDialog(LT("<0>を購入しますか<br>購入費：<1>", buySet.name_ + "\t" + YEN("円", buySet.cost_)), BUTTONSTR_HAI_IIE);
                        dialog_.value1_ = 2;
                        return base.Push(dialog_);
                    }
                }
            }
            else if (type_ == TYPE_STORE_START)
            {
                // Confirm and soft label 2 both just close this screen. The area start, TV news,
                // payment list, food list, mask clerk, clerk list and medal screens below use the
                // same two-key close.
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_AREA_START)
            {
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_TVNEWS)
            {
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_AREA_INFO || type_ == TYPE_AREA_INFO_FROM_M)
            {
                // Wrapping at int.MaxValue keeps this counter from overflowing into negative
                // values however long the area screen stays open. The other screens just
                // increment.
                frame_ = (frame_ + 1) % int.MaxValue;
                // Area_update is given this form and runs on every frame before input is checked.
                p_data.Area_update(this);
                // While the area map is still scrolling, this frame's input is ignored so a
                // confirm press cannot buy or extend a store mid-move.
                if (p_data.AREA_MOVE_CNT != 0)
                {
                    return true;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // Only TYPE_AREA_INFO acts on confirm. The FROM_M variant just closes.
                    if (type_ == TYPE_AREA_INFO)
                    {
                        // mplan_index names the plan that opened this screen. A task_ of 12
                        // chooses extension, and any other task_ chooses purchase.
                        data.ManagePlan areaPlan = apdat_.mplan_[mplan_index];
                        int ownedStoreNumber = -1;
                        for (int l = 0; l < p_data.now_store.Length; l++)
                        {
                            // page_ holds a store id on this screen. ownedStoreNumber is the
                            // player's slot (0 based) that already has that store, or -1.
                            if (p_data.now_store[l] != null && p_data.now_store[l].id_ == page_)
                            {
                                ownedStoreNumber = l;
                                break;
                            }
                        }
                        bool halfPrice = false;
                        // Task-4 plans pay half the price. Integer division rounds down, so a cost
                        // of 1001 becomes 500.
                        if (areaPlan.task_ == 4)
                        {
                            halfPrice = true;
                        }
                        if (areaPlan.task_ == 12)
                        {
                            // Extension needs the store to be in one of the player's slots
                            // already. Otherwise an event is raised and nothing is charged.
                            if (ownedStoreNumber != -1)
                            {
                                data.Store extendStore = apdat_.store_[page_];
                                // extend_num 2 is the limit, so a fully extended store cannot be
                                // extended again.
                                if (extendStore.extend_num >= 2)
                                {
                                    // The event is raised with no money taken.
                                    apdat_.ExecEvent(TYPE_STORE_INFO_TOP, null, null);
                                    return true;
                                }
                                // A store whose running plan is task 4 is rejected for extension.
                                if (extendStore.acting_leaderInstructId_ != -1)
                                {
                                    data.ManagePlan leaderPlan = apdat_.mplan_[extendStore.acting_leaderInstructId_];
                                    if (leaderPlan.task_ == 4)
                                    {
                                        apdat_.ExecEvent(TYPE_GUEST_STOREEVA, null, null);
                                        return true;
                                    }
                                }
                                // ClampMax keeps the cost_ index at 2 or below. For example,
                                // extend_num 1 reads cost_[2].
                                int nextExtend = main.AppData.ClampMax(extendStore.extend_num + 1, 2);
                                // For example, extend_num 0 reads cost_[1]. With halfPrice, a cost
                                // of 3000 becomes 1500 before the money check.
                                int extendCost = extendStore.cost_[nextExtend];
                                if (halfPrice)
                                {
                                    extendCost /= 2;
                                }
                                // The check comes after the halving, so a task-4 plan can afford
                                // what the full price would not.
                                if (extendCost > apdat_.save_.lngs[0])
                                {
                                    return base.Push(MakeDialog("資金が足りません"));
                                }
                                // Category 3, the same value the reform screen passes.
                                apdat_.SubMoney(extendCost, 3);
                                // The plan records the target store id, and for extension also the
                                // player's slot. result_ 0 tells the caller the purchase went
                                // through.
                                areaPlan.acting_dataAry = new int[1] { page_ };
                                areaPlan.taskOpt_storeNumber_ = ownedStoreNumber;
                                // One extension allowance is used up once the money has been
                                // taken.
                                p_data.extendable_num_--;
                                // result_ 0 is set only after SubMoney, on the two paths that
                                // charge money.
                                result_ = 0;
                                // The plan fields are filled before the pop, so they are in place
                                // once this screen has closed.
                                formManager.Pop();
                            }
                            else
                            {
                                apdat_.ExecEvent(TYPE_RECIPE_GET, null, null);
                                return true;
                            }
                        }
                        else
                        {
                            // Buying is refused for a store the player already owns. The event is
                            // given its slot number, 1-based.
                            if (ownedStoreNumber != -1)
                            {
                                // For example, owning the store in slot 1 passes "2".
                                apdat_.ExecEvent(TYPE_AREA_INFO, (ownedStoreNumber + 1) + string.Empty, null);
                                return true;
                            }
                            data.Store buyStore = apdat_.store_[page_];
                            // The purchase price is read at the store's current extend_num.
                            int buyCost = buyStore.cost_[buyStore.extend_num];
                            if (halfPrice)
                            {
                                buyCost /= 2;
                            }
                            if (buyCost > apdat_.save_.lngs[0])
                            {
                                return base.Push(MakeDialog("資金が足りません"));
                            }
                            apdat_.SubMoney(buyCost, 3);
                            // A purchase records only the store id. taskOpt_storeNumber_ keeps its
                            // old value and extendable_num_ is not changed.
                            areaPlan.acting_dataAry = new int[1] { page_ };
                            result_ = 0;
                            formManager.Pop();
                        }
                    }
                    else if (type_ == TYPE_AREA_INFO_FROM_M)
                    {
                        formManager.Pop();
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_PAYSALARY)
            {
                // Two-item choice: item 0 pays now and item 1 opens the clerk list. No soft label
                // is checked here, so confirm on item 0 is the only way this branch pops.
                frame_++;
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    select_ = (select_ - 1 + 2) % 2;
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    select_ = (select_ + 1) % 2;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    if (select_ == 0)
                    {
                        // The salary total is taken before the work-month counters are reset, so
                        // the payment reflects the months just worked.
                        int amount = p_data.GetSalaryPay();
                        apdat_.SubMoney(amount, 2);
                        p_data.ResetClerkWorkMonthNum();
                        // The event is raised after the pop.
                        formManager.Pop();
                        apdat_.ExecEvent(14, null, null);
                    }
                    else if (select_ == 1)
                    {
                        SubForm clerkAllForm = new SubForm(TYPE_CLERK_ALL);
                        // Page 2 opens the clerk list in the mode used by the salary screen.
                        clerkAllForm.page_ = 2;
                        return base.Push(clerkAllForm);
                    }
                }
            }
            else if (type_ == TYPE_PAYSALARY_LIST)
            {
                // select_ moves between two rows, but either close key pops whatever row is
                // selected.
                frame_++;
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    select_ = (select_ - 1 + 2) % 2;
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    select_ = (select_ + 1) % 2;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_FOODSEARCH_PLACE)
            {
                // Food search place list. ary1 holds FoodSeach entries. Confirm pays the place's
                // cost and starts the search, and soft label 2 asks whether to cancel.
                frame_++;
                if ((object)dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        dialog_ = null;
                        // The pop comes first, then event 12.
                        formManager.Pop();
                        apdat_.ExecEvent(12, null, null);
                        // Confirming the cancel dialog clears every place's new mark, the same as
                        // starting a search.
                        for (int m = 0; m < ((Vector<object>)ary1).Size(); m++)
                        {
                            data.FoodSeach foodSeach = (data.FoodSeach)((Vector<object>)ary1).ElementAt(m);
                            foodSeach.new_ = false;
                        }
                    }
                    // The reference is cleared for either result.
                    dialog_ = null;
                }
                int placeCount = ((Vector<object>)ary1).Size();
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    select_ = (select_ - 1 + placeCount) % placeCount;
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    select_ = (select_ + 1) % placeCount;
                }
                // Seven rows are visible. For example, with 10 places and select_ 9, scrollValue_
                // becomes 9 - 7 + 1 = 3.
                int visibleRows = 7;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + visibleRows <= select_)
                {
                    scrollValue_ = select_ - visibleRows + 1;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    data.FoodSeach selectedPlace = (data.FoodSeach)((Vector<object>)ary1).ElementAt(select_);
                    if (selectedPlace.cost_ > apdat_.save_.lngs[0])
                    {
                        return base.Push(MakeDialog("資金が足りません"));
                    }
                    // Category 4. The place id and its meter index are stored on p_data for the
                    // search screen that follows.
                    apdat_.SubMoney(selectedPlace.cost_, 4);
                    p_data.selectFs_index = selectedPlace.id_;
                    p_data.selectFs_conquestIndex = selectedPlace.GetMeterIndex();
                    apdat_.ExecEvent(10, selectedPlace.name_, null);
                    // The search form is created before the new marks are cleared and pushed after
                    // them.
                    SubForm searchMainForm = new SubForm(TYPE_FOODSEARCH_MAIN);
                    for (int n = 0; n < ((Vector<object>)ary1).Size(); n++)
                    {
                        data.FoodSeach place = (data.FoodSeach)((Vector<object>)ary1).ElementAt(n);
                        place.new_ = false;
                    }
                    // The search screen is pushed first and then this screen removes itself, so
                    // the search replaces it.
                    base.Push(searchMainForm);
                    return base.Pop();
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    dialog_ = MakeDialog("今回の食材探索は中止しても<br>よろしいですか", BUTTONSTR_HAI_IIE);
                    return base.Push(dialog_);
                }
            }
            else if (type_ == TYPE_FOODSEARCH_MAIN)
            {
                frame_++;
                // The search runs Update_fs once per frame. Debug keys speed it up by running it
                // 2, 20 or 10 times.
                int updateCount = 1;
                // The checks form an else-if chain. If several debug keys are held, key 16 wins,
                // then TYPE_CLERK_SKILL_SELECT, then TYPE_GET_GUEST.
                if (Config.DEBUG_CMD && canvas_.CheckKeyState(16))
                {
                    updateCount = 2;
                }
                else if (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_CLERK_SKILL_SELECT))
                {
                    updateCount = 20;
                }
                else if (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST))
                {
                    updateCount = 10;
                }
                // Update_fs runs before input is read, so a finish reached on this frame can be
                // confirmed on the same frame.
                for (int u = 0; u < updateCount; u++)
                {
                    p_data.Update_fs();
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // fs_end 2 is the finished state. Before it, confirm does nothing, while the
                    // soft key leaves without End_fs.
                    if (p_data.fs_end == 2)
                    {
                        // The pop comes before the one-time event 187, End_fs and the BGM change.
                        formManager.Pop();
                        if (!apdat_.CheckAlreadyEvent(187))
                        {
                            apdat_.ExecEvent(187, null, null);
                        }
                        p_data.End_fs();
                        // BGM 1 starts after End_fs.
                        apdat_.PlayBgm(1);
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_FOODSEARCH_LIST)
            {
                frame_++;
                // The modulo assumes fs_ary is not empty. With an empty list the key handling
                // divides by zero.
                int foodCount = ((Vector<object>)p_data.fs_ary).Size();
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    select_ = (select_ - 1 + foodCount) % foodCount;
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    select_ = (select_ + 1) % foodCount;
                }
                int visibleRows = 7;
                if (scrollValue_ > select_)
                {
                    scrollValue_ = select_;
                }
                if (scrollValue_ + visibleRows <= select_)
                {
                    scrollValue_ = select_ - visibleRows + 1;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_MASKCLERK)
            {
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == 60)
            {
                // Type 60 shows one store's popularity. page_ holds the store slot and is moved by
                // SelectMoveStoreIndex.
                frame_++;
                int page = page_;
                // The popularity figures are reloaded only when the store actually changes.
                page_ = p_data.SelectMoveStoreIndex(page_);
                if (page != page_)
                {
                    // This is called only when the slot changes, with the new slot.
                    data.Store.SetPopularEvaFromSubForm(page_);
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_GUEST_INFOALL)
            {
                // Guest book. page_ is the generation, from 0 to 5. select_ is a cell from 0 to 7
                // in two columns of four, or 99 for the header.
                frame_++;
                int generationCount = 6;
                // select_ 99 is the header row above the 4×2 guest grid. Sideways keys there
                // change generation, one of six, wrapping around.
                if (select_ == 99)
                {
                    if (canvas_.CheckKeyRepeat(KEY_DOWN))
                    {
                        select_ = 0;
                    }
                    else if (canvas_.CheckKeyRepeat(KEY_LEFT))
                    {
                        // From generation 0, LEFT gives (0 - 1 + 6) % 6 = 5.
                        page_ = (page_ - 1 + generationCount) % generationCount;
                    }
                    else if (canvas_.CheckKeyRepeat(KEY_RIGHT))
                    {
                        page_ = (page_ + 1 + generationCount) % generationCount;
                    }
                }
                else if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    // Cells run 0 to 3 down the first column and 4 to 7 down the second. Stepping
                    // up from the top of a column goes to the header.
                    if (select_ % 4 == 0)
                    {
                        select_ = 99;
                    }
                    else
                    {
                        select_--;
                    }
                }
                else if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    // DOWN stops at the bottom of a column, so cells 3 and 7 stay put.
                    if (select_ % 4 != 3)
                    {
                        select_++;
                    }
                }
                else if (canvas_.CheckKeyRepeat(KEY_LEFT))
                {
                    if (select_ >= 4)
                    {
                        // Moving from the right column to the left: for example, cell 6 becomes 2.
                        select_ -= 4;
                    }
                    else
                    {
                        // From the left column, LEFT goes back one generation and lands in the
                        // same row of the right column. For example, cell 1 becomes (1 - 4 + 8) %
                        // 8 = 5.
                        page_ = (page_ - 1 + generationCount) % generationCount;
                        select_ = (select_ - 4 + 8) % 8;
                    }
                }
                else if (canvas_.CheckKeyRepeat(KEY_RIGHT))
                {
                    if (select_ < 4)
                    {
                        select_ += 4;
                    }
                    else
                    {
                        // From the right column, RIGHT goes to the next generation and the same
                        // row of the left column. For example, cell 6 becomes (6 + 4 + 8) % 8 = 2.
                        page_ = (page_ + 1 + generationCount) % generationCount;
                        select_ = (select_ + 4 + 8) % 8;
                    }
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    if (select_ != 99)
                    {
                        // The generation is found by page_, but the guest index below uses
                        // generation.id_ rather than page_.
                        data.Generation generation = apdat_.generation_[page_];
                        // The guest table has eight entries per generation. For example,
                        // generation id 2 with cell 3 reads guest_[19].
                        data.Guest guest = apdat_.guest_[8 * generation.id_ + select_];
                        // state_ 0 is treated as not yet met. Only met guests open the detail
                        // screen.
                        if (guest.state_ == 0)
                        {
                            apdat_.ExecEvent(TYPE_NEW_DISH, null, null);
                        }
                        else
                        {
                            // Type 25 is pushed with the guest's id.
                            SubForm guestForm = new SubForm(25);
                            guestForm.guest_index = guest.id_;
                            return base.Push(guestForm);
                        }
                    }
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_SETLAYOUT)
            {
                // Reform layout screen. Rows 0 to 2 are floor, register and wall, and row 3 is the
                // summary. ary1 holds one Vector of Layout per part, and p_data.reform_index holds
                // the chosen entry of each.
                frame_++;
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    // The four rows wrap, so UP from 0 gives 3.
                    page_ = (page_ - 1 + 4) % 4;
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    page_ = (page_ + 1) % 4;
                }
                // value1_ holds a slide animation step. The remainder counts down to 0 each frame,
                // and the quotient records direction and part.
                if (value1_ % TYPE_EXPLAIN2 > 0)
                {
                    value1_--;
                }
                if (page_ <= 2)
                {
                    // These are the layouts for the part on this row. LEFT and RIGHT change
                    // reform_index for that part only.
                    int layoutCount = ((Vector<object>)(Vector)((Vector<object>)ary1).ElementAt(page_)).Size();
                    if (canvas_.CheckKeyRepeat(KEY_LEFT))
                    {
                        // With 5 layouts, LEFT from 0 gives 4.
                        p_data.reform_index[page_] = (p_data.reform_index[page_] - 1 + layoutCount) % layoutCount;
                        // The pattern is page_ * 200 plus a direction offset plus 3 frames of
                        // animation.
                        value1_ = page_ * 200 + 3;
                    }
                    if (canvas_.CheckKeyRepeat(KEY_RIGHT))
                    {
                        p_data.reform_index[page_] = (p_data.reform_index[page_] + 1) % layoutCount;
                        value1_ = page_ * 200 + TYPE_EXPLAIN2 + 3;
                    }
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // The first confirm on a part row only jumps to the summary row, page 3.
                    // Buying needs a second confirm there.
                    if (page_ < 3)
                    {
                        page_ = 3;
                        return true;
                    }
                    // The total covers all three parts even if only one changed.
                    int totalCost = 0;
                    for (int part = 0; part < 3; part++)
                    {
                        data.Layout layout = (data.Layout)((Vector<object>)(Vector)((Vector<object>)ary1).ElementAt(part)).ElementAt(p_data.reform_index[part]);
                        totalCost += layout.cost_;
                    }
                    // The money check uses the total for all three parts.
                    if (totalCost > apdat_.save_.lngs[0])
                    {
                        base.Push(MakeDialog("資金が足りません"));
                        // The method returns after the dialog, so nothing is charged.
                        return true;
                    }
                    data.ManagePlan reformPlan = apdat_.mplan_[mplan_index];
                    bool unchanged = true;
                    data.Store reformStore = p_data.now_store[reformPlan.taskOpt_storeNumber_];
                    for (int part = 0; part < 3; part++)
                    {
                        data.Layout layout = (data.Layout)((Vector<object>)(Vector)((Vector<object>)ary1).ElementAt(part)).ElementAt(p_data.reform_index[part]);
                        int currentRoot = 0;
                        if (part == 0)
                        {
                            currentRoot = reformStore.root_floor_;
                        }
                        else if (part == 1)
                        {
                            currentRoot = reformStore.root_regi_;
                        }
                        else if (part == 2)
                        {
                            currentRoot = reformStore.root_wall_;
                        }
                        // Floor, register and wall are compared in that order with the store's
                        // current roots. A reform that changes nothing is refused without charge.
                        if (currentRoot != layout.root_index_)
                        {
                            unchanged = false;
                            break;
                        }
                    }
                    if (unchanged)
                    {
                        // The event is raised with no charge, and the screen stays open.
                        apdat_.ExecEvent(TYPE_SETLAYOUT, null, null);
                        return true;
                    }
                    // Money is charged only after the no-change check has passed.
                    apdat_.SubMoney(totalCost, 3);
                    result_ = 0;
                    // Layout ids for floor, register and wall go into elements 0 to 2, and the
                    // target store slot into element 3. TYPE_REFORM reads them in that layout.
                    reformPlan.acting_dataAry = new int[4];
                    for (int part = 0; part < 3; part++)
                    {
                        data.Layout layout = (data.Layout)((Vector<object>)(Vector)((Vector<object>)ary1).ElementAt(part)).ElementAt(p_data.reform_index[part]);
                        reformPlan.acting_dataAry[part] = layout.id_;
                    }
                    reformPlan.acting_dataAry[3] = reformPlan.taskOpt_storeNumber_;
                    // The pop comes after acting_dataAry is filled, so the data is in place once
                    // this screen closes.
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_GET_TABLE)
            {
                // The jingle plays only on the first frame. Confirm skips to the last animation
                // frame first, and a second confirm closes.
                if (frame_ == 0)
                {
                    apdat_.PlayJingle(10);
                }
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // For example, with a last entry of 60, confirm at frame 20 sets frame_ to 60,
                    // and the next confirm closes the screen.
                    if (frame_ >= anime_getTable[anime_getTable.Length - 1])
                    {
                        formManager.Pop();
                    }
                    else
                    {
                        frame_ = anime_getTable[anime_getTable.Length - 1];
                    }
                }
            }
            else if (type_ == TYPE_GET_GUEST)
            {
                // This uses the same jingle, skip and close steps as the table screen, and shares
                // anime_getTable with it.
                if (frame_ == 0)
                {
                    apdat_.PlayJingle(10);
                }
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    if (frame_ >= anime_getTable[anime_getTable.Length - 1])
                    {
                        formManager.Pop();
                    }
                    else
                    {
                        frame_ = anime_getTable[anime_getTable.Length - 1];
                    }
                }
            }
            else if (type_ == TYPE_GET_NEWMENU)
            {
                // This screen also times its animation with anime_getTable.
                if (frame_ == 0)
                {
                    apdat_.PlayJingle(10);
                }
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    if (frame_ >= anime_getTable[anime_getTable.Length - 1])
                    {
                        formManager.Pop();
                    }
                    else
                    {
                        frame_ = anime_getTable[anime_getTable.Length - 1];
                    }
                }
            }
            else if (type_ == TYPE_JOB_CHANGE)
            {
                // The clerk and the new job are looked up on every frame from the indexes held on
                // this form.
                data.ClerkData clerkData = apdat_.clerkData_[clerkData_index];
                data.Job job = apdat_.job_[job_index];
                frame_++;
                // Stat gains are worked out once, on frame anime_jobChange[1], as the new job's
                // values minus the current ones, before SetJob applies the job.
                if (frame_ == anime_jobChange[1])
                {
                    // Four gains are allocated, and the loops run over disp_v_nonSkill, so that
                    // array must not be longer than four.
                    int[] upValues = new int[4];
                    int[] dispValue = clerkData.GetDispValue(job);
                    int[] disp_v_nonSkill = clerkData.disp_v_nonSkill;
                    for (int i = 0; i < disp_v_nonSkill.Length; i++)
                    {
                        // For example, a current value of 30 and a new value of 45 give a gain of
                        // 15.
                        upValues[i] = dispValue[i] - disp_v_nonSkill[i];
                        kairo.unity.util.Log.Info("■SubForm.java update2() i = " + i + ", now = " + disp_v_nonSkill[i] + ", next = " + dispValue[i] + ", up = " + upValues[i], null);
                    }
                    int delayStep = 8;
                    int riseFrames = 12;
                    // Each stat effect starts delayStep frames after the previous one. Its stay
                    // time is shortened by the same amount so all end together.
                    int stayFrames = anime_jobChange[4] - anime_jobChange[1] - riseFrames;
                    // Speed and acceleration come from GameUtil for -5000 over half the rise time,
                    // which is 6 frames.
                    int startSpeed = (int)game.GameUtil.SetVStop(-5000f, riseFrames / 2);
                    int accel = (int)game.GameUtil.SetAStop(-5000f, riseFrames / 2);
                    // For example, with anime_jobChange[1] at 10 and [4] at 70, stayFrames is 48.
                    // Effect 2 then starts 16 frames late with 32 stay frames.
                    for (int i = 0; i < disp_v_nonSkill.Length; i++)
                    {
                        // Effects are laid out in two columns and rows 20 pixels apart. Y is
                        // passed scaled by 1000.
                        int effectX = 99 + i % 2 * TYPE_CHINAMAP;
                        // For example, effect 3 goes to column 1, row 1: y is 181, and x is 99
                        // plus TYPE_CHINAMAP.
                        int effectY = 161 + i / 2 * 20;
                        apdat_.AddEffectMDevFinish(delayStep * i, riseFrames, stayFrames - delayStep * i, effectX, effectY * 1000, startSpeed, accel, effectY * 1000, upValues[i]);
                    }
                    // SetJob is called only after the gains have been computed, because the gains
                    // compare the old values with the new job's.
                    clerkData.SetJob(job.id_);
                }
                // Input is ignored until the animation reaches anime_jobChange[4].
                if (frame_ < anime_jobChange[4])
                {
                    return true;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // The steps run in this order: pop, push the skill screen for the same clerk,
                    // then the mastery check.
                    formManager.Pop();
                    SubForm skillForm = new SubForm(TYPE_JOB_CHANGE_SETSKILL);
                    skillForm.clerkData_index = clerkData_index;
                    apdat_.Push(skillForm);
                    bool mastered = false;
                    // Mastery is read from flag bit 4 for hall staff (jobInfo_ 1) and bit 2
                    // otherwise. The event fires only when it is not mastered.
                    if (clerkData.jobInfo_ == 1)
                    {
                        if (BitUtil.Check(clerkData.job_.flag_, 4))
                        {
                            mastered = true;
                        }
                    }
                    else if (BitUtil.Check(clerkData.job_.flag_, 2))
                    {
                        mastered = true;
                    }
                    if (!mastered)
                    {
                        apdat_.ExecEvent(TYPE_AREA_INFO_FROM_M, null, null);
                    }
                }
            }
            else if (type_ == TYPE_JOB_CHANGE_SETSKILL)
            {
                // Three skill slots. Confirm opens the skill chooser for the slot, and soft label
                // 2 asks whether to finish.
                data.ClerkData skillClerk = apdat_.clerkData_[clerkData_index];
                if ((object)dialog_ != null)
                {
                    if (dialog_.result_ == 0)
                    {
                        dialog_ = null;
                        return formManager.Pop();
                    }
                    dialog_ = null;
                }
                frame_++;
                int skillSlots = 3;
                if (canvas_.CheckKeyRepeat(KEY_UP))
                {
                    select_ = (select_ - 1 + skillSlots) % skillSlots;
                }
                if (canvas_.CheckKeyRepeat(KEY_DOWN))
                {
                    select_ = (select_ + 1) % skillSlots;
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // Slot 0 is fixed when the job already teaches a skill, so it reports through
                    // an event instead of opening the chooser.
                    if (select_ == 0 && skillClerk.job_.learn_skillId[0] != -1)
                    {
                        apdat_.ExecEvent(TYPE_TVNEWS, null, null);
                        return true;
                    }
                    // The slot number is passed through p_data.clerk_skillSet_index, not through
                    // the new form.
                    p_data.clerk_skillSet_index = select_;
                    SubForm skillSelectForm = new SubForm(TYPE_CLERK_SKILL_SELECT);
                    skillSelectForm.clerkData_index = clerkData_index;
                    return base.Push(skillSelectForm);
                }
                if (apdat_.IsPushSoftLabel(2))
                {
                    dialog_ = MakeDialog("ｽｷﾙ設定を終了して<br>よろしいですか", BUTTONSTR_HAI_IIE);
                    return base.Push(dialog_);
                }
            }
            else if (type_ == TYPE_JOB_MASTER)
            {
                // Mastery screen. Pages 0 and 1 show text, and page 2 is a two-item choice. Item 0
                // asks for the type in a dialog and then opens the job chooser. Item 1, or a
                // chooser result_ of 1, ends with event 176.
                if (frame_ == 0)
                {
                    apdat_.PlayJingle(7);
                }
                frame_++;
                data.ClerkData masterClerk = apdat_.clerkData_[clerkData_index];
                if ((object)dialog_ != null)
                {
                    // Any dialog result other than -1 is the chosen type (0 or 1) and is passed to
                    // the job chooser as value1_.
                    if (dialog_.result_ != -1)
                    {
                        // The chooser is kept in subForm_ and read on a later frame by the check
                        // below.
                        subForm_ = new SubForm(TYPE_CLERK_JOBSELECT);
                        subForm_.clerkData_index = masterClerk.id_;
                        subForm_.value1_ = dialog_.result_;
                        dialog_ = null;
                        return base.Push(subForm_);
                    }
                    dialog_ = null;
                }
                if ((object)subForm_ != null)
                {
                    // Any result_ other than 1 drops the chooser and returns to the choice page.
                    if (subForm_.result_ == 1)
                    {
                        subForm_ = null;
                        formManager.Pop();
                        // ExecEvent returns the event form, and its humanCharaIndex_ is set
                        // straight after the event is raised.
                        SubForm eventForm = apdat_.ExecEvent(176, masterClerk.name_, null);
                        // humanCharaIndex_ gets the clerk id plus 1000.
                        eventForm.humanCharaIndex_ = masterClerk.id_ + 1000;
                        // Event 197 fires once only, and only if Ch5ShefMaster holds for this
                        // clerk.
                        if (!apdat_.CheckAlreadyEvent(197) && data.Job.Ch5ShefMaster(masterClerk))
                        {
                            apdat_.ExecEvent(197, null, null);
                        }
                        return true;
                    }
                    subForm_ = null;
                }
                if (page_ == 0)
                {
                    // Pages 0 and 1 both lead to page 2. Confirm first completes the text and then
                    // advances.
                    textLay_.Frame();
                    if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                    {
                        if (textLay_.IsEnd())
                        {
                            page_ = 2;
                        }
                        else
                        {
                            textLay_.Flush();
                        }
                    }
                }
                else if (page_ == 1)
                {
                    textLay_.Frame();
                    if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                    {
                        if (textLay_.IsEnd())
                        {
                            page_ = 2;
                        }
                        else
                        {
                            textLay_.Flush();
                        }
                    }
                }
                else if (page_ == 2)
                {
                    if (canvas_.CheckKeyRepeat(KEY_UP))
                    {
                        select_ = (select_ - 1 + 2) % 2;
                    }
                    if (canvas_.CheckKeyRepeat(KEY_DOWN))
                    {
                        select_ = (select_ + 1) % 2;
                    }
                    if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                    {
                        if (select_ == 0)
                        {
                            // A clerk with no store (nowStoreIndex -1) gets the plain question,
                            // with no current post and no default button.
                            if (masterClerk.nowStoreIndex != -1)
                            {
                                // The Jp branch builds the text directly. The other branch wraps
                                // each part in LT and adds two leading spaces.
                                if (MyFormBase.Jp())
                                {
                                    string text = "現在担当\u3000";
                                    int defaultButton = 0;
                                    // The default button follows the clerk's current post: 1 is
                                    // hall and 0 is kitchen.
                                    if (masterClerk.jobInfo_ == 1)
                                    {
                                        text += "ホール";
                                        defaultButton = 1;
                                    }
                                    else
                                    {
                                        text += "キッチン";
                                        defaultButton = 0;
                                    }
                                    // The buttons are given as one tab-separated string, and
                                    // defaultButton is passed as the third argument.
                                    dialog_ = MakeDialog("どちらのタイプにしますか<br>" + text, "キッチン\tホール", defaultButton);
                                }
                                else
                                {
                                    string text = LT("現在担当") + "\u3000";
                                    int defaultButton = 0;
                                    if (masterClerk.jobInfo_ == 1)
                                    {
                                        text += LT("ホール");
                                        defaultButton = 1;
                                    }
                                    else
                                    {
                                        text += LT("キッチン");
                                        defaultButton = 0;
                                    }
                                    dialog_ = MakeDialog("  " + LT("どちらのタイプにしますか<br>") + text, "キッチン\tホール", defaultButton);
                                }
                            }
                            else
                            {
                                dialog_ = MakeDialog("どちらのタイプにしますか", "キッチン\tホール");
                            }
                            return base.Push(dialog_);
                        }
                        // Item 1 ends at once, with the same steps as a finished chooser above.
                        formManager.Pop();
                        SubForm eventForm = apdat_.ExecEvent(176, masterClerk.name_, null);
                        eventForm.humanCharaIndex_ = masterClerk.id_ + 1000;
                        if (!apdat_.CheckAlreadyEvent(197) && data.Job.Ch5ShefMaster(masterClerk))
                        {
                            apdat_.ExecEvent(197, null, null);
                        }
                        return true;
                    }
                }
            }
            else if (type_ == TYPE_NEW_DISH)
            {
                // Pages 0 to 2 each show a TextLayout. Confirm flushes text that is not finished,
                // and otherwise builds the next page's text or closes.
                frame_++;
                data.ClerkData dishClerk = apdat_.clerkData_[clerkData_index];
                if ((object)subForm_ != null)
                {
                    // A subForm_ result_ of 1 pops this screen. Any other value only drops the
                    // reference.
                    if (subForm_.result_ == 1)
                    {
                        subForm_ = null;
                        return formManager.Pop();
                    }
                    subForm_ = null;
                }
                if (page_ == 0)
                {
                    textLay_.Frame();
                    if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                    {
                        if (textLay_.IsEnd())
                        {
                            // The recipe is looked up again from the saved development choices to
                            // name the new menu. frame_ restarts for the new page.
                            page_ = 1;
                            frame_ = 0;
                            // The recipe is found from the menu and the two foods stored on
                            // PlayerData during development.
                            data.Recipe newRecipe = data.Recipe.GetNewRecipe(data.PlayerData.menuDev_selectMenu, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
                            // new_menu_ indexes apdat_.menu_ to get the name passed to LT.
                            string text = LT("<po=cm>なんと新しく<br><co=0064FF>「<0>」</co><br>の開発を成功しました!", apdat_.menu_[newRecipe.new_menu_].name_);
                            textLay_ = new TextLayout();
                            textLay_.SetSize(192f, 106f);
                            textLay_.SetSpeed(2000);
                            textLay_.SetColor(SC_WINDOW_BLACK);
                            textLay_.SetLineSpace(4);
                            textLay_.SetText(text);
                        }
                        else
                        {
                            textLay_.Flush();
                        }
                    }
                }
                else if (page_ == 1)
                {
                    textLay_.Frame();
                    if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                    {
                        if (textLay_.IsEnd())
                        {
                            page_ = 2;
                            frame_ = 0;
                            string text = LT("<po=cm>新料理の発見に<0>さんも<br>ご満悦の様です。", data.PlayerData.menuDev_selectClerk.name_);
                            textLay_ = new TextLayout();
                            textLay_.SetSize(192f, 106f);
                            textLay_.SetSpeed(2000);
                            textLay_.SetColor(SC_WINDOW_BLACK);
                            textLay_.SetLineSpace(4);
                            textLay_.SetText(text);
                        }
                        else
                        {
                            textLay_.Flush();
                        }
                    }
                }
                else if (page_ == 2)
                {
                    textLay_.Frame();
                    if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                    {
                        if (textLay_.IsEnd())
                        {
                            // The last page pops on confirm once its text has finished.
                            return formManager.Pop();
                        }
                        textLay_.Flush();
                    }
                }
            }
            else if (type_ == TYPE_NEW_DISH_INFO)
            {
                // The recipe is fetched on every frame from the same development selections.
                data.Recipe newRecipe = data.Recipe.GetNewRecipe(data.PlayerData.menuDev_selectMenu, data.PlayerData.menuDev_selectFood[0], data.PlayerData.menuDev_selectFood[1]);
                data.Menu newMenu = apdat_.menu_[newRecipe.new_menu_];
                frame_++;
                // page_ 0 and 1 switch with LEFT and RIGHT. RIGHT first resets frame2_ and sets
                // the graph data.
                if (canvas_.CheckKeyRepeat(KEY_LEFT) && page_ == 1)
                {
                    page_ = 0;
                }
                if (canvas_.CheckKeyRepeat(KEY_RIGHT) && page_ == 0)
                {
                    // Switching to the graph page resets frame2_ so the graph animation restarts.
                    frame2_ = 0;
                    page_ = 1;
                    // The same menu is passed as both arguments.
                    p_data.SetMDevGraphParam(newMenu, newMenu);
                }
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    // The study state is set to 0 before the pop. This screen has no soft-label
                    // exit.
                    data.PlayerData.ChangeStudyState(0);
                    formMan_.Pop();
                }
            }
            else if (type_ == TYPE_CLERK_LIST)
            {
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_REFORM)
            {
                // Fade-driven reform. Each frame redraws all forms, and the step taken depends
                // only on frame_.
                frame_++;
                formMan_.DrawAllForms();
                // The layout is swapped at the midpoint of the fade, when the screen is fully
                // covered, and the form closes after the fade back in.
                if (frame_ == FADE_TIME_V + FADE_TIME_WAIT)
                {
                    data.ManagePlan layoutPlan = apdat_.mplan_[mplan_index];
                    // acting_dataAry is set by the layout screen. The null check covers a plan
                    // that never filled it.
                    if (layoutPlan.acting_dataAry != null)
                    {
                        // acting_dataAry[3] is the store slot, and [0] to [2] index apdat_.layout_
                        // for floor, register and wall.
                        data.Store layoutStore = data.PlayerData.GetInstance().now_store[layoutPlan.acting_dataAry[3]];
                        if (layoutStore != null)
                        {
                            data.Layout floorLayout = apdat_.layout_[layoutPlan.acting_dataAry[0]];
                            data.Layout regiLayout = apdat_.layout_[layoutPlan.acting_dataAry[1]];
                            data.Layout wallLayout = apdat_.layout_[layoutPlan.acting_dataAry[2]];
                            // Only the root indexes are copied onto the store.
                            layoutStore.root_floor_ = floorLayout.root_index_;
                            layoutStore.root_regi_ = regiLayout.root_index_;
                            layoutStore.root_wall_ = wallLayout.root_index_;
                        }
                        // The game form is marked for a full redraw even when the slot is empty.
                        apdat_.frmGame_.SetAllDraw();
                    }
                }
                else if (frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V)
                {
                    // The test uses ==, so it relies on frame_ passing through this value one step
                    // at a time.
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_STORE_NEWOPEN)
            {
                // Opening a store. The store is created at frame FADE_TIME_V, the game form is
                // redrawn on the next frame, and the screen closes at FADE_TIME_V + FADE_TIME_WAIT
                // + FADE_TIME_V + NEWOPEN_WAIT.
                frame_++;
                formMan_.DrawAllForms();
                if (frame_ == FADE_TIME_V)
                {
                    data.ManagePlan openPlan = apdat_.mplan_[mplan_index];
                    // The first empty slot is picked, preferring 1 over 2. If neither is empty,
                    // slot 1 is reused.
                    int newStoreIndex = 1;
                    if (p_data.now_store[2] == null)
                    {
                        newStoreIndex = 2;
                    }
                    // For example, with slot 1 filled and slot 2 empty the result is 2. With both
                    // empty it is 1.
                    if (p_data.now_store[1] == null)
                    {
                        newStoreIndex = 1;
                    }
                    if (kairo.common.cfg.Config.PRINT)
                    {
                        kairo.unity.util.Log.Info("■SubForm.java update2() nowStore_index = " + newStoreIndex + ", m_plan.acting_dataAry[0] = " + openPlan.acting_dataAry[0], null);
                    }
                    // Any clerks left in that slot are removed before the store is created there.
                    if (((Vector<object>)apdat_.hm.clerks_s[newStoreIndex]).Size() > 0)
                    {
                        ((Vector<object>)apdat_.hm.clerks_s[newStoreIndex]).RemoveAllElements();
                    }
                    // Order matters: the store data is created, then the map is switched and
                    // tables and guests are set up for it, then store parameters are refreshed.
                    p_data.AddNewStore(newStoreIndex, openPlan.acting_dataAry[0], apdat_.store_[openPlan.acting_dataAry[0]].extend_num);
                    apdat_.ChangeMap(newStoreIndex);
                    apdat_.camera.Update_move();
                    p_data.SetTable(apdat_.GetMaps()[newStoreIndex]);
                    p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());
                    p_data.RefreshStoreParam();
                }
                else if (frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
                {
                    // The game screen is redrawn once, on the first frame after the switch.
                    if (frame_ == FADE_TIME_V + 1)
                    {
                        apdat_.frmGame_.SetAllDraw();
                    }
                }
                else if (frame_ >= FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V && frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
                {
                    // After the final wait, events and follow-up screens are queued in order: menu
                    // setup, then clerk management.
                    formMan_.Pop();
                    apdat_.ExecEvent(TYPE_MENU_DEVELOP_FINISH, null, null);
                    // Both follow-up forms are created with a second argument of 1.
                    apdat_.Push(new SubForm(TYPE_MENU_SET, 1));
                    apdat_.ExecEvent(TYPE_MENU_DEVELOP, null, null);
                    apdat_.Push(new SubForm(TYPE_CLERK_MANAGER, 1));
                    apdat_.ExecEvent(TYPE_MENU_GRAPH, null, null);
                }
            }
            else if (type_ == TYPE_STORE_MOVE)
            {
                // Same fade timing as opening a store, but the slot comes from the plan and no
                // clerks are removed.
                frame_++;
                formMan_.DrawAllForms();
                if (frame_ == FADE_TIME_V)
                {
                    data.ManagePlan movePlan = apdat_.mplan_[mplan_index];
                    int moveStoreNumber = movePlan.taskOpt_storeNumber_;
                    kairo.unity.util.Log.Info("■SubForm.java update2() 引越しの実行 nowStore_index(m_plan.taskOpt_storeNumber_) = " + moveStoreNumber + ", m_plan.acting_dataAry[0] = " + movePlan.acting_dataAry[0], null);
                    // The slot number comes from the plan, so the move replaces the store in the
                    // same slot.
                    p_data.MoveStore(moveStoreNumber, movePlan.acting_dataAry[0]);
                    apdat_.ChangeMap(moveStoreNumber);
                    apdat_.camera.Update_move();
                    p_data.SetTable(apdat_.GetMaps()[moveStoreNumber]);
                    p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());
                    p_data.RefreshStoreParam();
                }
                else if (frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
                {
                    if (frame_ == FADE_TIME_V + 1)
                    {
                        apdat_.frmGame_.SetAllDraw();
                    }
                }
                else if (frame_ >= FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V && frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
                {
                    formMan_.Pop();
                    // The closing steps use the same two pushes as a new opening, between
                    // different event ids.
                    apdat_.ExecEvent(TYPE_MENUSTREN_UP, null, null);
                    apdat_.Push(new SubForm(TYPE_MENU_SET, 1));
                    apdat_.ExecEvent(TYPE_MENU_DEVELOP, null, null);
                    apdat_.Push(new SubForm(TYPE_CLERK_MANAGER, 1));
                    apdat_.ExecEvent(TYPE_MENUSTREN_FOODSELECT, null, null);
                }
            }
            else if (type_ == TYPE_STORE_EXTEND)
            {
                // Same fade timing. After the final wait, only event TYPE_STORE_REPORT is raised,
                // with no follow-up screens.
                frame_++;
                formMan_.DrawAllForms();
                if (frame_ == FADE_TIME_V)
                {
                    data.ManagePlan extendPlan = apdat_.mplan_[mplan_index];
                    int extendStoreNumber = extendPlan.taskOpt_storeNumber_;
                    // The store is extended in place and the map is rebuilt for its slot.
                    p_data.ExtendStore(extendStoreNumber);
                    apdat_.ChangeMap(extendStoreNumber);
                    apdat_.camera.Update_move();
                    p_data.SetTable(apdat_.GetMaps()[extendStoreNumber]);
                    p_data.SetHumanAppearData(apdat_.GetNowStoreIndex());
                    p_data.RefreshStoreParam();
                }
                else if (frame_ > FADE_TIME_V && frame_ < FADE_TIME_V + FADE_TIME_WAIT)
                {
                    if (frame_ == FADE_TIME_V + 1)
                    {
                        apdat_.frmGame_.SetAllDraw();
                    }
                }
                else if (frame_ >= FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V && frame_ == FADE_TIME_V + FADE_TIME_WAIT + FADE_TIME_V + NEWOPEN_WAIT)
                {
                    formMan_.Pop();
                    apdat_.ExecEvent(TYPE_STORE_REPORT, null, null);
                }
            }
            else if (type_ == TYPE_MEDAL_INFO)
            {
                frame_++;
                if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                {
                    formManager.Pop();
                }
                else if (apdat_.IsPushSoftLabel(2))
                {
                    formManager.Pop();
                }
            }
            else if (type_ == TYPE_MEDAL_GET)
            {
                frame_++;
                // Input is ignored for the first three frames so a press carried over does not
                // close the medal screen at once.
                if (frame_ > 3)
                {
                    if (canvas_.CheckKeyPulse(KEY_SELECT) || (Config.DEBUG_CMD && canvas_.CheckKeyState(TYPE_GET_GUEST)))
                    {
                        formManager.Pop();
                    }
                    else if (apdat_.IsPushSoftLabel(2))
                    {
                        formManager.Pop();
                    }
                }
            }
            else if (type_ != TYPE_CLERK_JOBOFFER)
            {
                // Every type not matched above, except TYPE_CLERK_JOBOFFER, goes to Update3. Its
                // return value is not used.
                Update3();
            }
            return true;
        }
    }
}
