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
			if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[28])
			{
				this.Proc_registFukidashi(0, 28, GameUtil.Random(Human.ef_fukiMessage[28].Length));
			}
			this.AddCommandChangeSeb(0);
			bool flag = false;
			// Only this job on the first floor goes to the auto-door node, which must exist
			// because element 0 is read without a size check.
			if (this.job_info == 1 && floor_older == 1)
			{
				java.util.Vector moveNodeFromProperty = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_CLERK_OPENAUTODOOR, false);
				MoveNode node = (MoveNode)moveNodeFromProperty.ElementAt(0);
				flag = Human.apdat_.hm.SetRouteStart(map, this, node, MoveNode.LINE_RETURN);
				Human.apdat_.hm.SetRouteEnd(map, this);
				this.AddCommandChangeDirect(2);
				this.AddCommandWait(4);
				this.AddCommandChangeSeb(9);
				this.AddCommandRegi(false);
				this.AddCommandMapFlagOn(4);
				this.AddCommandChangeSeb(0);
				java.util.Vector moveNodeFromProperty2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
				if (moveNodeFromProperty2.Size() > 0)
				{
					MoveNode moveNode = (MoveNode)moveNodeFromProperty2.ElementAt(0);
					this.AddCommandMoveSearch(moveNode.data[MoveNode.INFO_ID], MoveNode.LINE_RETURN);
					this.AddCommandStoreOutClerk();
				}
				// Switches to state 33 only when the route start succeeded, so a failed route
				// leaves the state unchanged while the queued commands remain.
				if (flag)
				{
					this.ChangeState(33);
				}
			}
			else
			{
				java.util.Vector moveNodeFromProperty3 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
				if (moveNodeFromProperty3.Size() > 0)
				{
					MoveNode node2 = (MoveNode)moveNodeFromProperty3.ElementAt(0);
					flag = Human.apdat_.hm.SetRouteStart(map, this, node2, MoveNode.LINE_RETURN);
					Human.apdat_.hm.SetRouteEnd(map, this);
					this.AddCommandStoreOutClerk();
				}
				if (flag)
				{
					this.ChangeState(33);
				}
			}
			return true;
		}
		public bool Proc_goingWork(int floor_older)
		{
			ClerkData clerkData = Human.apdat_.clerkData_[this.data_index];
			// One bit per month index, so the salary is added only once per month however many
			// times the clerk starts work that month.
			if (!BitUtil.Check(clerkData.goWorkMonthNum_, 1 << Human.apdat_.save_.ints[2]))
			{
				clerkData.goWorkMonthNum_ = BitUtil.On(clerkData.goWorkMonthNum_, 1 << Human.apdat_.save_.ints[2]);
				clerkData.totalSalary_ += clerkData.salary_;
			}
			if (this.clerk_targetSmIndex.Size() > 0)
			{
				this.clerk_targetSmIndex.RemoveAllElements();
			}
			this.ClearScript();
			if (BitUtil.Check(this.flag_, 1))
			{
				java.util.Vector clerks_s = Human.apdat_.hm.GetClerks_s(this.map_id);
				int num = clerks_s.IndexOf(this);
				int num2 = 0;
				if (num != -1)
				{
					// Staggers start times by list position: the third clerk (index 2) waits 20,
					// and a clerk not in the list waits 0.
					num2 = 10 * num;
				}
				this.AddCommandWait(num2);
			}
			if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[25])
			{
				this.Proc_registFukidashi(0, 25, GameUtil.Random(Human.ef_fukiMessage[25].Length));
			}
			this.AddCommandChangeSeb(0);
			this.AddCommandFlagOff(1);
			bool flag = false;
			Map map = Human.apdat_.GetMaps()[this.map_id];
			if (this.job_info == 1)
			{
				java.util.Vector moveNodeFromProperty = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
				// Assumes the map has at least one dish-get node; an empty vector fails here.
				MoveNode node = (MoveNode)moveNodeFromProperty.ElementAt(0);
				Human.apdat_.hm.SetRouteStart(map, this, node, MoveNode.LINE_RETURN);
				Human.apdat_.hm.SetRouteEnd(map, this);
				this.AddCommandChangeState(17);
				flag = true;
			}
			else
			{
				java.util.Vector moveNodeFromProperty2 = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				MoveNode node2 = (MoveNode)moveNodeFromProperty2.ElementAt(0);
				Human.apdat_.hm.SetRouteStart(map, this, node2, MoveNode.LINE_MOVE);
				Human.apdat_.hm.SetRouteEnd(map, this);
				this.AddCommandChangeState(30);
				flag = true;
			}
			if (flag)
			{
				this.ChangeState(34);
			}
			return flag;
		}
		public void Proc_KitAnimeSetParam(int kitAnime_id, int mode)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int num = 0;
			// Starts at float.MaxValue so the first station always becomes the nearest; ties keep
			// the lower index because the comparison is strict.
			float num2 = 3.40282347E+38f;
			if (map.kitanime_pos[kitAnime_id].Size() == 0)
			{
				Log.Info("■Human.java proc_moveKitAnimePos 設定ミス、位置座標が存在しません   kitAnime_id = " + kitAnime_id, null);
			}
			else
			{
				for (int i = 0; i < map.kitanime_pos[kitAnime_id].Size(); i++)
				{
					Vector3D vector3D = (Vector3D)map.kitanime_pos[kitAnime_id].ElementAt(i);
					// Distance is Manhattan distance on the x/z plane only, so height is ignored
					// when picking the station.
					float num3 = JMath.Abs(vector3D.x_ - this.pos.x_) + JMath.Abs(vector3D.z_ - this.pos.z_);
					if (num2 > num3)
					{
						num2 = num3;
						num = i;
					}
				}
				if (kitAnime_id != 0)
				{
					if (kitAnime_id != 1)
					{
						if (kitAnime_id == 4)
						{
							if (mode != 3)
							{
								// Walks from the end so that removing the matched task leaves the
								// loop with valid indices; only the first match from the end is
								// changed.
								for (int i = map.kitanime_task.Size() - 1; i >= 0; i--)
								{
									int[] array = (int[])map.kitanime_task.ElementAt(i);
									if (array[0] == 4)
									{
										if (array[1] == num)
										{
											if (mode == 0)
											{
												// Counter stays within 0 to 3: mode 0 adds one up to
												// 3, mode 1 subtracts one down to 0, and mode 2
												// resets it.
												array[4] = AppData.ClampMax(array[4] + 1, 3);
											}
											else if (mode == 1)
											{
												array[4] = AppData.ClampMin(array[4] - 1, 0);
											}
											else if (mode == 2)
											{
												array[4] = 0;
											}
											else if (mode == -1)
											{
												map.kitanime_task.RemoveElement(array);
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
									int[] array2 = (int[])map.kitanime_task.ElementAt(i);
									if (array2[0] == 4)
									{
										if (array2[1] == num)
										{
											// Removes every task for this station before adding a
											// fresh one, so the station ends up with exactly one
											// task, starting with zeroed counters.
											map.kitanime_task.RemoveElementAt(i);
											i--;
										}
									}
								}
								map.kitanime_task.AddElement(new int[]
								{
									4,
									num,
									((JInteger)map.kitanime_address[4].ElementAt(num)).IntValue(),
									0,
									0
								});
							}
						}
					}
					else
					{
						for (int j = 0; j < map.kitanime_task.Size(); j++)
						{
							int[] array3 = (int[])map.kitanime_task.ElementAt(j);
							if (array3[0] == 1)
							{
								if (array3[1] == num)
								{
									if (mode == 0)
									{
										array3[3] = 0;
									}
									else if (mode == 1)
									{
										// Each mode-1 call adds 333 to the timer, and mode 0
										// resets it to zero.
										array3[3] += 333;
									}
									break;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Resets the per-state counters before ProcNextStateInit runs, so init code sees a fresh
		/// state.
		/// </summary>
		public void ChangeState(int next_state)
		{
			this.state = next_state;
			this.state_index = 0;
			this.state_cnt = 0;
			this.frame = 0;
			this.line_data = -1;
			this.ProcNextStateInit();
		}
		public void ChangeNextState()
		{
			int next_state = this.GetNextState(this.state, this.business_form);
			this.ChangeState(next_state);
		}
		/// <summary>
		/// If the current state is not in the table, the search falls back to index 0 and returns
		/// the second entry. The current state must not be the last entry, or index num + 1 is out
		/// of range.
		/// </summary>
		private int GetNextState(int now_state, int in_business_form)
		{
			int num = 0;
			for (int i = 0; i < Human.BUSINESS_FORM_STATE[in_business_form].Length; i++)
			{
				if (now_state == Human.BUSINESS_FORM_STATE[in_business_form][i])
				{
					num = i;
					break;
				}
			}
			return Human.BUSINESS_FORM_STATE[in_business_form][num + 1];
		}
	}
}
