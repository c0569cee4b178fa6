/*
 * Init2 prepares a sub-window according to type_ and reads per-branch indexes such as
 * setMath_index, clerkData_index, menu_index and value1_, which are expected to be set before the
 * call. List windows fill ary1, and text windows build textLay_. Other branches update shared
 * state in p_data, apdat_ save data, select_ or page_. Many branches fire one-time events through
 * CheckAlreadyEvent and ExecEvent. When there is nothing to show, several branches pop the form
 * from formMan_ and queue another sub-window type. The method returns true, except where it
 * returns the result of formMan_.Pop() or base.Pop().
 */
using System;

namespace form{ 
	// 子窗口系
	public partial class SubForm : MyFormBase
	{
		//------------------------------ Init
		// 初期化
		public bool Init2() {
			// Plans that stores are acting on now and plans whose state_ is 5 set four flags. If
			// any flag is set, flag_good is true, and plans of tasks 4, 2, 12 and 3 are then left
			// out of the candidate list built below.
			if (type_ == TYPE_LEADER_STUDY2) {	//公布栏
				bool flag_from_hall = false;
				bool flag_from_working = false;
				bool flag_from_cooking = false;
				bool flag_from_chef = false;
				//今日のこと
				for (int i = 0; i < p_data.now_store.Length; i++) {
					// Null store slots are skipped, and an acting_leaderInstructId_ of -1 means
					// the store has no active plan; any other value indexes apdat_.mplan_
					// directly.
					if (p_data.now_store[i] == null)
						continue;
					if (p_data.now_store[i].acting_leaderInstructId_ == -1)
						continue;
					data.ManagePlan work = apdat_.mplan_[p_data.now_store[i].acting_leaderInstructId_];
					if (work.task_ == 4) {
						flag_from_hall = true;
					}
					if (work.task_ == 2) {
						flag_from_working = true;
					}
					if (work.task_ == 12) {
						flag_from_cooking = true;
					}
					if (work.task_ == 3) {
						flag_from_chef = true;
					}
				}
				// 明日のこと
				for (int i = 0; i < apdat_.mplan_.Length; i++) {
					// Only plans with state_ 5 count here, and task 3 is not tested in this loop,
					// so flag_from_chef can only be set by the loop above.
					if (apdat_.mplan_[i].state_ != 5)	//明日狙ってねぇ
						continue;
					data.ManagePlan work = apdat_.mplan_[i];
					if (work.task_ == 4) {
						flag_from_hall = true;
					}
					if (work.task_ == 2) {
						flag_from_working = true;
					}
					if (work.task_ == 12) {
						flag_from_cooking = true;
					}
				}
				//今日のこと+明日のこと
				bool flag_good = false;	//汎用
				if( flag_from_hall || flag_from_working || flag_from_cooking || flag_from_chef ) {
					flag_good = true;
				}
				//なんか言え
				if( flag_good && apdat_.CheckAlreadyEvent( 210 )==false ) {
					// CheckAlreadyEvent guards event 210, so it fires at most once even though
					// this window may open many times.
					apdat_.ExecEvent( 210, null, null );
				}
				
				//------------------------------
				// 予定表から立案候補をサーチする
				ary1 = new java.util.Vector();
				// A plan enters ary1 only if it passes four tests in this order: the flag_good
				// exclusion, then availability (task 12 needs extendable_num_ above 0 and every
				// other task needs state_ 1), then the task 0 clerk test, then the closed-slot
				// test for tasks 4 and 2.
				for (int i = 0; i < apdat_.mplan_.Length; i++) {
					data.ManagePlan work = apdat_.mplan_[i];
					
					//------------------------------
					//グッド表示はツブす
					if( flag_good) {
						if (work.task_ == 4)
							continue;
						if (work.task_ == 2)
							continue;
						if (work.task_ == 12)
							continue;
						if (work.task_ == 3)
							continue;
					}
					//------------------------------
					
					if( work.task_ == 12 ) {
						if( p_data.extendable_num_ <= 0)	//つかえんやないか
							continue;
					} else {
						// 選択されていないならなしで
						if ( work.state_ != 1)
							continue;	// 未選択？
					}
					
					// Task 0 needs at least one clerk whose state_ is not 1 and whose flag_ has
					// any bit from 2 upward, one bit per clerk_r entry; with clerk_r.Length 3 the
					// masks tested are 4, 8 and 16.
					if (work.task_ == 0) {
						bool found_clerk = false;
						for (int cnt=0; cnt < apdat_.clerkData_.Length; cnt++) {
							if (apdat_.clerkData_[cnt].state_ == 1)
								continue;
							
							for (int bit_num = 0;bit_num < clerk_r.Length;bit_num++) {
								if (kairo.unity.util.BitUtil.Check (apdat_.clerkData_[cnt].flag_, (1 << (2 + bit_num)))) {
									found_clerk = true;
									break;
								}
							}
							
							// The inner break only leaves the bit loop, so the found flag is
							// checked again here to stop scanning further clerks.
							if (found_clerk) {
								break;
							}
						}
						
						if (found_clerk == false) {
							continue;
						}
					}
					
					//お手伝い日程の厨房かホールがしまっていた。
					if ((work.task_ == 4) || (work.task_ == 2)) {
						// taskOpt_storeNumber_ names a now_store slot, and a task 4 or 2 plan
						// aimed at slot 1 or 2 is dropped when that slot is null; slot 0 is not
						// tested.
						if ((p_data.now_store[2] == null) && (work.taskOpt_storeNumber_ == 2)) {
							continue;
						}
						if ((p_data.now_store[1] == null) && (work.taskOpt_storeNumber_ == 1)) {
							continue;
						}
					}
					ary1.AddElement(apdat_.mplan_[i]);
				}
				// With no candidates the window closes, queues TYPE_GET_GUEST and fires event 132
				// once, then returns before ElementAt(0) further down could run on an empty
				// vector.
				if (ary1.Size() == 0) {
					formMan_.Pop();
					apdat_.ExecEvent(form.SubForm.TYPE_GET_GUEST, null, null);
					//お仕事イベント
					if (apdat_.CheckAlreadyEvent(132) == false) {
						//なんか言え
						apdat_.ExecEvent( 132, null, null );
					}
					return true;
				}
				
				//お仕事の調整
				for (int a = 0; a < ary1.Size(); a++) {
					data.ManagePlan work = (data.ManagePlan)ary1.ElementAt(a);
					// Task 3 takes the lowest cost_ at each store's current extend_num, but only
					// over store indexes that match no open store's id_. If every store is open,
					// temp_minCost_ stays at int.MaxValue.
					if( work.task_ == 3 ) {
						//もっとも安いスルメを探す
						work.temp_minCost_ = int.MaxValue;
						for( int i=0;i < apdat_.store_.Length;i++ ) {
							bool flag_opend = false;
							for (int j = 0; j < p_data.nowStoreNum; j++) {
								if (p_data.now_store[j].id_ == i) {
									//今営業中の場所です
									flag_opend = true;
									break;
								}
							}
							if (flag_opend) {
								continue;
							}
							if( work.temp_minCost_ > apdat_.store_[i].cost_[apdat_.store_[i].extend_num] ) {
								work.temp_minCost_ = apdat_.store_[i].cost_[apdat_.store_[i].extend_num];
							}
						}
					} else if (work.task_ == 4) {
						//もっとも安いスルメを探す
						work.temp_minCost_ = int.MaxValue;
						// Task 4 runs the same search as task 3 but halves each cost with integer
						// division, so a cost of 501 counts as 250.
						for (int i = 0; i < apdat_.store_.Length; i++) {
							bool flag_opend = false;
							for (int j = 0; j < p_data.nowStoreNum; j++) {
								if (p_data.now_store[j].id_ == i) {
									//今営業中の場所です
									flag_opend = true;
									break;
								}
							}
							if (flag_opend) {
								continue;
							}
							if (work.temp_minCost_ > (apdat_.store_[i].cost_[apdat_.store_[i].extend_num]/2)) {
								work.temp_minCost_ = (apdat_.store_[i].cost_[apdat_.store_[i].extend_num]/2);
							}
						}
					}else if( work.task_ == 12 ) {
						//もっとも安いスルメを探す
						work.temp_minCost_ = int.MaxValue;
						// Unlike tasks 3 and 4, task 12 looks only at stores that are open. It
						// prices the next extension level, and the cap passed to ClampMax is 2, so
						// extend_num 0 reads cost_[1].
						for( int i=0;i < apdat_.store_.Length;i++ ) {
							bool flag_opend = false;
							for( int j=0;j < p_data.nowStoreNum;j++ ) {
								if( p_data.now_store[j].id_ == i ) {
									//今営業中の場所です
									flag_opend = true;
									break;
								}
							}
							if( flag_opend == false )
								continue;
							
							int nextLevel = main.AppData.ClampMax( apdat_.store_[i].extend_num+1, 2 );
							if( work.temp_minCost_ > apdat_.store_[i].cost_[nextLevel] ) {
								work.temp_minCost_ = apdat_.store_[i].cost_[nextLevel];
							}
						}
					} else if (work.task_ == 2) {
						// Task 2 sums the cheapest owned layout (state_ not 0) in each of three
						// groups, chosen by flag_ bits 2, 4 and 8. Because the tests are else-if,
						// a layout with several of these bits counts only in the first group it
						// matches.
						work.temp_minCost_ = 0;
						int money_temp = int.MaxValue;
						int money_temp2 = int.MaxValue;
						int money_temp3 = int.MaxValue;
						for (int cnt=apdat_.layout_.Length-1; cnt >= 0; cnt--) {
							if (apdat_.layout_[cnt].state_ == 0)
								continue;
							if (kairo.unity.util.BitUtil.Check(apdat_.layout_[cnt].flag_, 2))	//ホール目標
							{
								if (money_temp > apdat_.layout_[cnt].cost_) {
									money_temp = apdat_.layout_[cnt].cost_;
								}
							}
							else if (kairo.unity.util.BitUtil.Check(apdat_.layout_[cnt].flag_, 4))	//厨房目標
							{
								if (money_temp2 > apdat_.layout_[cnt].cost_) {
									money_temp2 = apdat_.layout_[cnt].cost_;
								}
							}
							else if (kairo.unity.util.BitUtil.Check(apdat_.layout_[cnt].flag_, 8))
							{
								if (money_temp3 > apdat_.layout_[cnt].cost_) {
									money_temp3 = apdat_.layout_[cnt].cost_;
								}
							}
						}
						
						work.temp_minCost_ = money_temp + money_temp2 + money_temp3;
					} else if (work.task_ == 11) {
						// Task 11 takes the lowest price_ among the foods in pumpkin_sellItem,
						// where element [0] of each int[] is an index into food_; if the list is
						// empty, the value stays at int.MaxValue.
						work.temp_minCost_ = int.MaxValue;
						for (int cnt = 0; cnt < p_data.pumpkin_sellItem.Size(); cnt++) {
							int[] item = (int[])p_data.pumpkin_sellItem.ElementAt(cnt);
							data.Food item_data = apdat_.food_[item[0]];
							if (work.temp_minCost_ > item_data.price_) {
								work.temp_minCost_ = item_data.price_;
							}
						}
					}
				}
				
				
				//お仕事なんか言えイベント
				if ( apdat_.CheckAlreadyEvent( 132 )==false ) {
					//なんか言え
					apdat_.ExecEvent( 132, null, null );
				} else{
					// Event 175 can only fire after event 132 has already run, and only while
					// nowStoreNum is exactly 2.
					if( ( p_data.nowStoreNum == 2) && ( apdat_.CheckAlreadyEvent( 175 )==false ) ) {
						apdat_.ExecEvent( 175, null, null );
					}
				}
				
				
				//------------------------------
				data.ManagePlan target = (data.ManagePlan)ary1.ElementAt(0);
				//------------------------------
				
				
				textLay_ = new kairo.unity.ui.TextLayout();
				// ary1 is known to be non-empty here because of the early return above, so the
				// first candidate's explain_ fills a 218 by 38 text box.
				textLay_.SetSize (218, 38);
				textLay_.SetSpeed(2000);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetLineSpace (4);
				textLay_.SetText(target.explain_);		//説明文
				
				textLay_.Flush();	//きれいにしておきます
				
			} else
			if (type_ == TYPE_TABLE_INFO) {	//テーブル情報リスト
			} else
			if (type_ == TYPE_TABLE_CHANGE) {	// テーブル変更リスト
				// ary1 holds JInteger entries. The value -1 stands for choosing no table and is
				// offered only when this slot already has a furniture_set. Other entries are
				// furnitureSet_ indexes whose setSize_ equals moveMinPerson and whose state_ is
				// not 0.
				ary1 = new java.util.Vector ();
				
				//無いことの確認
				game.Map now_map = apdat_.GetMaps ()[apdat_.GetNowStoreIndex ()];
				game.SetMath setMath = now_map.setmath_node[setMath_index];
				
				//----
				// ナシでの変更可能判定
				//----
				if (setMath.furniture_set != null) {
					//変更ならナシを選ぶ
					ary1.AddElement(new java.lang.JInteger(-1));
				}
				
				//----
				// ほかのテーブルでの変更可能判定
				//----
				
				//変更時の最小テーブル人数
				int moveMinPerson = setMath.data [5]+1;
				// moveMinPerson is data[5] plus 1, except that a data[5] of 2 gives 4 rather than
				// 3; for example, 1 gives 2 and 3 gives 4.
				if (setMath.data [5] == 2) {
					moveMinPerson = setMath.data [5]+2;
				}
				
				for(int data_num = 0; data_num < apdat_.furnitureSet_.Length; data_num++){
					if( moveMinPerson == apdat_.furnitureSet_[data_num].setSize_ && 
					   apdat_.furnitureSet_[data_num].state_ != 0) {
						ary1.AddElement(new java.lang.JInteger(data_num));	//ほかでもいいよーん
					}
				}
				
				// If there is no option, the window pops, queues TYPE_STORE_START with
				// moveMinPerson as a string argument, and returns.
				if (ary1.Size() == 0) {	//なにもなし。変更不可
					formMan_.Pop();
					apdat_.ExecEvent( TYPE_STORE_START, (moveMinPerson)+"", null );
					return true;
				}
				
				// ★１つの場合にそいつがナシの場合に閉じて確認に戻ろう
				if( ary1.Size() == 1 ) {
					java.lang.JInteger xx = (java.lang.JInteger)ary1.ElementAt(0);
					int num = xx.IntValue ();
					
					// If the only option is -1, no real change is possible, so this ends the same
					// way as the empty case.
					if( num == -1 ) {	//ナシを選択中
						//変更できないので変更不可
						formMan_.Pop();
						apdat_.ExecEvent( TYPE_STORE_START, (moveMinPerson)+"", null );
						return true;
					}
				}
				
			
				// ★★移動前の値を探すよ★★
				if (setMath.furniture_set != null) {
					// select_ is advanced once for each entry before the one that Equals the
					// current set, and it starts from its existing value. For example, the list
					// [-1, 3, 7] with current set 7 adds 2. With no match, select_ is advanced by
					// the full list size.
					for( int sel=0;sel < ary1.Size();sel++ ) {
						
						java.lang.JInteger x = (java.lang.JInteger)ary1.ElementAt(sel);
						int num = x.IntValue ();
						
						if( num == -1 ) {
							select_++;
						} else {
							data.FurnitureSet set = apdat_.furnitureSet_[num];
							if ( setMath.furniture_set.Equals(set) ) {
								break;	//あったー！
							}
							select_++;
						}
					}
				}
				
				//今あるテーブルの数を増やす
				if (setMath.furniture_set != null) {
					// The current set's haveNum_ is raised by one while this window opens.
					setMath.furniture_set.haveNum_++;
				}
			}
			else
			if (type_ == TYPE_STORE_START) {	// 営業開始に失敗したとき
			}
			else
			if (type_ == TYPE_AREA_START) {	// 地域営業に失敗したとき
			}
			else
			if (type_ == TYPE_TVNEWS) {	// TVニュースがあるとき
			}else
			if (type_ == TYPE_AREA_INFO || type_ == TYPE_AREA_INFO_FROM_M) {	// 地域情報一覧
				// Event 135 fires only for the FROM_M variant, and only once.
				if (type_ == TYPE_AREA_INFO_FROM_M && apdat_.CheckAlreadyEvent(135)==false) {	//島地図
					apdat_.ExecEvent( 135, null, null );
				}
				
				// page_ and the area position both take the id_ of the store in the
				// GetNowStoreIndex slot.
				data.Store now_store = p_data.now_store[apdat_.GetNowStoreIndex()];
				p_data.Area_setPos (now_store.id_);
				page_ = now_store.id_;
			
			}else
			if (type_ == TYPE_PAYSALARY) {	// 人件費
			}else
			if (type_ == TYPE_PAYSALARY_LIST) {
				ary1 = new java.util.Vector();	//紛らわしいので、防止措置
			}else
			if (type_ == TYPE_FOODSEARCH_PLACE) {	// 民族調理場
				
				// When Init_fs returns false, the window closes before any list is built.
				if (p_data.Init_fs () == false) {
					formMan_.Pop ();
					return true;
				}
				
				ary1 = new java.util.Vector ();
				bool new_flag = false;
				// An fs_ entry is listed only if its state_ is not 0, a non-null store's id_
				// equals its town_, and that store has at least one clerk_kitchen or clerk_hall
				// slot that is not -1. new_ is checked only for entries that pass all these tests.
				for (int i = 0; i < apdat_.fs_.Length; i++) {
					if (apdat_.fs_ [i].state_ == 0)
						continue;
					
					bool openStoreFlag = false;
					int  storeId = -1;
					for (int j = 0; j < p_data.now_store.Length; j++) {
						if (p_data.now_store [j] == null)
							continue;
						if (p_data.now_store [j].id_ != apdat_.fs_[i].town_)	//場所
							continue;
						openStoreFlag = true;
						storeId = j;
						
						break;
					}
					
					// 現在営業していない店はパス
					if (storeId == -1) {
						continue;
					}
					
					// 現在の店内にどこかに厨房か、ホール係がいるか
					bool workCheck = false;
					for (int loop = 0; loop < p_data.now_store [storeId].clerk_kitchen.Length; loop++) {
						if( workCheck == true ) {
							break;
						}
						if (p_data.now_store [storeId].clerk_kitchen [loop] != -1) {
							workCheck = true;
						}
					}
					for (int loop = 0; loop < p_data.now_store [storeId].clerk_hall.Length; loop++) {
						if( workCheck == true ) {
							break;
						}
						if (p_data.now_store [storeId].clerk_hall [loop] != -1) {
							workCheck = true;
						}
					}
					
					// 誰もいないひとらはパス
					if (workCheck == false) {
						continue;
					}
					
					// openStoreFlag is set together with storeId, and storeId -1 has already been
					// skipped, so this test always passes here.
					if (openStoreFlag) {
						ary1.AddElement(apdat_.fs_ [i]);
					}
					
					//新着があるか
					if (apdat_.fs_ [i].new_) {
						new_flag = true;
					}
				}
				
				//新着があるなら
				if (new_flag && apdat_.CheckAlreadyEvent(178) == false) {
					apdat_.ExecEvent( 178, null, null );
				}

				// Event 9 runs on every open, with save_.strs[0] as its argument and no
				// CheckAlreadyEvent guard.
				apdat_.ExecEvent (9, apdat_.save_.strs[0], null);

				p_data.Update_subWinTopClerkId();
			} else
			if (type_ == TYPE_FOODSEARCH_MAIN) {	// 民族メインメニュー
				p_data.SetGetItem_fs ();	//リストゲット
				
				apdat_.PlayBgm(4);
				
			} else
			if (type_ == TYPE_FOODSEARCH_LIST) {	// 民族リストメニュー
			} else
			if (type_ == TYPE_MASKCLERK) {	// 仮面の料理人
			} else
			if (type_ == 60)
			{
				// 店情報には今いる店がいいね
				page_ = apdat_.GetNowStoreIndex();
			
				//店情報の店評価
				data.Store.SetPopularEvaFromSubForm(page_);
			}else
			if(type_==TYPE_GUEST_INFOALL){ // お客様情報
				//情報閲覧チュートリアル
				if (apdat_.CheckAlreadyEvent(137)==false) {
					// This tutorial event fires once; select_ 99 is set on every open.
					apdat_.ExecEvent( 137, null, null );
				}
				//カーソル表示を消す
				select_ = 99;
			}else
			if(type_==TYPE_SETLAYOUT){ // 改築
				// If the current store slot is null, the method returns whatever formMan_.Pop()
				// returns.
				data.Store now_store = p_data.now_store[apdat_.GetNowStoreIndex()];
				if( now_store==null ){
					return formMan_.Pop();
				}
				ary1 = new java.util.Vector();
				// ary1 gets three Vectors, one for each area from 0 to 2, holding owned layouts
				// whose flag_ has bit 1<<(1+area), that is 2, 4 or 8. A layout with several bits
				// appears in several lists.
				for(int area = 0;area < 3;area++){
					java.util.Vector temp = new java.util.Vector ();
					for (int i = 0; i < apdat_.layout_.Length; i++) {
						if (apdat_.layout_ [i].state_ == 0)
							continue;
						
						if (kairo.unity.util.BitUtil.Check (apdat_.layout_ [i].flag_, (1 << (1 + area)))) {
							temp.AddElement (apdat_.layout_ [i]);
							
							//もし現在地が来たら、カーソル位置を変える
							if (apdat_.layout_ [i].category_ == now_store.root_floor_) {
								// reform_index[area] becomes the position, within that area's
								// list, of a layout whose category_ equals root_floor_; if several
								// match, the last one wins.
								p_data.reform_index [area] = temp.Size () - 1;
							}
						}
					}
					ary1.AddElement (temp);
				}
			}
			else
			if (type_ == TYPE_GET_TABLE) {	// テーブル獲得情報
			} else
			if (type_ == TYPE_GET_GUEST) {	// 新しい客取得情報
				// This branch and TYPE_GET_NEWMENU both only call Init_miniChara.
				p_data.Init_miniChara ();
			} else
			if (type_ == TYPE_GET_NEWMENU) {	// 新しい料理
				p_data.Init_miniChara ();
			}else
			if (type_ == TYPE_JOB_CHANGE) {	//　職業変更
			}else
			if (type_ == TYPE_JOB_CHANGE_SETSKILL){	//職業変更の飛び火（技表示）
			} else
			if (type_ == TYPE_JOB_MASTER) {	// マスター
				data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
				// The clerk's name and job name are joined with a tab and passed to LT along with
				// the template.
				string buf = MyFormBase.LT("<po=cm><0>が…<br><1>をついに極めました", clerk.name_ + "\t" + clerk.job_.name_);
				
				textLay_ = new kairo.unity.ui.TextLayout ();
				// This box is the same size as the new-dish box but uses speed 3000 instead of
				// 2000.
				textLay_.SetSize (192, 106);
				textLay_.SetSpeed (3000);
				textLay_.SetColor (SC_WINDOW_BLACK);
				textLay_.SetLineSpace (6);	//行間
				textLay_.SetText (buf);
			} else
			if (type_ == TYPE_NEW_DISH) {	// 新料理
				string buf = "<po=cm>新しい料理を作ってましたが…";
				
				textLay_ = new kairo.unity.ui.TextLayout ();
				textLay_.SetSize (192, 106);
				textLay_.SetSpeed (2000);
				textLay_.SetColor (SC_WINDOW_BLACK);
				textLay_.SetLineSpace (6);	//行間
				textLay_.SetText (buf);
			} else
			if (type_ == TYPE_NEW_DISH_INFO) {	// 新料理
				//いろいろ載せ替え
				p_data.Update_subWinTopClerkId();
			} else
			if (type_ == TYPE_CLERK_LIST) {	// スタッフ情報リスト
			} else
			if (type_ == TYPE_REFORM) {	// 改築
			} else
			if (type_ == TYPE_STORE_NEWOPEN) {	// 出店
			} else
			if (type_ == TYPE_STORE_MOVE) {	// 移動
			} else
			if (type_ == TYPE_STORE_EXTEND) {	// 増設
			} else
			if (type_ == TYPE_MEDAL_INFO) {	// メダル一覧リスト
			} else
			if (type_ == TYPE_MEDAL_GET) {	// メダル詳細リスト
			} else
			if (type_ == TYPE_CLERK_JOBOFFER) {	//職業変更オファー
			} else
			if (type_ == TYPE_PUMPKIN) {	// パンプキンお納め
				//同じものをまとめる
				for (int i = p_data.pumpkin_sellItem.Size ()-1; i >= 0; i--) {
					//情報を探して、今ほかにあるかどうかの判定フラグ
					int[] value = (int[])p_data.pumpkin_sellItem.ElementAt (i);
					// Going from the end, each entry whose food id value[0] also appears earlier
					// adds its count value[1] to the nearest earlier entry and is then removed.
					// Walking backwards keeps lower indexes valid after RemoveElementAt. For
					// example, [[5,1],[7,2],[5,3]] becomes [[5,4],[7,2]].
					bool flag = false;
					for (int j = i-1; j >= 0; j--) {	//あるかサーチ
						int[] t_value = (int[])p_data.pumpkin_sellItem.ElementAt (j);
						if (value [0] == t_value [0]) {	//いる
							flag = true;
							t_value[1] += value[1];	//増やして
							break;	//終了
						}
					}
					
					if (flag) {	//あるので、消す
						p_data.pumpkin_sellItem.RemoveElementAt (i);
					}
				}
				
				////////////////////
				//商品リストを見ていき、在庫があるかを見てみる
				bool existItemFlag = false;
				// After merging, a single entry with a count above 0 is enough.
				for(int i = 0; i < p_data.pumpkin_sellItem.Size();i++){
					int[] value = (int[])p_data.pumpkin_sellItem.ElementAt (i);
					if( value[1] > 0 ){	//在庫あった
						existItemFlag = true;
						break;
					}
				}
				
				//売れるものがないならば
				if( existItemFlag == false ){
					// With nothing in stock, the window pops and queues TYPE_STORE_NEWOPEN.
					// Otherwise it stays open and queues TYPE_NEW_DISH_INFO.
					formMan_.Pop ();
					apdat_.ExecEvent (SubForm.TYPE_STORE_NEWOPEN, null, null);
				} else {
					apdat_.ExecEvent (SubForm.TYPE_NEW_DISH_INFO, null, null);
				}
			} else
			if (type_ == TYPE_RECIPE_GET) {	// レシピ獲得情報
			} else
			if (type_ == TYPE_RECIPE_DICTIONARY) {	// レシピ図鑑
				ary1 = new java.util.Vector ();
				// Only owned recipes, those with state_ not 0, are listed.
				for (int i = 0; i < apdat_.recipe_.Length; i++) {
					if (apdat_.recipe_[i].state_ == 0)
						continue;
					ary1.AddElement (apdat_.recipe_[i]);
				}
				
				if (ary1.Size () == 0) {
					formMan_.Pop ();	//ありませんエラー
					apdat_.ExecEvent (SubForm.TYPE_STORE_MOVE, null, null);
				}
				// Clamp keeps the stored recipe selection within the list bounds.
				p_data.subWindow_recipeSelect_ = main.AppData.Clamp( p_data.subWindow_recipeSelect_, 0, (int)ary1.Size()-1);
				//レシピのチュートリアル
				if (apdat_.CheckAlreadyEvent(136)==false) {
					apdat_.ExecEvent( 136, null, null );
				}
			} else
			if (type_ == TYPE_FOOD_COLLECT) {	// 新料理図鑑
				ary1 = new java.util.Vector ();
				// The first 20 recipes are listed whether or not they are owned.
				for (int i = 0; i < 20; i++) {
					ary1.AddElement (apdat_.recipe_[i]);
				}
				
				if (ary1.Size () == 0) {
					formMan_.Pop ();	//ありませんエラー
					apdat_.ExecEvent (SubForm.TYPE_STORE_MOVE, null, null);
				}
				p_data.subWindow_recipeSelect_ = main.AppData.Clamp( p_data.subWindow_recipeSelect_, 0, (int)ary1.Size()-1);
			} else
			if (type_ == TYPE_GIVE) {	// くれてやる
				ary1 = new java.util.Vector ();
				// 無効なレシピは削る
				int max = apdat_.save_.ints[17];
				if (max > TYPE_FOOD_COLLECT) {
					max = TYPE_MENU_OK;
				}
				for (int i = 0; i < max - TYPE_STORE_POPULAR; i++) {
					ary1.AddElement (apdat_.recipe_[i]);
				}
				
				if (ary1.Size () == 0) {
					formMan_.Pop ();	//ありませんエラー
					apdat_.ExecEvent (SubForm.TYPE_STORE_MOVE, null, null);
				}
				p_data.subWindow_recipeSelect_ = main.AppData.Clamp( p_data.subWindow_recipeSelect_, 0, (int)ary1.Size()-1);
			} else
			if (type_ == TYPE_CHINAMAP) {	// 中国地図
				// condition is refilled with owned menus. Its size, compared against three type
				// constants used as thresholds, sets up to three save_.ints flags, each one nested
				// inside the one before.
				condition.Clear();
				
				//開いてる地方
				for (int i = 0; i < apdat_.menu_.Length; i++) {
					if (apdat_.menu_[i].state_ == 0) {//持ってねえよ
						continue;
					}
					condition.Add(apdat_.menu_[i]);
				}
				
				// 地域マップ記録のチェック
				if (condition.Count > TYPE_CLERK_MANAGER) {
					apdat_.save_.ints[TYPE_TVNEWS] = 1;
					if (condition.Count > TYPE_MASKCLERK) {
						apdat_.save_.ints[TYPE_AREA_INFO_FROM_M] = 1;
						if (condition.Count > TYPE_FOOD_COLLECT) {
							apdat_.save_.ints[TYPE_PAYSALARY] = 1;
						}
					}
				}
				// The sum of six save_.ints slots becomes both the last recipe index listed and
				// the cursor. For example, slots 1,1,0,1,0,0 sum to 3, so recipes 0 to 3 are
				// listed and the cursor is 3.
				apdat_.save_.ints[TYPE_STORE_START] = apdat_.save_.ints[TYPE_AREA_START] + apdat_.save_.ints[TYPE_TVNEWS] + apdat_.save_.ints[TYPE_AREA_INFO] + apdat_.save_.ints[TYPE_AREA_INFO_FROM_M] + apdat_.save_.ints[TYPE_PAYSALARY] + apdat_.save_.ints[TYPE_PAYSALARY_LIST];
				ary1 = new java.util.Vector ();
				for (int i = 0; i < apdat_.save_.ints[TYPE_STORE_START] + 1; i++) {
					ary1.AddElement (apdat_.recipe_[i]);
				}
				
				if (ary1.Size () == 0) {
					formMan_.Pop ();	//ありませんエラー
					apdat_.ExecEvent (SubForm.TYPE_STORE_MOVE, null, null);
				}
				p_data.subWindow_recipeSelect_ = apdat_.save_.ints[TYPE_STORE_START];	//カーソル
			}else
			if(type_==TYPE_STORE_REPORT){ // 各店舗状況ダウンロード
			} else
			if (type_ == TYPE_STORE_INFO_TOP) {	// 店情報
				//店の情報表示チュートリアル
				if (apdat_.CheckAlreadyEvent(134)==false) {
					apdat_.ExecEvent( 134, null, null );
				}
				
				//いろいろ載せ替え
				p_data.Update_subWinTopClerkId();
				
				// All of storeInfoTop_param is zeroed, then slots 0 to 5 count owned foods, plans
				// with state_ 2, furniture sets, recipes, guests and clerks.
				for (int i = 0; i < p_data.storeInfoTop_param.Length; i++) {
					p_data.storeInfoTop_param [i] = 0;
				}
				for (int i = 0; i < apdat_.food_.Length; i++) {
					if (apdat_.food_[i].state_ == 0)	//持ってねえよ
						continue;
					p_data.storeInfoTop_param [0]++;	//知ってる料理件数
				}
				for (int i = 0; i < apdat_.mplan_.Length; i++) {
					if (apdat_.mplan_[i].state_ != 2)
						continue;
					p_data.storeInfoTop_param [1]++;
				}
				for (int i = 0; i < apdat_.furnitureSet_.Length; i++) {
					if (apdat_.furnitureSet_[i].state_ == 0)	//持ってねえよ
						continue;
					p_data.storeInfoTop_param [2]++;	// 持ってるテーブル数
				}
				for (int i = 0; i < apdat_.recipe_.Length; i++) {
					if (apdat_.recipe_[i].state_ == 0)	//持ってねえよ
						continue;
					p_data.storeInfoTop_param [3]++;	// レシピデータ数
				}
				for (int i = 0; i < apdat_.guest_.Length; i++) {
					if (apdat_.guest_[i].state_ == 0)
						continue;
					p_data.storeInfoTop_param [4]++;	// お客数
				}
				for (int i = 0; i < apdat_.clerkData_.Length; i++) {
					if (apdat_.clerkData_ [i].state_ == 0)
						continue;
					p_data.storeInfoTop_param [5]++;	// スタッフ数
				}
			} else
			if (type_ == TYPE_GUEST_STOREEVA) {	// お客情報一覧
			} else
			if (type_ == TYPE_CLERK_ALL) {	// 全員表示
				// 全員表示チュートリアルを通過マークに変更
				if (apdat_.CheckAlreadyEvent(138)==false) {
					apdat_.ExecEvent( 138, null, null );
				}
			}else
			if (type_ == TYPE_STORE_POPULAR) {	// 集客
			} else
			if (type_ == TYPE_NEWGAME) {	// ニューゲーム
			} else
			if (type_ == TYPE_MENUPROVIDE_MAIN) {	//料理提供メインメニューを開いた瞬間の処理
				// SetMenuProvideData runs first, and everything below reads
				// data.Menu.MENUPROVIDE_UPPARAM, whose [0] selects the target, [1] is the amount
				// and [2] receives the shown gain.
				data.Menu.SetMenuProvideData(apdat_.menu_[menu_index]);
				
				//料理提供前のデータ保存
				int[] before_bonus_up = new int[4];
				data.ClerkData clerk = apdat_.clerkData_[clerkData_index];
				for (int i=0;i < before_bonus_up.Length;i++) {
					// disp_v is copied as int before any change, so the gain can be measured
					// against these values after SetDispValue.
					before_bonus_up[i] = (int)clerk.disp_v[i];
				}
				
				//成功したときに挙げる値を当てる
				if (data.Menu.MENUPROVIDE_UPPARAM [0] == 0) {
					// Target 0 raises exp_storage_, and the raw amount is recorded as the gain
					// with no display refresh.
					clerk.exp_storage_ += data.Menu.MENUPROVIDE_UPPARAM [1];
					data.Menu.MENUPROVIDE_UPPARAM [2] = data.Menu.MENUPROVIDE_UPPARAM [1];	//どれだけアップしたか
				} else {
					if (data.Menu.MENUPROVIDE_UPPARAM [0] == 1) {
						clerk.bonus_up [1] += data.Menu.MENUPROVIDE_UPPARAM [1];
					}
					if (data.Menu.MENUPROVIDE_UPPARAM [0] == 2) {
						clerk.bonus_up [0] += data.Menu.MENUPROVIDE_UPPARAM [1];
					}
					if (data.Menu.MENUPROVIDE_UPPARAM [0] == 3) {
						clerk.bonus_up [2] += data.Menu.MENUPROVIDE_UPPARAM [1];
					}
					// For targets 1, 2 and 3, note the index swap: they raise bonus_up[1], [0] and
					// [2]. The gain is disp_v after the refresh minus the snapshot; for example,
					// 40 before and 43 after gives 3.
					clerk.SetDispValue ();	//表示値を更新
					
					if (data.Menu.MENUPROVIDE_UPPARAM [0] == 1) {
						data.Menu.MENUPROVIDE_UPPARAM [2] = clerk.disp_v[1] - before_bonus_up[1];
					}
					if (data.Menu.MENUPROVIDE_UPPARAM [0] == 2) {
						data.Menu.MENUPROVIDE_UPPARAM [2] = clerk.disp_v[0] - before_bonus_up[0];
					}
					if (data.Menu.MENUPROVIDE_UPPARAM [0] == 3) {
						data.Menu.MENUPROVIDE_UPPARAM [2] = clerk.disp_v[2] - before_bonus_up[2];
					}
				}
			} else
			if (type_ == TYPE_MENU_EXPLAIN || type_ == TYPE_FOOD_EXPLAIN) {	//メニュー説明文
				//いろいろ載せ替え
				p_data.Update_subWinTopClerkId();
				
				if (type_ == TYPE_MENU_EXPLAIN) {
					data.Menu target = apdat_.menu_[value1_];
					// An empty en_explain_ closes the window at once and returns the result of
					// base.Pop().
					if( java.lang.StringEx.Length(target.en_explain_) == 0 ) {
						return base.Pop();
					}
					
					textLay_ = new kairo.unity.ui.TextLayout ();
					textLay_.SetSize (ENEXPLAIN_POS[2], ENEXPLAIN_POS[3]);
					textLay_.SetSpeed (2000);
					textLay_.SetColor (SC_WINDOW_BLACK);
					textLay_.SetLineSpace (4);
					textLay_.SetText (target.en_explain_);	//解説文
					
					textLay_.Flush ();	//きれいにしておきます
				}else
				if (type_ == TYPE_FOOD_EXPLAIN) {
					// Same layout as the menu case, but the text comes from food_ indexed by
					// value1_.
					data.Food target = apdat_.food_[value1_];
					if( java.lang.StringEx.Length(target.en_explain_) == 0 ) {
						return base.Pop();
					}
					
					textLay_ = new kairo.unity.ui.TextLayout ();
					textLay_.SetSize (ENEXPLAIN_POS[2], ENEXPLAIN_POS[3]);
					textLay_.SetSpeed (2000);
					textLay_.SetColor (SC_WINDOW_BLACK);
					textLay_.SetLineSpace (4);
					textLay_.SetText (target.en_explain_);	//解説文
					
					textLay_.Flush ();	//きれいにしておきます
				}
			}else
			if (type_ == 99) {	//追加ヘルプウインドウ
				//いろいろ載せ替え
				p_data.Update_subWinTopClerkId();
				
				// The help text is fixed and does not depend on game state.
				textLay_ = new kairo.unity.ui.TextLayout ();
				textLay_.SetSize (ENEXPLAIN_POS[2], ENEXPLAIN_POS[3]);
				textLay_.SetSpeed (2000);
				textLay_.SetColor (SC_WINDOW_BLACK);
				textLay_.SetLineSpace (4);
				textLay_.SetText ("获得菜系菜单页面中三道菜并<co=ff0000>放入菜单中</co>即可解锁相应菜系组合，解锁后组合中包含的菜品属性会获得一定增益，同时美食宝图也会进一步解锁。");	//解説文
				
				textLay_.Flush ();	//きれいにしておきます
			}else
			if (type_ == TYPE_EXPLAIN2) {	//追加ヘルプウインドウ
				// A game width above 240 uses the ENEXPLAIN_POS height and tab-separated text.
				// Narrower screens use a fixed height of 173 with one item per line.
				if (view_.GetGameWidth() > 240) {
					//いろいろ載せ替え
					p_data.Update_subWinTopClerkId();
					
					textLay_ = new kairo.unity.ui.TextLayout ();
					textLay_.SetSize (ENEXPLAIN_POS[2], ENEXPLAIN_POS[3]);
					textLay_.SetSpeed (2000);
					textLay_.SetColor (SC_WINDOW_BLACK);
					textLay_.SetLineSpace (4);
					textLay_.SetText ("玩家在达成以下条件后将会开启新的美食宝图：\n首次解锁菜系组合\t解锁10个菜系组合\t解锁全部菜系组合\t获得10道菜品\t获得60道菜品\t获得全部菜品");	//解説文
					
					textLay_.Flush ();	//きれいにしておきます
				}
				else {
					//いろいろ載せ替え
					p_data.Update_subWinTopClerkId();
					
					textLay_ = new kairo.unity.ui.TextLayout ();
					textLay_.SetSize (ENEXPLAIN_POS[2], 173);
					textLay_.SetSpeed (2000);
					textLay_.SetColor (SC_WINDOW_BLACK);
					textLay_.SetLineSpace (4);
					textLay_.SetText ("玩家在达成以下条件后将会开启新的美食宝图：\n\n首次解锁菜系组合\n解锁10个菜系组合\n解锁全部菜系组合\n获得10道菜品\n获得60道菜品\n获得全部菜品");	//解説文
					
					textLay_.Flush ();	//きれいにしておきます
				}
			}
			// Branches that return early have already popped the window, while every other path,
			// including empty branches, reaches this true.
			return true;
		}
	}
}
