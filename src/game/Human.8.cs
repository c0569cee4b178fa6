using UnityEngine;
using bririlin;
using bririlin.unity.util;
using form;
using data;
using main;
using java.util;
using java.lang;

using Random = System.Random;
namespace game{
	public partial class Human {

		/// <summary>
		/// Runs once when a human enters a new state and queues the script commands for that state.
		/// Returns false only when an OBJ_WAIT customer has no table; every other path returns
		/// true, even when it queues nothing.
		/// </summary>
		public bool ProcNextStateInit(){
			Map map = apdat_.GetMaps()[this.map_id];

			if(state == State.OBJGEN_WAIT){
				AddCommandChangeSeb(Human.Seb.WAIT_A);
			}else if(state ==  State.TRUCK_FIRE){
			}else if(state ==  State.TRUCK_NOFIRE){
			}else if(state == State.OBJ_WAIT){
				// With no table there is nothing to wait at, so nothing is queued and the caller
				// gets false.
				if(use_tableSetMath == null){
					return false;
				}
				PlayerData.CustomerGetStoreEva(PlayerData.INDEX_OBJ_WAIT,this);
				AddCommandIdle(Human.Seb.WAIT_A);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						group.sub[j1].AddCommandIdle(Human.Seb.WAIT_A);
					}
				}
			}else if(state == State.GUESTMOVE){
				// The FINE_OBJ flag is cleared at once, not through a queued command, so it is
				// already off before any queued step runs.
				flag_ = BitUtil.Off(flag_,Human.FLG.FINE_OBJ);
				AddCommandIdle(Human.Seb.WAIT_B);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						// Each group member drops only the first ADD_CLIENT command whose OPT is
						// 0. The break stops the scan after one removal, so any later match stays
						// queued.
						for(int j2=0;j2<member_human.script_.Size();j2++){
							int[] com = (int[])member_human.script_.ElementAt(j2);
							if(com[aCmd.KIND] == aCmd.ADD_CLIENT &&
									com[aCmd.OPT] == 0){
								member_human.script_.RemoveElementAt(j2);
								j2--;
								break;
							}
							
						}
						group.sub[j1].flag_ = BitUtil.Off(group.sub[j1].flag_,Human.FLG.FINE_OBJ);
						group.sub[j1].AddCommandIdle(Human.Seb.WAIT_B);
					}
				}
				
			}else if(state == State.OBJ_MOVE){
				// An ordinary customer has no managed plan and picks a dish here. A managed guest
				// skips the menu and opens the order close-up and loading screens instead.
				if(this.managePlan_id_ == GameConst.ERRCODE){
					int now_set = this.DecideMenu();
					// When no menu set can be served, everyone gives up the chair and waits. The
					// leader goes to INIT_STATE, but each member is sent to MOVE_SUBSTORE_IN.
					if(now_set == GameConst.ERRCODE){
						ClearScript();
						AddCommandFlagOff(Human.FLG.DISH_COND);
						this.Proc_registPartChair(this);
						this.AddCommandChangeSeb(Human.Seb.WAIT_A);
						this.AddCommandChangeState(Human.State.INIT_STATE);
						if(group != null){
							for(int j1=0;j1<group.sub.Length;j1++){
								Human member_human = group.sub[j1];
								member_human.ClearScript();
								member_human.AddCommandFlagOff(Human.FLG.DISH_COND);
								member_human.Proc_registPartChair(member_human);
								member_human.AddCommandChangeSeb(Human.Seb.WAIT_A);
								member_human.AddCommandChangeState(Human.State.MOVE_SUBSTORE_IN);
							}
						}
							
						// Returns before the sit commands below are queued, so a customer who
						// cannot order never sits.
						return true;
					}
					// The same menu id and money are added to the leader's and every member's
					// older_menu. The group shares one order.
					int input_money = DecideMenuOlderNum(now_set,this);
					Menu menu = apdat_.menu_[p_data.now_store[this.map_id].menu_set[now_set]];
					((java.util.Vector<object>)older_menu).AddElement( new int[]{menu.id_,input_money});
					if(group!=null){
						for(int j1=0;j1<group.sub.Length;j1++){
							((java.util.Vector<object>)group.sub[j1].older_menu).AddElement( new int[]{menu.id_,input_money});
						}
					}
					
					apdat_.hm.OlderDish(this.map_id,this.use_tableSetMath.index,menu.id_);
					PlayerData.CustomerGetStoreEva(PlayerData.INDEX_OBJ_MOVE,this);
				}else{
					ManagePlan manageplan = apdat_.mplan_[this.managePlan_id_];
					Guest guest = apdat_.guest_[manageplan.taskOpt_obj_];
					SubForm sub = apdat_.ExecEvent(Event.ID.MANAGE_CAFE_ORDER_CLOSEUP,null,null);
					sub.humanCharaIndex_ = guest.id_;
					apdat_.ExecEvent(Event.ID.MANAGE_CAFE_ORDER_UI,guest.name_,null);
					SubForm sub2 = new SubForm(SubForm.MANAGE_LOADING);
					sub2.nowStore_index = this.map_id;
					sub2.human_index = this.id;
					apdat_.Push(sub2);
				}
				
				// The script is cleared after the order is placed, so any idle or route commands
				// still queued are dropped before the sit sequence.
				ClearScript();
				AddCommandFlagOn(Human.FLG.SIT);
				AddCommandBaseSit(this.GetChairId());
				AddCommandIdle(Human.Seb.WAIT_C);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						member_human.ClearScript();
						member_human.AddCommandFlagOn(Human.FLG.SIT);
						member_human.AddCommandBaseSit(member_human.GetChairId());
						member_human.AddCommandIdle(Human.Seb.WAIT_C);
					}
				}
				
			}else if(state == State.OBJ_CAFE){
				AddCommandFlagOff(Human.FLG.SLEEP);
				AddCommandEat(0);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						member_human.AddCommandFlagOff(Human.FLG.SLEEP);
						member_human.AddCommandEat(0);
					}
				}
				

				
			}else if(state == State.OBJ_GONE){
				// The chair is released only after the walk-off animation and a 10-tick wait, so
				// the customer leaves the seat before it is freed.
				ClearScript();
				AddCommandFlagOff(Human.FLG.DISH_COND);
				int chair_id = GetChairId();
				// Chair id 0 uses the WALK_A animation; any other chair id uses WALK_C.
				if(chair_id == 0){
					AddCommandChangeSeb(Human.Seb.WALK_A);
				}else{
					AddCommandChangeSeb(Human.Seb.WALK_C);
				}
				AddCommandWait(10);
				Proc_registPartChair(this);
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						member_human.ClearScript();
						member_human.AddCommandFlagOff(Human.FLG.DISH_COND);
						chair_id = member_human.GetChairId();
						if(chair_id == 0){
							member_human.AddCommandChangeSeb(Human.Seb.WALK_A);
						}else{
							member_human.AddCommandChangeSeb(Human.Seb.WALK_C);
						}
						member_human.AddCommandWait(10);
						member_human.Proc_registPartChair(member_human);
						member_human.AddCommandChangeSeb(Human.Seb.WAIT_A);
					}
				}

				
				
				// Only a customer who got at least one dish is routed to the till. Otherwise the
				// customer goes straight to INIT_STATE and pays nothing.
				if(this.dish_num > 0){
					//レジ
					java.util.Vector posnode = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CUSTOMER,false); 
					
					// If the map has no customer till node, nothing more is queued and the state
					// does not advance.
					if(posnode.Size() > 0){
						MoveNode mn = ((MoveNode)posnode.ElementAt(0));
						
						
						apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);	
						apdat_.hm.SetRouteEnd(map,this);
						this.AddCommandChangeNextState();
					}
				}else{
					
				
					this.AddCommandChangeState(Human.State.INIT_STATE);
				}
			}else if(state == State.OBJ_FINISH){
				//客の評価はこのタイミングで発生
				PlayerData.CustomerGetStoreEva(PlayerData.INDEX_OBJ_FINISH,this);
				// The same output value is used for the floating income effect and for the money
				// credited below, so what is shown matches what is paid.
				int output = this.GetOlderIncome(this);
				//エフェクト表示
				apdat_.AddEffectIncome(this.map_id, this.screen_pos[0],this.screen_pos[1] + AppData.EFF_INCOME_DIS_INIY,output,Talk.EFFECT);
				
				
				
				this.AddCommandChangeDirect(Direct.LEFT_DOWN);
				this.AddCommandWaitStop(4);
				this.AddCommandChangeSeb(Seb.TAKE_A);
				
				
				// The money is credited before the table goes back to SEATING, which frees the
				// table for the next customer.
				AddCommandMoney(output,this.map_id,-1,IncomeDetail.ID_GUEST_MONEY);
				AddCommandRegi(true);
				AddCommandSetMathChageState(this.use_tableSetMath.index,SetMath.SEATING);
				this.AddCommandChangeSeb(Human.Seb.WAIT_A);
				AddCommandWaitStop(4);
				this.AddCommandChangeNextState();
			}
			
			
			
			else if(state == State.WALK_TO_EXIT){
				// These flags are cleared at once for the leader and for every member, and only
				// then does Proc_return run.
				flag_ = BitUtil.Off(flag_,Human.FLG.SIT|Flag.FINE_OBJ|Human.FLG.VISIBLE_STORE_EVA|Human.FLG.VISIBLE_WIFI);
				if(this.group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						group.sub[j1].flag_ = BitUtil.Off(group.sub[j1].flag_,Human.FLG.SIT|Flag.FINE_OBJ|Human.FLG.VISIBLE_STORE_EVA|Human.FLG.VISIBLE_WIFI);
					}
				}
				Proc_return();
			}
			else if(state == State.INIT_STATE){
				// The flags are cleared through a queued command here, unlike WALK_TO_EXIT, which
				// clears them at once.
				AddCommandFlagOff(Human.FLG.SIT|Flag.FINE_OBJ|Human.FLG.VISIBLE_STORE_EVA|Human.FLG.VISIBLE_WIFI);
				
				if(use_tableSetMath != null){
					use_tableSetMath.ClearTable(this.map_id);
				}
				
				// A managed guest who ends up here makes its plan fail. The close message is shown
				// only if that event has not already been run, guest state is set to 0, and the
				// play BGM is restarted.
				if(this.managePlan_id_!=GameConst.ERRCODE){
					SubForm sub = apdat_.ExecEvent(Event.ID.MANAGE_CAFE_CLOSE_POP,null,null);
					//タスクを失敗させる
					ManagePlan mplan = apdat_.mplan_[this.managePlan_id_];
					sub.humanCharaIndex_= mplan.taskOpt_obj_;
					Guest guest = apdat_.guest_[mplan.taskOpt_obj_];
					
					
					
					if(!apdat_.CheckAlreadyEvent(Event.ID.MANAGE_CAFE_CLOSE_NEXT_MESSAGE)){
						apdat_.ExecEvent(Event.ID.MANAGE_CAFE_CLOSE_NEXT_MESSAGE,guest.name_,null);
					}
					
					
					
					PlayerData.GetInstance().ChangeGuestState(0);
					mplan.ChangeState(mplan.nextState_fail_);
					
					apdat_.PlayBgm(AppData.BGM_IND_PLAY);
				}
			

				
				Proc_forceReturn();
			}else if(state == State.MOVE_SUBSTORE_OUT){
				AddCommandMoveSubStoreOut();
			}else if(state == State.MOVE_SUBSTORE_IN){
				AddCommandMoveSubStoreIn();
			}
			
		//
		//	CLERK
			else if(state == State.CLERK_WAIT){
				// A waiting clerk keeps no table targets. Any leftover targets are dropped before
				// the clerk goes idle.
				if(this.clerk_targetSmIndex.Size() > 0){
					this.clerk_targetSmIndex.RemoveAllElements();
				}
				AddCommandIdleClerk(0);
			}else if(state == State.CLERK_GET_CORD_DETA1){
				// sex picks which side of the table to approach (0 or 1). CLERK_ACT_CHAIRID set to
				// 0 or 1 forces that side; any other value leaves it random.
				int sex = GameUtil.Random(2);
				if(CLERK_ACT_CHAIRID == 0){
					sex=0;
				}else if(CLERK_ACT_CHAIRID == 1){
					sex=1;
				}
				// With no target table, the clerk has already been sent to CLERK_WAIT, so this
				// state stops here.
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				this.use_tableSetMath  = sm;
				
				MoveNode[] mnodes = map.GetMoveNodeOnTable(sm,sex,this.job);
				bool isSuccess = false;
				for(int j=0;j<mnodes.Length;j++){
					MoveNode mn = mnodes[j];
					if(mn.edges_to.Size() == 0){
						isSuccess = false;
					}else{
						isSuccess = apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);
					}
					
					if(!isSuccess){
						// When a side's node has no edges or no route to it, the next try uses the
						// other side. The side found to work is saved so later visits face the
						// same way.
						sex=1-sex;
						
						continue;
					}else{
						AddCommandFlagOn(FLG_TRAY_WATER);
						apdat_.hm.SetRouteEnd(map,this);
						if(sex == 0){
							AddCommandChangeDirect(Direct.RIGHT_UP);
						}else if(sex == 1){
							AddCommandChangeDirect(Direct.LEFT_DOWN);
						}
						AddCommandChangeState(State.CLERK_GET_CORD_DETA2);
						this.use_tableEntranceNode = mn;
						this.use_tableEntranceDirect = sex;
						break;
					}
					
				}
				// Only when every candidate node fails does the clerk wait 60 ticks and then run
				// this state again.
				if(isSuccess){
					if(GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[Talk.F_I_DELIVER]){
						
						Proc_registFukidashi(0,Talk.F_I_DELIVER, GameUtil.Random(ef_fukiMessage[Talk.F_I_DELIVER].Length));
					}
				}else{
					AddCommandWait(60);
					AddCommandProcNextStateInit();
				}
			}else if(state == State.CLERK_GET_CORD_DETA2){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				// An order is taken only from a table in the NOTHING state. Any other state means
				// the table was already handled, so the clerk goes back to waiting.
				if(sm.state!=SetMath.NOTHING){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				AddCommandSetMathChageState(sm.index,SetMath.OLDER);
				java.util.Vector humans = apdat_.hm.GetHumans_s(this.map_id);
				
				Human using_customer = null;
				int i;
				// Only the first OBJ_WAIT customer at this table is moved on. Its hall rating
				// comes from the clerk's part-timer hall level.
				for(i=0;i<humans.Size();i++){
					using_customer = (Human)humans.ElementAt(i);
					if(using_customer.state == State.OBJ_WAIT && 
							using_customer.use_tableSetMath.index == sm.index){
						using_customer.ClearScript();
						using_customer.AddCommandChangeNextState();
						ClerkData cldata = apdat_.clerkData_[data_index];
						using_customer.eva_hall = GameUtil.RateConvert(cldata.GetEvaParam()[p_data.LVUP_PARTIMER_HALL],0,Human.HFMEM_RATE,0,Human.KITSTUDY_VX,true);
						using_customer.eva_hall_parsent = cldata.GetEvaParam()[p_data.LVUP_PARTIMER_HALL];

						break;
					}
				}
				
				if(this.use_tableEntranceDirect == 0){
					AddCommandChangeDirect(Direct.RIGHT_UP);
				}else if(this.use_tableEntranceDirect == 1){
					AddCommandChangeDirect(Direct.LEFT_DOWN);
				}

				
				AddCommandFlagOff(FLG_TRAY_WATER);
				AddCommandSetMathChageState(sm.index,SetMath.WAIT_OLDER);
				// The dish commands are spaced by DISH_INTERVAL per person, so countDish ends as
				// group size × DISH_INTERVAL. For example, a leader with 2 members gives 3 ×
				// DISH_INTERVAL, and the clerk waits that long before the decide animation.
				int countDish=0;
				if(using_customer != null){
					int import_seat = using_customer.GetSeatMax();
					// When the table's furniture has the FLG_TRAY_DISH flag, each person takes one
					// seat slot whatever GetSeatMax returns.
					if(BitUtil.Check(sm.furniture_set.flag_,FLG_TRAY_DISH)){
						import_seat = 1;
					}
					
					AddCommandRegistTableOpt(2,-1,using_customer.group_older,using_customer.GetChairId(),import_seat,using_customer.GetSeatIndex(),countDish,settarget);
					countDish += DISH_INTERVAL;
					if(using_customer.group!=null){
						for(int j=0;j<using_customer.group.sub.Length;j++){
							Human member_human = using_customer.group.sub[j];
							import_seat = member_human.GetSeatMax();
							if(BitUtil.Check(sm.furniture_set.flag_,FLG_TRAY_DISH)){
								import_seat = 1;
							}

							
							AddCommandRegistTableOpt(2,-1,member_human.group_older,member_human.GetChairId(),import_seat,member_human.GetSeatIndex(),countDish,settarget);
							countDish += DISH_INTERVAL;
						}
					}
				}

				AddCommandWaitStop(countDish);
				AddCommandChangeSeb(Seb.CLERK_DECIDE);
				AddCommandWait(CLERK_OLDER_WAIT);
				AddCommandWaitStop(WAIT_OLDER_PRI2);
				AddCommandChangeSeb(Seb.LAY);
				AddCommandBow();
				AddCommandChangeSeb(Seb.WAIT_A);
				AddCommandWaitStop(WAIT_OLDER_AFTER2);
				AddCommandClerkAddExp(PlayerData.INDEX_CLERK_GET_CORD);
				AddCommandKitAnimeSetParam(StaffManager.EVENT_INDEX_BISK,1);
				AddCommandKitAnimeSetParam(StaffManager.EVENT_INDEX_TABLE_CLER_2,1);
				AddCommandChangeState(State.CLERK_WAIT);
			}else if(state == State.CLERK_GET_DISH_DETA1){
				// If the map has no dish-pickup node, nothing is queued and the state does not
				// change.
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET,false);
				if(nodes.Size()> 0){
					MoveNode node = (MoveNode)nodes.ElementAt(0);
					bool isSuccess = apdat_.hm.SetRouteStart(map,this,node,MoveNode.LINE_MOVE);
					if(!isSuccess){
						AddCommandWait(60);
						AddCommandProcNextStateInit();
						return true;
					}
					AddCommandFlagOn(FLG_TRAY_NOTHING);
					apdat_.hm.SetRouteEnd(map,this);
					AddCommandChangeDirect(Direct.LEFT_DOWN);
					AddCommandWaitStop(4);
					AddCommandFlagOff(FLG_TRAY_NOTHING);
					AddCommandChangeSeb(Human.Seb.TAKE_A);
					AddCommandRegi(false);
					
					AddCommandChangeSeb(Human.Seb.WAIT_A);
					AddCommandChangeState(State.CLERK_GET_DISH_DETA2);
				}
			}else if(state == State.CLERK_GET_DISH_DETA2){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				// A dish is delivered only while the table is in WAIT_OLDER. Otherwise the order
				// was dropped, so the clerk goes back to waiting.
				if(sm.state!=SetMath.WAIT_OLDER){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				//運ばれたら「置く」という状態に
				for(int j=0;j<clerk_targetSmIndex.Size();j++){
					int nowtarget = ((JInteger)clerk_targetSmIndex.ElementAt(j)).IntValue();
					apdat_.hm.ChageDishState(this.map_id,nowtarget,6);
				}
				
				int sex = GameUtil.Random(2);
				if(CLERK_ACT_CHAIRID == 0){
					sex=0;
				}else if(CLERK_ACT_CHAIRID == 1){
					sex=1;
				}
				MoveNode[] mnodes = map.GetMoveNodeOnTable(sm,sex,this.job);
				bool isSuccess = false;
				for(int j=0;j<mnodes.Length;j++){
					MoveNode mn = mnodes[j];
					
					if(mn.edges_to.Size() == 0){
						isSuccess = false;
					}else{
						isSuccess = apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);
					}
					if(!isSuccess){
						sex=1-sex;
						
						continue;
					}else{
						AddCommandFlagOn(FLG_TRAY_DISH);
						apdat_.hm.SetRouteEnd(map,this);
						if(sex == 0){
							AddCommandChangeDirect(Direct.RIGHT_UP);
						}else if(sex == 1){
							AddCommandChangeDirect(Direct.LEFT_DOWN);
						}
						AddCommandWaitStop(10);
						AddCommandFlagOff(FLG_TRAY_DISH);
						AddCommandChangeState(State.CLERK_GET_DISH_DETA3);
						this.use_tableEntranceNode = mn;
						this.use_tableEntranceDirect = sex;
						break;
					}
					
				}
				if(!isSuccess){
					AddCommandWait(60);
					AddCommandProcNextStateInit();
					
					
				}
			}else if(state == State.CLERK_GET_DISH_DETA3){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				if(sm.state!=SetMath.WAIT_OLDER){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				//お皿あります
				if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[Talk.F_I_NO_DISH]){
					
					Proc_registFukidashi(0,Talk.F_I_NO_DISH, GameUtil.Random(ef_fukiMessage[Talk.F_I_NO_DISH].Length));
				}
				
				// The dish is finished and its table is popped from the front of the target list.
				// That pop decides below whether the clerk carries the next dish or goes back to
				// waiting.
				apdat_.hm.FinishDish(this.map_id,sm.index);
				if(this.clerk_targetSmIndex.Size() > 0){
					this.clerk_targetSmIndex.RemoveElementAt(0);
				}
				java.util.Vector humans = apdat_.hm.GetHumans_s(this.map_id);
				
				
				int countDish=0;
				for(int i=0;i<humans.Size();i++){
					Human human = (Human)humans.ElementAt(i);
					// Only customers in OBJ_MOVE at this table get their dish. Each person's
					// RegistTableOpt is offset by countDish, so the plates land one after another.
					if(human.state == State.OBJ_MOVE &&
							human.use_tableSetMath.index == sm.index){
						human.ClearScript();
						// Half of the till animation's length is waited before and after placing
						// the dish, so the dish appears in the middle of that animation.
						human.AddCommandWait(SEB_H_REGI_ANIME[1]/2);
						human.AddCommandSetMathChageState(human.use_tableSetMath.index,SetMath.WAIT_REGI);
						int import_seat = human.GetSeatMax();
						if(BitUtil.Check(sm.furniture_set.flag_,FLG_TRAY_DISH)){
							import_seat = 1;
						}
						// The dish comes from the leader's most recent order. Members get the same
						// menu id, which matches the shared order made in OBJ_MOVE.
						int[] order = (int[])human.older_menu.LastElement();
						Menu menu = apdat_.menu_[order[0]];
						human.AddCommandRegistTableOpt(Seat.DISHOPT_TABLEOPT_AND_JUMP,menu.id_,
							human.group_older,human.GetChairId(),import_seat,human.GetSeatIndex(),countDish,settarget);
						countDish += DISH_INTERVAL;
						
							human.AddCommandWait(SEB_H_REGI_ANIME[1]/2);
							human.AddCommandFlagOn(Flag.FINE_OBJ);
				

							//取り上げられた皿を見ながら談笑
							if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[Talk.F_O_DISHFORM_DELIVER]){
								
								human.AddCommandFukidashi(0,Talk.F_O_DISHFORM_DELIVER, GameUtil.Random(ef_fukiMessage[Talk.F_O_DISHFORM_DELIVER].Length));
							}
						human.AddCommandChangeNextState();
						
						if(human.group!=null){
							for(int j=0;j<human.group.sub.Length;j++){
								Human member_human = human.group.sub[j];
								
								member_human.ClearScript();
								member_human.AddCommandWait(SEB_H_REGI_ANIME[1]/2);
								import_seat = member_human.GetSeatMax();
								if(BitUtil.Check(sm.furniture_set.flag_,FLG_TRAY_DISH)){
									import_seat = 1;
								}
								member_human.AddCommandRegistTableOpt(Seat.DISHOPT_TABLEOPT_AND_JUMP,menu.id_,
									member_human.group_older,member_human.GetChairId(),import_seat,member_human.GetSeatIndex(),countDish,settarget);
								countDish += DISH_INTERVAL;
								
								member_human.AddCommandWait(SEB_H_REGI_ANIME[1]/2);
								member_human.AddCommandFlagOn(Flag.FINE_OBJ);
								
								//取り上げられた皿を見ながら談笑
								if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[Talk.F_O_DISHFORM_DELIVER]){
									
									member_human.AddCommandFukidashi(0,Talk.F_O_DISHFORM_DELIVER, GameUtil.Random(ef_fukiMessage[Talk.F_O_DISHFORM_DELIVER].Length));
								}
							}

						}
					}
				}
					AddCommandChangeSeb(Human.Seb.TAKE_A);
				
				AddCommandRegi(false);
				
				if(this.use_tableEntranceDirect == 0){
					AddCommandChangeDirect(Direct.RIGHT_UP);
				}else if(this.use_tableEntranceDirect == 1){
					AddCommandChangeDirect(Direct.LEFT_DOWN);
				}

				// The clerk waits for all the staggered plates, plus WAIT_CAFINI_PRI, before
				// bowing.
				AddCommandWaitStop(countDish+WAIT_CAFINI_PRI);
				AddCommandChangeSeb(Seb.LAY);
				AddCommandBow();
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				AddCommandWaitStop(WAIT_CAFINI_AFTER);
				AddCommandClerkAddExp(PlayerData.INDEX_CLERK_CAFE2);
				
					// This check runs while the commands are being queued, so it uses the target
					// list as it stands after the pop above.
					if(this.clerk_targetSmIndex.Size() > 0){
						AddCommandChangeSeb(Human.Seb.WAIT_A);
						AddCommandChangeState(State.CLERK_GET_DISH_DETA2);
					}else{
						AddCommandChangeState(State.CLERK_WAIT);
					}
				
					
			}else if(state == State.CLERK_FB_DETA){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				if(sm.state!=SetMath.STAND_HUMAN){
AddCommandChangeState(State.CLERK_WAIT);
return true;
				}
				Human besideHuman = sm.GetUsingCustomer();
				// The performer goes to the side the customer used to reach the table and tries
				// the other side if that fails. The loop makes at most two attempts.
				int sex = besideHuman.use_tableEntranceDirect;
				bool isSuccess=false;
				for(int j=0;j<2;j++){
					MoveNode mn = besideHuman.use_tableSetMath.toTable_node[sex];
					if(mn.edges_to.Size() == 0){
						continue;
					}
					isSuccess = apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);
					
					if(isSuccess){
						apdat_.hm.SetRouteEnd(map,this);
						if(sex == 0){
							AddCommandChangeDirect(Direct.RIGHT_UP);
						}else if(sex == 1){
							AddCommandChangeDirect(Direct.LEFT_DOWN);
						}
						AddCommandSetMathChageState(settarget,SetMath.CAFE_PERFORM);
						AddCommandChangeState(State.CLERK_VOM_DETA1);
						this.use_tableEntranceNode = mn;
						this.use_tableEntranceDirect = sex;
						break;
					}
					sex=1-sex;
					
				}
				// If neither side can be reached, the clerk clears its script and goes back to
				// waiting, and the customer at the table is sent home.
				if(!isSuccess){
					ClearScript();
					AddCommandChangeState(State.CLERK_WAIT);
					sm.Proc_customerReturn();
					return true;
				}
			}else if(state == State.CLERK_VOM_DETA1){
							if(ChClerkTargetSmIndexSize()){
				return true;
}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				if(sm.state!=SetMath.CAFE_PERFORM){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				Proc_decidePerformance(sm);
			}else if(state == State.CLERK_VOM_DETA2){
				
				
			
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				if(sm.state!=SetMath.CAFE_PERFORM_BACK){
					AddCommandChangeState(State.CLERK_WAIT);
					return true;
				}
				AddCommandWait(100);
				AddCommandSetMathChageState(sm.index,SetMath.CAFE_PERFORM_END);
				Proc_registPartChair(this);
				
				
			
				
				AddCommandClerkAddExp(PlayerData.INDEX_CLERK_VOM2);
				
				
				
				AddCommandChangeState(State.CLERK_WAIT);
				
			}else if(state == State.CLERK_TO_REGI){
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CLERK,false);
				
				
				// This takes the first clerk till node without checking the list size, so the map
				// must have one.
				MoveNode mn = (MoveNode)nodes.ElementAt(0);
				
				ClearScript();
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);
				apdat_.hm.SetRouteEnd(map,this);
				AddCommandChangeDirect(Direct.RIGHT_UP);
				AddCommandChangeState(State.CLERK_TO_REGI2);
				
			}else if(state == State.CLERK_TO_REGI2){
				
				AddCommandWaitStop(30);
				AddCommandChangeState(State.CLERK_WAIT);
			}else if(state == State.CLERK_FINISH_CALC){
				if(map_id==apdat_.GetNowStoreIndex()){
					apdat_.PlaySe(Se.C_PAY_START);
				}
				AddCommandEffect(Human.Effect.NUM,map_id,12,PlayerData.EFF_MONEY_TIME
				,screen_pos[0]+28,screen_pos[1]-13);
				AddCommandWait(7);
				AddCommandChangeSeb(Human.Seb.TAKE_A);
				AddCommandRegi(false);
				AddCommandChangeSeb(Human.Seb.LAY);
				AddCommandBow();
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				AddCommandClerkAddExp(PlayerData.INDEX_CLERK_CAFE);
				AddCommandChangeState(State.CLERK_TO_REGI2);
			}else if(state == State.CLERK_MOVE_KITCHEN_STAY){
				
				if(this.clerk_targetSmIndex.Size() > 0){
					this.clerk_targetSmIndex.RemoveAllElements();
				}
				if(job_info == JOBINFO_KITCHENCOOK){
					AddCommandIdleKitchen(0);
				}else if(job_info == JOBINFO_KITCHENHELPER){
					AddCommandIdleKitchen(1);
				}
			}else if(state == State.CLERK_CALL_TO_KITCHEN1_DETA1){
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN,false);
				
				MoveNode node_sink = null;
				MoveNode node_use = null;
				// A kitchen node with DETAIL_0_DIRECT set is used as the sink and one with
				// DETAIL_1_DIRECT as the work spot. If several match, the last one wins. Both are
				// used without a null check.
				for(int j=0;j<nodes.Size();j++){
					MoveNode mn = (MoveNode)nodes.ElementAt(j);
					if(BitUtil.Check(mn.option,StaffManager.DETAIL_0_DIRECT) ){
						node_sink = mn;
					}else if(BitUtil.Check(mn.option,StaffManager.DETAIL_1_DIRECT) ){
						node_use = mn;
					}
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				ClearScript();
				AddCommandWait(3);
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				apdat_.hm.SetRouteStart(map,this,node_sink,MoveNode.LINE_MOVE);
				apdat_.hm.SetRouteEnd(map,this);
				AddCommandChangeDirect(Direct.RIGHT_DOWN);
				AddCommandChangeSeb(Human.Seb.TAKE_A);
				AddCommandRegi(false);
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				AddCommandChangeDishState(settarget,SetMath.KIT_SETTED_BOARD);
				AddCommandMoveSearch(node_use.data[MoveNode.INFO_ID],MoveNode.LINE_MOVE);
				AddCommandChangeDirect(Direct.RIGHT_UP);
				AddCommandChangeSeb(Human.Seb.TAKE_A);
				AddCommandRegi(false);
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[Talk.F_KIT_PREPARE]){
					
					AddCommandFukidashi(0,Talk.F_KIT_PREPARE, GameUtil.Random(ef_fukiMessage[Talk.F_KIT_PREPARE].Length));
				}
				AddCommandClerkAddExp(PlayerData.INDEX_CLERK_KITCHEN1);
				// The target list is checked again after the prep commands are queued, so the
				// final dish-state change happens only while a target still exists.
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				AddCommandChangeDishState(settarget,SetMath.KIT_MIT_COOK_KIT);
				AddCommandChangeState(State.CLERK_MOVE_KITCHEN_STAY);
			}else if(state == State.CLERK_CALL_TO_KITCHEN2_DETA1){
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN,false);
				
				MoveNode pantri_node = null;
				for(int j=0;j<nodes.Size();j++){
					MoveNode mn = (MoveNode)nodes.ElementAt(j);
					// The last kitchen node with FLG_FIRE set is used as the cooking spot.
					if(BitUtil.Check(mn.option,FLG_FIRE) ){
						pantri_node = mn;
					}
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				ClearScript();
				AddCommandWait(3);
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				apdat_.hm.SetRouteStart(map,this,pantri_node,MoveNode.LINE_MOVE);
				apdat_.hm.SetRouteEnd(map,this);
				AddCommandMoveKitAnimePos(StaffManager.EVENT_INDEX_FRI_1);
				if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[Talk.F_KIT_FIRE]){
					
					AddCommandFukidashi(0,Talk.F_KIT_FIRE, GameUtil.Random(ef_fukiMessage[Talk.F_KIT_FIRE].Length));
}
				AddCommandKitAnimeSetParam(StaffManager.EVENT_INDEX_TABLE_CLER_2,-1);
				AddCommandChangeDirect(Direct.LEFT_UP);
				AddCommandChangeSeb(Human.Seb.TAKE_A);
				AddCommandWait(10);
				AddCommandChangeDishState(settarget,SetMath.KIT_COOKING);
				AddCommandEffect(Human.Effect.KIRAKIRA,map_id,5,PlayerData.EFF_KIRAKIRA_TIME);
				AddCommandWait(50);
				AddCommandRegi(false);
				AddCommandChangeSeb(Human.Seb.WAIT_A);
				// The target list is checked again before the dish is marked finished. If it
				// emptied, the clerk has already been sent to CLERK_WAIT.
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				
				AddCommandChangeDishState(settarget,SetMath.KIT_MIT_FINISH_KIT);
				AddCommandChangeState(State.CLERK_MOVE_KITCHEN_STAY);
			}
			return true;
		}
		/// <summary>
		/// Returns true, and has already queued CLERK_WAIT, when this clerk has no target table.
		/// Callers must then stop. Every call also adds to ch_cnt.
		/// </summary>
		public bool ChClerkTargetSmIndexSize(){
			ch_cnt++;
			if(this.clerk_targetSmIndex.Size() == 0){
				AddCommandChangeState(State.CLERK_WAIT);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Picks a random side and then, for each reachable table node, queues a route, a 30–59
		/// tick wait and a decision command. It does not stop at the first success, so several
		/// routes can be queued.
		/// </summary>
		public bool Proc_decideClerkAct(){
			Map map = apdat_.GetMaps()[map_id];
			
			Vector sm_indeces = apdat_.hm.GetToTableNodes(map,GameUtil.Random(2),this.job);
			for(int j=0;j<sm_indeces.Size();j++){
				MoveNode node = (MoveNode)sm_indeces.ElementAt(j);
				bool isSuccess = apdat_.hm.SetRouteStart(map,this,node,MoveNode.LINE_MOVE);
				
				if(!isSuccess){
					continue;
				}else{
					apdat_.hm.SetRouteEnd(map,this);
					AddCommandWait(GameUtil.Random(30)+30);
					AddCommandDecideClerkAct();
					
					
					
				}
			}
			return true;
		}
		/// <summary>
		/// Picks a diagonal facing from the move delta. A purely horizontal or vertical move only
		/// flips the half that changed and keeps the other. For example, moving with delX 0 and
		/// delY &gt; 0 while facing RIGHT_UP gives RIGHT_DOWN.
		/// </summary>
		private void SetDirect(Human human,int[] to,int[] from){
            int delX = to[0] - from[0];
            int delY = to[1] - from[1];
            if(delX != 0 && delY != 0){
                if(delX >   0 && delY >   0){
                    human.direct = Direct.RIGHT_DOWN;
                }else if(delX > 0 && delY < 0){
                    human.direct = Direct.RIGHT_UP;
                }else if(delX < 0 && delY < 0){
                    human.direct = Direct.LEFT_UP;
                }else if(delX < 0 && delY > 0){
                    human.direct = Direct.LEFT_DOWN;
                }
            }else{
                if(delX == 0){
                    if(delY > 0){
                        if(human.direct == Direct.RIGHT_UP){
                            human.direct = Direct.RIGHT_DOWN;
                        }
                        if(human.direct == Direct.LEFT_UP){
                            human.direct = Direct.LEFT_DOWN;
                        }
                    }else if(delY < 0){
                        if(human.direct== Direct.RIGHT_DOWN){
                            human.direct = Direct.RIGHT_UP;
                        }
                        if(human.direct== Direct.LEFT_DOWN){
                            human.direct = Direct.LEFT_UP;
                        }
                    }
                }
                if(delY == 0){
                    if(delX > 0){
                        if(human.direct == Direct.LEFT_DOWN){
                            human.direct = Direct.RIGHT_DOWN;
                        }
                        if(human.direct== Direct.LEFT_UP){
                            human.direct = Direct.RIGHT_UP;
                        }
                    }else if(delX < 0){
                        if(human.direct == Direct.RIGHT_DOWN){
                            human.direct = Direct.LEFT_DOWN;
                        }
                        if(human.direct== Direct.RIGHT_UP){
                            human.direct = Direct.LEFT_UP;
                        }
                    }
                }
            }
	
			
		}
		public int GetSeb(){
			return seb;
		}
		public void SetSeb(int seb){
			this.seb =seb;
		}
	
		/// <summary>
		/// Records the rating a customer gives from one source (root) and recomputes the guest
		/// rating. The pop-up, showing the old and new values, appears only for a managed guest.
		/// </summary>
		public void AddStoreEva(int point,int root,int parsent){

	        
					int now = storeEva_guest;
					temp_getStoreEva[root] = point;
	temp_getStoreEvaParsent[root] = parsent;
					SetStoreEvaGuest();
			
			if(managePlan_id_ != GameConst.ERRCODE){
				apdat_.AddEffectStoreEvaFukidashi(map_id,PlayerData.EFF_STOREEVA_WAIT,id,now,storeEva_guest);
			}
		}
		
	}
}
