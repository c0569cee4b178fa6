/*
 * Saves and restores a game character's state to a binary stream, and advances that character by
 * one frame. Serialize and Deserialize must write and read the same fields in the same order and
 * widths. Deserialize leaves group, move-node and table references as raw ids, so Deserialize2
 * must run afterwards to turn them into objects. Update runs the queued script first and then
 * per-state behaviour: customer entrance queueing, clerk greetings, idle head motion, table
 * monitoring, energy refill and speech bubbles. The remaining Proc_ methods register bubbles,
 * queue mini-game commands, step positions toward targets, and run the food-search report steps.
 */
using System;
using java.io;
using java.lang;
using java.util;
using kairo.unity.m3d4.util3d;
using kairo.unity.util;
using form;
using data;
using main;

namespace game
{
	public partial class Human
	{
		/// <summary>
		/// Each value cast to short here must fit in 16 bits to come back unchanged through
		/// Deserialize, which reads it with ReadShort.
		/// </summary>
		public void Serialize(OutputStream os)
		{
            StreamUtil.WriteShort(os, (short)id);
            StreamUtil.WriteShort(os, (short)map_id);

            StreamUtil.WriteInt(os, frame);
            StreamUtil.WriteInt(os, fadeInFrame_);
            StreamUtil.WriteShort(os, (short)direct);
            StreamUtil.WriteShort(os, (short)seb);
            StreamUtil.WriteShort(os, (short)seb_opt);
            StreamUtil.WriteShort(os, (short)data_index);
            StreamUtil.WriteShort(os, (short)managePlan_id_);
            StreamUtil.WriteShort(os, (short)face_img);
            StreamUtil.WriteShort(os, (short)body_img);

			// The script queue is written as a count, then each command array as its length
			// followed by its ints, so arrays of any length round-trip.
			StreamUtil.WriteInt(os, script_.Size());
			for (int i = 0; i < script_.Size(); i++)
			{
				int[] a = (int[])script_.ElementAt(i);
				StreamUtil.WriteInt(os, a.Length);
				for (int j = 0; j < a.Length; j++)
				{
                    StreamUtil.WriteInt(os, a[j]);
				}
			}
            StreamUtil.WriteVector3D(os, pos);
            StreamUtil.WriteVector3D(os, old_pos);
            StreamUtil.WriteVector3D(os, goal_pos);

			// A group is stored as its index within the map's group list, with -1 for none.
			// Deserialize2 resolves that index against the groups vector it is given, so that
			// vector must be in the same order.
			if (group == null)
			{
				StreamUtil.WriteInt(os, -1);
			}
			else
			{
				Vector groups = apdat_.hm.GetGrooup_s(map_id);
                StreamUtil.WriteInt(os, groups.IndexOf(group));
			}
			StreamUtil.WriteInt(os, group_older);
			// Move nodes are stored by their INFO_ID entry, with -1 for none; Deserialize2 turns
			// the id back into an object through map.GetObj.
			if (moveNode_p1 == null)
			{
				StreamUtil.WriteInt(os, -1);
			}
			else
			{
				StreamUtil.WriteInt(os, moveNode_p1.data[MoveNode.INFO_ID]);
			}
			if (moveNode_p2 == null)
			{
				StreamUtil.WriteInt(os, -1);
			}
			else
			{
				StreamUtil.WriteInt(os, moveNode_p2.data[MoveNode.INFO_ID]);
			}
			StreamUtil.WriteInt(os, line_data);
			StreamUtil.WriteInt(os, flag_);
            StreamUtil.WriteShort(os, (short)state);
			StreamUtil.WriteShort(os, (short)state_index);
			StreamUtil.WriteShort(os, (short)state_cnt);
            StreamUtil.WriteShort(os, (short)business_form);
			StreamUtil.WriteShort(os, (short)dish_num);
			StreamUtil.WriteInt(os, storeEva_guest);
			// Each ordered menu entry is two ints, written as shorts; the entry count is also
			// written as a short.
			StreamUtil.WriteShort(os, (short)older_menu.Size());
			for (int j = 0; j < older_menu.Size(); j++)
			{
				int[] a = (int[])older_menu.ElementAt(j);
				StreamUtil.WriteShort(os, (short)a[0]);
				StreamUtil.WriteShort(os, (short)a[1]);
			}
			// seb_opt is written a second time here, and Deserialize reads it again at the
			// matching position, so the two methods keep the same layout.
			StreamUtil.WriteShort(os, (short)seb_opt);
			StreamUtil.WriteShort(os, (short)job);
			StreamUtil.WriteShort(os, (short)job_info);
			// The table is stored by its index field and the entrance node by its INFO_ID, each
			// with -1 for none; these become use_smId and use_mnId on reading.
			if (use_tableSetMath == null)
			{
				StreamUtil.WriteShort(os, (short)(-1));
			}
			else
			{
				StreamUtil.WriteShort(os, (short)use_tableSetMath.index);
			}
			if (use_tableEntranceNode == null)
			{
				StreamUtil.WriteShort(os, (short)(-1));
			}
			else
			{
				StreamUtil.WriteShort(os, (short)use_tableEntranceNode.data[MoveNode.INFO_ID]);
			}
			StreamUtil.WriteShort(os, (short)use_tableEntranceDirect);
			StreamUtil.WriteShort(os, (short)use_chairId);
			StreamUtil.WriteShort(os, (short)clerk_targetSmIndex.Size());
			for (int i = 0; i < clerk_targetSmIndex.Size(); i++)
			{
				StreamUtil.WriteShort(os, (short)((JInteger)clerk_targetSmIndex.ElementAt(i)).IntValue());
			}
			StreamUtil.WriteShort(os, (short)clerk_idleMode);
            StreamUtil.WriteInt(os, eva_hall);
            StreamUtil.WriteInt(os, eva_hall_parsent);
			StreamUtil.WriteInt(os, appear_month);
		}
		
		/// <summary>
		/// Reads fields in exactly the order Serialize writes them. Lists are appended to rather
		/// than replaced, so script_, older_menu and clerk_targetSmIndex should be empty before the
		/// call. References come back only as ids until Deserialize2 runs.
		/// </summary>
		public void Deserialize(InputStream stream)
		{
            id = StreamUtil.ReadShort(stream);
            map_id = StreamUtil.ReadShort(stream);

            frame = StreamUtil.ReadInt(stream);
            fadeInFrame_ = StreamUtil.ReadInt(stream);
            direct = StreamUtil.ReadShort(stream);
            seb = StreamUtil.ReadShort(stream);
            seb_opt = StreamUtil.ReadShort(stream);
            data_index = StreamUtil.ReadShort(stream);
            managePlan_id_ = StreamUtil.ReadShort(stream);
            face_img = StreamUtil.ReadShort(stream);
            body_img = StreamUtil.ReadShort(stream);

            // Each command's own length is read first, then exactly that many ints, matching the
            // nested loop in Serialize.
            int scr_size = StreamUtil.ReadInt(stream);
            for (int i = 0; i < scr_size; i++)
            {
                int len = StreamUtil.ReadInt(stream);
                int[] a = new int[len];
                for (int j = 0; j < len; j++)
                {
                    a[j] = StreamUtil.ReadInt(stream);
                }
                script_.AddElement(a);
            }
            // When the save's int at index 16 equals 1, the three positions are read with
            // ReadVector3D_iOS_OLD instead of ReadVector3D.
            if (apdat_.save_.ints[16] == 1)
            {
                pos = StreamUtil.ReadVector3D_iOS_OLD(stream);
                old_pos = StreamUtil.ReadVector3D_iOS_OLD(stream);
                goal_pos = StreamUtil.ReadVector3D_iOS_OLD(stream);
            }
            else
            {
                pos = StreamUtil.ReadVector3D(stream);
                old_pos = StreamUtil.ReadVector3D(stream);
                goal_pos = StreamUtil.ReadVector3D(stream);
            }
            // These ids are stored unresolved in group_id, mn_p1 and mn_p2 because the groups and
            // map objects are needed to look them up; Deserialize2 does that.
            group_id = StreamUtil.ReadInt(stream);
            group_older = StreamUtil.ReadInt(stream);
            mn_p1 = StreamUtil.ReadInt(stream);
            mn_p2 = StreamUtil.ReadInt(stream);
            line_data = StreamUtil.ReadInt(stream);
            flag_ = StreamUtil.ReadInt(stream);
            state = StreamUtil.ReadShort(stream);
            state_index = StreamUtil.ReadShort(stream);
            state_cnt = StreamUtil.ReadShort(stream);
            business_form = StreamUtil.ReadShort(stream);
            dish_num = StreamUtil.ReadShort(stream);
            storeEva_guest = StreamUtil.ReadInt(stream);
            int older_size = StreamUtil.ReadShort(stream);
            for (int i = 0; i < older_size; i++)
            {
                int[] a = new int[2];
                a[0] = StreamUtil.ReadShort(stream);
                a[1] = StreamUtil.ReadShort(stream);
                older_menu.AddElement(a);
            }
            seb_opt = StreamUtil.ReadShort(stream);
            job = StreamUtil.ReadShort(stream);
            job_info = StreamUtil.ReadShort(stream);
            // The table index and entrance node id go into use_smId and use_mnId, which
            // Deserialize2 resolves.
            use_smId = StreamUtil.ReadShort(stream);
            use_mnId = StreamUtil.ReadShort(stream);
            use_tableEntranceDirect = StreamUtil.ReadShort(stream);
            use_chairId = StreamUtil.ReadShort(stream);
            int size = StreamUtil.ReadShort(stream);
            for (int i = 0; i < size; i++)
            {
                clerk_targetSmIndex.AddElement(new JInteger(StreamUtil.ReadShort(stream)));
            }
            clerk_idleMode = StreamUtil.ReadShort(stream);
            eva_hall = StreamUtil.ReadInt(stream);
            eva_hall_parsent = StreamUtil.ReadInt(stream);
            appear_month = StreamUtil.ReadInt(stream);
            // The screen position is recomputed from the restored world position, so the character
            // is drawn in the right place before its first Update.
            Camera.ConvertGlobalToScreen(this.pos, this.screen_pos);
		}
		
		/// <summary>
		/// Second loading pass: it turns the ids left by Deserialize into object references for
		/// this map. An id of -1 becomes null.
		/// </summary>
		public void Deserialize2(Vector groups, Map map)
		{
            p_data = PlayerData.GetInstance();
            // With an empty groups vector the character gets no group, whatever group_id says.
            if (groups.Size() == 0)
			{
				this.group = null;
			}
			else if (group_id == -1)
			{
				this.group = null;
			}
			else
			{
				this.group = (Group)groups.ElementAt(group_id);
			}
			if (mn_p1 == -1)
			{
				moveNode_p1 = null;
			}
			else
			{
				moveNode_p1 = map.GetObj(mn_p1);
			}
			if (mn_p2 == -1)
			{
				moveNode_p2 = null;
			}
			else
			{
				moveNode_p2 = map.GetObj(mn_p2);
			}
			if (use_smId == -1)
			{
				use_tableSetMath = null;
			}
			else
			{
				// use_smId indexes the map's setmath_node array directly, the same index that
				// Serialize wrote from use_tableSetMath.index.
				use_tableSetMath = map.setmath_node[use_smId];
			}
			if (use_mnId == -1)
			{
				use_tableEntranceNode = null;
			}
			else
			{
				use_tableEntranceNode = map.GetObj(use_mnId);
			}
		}

        /// <summary>
        /// Advances one frame. It returns true when Script reports true, and in that case skips all
        /// state handling, bubbles and screen updates for the frame; otherwise it returns false.
        /// </summary>
        public bool Update()
        {
            // The modulo wraps the counters before they overflow: at int.MaxValue - 1, adding 1
            // gives int.MaxValue, and the modulo turns that into 0.
            frame = (frame + 1) % int.MaxValue;
            fadeInFrame_ = (fadeInFrame_ + 1) % int.MaxValue;

            if (Script())
            {
                return true;
            }

            // Runs before the state branches, so any forced return it queues is in place before
            // state-specific commands are added.
            Proc_chForceReturn();

            if (state == 1)
            {
                // お客
                // 閉店時刻なら帰る
                if (apdat_.frmGame_.ChBusinessNightHour())
                {
                    ClearScript();
                    AddCommandChangeState(9);
                }

                // State 1 is a customer. When this customer is not yet in the map's ps_entrance
                // list, it works out a free queue slot and walks there.
                Map map = apdat_.GetMaps()[map_id];
                Vector psEntrancePos = map.ps_ent_pos; // 基準の入り口配置
                Vector psEntranceParam = map.ps_ent_param; // 入り口配置パラメータ
                int psEntranceIndex = map.ps_entrance.IndexOf(this);
                if (psEntranceIndex == -1 && map.ps_entrance.Size() > 0)
                {
                    int ii = 0; // その入り口に一番近い入り口オブジェクト番号
                    // pos_x starts as the slot number after the current queue, offset by 4. The
                    // loop below moves it across entrance layouts, subtracting each layout's
                    // capacity p[0] it exceeds. For example, with 6 queued customers pos_x is 10;
                    // with capacities 4 and 4, ii becomes 2 and pos_x 2. The loop does not stop
                    // early: each layout except the last is tested on its own.
                    int pos_x = map.ps_entrance.Size() + 4; // 基準からどれだけ離れているか
                    for (int i = 0; i < psEntranceParam.Size() - 1; i++) // 基準の入り口配置
                    {
                        int[] p = (int[])psEntranceParam.ElementAt(i);
                        int num = p[0];
                        if (pos_x > num)
                        {
                            ii++;
                            pos_x -= num;
                        }
                    }

                    // 自分の位置を求める
                    // 空いている場所へ移動
                    Vector3D[] v = (Vector3D[])psEntrancePos.ElementAt(ii);
                    // The goal is the layout's base point v[0] plus pos_x steps of its spacing
                    // vector v[2], on x and z only.
                    goal_pos.x_ = v[0].x_ + v[2].x_ * pos_x;
                    goal_pos.z_ = v[0].z_ + v[2].z_ * pos_x;
                    // The product is zero or negative only when goal x lies between the x values
                    // of the two current move nodes, ends included. Both nodes must be set here.
                    // When it holds, the character is sent to the first customer-entrance move
                    // node.
                    if ((goal_pos.x_ - moveNode_p1.global_pos.x_) * (goal_pos.x_ - moveNode_p2.global_pos.x_) <= 0)
                    {
                        // 終了した
                        ClearScript();
                        Vector mv = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_ENTRANCE_CUSTOMER, false);
                        MoveNode v1 = (MoveNode)mv.ElementAt(0);
                        AddCommandMove(v1.data[MoveNode.INFO_ID]);
                    }
                }
            }
            else if (state == 4)
            {
                // 従業員挨拶
                state_cnt++;
                // A greeting ends once the count passes the bow animation length
                // (SEB_C_BOW_ANIME[2]) plus CLERK_OLDER_WAIT; the script then moves to the next
                // state.
                if (state_cnt >= SEB_C_BOW_ANIME[2] + CLERK_OLDER_WAIT)
                {
                    ClearScript();
                    AddCommandChangeNextState();
                }
            }
            else if (state == 19)
            {
                // テーブルソファー接客待機
                state_cnt++;
            }
            else if (state == 17)
            {
                // In the idle state the count cycles from 0 to 119. Each 20-frame band picks a
                // head tilt of +1 or -1, and later bands use larger thresholds (1, 3, then 5
                // against HFMEM_RATE), so tilts come more often late in the cycle.
                state_cnt = (state_cnt + 1) % 120;
                // 頭のオプション
                if (head_optCnt > 0)
                {
                    head_optCnt--;
                }

                if (head_optCnt == 0)
                {
                    head_opt = 0;
                    if (state_cnt < 20)
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 1)
                        {
                            head_opt = 1;
                        }
                    }
                    else if (state_cnt < 40)
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 1)
                        {
                            head_opt = -1;
                        }
                    }
                    else if (state_cnt < 60)
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 3)
                        {
                            head_opt = 1;
                        }
                    }
                    else if (state_cnt < 80)
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 3)
                        {
                            head_opt = -1;
                        }
                    }
                    else if (state_cnt < 100)
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 5)
                        {
                            head_opt = 1;
                        }
                    }
                    else
                    {
                        if (GameUtil.Random(HFMEM_RATE) < 5)
                        {
                            head_opt = -1;
                        }
                    }
                    // A chosen tilt is held for head_optCnt frames, counted down at the top of
                    // this branch, before a new choice is made.
                    if (head_opt != 0)
                    {
                        head_optCnt = GameUtil.Random(10) + 6;
                    }

                    if (head_opt == 0 && GameUtil.Random(HFMEM_RATE) < 1)
                    {
                        // The character turns by Random(2) * 2 - 1, which is +1 or -1 when
                        // Random(2) gives 0 or 1. The +4 keeps the sum non-negative before the
                        // modulo: direction 0 turning -1 gives (0 - 1 + 4) % 4 = 3.
                        direct = (direct + (GameUtil.Random(2) * 2 - 1) + 4) % 4;
                    }
                }
                // When clerk_idleMode is 1, a bubble may appear at rate ef_fukiRate[24]: category
                // 24 during business hours, otherwise category 26 in the daytime, otherwise none.
                if (clerk_idleMode == 1)
                {
                    // 閉店時刻の時は吹き出し
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[24])
                    {
                        if (apdat_.frmGame_.ChBusinessHour())
                            Proc_registFukidashi(0, 24, GameUtil.Random(ef_fukiMessage[24].Length));
                        else if (apdat_.frmGame_.ChDaytime())
                            Proc_registFukidashi(0, 26, GameUtil.Random(ef_fukiMessage[26].Length));
                    }
                }
            }
            else if (state == 30)
            {
                // スタッフスタンド
                // 閉店時刻なら会話
                if (clerk_idleMode == 0 || clerk_idleMode == 1)
                {
                    // Standing staff (state 30) in idle mode 0 or 1 may show a category 31 bubble
                    // at rate ef_fukiRate[31], during business hours or daytime only.
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[31])
                    {
                        if (apdat_.frmGame_.ChBusinessHour())
                            Proc_registFukidashi(0, 31, GameUtil.Random(ef_fukiMessage[31].Length));
                        else if (apdat_.frmGame_.ChDaytime())
                            Proc_registFukidashi(0, 31, GameUtil.Random(ef_fukiMessage[31].Length));
                    }
                }
            }

            // In these serving states the clerk watches its first target table. It drops back to
            // idle state 17 if the table has lost its furniture, or if the table's state differs
            // from the one this clerk state expects.
            if (state == 18 || state == 19 ||
                state == 21 || state == 22 || state == 23 || state == 24 || state == 25)
            {
                // 対象となるテーブルが使用されているか
                Map map = apdat_.GetMaps()[map_id];

                // The first entry of clerk_targetSmIndex is read only when
                // ChClerkTargetSmIndexSize returns false.
                if (!ChClerkTargetSmIndexSize())
                {
                    int tar_smIndex = ((JInteger)clerk_targetSmIndex.ElementAt(0)).IntValue();
                    SetMath sm = map.setmath_node[tar_smIndex];
                    // A table with no furniture_set ends the service: the script is cleared, flag
                    // 768 is turned off, and the state returns to 17.
                    if (sm.furniture_set == null)
                    {
                        // 終了
                        ClearScript();
                        AddCommandFlagOff(768);
                        AddCommandChangeState(17);
                    }

                    // 状態が初期状態に戻ったら 
                    int target_state = 0;
                    // The expected table state for each clerk state: 18 expects 2; 19, 21 and 22
                    // expect 4; 23 expects 7; 24 expects 8; 25 expects 9.
                    if (this.state == 18)
                    {
                        target_state = 2;
                    }
                    else if (this.state == 19)
                    {
                        target_state = 4;
                    }
                    else if (this.state == 21)
                    {
                        target_state = 4;
                    }
                    else if (this.state == 22)
                    {
                        target_state = 4;
                    }
                    else if (this.state == 23)
                    {
                        target_state = 7;
                    }
                    else if (this.state == 24)
                    {
                        target_state = 8;
                    }
                    else if (this.state == 25)
                    {
                        target_state = 9;
                    }

                    if (sm.state != target_state)
                    {
                        ClearScript();
                        AddCommandChangeState(17);
                    }
                }
            }

            // 従業員のスタンディング中の処理
            if ((state == 17 && clerk_idleMode != 0) || state == 30)
            {
                // A job 1 character standing idle (state 17 with a non-zero idle mode) or in state
                // 30 regains ENERGY_ADD energy per frame. The total is capped at p_energy_ *
                // 10000, so every 10000 counts as one displayed unit.
                if (job == 1)
                {
                    ClerkData clerk = apdat_.clerkData_[data_index];
                    int old_energy = clerk.now_energy_;
                    clerk.now_energy_ = AppData.ClampMax(clerk.now_energy_ + ENERGY_ADD, clerk.p_energy_ * 10000);

                    // A drop in the last four digits means a 10000 boundary was crossed. For
                    // example, 29990 going to 30010 drops the remainder from 9990 to 10, and the
                    // effect then shows 3 units. This effect appears only when the save's int at
                    // index 12 equals 1.
                    if ((clerk.now_energy_ % 10000 < old_energy % 10000) && apdat_.save_.ints[12] == 1)
                    {
                        apdat_.AddEffectGetEnergy(map_id, 0, id, clerk.now_energy_ / 10000);
                    }
                }
            }

            Update_fukidashi();

            // The previous screen position is kept before recomputing, so the facing direction
            // follows actual on-screen movement.
            screen_oldPos[0] = screen_pos[0];
            screen_oldPos[1] = screen_pos[1];
            Camera.ConvertGlobalToScreen(this.pos, this.screen_pos);
            
            if (screen_oldPos[0] != screen_pos[0] || screen_oldPos[1] != screen_pos[1])
            {
                SetDirect(this, screen_pos, screen_oldPos);
            }
            else if (state == 12)
            {
                // In state 12, a frame without screen movement clears bit 2 of flag_.
                flag_ = BitUtil.Off(flag_, 2);
            }

            return false;
        }

        /// <summary>
        /// Counts down the bubble currently shown, or tries to start one. Sources are tried in
        /// priority order: flag bit 4, then the used table's state, then the no-order and seasonal
        /// bubbles. The first one registered ends the call.
        /// </summary>
        private void Update_fukidashi()
        {
            // 吹き出し表示中
            if (flg_effect)
            {
                // While a bubble is showing, no new one is attempted. Once effect_wait reaches
                // zero or below, the flag clears and the next call may register a new bubble.
                effect_wait--;
                if (effect_wait <= 0)
                {
                    flg_effect = false;
                    effect_wait = 0;
                }
                return;
            }

            int fuki_index;
            // When bit 4 of flag_ is set, category 0 has the highest priority.
            if (BitUtil.Check(flag_, 4) && GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[0])
            {
                fuki_index = GameUtil.Random(ef_fukiMessage[0].Length);
                Proc_registFukidashi(0, 0, fuki_index);
                return;
            }

            // テーブルの状態
            if (use_tableSetMath != null && job == 0)
            {
                // For job 0 with a table in use, table states 2, 3 and 4 map to bubble categories
                // 4, 5 and 6.
                if (use_tableSetMath.state == 2 && GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[4])
                {
                    fuki_index = GameUtil.Random(ef_fukiMessage[4].Length);
                    Proc_registFukidashi(0, 4, fuki_index);
                    return;
                }
                if (use_tableSetMath.state == 3 && GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[5])
                {
                    fuki_index = GameUtil.Random(ef_fukiMessage[5].Length);
                    Proc_registFukidashi(0, 5, fuki_index);
                    return;
                }
                if (use_tableSetMath.state == 4 && GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[6])
                {
                    fuki_index = GameUtil.Random(ef_fukiMessage[6].Length);
                    Proc_registFukidashi(0, 6, fuki_index);
                    return;
                }
            }

            if (older_menu.Size() == 0)
            {
                // With no orders, and bit 2 of flag_ off, a customer in state 1 or 11 can only
                // show category 3. The call returns here even when the random roll fails, so
                // seasonal bubbles are skipped.
                if (!BitUtil.Check(flag_, 2) && (state == 1 || state == 11))
                {
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[3])
                    {
                        fuki_index = GameUtil.Random(ef_fukiMessage[3].Length);
                        Proc_registFukidashi(0, 3, fuki_index);
                    }
                    return;
                }

                // 季節ごとの吹き出し
                if (job == 0 && (state == 1 || state == 11))
                {
                    if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[8])
                    {
                        int season = apdat_.GetSeason();
                        // Seasonal bubbles use category 8 plus the season from GetSeason, so each
                        // season has its own message table starting at category 8.
                        fuki_index = GameUtil.Random(ef_fukiMessage[8 + season].Length);
                        Proc_registFukidashi(0, 8 + season, fuki_index);
                    }
                }
            }
        }

        /// <summary>
        /// Registers a speech bubble effect unless one is already showing. For a grouped character,
        /// a bubble on the leader or on any sub member blocks it, so a group shows one bubble at a
        /// time.
        /// </summary>
        public void Proc_registFukidashi(int wait, int fuki_category, int fuki_index)
        {
            if (group != null)
            {
                // 集団の吹き出しが出ているか
                if (group.leader.flg_effect)
                {
                    return;
                }
                for (int i = 0; i < group.sub.Length; i++)
                {
                    if (group.sub[i].flg_effect)
                    {
                        return;
                    }
                }
            }
            else
            {
                // 既に出ているか
                if (flg_effect)
                {
                    return;
                }
            }

            int wid = 0;
            if (Language.Japanese())
            {
                // A fuki_index past the end of the current language's table is clamped to that
                // table's last entry, so the GetSprite lookup below stays in range.
                if (fuki_index >= ef_fukiMessage_seb[fuki_category].Length)
                {
                    fuki_index = ef_fukiMessage_seb[fuki_category].Length - 1;
                }
                // The bubble width is element 4 of the sprite data for the chosen message in
                // resource seb[71].
                int[] a = apdat_.resCom_.seb[71].GetSprite(ef_fukiMessage_seb[fuki_category][fuki_index], 0);
                wid = a[4];
            }
            else
            {
                if (fuki_index >= ef_fukiMessage_seb_en[fuki_category].Length)
                {
                    fuki_index = ef_fukiMessage_seb_en[fuki_category].Length - 1;
                }
                int[] a = apdat_.resCom_.seb[71].GetSprite(ef_fukiMessage_seb_en[fuki_category][fuki_index], 0);
                wid = a[4];
            }

            // Bubbles last 40 frames, except category 5, which lasts 12.
            int life = 40;
            if (fuki_category == 5)
            {
                life = 12;
            }

            apdat_.AddEffectHumanFukidashi(map_id, wait, life, job, fuki_category, fuki_index, wid, id);
            // effect_wait is set to 40 whatever the life was, so Update_fukidashi blocks new
            // bubbles for 40 calls.
            effect_wait = 40;
            flg_effect = true;
        }
        /// <summary>
        /// Study-screen version of bubble registration. It checks only this character's own flag,
        /// not its group.
        /// </summary>
        public void Proc_registStudyFukidashi(int wait, int fuki_category, int fuki_index)
        {
            if (flg_effect)
            {
                return;
            }

            // The width comes from the ef_fukidashiMessageLen table instead of sprite data, so
            // both indexes must be valid for that table; no clamping is done here.
            int wid = ef_fukidashiMessageLen[fuki_category][fuki_index];
            int life = 40;
            if (fuki_category == 5)
            {
                life = 12;
            }
            else if (fuki_category == 21)
            {
                life = 20;
            }

            apdat_.AddEffectStudyFukidashi(map_id, wait, life, fuki_category, fuki_index, wid);
            // Unlike Proc_registFukidashi, the blocking wait equals the life: 40 frames, 12 for
            // category 5, or 20 for category 21.
            effect_wait = life;
            flg_effect = true;
        }

        /// <summary>
        /// Queues a turn and a short random wait, then a mini-game wait whose mode depends on a
        /// favor roll.
        /// </summary>
        public void Proc_setMGWait(int direct, int time)
        {
            // The random wait covers up to a third of time. For example, time 30 gives 2 +
            // Random(10) frames.
            int m_time = time / 3;
            AddCommandChangeDirect(direct);
            AddCommandWait(2 + GameUtil.Random(m_time));
            int hfmem = apdat_.frmMiniGame_.GetEvaFavorImpress(0);
            // The direct parameter is reused here as the wait mode: 1 when the roll is under the
            // mini-game's favor/impress value from GetEvaFavorImpress(0), otherwise 2.
            if (GameUtil.Random(HFMEM_RATE) < hfmem)
            {
                direct = 1;
            }
            else
            {
                direct = 2;
            }
            AddCommandMGWait(direct, time);
        }
        /// <summary>
        /// Steps x by vx and returns true once the target is reached or passed, snapping exactly
        /// onto it.
        /// </summary>
        public bool Proc_mgMoveX(int pos_x, int vx)
        {
            float ox = this.pos.x_;
            this.pos.x_ += vx;
            // The product is zero or negative when the old and new x lie on opposite sides of the
            // target, or one sits on it. For example, x 95, vx 10, target 100 gives (95 - 100) *
            // (105 - 100) = -25, so x snaps to 100.
            if ((ox - pos_x) * (this.pos.x_ - pos_x) <= 0)
            {
                this.pos.x_ = pos_x;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each axis snaps on its own using the same sign test. An axis already on its target gives
        /// a zero product and snaps back, so it stays put while the other axis finishes. The method
        /// reports arrival only when both axes match.
        /// </summary>
        public bool Proc_mgMoveXY(int pos_x, int vx, int pos_y, int vy)
        {
            float ox = this.pos.x_;
            this.pos.x_ += vx;
            if ((ox - pos_x) * (this.pos.x_ - pos_x) <= 0)
            {
                this.pos.x_ = pos_x;
            }
            float oy = this.pos.y_;
            this.pos.y_ += vy;
            if ((oy - pos_y) * (this.pos.y_ - pos_y) <= 0)
            {
                this.pos.y_ = pos_y;
            }
            if (this.pos.x_ == pos_x && this.pos.y_ == pos_y)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The vertical step is applied every call without any target check; only the x axis
        /// decides arrival, using the same snap test as Proc_mgMoveX.
        /// </summary>
        public bool Proc_mgMoveXJamp(int pos_x, int vx, int vy)
        {
            this.pos.y_ += vy;
            float ox = this.pos.x_;
            this.pos.x_ += vx;
            if ((ox - pos_x) * (this.pos.x_ - pos_x) <= 0)
            {
                this.pos.x_ = pos_x;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one step of the food-search sequence, chosen by type: 0 starts a clerk's report bar
        /// animation, 1 grants the found item and advances conquest, 2 and 3 fill the two report
        /// text lines. With a non-negative wait, every type returns true.
        /// </summary>
        public bool Proc_fsScript(int type, int wait, int data_index)
        {
            p_data = PlayerData.GetInstance();

            // A negative wait returns false before any step runs.
            if (wait < 0)
            {
                wait++;
                return false;
            }

            if (type == 0)
            {
                // 報告アニメ
                ClerkData clerk = apdat_.clerkData_[data_index];

                // The bar starts at count -16, and its velocity and acceleration come from
                // SetVStop and SetAStop with -4000 and 5, so the motion is set to stop after a
                // fixed span. Bit 1 of the clerk's temp_flag is then set.
                p_data.fs_barAni_cnt[clerk.fs_barAni_index] = -16;
                p_data.fs_barAni_vy[clerk.fs_barAni_index] = (int)GameUtil.SetVStop(-4000, 5); 
                p_data.fs_barAni_ay[clerk.fs_barAni_index] = (int)GameUtil.SetAStop(-4000, 5); 

                clerk.temp_flag = BitUtil.On(clerk.temp_flag, 1);
            }
            else if (type == 1)
            {
                // アイテムゲット
                PlayerData pdat = PlayerData.GetInstance();

                FoodSeach fs = apdat_.fs_[pdat.selectFs_index];
                ClerkData clerk = apdat_.clerkData_[data_index];
                int wait_time = 110000;
                int w_vy = (int)GameUtil.SetVStop(-15000f, 6);
                int w_ay = (int)GameUtil.SetAStop(-15000f, 6);
                // The item is an int pair: item[0] is the kind (0 food, 1 menu, 2 money) and
                // item[1] is the id or amount, chosen by the clerk's fs_ary_index.
                int[] item = (int[])pdat.getFsItemData.ElementAt(clerk.fs_ary_index);

                apdat_.AddEffectFS(4, 6, 10, PlayerData.FS_POS[3], wait_time, w_vy, w_ay, item[0], item[1]);

                // 制圧度と、伝説の食材ゲットチェック
                int point = PlayerData.FS_GET_POINT;
                // The conquest gain is FS_GET_POINT plus a bonus set by the clerk's skill effect
                // type 3: SCR_MANUAL_RESET for 1, HFMEM_RATE for 2, 200 for 3, and nothing
                // otherwise.
                int manu_effect_type = Skill.GetSkillEffect(3, clerk);
                if (manu_effect_type > 0)
                {
                    if (manu_effect_type == 1)
                    {
                        point += SCR_MANUAL_RESET;
                    }
                    else if (manu_effect_type == 2)
                    {
                        point += HFMEM_RATE;
                    }
                    else if (manu_effect_type == 3)
                    {
                        point += 200;
                    }
                }

                // The meter is capped at conquestMeterMax_. The treasure triggers once, when the
                // meter is exactly full, no treasure has been taken yet in this search, and the
                // area's conquest status is not 2.
                fs.conquest[pdat.selectFs_conquestIndex][1] = AppData.ClampMax(fs.conquest[pdat.selectFs_conquestIndex][1] + point, fs.conquestMeterMax_);
                if (!pdat.fs_getTresure 
                    && fs.conquest[pdat.selectFs_conquestIndex][1] == fs.conquestMeterMax_ &&
                    fs.conquest[pdat.selectFs_conquestIndex][0] != 2)
                {
                    pdat.fs_getTresure = true;
                    pdat.fs_state = 1;
                    pdat.fs_cnt2 = 0;
                    pdat.fs_tresureGetHumanIndex = clerk.fs_barAni_index;
                    // The treasure effect's frame count is 42000 divided by the animation's frame
                    // step FS_TRESURE_ANIME[1].
                    int allFramee = 42000 / PlayerData.FS_TRESURE_ANIME[1];
                    apdat_.AddEffectFSTresure(PlayerData.FS_TRESURE_ANIME[0],
                                            PlayerData.FS_TRESURE_ANIME[1],
                                            PlayerData.FS_TRESURE_ANIME[2],
                                            PlayerData.FS_POS[3] - 5, 88000, allFramee);
                }

                // Food and menu finds each count once, while money adds its amount from item[1].
                if (item[0] == 0)
                {
                    pdat.getFsItem_now[0]++;
                }
                else if (item[0] == 1)
                {
                    pdat.getFsItem_now[1]++;
                }
                else if (item[0] == 2)
                {
                    pdat.getFsItem_now[2] = pdat.getFsItem_now[2] + item[1];
                }
                apdat_.PlaySe(13);
            }
            else if (type == 2)
            {
                // 報告
                ClerkData clerk = apdat_.clerkData_[data_index];
                p_data.fs_str[0] = MyFormBase.LT("<0>さん…", clerk.name_);
                p_data.fs_strCnt[0] = 0;
                p_data.fs_str[1] = string.Empty;
                p_data.fs_strCnt[1] = 0;
            }
            else if (type == 3)
            {
                // 報告
                ClerkData clerk = apdat_.clerkData_[data_index];
                // The message depends on the item kind: a food name, a menu name, or a money
                // amount formatted by YEN.
                int[] item = (int[])p_data.getFsItemData.ElementAt(clerk.fs_ary_index);
                if (item[0] == 0)
                {
                    Food f = apdat_.food_[item[1]];
                    p_data.fs_str[1] = MyFormBase.LT("食材 <co=0064FF><0></co>を発見!!", f.name_);
                }
                else if (item[0] == 1)
                {
                    Menu m = apdat_.menu_[item[1]];
                    p_data.fs_str[1] = MyFormBase.LT("ﾒﾆｭｰ <co=0064FF><0></co>を発見!!", m.name_);
                }
                else if (item[0] == 2)
                {
                    p_data.fs_str[1] = MyFormBase.LT("資金 <co=0064FF><0></co>を発見!!", MyFormBase.YEN("円", item[1]));
                }
                p_data.fs_strCnt[1] = -4;

            }
            return true;
        }
	}
}
