/*
 * Queues scripted commands for a staff member and switches its state. Proc_returnWork and
 * Proc_goingWork each clear the script, may queue a Proc_registFukidashi call, route the member to
 * a move node on its map through hm, and then call ChangeState. Proc_KitAnimeSetParam finds the
 * kitchen animation position nearest the member and edits that map's kitanime_task entries.
 * ChangeState resets the per-state counters and then runs ProcNextStateInit. ChangeNextState takes
 * the next entry from the BUSINESS_FORM_STATE row for business_form.
 */
using System;
using java.lang;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;
using main;
using data;
namespace game
{
	public partial class Human
	{
		public bool Proc_returnWork(int floor_older)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			this.ClearScript();
			// The call happens with chance ef_fukiRate[...] out of EF_FUKIRATE_MAX, and the
			// message index is drawn uniformly over that entry's message array.
			if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[Human.HFMEM_HALL_CLOSE])
			{
				this.Proc_registFukidashi(0, Human.HFMEM_HALL_CLOSE, GameUtil.Random(Human.ef_fukiMessage[Human.HFMEM_HALL_CLOSE].Length));
			}
			this.AddCommandChangeSeb(0);
			// Stays false when SetRouteStart fails or no return node exists, and then the state is
			// left unchanged.
			bool routeStarted = false;
			if (this.job_info == 1 && floor_older == 1)
			{
				// ElementAt(0) requires the map to hold at least one node with this property.
				MoveNode node = (MoveNode)map.GetMoveNodeFromProperty(MoveNode.PROPERTY_CLERK_OPENAUTODOOR, false).ElementAt(0);
				routeStarted = Human.apdat_.hm.SetRouteStart(map, this, node, MoveNode.LINE_RETURN);
				Human.apdat_.hm.SetRouteEnd(map, this);
				// These commands are queued after SetRouteEnd, so they run once the member reaches
				// the door node.
				this.AddCommandChangeDirect(2);
				this.AddCommandWait(4);
				this.AddCommandChangeSeb(9);
				this.AddCommandRegi(false);
				this.AddCommandMapFlagOn(Map.FLG_SHUTTER);
				this.AddCommandChangeSeb(0);
				java.util.Vector returnNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
				if (returnNodes.Size() > 0)
				{
					MoveNode returnNode = (MoveNode)returnNodes.ElementAt(0);
					// The second leg to the return node is queued as a move-search command, not as
					// a second route.
					this.AddCommandMoveSearch(returnNode.data[MoveNode.INFO_ID], MoveNode.LINE_RETURN);
					this.AddCommandStoreOutClerk();
				}
				if (routeStarted)
				{
					this.ChangeState(Human.STATE_REST_C_RETURN);
				}
			}
			else
			{
				java.util.Vector returnNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
				if (returnNodes.Size() > 0)
				{
					MoveNode returnNode = (MoveNode)returnNodes.ElementAt(0);
					routeStarted = Human.apdat_.hm.SetRouteStart(map, this, returnNode, MoveNode.LINE_RETURN);
					Human.apdat_.hm.SetRouteEnd(map, this);
					this.AddCommandStoreOutClerk();
				}
				if (routeStarted)
				{
					this.ChangeState(Human.STATE_REST_C_RETURN);
				}
			}
			// Returns true whether or not a route was started.
			return true;
		}
		public bool Proc_goingWork(int floor_older)
		{
			ClerkData clerkData = Human.apdat_.clerkData_[this.data_index];
			// Each month owns one bit, so salary is added at most once per month for each clerk.
			// For example, month 3 tests mask 1 << 3 = 8.
			if (!BitUtil.Check(clerkData.goWorkMonthNum_, 1 << Human.apdat_.save_.ints[AppData.SAVEI_MONTH]))
			{
				clerkData.goWorkMonthNum_ = BitUtil.On(clerkData.goWorkMonthNum_, 1 << Human.apdat_.save_.ints[AppData.SAVEI_MONTH]);
				clerkData.totalSalary_ += clerkData.salary_;
			}
			if (this.clerk_targetSmIndex.Size() > 0)
			{
				this.clerk_targetSmIndex.RemoveAllElements();
			}
			this.ClearScript();
			// When bit 1 is set, start times are staggered by 10 for each position in the clerk
			// list. The third clerk (index 2) waits 20. A member absent from the list waits 0.
			if (BitUtil.Check(this.flag_, 1))
			{
				java.util.Vector clerks_s = Human.apdat_.hm.GetClerks_s(this.map_id);
				int clerkIndex = clerks_s.IndexOf(this);
				int wait = 0;
				if (clerkIndex != -1)
				{
					wait = 10 * clerkIndex;
				}
				this.AddCommandWait(wait);
			}
			if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[Human.HFMEM_HALL_GOWORK])
			{
				this.Proc_registFukidashi(0, Human.HFMEM_HALL_GOWORK, GameUtil.Random(Human.ef_fukiMessage[Human.HFMEM_HALL_GOWORK].Length));
			}
			this.AddCommandChangeSeb(0);
			this.AddCommandFlagOff(1);
			// Both branches set flag, so the state always changes and the method returns true.
			bool flag = false;
			Map map = Human.apdat_.GetMaps()[this.map_id];
			if (this.job_info == 1)
			{
				MoveNode node = (MoveNode)map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false).ElementAt(0);
				Human.apdat_.hm.SetRouteStart(map, this, node, MoveNode.LINE_RETURN);
				Human.apdat_.hm.SetRouteEnd(map, this);
				// This state change is queued to run after arrival, while ChangeState below
				// switches the state at once.
				this.AddCommandChangeState(Human.STATE_REST_C_IDLE);
				flag = true;
			}
			else
			{
				MoveNode kitchenNode = (MoveNode)map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true).ElementAt(0);
				Human.apdat_.hm.SetRouteStart(map, this, kitchenNode, MoveNode.LINE_MOVE);
				Human.apdat_.hm.SetRouteEnd(map, this);
				this.AddCommandChangeState(Human.STATE_REST_CK_IDLE);
				flag = true;
			}
			if (flag)
			{
				this.ChangeState(Human.STATE_REST_C_GOINGWORK);
			}
			return flag;
		}
		public void Proc_KitAnimeSetParam(int kitAnime_id, int mode)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int nearestIndex = 0;
			float nearestDistance = float.MaxValue;
			if (map.kitanime_pos[kitAnime_id].Size() == 0)
			{
				// With no positions configured, the call only logs and changes nothing.
				Log.Info("■Human.java proc_moveKitAnimePos 設定ミス、位置座標が存在しません   kitAnime_id = " + kitAnime_id, null);
			}
			else
			{
				for (int i = 0; i < map.kitanime_pos[kitAnime_id].Size(); i++)
				{
					Vector3D vector3D = (Vector3D)map.kitanime_pos[kitAnime_id].ElementAt(i);
					// Uses Manhattan distance on x and z. From (0,0), candidates (3,1) at 4 and
					// (1,2) at 3 choose index 1. Because the comparison is strict, a tie keeps the
					// earlier index.
					float distance = JMath.Abs(vector3D.x_ - this.pos.x_) + JMath.Abs(vector3D.z_ - this.pos.z_);
					if (nearestDistance > distance)
					{
						nearestDistance = distance;
						nearestIndex = i;
					}
				}
				// For KITANIME_FLYPAN the nearest search runs, but no task is changed.
				if (kitAnime_id != Map.KITANIME_FLYPAN)
				{
					if (kitAnime_id != Map.KITANIME_PAN)
					{
						if (kitAnime_id == Map.KITANIME_PACK)
						{
							// Searching from the end touches only the last PACK task at
							// nearestIndex. Mode 0 raises PACKNUM up to 3, mode 1 lowers it down
							// to 0, mode 2 zeroes it, and -1 removes the task.
							if (mode != 3)
							{
								for (int i = map.kitanime_task.Size() - 1; i >= 0; i--)
								{
									int[] task = (int[])map.kitanime_task.ElementAt(i);
									if (task[Map.KITANI_TASK_ID] == Map.KITANIME_PACK)
									{
										if (task[Map.KITANI_TASK_INDEX] == nearestIndex)
										{
											if (mode == 0)
											{
												task[Map.KITANI_TASK_PACKNUM] = AppData.ClampMax(task[Map.KITANI_TASK_PACKNUM] + 1, 3);
											}
											else if (mode == 1)
											{
												task[Map.KITANI_TASK_PACKNUM] = AppData.ClampMin(task[Map.KITANI_TASK_PACKNUM] - 1, 0);
											}
											else if (mode == 2)
											{
												task[Map.KITANI_TASK_PACKNUM] = 0;
											}
											else if (mode == -1)
											{
												map.kitanime_task.RemoveElement(task);
											}
											break;
										}
									}
								}
							}
							else
							{
								for (int i = map.kitanime_task.Size() - 1; i >= 0; i--)
								{
									int[] task = (int[])map.kitanime_task.ElementAt(i);
									if (task[Map.KITANI_TASK_ID] == Map.KITANIME_PACK)
									{
										if (task[Map.KITANI_TASK_INDEX] == nearestIndex)
										{
											map.kitanime_task.RemoveElementAt(i);
											i--;
										}
									}
								}
								// A fresh PACK task is appended with the address stored for this
								// position and its last two fields set to zero.
								map.kitanime_task.AddElement(new int[]
								{
									Map.KITANIME_PACK,
									nearestIndex,
									((JInteger)map.kitanime_address[Map.KITANIME_PACK].ElementAt(nearestIndex)).IntValue(),
									0,
									0
								});
							}
						}
					}
					else
					{
						// Only the first PAN task at nearestIndex is updated. Mode 0 zeroes its
						// time, and mode 1 adds 333.
						for (int j = 0; j < map.kitanime_task.Size(); j++)
						{
							int[] task = (int[])map.kitanime_task.ElementAt(j);
							if (task[Map.KITANI_TASK_ID] == Map.KITANIME_PAN)
							{
								if (task[Map.KITANI_TASK_INDEX] == nearestIndex)
								{
									if (mode == 0)
									{
										task[Map.KITANI_TASK_TIME] = 0;
									}
									else if (mode == 1)
									{
										task[Map.KITANI_TASK_TIME] += 333;
									}
									break;
								}
							}
						}
					}
				}
			}
		}
		public void ChangeState(int next_state)
		{
			this.state = next_state;
			// The counters and line_data are reset before ProcNextStateInit so the new state's
			// init starts from zero.
			this.state_index = 0;
			this.state_cnt = 0;
			this.frame = 0;
			this.line_data = -1;
			this.ProcNextStateInit();
		}
		public void ChangeNextState()
		{
			this.ChangeState(this.GetNextState(this.state, this.business_form));
		}
		/// <summary>
		/// If the current state is not in the table, the search falls back to index 0 and returns
		/// the second entry. The current state must not be the last entry, or index stateIndex + 1 is
		/// out of range.
		/// </summary>
		private int GetNextState(int now_state, int in_business_form)
		{
			int stateIndex = 0;
			for (int i = 0; i < Human.BUSINESS_FORM_STATE[in_business_form].Length; i++)
			{
				if (now_state == Human.BUSINESS_FORM_STATE[in_business_form][i])
				{
					stateIndex = i;
					break;
				}
			}
			// With a row {a, b, c} and now_state b, stateIndex is 1, so c is returned.
			return Human.BUSINESS_FORM_STATE[in_business_form][stateIndex + 1];
		}
	}
}
