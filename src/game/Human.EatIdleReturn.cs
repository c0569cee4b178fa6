/*
 * Builds behaviour for a Human by choosing an action and turning it into an ordered series of
 * AddCommand calls: eating and idling at a table, idling as a clerk, as kitchen staff or in
 * kitchen study, leaving the store, forced departure, choosing a table, and a performance routine
 * aimed at a table's customers. Most routines draw a weighted index from a cumulative table and
 * branch on it, then end with a matching AddCommandEat or AddCommandIdle* call. Routes to a
 * MoveNode are opened with apdat_.hm.SetRouteStart, and SetRouteEnd is called only after a start
 * succeeds. The leaving and seating code updates the map's ps_entrance and ps_regi lists, bit 2 of
 * flag_ and the group's sub members together with their leader.
 */
namespace game
{
	using System;
	using kairo.unity.util;

	public partial class Human
	{
		/// <summary>
		/// Adds one random eating gesture for the row EAT_PARAM[eat_mode], then the eat command. It
		/// returns true on every path.
		/// </summary>
		public bool Proc_eat(int eat_mode)
		{
			// r is the seat side from GetChairId(). The branches below use it to pick which
			// direction or sprite to fall back to after each gesture.
			int idx = 0, d, r = GetChairId();
			// EAT_PARAM rows hold rising cumulative weights, and their last entry is the total.
			// The loop below sets d to the first index whose bound is above idx. For example, with
			// the row {10, 30, 60} and idx 25, d becomes 1. If idx is not below any bound, d ends
			// at Length and no gesture branch runs.
			idx = GameUtil.Random(EAT_PARAM[eat_mode][EAT_PARAM[eat_mode].Length - 1]);
			for (d = 0; d < EAT_PARAM[eat_mode].Length; d++) {
				if (idx < EAT_PARAM[eat_mode][d]) {
					break;
				}
			}
			// Turns to direction 3 for a short random wait, then turns back to 2 on chair 0 or to
			// 0 on any other chair.
			if (d == 0) {//むきー
				AddCommandChangeDirect(3);
				AddCommandWait(GameUtil.Random(8) + 8);
				if (r == 0) {
					AddCommandChangeDirect(2);
				} else {
					AddCommandChangeDirect(0);
				}
			} else if (d == 1) {//たべー
				AddCommandChangeDirect(1);
				AddCommandWait(GameUtil.Random(8) + 8);
				if (r == 0) {
					AddCommandChangeDirect(2);
				} else {
					AddCommandChangeDirect(0);
				}
			} else if (d == 2) {//しょっかんひゅー
				if (r == 0) {
					AddCommandChangeSeb(1);//むきー
				} else if (r == 1) {
					AddCommandChangeSeb(2);//むきー
				}
				AddCommandWait(GameUtil.Random(30) + 25);
				if (r == 0)
				{
					AddCommandChangeSeb(3);
				}
				else
				{
					AddCommandChangeSeb(6);
				}
			} else if (d == 3) {//りょうり
				if (r == 0) {
					AddCommandChangeSeb(1, 1);//むきー
				} else if (r == 1) {
					AddCommandChangeSeb(2, 1);//むきー
				}
				AddCommandWait(GameUtil.Random(30) + 25);
				if (r == 0)
				{
					AddCommandChangeSeb(3);
				}
				else
				{
					AddCommandChangeSeb(6);
				}
			} else if (d == 4) {//おしながきひゅー
				if (r == 0) {
					AddCommandChangeSeb(1, 2);//むきー
				} else if (r == 1) {
					AddCommandChangeSeb(2, 2);//むきー
				}
				AddCommandWait(GameUtil.Random(30) + 25);
				if (r == 0)
				{
					AddCommandChangeSeb(3);
				}
				else
				{
					AddCommandChangeSeb(6);
				}
			}
			// Queued on every path, including when no gesture branch matched.
			AddCommandEat(1);
			return true;
		}

		/// <summary>
		/// Works like Proc_eat, but for IDLE_PARAM, and it always starts with a wait.
		/// </summary>
		public bool Proc_idle(int idle_mode)
		{
			// The wait is drawn between the row's two bounds. For example,
			// IDLE_COMMON_WAIT[idle_mode] = {20, 50} gives Random(30) + 20.
			AddCommandWait((GameUtil.Random(IDLE_COMMON_WAIT[idle_mode][1] - IDLE_COMMON_WAIT[idle_mode][0])) + IDLE_COMMON_WAIT[idle_mode][0]);
			int d;
			int idx = 0;
			int r = GetChairId();
			idx = GameUtil.Random(IDLE_PARAM[idle_mode][IDLE_PARAM[idle_mode].Length - 1]);
			for (d = 0; d < IDLE_PARAM[idle_mode].Length; d++)
			{
				if (idx < IDLE_PARAM[idle_mode][d])
				{
					break;
				}
			}
			// The first two gestures match Proc_eat but wait a little longer (Random(10) + 12).
			if (d == 0)
			{//むきー
				AddCommandChangeDirect(3);
				AddCommandWait(GameUtil.Random(10) + 12);
				if (r == 0)
				{
					AddCommandChangeDirect(2);
				}
				else
				{
					AddCommandChangeDirect(0);
				}
			}
			else if (d == 1)
			{//たべー
				AddCommandChangeDirect(1);
				AddCommandWait(GameUtil.Random(10) + 12);
				if (r == 0)
				{
					AddCommandChangeDirect(2);
				}
				else
				{
					AddCommandChangeDirect(0);
				}
			}
			else if (d == 2)
			{//しんこきゅう
				// This uses a plain else, so every chair other than 0 gets sprite 7. In Proc_eat,
				// only chair 1 gets the alternative sprite.
				if (r == 0)
				{
					AddCommandChangeSeb(4);//むきー
				}
				else
				{
					AddCommandChangeSeb(7);//むきー
				}
				// Flag 8 is turned on only for the length of this wait, then turned off before the
				// sprite is restored.
				AddCommandFlagOn(8);
				// The wait range comes from two named constants: SCR_MAPFLAG_ON is the random span
				// and SCR_MANUAL_RESET is the minimum.
				AddCommandWait(GameUtil.Random(SCR_MAPFLAG_ON) + SCR_MANUAL_RESET);
				AddCommandFlagOff(8);
				if (r == 0)
				{
					AddCommandChangeSeb(3);
				}
				else
				{
					AddCommandChangeSeb(6);
				}
			}
			else if (d == 3)
			{//やれやれ
				if (r == 0)
				{
					AddCommandChangeSeb(5);//むきー
				}
				else
				{
					AddCommandChangeSeb(8);//むきー
				}
				AddCommandWait(GameUtil.Random(20) + 10);
				if (r == 0)
				{
					AddCommandChangeSeb(3);
				}
				else
				{
					AddCommandChangeSeb(6);
				}

			}
			// Passes the same idle_mode on, so the next idle step draws from the same row.
			AddCommandIdle(idle_mode);
			return true;
		}

		/// <summary>
		/// Clerk idle routine. It stores idle_mode in clerk_idleMode and draws an action from
		/// IDLE_PARAM_CLERK. It returns false only when the move branch finds no usable neighbour.
		/// </summary>
		public bool Proc_idleClerk(int idle_mode)
		{
			clerk_idleMode = idle_mode;
			if (idle_mode == 0) {
				// In mode 0, the clerk is passed to GetExp on the player data. The existing
				// comment notes this covers older player data that lacks the clerk in its list.
				data.PlayerData.GetInstance().GetExp(this, 0);
			}//（旧プレイヤーデータ用）リストに職員なければエクスペリエンス追加

 			if (idle_mode == 0)
			{
				// Mode 0 clears flag bits 1536 + 256 (1792) and uses a short fixed stop of 5.
				// Other modes use a stop of Random(40) + 50.
				AddCommandFlagOff(1536 + 256);
				AddCommandWaitStop(5);
			}
			else
			{
				AddCommandWaitStop(GameUtil.Random(40) + 50);
			}

			int d;
			int idx = 0;

			idx = GameUtil.Random(IDLE_PARAM_CLERK[idle_mode][IDLE_PARAM_CLERK[idle_mode].Length - 1]);
			for (d = 0; d < IDLE_PARAM_CLERK[idle_mode].Length; d++)
			{
				if (idx < IDLE_PARAM_CLERK[idle_mode][d])
				{
					break;
				}
			}
			if (d == 0)
			{//行動しない
				// Only waits. No movement is added.
				AddCommandWaitStop(GameUtil.Random(30) + 40);	//１０秒行動しない
			}
			else if (d == 1)
			{//倉庫

				int clerk_idle_storeNum = 0;
				Map map_ = apdat_.GetMaps()[map_id];

				// Store move nodes are visited in order. Each is randomly skipped when
				// Random(HFMEM_RATE) < CLERK_IDLE_DISPERSE, which spreads clerks across different
				// store nodes.
				java.util.Vector moveNodes = map_.GetMoveNodeInStore();

				bool ret_ = false;
				for(int m=0;m<moveNodes.Size();m++)
				{
					if (GameUtil.Random(HFMEM_RATE) < CLERK_IDLE_DISPERSE)
					{
						continue;
					}
					clerk_idle_storeNum++;
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					// The route is finished only after its start succeeds. The loop stops at the
					// first node that accepts it. If no node does, this branch adds no commands.
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					// Mode 0 ends the route with argument 0, and every other mode with 1.
					if (idle_mode == 0)
					{
						apdat_.hm.SetRouteEnd(map_, this, 0);
					}
					else
					{
						apdat_.hm.SetRouteEnd(map_, this, 1);
					}
					break;
				}
			}
			else if (d == 2)
			{//せき
				bool ret_ = false;
				MoveNode node = moveNode_p1;
				// Looks for the first neighbour of moveNode_p1 that is a normal node and is
				// reached by a LINE_MOVE edge. edges_toParam is read at the same index as
				// edges_to, so both lists must stay in step.
				for (int m = 0; m < node.edges_to.Size(); m++)
				{
					MoveNode mCon = (MoveNode)node.edges_to.ElementAt(m);
					if (mCon.data[MoveNode.INFO_PROPERTY] != MoveNode.PROPERTY_NORMAL)
					{
						continue;
					}

					int[] param = (int[])node.edges_toParam.ElementAt(m);
					if (param[0] != MoveNode.LINE_MOVE)
					{
						continue;
					}

					ret_ = true;
					AddCommandMoveOnSpeed(mCon.data[MoveNode.INFO_ID], 1);
					break;
				}
				if (!ret_)
				{
					// Returns early, so no AddCommandIdleClerk is added for this call.
					return false;
				}
			}
			else if (d == 3)
			{//（店番用）裏
				// Shows sprite 11 for a random 40 to 69 ticks, then returns to sprite 0.
				AddCommandChangeSeb(11);

				AddCommandWait(GameUtil.Random(30) + 40);
				AddCommandChangeSeb(0);
			}


			// Always passes 1, whatever idle_mode this call was given.
			AddCommandIdleClerk(1);
			return true;
		}

		/// <summary>
		/// Kitchen idle routine. After a short wait it draws from IDLE_PARAM_KITCHEN and, for
		/// branches 1 to 7, walks to the kitchen node whose option has a given bit set. Branches 3
		/// to 7 then play a matching animation, but only if the route started.
		/// </summary>
		public bool Proc_idleKitchen(int idle_mode)
		{
			clerk_idleMode = idle_mode;
			// Unlike Proc_idleClerk, this runs on every call, whatever the mode.
			data.PlayerData.GetInstance().GetExp(this, 0);//（旧プレイヤーデータ用）リストに職員なければエクスペリエンス追加

			AddCommandWait(GameUtil.Random(10) + 10);
			int d;
			int idx = 0;

			idx = GameUtil.Random(IDLE_PARAM_KITCHEN[idle_mode][IDLE_PARAM_KITCHEN[idle_mode].Length - 1]);
			for (d = 0; d < IDLE_PARAM_KITCHEN[idle_mode].Length; d++)
			{
				if (idx < IDLE_PARAM_KITCHEN[idle_mode][d])
				{
					break;
				}
			}
			if (d == 0)
			{//行動しない
				AddCommandWait(GameUtil.Random(30) + 20);	//１０秒行動しない
			}
			else if (d == 1)
			{//コンロA

				Map map_ = apdat_.GetMaps()[map_id];

				// Every move branch searches the same kitchen node list. They differ only in the
				// option bit they test: 1, 2, FLG_KYABA, FLG_C_MEMO, FLG_TRAY_DISH, FLG_TRAY_WATER
				// or FLG_TRAY_NOTHING.
				java.util.Vector moveNodes = map_.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				bool ret_ = false;
				if (moveNodes.Size() == 0)
				{
					ret_ = false;
				}

				for (int m = 0; m < moveNodes.Size(); m++)
				{
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					if (!kairo.unity.util.BitUtil.Check(m2.option, 1))
					{
						continue;
					}
					// The first node carrying the bit whose route starts is used. The route always
					// ends with argument 1.
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					apdat_.hm.SetRouteEnd(map_, this, 1);
					break;
				}
			}
			else if (d == 2)
			{//コンロB
				Map map_ = apdat_.GetMaps()[map_id];

				java.util.Vector moveNodes = map_.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				bool ret_ = false;
				if (moveNodes.Size() == 0)
				{
					ret_ = false;
				}

				for (int m = 0; m < moveNodes.Size(); m++)
				{
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					if (!kairo.unity.util.BitUtil.Check(m2.option, 2))
					{
						continue;
					}
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					apdat_.hm.SetRouteEnd(map_, this, 1);
					break;
				}
			}
			else if (d == 3)
			{//雑誌
				Map map_ = apdat_.GetMaps()[map_id];

				java.util.Vector moveNodes = map_.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				bool ret_ = false;
				if (moveNodes.Size() == 0)
				{
					ret_ = false;
				}

				for (int m = 0; m < moveNodes.Size(); m++)
				{
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					if (!kairo.unity.util.BitUtil.Check(m2.option, FLG_KYABA))
					{
						continue;
					}
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					apdat_.hm.SetRouteEnd(map_, this, 1);
					break;
				}
				// ret_ is still true here only if the loop broke on a successful start. Otherwise
				// the animation is skipped, so the staff member never animates away from the spot.
				if (ret_) {
					// The animation position index (0 to 4) and the second argument of ChangeSeb
					// (3 to 7) go up together across branches 3 to 7.
					AddCommandMoveKitAnimePos(0);
					AddCommandChangeSeb(15, 3);
					AddCommandWait(GameUtil.Random(60) + 120);
					AddCommandChangeSeb(0);
				}
			}
			else if (d == 4)
			{//コンロに付着
				Map map_ = apdat_.GetMaps()[map_id];

				java.util.Vector moveNodes = map_.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				bool ret_ = false;
				if (moveNodes.Size() == 0)
				{
					ret_ = false;
				}

				for (int m = 0; m < moveNodes.Size(); m++)
				{
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					if (!kairo.unity.util.BitUtil.Check(m2.option, FLG_C_MEMO))
					{
						continue;
					}
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					apdat_.hm.SetRouteEnd(map_, this, 1);
					break;
				}
				if (ret_) {
					AddCommandMoveKitAnimePos(1);
					AddCommandChangeSeb(15, 4);
					AddCommandWait(GameUtil.Random(60) + 120);
					// Only this branch resets an animation parameter (index 1) before the sprite
					// returns to 0.
					AddCommandKitAnimeSetParam(1, 0);
					AddCommandChangeSeb(0);
				}
			}
			else if (d == 5)
			{//皿ひゅー
				Map map_ = apdat_.GetMaps()[map_id];

				java.util.Vector moveNodes = map_.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				bool ret_ = false;
				if (moveNodes.Size() == 0)
				{
					ret_ = false;
				}

				for (int m = 0; m < moveNodes.Size(); m++)
				{
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					if (!kairo.unity.util.BitUtil.Check(m2.option, FLG_TRAY_DISH))
					{
						continue;
					}
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					apdat_.hm.SetRouteEnd(map_, this, 1);
					break;
				}
				if (ret_) {
					AddCommandMoveKitAnimePos(2);
					AddCommandChangeSeb(15, 5);
					AddCommandWait(GameUtil.Random(60) + 120);
					AddCommandChangeSeb(0);
				}
			}
			else if (d == 6)
			{//氷水
				Map map_ = apdat_.GetMaps()[map_id];

				java.util.Vector moveNodes = map_.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				bool ret_ = false;
				if (moveNodes.Size() == 0)
				{
					ret_ = false;
				}

				for (int m = 0; m < moveNodes.Size(); m++)
				{
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					if (!kairo.unity.util.BitUtil.Check(m2.option, FLG_TRAY_WATER))
					{
						continue;
					}
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					apdat_.hm.SetRouteEnd(map_, this, 1);
					break;
				}
				if (ret_) {
					AddCommandMoveKitAnimePos(3);
					AddCommandChangeSeb(15, 6);
					AddCommandWait(GameUtil.Random(60) + 120);
					AddCommandChangeSeb(0);
				}
			}
			else if (d == 7)
			{//キッチン受け
				Map map_ = apdat_.GetMaps()[map_id];

				java.util.Vector moveNodes = map_.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
				bool ret_ = false;
				if (moveNodes.Size() == 0)
				{
					ret_ = false;
				}

				for (int m = 0; m < moveNodes.Size(); m++)
				{
					MoveNode m2 = (MoveNode)moveNodes.ElementAt(m);
					if (!kairo.unity.util.BitUtil.Check(m2.option, FLG_TRAY_NOTHING))
					{
						continue;
					}
					ret_ = apdat_.hm.SetRouteStart(map_, this, m2, MoveNode.LINE_MOVE);
					if (!ret_)
					{
						continue;
					}
					apdat_.hm.SetRouteEnd(map_, this, 1);
					break;
				}
				if (ret_)
				{
					AddCommandMoveKitAnimePos(4);
					// This branch uses sprite 16 instead of 15, and sets parameter 4 to 3 and then
					// to 2 before choosing a frame.
					AddCommandChangeSeb(16, 7);
					AddCommandKitAnimeSetParam(4, 3);
					AddCommandKitAnimeSetParam(4, 2);
					// The loop runs exactly once, because roop starts at 1 and counts down to 0.
					for (int roop = 1;roop> 0; roop--) {
						int rand = GameUtil.Random(HFMEM_RATE);
						// Picks a starting frame from the roll: below 60 gives 0, 60 to 89 gives
						// 100, 90 to 94 gives 200, and anything higher gives 300. For example, a
						// roll of 92 sets frame 200.
						if (rand < 60)
						{
							AddCommandSetFrame(0);
						}
						else if (rand < 90)
						{
							AddCommandSetFrame(100);
						}
						else if (rand < 95)
						{
							AddCommandSetFrame(200);
						}
						else
						{
							AddCommandSetFrame(300);
						}

						// Adds four waits of 20, each followed by resetting animation parameter 4
						// to 0.
						for (int roop2 = 0;roop2 < 4; roop2++) {
							AddCommandWait(20);
							AddCommandKitAnimeSetParam(4, 0);
						}
					}
					AddCommandChangeSeb(0);
				}
			}

			AddCommandIdleKitchen(idle_mode);

			return true;
		}

		/// <summary>
		/// Kitchen-study idle routine. It resets study_studyRank to -1 on every call and sets it to
		/// 0, 1 or 2 only in the frying-pan branch, so other outcomes leave it at -1.
		/// </summary>
		public bool Proc_idleKitStudy(int idle_mode)
		{
			data.PlayerData playerData = data.PlayerData.GetInstance();
			playerData.study_studyRank = -1;
			int d;
			int idx = 0;

			idx = GameUtil.Random(IDLE_PARAM_KITSTUDY[idle_mode][IDLE_PARAM_KITSTUDY[idle_mode].Length - 1]);
			for (d = 0; d < IDLE_PARAM_KITSTUDY[idle_mode].Length; d++)
			{
				if (idx < IDLE_PARAM_KITSTUDY[idle_mode][d])
				{
					break;
				}
			}
			// Outcomes 0, 1 and 3 may show speech bubble 17, with chance ef_fukiRate[17] out of
			// EF_FUKIRATE_MAX. Outcome 3 then goes on to the frying-pan branch, which can show
			// another bubble.
			if (d == 0 || d == 1 || d == 3 )
			{
				if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[17])
				{
					data.PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0,17, GameUtil.Random(ef_fukiMessage[17].Length));
				}
			}
			if (d == 0)
			{//行動しない
				//バランスが心配、せき放置有利になりかねない
				AddCommandFlagOff(2);
				// Flag 2 is cleared while turning and waiting, then set again.
				AddCommandChangeDirect(2);
				AddCommandWait(GameUtil.Random(8) + 4);	//１０秒行動しない
				AddCommandFlagOn(2);
			}
			else if (d == 1)
			{//引き返す
				AddCommandFlagOff(2);
				AddCommandChangeDirect(1);
				AddCommandWait(GameUtil.Random(8) + 4);	//１０秒行動しない
				AddCommandFlagOn(2);
			}
			else if (d == 2||d == 3||d == 4)
			{//（店番用）フライパン

				// In this branch the original draw only decides whether it is entered. d is drawn
				// again from the selected clerk's disp_v[3], converted by RateConvert into a
				// threshold d2.
				int f = data.PlayerData.menuDev_selectClerk.disp_v[3];
				int d2 = GameUtil.RateConvert(f,0,HFMEM_RATE,SCR_MANUAL_RESET,20,true);
				int rand_ = GameUtil.Random(HFMEM_RATE);
				// Rolls below d2 give 2, the next 30 values give 3, and the rest give 4. For
				// example, with d2 = 40 a roll of 55 gives 3, so study_studyRank becomes 1.
				if (rand_ < d2)
				{
					d = 2;
				}
				else if (rand_ < d2+30)
				{
					d = 3;
				}
				else
				{
					d = 4;
				}

				// Each new result may show its own bubble (17, 18 or 19). Each uses its own rate
				// and picks a random message from that bubble's list.
				if(d == 2 ){
					if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[17])
					{
						data.PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0,17, GameUtil.Random(ef_fukiMessage[17].Length));
					}
				}
				else if( d == 3 ){
					if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[18])
					{
						data.PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0,18, GameUtil.Random(ef_fukiMessage[18].Length));
					}
				}
				else if( d == 4){
					if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[19])
					{
						data.PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0,19, GameUtil.Random(ef_fukiMessage[19].Length));
					}
				}

				playerData.study_studyRank = d - 2;

				// FLG_KITSTUDY_FLAYPAN stays set for the whole pan animation and is cleared only
				// after the sprite returns to 0.
				AddCommandFlagOn(FLG_KITSTUDY_FLAYPAN);
				AddCommandFlagOff(2);
				AddCommandChangeSeb(17);
				AddCommandFlagOn(2);
				AddCommandWait(GameUtil.Random(22) + 22);	//１０秒行動しない
				AddCommandChangeSeb(0);
				AddCommandFlagOff(FLG_KITSTUDY_FLAYPAN);
			}
			else if (d == 5)
			{//おつかいもどり
				AddCommandChangeSeb(0);

				// Picks one of five fixed x targets.
				int r = GameUtil.Random(5);
				int param;
				if (r == 0) { param = 31000; }
				else if (r == 1) { param = 44000; }
				else if (r == 2) { param = 56000; }
				else if (r == 3) { param = 66000; }
				else { param = 81000; }
				int vx = KITSTUDY_VX;
				// Faces direction 1 and keeps a positive speed when left of the target. Faces 2
				// and negates the speed when right of it. When exactly on the target, neither
				// direction nor speed changes.
				if (pos.x_ < param) {
					AddCommandChangeDirect(1);
				}
				else if (pos.x_ > param) {
					vx *= -1;
					AddCommandChangeDirect(2);
				}
				AddCommandMGMoveX(param, vx);
				// The farthest target (r == 4) always ends facing direction 2, whichever way the
				// move went.
				if (r == 4) {
					AddCommandChangeDirect(2);
				}
				AddCommandFlagOff(2);
			}

			AddCommandIdleKitStudy(idle_mode);
			return true;
		}

		/// <summary>
		/// Sends this Human and its group out of the store. Each member gets bit 2 set in flag_ and
		/// is removed from the map's ps_entrance and ps_regi lists before any movement is added.
		/// </summary>
		public void Proc_return()
		{
			Map map00 = apdat_.GetMaps()[map_id];
			flag_ = kairo.unity.util.BitUtil.On(flag_, 2);

			map00.ps_entrance.RemoveElement(this);
	        
			map00.ps_regi.RemoveElement(this);

			if (group != null)
			{
				for (int roop = 0; roop < group.sub.Length; roop++)
				{
					group.sub[roop].flag_ = kairo.unity.util.BitUtil.On(group.sub[roop].flag_, 2);
					map00.ps_entrance.RemoveElement(group.sub[roop]);
					map00.ps_regi.RemoveElement(group.sub[roop]);
				}
			}
			int wayout = 0;
			// If either current node is already an appear node, the code moves straight to it and
			// leaves, with no route search. p1 is checked before p2.
			if (moveNode_p1.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
			{
				wayout = 1;
			}
			else if (moveNode_p2.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
			{
				wayout = 2;
			}
			if (wayout != 0)
			{
				MoveNode node1 = null;
				if (wayout == 1)
				{
					node1 = moveNode_p1;
				}
				if (wayout == 2)
				{
					node1 = moveNode_p2;
				}
				AddCommandMove(node1.data[MoveNode.INFO_ID]);
				AddCommandStoreOut();
				return;
			}

			// Otherwise it tries every appear node whose ln_older is not 1. Each node whose
			// LINE_RETURN route starts gets a route end and a store-out command. If no route
			// starts, no exit commands are added.
			java.util.Vector vec1 = map00.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, true);
			MoveNode node = null;
			for (int roop = 0; roop < vec1.Size(); roop++)
			{
				node = (MoveNode)vec1.ElementAt(roop);
				if (node.ln_older == 1)
				{
					continue;
				}
				bool re0 = apdat_.hm.SetRouteStart(map00, this, node, MoveNode.LINE_RETURN);
				if (!re0)
				{
					continue;
				}
				apdat_.hm.SetRouteEnd(map00, this);
				AddCommandStoreOut();
			}
		}

		/// <summary>
		/// Like Proc_return, but it always adds an exit for the first appear node whose ln_older is
		/// not 1. The log calls report a null moveNode_p1 or moveNode_p2 before the same property
		/// checks run.
		/// </summary>
		public void Proc_forceReturn()
		{
			Map map00 = apdat_.GetMaps()[map_id];
			flag_ = kairo.unity.util.BitUtil.On(flag_, 2);

			map00.ps_entrance.RemoveElement(this);

			map00.ps_regi.RemoveElement(this);

			if (group != null)
			{
				for (int roop = 0; roop < group.sub.Length; roop++)
				{
					group.sub[roop].flag_ = kairo.unity.util.BitUtil.On(group.sub[roop].flag_, 2);
					map00.ps_entrance.RemoveElement(group.sub[roop]);
					map00.ps_regi.RemoveElement(group.sub[roop]);
				}
			}

			int wayout = 0;
			if (moveNode_p1 == null)
			{
				kairo.unity.util.Log.Info("■Human.java proc_forceReturn() moveNode_p1==null", (System.Exception)null);
			}
			if (moveNode_p2 == null)
			{
				kairo.unity.util.Log.Info("■Human.java proc_forceReturn() moveNode_p2==null", (System.Exception)null);
			}

			if (moveNode_p1.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
			{
				wayout = 1;
			}
			else if (moveNode_p2.data[MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_LINENODE_APPEAR)
			{
				wayout = 2;
			}
			if (wayout != 0)
			{
				MoveNode node1 = null;
				if (wayout == 1)
				{
					node1 = moveNode_p1;
				}
				if (wayout == 2)
				{
					node1 = moveNode_p2;
				}
				AddCommandMove(node1.data[MoveNode.INFO_ID]);
				AddCommandStoreOut();
				return;
			}
			java.util.Vector vec1 = map00.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, true);
			MoveNode node = null;
			for (int roop = 0; roop < vec1.Size(); roop++)
			{
				node = (MoveNode)vec1.ElementAt(roop);
				if (node.ln_older == 1)
				{
					continue;
				}
				bool re0 = apdat_.hm.SetRouteStart(map00, this, node, MoveNode.LINE_RETURN);
				// When no route can be started, the code falls back to a direct move to the node.
				// In both cases it adds the store-out command and stops after this first eligible
				// node.
				if (!re0)
				{
					AddCommandMove(node.data[MoveNode.INFO_ID]);
					AddCommandStoreOut();
				}
				else
				{
					apdat_.hm.SetRouteEnd(map00, this);
					AddCommandStoreOut();
				}
				break;
			}
		}

		/// <summary>
		/// Runs only for a customer (job 0) who has a table and whose state is not 8, 9 or 10. It
		/// forces departure if the table has no furniture set, the current store has flag bit 8 or
		/// 4 set, or every menu_set entry is 99.
		/// </summary>
		public void Proc_chForceReturn()//着席カウント後の退店強制処理
		{
			if (use_tableSetMath == null)
			{
				return;
			}
			if (job != 0) 
			{
				return;
			}
			if (state == 10 || state == 8 || state == 9)
			{
				return;
			}

			bool returnFlg = false;
			if (use_tableSetMath.furniture_set == null)
			{
				returnFlg = true;
			}
			data.PlayerData playerData = data.PlayerData.GetInstance();
			if (!returnFlg && playerData.now_store[map_id] != null)
			{
				if (kairo.unity.util.BitUtil.Check(playerData.now_store[map_id].flag_, 8)
				|| kairo.unity.util.BitUtil.Check(playerData.now_store[map_id].flag_, 4))
				{
					returnFlg = true;
				}
			}

			if (!returnFlg && playerData.now_store[map_id] != null)
			{
				bool flg_ = false;
				// An empty menu_set leaves flg_ false, so it counts as having no menu and also
				// forces departure.
				for (int roop = 0; roop < playerData.now_store[map_id].menu_set.Length; roop++)
				{
					if (playerData.now_store[map_id].menu_set[roop] != 99)
					{
						flg_ = true;
						break;
					}
				}
				if (!flg_)
				{
					returnFlg = true;
				}
			}

			if (returnFlg)
			{
				SetForceReturn();
			}

		}

		/// <summary>
		/// Clears the script and queues a departure. A customer alone, or a group leader, goes to
		/// state 10. The leader's subs go to state 12. A sub called on its own gets no commands.
		/// Staff (job != 0) go to state 17 instead.
		/// </summary>
		public void SetForceReturn()
		{
			if (job == 0)
			{
				if (group != null)
				{
					// Only the leader resets the whole group. Each member rolls for speech bubble
					// 15 separately.
					if (group.leader.id == id)
					{
						seb = 0;
						ClearScript();
						if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[15])
						{
							AddCommandFukidashi(0,15, GameUtil.Random(ef_fukiMessage[15].Length));
						}
						AddCommandChangeSeb(0);
						AddCommandChangeState(10);
						for (int roop = 0; roop < group.sub.Length; roop++)
						{
							group.sub[roop].seb = 0;
							group.sub[roop].ClearScript();
							if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[15])
							{
								group.sub[roop].AddCommandFukidashi(0,15, GameUtil.Random(ef_fukiMessage[15].Length));
							}
							group.sub[roop].AddCommandChangeSeb(0);
							group.sub[roop].AddCommandChangeState(12);
						}
					}
				}
				else
				{
					seb = 0;
					ClearScript();
					if (GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[15])
					{
						AddCommandFukidashi(0,15, GameUtil.Random(ef_fukiMessage[15].Length));
					}
					AddCommandChangeSeb(0);
					AddCommandChangeState(10);
				}
			}
			else
			{
				//ここに職員のリターン処理
				ClearScript();
				AddCommandChangeSeb(0);
				AddCommandChangeState(17);
			}
		}

		/// <summary>
		/// Picks a table for this customer's party and adds the route and sit commands. It returns
		/// false only outside business hours. Otherwise it returns true, and a party with no usable
		/// table is sent to state 10.
		/// </summary>
		public bool Proc_decideSeat()
		{
			// p is the party size, counting the leader plus all group subs. lg below is computed
			// the same way.
			int p = 1;
			if (group != null)
			{
				p += group.sub.Length;
			}
			Map map00 = apdat_.GetMaps()[map_id];
			// The chair side is random unless HUMAN_SIT_CHAIRID forces it. For a lone customer it
			// is drawn at random again, ignoring the override.
			use_chairId = GameUtil.Random(2);			//どの座席につくか
			if (HUMAN_SIT_CHAIRID == 0)
			{
				use_chairId = 0;
			}
			else if (HUMAN_SIT_CHAIRID == 1)
			{
				use_chairId = 1;
			}
			if (group == null)
			{
				use_chairId = GameUtil.Random(2);
			}

			// d picks which side of the table is approached. HUMAN_USE_TABLEDIRECT can force 0 or
			// 1.
			int d = GameUtil.Random(2);			//テーブルに通り抜けて着席
			if (HUMAN_USE_TABLEDIRECT == 0)			//テーブルに通り抜けて着席
			{
				d = 0;
			}
			else if (HUMAN_USE_TABLEDIRECT == 1)			//テーブルに反対から通り抜けて着席
			{
				d = 1;
			}

			if (!apdat_.frmGame_.ChBusinessHour())
			{
				return false;
			}

			java.util.Vector set_nodes;
			MoveNode node;
			SetMath set;


			// Candidate table-entrance nodes depend on the approach side d and on job.
			set_nodes = apdat_.hm.GetToTableNodes(map00, d, job);
			if (set_nodes.Size() == 0)		//座れるところが店内に無い（かつ倉庫が嫌な誰か）
			{
				AddCommandChangeState(10);
				return true;
			}

			int lg = 1;
			if (group != null)
			{
				lg += group.sub.Length;
			}
			

			node = null;
			set = null;
			int i, j;
			// An exchange sort puts the nodes in ascending order of table capacity, so the
			// smallest fitting table is tried first. For example, capacities {4, 2, 6} become {2,
			// 4, 6}.
			for (i = 0; i < set_nodes.Size() - 1; i++)
			{
				for (j = set_nodes.Size() - 1; j > i; j--)
				{
					MoveNode mh1;
					MoveNode mh2;
					SetMath sm1;
					SetMath sm2;
					mh1 = (MoveNode)set_nodes.ElementAt(i);
					mh2 = (MoveNode)set_nodes.ElementAt(j);
					sm1 = mh1.belong_setMath;
					sm2 = mh2.belong_setMath;
					if (sm2.furniture_set.capacity_ < sm1.furniture_set.capacity_)
					{
						set_nodes.SetElementAt(mh2, i);
						set_nodes.SetElementAt(mh1, j);
					}
				}
			}
			bool bl = false;

			for (int roop = 0; roop < set_nodes.Size(); roop++)
			{
				node = (MoveNode)set_nodes.ElementAt(roop);
				set = node.belong_setMath;
				// Skips a table that is not free (state != 0) or whose capacity or minimum user
				// count does not fit p.
				if (set.state != 0)
				{
					continue;
				}
				if (p > set.furniture_set.capacity_)
				{
					continue;
				}
				if (p < set.furniture_set.userNumMin_)
				{
					continue;
				}
				bl = apdat_.hm.SetRouteStart(map00, this, node, MoveNode.LINE_PROCESSION);
				// A failed route start flips the recorded approach side and moves on to the next
				// candidate. The order of candidates is not recomputed.
				if (!bl)
				{
					d = 1 - d;
				}
				else
				{
					// A single-seat table always uses chair 1.
					if (set.furniture_set.capacity_ == 1)
					{
						use_chairId = 1;
					}
					// The order matters: customer state 2 and table state 1 are set before the
					// walk, then the party sits, the table is marked state 2, and the customer
					// moves to the next state.
					AddCommandChangeState(2);
					AddCommandSetMathChageState(set.index, 1);
					apdat_.hm.SetRouteEnd(map00, this);
					AddCommandSitChairGroup(node.data[MoveNode.INFO_ID]);
					Proc_registSitChair(this, node);
					AddCommandSetMathChageState(set.index, 2);
					AddCommandChangeNextState();
					break;
				}
			}
			// bl is true only if the loop broke on a successful route, so set and node here are
			// the chosen table.
			if (bl && set != null)
			{
				use_tableEntranceNode = node;
				use_tableSetMath = set;
				use_tableSetMath.SetUsingCustomer(this);
				use_tableEntranceDirect = d;
				// Bit 32 is set so the seated customer is not treated as collectable, as the
				// existing comment says.
				flag_ = kairo.unity.util.BitUtil.On(flag_, 32);	//ゴミ回収可能になっちゃうので治す
				if (group != null)
				{
					for (int roop = 0; roop < group.sub.Length; roop++)
					{
						group.sub[roop].use_tableEntranceNode = node;
						group.sub[roop].use_tableSetMath = set;
					}
				}
				map00.ps_entrance.RemoveElement(this);
				// Bit 2 is set on the whole party, and each sub's script is replaced with state
				// 12.
				flag_ = kairo.unity.util.BitUtil.On(flag_, 2);	//退店状態にする為
				if (group != null)
				{
					for (int roop = 0; roop < group.sub.Length; roop++)
					{
						map00.ps_entrance.RemoveElement(group.sub[roop]);
						group.sub[roop].flag_ = kairo.unity.util.BitUtil.On(group.sub[roop].flag_, 2);	//退店状態にする為
						group.sub[roop].ClearScript();
						group.sub[roop].AddCommandChangeState(12);
					}
				}
				// Visit counters go up once per party member. For example, a leader with two subs
				// adds 3 to the slot chosen by apdat_.save_.ints[2] and 3 to the total.
				p_data.player_restComeNum[map_id][apdat_.save_.ints[2]]++;
				p_data.player_restComeNumTotal++;
				if (group != null)
				{
					for (int roop = 0; roop < group.sub.Length; roop++)
					{
						p_data.player_restComeNum[map_id][apdat_.save_.ints[2]]++;
						p_data.player_restComeNumTotal++;
					}
				}
				return true;
			}
			else
			{
				// If no table was found and managePlan_id_ is set, event 207 fires, but only for a
				// lone customer.
				if (managePlan_id_ != -1)
				{
					if (lg == 1)
					{
						apdat_.ExecEvent(207, null, null);
					}
				}
				AddCommandChangeState(10);
			}

			return true;
		}
		//店舗または店員を注目状態にさせる（パフォーマンス情報を入手し店舗もしくは職員状態に反映）
		public bool Proc_decidePerformance(SetMath sm)
		{
			//Scriptを破棄する
			//元テーブルに注目したので
			//使用テーブルを教える（人数も一緒に）
			//パフォーマンス表示をする（モーションChなど）
			ClearScript();
			// Table state 8 is set first and state 9 last. The commands in between target the
			// customer currently using sm.
			AddCommandSetMathChageState(sm.index, 8);		//客引き
			int skip = 0;	//default

			if (skip == 0)
			{
				// h is the customer registered on the table. group_older records that party's
				// size, for example 3 for a leader with two subs.
				Human h = sm.GetUsingCustomer();
				int lg = 1;
				if (h.group != null)
				{
					lg += h.group.sub.Length;
				}
				group_older = lg;	//関係ないデータ用

				use_chairId = 0;	//0か1固定(上下)
				use_tableSetMath = sm;
				AddCommandFukidashi(0, 1, 0);
                flag_ = kairo.unity.util.BitUtil.On(flag_, FLG_KYABA);

				// Registers at this Human's own use_tableEntranceNode, not a node taken from sm.
				// Only customers on chair 0, the fixed use_chairId, are then registered with
				// Proc_registSitChair2.
				Proc_registSitChair(this, use_tableEntranceNode);
				if (h.GetChairId() == use_chairId)
				{
					Proc_registSitChair2(h);
				}
				if (h.group != null)
				{
					for (int roop = 0; roop < h.group.sub.Length; roop++)
					{
						Human hf = h.group.sub[roop];
						if (hf.GetChairId() == use_chairId)
						{
							Proc_registSitChair2(hf);
						}
					}
				}
				AddCommandSetMathChageState(sm.index, 9);		//いらっしゃいませー
				// Ends by moving to state 25. The state-9 table change above is added before it.
				AddCommandChangeState(25);
			}
			return true;
		}
	}
}
