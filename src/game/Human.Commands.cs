/*
 * Runs a per-human queue of integer-array commands, where element 0 picks the action and the later
 * elements carry its arguments. The AddCommand helpers build these arrays and pass them to
 * AddCommand, which appends them, or, while Script is draining the queue, inserts them right after
 * the command being run. Script runs commands from the head. Instant commands and finished
 * multi-step ones are removed, and the next command runs in the same call. A step that is not done
 * leaves its command at the head, so it resumes on the next call. Some commands keep their
 * progress by changing their own array, and insertScriptIndex_ is shared state: -1 outside Script
 * and a queue position inside it.
 */
namespace game
{
	using kairo.unity.m3d4.util3d;
	using kairo.unity.util;
	using main;
	using data;

	public partial class Human
	{
		/// <summary>
		/// Returns true only when command 16 removes this human's group. It returns false when the
		/// queue empties, or when a command stops the loop without finishing. The map is looked up
		/// once per call from map_id and shared by every command run in that call.
		/// </summary>
		public bool Script()
		{
			Map map = apdat_.GetMaps()[map_id];
			while (script_.Size() > 0)
			{
				// Reset on every pass so that any command a handler adds lands at index 1, right
				// after the command being run and ahead of older queued commands.
				insertScriptIndex_ = 1;
				// The finally block puts insertScriptIndex_ back to -1 on every exit, including
				// the early return of command 16 and any exception. After that, AddCommand appends
				// again.
				try
				{
					// This is the live array held in the queue, so in-place edits made by cases 9
					// and 52 carry over to the next call.
					int[] firstScript = GetFirstScript();
					int num = firstScript[0];
					switch (num)
					{
						// Pattern used by most multi-step cases: when the Proc_ call reports done,
						// the head is removed and the loop moves on; otherwise the switch breaks
						// and the loop ends below.
						case 0:
							if (Proc_move(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 1:
							if (Proc_move(firstScript[1], firstScript[2]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						// Sets the route start and end in one step, so this command always
						// finishes in the same call.
						case 2:
							apdat_.hm.SetRouteStart(map, this, map.move_node[firstScript[1]], firstScript[2]);
							apdat_.hm.SetRouteEnd(map, this);
							script_.RemoveElementAt(0);
							continue;
						case 3:
							if (Proc_moveSubSit(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 4:
							if (Proc_moveSubPart())
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						// Cases 5 and 6 do not remove their command here. Script stops right after
						// the MoveSub call.
						case 5:
							MoveSub_storeOut();
							break;
						case 6:
							flag_ = BitUtil.On(flag_, 2);
							MoveSub_storeIn();
							break;
						case 7:
							if (Proc_moveKitAnimePos(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 8:
							{
								// Moves straight to the node's x and z without walking; y is left
								// as it is.
								MoveNode moveNode = map.move_node[firstScript[1]];
								pos.x_ = moveNode.global_pos.x_;
								pos.z_ = moveNode.global_pos.z_;
								Move_updateMovePoint(moveNode, true);
								script_.RemoveElementAt(0);
								continue;
							}
						// Counts down inside the stored array. For example, [9,3,0] becomes 2,
						// then 1 on the next call, and is removed on the third call when it
						// reaches 0. A wait of 0 or less finishes on the first call. Element 2 is
						// 1 when the display is to be hidden.
						case 9:
							if (firstScript[2] == 1)
							{
								flg_disp = false;
							}
							firstScript[1]--;
							if (firstScript[1] <= 0)
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						// Stays at the head until the game clock reaches the stored second.
						case 10:
							if (apdat_.frmGame_.GetGameSec() >= firstScript[1])
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 11:
							ChangeState(firstScript[1]);
							script_.RemoveElementAt(0);
							continue;
						case 12:
							PlayerData.ChangeStudyState(firstScript[1]);
							script_.RemoveElementAt(0);
							continue;
						case 13:
							ChangeNextState();
							script_.RemoveElementAt(0);
							continue;
						case 14:
							{
								// Acts on another human on the same map. It empties that human's
								// queue first, then advances its state.
								Human humanFromId = apdat_.hm.GetHumanFromId(map_id, firstScript[1]);
								humanFromId.ClearScript();
								humanFromId.ChangeNextState();
								script_.RemoveElementAt(0);
								continue;
							}
						case 15:
							if (ProcNextStateInit())
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 16:
							{
								// The command is removed before the group is taken apart. When a
								// group exists, each member is taken off the map's human list and
								// the group off the group list. A human with no group removes
								// nothing, yet still returns true.
								script_.RemoveElementAt(0);
								java.util.Vector humans_s = apdat_.hm.GetHumans_s(map_id);
								if (group != null)
								{
									int i;
									for (i = 0; i < group.sub.Length; i++)
									{
										humans_s.RemoveElement(group.sub[i]);
									}
									java.util.Vector grooup_s = apdat_.hm.GetGrooup_s(map_id);
									grooup_s.RemoveElement(group);
								}
								return true;
							}
						// Removes itself and sets flag bit 1, then ends this call, so the next
						// command waits for the next call.
						case 17:
							script_.RemoveElementAt(0);
							flag_ = BitUtil.On(flag_, 1);
							break;
						case 18:
							// Breaks whether or not the chair step is done, so nothing after it
							// runs in the same call.
							if (Proc_sitChair())
							{
								script_.RemoveElementAt(0);
							}
							break;
						case 19:
							// Registers every group member at node firstScript[1]. The command is
							// always removed, but the loop ends for this call.
							if (group != null)
							{
								int i;
								for (i = 0; i < group.sub.Length; i++)
								{
									Proc_registSitChair(group.sub[i], (MoveNode)map.node.ElementAt(firstScript[1]));
								}
							}
							script_.RemoveElementAt(0);
							break;
						case 20:
							if (Proc_partChair())
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 21:
							if (group != null)
							{
								int i;
								for (i = 0; i < group.sub.Length; i++)
								{
									Proc_registPartChair(group.sub[i]);
								}
							}
							script_.RemoveElementAt(0);
							break;
						case 22:
							if (Proc_regi(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 25:
							if (Proc_idle(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 26:
							if (Proc_idleClerk(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 27:
							if (Proc_idleKitchen(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 28:
							if (Proc_idleKitStudy(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 23:
							if (Proc_bow())
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 24:
							if (Proc_eat(firstScript[1]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						// Changing the seb also resets the frame and head option and sets flag bit
						// 2, so the new animation starts from its first frame.
						case 29:
							seb = firstScript[1];
							seb_opt = firstScript[2];
							frame = 0;
							head_opt = 0;
							flag_ = BitUtil.On(flag_, 2);
							script_.RemoveElementAt(0);
							continue;
						case 30:
							// The screen position is computed again from pos and copied into
							// screen_oldPos, so the old and current screen positions match after
							// the turn.
							direct = firstScript[1];
							Camera.ConvertGlobalToScreen(pos, screen_pos);
							screen_oldPos[0] = screen_pos[0];
							screen_oldPos[1] = screen_pos[1];
							script_.RemoveElementAt(0);
							continue;
						case 31:
							{
								java.util.Vector dishs = apdat_.hm.GetDishs(map_id);
								int i;
								// Only the first dish whose id is in element 0 is updated: its
								// state becomes next_state and element 2 goes back to 0. If no
								// dish matches, nothing changes, but the command is still removed.
								for (i = 0; i < dishs.Size(); i++)
								{
									int[] array = (int[])dishs.ElementAt(i);
									if (array[0] == firstScript[1])
									{
										array[1] = firstScript[2];
										array[2] = 0;
										break;
									}
								}
								script_.RemoveElementAt(0);
								continue;
							}
						case 32:
							flag_ = firstScript[1];
							script_.RemoveElementAt(0);
							continue;
						case 33:
							flag_ = BitUtil.On(flag_, firstScript[1]);
							script_.RemoveElementAt(0);
							continue;
						case 34:
							flag_ = BitUtil.Off(flag_, firstScript[1]);
							script_.RemoveElementAt(0);
							continue;
						case 35:
							map.flag_ = BitUtil.On(map.flag_, firstScript[1]);
							script_.RemoveElementAt(0);
							continue;
						case 36:
							map.flag_ = BitUtil.Off(map.flag_, firstScript[1]);
							// Clearing map flag value 4 refreshes the whole screen for any map.
							// The sound effect and the player's BGM play only when this map is the
							// store now shown.
							if (firstScript[1] == 4)
							{
								if (map_id == apdat_.GetNowStoreIndex())
								{
									apdat_.PlaySe(5);
									apdat_.PlayBgm(PlayerData.GetInstance().bgmId_);
								}
								apdat_.frmGame_.SetAllDraw();
							}
							script_.RemoveElementAt(0);
							continue;
						case 37:
							frame = firstScript[1];
							script_.RemoveElementAt(0);
							continue;
						case 38:
							// Ids 14 to 17 choose the effect; any other id adds nothing but is
							// still removed. Id 14 reads three arguments after the id, and ids 15
							// to 17 read five, which matches the seven-element AddCommandEffect
							// form.
							if (firstScript[1] == 14)
							{
								apdat_.AddEffectKiraKira(firstScript[2], firstScript[3], firstScript[4]);
							}
							else if (firstScript[1] == 15)
							{
								apdat_.AddEffectMoney(firstScript[2], firstScript[3], firstScript[4], firstScript[5], firstScript[6]);
							}
							else if (firstScript[1] == 16)
							{
								apdat_.AddEffectDoron1(firstScript[2], firstScript[3], firstScript[4], firstScript[5], firstScript[6]);
							}
							else if (firstScript[1] == 17)
							{
								apdat_.AddEffectDoron2(firstScript[2], firstScript[3], firstScript[4], firstScript[5], firstScript[6]);
							}
							script_.RemoveElementAt(0);
							continue;
						case 39:
							// Element 4, the index argument of AddCommandMoney, picks the
							// direction: 0 adds the money and any other value subtracts it.
							if (firstScript[4] == 0)
							{
								apdat_.AddMoney(firstScript[1], firstScript[2], firstScript[3]);
							}
							else
							{
								apdat_.SubMoney(firstScript[1], firstScript[2], firstScript[3]);
							}
							script_.RemoveElementAt(0);
							continue;
						case 40:
							if (Proc_decideClerkAct())
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 41:
							map.setmath_node[firstScript[1]].ChangeState(firstScript[2]);
							script_.RemoveElementAt(0);
							continue;
						case 42:
							{
								// Element 8 is the sm_id. An empty slot skips the registration,
								// but the command is still removed.
								SetMath setMath = map.setmath_node[firstScript[8]];
								if (setMath != null)
								{
									setMath.Proc_registDishParam(firstScript[1], firstScript[2], firstScript[3], firstScript[4], firstScript[5], firstScript[6], firstScript[7]);
								}
								script_.RemoveElementAt(0);
								continue;
							}
						case 43:
							Proc_registFukidashi(firstScript[1], firstScript[2], firstScript[3]);
							script_.RemoveElementAt(0);
							continue;
						case 44:
							{
								// Uses the clerk list of the store given in element 4, not of this
								// human's map. Only clerks with job_info 2 are considered. Each
								// one rolls GameUtil.Random(1000) on its own against the rate in
								// element 5, so a higher rate lets more of them show the balloon.
								java.util.Vector clerks_s = apdat_.hm.GetClerks_s(firstScript[4]);
								int i;
								for (i = 0; i < clerks_s.Size(); i++)
								{
									Human human = (Human)clerks_s.ElementAt(i);
									if (human.job_info == 2)
									{
										if (GameUtil.Random(1000) < firstScript[5])
										{
											human.Proc_registFukidashi(firstScript[1], firstScript[2], firstScript[3]);
										}
									}
								}
								script_.RemoveElementAt(0);
								continue;
							}
						case 45:
							Proc_KitAnimeSetParam(firstScript[1], firstScript[2]);
							script_.RemoveElementAt(0);
							continue;
						case 46:
							{
								// Same as case 44, but every clerk in that store gets a roll,
								// whatever its job_info.
								java.util.Vector clerks_s = apdat_.hm.GetClerks_s(firstScript[4]);
								int i;
								for (i = 0; i < clerks_s.Size(); i++)
								{
									Human human = (Human)clerks_s.ElementAt(i);
									if (GameUtil.Random(1000) < firstScript[5])
									{
										human.Proc_registFukidashi(firstScript[1], firstScript[2], firstScript[3]);
									}
								}
								script_.RemoveElementAt(0);
								continue;
							}
						case 47:
							Proc_setMGWait(firstScript[1], firstScript[2]);
							script_.RemoveElementAt(0);
							continue;
						case 48:
							if (Proc_mgMoveX(firstScript[1], firstScript[2]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 49:
							if (Proc_mgMoveXY(firstScript[1], firstScript[2], firstScript[3], firstScript[4]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 50:
							script_.RemoveElementAt(0);
							PlayerData.GetInstance().SetManualScriptReset(this);
							continue;
						case 51:
							script_.RemoveElementAt(0);
							PlayerData.GetInstance().SetDishScript(firstScript[1]);
							continue;
						case 52:
							// The vertical speed in element 3 gains the acceleration in element 4
							// before each step. For example, vy -10 with ay 2 passes -8, then -6,
							// and so on, and the change stays in the array between calls.
							firstScript[3] += firstScript[4];
							if (Proc_mgMoveXJamp(firstScript[1], firstScript[2], firstScript[3]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 53:
							if (Proc_fsScript(firstScript[1], firstScript[2], firstScript[3]))
							{
								script_.RemoveElementAt(0);
								continue;
							}
							break;
						case 54:
							PlayerData.GetInstance().ClerkAddExp(firstScript[1], this);
							script_.RemoveElementAt(0);
							continue;
						case 55:
							script_.RemoveElementAt(0);
							AppData.GetInstance().frmTitle_.ResetHobjExist(firstScript[1]);
							continue;
					}
					// Reached by every case that breaks from the switch, and also by an opcode
					// with no case. The head command stays where it is, and the loop ends until
					// the next call.
					break;
				}
				finally
				{
					insertScriptIndex_ = -1;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns null on an empty queue; Script calls it only when the queue is not empty.
		/// </summary>
		public int[] GetFirstScript()
		{
			if (script_.Size() == 0)
			{
				return null;
			}
			return (int[])script_.FirstElement();
		}

		/// <summary>
		/// While Script is running, the insert position is set back to 0, because the queue is now
		/// empty. Commands added afterwards then go to the front.
		/// </summary>
		public void ClearScript()
		{
			script_.RemoveAllElements();
			if (insertScriptIndex_ != -1)
			{
				insertScriptIndex_ = 0;
			}
		}

		public void AddCommandMove(int moveNode_id)
		{
			AddCommand(new int[2]
			{
				0,
				moveNode_id
			});
		}

		public void AddCommandMoveOnSpeed(int moveNode_id, int speed_id)
		{
			AddCommand(new int[3]
			{
				1,
				moveNode_id,
				speed_id
			});
		}

		public void AddCommandMoveSearch(int moveNode_id, int line_mode)
		{
			AddCommand(new int[3]
			{
				2,
				moveNode_id,
				line_mode
			});
		}

		public void AddCommandMoveSubStoreOut()
		{
			AddCommand(new int[1]
			{
				5
			});
		}

		public void AddCommandMoveSubStoreIn()
		{
			AddCommand(new int[1]
			{
				6
			});
		}

		public void AddCommandMoveSubSit(int moveNode_id)
		{
			AddCommand(new int[2]
			{
				3,
				moveNode_id
			});
		}

		public void AddCommandMoveSubPart()
		{
			AddCommand(new int[1]
			{
				4
			});
		}

		public void AddCommandMoveKitAnimePos(int kitAnime_id)
		{
			AddCommand(new int[2]
			{
				7,
				kitAnime_id
			});
		}

		public void AddCommandMoveNinja(int moveNode_id)
		{
			AddCommand(new int[2]
			{
				8,
				moveNode_id
			});
		}

		/// <summary>
		/// Element 2 stores the inverse of flg_disp: false is stored as 1, which case 9 reads as
		/// "hide".
		/// </summary>
		public void AddCommandWait(int wait, bool flg_disp)
		{
			AddCommand(new int[3]
			{
				9,
				wait,
				(!flg_disp) ? 1 : 0
			});
		}

		public void AddCommandWait(int wait)
		{
			AddCommandWait(wait, true);
		}

		/// <summary>
		/// For job 1 with job_info 1, the seb is set to 13 during the wait and back to 0
		/// afterwards. For everyone else, flag bit 2 is switched off for the wait and on again
		/// afterwards; job 1 humans also get seb 0 first.
		/// </summary>
		public void AddCommandWaitStop(int wait)
		{
			if (job == 1)
			{
				if (job_info == 1)
				{
					AddCommandChangeSeb(13);
					AddCommandWait(wait, true);
					AddCommandChangeSeb(0);
				}
				else
				{
					AddCommandChangeSeb(0);
					AddCommandFlagOff(2);
					AddCommandWait(wait, true);
					AddCommandFlagOn(2);
				}
			}
			else
			{
				AddCommandFlagOff(2);
				AddCommandWait(wait, true);
				AddCommandFlagOn(2);
			}
		}

		public void AddCommandWaitUntilSec(int sec)
		{
			AddCommand(new int[2]
			{
				10,
				sec
			});
		}

		public void AddCommandChangeNextState()
		{
			AddCommand(new int[1]
			{
				13
			});
		}

		public void AddCommandChangeNextState(int human_id)
		{
			AddCommand(new int[2]
			{
				14,
				human_id
			});
		}

		public void AddCommandChangeState(int state)
		{
			AddCommand(new int[2]
			{
				11,
				state
			});
		}

		public void AddCommandChangeStudyState(int state)
		{
			AddCommand(new int[2]
			{
				12,
				state
			});
		}

		public void AddCommandProcNextStateInit()
		{
			AddCommand(new int[1]
			{
				15
			});
		}

		public void AddCommandStoreOut()
		{
			AddCommand(new int[1]
			{
				16
			});
		}

		public void AddCommandStoreOutClerk()
		{
			AddCommand(new int[1]
			{
				17
			});
		}

		public void AddCommandSitChair()
		{
			AddCommand(new int[1]
			{
				18
			});
		}

		public void AddCommandSitChairGroup(int node_id)
		{
			AddCommand(new int[2]
			{
				19,
				node_id
			});
		}

		public void AddCommandPartChair()
		{
			AddCommand(new int[1]
			{
				20
			});
		}

		public void AddCommandPartChairGroup()
		{
			AddCommand(new int[1]
			{
				21
			});
		}

		/// <summary>
		/// The bool is stored as 1 for true and 0 for false.
		/// </summary>
		public void AddCommandRegi(bool flg_income)
		{
			AddCommand(new int[2]
			{
				22,
				(!flg_income) ? 0 : 1
			});
		}

		public void AddCommandBow()
		{
			AddCommand(new int[1]
			{
				23
			});
		}

		public void AddCommandEat(int eat_mode)
		{
			AddCommand(new int[2]
			{
				24,
				eat_mode
			});
		}

		public void AddCommandIdle(int idle_mode)
		{
			AddCommand(new int[2]
			{
				25,
				idle_mode
			});
		}

		public void AddCommandIdleClerk(int idle_mode)
		{
			AddCommand(new int[2]
			{
				26,
				idle_mode
			});
		}

		public void AddCommandIdleKitchen(int idle_mode)
		{
			AddCommand(new int[2]
			{
				27,
				idle_mode
			});
		}

		public void AddCommandIdleKitStudy(int idle_mode)
		{
			AddCommand(new int[2]
			{
				28,
				idle_mode
			});
		}

		public void AddCommandChangeSeb(int seb)
		{
			AddCommandChangeSeb(seb, 0);
		}

		public void AddCommandChangeSeb(int seb, int seb_opt)
		{
			AddCommand(new int[3]
			{
				29,
				seb,
				seb_opt
			});
		}

		public void AddCommandChangeDirect(int direct)
		{
			AddCommand(new int[2]
			{
				30,
				direct
			});
		}

		public void AddCommandChangeDishState(int dish_tableId, int next_state)
		{
			AddCommand(new int[3]
			{
				31,
				dish_tableId,
				next_state
			});
		}

		public void AddCommandFlag(int flag)
		{
			AddCommand(new int[2]
			{
				32,
				flag
			});
		}

		public void AddCommandFlagOn(int bits)
		{
			AddCommand(new int[2]
			{
				33,
				bits
			});
		}

		public void AddCommandMapFlagOff(int bits)
		{
			AddCommand(new int[2]
			{
				36,
				bits
			});
		}

		public void AddCommandMapFlagOn(int bits)
		{
			AddCommand(new int[2]
			{
				35,
				bits
			});
		}

		public void AddCommandFlagOff(int bits)
		{
			AddCommand(new int[2]
			{
				34,
				bits
			});
		}

		public void AddCommandSetFrame(int frame)
		{
			AddCommand(new int[2]
			{
				37,
				frame
			});
		}

		/// <summary>
		/// This five-element form suits effect id 14, which reads only elements 2 to 4.
		/// </summary>
		public void AddCommandEffect(int ef_id, int nowStore_index, int wait, int time)
		{
			AddCommand(new int[5]
			{
				38,
				ef_id,
				nowStore_index,
				wait,
				time
			});
		}

		public void AddCommandEffect(int ef_id, int nowStore_index, int wait, int time, int sx, int sy)
		{
			AddCommand(new int[7]
			{
				38,
				ef_id,
				nowStore_index,
				wait,
				time,
				sx,
				sy
			});
		}

		public void AddCommandMoney(int money, int nowStore_index, int report_id, int index)
		{
			AddCommand(new int[5]
			{
				39,
				money,
				nowStore_index,
				report_id,
				index
			});
		}

		public void AddCommandDecideClerkAct()
		{
			AddCommand(new int[1]
			{
				40
			});
		}

		public void AddCommandSetMathChageState(int setMathId, int scr_id)
		{
			AddCommand(new int[3]
			{
				41,
				setMathId,
				scr_id
			});
		}

		/// <summary>
		/// Always clears flag 8. Chair 0 then faces direct 2 with seb 3, and chair 1 faces direct 0
		/// with seb 6. Any other chair id only clears the flag.
		/// </summary>
		public void AddCommandBaseSit(int chair_id)
		{
			AddCommandFlagOff(8);
			if (chair_id == 0)
			{
				AddCommandChangeDirect(2);
				AddCommandChangeSeb(3);
			}
			else if (chair_id == 1)
			{
				AddCommandChangeDirect(0);
				AddCommandChangeSeb(6);
			}
		}

		public void AddCommandRegistTableOpt(int talbe_opt, int menu_id, int older, int chair_id, int seat_max, int seat_index, int wait, int sm_id)
		{
			AddCommand(new int[9]
			{
				42,
				talbe_opt,
				menu_id,
				older,
				chair_id,
				seat_max,
				seat_index,
				wait,
				sm_id
			});
		}

		public void AddCommandFukidashi(int wait, int fukidashi_category, int fuki_index)
		{
			AddCommand(new int[4]
			{
				43,
				wait,
				fukidashi_category,
				fuki_index
			});
		}

		public void AddCommandKitAllFukidashi(int wait, int fukidashi_category, int fuki_index, int nowStoreIndex, int rate)
		{
			AddCommand(new int[6]
			{
				44,
				wait,
				fukidashi_category,
				fuki_index,
				nowStoreIndex,
				rate
			});
		}

		public void AddCommandKitAnimeSetParam(int kitanime_id, int mode)
		{
			AddCommand(new int[3]
			{
				45,
				kitanime_id,
				mode
			});
		}

		public void AddCommandClerkAllFukidashi(int wait, int fukidashi_category, int fuki_index, int nowStoreIndex, int rate)
		{
			AddCommand(new int[6]
			{
				46,
				wait,
				fukidashi_category,
				fuki_index,
				nowStoreIndex,
				rate
			});
		}

		public void AddCommandMGWait(int direct, int time)
		{
			AddCommand(new int[3]
			{
				47,
				direct,
				time
			});
		}

		public void AddCommandMGMoveX(int pos_x, int vx)
		{
			AddCommand(new int[3]
			{
				48,
				pos_x,
				vx
			});
		}

		public void AddCommandMGMoveXY(int pos_x, int vx, int pos_y, int vy)
		{
			AddCommand(new int[5]
			{
				49,
				pos_x,
				vx,
				pos_y,
				vy
			});
		}

		public void AddCommandMGReset()
		{
			AddCommand(new int[1]
			{
				50
			});
		}

		public void AddCommandManualDish(int dish_icon)
		{
			AddCommand(new int[2]
			{
				51,
				dish_icon
			});
		}

		public void AddCommandMGMoveXJamp(int pos_x, int vx, int vy, int ay)
		{
			AddCommand(new int[5]
			{
				52,
				pos_x,
				vx,
				vy,
				ay
			});
		}

		/// <summary>
		/// The wait is stored negated and passed to Proc_fsScript as it is.
		/// </summary>
		public void AddCommandFSScript(int type, int wait, int data_index)
		{
			AddCommand(new int[4]
			{
				53,
				type,
				-wait,
				data_index
			});
		}

		public void AddCommandClerkAddExp(int type)
		{
			AddCommand(new int[2]
			{
				54,
				type
			});
		}

		public void AddCommandTitleHObjAnimeReset(int titleAnimeHobj_id)
		{
			AddCommand(new int[2]
			{
				55,
				titleAnimeHobj_id
			});
		}

		/// <summary>
		/// Outside Script the command is appended to the end. During Script it goes in at
		/// insertScriptIndex_, and the index moves up by one, so several commands from one handler
		/// keep their order. For example, with queue [A, B], if A adds X and then Y, the queue
		/// becomes [A, X, Y, B].
		/// </summary>
		public void AddCommand(int[] script)
		{
			if (insertScriptIndex_ == -1)
			{
				script_.AddElement(script);
				return;
			}
			script_.InsertElementAt(script, insertScriptIndex_);
			insertScriptIndex_++;
		}

		/// <summary>
		/// Moves at speed id 0. This is the same call that command 1 makes with an explicit speed.
		/// </summary>
		public bool Proc_move(int moveNode_id)
		{
			return Proc_move(moveNode_id, 0);
		}
	}
}
