/*
 * Moves a Human one step per frame toward a goal on its map. Most movement methods return true
 * once the goal is reached, so callers keep calling them until then. Proc_move queues customers in
 * the entrance and register lines on Map and turns a place in the line into a position along
 * segmented paths. Group members follow through MoveSub_storeOut and MoveSub_storeIn. Chair use is
 * split into methods that queue command scripts (Proc_registSitChair, Proc_registPartChair) and
 * per-frame motion (Proc_sitChair, Proc_partChair) stepped by state_index. Move_main and the chair
 * steps decide arrival from old_pos, which the callers set before stepping; MOVE_DIS and
 * TMEP_GOAL_GSUB are shared static scratch vectors.
 */
namespace game
{

    using System;

    using kairo.unity.m3d4.util3d;


    using main;

    using data;
    using kairo.unity.util;
    using java.util;
    using java.lang;

    public partial class Human
	{
		/// <summary>
		/// Takes one step toward move node moveNode_id. When Move_getProcession marks the node as a
		/// line (0 entrance, 1 register) and state is not 10, the human joins that line and heads
		/// for its own slot instead of the node. Otherwise it heads for the node, or for a random
		/// point on a line-node span.
		/// </summary>
		public bool Proc_move(int moveNode_id, int speed_id)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			// Snapshot taken before any Move_main call this frame; Move_main's snap-to-goal test
			// compares against it.
			this.old_pos.Set(this.pos);
			MoveNode moveNode = map.move_node[moveNode_id];
			int procession = this.Move_getProcession(moveNode);
			if (procession != -1 && this.state != 10)
			{
				Vector line = null;
				Vector linePos = null;
				Vector lineParam = null;
				if (procession == 0)
				{
					line = map.ps_entrance;
					linePos = map.ps_ent_pos;
					lineParam = map.ps_ent_param;
				}
				else
				{
					if (procession == 1)
					{
						line = map.ps_regi;
						linePos = map.ps_regi_pos;
						lineParam = map.ps_regi_param;
					}
				}
				// order is the human's index in the line. It stays stable across frames because
				// the human is appended only when IndexOf finds it absent.
				int order = -1;
				if (this.group == null)
				{
					order = line.IndexOf(this);
					if (order == -1)
					{
						// The test is >=, so joining is refused once the line would reach
						// PROCESSION_MAX, not only when it would exceed it. Refusal queues state 9
						// and returns true, which ends the move.
						if (line.Size() + 1 >= Map.PROCESSION_MAX)
						{
							this.AddCommandChangeState(9);
							return true;
						}
						line.AddElement(this);
						order = line.Size() - 1;
					}
				}
				else
				{
					order = line.IndexOf(this);
					if (order == -1)
					{
						// Counts the leader plus every sub, because the whole group is appended at
						// once.
						int memberCount = 1 + this.group.sub.Length;
						if (line.Size() + memberCount >= Map.PROCESSION_MAX)
						{
							this.AddCommandChangeState(9);
							return true;
						}
						// The leader goes in first and the subs directly behind, so order is the
						// leader's slot and the group takes contiguous slots.
						line.AddElement(this);
						order = line.Size() - 1;
						for (int i = 0; i < this.group.sub.Length; i++)
						{
							line.AddElement(this.group.sub[i]);
						}
					}
				}
				// Fires event 203 once the entrance line reaches index 5 and the event has not
				// already run. 99 marks both an empty menu slot and "nothing found", and the charm
				// test is strictly greater than 0, so the event is skipped if every slot is empty
				// or every charm is 0.
				if (order >= 5 && procession != 1 && !Human.apdat_.CheckAlreadyEvent(203))
				{
					Store store = Human.p_data.now_store[this.map_id];
					int menuId = 99;
					int maxCharm = 0;
					int k = 0;
					while (k < store.menu_set.Length)
					{
						if (store.menu_set[k] != 99)
						{
							Menu menu = Human.apdat_.menu_[store.menu_set[k]];
							if (maxCharm < menu.menu_charm_)
							{
								maxCharm = menu.menu_charm_;
								menuId = menu.id_;
							}
						}
						k++;
					}
					if (menuId != 99)
					{
						Human.apdat_.ExecEvent(203, Human.apdat_.menu_[menuId].name_, null);
					}
				}
				// Turns order into a segment and an offset inside it. The entrance line adds 4
				// extra slots. Example: segment lengths 3 then 5, entrance order 2 gives offset 6
				// > 3, so segment 1 with offset 3 ≤ 5. An offset equal to a segment's length stays
				// in that segment. The loop never steps past the last segment, so overflow piles
				// onto it.
				int segment = 0;
				int offset = order;
				if (procession == 0)
				{
					offset += 4;
				}
				for (int u = 0; u < lineParam.Size() - 1; u++)
				{
					int[] param = (int[])lineParam.ElementAt(u);
					int segmentLength = param[0];
					if (offset > segmentLength)
					{
						segment++;
						offset -= segmentLength;
					}
					else
					{
						break;
					}
				}
				// Each segment's position entry gives a start point in [0] and a per-slot step in
				// [2]; the goal is start + step × offset on x and z.
				Vector3D[] segmentPos = (Vector3D[])linePos.ElementAt(segment);
				this.goal_pos.x_ = segmentPos[0].x_ + segmentPos[2].x_ * (float) offset;
				this.goal_pos.z_ = segmentPos[0].z_ + segmentPos[2].z_ * (float) offset;
				// param[1] of a segment is a move_node index; both node pointers are set to it
				// while queued.
				int[] param2 = (int[])lineParam.ElementAt(segment);
				MoveNode segmentNode = map.move_node[param2[1]];
				this.moveNode_p1 = segmentNode;
				this.moveNode_p2 = segmentNode;
				// The front human, when ChThroushEntrance allows it, walks to the node itself
				// rather than its slot, and p1 tracks that node.
				if (map.ChThroushEntrance(this.id) && order == 0)
				{
					this.goal_pos.x_ = moveNode.global_pos.x_;
					this.goal_pos.z_ = moveNode.global_pos.z_;
					this.moveNode_p1 = moveNode;
				}
				// Bit 2 stays on while walking in line. On arrival it is cleared after SetDirect
				// faces the human along the segment, between the screen positions of nodes
				// param[1] and param[2].
				this.flag_ = BitUtil.On(this.flag_, 2);
				float speed = this.GetSpeed(speed_id);
				bool arrived = this.Move_main(speed);
				int[] param3 = (int[])lineParam.ElementAt(segment);
				if (arrived)
				{
					Human.SetDirect(this, map.move_node[param3[1]].screen_pos, map.move_node[param3[2]].screen_pos);
					this.flag_ = BitUtil.Off(this.flag_, 2);
				}
				if (arrived)
				{
					// At the entrance line, only humans listed in the three chSeatHuman entries
					// try Proc_decideSeat, and the step finishes only if it succeeds.
					if (procession == 0)
					{
						if (this.id == map.chSeatHuman[0] || this.id == map.chSeatHuman[1] || this.id == map.chSeatHuman[2])
						{
							if (this.Proc_decideSeat())
							{
								return true;
							}
						}
					}
					else
					{
						if (procession == 1)
						{
							// At the front of the register line, the first clerk found in state 27
							// gets a cleared script and a state-28 command, and the move then
							// ends.
							if (order == 0)
							{
								Vector clerks = Human.apdat_.hm.GetClerks_s(this.map_id);
								int m = 0;
								while (m < clerks.Size())
								{
									Human human = (Human)clerks.ElementAt(m);
									if (human.state == 27)
									{
										human.ClearScript();
										human.AddCommandChangeState(28);
										return true;
									}
									m++;
								}
							}
						}
					}
				}
				// Queued humans return false even on arrival; the line step ends only through the
				// seat or clerk hand-off or the full-line refusal above.
				return false;
			}
			if (moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_MOVE)
			{
				// line_data is drawn once and then kept, so every frame aims at the same point.
				// RateConvert treats it as a 0..100 rate between this node and ln_pair.
				if (this.line_data == -1)
				{
					this.line_data = GameUtil.Random(101);
				}
				MoveNode ln_pair = moveNode.ln_pair;
				this.goal_pos.x_ = GameUtil.RateConvert((float) this.line_data, 0f, 100f, moveNode.global_pos.x_, ln_pair.global_pos.x_, true);
				this.goal_pos.z_ = GameUtil.RateConvert((float) this.line_data, 0f, 100f, moveNode.global_pos.z_, ln_pair.global_pos.z_, true);
			}
			else
			{
				this.goal_pos.x_ = moveNode.global_pos.x_;
				this.goal_pos.z_ = moveNode.global_pos.z_;
			}
			float speed2 = this.GetSpeed(speed_id);
			bool reached = this.Move_main(speed2);
			// p2 follows the target every frame; p1 moves only on arrival, so it keeps the last
			// node actually reached.
			this.Move_updateMovePoint(moveNode, reached);
			if (reached)
			{
				// Reaching a return, customer-entrance or line-move node in state 9 or 10 clears
				// bit 32 and sends every group sub a cleared script plus state 11.
				if (this.state == 9 || this.state == 10)
				{
					if (moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_RETURN || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_ENTRANCE_CUSTOMER || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_MOVE)
					{
						this.flag_ = BitUtil.Off(this.flag_, 32);
						if (this.group != null)
						{
							for (int n = 0; n < this.group.sub.Length; n++)
							{
								this.group.sub[n].ClearScript();
								this.group.sub[n].AddCommandChangeState(11);
							}
						}
					}
				}
			}
			// In state 2, arriving at a return or customer-entrance node sets bit 32.
			if (reached && this.state == 2)
			{
				if (moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_RETURN || moveNode.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_ENTRANCE_CUSTOMER)
				{
					this.flag_ = BitUtil.On(this.flag_, 32);
				}
			}
			if (reached)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// speed_id 0 is walking speed. Customers (job 0) get a fixed 180. Others get eva param[0]
		/// and skill effect 2, weighted 60:40 and divided by HFMEM_RATE as integers (fractions
		/// dropped), then mapped from 0..100 onto SPEED_MIN..SPEED_MAX. speed_id 1 is CLERK_V_IDLE;
		/// any other id returns 0.
		/// </summary>
		private float GetSpeed(int speed_id)
		{
			float result = 0f;
			if (speed_id == 0)
			{
				if (this.job == 0)
				{
					result = 180f;
				}
				else
				{
					ClerkData clerkData = Human.apdat_.clerkData_[this.data_index];
					int skillEffect = Skill.GetSkillEffect(2, clerkData);
					// Negative skill effects are clamped so skills can only add speed.
					if (skillEffect < 0)
					{
						skillEffect = 0;
					}
					int[] evaParam = clerkData.GetEvaParam();
					result = GameUtil.RateConvert((float)((evaParam[0] * 60 + skillEffect * 40) / Human.HFMEM_RATE), 0f, 100f, Human.SPEED_MIN, Human.SPEED_MAX, true);
				}
				// Only the group's leader is scaled by leader_speedRate.
				if (this.group != null && this.group.leader.id == this.id)
				{
					result *= this.group.leader_speedRate;
				}
			}
			else
			{
				if (speed_id == 1)
				{
					result = Human.CLERK_V_IDLE;
				}
			}
			return result;
		}

		/// <summary>
		/// Splits speed into x and z parts with RateChA/RateChB from the absolute distances, then
		/// signs each part toward the goal. An axis snaps to the goal when the product of the old
		/// and new offsets is ≤ 0, meaning it reached or crossed the goal. Example: old x 100, goal
		/// 110, new x 115 gives (−10)·5 = −50, so x becomes 110. Returns true only when both axes
		/// equal the goal exactly.
		/// </summary>
		private bool Move_main(float speed)
		{
			Human.MOVE_DIS.x_ = JMath.Abs(this.goal_pos.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(this.goal_pos.z_ - this.pos.z_) * 1f;
			this.v.x_ = GameUtil.RateChA(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, speed);
			this.v.z_ = GameUtil.RateChB(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, speed);
			if (this.goal_pos.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (this.goal_pos.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			this.pos.x_ += this.v.x_;
			this.pos.z_ += this.v.z_;
			if ((this.old_pos.x_ - this.goal_pos.x_) * (this.pos.x_ - this.goal_pos.x_) <= 0f)
			{
				this.pos.x_ = this.goal_pos.x_;
			}
			if ((this.old_pos.z_ - this.goal_pos.z_) * (this.pos.z_ - this.goal_pos.z_) <= 0f)
			{
				this.pos.z_ = this.goal_pos.z_;
			}
			if (this.pos.x_ == this.goal_pos.x_ && this.pos.z_ == this.goal_pos.z_)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// On arrival both pointers move to mn; otherwise only p2 does.
		/// </summary>
		private void Move_updateMovePoint(MoveNode mn, bool ch_arrive)
		{
			if (ch_arrive)
			{
				this.moveNode_p1 = mn;
				this.moveNode_p2 = mn;
			}
			else
			{
				this.moveNode_p2 = mn;
			}
		}

		/// <summary>
		/// Approaches goal_pos but stops chase_space short. That space is split into axis parts
		/// like a speed, subtracted from each distance, and clamped at 0. Speed is 112% of HUMAN_V,
		/// capped at the larger remaining axis distance so the step does not pass the stop point.
		/// There is no snap and no arrival result.
		/// </summary>
		private void Move_chase(int chase_space)
		{
			Human.MOVE_DIS.x_ = JMath.Abs(this.goal_pos.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(this.goal_pos.z_ - this.pos.z_) * 1f;
			float spaceX = GameUtil.RateChA(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, (float) chase_space);
			float spaceZ = GameUtil.RateChB(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, (float) chase_space);
			Human.MOVE_DIS.x_ -= spaceX;
			Human.MOVE_DIS.z_ -= spaceZ;
			if (Human.MOVE_DIS.x_ < 0f)
			{
				Human.MOVE_DIS.x_ = 0f;
			}
			if (Human.MOVE_DIS.z_ < 0f)
			{
				Human.MOVE_DIS.z_ = 0f;
			}
			float chaseSpeed = Human.HUMAN_V * 112f / 100f;
			float maxDis = Human.MOVE_DIS.x_;
			if (maxDis < Human.MOVE_DIS.z_)
			{
				maxDis = Human.MOVE_DIS.z_;
			}
			if (chaseSpeed > maxDis)
			{
				chaseSpeed = maxDis;
			}
			this.v.x_ = GameUtil.RateChA(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, chaseSpeed);
			this.v.z_ = GameUtil.RateChB(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, chaseSpeed);
			if (this.goal_pos.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (this.goal_pos.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			this.pos.x_ += this.v.x_;
			this.pos.z_ += this.v.z_;
		}

		/// <summary>
		/// Walk of a group member toward its table. When group_older ≥ 2 and the entry before it,
		/// sub[group_older − 2], is in state 13, this member walks to formation slot
		/// pos_v[group_older − 1] and returns false. Otherwise it walks to node mn, updates the
		/// node pointers, and returns true on arrival.
		/// </summary>
		public bool Proc_moveSubSit(int moveNode_id)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			this.old_pos.Set(this.pos);
			MoveNode mn = map.move_node[moveNode_id];
			bool followSub = false;
			if (this.group != null && this.group_older >= 2)
			{
				Human human = this.group.sub[this.group_older - 2];
				if (human.state == 13)
				{
					followSub = true;
				}
			}
			bool result = false;
			if (followSub)
			{
				Vector3D subPos = this.group.pos_v[this.group_older - 1];
				this.goal_pos.x_ = subPos.x_;
				this.goal_pos.z_ = subPos.z_;
				this.Move_main(Human.HUMAN_V);
			}
			else
			{
				this.goal_pos.x_ = mn.global_pos.x_;
				this.goal_pos.z_ = mn.global_pos.z_;
				result = this.Move_main(Human.HUMAN_V);
				this.Move_updateMovePoint(mn, result);
			}
			if (result)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Finishes at once for a human with no group; otherwise waits until the leader reaches
		/// state 7.
		/// </summary>
		public bool Proc_moveSubPart()
		{
			if (this.group == null)
			{
				return true;
			}
			if (this.group.leader.state == 7)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Walks to a kitchen-animation position for kitAnime_id. Id 5 always uses the first entry;
		/// other ids pick the nearest entry by |dx| + |dz|. An empty list logs and returns false.
		/// </summary>
		public bool Proc_moveKitAnimePos(int kitAnime_id)
		{
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int index = 0;
			// Starting at MaxValue lets the first candidate always win; the strict > keeps the
			// earlier index on ties.
			float minDis = float.MaxValue;
			if (map.kitanime_pos[kitAnime_id].Size() == 0)
			{
				Log.Info("■Human.java proc_moveKitAnimePos 設定ミス、位置座標が存在しません   kitAnime_id = " + kitAnime_id, null);
				return false;
			}
			if (kitAnime_id == 5)
			{
				index = 0;
			}
			else
			{
				for (int i = 0; i < map.kitanime_pos[kitAnime_id].Size(); i++)
				{
					Vector3D kitPos = (Vector3D)map.kitanime_pos[kitAnime_id].ElementAt(i);
					float dis = JMath.Abs(kitPos.x_ - this.pos.x_) + JMath.Abs(kitPos.z_ - this.pos.z_);
					if (minDis > dis)
					{
						minDis = dis;
						index = i;
					}
				}
			}
			Vector3D target = (Vector3D)map.kitanime_pos[kitAnime_id].ElementAt(index);
			this.goal_pos.x_ = target.x_;
			this.goal_pos.z_ = target.z_;
			// Adds the per-id screen offset from kitanime_ospos after converting it to global
			// coordinates.
			this.temp_mkitA_spos[0] = Map.kitanime_ospos[kitAnime_id][0];
			this.temp_mkitA_spos[1] = Map.kitanime_ospos[kitAnime_id][1];
			Camera.ConvertScreenToGlobal(this.temp_mkitA_spos, this.temp_mkitA_gpos);
			this.goal_pos.x_ += this.temp_mkitA_gpos.x_;
			this.goal_pos.z_ += this.temp_mkitA_gpos.z_;
			if (kitAnime_id == 5)
			{
				// For id 5, ids are spread by id % 3: 0 shifts x by −200, 2 by +200, and 1 stays
				// centred.
				if (this.id % 3 == 0)
				{
					this.goal_pos.x_ += -200f;
				}
				if (this.id % 3 == 2)
				{
					this.goal_pos.x_ += 200f;
				}
			}
			// Id 5 walks at walking speed; other ids use the idle speed.
			float speed;
			if (kitAnime_id == 5)
			{
				speed = this.GetSpeed(0);
			}
			else
			{
				speed = this.GetSpeed(1);
			}
			bool result = this.Move_main(speed);
			if (result)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// One frame for a group member while its leader is outside the store. If the leader is at
		/// the front of the entrance line and may pass the entrance, it uses MoveSub_storeIn
		/// instead. If the leader is queued, the member takes a line slot. Otherwise it follows the
		/// leader in formation.
		/// </summary>
		public void MoveSub_storeOut()
		{
			if (this.group == null)
			{
				return;
			}
			this.old_pos.Set(this.pos);
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int order = map.ps_entrance.IndexOf(this.group.leader);
			if (order != -1)
			{
				if (order == 0 && map.ChThroushEntrance(this.group.leader.id))
				{
					this.flag_ = BitUtil.On(this.flag_, 2);
					this.MoveSub_storeIn();
					return;
				}
				int segment = 0;
				// Uses the same slot formula as Proc_move's entrance line (+4), shifted back
				// group_older slots. Example: leader order 1, group_older 2 gives offset 7.
				int offset = order + this.group_older + 4;
				for (int i = 0; i < map.ps_ent_param.Size() - 1; i++)
				{
					int[] param = (int[])map.ps_ent_param.ElementAt(i);
					int segmentLength = param[0];
					if (offset > segmentLength)
					{
						segment++;
						offset -= segmentLength;
					}
					else
					{
						break;
					}
				}
				Vector3D[] segmentPos = (Vector3D[])map.ps_ent_pos.ElementAt(segment);
				this.goal_pos.x_ = segmentPos[0].x_ + segmentPos[2].x_ * (float) offset;
				this.goal_pos.z_ = segmentPos[0].z_ + segmentPos[2].z_ * (float) offset;
				this.flag_ = BitUtil.On(this.flag_, 2);
				bool arrived = this.Move_main(Human.HUMAN_V);
				int[] param2 = (int[])map.ps_ent_param.ElementAt(segment);
				if (arrived)
				{
					Human.SetDirect(this, map.move_node[param2[1]].screen_pos, map.move_node[param2[2]].screen_pos);
					this.flag_ = BitUtil.Off(this.flag_, 2);
				}
				return;
			}
			this.goal_pos.x_ = this.group.leader.pos.x_;
			this.goal_pos.z_ = this.group.leader.pos.z_;
			// The formation offset INIT_DIS is turned a quarter step for each leader direction: 0
			// keeps (x, z), 1 gives (z, −x), 2 gives (−x, −z), 3 gives (−z, x).
			float disX = 0f;
			float disZ = 0f;
			if (this.group.leader.direct == 0)
			{
				disX = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
				disZ = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
			}
			else
			{
				if (this.group.leader.direct == 1)
				{
					disX = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
					disZ = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
				}
				else
				{
					if (this.group.leader.direct == 2)
					{
						disX = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
						disZ = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
					}
					else
					{
						if (this.group.leader.direct == 3)
						{
							disX = -Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].z_;
							disZ = Group.INIT_DIS[this.group.dataIndex][this.group.formation][this.group_older - 1].x_;
						}
					}
				}
			}
			Human.TMEP_GOAL_GSUB.x_ = this.goal_pos.x_ + disX;
			Human.TMEP_GOAL_GSUB.z_ = this.goal_pos.z_ + disZ;
			Human.MOVE_DIS.x_ = JMath.Abs(Human.TMEP_GOAL_GSUB.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(Human.TMEP_GOAL_GSUB.z_ - this.pos.z_);
			// Followers move at 115% of HUMAN_V, capped at the larger axis distance so they stop
			// on the formation point without snapping.
			float chaseSpeed = Human.HUMAN_V * 115f / 100f;
			float maxDis = Human.MOVE_DIS.x_;
			if (maxDis < Human.MOVE_DIS.z_)
			{
				maxDis = Human.MOVE_DIS.z_;
			}
			if (chaseSpeed > maxDis)
			{
				chaseSpeed = maxDis;
			}
			this.v.x_ = GameUtil.RateChA(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, chaseSpeed);
			this.v.z_ = GameUtil.RateChB(Human.MOVE_DIS.x_, Human.MOVE_DIS.z_, chaseSpeed);
			if (Human.TMEP_GOAL_GSUB.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (Human.TMEP_GOAL_GSUB.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			this.pos.x_ += this.v.x_;
			this.pos.z_ += this.v.z_;
		}

		/// <summary>
		/// One frame for a group member inside the store. If the leader is in the register line,
		/// the member takes slot order + group_older (no +4, as in Proc_move's register line).
		/// Otherwise members with group_older ≥ 1 go to formation slot pos_v[group_older − 1], and
		/// group_older 0 chases the leader with a CHASE_SPACE gap.
		/// </summary>
		public void MoveSub_storeIn()
		{
			if (this.group == null)
			{
				return;
			}
			this.old_pos.Set(this.pos);
			Map map = Human.apdat_.GetMaps()[this.map_id];
			int order = map.ps_regi.IndexOf(this.group.leader);
			if (order != -1)
			{
				int segment = 0;
				int offset = order + this.group_older;
				// Same segment walk as in Proc_move, written with the break first.
				for (int i = 0; i < map.ps_regi_param.Size() - 1; i++)
				{
					int[] param = (int[])map.ps_regi_param.ElementAt(i);
					int segmentLength = param[0];
					if (offset <= segmentLength)
					{
						break;
					}
					segment++;
					offset -= segmentLength;
				}
				Vector3D[] segmentPos = (Vector3D[])map.ps_regi_pos.ElementAt(segment);
				this.goal_pos.x_ = segmentPos[0].x_ + segmentPos[2].x_ * (float) offset;
				this.goal_pos.z_ = segmentPos[0].z_ + segmentPos[2].z_ * (float) offset;
				this.flag_ = BitUtil.On(this.flag_, 2);
				bool arrived = this.Move_main(Human.HUMAN_V);
				int[] param2 = (int[])map.ps_regi_param.ElementAt(segment);
				if (arrived)
				{
					Human.SetDirect(this, map.move_node[param2[1]].screen_pos, map.move_node[param2[2]].screen_pos);
					this.flag_ = BitUtil.Off(this.flag_, 2);
				}
				return;
			}
			if (this.group_older >= 1)
			{
				Vector3D subPos = this.group.pos_v[this.group_older - 1];
				this.goal_pos.x_ = subPos.x_;
				this.goal_pos.z_ = subPos.z_;
				this.Move_main(Human.HUMAN_V);
				return;
			}
			this.goal_pos.x_ = this.group.leader.pos.x_;
			this.goal_pos.z_ = this.group.leader.pos.z_;
			this.Move_chase(Human.CHASE_SPACE);
		}

		/// <summary>
		/// Returns 0 for the entrance line (business_form 0, state 1, customer-entrance node) and 1
		/// for the register line (state 7, customer-register node). Otherwise returns −1, and
		/// Proc_move does plain node movement.
		/// </summary>
		private int Move_getProcession(MoveNode mn)
		{
			if (this.business_form == 0 && this.state == 1 && mn.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_ENTRANCE_CUSTOMER)
			{
				return 0;
			}
			if (this.business_form == 0 && this.state == 7 && mn.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_REGI_CUSTOMER)
			{
				return 1;
			}
			return -1;
		}

		/// <summary>
		/// Queues, on human rather than this, the script for walking to a table entrance and
		/// sitting. Leaders and solo humans, or any human when this is a clerk (job 1), get a plain
		/// move. Group subs get a cleared script, then state 13, the sub-sit move and state 14. All
		/// then sit, turn (side 0 faces direction 2, side 1 faces 0) and set a sprite.
		/// </summary>
		public void Proc_registSitChair(Human human, MoveNode tableEntrance_node)
		{
			human.state_index = 0;
			bool isSub = false;
			int chairId = human.GetChairId();
			if (human.group != null)
			{
				Human leader = human.group.leader;
				if (human.id != leader.id)
				{
					isSub = true;
				}
			}
			if (!isSub || this.job == 1)
			{
				human.AddCommandMove(tableEntrance_node.data[MoveNode.INFO_ID]);
			}
			else
			{
				human.ClearScript();
				human.AddCommandChangeState(13);
				human.AddCommandMoveSubSit(tableEntrance_node.data[MoveNode.INFO_ID]);
				human.AddCommandChangeState(14);
			}
			human.AddCommandSitChair();
			if (chairId == 0)
			{
				human.AddCommandChangeDirect(2);
			}
			else
			{
				if (chairId == 1)
				{
					human.AddCommandChangeDirect(0);
				}
			}
			// Waits two CHAIR_MOVE_TIME periods plus CHAIR_MOVE_WAIT, minus 2 frames.
			human.AddCommandWaitStop(SetMath.CHAIR_MOVE_TIME + SetMath.CHAIR_MOVE_WAIT + SetMath.CHAIR_MOVE_TIME - 2);
			if (human.job == 1)
			{
				human.AddCommandChangeSeb(12);
			}
			else
			{
				if (chairId == 0)
				{
					human.AddCommandChangeSeb(3);
				}
				else
				{
					if (chairId == 1)
					{
						human.AddCommandChangeSeb(6);
					}
				}
				// The speech bubble appears with chance ef_fukiRate[12] out of EF_FUKIRATE_MAX and
				// picks a random message index.
				if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[12])
				{
					this.AddCommandFukidashi(0, 12, GameUtil.Random(Human.ef_fukiMessage[12].Length));
				}
			}
		}

		/// <summary>
		/// Replaces the human's script and seats it at once with flag 64 on. Any chair id other
		/// than 0 is treated here as side 1.
		/// </summary>
		public void Proc_registSitChair2(Human human)
		{
			human.state_index = 0;
			human.ClearScript();
			human.AddCommandFlagOn(64);
			human.AddCommandChangeSeb(0);
			int chairId = human.GetChairId();
			human.AddCommandSitChair();
			if (chairId == 0)
			{
				human.AddCommandChangeDirect(2);
				human.AddCommandChangeSeb(3);
			}
			else
			{
				human.AddCommandChangeDirect(0);
				human.AddCommandChangeSeb(6);
			}
		}

		/// <summary>
		/// Group members alternate sides starting from the leader's chair: (leader use_chairId +
		/// group_older) % 2. Example: leader on 1 with group_older 2 gives 3 % 2 = 1. Solo humans
		/// use their own use_chairId.
		/// </summary>
		public int GetChairId()
		{
			int chairId = 0;
			if (this.group != null)
			{
				Human leader = this.group.leader;
				chairId = leader.use_chairId;
				chairId += this.group_older;
				chairId %= 2;
			}
			else
			{
				chairId = this.use_chairId;
			}
			return chairId;
		}

		/// <summary>
		/// Refreshes sit_num for this party and returns the highest seat index on this human's
		/// side.
		/// </summary>
		public int GetSeatMax()
		{
			this.Proc_setSitNum(this, this.sit_num);
			return this.sit_num[this.GetChairId()] - 1;
		}

		/// <summary>
		/// Members alternate sides, so group_older / 2 is the position along a bench: 0 and 1 give
		/// 0, 2 and 3 give 1. The index is reversed (seatMax − index) when data[5] ≥ 1 and the
		/// human entered through toTable_node[3]. If there is no table or furniture, it falls back
		/// to the unreversed index.
		/// </summary>
		public int GetSeatIndex()
		{
			SetMath setMath = this.use_tableSetMath;
			if (setMath == null)
			{
				Log.Info(string.Concat(new object[]
				{
					"★★★ エラー ★★★ Human.java getSeatIndex() sm == nullです job=",
					this.job,
					", job_info=",
					this.job_info,
					", state=",
					this.state
				}), null);
				return this.group_older / 2;
			}
			if (setMath.furniture_set == null)
			{
				return this.group_older / 2;
			}
			int seatMax = this.GetSeatMax();
			if (BitUtil.Check(setMath.furniture_set.flag_, 256))
			{
				seatMax = 1;
			}
			int dir = 1;
			if (setMath.data[5] >= 1 && setMath.toTable_node[3].data[MoveNode.INFO_ID] == this.use_tableEntranceNode.data[MoveNode.INFO_ID])
			{
				dir = -1;
			}
			int seatIndex = this.group_older / 2;
			if (dir == -1)
			{
				seatIndex = seatMax - seatIndex;
			}
			return seatIndex;
		}

		/// <summary>
		/// Per-frame slide into the seat. The goal is the table cell's global position plus the
		/// chair offset from set_off_: entry 6 + chairId·2 for x and the next entry for z, given as
		/// percent of the table footprint. z moves first (state_index 0), then x (state_index 1).
		/// When x arrives, state_index becomes 2, the chair animation starts and the method returns
		/// true.
		/// </summary>
		public bool Proc_sitChair()
		{
			this.old_pos.Set(this.pos);
			SetMath setMath = this.use_tableSetMath;
			if (setMath.furniture_set == null)
			{
				return false;
			}
			int[] setOff = setMath.furniture_set.set_off_;
			int mathId = setMath.data[5];
			Camera.ConvertAddressAndCellToGlobal(this.map_id, setMath.data[2], setMath.data[3], setMath.data[4], this.goal_pos);
			int chairId = this.GetChairId();
			if (this.job == 0)
			{
				// A clerk (job 1) counts seats from the table's current customer's party, so it
				// lines up with that layout.
				this.Proc_setSitNum(this, this.sit_num);
			}
			else
			{
				if (this.job == 1)
				{
					this.Proc_setSitNum(setMath.GetUsingCustomer(), this.sit_num);
				}
			}
			int seatIndex = this.group_older / 2;
			int dir = 1;
			if (setMath.data[5] >= 1)
			{
				if (this.job == 0 && setMath.toTable_node[3].data[MoveNode.INFO_ID] == this.use_tableEntranceNode.data[MoveNode.INFO_ID])
				{
					dir = -1;
				}
				if (this.job == 1 && setMath.toTable_node[1].data[MoveNode.INFO_ID] == this.use_tableEntranceNode.data[MoveNode.INFO_ID])
				{
					dir = -1;
				}
			}
			int[][] seatEvaX = Human.SEAT_EVAX;
			// Flag 64 switches to the SEAT_EVAX_KYABA table, matching the extra side-0 seat
			// Proc_setSitNum counts under that flag.
			if (BitUtil.Check(this.flag_, 64))
			{
				seatEvaX = Human.SEAT_EVAX_KYABA;
			}
			int seatMax = this.sit_num[chairId] - 1;
			if (BitUtil.Check(setMath.furniture_set.flag_, 256))
			{
				seatMax = 1;
			}
			// The seat's x shift is mirrored by dir. Example: seatMax 1, seatIndex 1, dir −1 adds
			// −SEAT_EVAX[1][1] to the base offset.
			int offsetX = setOff[6 + chairId * 2] + seatEvaX[seatMax][seatIndex] * dir;
			this.goal_pos.x_ += GameUtil.RateConvert(offsetX, 0, 100, 0, Map.STEP_GW * SetMath.S_MATH[mathId][0], true);
			this.goal_pos.z_ += GameUtil.RateConvert(setOff[6 + chairId * 2 + 1], 0, 100, 0, Map.STEP_GH * SetMath.S_MATH[mathId][1], true);
			Human.MOVE_DIS.x_ = JMath.Abs(this.goal_pos.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(this.goal_pos.z_ - this.pos.z_) * 1f;
			// Each axis moves at a fixed HUMAN_V_INTABLE, not a split speed.
			this.v.x_ = Human.HUMAN_V_INTABLE;
			this.v.z_ = Human.HUMAN_V_INTABLE;
			if (this.goal_pos.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (this.goal_pos.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			// Only one axis moves per frame, so each old_pos crossing test sees just that axis's
			// step.
			if (this.state_index == 0)
			{
				this.pos.z_ += this.v.z_;
				if ((this.old_pos.z_ - this.goal_pos.z_) * (this.pos.z_ - this.goal_pos.z_) <= 0f)
				{
					this.pos.z_ = this.goal_pos.z_;
					this.state_index = 1;
				}
			}
			else
			{
				if (this.state_index == 1)
				{
					this.pos.x_ += this.v.x_;
					if ((this.old_pos.x_ - this.goal_pos.x_) * (this.pos.x_ - this.goal_pos.x_) <= 0f)
					{
						this.pos.x_ = this.goal_pos.x_;
						this.state_index = 2;
						setMath.Start_chairMove(this.use_chairId);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Counts seats per side. The arrays are reset first so repeated calls do not add up.
		/// Starting from the leader's chair, members alternate sides: a leader on 0 with two subs
		/// gives [2, 1]. A solo human fills one seat on its chair. Flag 64 of this, not of human,
		/// adds one seat to side 0.
		/// </summary>
		public void Proc_setSitNum(Human human, int[] sit_num)
		{
			sit_num[0] = 0;
			sit_num[1] = 0;
			int chairId = human.GetChairId();
			int side = chairId;
			if (human.group == null)
			{
				sit_num[side] += 1;
				side = 1 - side;
			}
			else
			{
				Human leader = human.group.leader;
				side = leader.use_chairId;
				sit_num[side]++;
				side = 1 - side;
				for (int i = 0; i < human.group.sub.Length; i++)
				{
					sit_num[side] += 1;
					side = 1 - side;
				}
			}
			if (BitUtil.Check(this.flag_, 64))
			{
				sit_num[0]++;
			}
		}

		/// <summary>
		/// Queues standing up on human: an optional bubble 14, flag 64 off, sprite 0, a 2-frame
		/// wait and the part-chair command. Non-leaders then also get state 12.
		/// </summary>
		public void Proc_registPartChair(Human human)
		{
			human.state_index = 0;
			if (GameUtil.Random(Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[14])
			{
				human.AddCommandFukidashi(0, 14, GameUtil.Random(Human.ef_fukiMessage[14].Length));
			}
			human.AddCommandFlagOff(64);
			human.AddCommandChangeSeb(0);
			human.AddCommandWaitStop(2);
			human.AddCommandPartChair();
			if (human.group != null)
			{
				Human leader = human.group.leader;
				if (human.id != leader.id)
				{
					human.AddCommandChangeState(12);
				}
			}
		}

		/// <summary>
		/// Reverse of Proc_sitChair. state_index 0 starts the chair animation, 1 moves x to the
		/// table entrance node, and 2 moves z and returns true on arrival. x comes before z, the
		/// opposite of sitting, so the path is retraced.
		/// </summary>
		public bool Proc_partChair()
		{
			this.old_pos.Set(this.pos);
			SetMath setMath = this.use_tableSetMath;
			MoveNode entranceNode = this.use_tableEntranceNode;
			this.goal_pos.x_ = entranceNode.global_pos.x_;
			this.goal_pos.z_ = entranceNode.global_pos.z_;
			Human.MOVE_DIS.x_ = JMath.Abs(this.goal_pos.x_ - this.pos.x_);
			Human.MOVE_DIS.z_ = JMath.Abs(this.goal_pos.z_ - this.pos.z_) * 1f;
			this.v.x_ = Human.HUMAN_V_INTABLE;
			this.v.z_ = Human.HUMAN_V_INTABLE;
			if (this.goal_pos.x_ < this.pos.x_)
			{
				this.v.x_ *= -1f;
			}
			if (this.goal_pos.z_ < this.pos.z_)
			{
				this.v.z_ *= -1f;
			}
			int chairId = this.GetChairId();
			if (this.state_index == 0)
			{
				setMath.Start_chairMove(chairId);
				this.state_index = 1;
			}
			else
			{
				if (this.state_index == 1)
				{
					this.pos.x_ += this.v.x_;
					if ((this.old_pos.x_ - this.goal_pos.x_) * (this.pos.x_ - this.goal_pos.x_) <= 0f)
					{
						this.pos.x_ = this.goal_pos.x_;
						this.state_index = 2;
					}
				}
				else
				{
					if (this.state_index == 2)
					{
						this.pos.z_ += this.v.z_;
						if ((this.old_pos.z_ - this.goal_pos.z_) * (this.pos.z_ - this.goal_pos.z_) <= 0f)
						{
							this.pos.z_ = this.goal_pos.z_;
							this.state_index = 2;
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// frame is only incremented here, so the count runs from whatever value frame held when
		/// this started; finishes at SEB_H_REGI_ANIME[2].
		/// </summary>
		public bool Proc_regi(int flg_income)
		{
			this.frame++;
			return this.frame >= Human.SEB_H_REGI_ANIME[2];
		}

		/// <summary>
		/// Same frame count, ending at SEB_C_BOW_ANIME[2].
		/// </summary>
		public bool Proc_bow()
		{
			this.frame++;
			return this.frame >= Human.SEB_C_BOW_ANIME[2];
		}

		/// <summary>
		/// Queues one of two random idle routines for a seated human. Pattern 0 switches between
		/// sprites 3 and 4 (side 0) or 6 and 7 (side 1), holding flag 8 for Random(HFMEM_RATE) +
		/// 160 frames. Pattern 1 briefly turns to direction Random(1)·2 + 1. A use_chairId other
		/// than 0 or 1 queues only the waits.
		/// </summary>
		public void Proc_ready()
		{
			int patternCount = 2;
			int pattern = GameUtil.Random(patternCount);
			if (pattern == 0)
			{
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					if (this.use_chairId == 1)
					{
						this.AddCommandChangeSeb(6);
					}
				}
				this.AddCommandWait(GameUtil.Random(40) + 10);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(4);
				}
				else
				{
					if (this.use_chairId == 1)
					{
						this.AddCommandChangeSeb(7);
					}
				}
				this.AddCommandFlagOn(8);
				this.AddCommandWait(GameUtil.Random(Human.HFMEM_RATE) + 160);
				this.AddCommandFlagOff(8);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					if (this.use_chairId == 1)
					{
						this.AddCommandChangeSeb(6);
					}
				}
				this.AddCommandWait(5);
				return;
			}
			if (pattern == 1)
			{
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					if (this.use_chairId == 1)
					{
						this.AddCommandChangeSeb(6);
					}
				}
				this.AddCommandWait(GameUtil.Random(40) + 10);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeDirect(GameUtil.Random(1) * 2 + 1);
				}
				else
				{
					if (this.use_chairId == 1)
					{
						this.AddCommandChangeDirect(GameUtil.Random(1) * 2 + 1);
					}
				}
				this.AddCommandWait(GameUtil.Random(20) + 10);
				if (this.use_chairId == 0)
				{
					this.AddCommandChangeSeb(3);
				}
				else
				{
					if (this.use_chairId == 1)
					{
						this.AddCommandChangeSeb(6);
					}
				}
				this.AddCommandWait(5);
			}
		}
	}
}
