/*
 * Turns a human's current state into a queue of script commands that run later, for customers
 * (seating, ordering, eating, paying, leaving) and for clerks and kitchen staff (taking orders,
 * carrying dishes, performances, the till, the kitchen). ProcNextStateInit branches on state, and
 * most branches add commands to script_ that end in a queued state change, so the next state's
 * setup happens only when that command runs. A customer's branch usually queues matching commands
 * for each member in group.sub as well. Most clerk branches read the first entry of
 * clerk_targetSmIndex as a table index, after ChClerkTargetSmIndexSize confirms the list is not
 * empty. SetDirect maps a move delta to a facing, and AddStoreEva records one rating part and
 * refreshes the guest's store rating.
 */
using kairo.unity.util;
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
		/// Returns false only when an OLDER_YET customer has no table; every other path returns
		/// true, even when it queues nothing.
		/// </summary>
		public bool ProcNextStateInit(){
			// The map is looked up once for every state, but only the till, clerk and kitchen
			// branches use it for move nodes and tables.
			Map map = apdat_.GetMaps()[this.map_id];

			// The branches are exclusive. A state with no branch falls through to the final return
			// true with nothing queued, as ENTRANCE and MOVE_SEAT do here, while START queues only
			// the walking animation.
			if(state == STATE_REST_START){
				AddCommandChangeSeb(SEB_H_WALK);
			}else if(state ==  STATE_REST_ENTRANCE){
			}else if(state ==  STATE_REST_MOVE_SEAT){
			}else if(state == STATE_REST_OLDER_YET){
				if(use_tableSetMath == null){
					return false;
				}
				// The sitting rating is recorded now, not through a queued command, so it counts
				// even if the script is later cleared.
				PlayerData.CustomerGetStoreEva(PlayerData.GETEVA_TYPE_SIT,this);
				// The leader and each member idle with IDLE_YETOLDER until a clerk takes the
				// order; the OLDER branch below removes one such idle from each member's script.
				AddCommandIdle(IDLE_YETOLDER);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						group.sub[j1].AddCommandIdle(IDLE_YETOLDER);
					}
				}
			}else if(state == STATE_REST_OLDER){
				// The FLG_EATING flag is cleared at once, not through a queued command, so it is
				// already off before any queued step runs.
				flag_ = BitUtil.Off(flag_,FLG_EATING);
				AddCommandIdle(IDLE_OLDER);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						// Each group member drops only the first SCR_IDLE command whose mode is
						// IDLE_YETOLDER. The break stops the scan after one removal, so any later match stays
						// queued.
						for(int j2=0;j2<member_human.script_.Size();j2++){
							// A script entry is an int array whose element 0 is the command code
							// and element 1 its first argument, which is how an SCR_IDLE entry's
							// mode is read here.
							int[] com = (int[])member_human.script_.ElementAt(j2);
							if(com[0] == SCR_IDLE &&
									com[1] == IDLE_YETOLDER){
								member_human.script_.RemoveElementAt(j2);
								j2--;
								break;
							}
							
						}
						// Members get the same immediate FLG_EATING clear and IDLE_OLDER idle as
						// the leader, after their stale IDLE_YETOLDER entry is gone.
						group.sub[j1].flag_ = BitUtil.Off(group.sub[j1].flag_,FLG_EATING);
						group.sub[j1].AddCommandIdle(IDLE_OLDER);
					}
				}
				
			}else if(state == STATE_REST_WAITCOOK){
				// A managePlan_id_ of -1 means the menu is chosen here by DecideMenu; any other
				// value ties this customer to a ManagePlan whose guest picks the menu through a
				// sub form.
				if(this.managePlan_id_ == -1){
					// DecideMenu gives an index into the current store's menu_set, or -1 when
					// nothing can be served.
					int now_set = this.DecideMenu();
					// When no menu set can be served, everyone gives up the chair and waits. The
					// leader goes to FORCERETURN, but each member is sent to SUB_WALK_STOREIN.
					if(now_set == -1){
						// ClearScript drops every pending command first, so the give-up sequence
						// is the next thing each of them runs.
						ClearScript();
						AddCommandFlagOff(FLG_EATING|FLG_MENUOPEN|FLG_WATER);
						this.Proc_registPartChair(this);
						this.AddCommandChangeSeb(SEB_H_WALK);
						this.AddCommandChangeState(STATE_REST_FORCERETURN);
						if(group != null){
							for(int j1=0;j1<group.sub.Length;j1++){
								Human member_human = group.sub[j1];
								member_human.ClearScript();
								member_human.AddCommandFlagOff(FLG_EATING|FLG_MENUOPEN|FLG_WATER);
								member_human.Proc_registPartChair(member_human);
								member_human.AddCommandChangeSeb(SEB_H_WALK);
								member_human.AddCommandChangeState(STATE_REST_SUB_WALK_STOREIN);
							}
						}
							
						// Returning here skips the ordering and the water, sit and idle sequence
						// that the normal path queues below.
						return true;
					}
					// now_set is mapped twice: through the store's menu_set to a menu index, then
					// into apdat_.menu_. The pair of menu id and input_money is appended to
					// older_menu.
					int input_money = DecideMenuOlderNum(now_set,this);
					Menu menu = apdat_.menu_[p_data.now_store[this.map_id].menu_set[now_set]];
					((java.util.Vector<object>)older_menu).AddElement( new int[]{menu.id_,input_money});
					// Each member gets the same pair, so the last entry of every group member's
					// older_menu names the same menu, which DISH_CARRY_FINISH relies on.
					if(group!=null){
						for(int j1=0;j1<group.sub.Length;j1++){
							((java.util.Vector<object>)group.sub[j1].older_menu).AddElement( new int[]{menu.id_,input_money});
						}
					}
					
					// The order is reported for this customer's table index; this reads
					// use_tableSetMath without a null check.
					apdat_.hm.OlderDish(this.map_id,this.use_tableSetMath.index,menu.id_);
					PlayerData.CustomerGetStoreEva(PlayerData.GETEVA_TYPE_OLDER,this);
				}else{
					ManagePlan manageplan = apdat_.mplan_[this.managePlan_id_];
					Guest guest = apdat_.guest_[manageplan.taskOpt_obj_];
					// The sub form returned by the event gets the guest's id as its character
					// index before the second event runs with the guest's name.
					SubForm sub = apdat_.ExecEvent(64,null,null);
					sub.humanCharaIndex_ = guest.id_;
					apdat_.ExecEvent(65,guest.name_,null);
					// The menu-select form carries the store index and this human's id, so the
					// choice for this customer is made through the form, not by DecideMenu.
					SubForm sub2 = new SubForm(SubForm.TYPE_GUESTOLDER_MENUSELECT);
					sub2.nowStore_index = this.map_id;
					sub2.human_index = this.id;
					apdat_.Push(sub2);
				}
				
				// Both ordering paths end the same way: the script is cleared, then water flag on,
				// sit on the customer's own chair, and idle until the dish comes. Each member sits
				// on its own chair id.
				ClearScript();
				AddCommandFlagOn(FLG_WATER);
				AddCommandBaseSit(this.GetChairId());
				AddCommandIdle(IDLE_YETDISH);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						member_human.ClearScript();
						member_human.AddCommandFlagOn(FLG_WATER);
						member_human.AddCommandBaseSit(member_human.GetChairId());
						member_human.AddCommandIdle(IDLE_YETDISH);
					}
				}
				
			}else if(state == STATE_REST_EATING){
				// Eating is queued after whatever is already in the script, since this branch does
				// not clear it.
				AddCommandFlagOff(FLG_MENUOPEN);
				AddCommandEat(0);
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						member_human.AddCommandFlagOff(FLG_MENUOPEN);
						member_human.AddCommandEat(0);
					}
				}
				

				
			}else if(state == STATE_REST_MOVE_REGI){
				// Leaving the table starts from an empty script; the flags go off through a queued
				// command, unlike OLDER and RETURN, which clear them at once.
				ClearScript();
				AddCommandFlagOff(FLG_EATING|FLG_MENUOPEN|FLG_WATER);
				int chair_id = GetChairId();
				// Chair id 0 uses the front sitting pose; any other chair id uses the back one.
				if(chair_id == 0){
					AddCommandChangeSeb(SEB_H_SIT_WAIT1_FRONT);
				}else{
					AddCommandChangeSeb(SEB_H_SIT_WAIT1_BACK);
				}
				// After a 10-tick wait in the seated pose, Proc_registPartChair is called directly
				// for the chair, then walking is queued.
				AddCommandWait(10);
				Proc_registPartChair(this);
				AddCommandChangeSeb(SEB_H_WALK);
				
				// Members repeat the same stand-up sequence, each with its own chair's pose;
				// chair_id is reused for each member.
				if(group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						Human member_human = group.sub[j1];
						member_human.ClearScript();
						member_human.AddCommandFlagOff(FLG_EATING|FLG_MENUOPEN|FLG_WATER);
						chair_id = member_human.GetChairId();
						if(chair_id == 0){
							member_human.AddCommandChangeSeb(SEB_H_SIT_WAIT1_FRONT);
						}else{
							member_human.AddCommandChangeSeb(SEB_H_SIT_WAIT1_BACK);
						}
						member_human.AddCommandWait(10);
						member_human.Proc_registPartChair(member_human);
						member_human.AddCommandChangeSeb(SEB_H_WALK);
					}
				}

				
				
				// Only a customer who got at least one dish is routed to the till. Otherwise the
				// customer goes straight to FORCERETURN and pays nothing.
				if(this.dish_num > 0){
					//レジ
					java.util.Vector posnode = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CUSTOMER,false); 
					
					// When the map has no customer till node, this branch queues no route and no
					// state change.
					if(posnode.Size() > 0){
						MoveNode mn = ((MoveNode)posnode.ElementAt(0));
						
						
						// The route runs to the first till node only; SetRouteEnd closes it, and
						// the queued next-state change fires on arrival, which brings the customer
						// to REGI.
						apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);	
						apdat_.hm.SetRouteEnd(map,this);
						this.AddCommandChangeNextState();
					}
				}else{
					
				
					this.AddCommandChangeState(STATE_REST_FORCERETURN);
				}
			}else if(state == STATE_REST_REGI){
				//客の評価はこのタイミングで発生
				PlayerData.CustomerGetStoreEva(PlayerData.GETEVA_TYPE_REGI,this);
				// The income is worked out now and shown at once as an effect raised by
				// EFF_INCOME_DIS_INIY above the customer's screen position, before the payment
				// commands run.
				int output = this.GetOlderIncome(this);
				//エフェクト表示
				apdat_.AddEffectIncome(this.map_id, this.screen_pos[0],this.screen_pos[1] + AppData.EFF_INCOME_DIS_INIY,output,0);
				
				
				
				// The customer faces direction 0 and waits 4 ticks before the till animation
				// starts.
				this.AddCommandChangeDirect(0);
				this.AddCommandWaitStop(4);
				this.AddCommandChangeSeb(SEB_H_REGI);
				
				
				// The money is credited before the table goes back to STATE_FREE, which frees the
				// table for the next customer.
				AddCommandMoney(output,this.map_id,-1,0);
				// The till command runs between the money credit and the table reset, so the
				// animation plays before the table frees.
				AddCommandRegi(true);
				AddCommandSetMathChageState(this.use_tableSetMath.index,SetMath.STATE_FREE);
				// After walking is set and a 4-tick wait, the queued next-state change moves the
				// customer on from the till.
				this.AddCommandChangeSeb(SEB_H_WALK);
				AddCommandWaitStop(4);
				this.AddCommandChangeNextState();
			}
			
			
			
			else if(state == STATE_REST_RETURN){
				// RETURN clears the four flags on the leader and every member immediately, before
				// Proc_return queues the walk out.
				flag_ = BitUtil.Off(flag_,FLG_WATER|FLG_EATING|FLG_MENUOPEN|FLG_FIRE);
				if(this.group!=null){
					for(int j1=0;j1<group.sub.Length;j1++){
						group.sub[j1].flag_ = BitUtil.Off(group.sub[j1].flag_,FLG_WATER|FLG_EATING|FLG_MENUOPEN|FLG_FIRE);
					}
				}
				Proc_return();
			}
			else if(state == STATE_REST_FORCERETURN){
				// The flags are cleared through a queued command here, unlike RETURN, which
				// clears them at once.
				AddCommandFlagOff(FLG_WATER|FLG_EATING|FLG_MENUOPEN|FLG_FIRE);
				
				// The table is cleared only when the customer had one, since a customer can be
				// forced out before being seated.
				if(use_tableSetMath != null){
					use_tableSetMath.ClearTable(this.map_id);
				}
				
				// For a plan-linked guest, leaving by force fails the plan: the sub form gets the
				// task object as its character index, guest state goes to 0, the plan moves to
				// nextState_fail_, and the main BGM plays.
				if(this.managePlan_id_!=-1){
					SubForm sub = apdat_.ExecEvent(67,null,null);
					//タスクを失敗させる
					ManagePlan mplan = apdat_.mplan_[this.managePlan_id_];
					sub.humanCharaIndex_= mplan.taskOpt_obj_;
					Guest guest = apdat_.guest_[mplan.taskOpt_obj_];
					
					
					
					// Event 184 runs only if it has not already run, so the guest's name is shown
					// with it once at most.
					if(!apdat_.CheckAlreadyEvent(184)){
						apdat_.ExecEvent(184,guest.name_,null);
					}
					
					
					
					PlayerData.GetInstance().ChangeGuestState(0);
					mplan.ChangeState(mplan.nextState_fail_);
					
					apdat_.PlayBgm(AppData.RESSOUND_SND_BGM_MAIN1);
				}
			

				
				// Proc_forceReturn runs after the table and plan are handled, so it sees the
				// cleared table.
				Proc_forceReturn();
			}else if(state == STATE_REST_SUB_WALK_STOREOUT){
				// The two SUB_WALK states only queue the matching group-member walk, out of or
				// into the store.
				AddCommandMoveSubStoreOut();
			}else if(state == STATE_REST_SUB_WALK_STOREIN){
				AddCommandMoveSubStoreIn();
			}
			
		//
		//	CLERK
			else if(state == STATE_REST_C_IDLE){
				// Entering idle empties the target list, so a clerk never starts idling with a
				// stale table.
				if(this.clerk_targetSmIndex.Size() > 0){
					this.clerk_targetSmIndex.RemoveAllElements();
				}
				AddCommandIdleClerk(IDLE_CLERK_CUSTOMER);
			}else if(state == STATE_REST_C_GET_OLDER){
				// The side is 0 or 1 at random unless CLERK_ACT_CHAIRID fixes it; for example
				// CLERK_ACT_CHAIRID 1 gives side 1 whatever Random returns.
				int sex = GameUtil.Random(2);
				if(CLERK_ACT_CHAIRID == 0){
					sex=0;
				}else if(CLERK_ACT_CHAIRID == 1){
					sex=1;
				}
				// With no target table, the clerk has already been sent to C_IDLE, so this
				// state stops here.
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				// The first target entry is a boxed JInteger holding the table index into
				// map.setmath_node.
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				// The table is stored as the clerk's table before any route is found, so it stays
				// set even when every node fails below.
				this.use_tableSetMath  = sm;
				
				MoveNode[] mnodes = map.GetMoveNodeOnTable(sm,sex,this.job);
				bool isSuccess = false;
				for(int j=0;j<mnodes.Length;j++){
					MoveNode mn = mnodes[j];
					// A node with no outgoing edges counts as a failure without trying a route.
					if(mn.edges_to.Size() == 0){
						isSuccess = false;
					}else{
						isSuccess = apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);
					}
					
					if(!isSuccess){
						// Every failure flips the side for the next node; starting at 0, a failed
						// first node makes the second try side 1.
						sex=1-sex;
						
						continue;
					}else{
						AddCommandFlagOn(FLG_TRAY_WATER);
						apdat_.hm.SetRouteEnd(map,this);
						// Side 0 faces direction 2 and side 1 faces direction 0 on arrival; the
						// same mapping is used in every clerk table branch.
						if(sex == 0){
							AddCommandChangeDirect(2);
						}else if(sex == 1){
							AddCommandChangeDirect(0);
						}
						AddCommandChangeState(STATE_REST_C_OLDER);
						// The node and side are kept so C_OLDER and DISH_CARRY_FINISH can face the
						// table the same way later.
						this.use_tableEntranceNode = mn;
						this.use_tableEntranceDirect = sex;
						break;
					}
					
				}
				if(isSuccess){
					// A bubble shows when Random(EF_FUKIRATE_MAX) falls below this kind's rate,
					// and its message index is random within that kind's list.
					if(GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[HFMEM_HALL_GOOLDER]){
						
						Proc_registFukidashi(0,HFMEM_HALL_GOOLDER, GameUtil.Random(ef_fukiMessage[HFMEM_HALL_GOOLDER].Length));
					}
				}else{
					// When no node gives a route, the clerk waits 60 ticks and this method runs
					// again for the same state, retrying the whole search.
					AddCommandWait(60);
					AddCommandProcNextStateInit();
				}
			}else if(state == STATE_REST_C_OLDER){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				// An order is taken only from a table in the STATE_OLDER_YET state. Any other state means
				// the table was already handled, so the clerk goes back to waiting.
				if(sm.state!=SetMath.STATE_OLDER_YET){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				// The table goes to STATE_OLDER through a queued command, and later to
				// STATE_WAIT_DISH, so both changes happen in script order.
				AddCommandSetMathChageState(sm.index,SetMath.STATE_OLDER);
				java.util.Vector humans = apdat_.hm.GetHumans_s(this.map_id);
				
				Human using_customer = null;
				int i;
				// Only the first OLDER_YET customer at this table is moved on. Its hall rating
				// comes from the clerk's part-timer hall level.
				for(i=0;i<humans.Size();i++){
					using_customer = (Human)humans.ElementAt(i);
					if(using_customer.state == STATE_REST_OLDER_YET && 
							using_customer.use_tableSetMath.index == sm.index){
						using_customer.ClearScript();
						using_customer.AddCommandChangeNextState();
						ClerkData cldata = apdat_.clerkData_[data_index];
						// eva_hall is the clerk's PARAM_CHARM rescaled by RateConvert between the
						// HFMEM_RATE and KITSTUDY_VX bounds, while eva_hall_parsent keeps the raw
						// value.
						using_customer.eva_hall = GameUtil.RateConvert(cldata.GetEvaParam()[ClerkData.PARAM_CHARM],0,Human.HFMEM_RATE,0,Human.KITSTUDY_VX,true);
						using_customer.eva_hall_parsent = cldata.GetEvaParam()[ClerkData.PARAM_CHARM];

						break;
					}
				}
				
				if(this.use_tableEntranceDirect == 0){
					AddCommandChangeDirect(2);
				}else if(this.use_tableEntranceDirect == 1){
					AddCommandChangeDirect(0);
				}

				
				AddCommandFlagOff(FLG_TRAY_WATER);
				AddCommandSetMathChageState(sm.index,SetMath.STATE_WAIT_DISH);
				// countDish grows by DISH_INTERVAL per person, so a leader with two members gives
				// 3 times DISH_INTERVAL; the clerk's first wait below lasts that long.
				int countDish=0;
				if(using_customer != null){
					int import_seat = using_customer.GetSeatMax();
					// When the table's furniture set has the FLG_TRAY_DISH bit, one seat is used
					// whatever the customer's seat maximum is.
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

				// The clerk waits out every staggered table entry before the memo, bow and
				// experience steps, then returns to idle.
				AddCommandWaitStop(countDish);
				AddCommandChangeSeb(SEB_C_MEMO);
				AddCommandWait(CLERK_OLDER_WAIT);
				AddCommandWaitStop(WAIT_OLDER_PRI2);
				AddCommandChangeSeb(SEB_C_BOW);
				AddCommandBow();
				AddCommandChangeSeb(SEB_H_WALK);
				AddCommandWaitStop(WAIT_OLDER_AFTER2);
				AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_HALL_OLDER);
				// Both kitchen animation parameters are set to 1 as part of taking the order.
				AddCommandKitAnimeSetParam(Map.KITANIME_PAN,1);
				AddCommandKitAnimeSetParam(Map.KITANIME_PACK,1);
				AddCommandChangeState(STATE_REST_C_IDLE);
			}else if(state == STATE_REST_C_DISH_CARRY_PRI){
				// Only the first dish pickup node is used; if the map has none, this branch queues
				// nothing.
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET,false);
				if(nodes.Size()> 0){
					MoveNode node = (MoveNode)nodes.ElementAt(0);
					bool isSuccess = apdat_.hm.SetRouteStart(map,this,node,MoveNode.LINE_MOVE);
					// A failed route is retried after 60 ticks by running this state's setup
					// again.
					if(!isSuccess){
						AddCommandWait(60);
						AddCommandProcNextStateInit();
						return true;
					}
					AddCommandFlagOn(FLG_TRAY_NOTHING);
					apdat_.hm.SetRouteEnd(map,this);
					AddCommandChangeDirect(0);
					AddCommandWaitStop(4);
					AddCommandFlagOff(FLG_TRAY_NOTHING);
					AddCommandChangeSeb(SEB_H_REGI);
					AddCommandRegi(false);
					
					AddCommandChangeSeb(SEB_H_WALK);
					AddCommandChangeState(STATE_REST_C_DISH_CARRY);
				}
			}else if(state == STATE_REST_C_DISH_CARRY){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				// A dish is delivered only while the table is in STATE_WAIT_DISH. Otherwise the order
				// was dropped, so the clerk goes back to waiting.
				if(sm.state!=SetMath.STATE_WAIT_DISH){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				//運ばれたら「置く」という状態に
				for(int j=0;j<clerk_targetSmIndex.Size();j++){
					int nowtarget = ((JInteger)clerk_targetSmIndex.ElementAt(j)).IntValue();
					apdat_.hm.ChageDishState(this.map_id,nowtarget,HumanManager.DISH_STATE_CARRY);
				}
				
				int sex = GameUtil.Random(2);
				if(CLERK_ACT_CHAIRID == 0){
					sex=0;
				}else if(CLERK_ACT_CHAIRID == 1){
					sex=1;
				}
				// The same side-flipping search as C_GET_OLDER runs here, but on success the clerk
				// carries a dish tray and moves on to DISH_CARRY_FINISH.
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
							AddCommandChangeDirect(2);
						}else if(sex == 1){
							AddCommandChangeDirect(0);
						}
						AddCommandWaitStop(10);
						AddCommandFlagOff(FLG_TRAY_DISH);
						AddCommandChangeState(STATE_REST_C_DISH_CARRY_FINISH);
						this.use_tableEntranceNode = mn;
						this.use_tableEntranceDirect = sex;
						break;
					}
					
				}
				if(!isSuccess){
					AddCommandWait(60);
					AddCommandProcNextStateInit();
					
					
				}
			}else if(state == STATE_REST_C_DISH_CARRY_FINISH){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				if(sm.state!=SetMath.STATE_WAIT_DISH){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				//お皿あります
				if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[HFMEM_HALL_CARRYDISH]){
					
					Proc_registFukidashi(0,HFMEM_HALL_CARRYDISH, GameUtil.Random(ef_fukiMessage[HFMEM_HALL_CARRYDISH].Length));
				}
				
				// The dish at this table is finished and its entry, always the first in the list,
				// is removed; any tables left decide the clerk's next state below.
				apdat_.hm.FinishDish(this.map_id,sm.index);
				if(this.clerk_targetSmIndex.Size() > 0){
					this.clerk_targetSmIndex.RemoveElementAt(0);
				}
				java.util.Vector humans = apdat_.hm.GetHumans_s(this.map_id);
				
				
				int countDish=0;
				for(int i=0;i<humans.Size();i++){
					Human human = (Human)humans.ElementAt(i);
					// Only customers in WAITCOOK at this table get their dish. Each person's
					// RegistTableOpt is offset by countDish, so the plates land one after another.
					if(human.state == STATE_REST_WAITCOOK &&
							human.use_tableSetMath.index == sm.index){
						human.ClearScript();
						// Each seated customer waits half of SEB_H_REGI_ANIME[1] before and after
						// its plate is placed.
						human.AddCommandWait(SEB_H_REGI_ANIME[1]/2);
						// The table's move to STATE_DISH is queued on the customer, so it happens
						// when the customer's script reaches it.
						human.AddCommandSetMathChageState(human.use_tableSetMath.index,SetMath.STATE_DISH);
						int import_seat = human.GetSeatMax();
						if(BitUtil.Check(sm.furniture_set.flag_,FLG_TRAY_DISH)){
							import_seat = 1;
						}
						// The dish comes from the leader's most recent order. Members get the same
						// menu id, which matches the shared order made in WAITCOOK.
						int[] order = (int[])human.older_menu.LastElement();
						Menu menu = apdat_.menu_[order[0]];
						human.AddCommandRegistTableOpt(0,menu.id_,
							human.group_older,human.GetChairId(),import_seat,human.GetSeatIndex(),countDish,settarget);
						countDish += DISH_INTERVAL;
						
							human.AddCommandWait(SEB_H_REGI_ANIME[1]/2);
							human.AddCommandFlagOn(FLG_EATING);
				

							//取り上げられた皿を見ながら談笑
							if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[HFMEM_DISHCARRY]){
								
								human.AddCommandFukidashi(0,HFMEM_DISHCARRY, GameUtil.Random(ef_fukiMessage[HFMEM_DISHCARRY].Length));
							}
						// Only the leader gets a next-state change here; members keep the plate,
						// eating flag and optional bubble commands.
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
								member_human.AddCommandRegistTableOpt(0,menu.id_,
									member_human.group_older,member_human.GetChairId(),import_seat,member_human.GetSeatIndex(),countDish,settarget);
								countDish += DISH_INTERVAL;
								
								member_human.AddCommandWait(SEB_H_REGI_ANIME[1]/2);
								member_human.AddCommandFlagOn(FLG_EATING);
								
								//取り上げられた皿を見ながら談笑
								if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[HFMEM_DISHCARRY]){
									
									member_human.AddCommandFukidashi(0,HFMEM_DISHCARRY, GameUtil.Random(ef_fukiMessage[HFMEM_DISHCARRY].Length));
								}
							}

						}
					}
				}
					AddCommandChangeSeb(SEB_H_REGI);
				
				AddCommandRegi(false);
				
				if(this.use_tableEntranceDirect == 0){
					AddCommandChangeDirect(2);
				}else if(this.use_tableEntranceDirect == 1){
					AddCommandChangeDirect(0);
				}

				// The clerk's wait covers every staggered plate plus WAIT_CAFINI_PRI, so the bow
				// comes after all plates are down.
				AddCommandWaitStop(countDish+WAIT_CAFINI_PRI);
				AddCommandChangeSeb(SEB_C_BOW);
				AddCommandBow();
				AddCommandChangeSeb(SEB_H_WALK);
				AddCommandWaitStop(WAIT_CAFINI_AFTER);
				AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_HALL_CARRY);
				
					// This check sees the list after the removal above; any table left sends the
					// clerk to carry again, else to idle.
					if(this.clerk_targetSmIndex.Size() > 0){
						AddCommandChangeSeb(SEB_H_WALK);
						AddCommandChangeState(STATE_REST_C_DISH_CARRY);
					}else{
						AddCommandChangeState(STATE_REST_C_IDLE);
					}
				
					
			}else if(state == STATE_REST_C_MOVE_PERFORMANCE){
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				if(sm.state!=SetMath.STATE_PERFORMANCE_WAITCLERK){
AddCommandChangeState(STATE_REST_C_IDLE);
return true;
				}
				// The side starts from the seated customer's stored side, and at most two tries
				// are made, one per side.
				Human besideHuman = sm.GetUsingCustomer();
				int sex = besideHuman.use_tableEntranceDirect;
				bool isSuccess=false;
				for(int j=0;j<2;j++){
					// The node comes from the customer's table, indexed by side, not from the
					// clerk's target table.
					MoveNode mn = besideHuman.use_tableSetMath.toTable_node[sex];
					if(mn.edges_to.Size() == 0){
						sex=1-sex;
						continue;
					}
					isSuccess = apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);
					
					if(isSuccess){
						apdat_.hm.SetRouteEnd(map,this);
						if(sex == 0){
							AddCommandChangeDirect(2);
						}else if(sex == 1){
							AddCommandChangeDirect(0);
						}
						AddCommandSetMathChageState(settarget,SetMath.STATE_PERFORMANCE_PRIPARE);
						AddCommandChangeState(STATE_REST_C_PRIPARE_PERFORMANCE);
						this.use_tableEntranceNode = mn;
						this.use_tableEntranceDirect = sex;
						break;
					}
					sex=1-sex;
					
				}
				// If neither side gives a route, the clerk's script is cleared, the clerk goes
				// idle, and the table's customer is sent home.
				if(!isSuccess){
					ClearScript();
					AddCommandChangeState(STATE_REST_C_IDLE);
					sm.Proc_customerReturn();
					return true;
				}
			}else if(state == STATE_REST_C_PRIPARE_PERFORMANCE){
							if(ChClerkTargetSmIndexSize()){
				return true;
}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				if(sm.state!=SetMath.STATE_PERFORMANCE_PRIPARE){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				// Proc_decidePerformance handles the rest of this state once the table is
				// confirmed to be preparing.
				Proc_decidePerformance(sm);
			}else if(state == STATE_REST_C_PERFORMANCE){
				
				
			
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				SetMath sm = map.setmath_node[settarget];
				if(sm.furniture_set == null){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				if(sm.state!=SetMath.STATE_PERFORMANCE){
					AddCommandChangeState(STATE_REST_C_IDLE);
					return true;
				}
				// After 100 ticks the table goes to STATE_REGI and Proc_registPartChair is called
				// directly for this clerk.
				AddCommandWait(100);
				AddCommandSetMathChageState(sm.index,SetMath.STATE_REGI);
				Proc_registPartChair(this);
				
				
			
				
				AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_HALL_PERFORMANCE);
				
				
				
				AddCommandChangeState(STATE_REST_C_IDLE);
				
			}else if(state == STATE_REST_C_MOVE_REGI){
				// The clerk walks to the first clerk till node and faces direction 2, then waits
				// there in C_WAIT_REGI.
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CLERK,false);
				
				
				MoveNode mn = (MoveNode)nodes.ElementAt(0);
				
				ClearScript();
				AddCommandChangeSeb(SEB_H_WALK);
				apdat_.hm.SetRouteStart(map,this,mn,MoveNode.LINE_MOVE);
				apdat_.hm.SetRouteEnd(map,this);
				AddCommandChangeDirect(2);
				AddCommandChangeState(STATE_REST_C_WAIT_REGI);
				
			}else if(state == STATE_REST_C_WAIT_REGI){
				
				// Waiting at the till lasts 30 ticks and then returns the clerk to idle.
				AddCommandWaitStop(30);
				AddCommandChangeState(STATE_REST_C_IDLE);
			}else if(state == STATE_REST_C_REGI){
				// The money sound plays only when this human's map is the store now shown, while
				// the effect is queued either way, offset by 28 and -13 from the screen position.
				if(map_id==apdat_.GetNowStoreIndex()){
					apdat_.PlaySe(AppData.RESSOUND_SND_SE_MONEY1);
				}
				AddCommandEffect(AppData.EFF_MONEY,map_id,12,PlayerData.EFF_MONEY_TIME
				,screen_pos[0]+28,screen_pos[1]-13);
				AddCommandWait(7);
				AddCommandChangeSeb(SEB_H_REGI);
				AddCommandRegi(false);
				AddCommandChangeSeb(SEB_C_BOW);
				AddCommandBow();
				AddCommandChangeSeb(SEB_H_WALK);
				AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_HALL_REGI);
				// After ringing up, the clerk goes back to WAIT_REGI, so it idles again after the
				// 30-tick wait.
				AddCommandChangeState(STATE_REST_C_WAIT_REGI);
			}else if(state == STATE_REST_CK_IDLE){
				
				if(this.clerk_targetSmIndex.Size() > 0){
					this.clerk_targetSmIndex.RemoveAllElements();
				}
				// The idle kind depends on job_info; any other job_info queues nothing.
				if(job_info == JOB_INFO_KITCHEN){
					AddCommandIdleKitchen(IDLE_KITCHEN);
				}else if(job_info == JOB_INFO_KITCHEN_TRIAL){
					AddCommandIdleKitchen(IDLE_KITCHEN_TRIAL);
				}
			}else if(state == STATE_REST_CK_CARRYDISH){
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN,false);
				
				MoveNode node_sink = null;
				MoveNode node_use = null;
				// A kitchen node with OPT_CK_ACT2 set is used as the sink and one with
				// OPT_CK_ACT3 as the work spot. If several match, the last one wins. Both are
				// used without a null check.
				for(int j=0;j<nodes.Size();j++){
					MoveNode mn = (MoveNode)nodes.ElementAt(j);
					if(BitUtil.Check(mn.option,MoveNode.OPT_CK_ACT2) ){
						node_sink = mn;
					}else if(BitUtil.Check(mn.option,MoveNode.OPT_CK_ACT3) ){
						node_use = mn;
					}
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				ClearScript();
				AddCommandWait(3);
				AddCommandChangeSeb(SEB_H_WALK);
				apdat_.hm.SetRouteStart(map,this,node_sink,MoveNode.LINE_MOVE);
				apdat_.hm.SetRouteEnd(map,this);
				AddCommandChangeDirect(3);
				AddCommandChangeSeb(SEB_H_REGI);
				AddCommandRegi(false);
				AddCommandChangeSeb(SEB_H_WALK);
				AddCommandChangeDishState(settarget,HumanManager.DISH_STATE_COOKFINISH_INKITCHEN_SEASONING3);
				AddCommandMoveSearch(node_use.data[MoveNode.INFO_ID],MoveNode.LINE_MOVE);
				AddCommandChangeDirect(2);
				AddCommandChangeSeb(SEB_H_REGI);
				AddCommandRegi(false);
				AddCommandChangeSeb(SEB_H_WALK);
				if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[HFMEM_KIT_CARRYDISH]){
					
					AddCommandFukidashi(0,HFMEM_KIT_CARRYDISH, GameUtil.Random(ef_fukiMessage[HFMEM_KIT_CARRYDISH].Length));
				}
				AddCommandClerkAddExp(PlayerData.ADDEXPTYPE_KITCHEN);
				// If the target list is empty at this point, the commands already queued stay,
				// C_IDLE is added, and COOKFINISH_INFLOOR is never set.
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				AddCommandChangeDishState(settarget,HumanManager.DISH_STATE_COOKFINISH_INFLOOR);
				AddCommandChangeState(STATE_REST_CK_IDLE);
			}else if(state == STATE_REST_CK_SEASONING){
				java.util.Vector nodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN,false);
				
				MoveNode pantri_node = null;
				// The pantry node is the last kitchen node whose option has the FLG_FIRE bit.
				for(int j=0;j<nodes.Size();j++){
					MoveNode mn = (MoveNode)nodes.ElementAt(j);
					if(BitUtil.Check(mn.option,FLG_FIRE) ){
						pantri_node = mn;
					}
				}
				int settarget = ((JInteger)this.clerk_targetSmIndex.ElementAt(0)).IntValue();
				
				ClearScript();
				AddCommandWait(3);
				AddCommandChangeSeb(SEB_H_WALK);
				apdat_.hm.SetRouteStart(map,this,pantri_node,MoveNode.LINE_MOVE);
				apdat_.hm.SetRouteEnd(map,this);
				// The clerk moves to the KITANIME_LAST animation spot, and the pack parameter is
				// then set to -1.
				AddCommandMoveKitAnimePos(Map.KITANIME_LAST);
				if( GameUtil.Random(EF_FUKIRATE_MAX) < ef_fukiRate[HFMEM_KIT_OLDER]){
					
					AddCommandFukidashi(0,HFMEM_KIT_OLDER, GameUtil.Random(ef_fukiMessage[HFMEM_KIT_OLDER].Length));
}
				AddCommandKitAnimeSetParam(Map.KITANIME_PACK,-1);
				AddCommandChangeDirect(1);
				AddCommandChangeSeb(SEB_H_REGI);
				AddCommandWait(10);
				// SEASONING1 is set after a 10-tick wait; the sparkle effect and a 50-tick wait
				// follow before the till animation.
				AddCommandChangeDishState(settarget,HumanManager.DISH_STATE_COOKFINISH_INKITCHEN_SEASONING1);
				AddCommandEffect(AppData.EFF_KIRAKIRA,map_id,5,PlayerData.EFF_KIRAKIRA_TIME);
				AddCommandWait(50);
				AddCommandRegi(false);
				AddCommandChangeSeb(SEB_H_WALK);
				// The target list is checked again before the dish is marked finished. If it
				// emptied, the clerk has already been sent to C_IDLE.
				if(ChClerkTargetSmIndexSize()){
					return true;
				}
				
				AddCommandChangeDishState(settarget,HumanManager.DISH_STATE_COOKFINISH_INKITCHEN_SEASONING2);
				AddCommandChangeState(STATE_REST_CK_IDLE);
			}
			// Every path reaching here returns true, including states that queued nothing.
			return true;
		}
		/// <summary>
		/// Returns true, and has already queued C_IDLE, when this clerk has no target table.
		/// Callers must then stop. Every call also adds to ch_cnt.
		/// </summary>
		public bool ChClerkTargetSmIndexSize(){
			ch_cnt++;
			if(this.clerk_targetSmIndex.Size() == 0){
				AddCommandChangeState(STATE_REST_C_IDLE);
				return true;
			}
			return false;
		}
		public bool Proc_decideClerkAct(){
			Map map = apdat_.GetMaps()[map_id];
			
			// The side passed to GetToTableNodes is random, 0 or 1.
			Vector sm_indeces = apdat_.hm.GetToTableNodes(map,GameUtil.Random(2),this.job);
			for(int j=0;j<sm_indeces.Size();j++){
				MoveNode node = (MoveNode)sm_indeces.ElementAt(j);
				// The loop does not stop after a success, so each node with a route queues its own
				// route, a wait of 30 to 59 ticks, and another DecideClerkAct.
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
		/// Picks a diagonal facing from the on-screen move delta: 0 front (left-down), 1 left
		/// (left-up), 2 behind (right-up), 3 right (right-down). A purely horizontal or vertical
		/// move only flips the half that changed and keeps the other. For example, moving with
		/// delX 0 and delY &gt; 0 while facing 2 gives 3.
		/// </summary>
		private static void SetDirect(Human human,int[] to,int[] from){
            int delX = to[0] - from[0];
            int delY = to[1] - from[1];
            // When both deltas are nonzero, the sign pair alone decides the facing, whatever it
            // was before.
            if(delX != 0 && delY != 0){
                if(delX >   0 && delY >   0){
                    human.direct = 3;
                }else if(delX > 0 && delY < 0){
                    human.direct = 2;
                }else if(delX < 0 && delY < 0){
                    human.direct = 1;
                }else if(delX < 0 && delY > 0){
                    human.direct = 0;
                }
            }else{
                // With both deltas zero neither inner test matches, so the facing is unchanged.
                if(delX == 0){
                    if(delY > 0){
                        if(human.direct == 2){
                            human.direct = 3;
                        }
                        if(human.direct == 1){
                            human.direct = 0;
                        }
                    }else if(delY < 0){
                        if(human.direct== 3){
                            human.direct = 2;
                        }
                        if(human.direct== 0){
                            human.direct = 1;
                        }
                    }
                }
                if(delY == 0){
                    if(delX > 0){
                        if(human.direct == 0){
                            human.direct = 3;
                        }
                        if(human.direct== 1){
                            human.direct = 2;
                        }
                    }else if(delX < 0){
                        if(human.direct == 3){
                            human.direct = 0;
                        }
                        if(human.direct== 2){
                            human.direct = 1;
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
	
		public void AddStoreEva(int point,int root,int parsent){

	        
					// The rating before the update is kept so the effect below can show the old
					// and new guest rating.
					int now = storeEva_guest;
					// root selects the slot in both temp arrays; a later call with the same root
					// overwrites its point and percentage.
					temp_getStoreEva[root] = point;
	temp_getStoreEvaParsent[root] = parsent;
					SetStoreEvaGuest();
			
			// The rating bubble effect is shown only for a guest tied to a ManagePlan.
			if(managePlan_id_ != -1){
				apdat_.AddEffectStoreEvaFukidashi(map_id,PlayerData.EFF_STOREEVA_WAIT,id,now,storeEva_guest);
			}
		}
		
	}
}
