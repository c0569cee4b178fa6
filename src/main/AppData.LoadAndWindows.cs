/*
 * Restores a saved game from one record-store slot into the shared AppData fields, and draws the
 * framed windows, boxes, rounded rectangles and sprite cells used by the screens. LoadGame starts
 * from NewGame, reads one record into a Property, then replays its binary blocks in a fixed order
 * into arrays that already exist. The map block (bins[15]) is read with repairs: a store id found
 * at two positions is unlinked, a map that fails to load takes one extension level off its store,
 * and a store left in slot 2 is moved down to slot 1. Clerks not placed anywhere are then returned
 * to stock, and second-phase deserialization runs on the final layout. The drawing helpers all
 * shift y by half of GameForm.VIEW_Y, and the window helper centres on x 120 in a 240-pixel view.
 */
using System;

using kairo.common.cfg;

using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;


using kairo.unity.form;

using game;
using data;

using form;

using main;

using Vector = java.util.Vector;
using ByteArrayInputStream = java.io.ByteArrayInputStream;
using JSystem = java.lang.JSystem;
using JInteger = java.lang.JInteger;

namespace main {
public partial class AppData
{
	/** ゲームを読み込む. */
	public void LoadGame(int slot, bool auto)
	{
		// Runs first so that every field the blocks below do not overwrite starts from what
		// NewGame sets for this slot.
		NewGame(slot, string.Empty);
		PlayerData p_data = PlayerData.GetInstance();
		RecordStore st = null;
		ByteArrayInputStream bis = null;
		
		int nowdata;
		int sav;
		int i;
		int j;
		int def;
		int k;
		int l;
		int m;
		int n;
		int nn;
		int ee;
		int x;
		int y;
		int z;
		int kit;
		int hall;
		int read;
		int t;
		int ii;
		int iii;
		int iiii;
		int iii2;
		int iii3;
		
		// The slot is written into the system save and stored before the game record is read, so
		// it is kept even when the load below throws.
		currentSaveSlot_ = slot;
		sysSave_.ints[(8)] = slot;
		SaveSystem();
		
		try
		{
			// The handle is held only so the finally block can close it; the record itself is read
			// through the static ReadRecord.
			st = RecordStore.OpenRecordStore(0);
			
			// The record number is the slot plus 1 for a manual save and plus 3 for an auto save;
			// for example, slot 0 reads record 1, or record 3 when auto is true.
			byte[] data = RecordStore.ReadRecord(0, ((!auto) ? (1) : (3)) + currentSaveSlot_);
			// A fresh Property with the default layouts replaces save_, and every later index into
			// ints, pros and bins reads from it.
			save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
			save_.Load(data);
			
if(Config.PRINT) Log.Info("LoadGame" + (save_.ints[(16)] != 1 ? "[NORMAL]" : "[OLD_LOAD]"), null);

			// eventNum_ is sized from eventData_ rather than from the save, and only as many ints
			// as the save holds are copied, so events beyond the saved count stay at zero.
			eventNum_ = new int[eventData_.Length];
			JSystem.Arraycopy(save_.pros[(0)].ints, 0, eventNum_, 0, save_.pros[(0)].ints.Length);
			delayEvents_ = new Vector();
			
			// Block 18 starts with a count followed by that many DelayEvents; a count of 0 leaves
			// delayEvents_ empty.
			bis = new ByteArrayInputStream(save_.bins[(18)]);
			nowdata = StreamUtil.ReadInt(bis);
			for(i=(0);i<(nowdata);i++)
			{
				DelayEvent evt = new DelayEvent();
				evt.Deserialize(bis);
				delayEvents_.AddElement(evt);
			}
			bis.Close();
			
			
			// Each block holds the objects of one array back to back, and Deserialize is called on
			// the existing elements in index order, so every array must have the length it had
			// when the save was written.
			bis = new ByteArrayInputStream(save_.bins[(0)]);
			PlayerData.GetInstance().Deserialize(bis);
			bis.Close();

			bis = new ByteArrayInputStream(save_.bins[(1)]);
			for(sav=(0);sav<(clerkData_.Length);sav++)
			{
				clerkData_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(2)]);
			for(sav=(0);sav<(store_.Length);sav++)
			{
				store_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(3)]);
			for(sav=(0);sav<(furnitureSet_.Length);sav++)
			{
				furnitureSet_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(4)]);
			for(sav=(0);sav<(layout_.Length);sav++)
			{
				layout_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(5)]);
			for(sav=(0);sav<(menu_.Length);sav++)
			{
				menu_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(6)]);
			for(sav=(0);sav<(recipe_.Length);sav++)
			{
				recipe_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(7)]);
			for(sav=(0);sav<(food_.Length);sav++)
			{
				food_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(8)]);
			for(sav=(0);sav<(job_.Length);sav++)
			{
				job_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(9)]);
			for(sav=(0);sav<(mplan_.Length);sav++)
			{
				mplan_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(10)]);
			for(sav=(0);sav<(guest_.Length);sav++)
			{
				guest_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(11)]);
			for(sav=(0);sav<(generation_.Length);sav++)
			{
				generation_[sav].Deserialize(bis);
			}
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(12)]);
			for(sav=(0);sav<(fs_.Length);sav++)
			{
				fs_[sav].Deserialize(bis);
			}
			bis.Close();
			
			// The camera and hm have one block each; hm's per-store lists are changed again below
			// when slot 2 is moved down.
			bis = new ByteArrayInputStream(save_.bins[(13)]);
			camera.Deserialize(bis);
			bis.Close();
			
			bis = new ByteArrayInputStream(save_.bins[(14)]);
			hm.Deserialize(bis);
			bis.Close();
			
			// mapArr records the store id at each map position so that an id seen twice can be
			// found; -1 marks an empty position.
			int[] mapArr = new int[3];
			for(j=(0);j<(mapArr.Length);j++)
			{
				mapArr[j] = (-1);
			}
			// Holds the last map position handled; a value of 2 after a pass ends the retries.
			int loadFinish_index = -1;
			
			// Makes up to four passes, each re-reading bins[15] from its start; a pass stops at
			// the break in the catch once one store has been shrunk, and the next pass tries again
			// with the smaller store.
			for(def=(0);def<(4);def++)
			{
				bis = new ByteArrayInputStream(save_.bins[15]);
				for(k=(0);k<(maps_.Length);k++)
				{
					// Each position begins with an int: -1 for no store, otherwise the index of
					// the store whose map data follows.
					l = StreamUtil.ReadInt(bis);

					// An empty position still counts as handled, so an empty last position also
					// lets the passes end.
					if(l == -1)
					{
						loadFinish_index = k;
						continue;
					}

					// The duplicate check uses the id of the store now at position k, not the
					// index l read from the stream.
					m = p_data.now_store[k].id_;
					mapArr[k] = m;
					
if(Config.PRINT) Log.Info("■AppData.java loadGame() i=" + k + ", nowStoreIndex=" + l + ", store_id=" + m, null);
						
					// If an earlier position holds the same store id, position k is unlinked: its
					// store and map are cleared, the store count drops by one but not below 1, the
					// current index returns to 0, and mplan_[2] goes from state 2 to 1. For
					// example, ids 5, 7, 5 clear position 2 and take a count of 3 down to 2.
					if(k > 0)
					{
						bool lll = false;
						for (int jj = k-1; jj >= 0; jj--) {
							if (mapArr[k] == mapArr[jj]) {
								
if(Config.PRINT) Log.Info("■AppData.java loadGame() i=" + k + ", j="+ jj +", nowStoreIndex=" + l + ", のnow_store, mapの接続を解除します(マップ接続解除)", null);
								
								mapArr[k] = -1;
								p_data.now_store[k] = null;
								p_data.nowStoreNum = ClampMin(p_data.nowStoreNum - 1, 1);
								maps_[k] = null;
								SetNowStoreIndex(0);
								if(mplan_[2].state_ == 2) mplan_[2].ChangeState(1);
								lll = true;
								break;
							}
						}
						
						if(lll)
						{
							loadFinish_index = k;
							continue;
						}
					}
					
					
					// The map goes to maps_[l], the index read from the stream, which can differ
					// from the position k, and Deserialize takes that map's bytes from the shared
					// stream.
					try
					{
if(Config.PRINT) Log.Info("■AppData.java loadGame() chhh i=" + k + ", nowStoreIndex=" + l + ", store_id=" + m, null);

						if(l != -1)
						{
							maps_[l] = new Map(l);
							maps_[l].Deserialize(bis);
						}
						loadFinish_index = k;
					}catch(Exception ex)
					{
						// When a map fails to load, its store loses one extension level (not below
						// 0) and the player gets one extension back. Its menu and clerk arrays are
						// then cut to the capacities of the lower level.
						if ((l != -1) && (p_data.now_store[l] != null)) {
							
if(Config.PRINT) Log.Info("■AppData.java loadGame() エラーの増築数 p_data.now_store["+l+"].extend_num = "+ p_data.now_store[l].extend_num, null);
							
							Store s = p_data.now_store[l];
							s.extend_num = ClampMin(s.extend_num - 1, 0);
							p_data.extendable_num_++;
							
							// Copies are taken because the four fields are replaced below by
							// arrays sized for the lower level.
							int[] oM_s = new int[s.menu_set.Length];
							int[] os_m = new int[s.menu_stock.Length];
							int[] k_c = new int[s.clerk_kitchen.Length];
							int[] h_c = new int[s.clerk_hall.Length];
							for (n=(0);n<(oM_s.Length);n++)
							{
								oM_s[n] = s.menu_set[n];
							}
							for (nn=(0);nn<(os_m.Length);nn++)
							{
								os_m[nn] = s.menu_stock[nn];
							}
							for (ee=(0);ee<(k_c.Length);ee++)
							{
								k_c[ee] = s.clerk_kitchen[ee];
							}
							for (x=(0);x<(h_c.Length);x++)
							{
								h_c[x] = s.clerk_hall[x];
							}
							// The new lengths come from the capacity tables at the lowered
							// extend_num; for example, if capa_kitNum_ gives 3 at level 1 and 2 at
							// level 0, a kitchen array of 3 becomes 2.
							s.menu_set = new int[(s.capa_menuNum_[s.extend_num])];
							s.menu_stock = new int[(s.capa_menuNum_[s.extend_num])];
							s.clerk_kitchen = new int[(s.capa_kitNum_[s.extend_num])];
							s.clerk_hall = new int[(s.capa_hallNum_[s.extend_num])];
							// Menu entries past the new length are dropped; the ones that fit keep
							// their index.
							for (y=(0);y<(oM_s.Length);y++)
							{
								if (y >= s.menu_set.Length)
								{
									continue;
								}
								s.menu_set[y] = oM_s[y];
							}
							for (z=(0);z<(os_m.Length);z++)
							{
								if (z >= s.menu_stock.Length)
								{
									continue;
								}
								s.menu_stock[z] = os_m[z];
							}
							// Kitchen clerks whose seat still exists stay in place, and any clerk
							// in a dropped seat (not -1) is added to clerks_stock so that it is
							// not lost. For example, old [4,9,6] cut to length 2 gives [4,9], with
							// 6 going to stock.
							for (kit=(0);kit<(k_c.Length);kit++)
							{
								if (kit < s.clerk_kitchen.Length)
								{
									s.clerk_kitchen[kit] = k_c[kit];
									continue;
								}
								if (k_c[kit] != -1)
								{
									p_data.clerks_stock.AddElement(new JInteger(k_c[kit]));
								}
							}
							// Hall seats are cut the same way, with dropped hall clerks going to
							// stock.
							for (hall=(0);hall<(h_c.Length);hall++)
							{
								if (hall < s.clerk_hall.Length)
								{
									s.clerk_hall[hall] = h_c[hall];
									continue;
								}
								if (h_c[hall] != -1)
								{
									p_data.clerks_stock.AddElement(new JInteger(h_c[hall]));
								}
							}
							break;
						}
					}
				}
				// Each pass makes its own stream, so this one is closed before the next pass opens
				// another.
				bis.Close();
				
if(Config.PRINT) Log.Info("■AppData.java loadGame() loadFinish_index = "+ loadFinish_index, null);
						
				if(loadFinish_index == 2) break;
			}
				
			
			
//データ削除 (2 1 2 -> 2　-1　-1)
			if(p_data.nowStoreNum == 2 && p_data.now_store[1] == null && p_data.now_store[2] != null)
			{
				// When two stores are counted but slot 1 is empty and slot 2 holds a store, that
				// store moves to slot 1 and the maps are read again, packed into positions 0 and
				// 1.
				Store store = p_data.now_store[2];
				p_data.now_store[1] = store;
				p_data.now_store[2] = null;
				
				// index counts only the maps that were read; empty positions and failed reads do
				// not advance it, and reading stops once two maps are in.
				int index = 0;
				
				// With markers 0, -1, 2, for example, the first map goes to maps_[0], the empty
				// position is skipped, and the third map goes to maps_[1].
				bis = new ByteArrayInputStream(save_.bins[15]);
				for(read=(0);read<(3);read++)
				{
					t = StreamUtil.ReadInt(bis);
					if(t == -1)
					{
						continue;
					}

					try
					{
						maps_[index] = new Map(index);
						maps_[index].Deserialize(bis);
						index++;
						if(index == 2) break;
					}catch(Exception ex)
					{
Log.Info(ex);
						continue;
					}
				}
				bis.Close();
				
				// hm's dishes, humans, clerks and groups for slots 1 and 2 are emptied because
				// they belong to the layout before the move.
				if(hm.dishs[1].Size() > 0) hm.dishs[1].RemoveAllElements();
				if(hm.dishs[2].Size() > 0) hm.dishs[2].RemoveAllElements();
				if(hm.humans_s[1].Size() > 0) hm.humans_s[1].RemoveAllElements();
				if(hm.humans_s[2].Size() > 0) hm.humans_s[2].RemoveAllElements();
				if(hm.clerks_s[1].Size() > 0) hm.clerks_s[1].RemoveAllElements();
				if(hm.clerks_s[2].Size() > 0) hm.clerks_s[2].RemoveAllElements();
				if(hm.groups_s[1].Size() > 0) hm.groups_s[1].RemoveAllElements();
				if(hm.groups_s[2].Size() > 0) hm.groups_s[2].RemoveAllElements();
				
				ChSetTable();
				// This flag makes the end of the load clear slot 1's people again and re-add the
				// moved store's clerks.
				flg_bugIndex2on1=true;
			}
//データ削除 (直したよ！)
			for (ii=(0);ii<(mapArr.Length);ii++)
			{
				// mapArr is cleared because the next check stores stream indices, not store ids.
				mapArr[ii] = (-1);
			}
			// A second full read runs only when the passes did not reach position 2. It repeats
			// the duplicate check on the indices read from the stream, and a failed map read is
			// skipped here without shrinking any store.
			if(loadFinish_index != 2)
			{
				bis = new ByteArrayInputStream(save_.bins[(15)]);
				for(iii=(0);iii<(maps_.Length);iii++)
				{
					int nowStoreIndex = StreamUtil.ReadInt(bis);
					mapArr[iii] = nowStoreIndex;
				
if(Config.PRINT) Log.Info("■AppData.java loadGame() i=" + iii + ", nowStoreIndex=" + nowStoreIndex, null);

					if(iii > 0)
					{
						bool lll = false;
						for (int jj = iii-1; jj >= 0; jj--) {
							if (mapArr[iii] == mapArr[jj]) {
								
if(Config.PRINT) Log.Info("■AppData.java loadGame() i=" + iii + ", j="+ jj +", nowStoreIndex=" + nowStoreIndex + ", のnow_store, mapの接続を解除します(マップ接続解除)", null);
								
								mapArr[iii] = -1;
								p_data.now_store[iii] = null;
								p_data.nowStoreNum = ClampMin(p_data.nowStoreNum - 1, 1);
								maps_[iii] = null;
								SetNowStoreIndex(0);
								if(mplan_[2].state_ == 2) mplan_[2].ChangeState(1);
								lll = true;
								break;
							}
						}
						
						if(lll)
						{
							loadFinish_index = iii;
							continue;
						}
					}
					
					
					try
					{
						
						if(nowStoreIndex != -1)
						{
							maps_[nowStoreIndex] = new Map(nowStoreIndex);
							maps_[nowStoreIndex].Deserialize(bis);
						}
						loadFinish_index = iii;
					}catch(Exception)
					{
						// Unlike the passes above, a failure here only moves on to the next
						// position.
						continue;
					}
				}
				bis.Close();
				
				ChSetTable();
			}
			
//データ削除 unUseclerks_
			for (int unUseclerksIndex = p_data.clerks_stock.Size() - 1; unUseclerksIndex >= 0; unUseclerksIndex--) {
				// Entries of -1 are removed first, walking backward so that RemoveElementAt does
				// not shift entries not yet visited.
				int unUseclerksNo = ((JInteger)p_data.clerks_stock.ElementAt(unUseclerksIndex)).IntValue();
				if(unUseclerksNo == -1) {
					p_data.clerks_stock.RemoveElementAt(unUseclerksIndex);
				}
			}
			// flgs_ marks each clerk that is accounted for: clerks in state 0, clerks seated in
			// any store's kitchen or hall, and clerks already in stock. Any clerk left unmarked is
			// appended to clerks_stock; for example, clerk 3 in state 1 that is neither seated nor
			// stocked is added.
			bool[] flgs_ = new bool[clerkData_.Length];
			for (int flgsI = 0; flgsI < flgs_.Length; flgsI++) {
				flgs_[flgsI] = false;
			}
			for (int clerkDataI = 0; clerkDataI < clerkData_.Length; clerkDataI++)
			{
				if(clerkData_[clerkDataI].state_ == 0)
				{
					flgs_[clerkDataI] = true;
				}
			}

			for (int nowStoreI = 0; nowStoreI < p_data.now_store.Length; nowStoreI++) {
				if (p_data.now_store[nowStoreI] == null) {
					continue;
				}
				Store s2 = p_data.now_store[nowStoreI];
				for (int clerk_kitchenI = 0; clerk_kitchenI < s2.clerk_kitchen.Length; clerk_kitchenI++) {
					if (s2.clerk_kitchen[clerk_kitchenI] == -1) {
						continue;
					}
					// Seat values are used directly as clerkData_ indices, so every non-negative
					// seat must be below clerkData_.Length.
					flgs_[s2.clerk_kitchen[clerk_kitchenI]] = true;
				}
				for (int clerk_hallI = 0; clerk_hallI < s2.clerk_hall.Length; clerk_hallI++) {
					i = s2.clerk_hall[clerk_hallI];
					if (i != -1)
					{
						flgs_[s2.clerk_hall[clerk_hallI]] = true;
					}
				}
			}

			for (int stockI = 0; stockI < p_data.clerks_stock.Size(); stockI++)
			{
				int n3 = ((JInteger)p_data.clerks_stock.ElementAt(stockI)).IntValue();
				if(n3 == -1) {
					continue;
				}
				flgs_[n3] = true;
			}

			for (int i_ = 0; i_ < flgs_.Length; i_++) {
				if(flgs_[i_] == false)
				{
					p_data.clerks_stock.AddElement(new JInteger(i_));
				}
			}
//データ削除

//データ削除 unUse-NowStore
			for(iiii=(0);iiii<(mapArr.Length);iiii++)
			{
				// A last duplicate check runs by store id on the final now_store; a later slot
				// with the same id as an earlier one is unlinked the same way as above, and empty
				// slots keep -1.
				mapArr[iiii] = (-1);
			}
			for(iii2=(0);iii2<(p_data.now_store.Length);iii2++)
			{
				if(p_data.now_store[iii2] == null) continue;
				mapArr[iii2] = p_data.now_store[iii2].id_;
				
if(Config.PRINT) Log.Info("■AppData.java loadGame() 重複チェック(store_id) i=" + iii2 + ", store_id=" + p_data.now_store[iii2].id_, null);
					
				if(iii2 > 0)
				{
					for (int jj = iii2-1; jj >= 0; jj--) {
						if (mapArr[iii2] == mapArr[jj]) {
							
if(Config.PRINT) Log.Info("■AppData.java loadGame() 重複チェック(store_id) i=" + iii2 + ", のnow_store, mapの接続を解除します", null);
							
							mapArr[iii2] = -1;
							p_data.now_store[iii2] = null;
							p_data.nowStoreNum = ClampMin(p_data.nowStoreNum - 1, 1);
							maps_[iii2] = null;
							SetNowStoreIndex(0);
							if(mplan_[2].state_ == 2) mplan_[2].ChangeState(1);
							break;
						}
					}
				}
			}
			
			// This sets the field directly instead of calling ChangeState, and only when there are
			// two stores, mplan_[2] is in state 2 and the event check passes.
			if(CheckAlreadyEvent((76)) && p_data.nowStoreNum == 2 && mplan_[2].state_ == 2)
			{
				mplan_[2].state_ = 1;
			}
				
			
			
			// Second-phase deserialization runs after all repairs, so it sees the final maps_ and
			// now_store; null map positions are skipped, and each map is given its position.
			hm.Deserialize2();
			for(iii3=(0);iii3<(maps_.Length);iii3++)
			{
				if(maps_[iii3] == null) {
					continue;
				}
				maps_[iii3].Deserialize2(iii3);
			}

			// After a move from slot 2, slot 1's lists are emptied again after Deserialize2 runs,
			// and hm gets one clerk for each seated kitchen and hall clerk of the moved store,
			// using that clerk's jobInfo_ and id_.
			if(flg_bugIndex2on1)
			{
				if(hm.dishs[1].Size() > 0) hm.dishs[1].RemoveAllElements();
				if(hm.humans_s[1].Size() > 0) hm.humans_s[1].RemoveAllElements();
				if(hm.clerks_s[1].Size() > 0) hm.clerks_s[1].RemoveAllElements();
				if(hm.groups_s[1].Size() > 0) hm.groups_s[1].RemoveAllElements();
				
				Store s2 = p_data.now_store[1];
				for (n=(0);n<s2.clerk_kitchen.Length;n++)
				{
					if (s2.clerk_kitchen[n]==-1) continue;
					ClerkData clerk = clerkData_[s2.clerk_kitchen[n]];
					hm.AddClerk(1, clerk.jobInfo_, clerk.id_);
				}
				
				for (nn=(0);nn<s2.clerk_hall.Length;nn++)
				{
					if (s2.clerk_hall[nn]==-1) continue;
					ClerkData clerk2 = clerkData_[s2.clerk_hall[nn]];
					hm.AddClerk(1, clerk2.jobInfo_, clerk2.id_);
				}
			}
		
			// Inside the try, so this runs only when every step above has succeeded.
			PlayerData.GetInstance().RefreshStoreParam();
			
		}finally
		{
			// Closes the stream that was open when an exception left the load, and the record
			// store; with no catch here, the exception still reaches the caller.
			if(bis != null) bis.Close();
			bis = null;
			
			if(st != null) st.CloseRecordStore();
			st = null;
		}
		
		// This code after the finally runs only when the load succeeded; linear filtering is on
		// exactly when ints[12] is 1.
		canvas_.SetLinearFilterEnable(save_.ints[(12)] == 1);
		
		// The value 1, logged above as OLD_LOAD, is cleared to 0 once the load is done.
		if(save_.ints[(16)] == 1)
		{
			save_.ints[(16)] = 0;
		}
	}
	
	/** ウィンドウ(上に線がある, Windows-NT系)を描画する.
	 * @param g
	 * @param GWidth ウィンドウの幅
	 * @param GHeight ウィンドウの高さ
	 * @param GTop ウィンドウの上からwhere
	 * @param T_S 題名
	 */
	public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S)
	{
		// Same as the six-argument form with no extra y offset.
		DrawWindow(g, GWidth, GHeight, GTop, T_S, 0);
	}
	
	/** ウィンドウ(上に線がある, Windows-NT系)を描画する.
	 * @param g
	 * @param GWidth ウィンドウの幅
	 * @param GHeight ウィンドウの高さ
	 * @param GTop グラフィックの上からどこまで
	 * @param T_S 題名
	 * @param OY YOFFSET
	 */
	public void DrawWindow(Graphics g, int GWidth, int GHeight, int GTop, string T_S, int OY)
	{
		// The window is centred at x 120 in a 240-pixel view, and its top is OY + VIEW_Y/2 + 120 -
		// GHeight/2 + GTop. For example, GWidth 200, GHeight 100, GTop 0 and OY 0 put the fill at
		// x 20, y 70 + VIEW_Y/2.
		Font F = g.GetFont(null);
		int VIEW_W = (240);
		int VIEW_H = (240);
		OY += (form.GameForm.VIEW_Y / (2));

		g.SetColor(Graphics.GetColorOfRGB((255), (235), (207)));
		// The fill is drawn first so that the two outlines and the title strip land on top of it.
		g.FillRect((120 - GWidth/(2)), (OY + VIEW_H/(2) - GHeight/(2) + GTop), GWidth, GHeight);

		g.SetColor(Graphics.GetColorOfRGB((199), (146), (105)));
		// The dark outline sits one pixel outside the fill, and the light one lies on the fill's
		// own edge.
		g.DrawRect((VIEW_W/(2) - GWidth/(2) - (1)), (OY+ (VIEW_H/(2)) - (GHeight/(2)) - (1) + (GTop) - (1)), (GWidth + (1)), (GHeight + (2)));
		g.SetColor(Graphics.GetColorOfRGB((239), (239), (221)));
		g.DrawRect((VIEW_W/(2) - GWidth/(2)), (OY+ (VIEW_H/(2)) - (GHeight/(2)) - (1) + (GTop) ), (GWidth - (1)), (GHeight));

		// A 17-pixel-high strip of resCom_.img[30], two pixels narrower than the window, is drawn
		// along the top inside the border.
		g.DrawImage(resCom_.img[(30)], (120 - GWidth/(2) + (1)), (OY + VIEW_H/(2) - GHeight/(2) + GTop), 120 - GWidth/(2) + (1), (0), GWidth - 2, (17));

		g.SetColor(form.SubForm.SC_WINDOW_TITLE);
		// The title is centred on x 120 by the width of the plain text, measured without the
		// colour tag wrapped around it; a null title draws only the frame.
		if(T_S != null)
			g.DrawString("<co=462616>"+T_S+"</co>", (120 - F.StringWidth(T_S)/2), (OY + (VIEW_H/(2)) - (GHeight/(2)) - (1) + (GTop) + 3));
	}
	/** シンプルな四角(黄色のやつ)を描く.
	 * @param g
	 * @param BoxX1 元X
	 * @param BoxY1 元Y
	 * @param BoxX2 先X
	 * @param BoxY2 先Y
	 */
	public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2)
	{
		// Same as the six-argument form with no extra y offset.
		DrawBox(g, BoxX1, BoxY1, BoxX2, BoxY2, 0);
	}
	
	/** シンプルな四角(黄色のやつ)を描く.
	 * @param g
	 * @param BoxX1 元X
	 * @param BoxY1 元Y
	 * @param BoxX2 先X
	 * @param BoxY2 先Y
	 * @param OY YOFFSET
	 */
	public void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2, int OY)
	{
		// Width and height are taken from the corners before the offset is added, since both y
		// values shift by the same amount.
		int w = BoxX2 - BoxX1;
		int h = BoxY2 - BoxY1;
		
		BoxY1 += (form.GameForm.VIEW_Y / (2))+ OY;
		BoxY2 += (form.GameForm.VIEW_Y / (2))+ OY;

		// White fill, then three nested one-pixel outlines, each one pixel further in.
		g.SetColor(Graphics.GetColorOfRGB((255), (255), (255)));
		g.FillRect(BoxX1, BoxY1, w, h);
		g.SetColor(Graphics.GetColorOfRGB((232), (187), (161)));
		g.DrawRect(BoxX1, BoxY1, w-(1), h-(1));
		g.SetColor(Graphics.GetColorOfRGB((242), (221), (225)));
		g.DrawRect(BoxX1+(1), BoxY1+(1), w-(2)-(1), h-(2)-(1));
		
		g.SetColor(Graphics.GetColorOfRGB((255), (255), (255)));
		g.DrawRect(BoxX1+(2), BoxY1+(2), w-(4)-(1), h-(4)-(1));
		
		// Frames 0 to 3 of seb 27 go on the corners clockwise from the top left, placed at the
		// corner points themselves rather than inset.
		resCom_.seb[(27)].DrawFrame(g, BoxX1, BoxY1, resCom_.img, (0));
		resCom_.seb[(27)].DrawFrame(g, BoxX2, BoxY1, resCom_.img, (1));
		resCom_.seb[(27)].DrawFrame(g, BoxX2, BoxY2, resCom_.img, (2));
		resCom_.seb[(27)].DrawFrame(g, BoxX1, BoxY2, resCom_.img, (3));
	}
	
	public void DrawArcRect(Graphics g, int x, int y, int w, int h, int r) //丸まった長方形
	{
		// Each straight edge stops r short of the corners, and four quarter arcs of a 2r box close
		// them: top left from 90 degrees, bottom left from 180, top right from 0 and bottom right
		// from 270. The outline reaches x + w and y + h.
		g.DrawLine((x), (y + (r)), (x), (y + (h) - (r)), (1));
		g.DrawLine((x + (w)), (y + (r)), (x + (w)), (y + (h) - (r)), (1));
		g.DrawLine((x + (r)), (y), (x + (w) - (r)), (y), (1));
		g.DrawLine((x + (r)), (y + (h)), (x + (w) - (r)), (y + (h)), (1));
		g.DrawArc((x), (y), (r*(2)), (r*(2)), (90), (90), (1));
		g.DrawArc((x), (y + (h) - ((r*(2)))), (r*(2)), (r*(2)), (180), (90), (1));
		g.DrawArc((x + (w) - ((r*(2)))), (y), (r*(2)), (r*(2)), (0), (90), (1));
		g.DrawArc((x + (w) - ((r*(2)))), (y + (h) - ((r*(2)))), (r*(2)), (r*(2)), (270), (90), (1));
	}
	public void FillArcRect(Graphics g, int x, int y, int w, int h, int r) //丸まった四角
	{
		// Filled as five rectangles (left and right strips r wide, top and bottom strips r high,
		// and the centre) plus four quarter circles. w and h must be at least 2r or sizes go
		// negative; for example, w 20, h 10 and r 3 give a centre of 14 by 4.
		g.FillRect((x), (y + (r)), (r), (h - ((r*(2)))));
		g.FillRect((x + (w) - (r)), (y + (r)), (r), (h - ((r*(2)))));
		g.FillRect((x + (r)), (y), (w - ((r*(2)))), (r));
		g.FillRect((x + (r)), (y + (h) - (r)), (w - ((r*(2)))), (r));
		g.FillRect((x + (r)), (y + (r)), (w - ((r*(2)))), (h - ((r*(2)))));
		g.FillArc((x), (y), (r*(2)), (r*(2)), (90), (90));
		g.FillArc((x), (y + (h) - ((r*(2)))), (r*(2)), (r*(2)), (180), (90));
		g.FillArc((x + (w) - ((r*(2)))), (y), (r*(2)), (r*(2)), (0), (90));
		g.FillArc((x + (w) - ((r*(2)))), (y + (h) - ((r*(2)))), (r*(2)), (r*(2)), (270), (90));
	}
	public void DrawFillArcRect(Graphics g, int x, int y, int w, int h, int r, int r0, int g0, int b0, int r1, int g1, int b1) //丸まった塗りつぶされた四角
	{
		g.SetColor(Graphics.GetColorOfRGB(r0, g0, b0));
		// The fill is inset one pixel on every side and the outline uses w - 1 and h - 1, so the
		// shape stays inside w by h. For example, x 0 and w 10 give a fill over x 1 to 8 and an
		// outline over x 0 to 9.
		FillArcRect(g, (x + (1)), (y + (1)), (w - ((1*(2)))), (h - ((1*(2)))), r);
		g.SetColor(Graphics.GetColorOfRGB(r1, g1, b1));
		DrawArcRect(g, (x), (y), (w - (1)), (h - (1)), r);
	}
	
	public void Draw3DBox(Graphics g, int offset_x, int offset_y, int width, int height, int[][] colors)
	{
		int x = offset_x;
		int y = offset_y;
		int w = width;
		int h = height;
		// Each colors row is r, g, b: row 0 is the outer outline, row 2 the inner top and left
		// lines, row 3 the inner bottom and right lines, and row 1 the fill two pixels in.
		g.SetColor(Graphics.GetColorOfRGB(colors[0][0], colors[0][1], colors[0][2]));
		g.DrawRect(x, y, w-(1), h-(1));
		int x_inn = offset_x + (1);
		int y_inn = offset_y + (1);
		int w_inn = width - (2);
		int h_inn = height - (2);

		g.SetColor(Graphics.GetColorOfRGB(colors[2][0], colors[2][1], colors[2][2]));
		g.DrawLine(x_inn, y_inn, x_inn+w_inn-(1), y_inn, (1));
		g.DrawLine(x_inn, y_inn+(1), x_inn, y_inn+h_inn-(2), (1));
		g.SetColor(Graphics.GetColorOfRGB(colors[3][0], colors[3][1], colors[3][2]));
		g.DrawLine(x_inn, y_inn+h_inn-(1), x_inn+w_inn-(1), y_inn+h_inn-(1), (1));
		g.DrawLine(x_inn+w_inn-(1), y_inn+(1), x_inn+w_inn-(1), y_inn+h_inn-(2), (1));
		
		int x_inn_inn = offset_x + (2);
		int y_inn_inn = offset_y + (2);
		int w_inn_inn = width - (2) - (2);
		int h_inn_inn = height - (2) - (2);
		g.SetColor(Graphics.GetColorOfRGB(colors[1][0], colors[1][1], colors[1][2]));
		g.FillRect(x_inn_inn, y_inn_inn, w_inn_inn, h_inn_inn);
	}
	
	/** 画面のトップに指定formが配置されているかを返す.
	 * @param formBase フォーム
	 * @return 指定formが配置されていればtrue
	 */
	public bool IsTopForm(FormBase formBase)
	{
		FormManager fmInstance = FormManager.GetInstance();
		// Compares references with the form that FormManager reports as top.
		return formBase == fmInstance.GetTopForm();
	}
	
	public int DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000)
	{
		// -1 for both limits keeps each sprite's own size.
		return DrawSeb(g, x, y, seb, imgs, frame, w1000, h1000, -1, -1);
	}
	
	/** 
	 * @param g
	 * @param x
	 * @param y
	 * @param seb
	 * @param imgs
	 * @param frame
	 * @param w1000 評価
	 * @param h1000 評価
	 * @return 表示結果の横幅
	 */
	public int DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int w1000, int h1000, int maxWidth, int maxHeight)
	{
		// Returns the rightmost x any scaled sprite reaches, or x itself when nothing is drawn.
		// Each size is multiplied by the scale and divided by EVA_MAX; for example, at half of
		// EVA_MAX a 40-wide sprite at offset 5 is drawn 20 wide and gives x + 25.
		int spriteMaxX = x;
		
		w1000 = Clamp(w1000, 0, EVA_MAX);
		h1000 = Clamp(h1000, 0, EVA_MAX);
		// A scale of zero or less on either axis draws nothing and returns x.
		if (w1000 <= 0 || h1000 <= 0) return spriteMaxX;
		
		int[][] sprites = seb.GetSprites(frame);
		for(int i=0;i<sprites.Length;i++)
		{
			int[] spriteData = sprites[i];
			// As used here, sprite entries 1 to 7 are the image index, source x and y, size, and
			// offset from x and y. A maxWidth or maxHeight other than -1 replaces the size before
			// scaling rather than capping it.
			int draw_w = spriteData[4];
			int draw_h = spriteData[5];
			if(maxWidth != -1) draw_w = maxWidth;
			if(maxHeight != -1) draw_h = maxHeight;
			Image img = imgs[spriteData[1]];
			// The multiply comes before the divide, so the scaled size is truncated to an integer.
			g.DrawImage(img, (x + spriteData[6]), (y + spriteData[7]), spriteData[2], spriteData[3], draw_w * w1000/EVA_MAX, draw_h * h1000/EVA_MAX);
			int spriteX = (x + spriteData[6] + draw_w * w1000/EVA_MAX);
			if(spriteMaxX < spriteX)
			{
				spriteMaxX = spriteX;
			}
		}

		return spriteMaxX;
	}
	
	public void DrawSeb(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int ucnt)
	{
		// ucnt moves the source x by whole sprite widths to pick a cell from a horizontal strip;
		// for example, source x 0, width 16 and ucnt 3 read from x 48.
		int[][] sprites = seb.GetSprites(frame);
		for(int i=0;i<sprites.Length;i++)
		{
			int[] spriteData = sprites[i];
			Image img = imgs[spriteData[1]];
			if(spriteData[2] + ucnt * spriteData[4] + spriteData[4] < img.GetWidth())
			{
				g.DrawImage(img, (x + spriteData[6]), (y + spriteData[7]), spriteData[2] + ucnt * spriteData[4], spriteData[3], spriteData[4], spriteData[5]);
			}else
			{
				g.DrawImage(img, (x + spriteData[6]), (y + spriteData[7]), spriteData[2] + ucnt * spriteData[4], spriteData[3], spriteData[4], spriteData[5]);
			}
		}
	}
	
	public void DrawSebV(Graphics g, int x, int y, Seb seb, Image[] imgs, int frame, int vcnt)
	{
		// vcnt moves the source y by whole sprite heights in the same way, for strips laid out
		// vertically.
		int[][] sprites = seb.GetSprites(frame);
		for(int i=0;i<sprites.Length;i++)
		{
			int[] spriteData = sprites[i];
			Image img = imgs[spriteData[1]];
			if(spriteData[3] + vcnt * spriteData[5] + spriteData[5] < img.GetHeight())
			{
				g.DrawImage(img, (x + spriteData[6]), (y + spriteData[7]), spriteData[2], spriteData[3] + vcnt * spriteData[5], spriteData[4], spriteData[5]);
			}else
			{
				g.DrawImage(img, (x + spriteData[6]), (y + spriteData[7]), spriteData[2], spriteData[3] + vcnt * spriteData[5], spriteData[4], spriteData[5]);
			}
		}
	}
}}
