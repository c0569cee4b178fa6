/*
 * Prepares a SubForm for display according to type_, so type_ and any fields a branch reads
 * (clerkData_index, mplan_index, value1_, page_, nowStore_index) must be set before Init runs. It
 * sets the two soft-key labels, then takes one branch per form type to build what that screen
 * shows: AddMenu entries, a TextLayout, or the lists ary1, ary2, p_data.clerkM_menu and the static
 * Menu.subwin_* tab arrays. Several branches read selections and scroll positions that earlier
 * screens left in PlayerData statics, and write them back for later screens. When a screen would
 * have nothing to list, the branch removes this form from formMan_, starts a follow-up event
 * through apdat_.ExecEvent and returns early. Types not handled here are passed to Init2.
 */
using java.util;
using java.lang;
using kairo;
using kairo.unity;
using kairo.unity.form;
using kairo.unity.ui;
using kairo.unity.util;
using main;
using data;

namespace form
{
	/**
	 * 汎用ユーザインタフェースを持ったフォーム
	 */
	public partial class SubForm : MyFormBase
	{
		public override bool Init()
		{
			err_method = "init()";
			base.Init();

			// Cached player state; most branches below read or change it, so it is fetched before
			// any of them run.
			p_data = PlayerData.GetInstance();

			// 使用するキーを絞る
			canvas_.DecideKeyState();
			// ジングルを止める
			jingle_ = -1;
			// アニメーションフレームの初期化
			frame_ = 0;
			// ソフトキーの設定
			int sl = softLabels_[type_][0];
			// Row type_ of softLabels_ holds two indices into AppData.softLabels_: column 0 for
			// the left label, column 1 for the right.
			int sr = softLabels_[type_][1];
			SetSoftLabel(AppData.softLabels_[sl], AppData.softLabels_[sr]);
			// menus_ is reset to null before the AddMenu calls in this branch. Entry 2 is added
			// only after event 125 has happened, or when the debug flag is on.
			if(type_ == 3)
			{
				// 初期化
				menus_ = null;
				AddMenu(0, 1);
				AddMenu(1, 1);
				if(apdat_.CheckAlreadyEvent(125) || PlayerData.DEBUG_MENU_OPEN)
				{
					AddMenu(2, 1);
				}
				AddMenu(3, 1);
				AddMenu(4, 1);
				AddMenu(5, 1);
			}
			else if(type_ == 4)
			{
				// Entry 6 is added only after event 198, or with the debug flag. Entries 7 and 25
				// are always added.
				if(apdat_.CheckAlreadyEvent(198) || PlayerData.DEBUG_MENU_OPEN)
				{
					AddMenu(6, 1);
				}
				AddMenu(7, 1);
				AddMenu(25, 1);
			}
			else if(type_ == 9)
			{
				AddMenu(8, 1);
				AddMenu(9, 1);
				AddMenu(10, 1);
				AddMenu(23, 1);
				AddMenu(11, 1);
				AddMenu(12, 1);
			}
			else if(type_ == 10)
			{
				AddMenu(13, 1);
				AddMenu(14, 1);
				AddMenu(15, 1);
				AddMenu(16, 1);
				AddMenu(17, 1);
			}
			else if(type_ == 13)
			{
				// Manual page: the text of manualTexts_[page_] is laid out as multiple lines.
				// Japanese text gets a 146-wide box with line spacing 6. Other languages get a
				// 186-wide box with line spacing 8 and font size 10. SetText is followed by Flush.
				textLay_ = new TextLayout(false, true); // マルチライン
				if(Jp())
				{
					textLay_.SetSize((float)146, (float)124);
					textLay_.SetLineSpace(6);
				}
				else
				{
					textLay_.SetSize((float)186, (float)124);
					textLay_.SetLineSpace(8);
					textLay_.SetFontSize(10);
				}
				textLay_.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
				textLay_.SetText(apdat_.manualTexts_[page_]);
				textLay_.Flush();
				p_data.Init_manual();
			}
			else if(type_ == 14)
			{
				// Shows a dialog whose title means "game saving", with an empty body.
				InitDialog("ゲームセーブ中", string.Empty);
			}
			else if(type_ == 15)
			{
				// 初期化処理なし
			}
			else if(type_ == 17)
			{
				apdat_.PlayBgm(0);
				// The stored high score is read before p_data.SetClearPoint is called.
				clearPoint_highScore = apdat_.GetHighScore();
				p_data.SetClearPoint();
			}
			else if(type_ == 11)
			{
				p_data.Init_miniChara();
			}
			else if(type_ == 12)
			{
				// value1_ is loaded from slot 12 of the saved ints array.
				value1_ = apdat_.save_.ints[12];
			}
			else if(type_ == 20)
			{
				AddMenu(19, 1);
				AddMenu(20, 1);
				AddMenu(21, 1);
			}
			else if(type_ == 21)
			{
				// value1_ is set by whoever created this form and is reused here as the system
				// message index.
				systemMsg_index = value1_;
			}
			else if(type_ == 22)
			{
				// ary1 holds one JInteger per furniture set index. For example, 3 sets give [0, 1,
				// 2].
				ary1 = new Vector();
				for(int i = 0; i < apdat_.furnitureSet_.Length; i++)
				{
					ary1.AddElement(new JInteger(i));
				}
			}
			else if(type_ == 23)
			{
				page_ = apdat_.GetNowStoreIndex();
			}
			else if(type_ == 24 || type_ == 25)
			{
				// 初期化処理なし
			}
			else if(type_ == TYPE_CLERK_INFO || type_ == TYPE_CLERK_INFO_FROM_MAIN || type_ == TYPE_CLERK_INFO_FROM_ALL || type_ == 30 || type_ == TYPE_CLERK_JOBOFFER)
			{
				// Job offer: if the plan's task_ is 8, only the clerk named by taskOpt_obj_ is
				// offered. Otherwise SetClerkJobOfferList fills ary2, and an empty list closes the
				// form and returns the result of formMan_.Pop().
				if(type_ == TYPE_CLERK_JOBOFFER)
				{
					ManagePlan plan = apdat_.mplan_[mplan_index];
					ary2 = new Vector();
					if(plan.task_ == 8)
					{
						ClerkData offerClerk = apdat_.clerkData_[plan.taskOpt_obj_];
						ary2.AddElement(offerClerk);
						apdat_.ExecEvent(TYPE_MDEV_MENU_SELECT, offerClerk.name_, null);
					}
					else
					{
						SetClerkJobOfferList();
						// 誰もいなければ戻る
						if(ary2.Size() == 0)
						{
							return formMan_.Pop();
						}
						// 初回のみ付け加えるイベントを発生させる
						if(!BitUtil.Check(p_data.flg_androidAddEvent, 1))
						{
							// The flag is set before the hint form is pushed, so the scrollbar
							// hint appears only while this bit is still off.
							p_data.flg_androidAddEvent = BitUtil.On(p_data.flg_androidAddEvent, 1);
							SubForm f = MakeTalkForm(-1, "スクロールバーを下に移動するとスキルや経験した職業を確認できますよ。", string.Empty);
							apdat_.Push(f);
						}
						// The number of candidates is passed as text, so 3 clerks become "3".
						apdat_.ExecEvent(TYPE_CLERK_JOBSELECT, ary2.Size() + string.Empty, null);
					}
				}
				else if(type_ == TYPE_CLERK_INFO)
				{
					// ary2 lists the clerk's colleagues so the user can page between them. These
					// are the hall slots if jobInfo_ is 1, otherwise the kitchen slots, or the
					// unplaced stock when nowStoreIndex is -1. Empty slots (-1) are skipped, so
					// page2_ is a position in the compacted list. For example, hall [5, -1, 7]
					// viewed from clerk 7 gives page2_ = 1.
					ary2 = new Vector();
					ClerkData clerkData = apdat_.clerkData_[clerkData_index];
					if(clerkData.nowStoreIndex != -1)
					{
						Store store = p_data.now_store[clerkData.nowStoreIndex];
						if(clerkData.jobInfo_ == 1)
						{
							for(int i = 0; i < store.clerk_hall.Length; i++)
							{
								if(store.clerk_hall[i] != -1)
								{
									ary2.AddElement(apdat_.clerkData_[store.clerk_hall[i]]);
									// カーソルを合わせる先を求める
									if(store.clerk_hall[i] == clerkData.id_)
									{
										page2_ = ary2.IndexOf(apdat_.clerkData_[store.clerk_hall[i]]);
									}
								}
							}
						}
						else
						{
							for(int i = 0; i < store.clerk_kitchen.Length; i++)
							{
								if(store.clerk_kitchen[i] != -1)
								{
									ary2.AddElement(apdat_.clerkData_[store.clerk_kitchen[i]]);
									// カーソルを合わせる先を求める
									if(store.clerk_kitchen[i] == clerkData.id_)
									{
										page2_ = ary2.IndexOf(apdat_.clerkData_[store.clerk_kitchen[i]]);
									}
								}
							}
						}
					}
					else
					{
						for(int i = 0; i < p_data.clerks_stock.Size(); i++)
						{
							int idx = ((JInteger)p_data.clerks_stock.ElementAt(i)).IntValue();
							ary2.AddElement(apdat_.clerkData_[idx]);
							// カーソルを合わせる先を求める
							if(idx == clerkData.id_)
							{
								page2_ = ary2.IndexOf(clerkData);
							}
						}
					}
					// The clerk's new_ mark is cleared once its info screen is opened.
					clerkData.new_ = false;
				}

				// Runs for every clerk-info type, including the job offer path that did not return
				// early.
				SetClerkWindowData(type_);
			}
			else if(type_ == TYPE_CLERK_MANAGER)
			{
				// Event 133 runs only the first time the clerk manager opens.
				if(!apdat_.CheckAlreadyEvent(133))
				{
					apdat_.ExecEvent(133, null, null);
				}
				// 選択していたバイトを破棄する
				p_data.ClearCatchClerk();
				// 要素をクリア
				if(p_data.clerkM_menu.Size() > 0)
				{
					p_data.clerkM_menu.RemoveAllElements();
				}
				// リストの中身を作成する
				for(int i = 0; i < p_data.now_store.Length + 1; i++)
				{
					// 新規購入枠
					if(i == p_data.now_store.Length + 1 - 1)
					{
						p_data.clerkM_menu.AddElement(new int[]{1, 0});
						continue;
					}
					if(p_data.now_store[i] == null)
					{
						continue;
					}
					else
					{
						p_data.clerkM_menu.AddElement(new int[]{0, i});
					}
				}
			}
			else if(type_ == TYPE_CLERK_JOBSELECT)
			{
				ClerkData clerk = apdat_.clerkData_[clerkData_index];
				// SetPossibleJobChange is called with this clerk before job state_ values are
				// read. Jobs with state_ 0 are skipped. If value1_ is 0, a job must pass
				// BitUtil.Check with 2; otherwise it must pass BitUtil.Check with 4.
				Job.SetPossibleJobChange(clerk);
				ary1 = new Vector();
				for(int i = 0; i < apdat_.job_.Length; i++)
				{
					if(apdat_.job_[i].state_ == 0)
					{
						continue;
					}
					if(value1_ == 0)
					{
						if(!BitUtil.Check(apdat_.job_[i].flag_, 2))
						{
							continue;
						}
					}
					else if(!BitUtil.Check(apdat_.job_[i].flag_, 4))
					{
						continue;
					}
					ary1.AddElement(apdat_.job_[i]);
				}
				// 現在の職業にカーソルを合わせる
				for(int i = 0; i < ary1.Size(); i++)
				{
					Job job = (Job)ary1.ElementAt(i);
					if(clerk.job_.id_ == job.id_)
					{
						page_ = i;
						break;
					}
				}
			}
			else if(type_ == TYPE_CLERK_SKILL_SELECT)
			{
				ary1 = new Vector();
				ClerkData clerk = apdat_.clerkData_[clerkData_index];
				// Each of the 22 categories adds the clerk's skill in that category. A skill is
				// left out when a different equip slot (any slot except clerk_skillSet_index)
				// already holds a skill of the same category, so one category cannot be equipped
				// twice.
				for(int category = 0; category < 22; category++)
				{
					int skillId = clerk.GetSkillIdFromCategory(category);
					if(skillId == -1)
					{
						continue;
					}
					Skill skill = apdat_.skill_[skillId];
					bool addable = true;
					// 他の枠で同じカテゴリを装備していれば除外する
					for(int i = 0; i < clerk.skill_equipId.Length; i++)
					{
						if(i == p_data.clerk_skillSet_index)
						{
							continue;
						}
						if(clerk.skill_equipId[i] == -1)
						{
							continue;
						}
						Skill equipSkill = apdat_.skill_[clerk.skill_equipId[i]];
						if(skill.category_ == equipSkill.category_)
						{
							addable = false;
							break;
						}
					}
					if(addable)
					{
						ary1.AddElement(new JInteger(skill.id_));
					}
				}
				// With no candidate skills, this form is removed, TYPE_LEADER_STUDY2 is started
				// instead, and nothing further is built.
				if(ary1.Size() == 0)
				{
					formMan_.Pop();
					apdat_.ExecEvent(TYPE_LEADER_STUDY2, null, null);
					return true;
				}
				select_ = 0;
				// select_ moves to the skill currently in the slot being edited. If that skill is
				// not in ary1, select_ wraps after Size steps back to 0. For example, with size 3
				// it goes 1, 2, 0.
				if(p_data.clerk_skillSet_index != -1 && clerk.skill_equipId[p_data.clerk_skillSet_index] != -1)
				{
					Skill nowSkill = apdat_.skill_[clerk.skill_equipId[p_data.clerk_skillSet_index]];
					for(int i = 0; i < ary1.Size(); i++)
					{
						int id = ((JInteger)ary1.ElementAt(i)).IntValue();
						Skill skill = apdat_.skill_[id];
						if(skill.id_ == nowSkill.id_)
						{
							break;
						}
						select_ = (select_ + 1) % ary1.Size();
					}
					// Keeps select_ inside the 6 visible rows. For example, select_ 8 with
					// scrollValue_ 0 gives scrollValue_ 3, showing rows 3 through 8.
					int show_len = 6;
					if(scrollValue_ > select_)
					{
						scrollValue_ = select_;
					}
					if(scrollValue_ + show_len <= select_)
					{
						scrollValue_ = select_ - show_len + 1;
					}
				}
				// ary1 is not empty at this point, so select_ is a valid index. The explanation
				// text of the selected skill fills a 201×41 box.
				int selectId = ((JInteger)ary1.ElementAt(select_)).IntValue();
				Skill selectSkill = apdat_.skill_[selectId];
				textLay_ = new TextLayout();
				textLay_.SetSize(201f, 41f);
				textLay_.SetSpeed(3000);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace(4);
				textLay_.SetText(selectSkill.explain_);
				textLay_.Flush();
			}
			else if(type_ == TYPE_MENU_INFO)
			{
				ary1 = new Vector();
				Menu menu = null;
				// The menu id comes from the slot chosen by Menu.menuSet_storeIndex and
				// Menu.menuSet_index. An id of 99 is treated as no menu, and in that case no graph
				// parameters are set.
				int menu_id = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
				if(menu_id != 99)
				{
					menu = apdat_.menu_[menu_id];
				}
				if(menu != null)
				{
					p_data.SetMDevGraphParam(menu, menu);
				}
			}
			else if(type_ == TYPE_MENU_GRAPH)
			{
				// 初期化処理なし
			}
			else if(type_ == TYPE_MENU_DEVELOP)
			{
				// The remembered development clerk is kept only if its id_ is still in some
				// store's kitchen slots.
				nowStore_index = apdat_.GetNowStoreIndex();
				bool found = false;
				// 選択中の店員が厨房にいるか確認する
				if(PlayerData.menuDev_selectClerk != null)
				{
					for(int i = 0; i < p_data.now_store.Length; i++)
					{
						if(p_data.now_store[i] == null)
						{
							continue;
						}
						for(int j = 0; j < p_data.now_store[i].clerk_kitchen.Length; j++)
						{
							if(PlayerData.menuDev_selectClerk.id_ == p_data.now_store[i].clerk_kitchen[j])
							{
								found = true;
								break;
							}
						}
						if(found)
						{
							break;
						}
					}
				}
				if(!found)
				{
					PlayerData.menuDev_selectClerk = null;
					int clerkId = -1;
					// The inner break leaves only the current store, so clerkId ends as the first
					// kitchen clerk of the last store that has one. With no kitchen clerk at all,
					// the form closes and event 129 runs.
					for(int i = 0; i < p_data.now_store.Length; i++)
					{
						if(p_data.now_store[i] == null)
						{
							continue;
						}
						Store store = p_data.now_store[i];
						for(int j = 0; j < store.clerk_kitchen.Length; j++)
						{
							if(store.clerk_kitchen[j] != -1)
							{
								clerkId = store.clerk_kitchen[j];
								break;
							}
						}
					}
					if(clerkId == -1)
					{
						formMan_.Pop();
						apdat_.ExecEvent(129, null, null);
						return true;
					}
					PlayerData.menuDev_selectClerk = apdat_.clerkData_[clerkId];
				}
				// With no remembered menu, the first menu whose state_ is not 0 is chosen. It
				// stays null if there is none.
				if(PlayerData.menuDev_selectMenu == null)
				{
					Menu firstMenu = null;
					for(int i = 0; i < apdat_.menu_.Length; i++)
					{
						if(apdat_.menu_[i].state_ == 0)
						{
							continue;
						}
						firstMenu = apdat_.menu_[i];
						break;
					}
					PlayerData.menuDev_selectMenu = firstMenu;
				}
				// A food held in a selection slot has its haveNum_ reduced by one. A remembered
				// food with no stock left is cleared from its slot. Slot 0 is filled automatically
				// only when both slots are empty, using the first unlocked food in stock.
				if(PlayerData.menuDev_selectFood[0] != null)
				{
					if(PlayerData.menuDev_selectFood[0].haveNum_ > 0)
					{
						PlayerData.menuDev_selectFood[0].haveNum_--;
					}
					else
					{
						PlayerData.menuDev_selectFood[0] = null;
					}
				}
				else if(PlayerData.menuDev_selectFood[1] == null)
				{
					for(int i = 0; i < apdat_.food_.Length; i++)
					{
						if(apdat_.food_[i].state_ == 0)
						{
							continue;
						}
						if(apdat_.food_[i].haveNum_ <= 0)
						{
							continue;
						}
						PlayerData.menuDev_selectFood[0] = apdat_.food_[i];
						PlayerData.menuDev_selectFood[0].haveNum_--;
						break;
					}
				}
				if(PlayerData.menuDev_selectFood[1] != null)
				{
					if(PlayerData.menuDev_selectFood[1].haveNum_ > 0)
					{
						PlayerData.menuDev_selectFood[1].haveNum_--;
					}
					else
					{
						PlayerData.menuDev_selectFood[1] = null;
					}
				}
				// Only the first time event 130 runs is slot 1 filled as well. It takes the first
				// unlocked, in-stock food whose array index differs from the id_ of the food in
				// slot 0.
				if(!apdat_.CheckAlreadyEvent(130))
				{
					apdat_.ExecEvent(130, null, null);
					for(int i = 0; i < apdat_.food_.Length; i++)
					{
						if(apdat_.food_[i].state_ == 0)
						{
							continue;
						}
						if(apdat_.food_[i].haveNum_ <= 0)
						{
							continue;
						}
						if(PlayerData.menuDev_selectFood[0] == null)
						{
							continue;
						}
						if(PlayerData.menuDev_selectFood[0].id_ == i)
						{
							continue;
						}
						PlayerData.menuDev_selectFood[1] = apdat_.food_[i];
						PlayerData.menuDev_selectFood[1].haveNum_--;
						break;
					}
				}
			}
			else if(type_ == TYPE_MENU_DEVELOP_FINISH)
			{
				// Passes the chosen menu, the finished menu and both food slots to
				// CookStart_setValue, after the top clerk id is updated.
				p_data.Update_subWinTopClerkId();
				Menu.CookStart_setValue(PlayerData.menuDev_selectMenu, PlayerData.develFinsh_menu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
			}
			else if(type_ == TYPE_MDEV_MENU_SELECT)
			{
				// Six category vectors are reallocated when they are missing or have a different
				// count; the food screens use 8. The vectors are emptied, each unlocked menu is
				// added under its category_, and then every unlocked menu is also added to vector
				// 0.
				if(Menu.subwin_dispAll == null || Menu.subwin_dispAll.Length != 6)
				{
					Menu.subwin_dispAll = new Vector[6];
					for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
					{
						Menu.subwin_dispAll[i] = new Vector();
					}
				}
				for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
				{
					if(Menu.subwin_dispAll[i].Size() > 0)
					{
						Menu.subwin_dispAll[i].RemoveAllElements();
					}
				}
				for(int i = 0; i < apdat_.menu_.Length; i++)
				{
					if(apdat_.menu_[i].state_ == 0)
					{
						continue;
					}
					Menu.subwin_dispAll[apdat_.menu_[i].category_].AddElement(apdat_.menu_[i]);
				}
				for(int i = 0; i < apdat_.menu_.Length; i++)
				{
					if(apdat_.menu_[i].state_ == 0)
					{
						continue;
					}
					Menu.subwin_dispAll[0].AddElement(apdat_.menu_[i]);
				}
				// 整理した配置に修正する
				int aryCount = 0;
				// Empty categories are dropped. subwin_categoryId maps each remaining tab to its
				// category. For example, sizes [5, 2, 0, 3, 0, 0] give 3 tabs with categoryId [0,
				// 1, 3].
				for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
				{
					if(Menu.subwin_dispAll[i].Size() > 0)
					{
						aryCount++;
					}
				}
				Menu.subwin_disp = new Vector[aryCount];
				Menu.subwin_categoryId = new int[aryCount];
				int start = 0;
				for(int i = 0; i < Menu.subwin_disp.Length; i++)
				{
					// 空のものを詰める為にループする
					for(int j = start; j < Menu.subwin_dispAll.Length; j++)
					{
						if(Menu.subwin_dispAll[j].Size() > 0)
						{
							Menu.subwin_categoryId[i] = j;
							Menu.subwin_disp[i] = Menu.subwin_dispAll[j];
							start = j + 1;
							break;
						}
					}
				}
				// カーソルの位置を調整する
				if(PlayerData.menuDev_selectMenu != null)
				{
					// The cursor goes to the remembered menu in tab 0. The scroll offset is
					// restored from menuDev_scrollValue[1], then clamped to the last full page, to
					// 0 or more, and to a window containing select_. For example, size 10, saved 7
					// and select_ 2 give 4, then 4, then 2.
					int idx = Menu.subwin_disp[0].IndexOf(PlayerData.menuDev_selectMenu);
					if(idx != -1)
					{
						select_ = idx;
						scrollValue_ = p_data.menuDev_scrollValue[1];
						// スクロールの値を調整する
						int show_len = 6;
						if(scrollValue_ + show_len >= Menu.subwin_disp[0].Size())
						{
							scrollValue_ = Menu.subwin_disp[0].Size() - show_len;
						}
						// 範囲外であれば0（初期位置）に戻す
						if(scrollValue_ < 0)
						{
							scrollValue_ = 0;
						}
						if(scrollValue_ > select_)
						{
							scrollValue_ = select_;
						}
						if(scrollValue_ + show_len <= select_)
						{
							scrollValue_ = select_ - show_len + 1;
						}
					}
				}
				p_data.flg_seeMenuSelectWindow = true;
			}
			else if(type_ == TYPE_MENUPROVIDE || type_ == TYPE_MENU_SELECT)
			{
				// Only menus with haveNum_ other than 0 are listed. Unlike the development screen,
				// all six tabs are kept uncompacted, with categoryId equal to the tab index.
				if(Menu.subwin_dispAll == null || Menu.subwin_dispAll.Length != 6)
				{
					Menu.subwin_dispAll = new Vector[6];
					for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
					{
						Menu.subwin_dispAll[i] = new Vector();
					}
				}
				for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
				{
					if(Menu.subwin_dispAll[i].Size() > 0)
					{
						Menu.subwin_dispAll[i].RemoveAllElements();
					}
				}
				for(int i = 0; i < apdat_.menu_.Length; i++)
				{
					if(apdat_.menu_[i].state_ == 0)
					{
						continue;
					}
					if(apdat_.menu_[i].haveNum_ == 0)
					{
						continue;
					}
					Menu.subwin_dispAll[apdat_.menu_[i].category_].AddElement(apdat_.menu_[i]);
				}
				for(int i = 0; i < apdat_.menu_.Length; i++)
				{
					if(apdat_.menu_[i].state_ == 0)
					{
						continue;
					}
					if(apdat_.menu_[i].haveNum_ == 0)
					{
						continue;
					}
					Menu.subwin_dispAll[0].AddElement(apdat_.menu_[i]);
				}
				int total = 0;
				for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
				{
					total += Menu.subwin_dispAll[i].Size();
				}
				// The total is 0 only when no menu is in stock. In that case TYPE_MENU_SELECT
				// moves on to TYPE_TABLE_INFO, while the provide screen runs event 192, and event
				// 191 if it has not run yet.
				if(total == 0)
				{
					// 持っているメニューがない為、この画面を破棄して次のイベントを開始する
					formMan_.Pop();
					if(type_ == TYPE_MENU_SELECT)
					{
						apdat_.ExecEvent(TYPE_TABLE_INFO, null, null);
					}
					else
					{
						apdat_.ExecEvent(192, null, null);
						// 初めて在庫がなくなると案内する
						if(!apdat_.CheckAlreadyEvent(191))
						{
							apdat_.ExecEvent(191, null, null);
						}
					}
					return true;
				}
				else
				{
					Menu.subwin_disp = new Vector[6];
					Menu.subwin_categoryId = new int[6];
					for(int i = 0; i < Menu.subwin_disp.Length; i++)
					{
						Menu.subwin_categoryId[i] = i;
						Menu.subwin_disp[i] = Menu.subwin_dispAll[i];
					}
					// タブのページをどこから始めるか確認
					for(int i = 0; i < Menu.subwin_disp.Length; i++)
					{
						if(Menu.subwin_disp[i].Size() > 0)
						{
							page_ = i;
							break;
						}
					}
					if(type_ == TYPE_MENUPROVIDE)
					{
						if(!apdat_.CheckAlreadyEvent(191))
						{
							apdat_.ExecEvent(191, null, null);
						}
					}
				}
				p_data.flg_seeMenuSelectWindow = true;
			}
			else if(type_ == TYPE_MENUSTREN_UP)
			{
				p_data.Init_miniChara();
				Menu plate = null;
				int menu_id = p_data.now_store[Menu.menuSet_storeIndex].menu_set[Menu.menuSet_index];
				if(menu_id != 99)
				{
					plate = apdat_.menu_[menu_id];
				}
				Food food = apdat_.food_[Menu.menuStren_foodId];
				Menu.CreateFinishMenuStren(plate, PlayerData.menu_stren, food);
			}
			else if(type_ == TYPE_MDEV_FOOD_SELECT || type_ == TYPE_MENUSTREN_FOODSELECT)
			{
				// Food screens use 8 category vectors that hold JInteger food indices rather than
				// objects.
				if(Menu.subwin_dispAll == null || Menu.subwin_dispAll.Length != 8)
				{
					Menu.subwin_dispAll = new Vector[8];
					for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
					{
						Menu.subwin_dispAll[i] = new Vector();
					}
				}
				for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
				{
					if(Menu.subwin_dispAll[i].Size() > 0)
					{
						Menu.subwin_dispAll[i].RemoveAllElements();
					}
				}
				for(int i = 0; i < apdat_.food_.Length; i++)
				{
					if(apdat_.food_[i].state_ == 0)
					{
						continue;
					}
					if(apdat_.food_[i].haveNum_ <= 0)
					{
						continue;
					}
					Menu.subwin_dispAll[apdat_.food_[i].category_].AddElement(new JInteger(i));
				}
				int minCount = 0;
				if(type_ == TYPE_MDEV_FOOD_SELECT)
				{
					// 選択済みの食材があれば外す項目を付け加える
					Food selectFood = PlayerData.menuDev_selectFood[PlayerData.mdev_index - 2];
					if(selectFood != null)
					{
						Menu.subwin_dispAll[0].AddElement(new JInteger(-1));
					}
				}
				for(int i = 0; i < apdat_.food_.Length; i++)
				{
					if(apdat_.food_[i].state_ == 0)
					{
						continue;
					}
					if(apdat_.food_[i].haveNum_ <= 0)
					{
						continue;
					}
					Menu.subwin_dispAll[0].AddElement(new JInteger(i));
				}
				// minCount is 0, so this fires only when tab 0 is empty, which means no food is in
				// stock and no removal entry was added. The form then closes itself and event 172
				// runs.
				if(Menu.subwin_dispAll[0].Size() <= minCount)
				{
					Pop();
					apdat_.ExecEvent(172, null, null);
					return true;
				}
				// 整理した配置に修正する
				int aryCount = 0;
				for(int i = 0; i < Menu.subwin_dispAll.Length; i++)
				{
					if(Menu.subwin_dispAll[i].Size() > 0)
					{
						aryCount++;
					}
				}
				Menu.subwin_disp = new Vector[aryCount];
				Menu.subwin_categoryId = new int[aryCount];
				int start = 0;
				for(int i = 0; i < Menu.subwin_disp.Length; i++)
				{
					// 空のものを詰める為にループする
					for(int j = start; j < Menu.subwin_dispAll.Length; j++)
					{
						if(Menu.subwin_dispAll[j].Size() > 0)
						{
							Menu.subwin_categoryId[i] = j;
							Menu.subwin_disp[i] = Menu.subwin_dispAll[j];
							start = j + 1;
							break;
						}
					}
				}
				// カーソルの位置を調整する
				if(type_ == TYPE_MDEV_FOOD_SELECT)
				{
					Food selectFood = PlayerData.menuDev_selectFood[PlayerData.mdev_index - 2];
					if(selectFood != null)
					{
						int idx = Menu.subwin_disp[0].IndexOf(new JInteger(selectFood.id_));
						if(idx != -1)
						{
							select_ = idx;
							// Scroll is restored from menuDev_scrollValue[mdev_index] and clamped
							// in the same order as on the menu screen.
							scrollValue_ = p_data.menuDev_scrollValue[PlayerData.mdev_index];
							int show_len = 6;
							if(scrollValue_ + show_len >= Menu.subwin_disp[0].Size())
							{
								scrollValue_ = Menu.subwin_disp[0].Size() - show_len;
							}
							if(scrollValue_ < 0)
							{
								scrollValue_ = 0;
							}
							if(scrollValue_ > select_)
							{
								scrollValue_ = select_;
							}
							if(scrollValue_ + show_len <= select_)
							{
								scrollValue_ = select_ - show_len + 1;
							}
						}
					}
				}
				// Event 186 runs only the first time food is chosen for menu strengthening.
				if(type_ == TYPE_MENUSTREN_FOODSELECT && !apdat_.CheckAlreadyEvent(186))
				{
					apdat_.ExecEvent(186, null, null);
				}
				p_data.flg_seeMenuSelectWindow = true;
			}
			else if(type_ == TYPE_MDEV_CLERK_SELECT)
			{
				// One tab lists kitchen clerk ids from every store. Its scroll offset is stored in
				// menuDev_scrollValue[0], beside slot 1 for menus and slots 2 and 3 for foods.
				Menu.subwin_disp = new Vector[1];
				Menu.subwin_disp[0] = new Vector();
				// 厨房の店員を集める
				for(int i = 0; i < p_data.now_store.Length; i++)
				{
					if(p_data.now_store[i] == null)
					{
						continue;
					}
					for(int j = 0; j < p_data.now_store[i].clerk_kitchen.Length; j++)
					{
						if(p_data.now_store[i].clerk_kitchen[j] != -1)
						{
							Menu.subwin_disp[0].AddElement(new JInteger(p_data.now_store[i].clerk_kitchen[j]));
						}
					}
				}
				// カーソルの位置を調整する
				if(PlayerData.menuDev_selectClerk != null)
				{
					int idx = Menu.subwin_disp[0].IndexOf(new JInteger(PlayerData.menuDev_selectClerk.id_));
					if(idx != -1)
					{
						select_ = idx;
						scrollValue_ = p_data.menuDev_scrollValue[0];
						int show_len = 6;
						if(scrollValue_ + show_len >= Menu.subwin_disp[0].Size())
						{
							scrollValue_ = Menu.subwin_disp[0].Size() - show_len;
						}
						if(scrollValue_ < 0)
						{
							scrollValue_ = 0;
						}
						if(scrollValue_ > select_)
						{
							scrollValue_ = select_;
						}
						if(scrollValue_ + show_len <= select_)
						{
							scrollValue_ = select_ - show_len + 1;
						}
					}
				}
			}
			else if(type_ == TYPE_MENU_SET || type_ == TYPE_GUESTOLDER_MENUSELECT)
			{
				// Both cases reset menuSet_index to 99. The store index comes from the current
				// store, or from the store named in the guest task's plan.
				if(type_ == TYPE_MENU_SET)
				{
					Menu.menuSet_index = 99;
					Menu.menuSet_storeIndex = apdat_.GetNowStoreIndex();
				}
				else
				{
					Menu.menuSet_index = 99;
					ManagePlan plan = apdat_.mplan_[p_data.guest_task];
					Menu.menuSet_storeIndex = plan.taskOpt_storeNumber_;
				}
			}
			else if(type_ == TYPE_LEADER_STUDY)
			{
				// This form always removes itself and hands off. With one store, a pending acting
				// instruction starts TYPE_TABLE_CHANGE with text such as "1\tname" when select_ is
				// 0. Otherwise a study form is pushed for store 0.
				if(p_data.nowStoreNum == 1)
				{
					formMan_.Pop();
					if(p_data.now_store[0].acting_leaderInstructId_ != -1)
					{
						ManagePlan mplan = apdat_.mplan_[p_data.now_store[0].acting_leaderInstructId_];
						apdat_.ExecEvent(TYPE_TABLE_CHANGE, (select_ + 1) + "\t" + mplan.name_, null);
						return true;
					}
					SubForm sf = new SubForm(TYPE_LEADER_STUDY2);
					sf.nowStore_index = 0;
					return Push(sf);
				}
				else
				{
					formMan_.Pop();
					// With several stores, a study form opens for the first existing store that
					// has no pending instruction. If every store has one, TYPE_JOB_MASTER runs
					// instead.
					for(int i = 0; i < p_data.now_store.Length; i++)
					{
						if(p_data.now_store[i] == null)
						{
							continue;
						}
						if(p_data.now_store[i].acting_leaderInstructId_ != -1)
						{
							continue;
						}
						SubForm sf = new SubForm(TYPE_LEADER_STUDY2);
						sf.nowStore_index = i;
						return Push(sf);
					}
					apdat_.ExecEvent(TYPE_JOB_MASTER, null, null);
					return true;
				}
			}
			else
			{
				// Form types not listed above are set up by Init2, and its result is returned.
				return Init2();
			}
			return true;
		}
	}
}
