/*
 * Debug-menu helpers on DebugForm that edit the player's stores and holdings in p_data and apdat_.
 * AddNewStore places a store id in the first empty now_store slot and ExtendStore grows an
 * existing one; both rebuild appearance data for that slot and call RefreshStoreParam.
 * SetFullClerkTable moves CLEAR clerks and furniture sets to FIND and passes every menu to
 * FindMenu. It then fills each open store's empty furniture nodes, clerk slots and menu slots,
 * taking clerks from the front of clerks_stock.
 */
using UnityEngine;

using java.lang;
using java.util;
using java.io;


using main;

using kairo;

using kairo.unity.form;
using kairo.unity.util;
using kairo.unity.graphics;

using kairo.unity.app;


namespace form
{
			public partial class DebugForm : MyFormBase
			{


				//店を設置
				public bool AddNewStore(int storeIndex)
				{
					// Returns true whenever a dialog is pushed instead of placing: here when three
					// stores are set, below when the id is already placed. False means the store
					// was added.
					if (p_data.nowStoreNum == 3) {
						FormBase f;
						Push(f=SubForm.MakeDialog("これ以上設置できません"));
						return true;
					}

					int free = 0;

					for (int i = 0; i < p_data.now_store.Length; i++) {
						if (p_data.now_store [i] == null) {
							free = i;
							break;
						}
					}

					bool error = false;
				
					// A duplicate is any occupied slot whose id_ equals storeIndex.
					for (int i = 0; i < p_data.now_store.Length; i++) {
						if (p_data.now_store [i] == null) {
							continue;
						}

						if (p_data.now_store [i].id_ == storeIndex) {
							error = true;
							break;
						}
					}
				
					if (error == true) {
						FormBase f;
						Push(f=SubForm.MakeDialog("すでに設置済みです"));
						return true;
					} 

					p_data.AddNewStore (free, storeIndex, apdat_.store_ [storeIndex].extend_num);

					p_data.SetHumanAppearData(free);
					p_data.RefreshStoreParam ();// 店データの更新

					return false;
				}

				//店を「拡張」する	
				public void ExtendStore(int nowStoreIndex)
				{
					//指定された番地の店を拡張する
					p_data.ExtendStore (nowStoreIndex);
					// After the change, the slot's appearance data and the store parameters are
					// rebuilt, and the map is flagged for a full redraw.
					p_data.SetHumanAppearData(nowStoreIndex);

					p_data.RefreshStoreParam ();// 店データの更新
					apdat_.frmGame_.SetAllDraw ();//マップ更新
				}


				public void SetFullClerkTable(){
					//クラークを全員所持
					for (int i = 0; i < apdat_.clerkData_.Length; i++) {
						if (apdat_.clerkData_ [i].state_ == data.Earned.CLEAR) {
							apdat_.clerkData_ [i].ChangeState (data.Earned.FIND);

							if(p_data.clerks.IndexOf (apdat_.clerkData_ [i])==-1){
								p_data.clerks.AddElement (new java.lang.JInteger (i));
							}

							if(p_data.clerks_stock.IndexOf (apdat_.clerkData_ [i])==-1){
								p_data.clerks_stock.AddElement (new java.lang.JInteger (i));
							}
						}
					}

					CH_ID_ALLFIND_CLERK = 1;

					p_data.SetClerkBelongStoreId ();

					/////家具を全員所持
					for (int i = 0; i < apdat_.furnitureSet_.Length; i++) {
						if (apdat_.furnitureSet_ [i].state_ == data.Earned.CLEAR) {
							apdat_.furnitureSet_ [i].ChangeState (data.Earned.FIND);
							// The count of 99 gives the placement loop below stock to draw from;
							// each placed set decrements it.
							apdat_.furnitureSet_ [i].haveNum_ = 99;
						}
					}

					CH_ID_ALLFIND_FSET = 1;

					//ついでにメニュー
					for (int i = 0; i < apdat_.menu_.Length; i++) {
						data.Menu.FindMenu (apdat_.menu_ [i]);
						apdat_.menu_ [i].haveNum_ = 50;
					}

					CH_ID_ALLFIND_MENU = 1;

					//ついでに動く店員
					//マップ配置	
					for (int i = 0; i < p_data.now_store.Length; i++) {

						if (p_data.now_store [i] == null) {
							continue;
						}

						game.Map map = apdat_.GetMaps() [i];
						data.Store store = p_data.now_store [i];

						//	class0=1 class1=2 class2=4
						for (int j = 0; j < map.setmath_node.Length; j++) {
							
							game.SetMath sm = map.setmath_node [j];

							if (sm.furniture_set != null) {
								continue;
							}

							// data[5] is a size class mapped onto the setSize_ scale: 0 becomes 1,
							// 1 becomes 2, 2 becomes 4. So a node with data[5] of 1 only takes
							// sets whose setSize_ is 2.
							int furnitureSize = sm.data [5];

							if (furnitureSize == 0) {
								furnitureSize = 1;
							} else if (furnitureSize == 1) {
								furnitureSize = 2;
							} else if (furnitureSize == 2) {
								furnitureSize = 4;
							}

							data.FurnitureSet rnd_set = null;
							//ランダムで持ちから選ぶ
							for (int k = 0; k < apdat_.furnitureSet_.Length; k++) {

								// A set is passed over when Random(100) is below 60. The first set
								// of matching size with stock that survives the roll is placed; if
								// none survives, the node stays empty.
								if (game.GameUtil.Random (100) < 60) {
									continue;
								}

								if ( furnitureSize == apdat_.furnitureSet_[k].setSize_ && apdat_.furnitureSet_ [k].haveNum_ > 0) {
									rnd_set = apdat_.furnitureSet_ [k];
									break;
								}
							}

							if (rnd_set != null) {
								sm.SetFurnitureSet (rnd_set);
								rnd_set.haveNum_--;
							}
						}

						//厨房店員
						for (int j = 0; j < store.clerk_kitchen.Length; j++) {
							// Only slots holding -1 are filled. Each takes the head of
							// clerks_stock, removes it from the stock, registers it with hm under
							// role 2 and pins its job to kitchen.
							if (store.clerk_kitchen [j] != -1) {
								continue;
							}

							int index = 0;
							int clerk_id = ((JInteger)p_data.clerks_stock.ElementAt (index)).IntValue ();

							p_data.clerks_stock.RemoveElementAt (index);

							store.clerk_kitchen [j] = clerk_id;
							apdat_.hm.AddClerk (i, 2, clerk_id);

							apdat_.clerkData_ [clerk_id].jobInfo_ = 2;//厨房固定に
						}


						//ホール店員
						for (int j = 0; j < store.clerk_hall.Length; j++) {
							// Same as the kitchen loop, with role 1 for hall.
							if (store.clerk_hall [j] != -1) {
								continue;
							}

							int index = 0;
							int clerk_id = ((JInteger)p_data.clerks_stock.ElementAt (index)).IntValue ();

							p_data.clerks_stock.RemoveElementAt (index);

							store.clerk_hall [j] = clerk_id;
							apdat_.hm.AddClerk (i, 1, clerk_id);

							apdat_.clerkData_ [clerk_id].jobInfo_ = 1;//ホール固定に
						}

						p_data.SetClerkBelongStoreId ();

						//メニューランダムで
						for (int j = 0; j < store.menu_set.Length; j++) {
							// Each menu slot gets a menu picked at random from the whole menu
							// table.
							data.Menu.SetMenuSet (store, j, apdat_.menu_ [game.GameUtil.Random (apdat_.menu_.Length)]);
						}
					}

					p_data.RefreshStoreParam();//たまに呼びます
				}
			}
		}
