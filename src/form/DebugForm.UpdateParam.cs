/*
 * Runs one input update of a paged debug menu, where state_ picks the page and select_ the
 * highlighted row. On each page, Up and Down move select_ and wrap within that page's row count.
 * Row 0 on every page switches pages with Left, Right or X. The other rows either step tuning
 * values held in static fields and shared arrays of other classes, using clamping or wraparound,
 * or run one-shot actions such as unlocking content, playing sounds or opening sub-forms. These
 * edits change the running game straight away. The method returns formMan_.Pop()'s result when the
 * soft Back label is pushed, and true otherwise.
 */
using System;
using main;
using data;
using java.util;
using java.lang;

namespace form
{
	public partial class DebugForm : MyFormBase
	{
		/// <summary>
		/// Key codes passed to the canvas_ key checks and to IsPushSoftLabel. The four directions
		/// and X are distinct single bits, so no two of them share a flag. SOFT_BACK is only passed
		/// to IsPushSoftLabel. In this method, repeat checks step values and pulse checks mostly
		/// trigger one-shot actions.
		/// </summary>
		static class DebugKey
		{
			public const int LEFT = 65536;
			public const int UP = 131072;
			public const int RIGHT = 262144;
			public const int DOWN = 524288;
			public const int X_BUTTON = 1048576;
			public const int SOFT_BACK = 2;
		}
		
		/// <summary>
		/// Only the branch for the current state_ runs in an update. Each branch reads keys, writes
		/// the affected fields and ends with the Back check. Nothing is buffered, so every edit is
		/// visible to the rest of the game as soon as this returns.
		/// </summary>
		public bool Update_param()
		{
			// Page 0 has 15 rows (0 to 14): sound preview, opening timing values, on-screen debug
			// counters, table-use-time display and reset, guest script runs and an event trigger.
			if(state_ == 0) {
				
				// C# % keeps the sign of its left operand, so the row count is added before taking
				// the remainder. With 15 rows, Up on row 0 gives (0-1+15)%15 = 14, and Down on row
				// 14 gives (14+1+15)%15 = 0.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+15)%15;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+15)%15;
				}
				
				// Row 0 switches pages on every page. state_ only changes while select_ is 0, so a
				// new page always opens on its row 0, which exists whatever that page's row count.
				// Left from page 0 gives ELEMENT_MAX-1, and Right or X from page ELEMENT_MAX-1
				// gives 0.
				if(select_ == 0) {
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	state_ = (state_-1+ELEMENT_MAX)%ELEMENT_MAX;
					// Right adds 0 instead of ELEMENT_MAX because state_ is never negative here. X
					// does the same as Right.
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	state_ = (state_+1+0)%ELEMENT_MAX;
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON))	state_ = (state_+1+0)%ELEMENT_MAX;
				}
				if(select_ == 1) {
					// Wraps over the BGM list, which is the first entry of SOUND_FILENAME. An
					// empty list would make the remainder divide by zero.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	ch_bgmIndex = (ch_bgmIndex-1+AppData.SOUND_FILENAME[0].Length)%AppData.SOUND_FILENAME[0].Length;
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	ch_bgmIndex = (ch_bgmIndex+1+AppData.SOUND_FILENAME[0].Length)%AppData.SOUND_FILENAME[0].Length;
					// Left and Right only change ch_bgmIndex. Playback happens only when X is
					// pulsed.
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON))		apdat_.PlayBgm( ch_bgmIndex );
				}
				if(select_ == 2) {
					// Wraps over the sound effect list, which is the second entry of
					// SOUND_FILENAME, in the same way as the BGM row.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	ch_seIndex = (ch_seIndex-1+AppData.SOUND_FILENAME[1].Length)%AppData.SOUND_FILENAME[1].Length;
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	ch_seIndex = (ch_seIndex+1+AppData.SOUND_FILENAME[1].Length)%AppData.SOUND_FILENAME[1].Length;
					// Effect numbers come after the BGM numbers, so the index is shifted by the
					// BGM count. With 10 BGM files, effect index 2 is played as 12.
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON))		apdat_.PlaySe( ch_seIndex+AppData.SOUND_FILENAME[0].Length );
				}
				if(select_ == 3) {
					// Steps by 1 and stays within 0..144. At 0, Left gives ClampMin(-1, 0) = 0. At
					// 144, Right gives ClampMax(145, 144) = 144.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	GameForm.openSe_fadeInStart = AppData.ClampMin( GameForm.openSe_fadeInStart-1, 0 );
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	GameForm.openSe_fadeInStart = AppData.ClampMax( GameForm.openSe_fadeInStart+1, 144 );
				}
				if(select_ == 4) {
					// Same stepping as the row above, with an upper bound of 1440.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	GameForm.openSe_bgmReStart = AppData.ClampMin( (GameForm.openSe_bgmReStart-1), 0 );
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	GameForm.openSe_bgmReStart = AppData.ClampMax ( (GameForm.openSe_bgmReStart+1), 1440 );
				}
				if(select_ == 5) {
					// 1 - x flips 0 and 1, so Left and Right do the same thing on this row and on
					// the three display-flag rows after it.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	GameForm.SHOW_FPS = (1 - GameForm.SHOW_FPS);
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	GameForm.SHOW_FPS = (1 - GameForm.SHOW_FPS);
				}
				if(select_ == 6) {
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	GameForm.SHOW_MEMORY = (1-GameForm.SHOW_MEMORY);
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	GameForm.SHOW_MEMORY = (1-GameForm.SHOW_MEMORY);
				}
				if(select_ == 7) {
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	GameForm.SHOW_PDTIME = (1-GameForm.SHOW_PDTIME);
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	GameForm.SHOW_PDTIME = (1-GameForm.SHOW_PDTIME);
				}
				if(select_ == 8) {
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	GameForm.SHOW_CHUUSER = (1-GameForm.SHOW_CHUUSER);
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	GameForm.SHOW_CHUUSER = (1-GameForm.SHOW_CHUUSER);
				}
				// One-shot: X runs RouteSeachOut on p_data once per press. Left and Right do
				// nothing on this row.
				if(select_ == 9 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON)){
					p_data.RouteSeachOut();
				}
				if(select_ == 10) {
					// num__ makes the table-use-time display a three-way cycle 0, 1, 2. Left from
					// 0 gives (0-1+3)%3 = 2.
					int num__ = 3;
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	game.Map.FLG_DISP_TABLEUSETIME = (game.Map.FLG_DISP_TABLEUSETIME-1+num__)%num__;
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	game.Map.FLG_DISP_TABLEUSETIME = (game.Map.FLG_DISP_TABLEUSETIME+1+num__)%num__;
				}
				// X resets both recorded use-time arrays in one pass.
				if(select_ == 11 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON)){
					// The loop length comes from the MIN array only, so the MAX array must be at
					// least as long for every entry to be reset.
					for( int i=0; i<game.Map.TEMP_USETIME_MIN.Length; i++ ){
						game.Map.TEMP_USETIME_MIN[i] = -1;
						game.Map.TEMP_USETIME_MAX[i] = -1;
					}
				}
				if(select_ == 12) {
					// Picks a guest by wrapping over apdat_.guest_. Right also adds the length,
					// which does not change the result for an index that is not negative.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	guest_index = (guest_index-1+(apdat_.guest_.Length))%(apdat_.guest_.Length);
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	guest_index = (guest_index+1+(apdat_.guest_.Length))%(apdat_.guest_.Length);
				}
				if(select_ == 13) {
					// Picks one of three script slots for the guest chosen on row 12. The guest's
					// execsScript_ needs at least three entries for every slot to be usable.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	guest_script_index = (guest_script_index-1+3)%3;
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	guest_script_index = (guest_script_index+1+3)%3;
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON)){
						// X runs the chosen slot's script of the chosen guest. The resource string
						// and the guest's id_ are passed along with it.
						data.Guest g = apdat_.guest_[guest_index];
						string resource = null;
						// resource is null right before the check, so the call always gets
						// apdat_.save_.strs[0].
						if(resource == null) resource = apdat_.save_.strs[0];
						apdat_.ExecuteScript( g.execsScript_[guest_script_index], true, resource, null, 0, g.id_ );
					}
				}
				// This row is matched through PAGEOFF_ANIME. X first runs event 76 through
				// ExecEvent and then sets state_ of mplan_[2] to 2, in that order.
				if(select_ == PAGEOFF_ANIME && canvas_.CheckKeyPulse(DebugKey.X_BUTTON)){
					apdat_.ExecEvent(76, null, null );
					apdat_.mplan_[2].state_ = 2;
				}
				// Back returns at once with Pop()'s result and skips the final return true. Every
				// page ends with this same check.
				if(apdat_.IsPushSoftLabel(DebugKey.SOFT_BACK)) return formMan_.Pop();
			}else
			if(state_ == 1) {
				
				// Page 1 has 15 rows of one-shot unlocks. On rows 1 to 14, an X pulse or a Right
				// repeat applies the row's action, and Left does nothing. Each action sets its own
				// CH_ID_* field to 1 once it has run.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+15)%15;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+15)%15;
				}
				
				if(select_ == 0) {
					// Row 0 switches pages exactly as on page 0.
					if(canvas_.CheckKeyRepeat(DebugKey.LEFT))	state_ = (state_-1+ELEMENT_MAX)%ELEMENT_MAX;
					if(canvas_.CheckKeyRepeat(DebugKey.RIGHT))	state_ = (state_+1+0)%ELEMENT_MAX;
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON))	state_ = (state_+1+0)%ELEMENT_MAX;
				}
				if(select_ == 1) {
					// Right is read as a repeat, so holding it applies the action again. The rows
					// that only move entries out of state_ 0 then find nothing left to change.
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						// Each clerk still in state_ 0 is moved to state 1. Its index i is
						// appended to p_data.clerks and to p_data.clerks_stock, wrapped as a
						// JInteger, whenever IndexOf returns -1. Clerks already past state 0 are
						// skipped entirely.
						for( int i=0; i<apdat_.clerkData_.Length; i++ ){
							if( apdat_.clerkData_[i].state_ == 0 ){
								apdat_.clerkData_[i].ChangeState(1);
								if( p_data.clerks.IndexOf(apdat_.clerkData_[i]) == -1 ){
									p_data.clerks.AddElement( new java.lang.JInteger(i) );
								}
								if( p_data.clerks_stock.IndexOf(apdat_.clerkData_[i]) == -1 ){
									p_data.clerks_stock.AddElement( new java.lang.JInteger(i) );
								}
							}
						}
						CH_ID_ALLFIND_CLERK = 1;
						// Called once, after the loop, so it runs after every clerk above has been
						// added to the lists.
						p_data.SetClerkBelongStoreId();
					}
				}
				if(select_ == 2) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						for( int i=0; i<apdat_.furnitureSet_.Length; i++ ){
							// Same pattern for furniture sets: only those in state_ 0 move to
							// state 1.
							if( apdat_.furnitureSet_[i].state_ == 0 ) apdat_.furnitureSet_[i].ChangeState( 1 );
						}
						CH_ID_ALLFIND_FSET = 1;
					}
				}
				if(select_ == 3) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						for( int i=0; i<apdat_.fs_.Length; i++ ){
							// Same pattern again for the fs_ entries.
							if( apdat_.fs_[i].state_ == 0 ) apdat_.fs_[i].ChangeState( 1 );
						}
						CH_ID_ALLFIND_FS = 1;
					}
				}
				if(select_ == 4) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						// Sets the first field of every conquest row of every fs_ entry to 1.
						// There is no state check, so entries in any state are changed.
						for( int i=0; i<apdat_.fs_.Length; i++ ){
							for( int j=0; j<apdat_.fs_[i].conquest.Length; j++ ){
								apdat_.fs_[i].conquest[j][0] = 1;
							}
						}
						CH_ID_ALLFIND_FS_TRESURE = 1;
					}
				}
				if(select_ == 5) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						for( int i=0; i<apdat_.menu_.Length; i++ ){
							// FindMenu is applied to every menu, with no state check here.
							data.Menu.FindMenu(apdat_.menu_[i]);
						}
						CH_ID_ALLFIND_MENU = 1;
					}
				}
				if(select_ == 6) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						for( int i=0; i<apdat_.food_.Length; i++ ){
							// Each food also has haveNum_ overwritten with 99, whatever count it
							// held before.
							data.Food.FindFood(apdat_.food_[i]);
							apdat_.food_[i].haveNum_ = 99;
						}
						CH_ID_ALLFIND_FOOD = 1;
					}
				}
				if(select_ == 7) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON)
					 || canvas_.CheckKeyRepeat(DebugKey.RIGHT) ){
						// Unlike the other rows, every job is passed to ChangeState(1) whatever
						// its current state_ is.
						for( int i=0; i<apdat_.job_.Length; i++ ){
							apdat_.job_[i].ChangeState( 1 );
						}
						for( int i=0; i<apdat_.clerkData_.Length; i++ ){
							var c = apdat_.clerkData_[i];
							// Every skill_learnState entry of every clerk becomes 1. After the
							// loops, JOBCHANGE_ALLOK is set on the Job class as a whole.
							for( int j=0; j<c.skill_learnState.Length; j++ ){
								c.skill_learnState[j] = 1;
							}
						}
						CH_ID_ALLFIND_JOB = 1;
						data.Job.JOBCHANGE_ALLOK = true;
					}
				}
				if(select_ == 8) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON)
					 || canvas_.CheckKeyRepeat(DebugKey.RIGHT) ){
						for( int i=0; i<apdat_.recipe_.Length; i++ ){
							// Only recipes still in state_ 0 are moved to state 1.
							if( apdat_.recipe_[i].state_ == 0 ){
								apdat_.recipe_[i].ChangeState( 1 );
							}
						}
						CH_ID_RECIPE = 1;
					}
				}
				if(select_ == 9) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON)
					 || canvas_.CheckKeyRepeat(DebugKey.RIGHT) ){
						// Walks every store slot and skips null ones. In each store, menu_stock is
						// set to 0 for every slot whose menu_set entry is not -1. menu_stock is
						// indexed over menu_set's length, so it must be at least as long.
						for( int i=0; i<p_data.now_store.Length; i++ ){
							if( p_data.now_store[i] == null ){
								continue;
							}
							for( int j=0; j<p_data.now_store[i].menu_set.Length; j++ ){
								if( p_data.now_store[i].menu_set[j]==-1 ) continue;
								p_data.now_store[i].menu_stock[j] = 0;
							}
						}
						CH_ID_ALLMENUSET_STOCK0 = 1;
					}
				}
				// Guests in state_ 0 move to state 1, followed by the generation_ entries.
				if(select_ == 10) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON)
					 || canvas_.CheckKeyRepeat(DebugKey.RIGHT) ){
						for( int i=0; i<apdat_.guest_.Length; i++ ){
							if( apdat_.guest_[i].state_ == 0 ) apdat_.guest_[i].ChangeState( 1 );
						}
						// The bound Length-1 leaves the last generation_ entry untouched.
						for( int i=0; i<apdat_.generation_.Length-1; i++ ){
							if( apdat_.generation_[i].state_ == 0 ){
								apdat_.generation_[i].ChangeState( 1 );
							}
						}
						CH_ID_ALLFIND_GUEST = (1);
					}
				}
				if(select_ == 11) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON)
					 || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						// Every mplan_ entry is passed to ChangeState(1) with no state check, and
						// then extendable_num_ is set to 99.
						for( int i=0; i<apdat_.mplan_.Length; i++ ){
							apdat_.mplan_[i].ChangeState( 1 );
						}
						p_data.extendable_num_ = (99);
						CH_ID_MPLAN = (1);
					}
				}
				if(select_ == 12) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ||
					 canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						for( int i=0; i<apdat_.guest_.Length; i++ ){
							var guest_ = apdat_.guest_[i];
							// Sets storeEva_highScore of every guest to 100.
							guest_.storeEva_highScore = 100;
						}
						CH_ID_GUESTALL100 = (1);
					}
				}
				if(select_ == 13) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ||
					 canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						for( int i=0; i<apdat_.clerkData_.Length; i++ ){
							// For each clerk, every job level is set to 5 first. SetClerkJobData
							// and then SetDispValue run after that, so both calls come after the
							// new levels are written.
							for( int j=0; j<apdat_.clerkData_[i].job_lv_.Length; j++ ){
								apdat_.clerkData_[i].job_lv_[j] = (5);
							}
							apdat_.clerkData_[i].SetClerkJobData();
							apdat_.clerkData_[i].SetDispValue();
						}
						CH_ID_CLERK_STRENGTH = (1);
					}
				}
				if(select_ == PAGEOFF_ANIME) {
					if(canvas_.CheckKeyPulse(DebugKey.X_BUTTON)
					 || canvas_.CheckKeyRepeat(DebugKey.RIGHT)){
						// Writes the customer limit of 160 and both appearance rates of 5 first.
						// SetHumanAppearData is then called for indices 0, 1 and 2, after those
						// writes. Row 1 of page 23 runs the same sequence.
						game.HumanManager.USERCH_LIMIT_PARSENT = (160);
						data.PlayerData.APPEAR_RATE_MIN = (5);
						data.PlayerData.APPEAR_RATE_MAX = (5);
						for( int i=0; i<3; i++ ){
							p_data.SetHumanAppearData( i );
						}
						CH_ID_ADVERTISE = (1);
					}
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK )) return formMan_.Pop();
			}else
			if(state_ == 2) {
				// Page 2 has 8 rows: four priority values within 0..1000 and three layout choices.
				if(canvas_.CheckKeyRepeat( DebugKey.UP )) select_ = ( select_-1+8 )%8;
				if(canvas_.CheckKeyRepeat( DebugKey.DOWN )) select_ = ( select_+1+8 )%8;
				
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					// Left lowers the value by 1 down to 0, and Right raises it by 1 up to 1000.
					// Rows 2 to 4 use the same bounds.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.USERCH_LIMIT_PARSENT = AppData.ClampMin((game.HumanManager.USERCH_LIMIT_PARSENT-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.USERCH_LIMIT_PARSENT = AppData.ClampMax((game.HumanManager.USERCH_LIMIT_PARSENT+1),1000);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.PRIORITY_LEVEL_OLDER = AppData.ClampMin((game.HumanManager.PRIORITY_LEVEL_OLDER-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.PRIORITY_LEVEL_OLDER = AppData.ClampMax((game.HumanManager.PRIORITY_LEVEL_OLDER+1),1000);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.PRIORITY_LEVEL_CARRY = AppData.ClampMin((game.HumanManager.PRIORITY_LEVEL_CARRY-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.PRIORITY_LEVEL_CARRY = AppData.ClampMax((game.HumanManager.PRIORITY_LEVEL_CARRY+1),1000);
				}
				
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.PRIORITY_LEVEL_REGI = AppData.ClampMin( (game.HumanManager.PRIORITY_LEVEL_REGI-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.PRIORITY_LEVEL_REGI = AppData.ClampMax( (game.HumanManager.PRIORITY_LEVEL_REGI+1),1000);
				}
				
				if( select_==5 ) {
					// ary1 holds three Vectors, one for each store field written below. size is
					// the entry count of the first Vector, and CH_ID_LAYOUT[0] wraps within it. An
					// empty Vector gives size 0, and the remainder then divides by zero.
					var size = ((java.util.Vector)ary1.ElementAt(0)).Size();
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_LAYOUT[0] = (CH_ID_LAYOUT[0]-1+size)%(size);
					// Right needs no added size because the index is never negative.
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_LAYOUT[0] = (CH_ID_LAYOUT[0]+1)%(size);
				}
				if( select_==6 ) {
					// Same as the row above, for the second Vector and CH_ID_LAYOUT[1].
					// CH_ID_LAYOUT needs three entries.
					var size = ((java.util.Vector)ary1.ElementAt(1)).Size();
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_LAYOUT[1] = (CH_ID_LAYOUT[1]-1+size)%(size);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_LAYOUT[1] = (CH_ID_LAYOUT[1]+1)%(size);
				}
				if( select_==7 ) {
					var size = ((java.util.Vector)ary1.ElementAt(2)).Size();
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_LAYOUT[2] = (CH_ID_LAYOUT[2]-1+size)%(size);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_LAYOUT[2] = (CH_ID_LAYOUT[2]+1)%(size);
				}
				// Any Left or Right on rows 5 to 7 writes all three chosen layouts into the
				// current store, not only the one that changed. This runs after the rows above
				// have already stepped CH_ID_LAYOUT.
				if( select_>=5 && select_<=7 ){
					bool debugUpdate = false;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) debugUpdate = true;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) debugUpdate = true;
					if( debugUpdate ){
						data.Store store = p_data.now_store[apdat_.GetNowStoreIndex()];
						for( int i=0; i<3; i++ ){
							// Entry i of ary1 is indexed by CH_ID_LAYOUT[i] and cast to Layout.
							// Its root_index_ goes to root_floor_, root_wall_ or root_regi_ for i
							// = 0, 1 or 2.
							var layout_ = (Layout)((java.util.Vector)ary1.ElementAt(i)).ElementAt(CH_ID_LAYOUT[i]);
							if( i==0 ) store.root_floor_ = layout_.root_index_;
							if( i==1 ) store.root_wall_ = layout_.root_index_;
							if( i==2 ) store.root_regi_ = layout_.root_index_;
						}
						// SetAllDraw on the game form is called once, after all three fields are
						// written.
						apdat_.frmGame_.SetAllDraw();
					}
				}
				
				if( apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 3) {
				
				// Page 3 has a 15-row wrap, but only rows 0, 1 and 3 to 6 act. Rows 2 and 7 to 14
				// can be selected with no effect.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+15)%15;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+15)%15;
				}
				if( select_==0 ) {
					// Row 0 switches pages exactly as on the other pages.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				
				if( select_==1 ) {
					// While row 1 is selected, SelectMoveStoreIndex runs every update with the
					// current value, and its result is stored back. No key is checked here, so the
					// value only changes through what that call returns.
					CH_ID_SELECTMAP = p_data.SelectMoveStoreIndex(CH_ID_SELECTMAP);
				}
				if( select_==3 ) {
					// The appearance rate bounds step by 5 within 0..1000. At 0, Left gives
					// ClampMin(-5, 0) = 0.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.APPEAR_RATE_MIN = AppData.ClampMin( (data.PlayerData.APPEAR_RATE_MIN-5),0 );
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.APPEAR_RATE_MIN = AppData.ClampMax( (data.PlayerData.APPEAR_RATE_MIN+5),1000 );
				}
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.APPEAR_RATE_MAX = AppData.ClampMin( (data.PlayerData.APPEAR_RATE_MAX-5),0 );
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.APPEAR_RATE_MAX = AppData.ClampMax( (data.PlayerData.APPEAR_RATE_MAX+5),1000 );
				}
				if( select_==5 ) {
					// The appearance counts step by 1 within 0..1000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.APPEAR_NUM_MIN = AppData.ClampMin( (data.PlayerData.APPEAR_NUM_MIN-1),0 );
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.APPEAR_NUM_MIN = AppData.ClampMax( (data.PlayerData.APPEAR_NUM_MIN+1),1000 );
				}
				if( select_==6 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.APPEAR_NUM_MAX = AppData.ClampMin( (data.PlayerData.APPEAR_NUM_MAX-1),0 );
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.APPEAR_NUM_MAX = AppData.ClampMax( (data.PlayerData.APPEAR_NUM_MAX+1),1000 );
				}
				// This runs for any Left or Right on this page, whatever row is selected. That
				// includes a page switch on row 0, because it sits inside this page's branch after
				// state_ may have changed. It reapplies SetHumanAppearData for all three indices.
				if( canvas_.CheckKeyRepeat(DebugKey.LEFT) || canvas_.CheckKeyRepeat(DebugKey.RIGHT) ){
					for( int i=0; i<3; i++ ){
						p_data.SetHumanAppearData( i );
					}
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ) return formMan_.Pop();
			}else
			if(state_ == 4) {
				
				// Page 4 has 16 rows (0 to 15): map and table debug flags, seat and direction
				// choices, appearance rates, clerk add and remove, group size and window alpha
				// values.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+16)%16;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+16)%16;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					// Two-value flags here flip on either Left or Right.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Map.FLG_DEBUG_LINE_AND_POINT = (1-game.Map.FLG_DEBUG_LINE_AND_POINT);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Map.FLG_DEBUG_LINE_AND_POINT = (1-game.Map.FLG_DEBUG_LINE_AND_POINT);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.SetMath.FLG_DRAW_TABLE = (1-game.SetMath.FLG_DRAW_TABLE);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.SetMath.FLG_DRAW_TABLE = (1-game.SetMath.FLG_DRAW_TABLE);
				}
				if( select_==3 ) {
					// Three-value choices cycle 0, 1, 2. From 2, Right gives (2+1+3)%3 = 0.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.HUMAN_USE_TABLEDIRECT = (game.Human.HUMAN_USE_TABLEDIRECT-1+3)%3;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.HUMAN_USE_TABLEDIRECT = (game.Human.HUMAN_USE_TABLEDIRECT+1+3)%3;
				}
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.HUMAN_SIT_CHAIRID = (game.Human.HUMAN_SIT_CHAIRID-1+3)%3;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.HUMAN_SIT_CHAIRID = (game.Human.HUMAN_SIT_CHAIRID+1+3)%3;
				}
				if( select_==5 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.CLERK_ACT_CHAIRID = (game.Human.CLERK_ACT_CHAIRID-1+3)%3;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.CLERK_ACT_CHAIRID = (game.Human.CLERK_ACT_CHAIRID+1+3)%3;
				}
				if( select_==6 ) {
					// The lower bound is 1, not 0, and the upper bound is 10000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.APPEAR_RATE = (AppData.ClampMin((game.HumanManager.APPEAR_RATE-1),1));
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.APPEAR_RATE = (AppData.ClampMax((game.HumanManager.APPEAR_RATE+1),10000));
					// X is checked after Left and Right, so a pulse sets 5 even if the value was
					// stepped in the same update. The passerby rate below works the same way.
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) game.HumanManager.APPEAR_RATE = 5;
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.APPEAR_RATE_PASSERBY = (AppData.ClampMin((game.HumanManager.APPEAR_RATE_PASSERBY-1),1));
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.APPEAR_RATE_PASSERBY = (AppData.ClampMax((game.HumanManager.APPEAR_RATE_PASSERBY+1),10000));
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) game.HumanManager.APPEAR_RATE_PASSERBY = 5;
				}
				if( select_==8 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ){
					// X calls AddClerk(i, 1, 0) for i = 0, 1 and 2.
					for( int i=0; i<3; i++ ) apdat_.hm.AddClerk(i,1,0);
				}
				if( select_==9 && canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ){
					// X calls RemoveClerk(i, 0) for the same three indices.
					for( int i=0; i<3; i++ ) apdat_.hm.RemoveClerk(i,0);
				}
				if( select_==10 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.APPEAR_HUMAN_MAX = (AppData.ClampMin((game.HumanManager.APPEAR_HUMAN_MAX-1),1));
					// The upper bound is one more than the length of game.Group.INIT_DIS, so it
					// follows that table's size. With 4 entries, the range is 1..5.
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.APPEAR_HUMAN_MAX = (AppData.ClampMax((game.HumanManager.APPEAR_HUMAN_MAX+1),game.Group.INIT_DIS.Length+1));
				}
				if( select_==11 ) {
					// FLG_FIXGROUP_HUMANNUM flips between 0 and 1.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.HumanManager.FLG_FIXGROUP_HUMANNUM = (1-game.HumanManager.FLG_FIXGROUP_HUMANNUM);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.HumanManager.FLG_FIXGROUP_HUMANNUM = (1-game.HumanManager.FLG_FIXGROUP_HUMANNUM);
				}
				
				if( select_==12 ) {
					// Two-value cycle 0, 1, written as a remainder by 2.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.HUMAN_HOW_SIT = (game.Human.HUMAN_HOW_SIT-1+2)%2;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.HUMAN_HOW_SIT = (game.Human.HUMAN_HOW_SIT+1+2)%2;
				}
				
				if( select_==13 ) {
					// The three alpha rows keep their values within 0..255, the range of one byte
					// channel. The row for W_ALPHA2 is matched by PAGEOFF_ANIME.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) GameForm.W_ALPHA1 = AppData.ClampMin( (GameForm.W_ALPHA1-1), 0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) GameForm.W_ALPHA1 = AppData.ClampMax( (GameForm.W_ALPHA1+1), 255);
				}
				if( select_==PAGEOFF_ANIME ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) GameForm.W_ALPHA2 = AppData.ClampMin( (GameForm.W_ALPHA2-1), 0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) GameForm.W_ALPHA2 = AppData.ClampMax( (GameForm.W_ALPHA2+1), 255);
				}
				if( select_==15 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) GameForm.W_ALPHA3 = AppData.ClampMin( (GameForm.W_ALPHA3-1), 0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) GameForm.W_ALPHA3 = AppData.ClampMax( (GameForm.W_ALPHA3+1), 255);
				}
				
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) 
				 ) return formMan_.Pop();
			}else
			if(state_ == 5) {
				// This page's row count is PAGEOFF_ANIME.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+PAGEOFF_ANIME)%PAGEOFF_ANIME;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+PAGEOFF_ANIME)%PAGEOFF_ANIME;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					// The timing values on rows 1 to 3 keep a lower bound of 1 and an upper bound
					// of 1000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.CLERK_OLDER_WAIT = AppData.ClampMin( (game.Human.CLERK_OLDER_WAIT-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.CLERK_OLDER_WAIT = AppData.ClampMax( (game.Human.CLERK_OLDER_WAIT+1),1000);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.HUMAN_EATING_TIME = AppData.ClampMin( (game.Human.HUMAN_EATING_TIME-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.HUMAN_EATING_TIME = AppData.ClampMax( (game.Human.HUMAN_EATING_TIME+1),1000);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.COOK_TIME_BASE = AppData.ClampMin( (game.Human.COOK_TIME_BASE-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.COOK_TIME_BASE = AppData.ClampMax( (game.Human.COOK_TIME_BASE+1),1000);
				}
				if( select_==4 ) {
					// The two CHAIR_MOVE_DIS entries range over -100..100. Editing any of rows 4
					// to 7 also regenerates the chair move data at the end of this page.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.SetMath.CHAIR_MOVE_DIS[0] = AppData.ClampMin( game.SetMath.CHAIR_MOVE_DIS[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.SetMath.CHAIR_MOVE_DIS[0] = AppData.ClampMax( game.SetMath.CHAIR_MOVE_DIS[0]+1,100);
				}
				if( select_==5 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.SetMath.CHAIR_MOVE_DIS[1] = AppData.ClampMin(  game.SetMath.CHAIR_MOVE_DIS[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.SetMath.CHAIR_MOVE_DIS[1] = AppData.ClampMax( game.SetMath.CHAIR_MOVE_DIS[1]+1,100);
				}
				if( select_==6 ) {
					// Time and wait have a lower bound of 2 and an upper bound of 100.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.SetMath.CHAIR_MOVE_TIME = AppData.ClampMin( game.SetMath.CHAIR_MOVE_TIME-1,2);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.SetMath.CHAIR_MOVE_TIME = AppData.ClampMax( game.SetMath.CHAIR_MOVE_TIME+1,100);
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.SetMath.CHAIR_MOVE_WAIT = AppData.ClampMin( game.SetMath.CHAIR_MOVE_WAIT-1,2);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.SetMath.CHAIR_MOVE_WAIT = AppData.ClampMax( game.SetMath.CHAIR_MOVE_WAIT+1,100);
				}
				if( select_==8 ) {
					// Steps by 10 within 0..10000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.CHASE_SPACE = AppData.ClampMin( (game.Human.CHASE_SPACE-10),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.CHASE_SPACE = AppData.ClampMax( (game.Human.CHASE_SPACE+10),10000);
				}
				
				if( select_==9 ) {
					// PROCESSION_MAX stays within 1..10000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Map.PROCESSION_MAX = AppData.ClampMin( (game.Map.PROCESSION_MAX-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Map.PROCESSION_MAX = AppData.ClampMax( (game.Map.PROCESSION_MAX+1),10000);
				}
				if( select_==10 ) {
					// FLG_DISPHITRECT flips between 0 and 1.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Camera.FLG_DISPHITRECT = (1-game.Camera.FLG_DISPHITRECT);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Camera.FLG_DISPHITRECT = (1-game.Camera.FLG_DISPHITRECT);
				}
				if( select_==11 ) {
					// CAMERA_R_W and DISH_INTERVAL stay within 1..10000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Camera.CAMERA_R_W = AppData.ClampMin( (game.Camera.CAMERA_R_W-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Camera.CAMERA_R_W = AppData.ClampMax( (game.Camera.CAMERA_R_W+1),10000);
				}
				if( select_==12 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.DISH_INTERVAL = AppData.ClampMin( (game.Human.DISH_INTERVAL-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.DISH_INTERVAL = AppData.ClampMax( (game.Human.DISH_INTERVAL+1),10000);
				}
				if( select_==13 ) {
					// old is read before the keys, so the procession data is rebuilt only when the
					// value actually changed. At 10000, Right gives ClampMax(10010, 10000) =
					// 10000, which equals old, so nothing is rebuilt.
					int old = game.Map.PROCESSION_DIS;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Map.PROCESSION_DIS = AppData.ClampMin( (game.Map.PROCESSION_DIS-10),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Map.PROCESSION_DIS = AppData.ClampMax( (game.Map.PROCESSION_DIS+10),10000);
					if( old != game.Map.PROCESSION_DIS ){
						// Takes the map of the current store and rebuilds its procession data for
						// index 0 and then index 1.
						game.Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
						map.SetProcesstionData(0);
						map.SetProcesstionData(1);
					}
				}
				// Back is tested before the chair rebuild below, so that rebuild is skipped in the
				// update that closes the menu.
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
				// Runs after the row handlers, so CreateChairMoveData sees the stepped values. It
				// still runs when a press at a bound left the value unchanged.
				if( canvas_.CheckKeyRepeat(DebugKey.LEFT) || canvas_.CheckKeyRepeat(DebugKey.RIGHT) ){
					if( select_==4 || select_==5 || select_==6 || select_==7 ) game.SetMath.CreateChairMoveData();
				}
			}else
			if(state_ == 6) {
				// Page 6 has 10 rows, each stepped by 1 within 1..1000.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+10)%10;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+10)%10;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) )data.PlayerData.KIT_STUDY_START = AppData.ClampMin((data.PlayerData.KIT_STUDY_START-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.KIT_STUDY_START = AppData.ClampMax((data.PlayerData.KIT_STUDY_START+1),1000);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) )data.PlayerData.KIT_STUDY_START2 = AppData.ClampMin((data.PlayerData.KIT_STUDY_START2-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.KIT_STUDY_START2 = AppData.ClampMax((data.PlayerData.KIT_STUDY_START2+1),1000);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.KIT_STUDY_END1 = AppData.ClampMin((data.PlayerData.KIT_STUDY_END1-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.KIT_STUDY_END1 = AppData.ClampMax((data.PlayerData.KIT_STUDY_END1+1),1000);
				}
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.KIT_STUDY_D_OFFFRAME = AppData.ClampMin( (data.PlayerData.KIT_STUDY_D_OFFFRAME-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.KIT_STUDY_D_OFFFRAME = AppData.ClampMax( (data.PlayerData.KIT_STUDY_D_OFFFRAME+1),1000);
				}
				if( select_==5 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.KIT_STUDY_D_SPEED = AppData.ClampMin( (data.PlayerData.KIT_STUDY_D_SPEED-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.KIT_STUDY_D_SPEED = AppData.ClampMax( (data.PlayerData.KIT_STUDY_D_SPEED+1),1000);
				}
				if( select_==6 ) {
					// The four report timings held on GameForm use the same 1..1000 bounds as the
					// study timings above.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) GameForm.KIT_REPORT_START = AppData.ClampMin( (GameForm.KIT_REPORT_START-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) GameForm.KIT_REPORT_START = AppData.ClampMax( (GameForm.KIT_REPORT_START+1),1000);
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) GameForm.KIT_REPORT_END = AppData.ClampMin( (GameForm.KIT_REPORT_END-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) GameForm.KIT_REPORT_END = AppData.ClampMax( (GameForm.KIT_REPORT_END+1),1000);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) GameForm.KIT_REPORT_START_T = AppData.ClampMin( (GameForm.KIT_REPORT_START_T-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) GameForm.KIT_REPORT_START_T = AppData.ClampMax( (GameForm.KIT_REPORT_START_T+1),1000);
				}
				if( select_==9 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) GameForm.KIT_REPORT_END_T = AppData.ClampMin( (GameForm.KIT_REPORT_END_T-1),1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) GameForm.KIT_REPORT_END_T = AppData.ClampMax( (GameForm.KIT_REPORT_END_T+1),1000);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK )) return formMan_.Pop();
			}else
			if(state_ == 7) {
				
				// Page 7 has 9 rows and edits the idle timing table of the mode chosen on row 1.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+9)%9;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+9)%9;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				
				if( select_==1 ) {
					// IDLE_MODE wraps over the row count of IDLE_COMMON_WAIT but also indexes
					// IDLE_PARAM, so IDLE_PARAM needs at least as many rows.
					int num = game.Human.IDLE_COMMON_WAIT.Length;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) IDLE_MODE = (IDLE_MODE-1+num)%(num);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) IDLE_MODE = (IDLE_MODE+1)%(num);
				}
				// Turns the mode's IDLE_PARAM row into gaps. idle_p[0] keeps the first value, and
				// each later entry is its difference from the running total. The row [10, 30, 45]
				// gives [10, 20, 15]. This runs after row 1, so a mode change takes effect in the
				// same update.
				idle_p[0] = game.Human.IDLE_PARAM[IDLE_MODE][0];
				int ss = idle_p[0];
				// idle_p must be at least as long as the IDLE_PARAM row being split.
				for( int i=1; i<game.Human.IDLE_PARAM[IDLE_MODE].Length; i++ ){
					idle_p[i] = game.Human.IDLE_PARAM[IDLE_MODE][i] - ss;
					ss += idle_p[i];
				}
				if( select_==2 ) {
					// The two common wait values of the mode are edited in place within 0..1000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0] = AppData.ClampMin( (game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0]-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0] = AppData.ClampMax( (game.Human.IDLE_COMMON_WAIT[IDLE_MODE][0]+1),1000);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1] = AppData.ClampMin( (game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1]-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1] = AppData.ClampMax( (game.Human.IDLE_COMMON_WAIT[IDLE_MODE][1]+1),1000);
				}
				if( select_==4 ) {
					// Rows 4 to 8 edit the gaps, not the stored totals. The loop at the end of
					// this page turns the gaps back into totals.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) idle_p[0] = AppData.ClampMin( (idle_p[0]-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) idle_p[0] = AppData.ClampMax( (idle_p[0]+1),1000);
				}
				if( select_==5 ) {
					// Each edited gap stays within 0..1000, so a gap stepped here can never lower
					// a later total below the one before it.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) idle_p[1] = AppData.ClampMin( (idle_p[1]-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) idle_p[1] = AppData.ClampMax( (idle_p[1]+1),1000);
				}
				if( select_==6 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) idle_p[2] = AppData.ClampMin( (idle_p[2]-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) idle_p[2] = AppData.ClampMax( (idle_p[2]+1),1000);
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) idle_p[3] = AppData.ClampMin( (idle_p[3]-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) idle_p[3] = AppData.ClampMax( (idle_p[3]+1),1000);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) idle_p[4] = AppData.ClampMin( (idle_p[4]-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) idle_p[4] = AppData.ClampMax( (idle_p[4]+1),1000);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK )){
					return formMan_.Pop();
				}
				// Left or Right on rows 4 to 7 of this page also regenerates the chair move data.
				if( canvas_.CheckKeyRepeat(DebugKey.LEFT) || canvas_.CheckKeyRepeat(DebugKey.RIGHT) ){
					if( select_==4 || select_==5 || select_==6 || select_==7 ) game.SetMath.CreateChairMoveData();
				}
				// Writes the gaps back as running totals. Raising gap 1 from 20 to 21 in [10, 20,
				// 15] stores [10, 31, 46], so every later total moves by the same step. With no
				// edit, the round trip stores the same numbers. Only entries within the row's
				// length are written.
				game.Human.IDLE_PARAM[IDLE_MODE][0] = idle_p[0];
				ss = idle_p[0];
				for( int i=1; i<game.Human.IDLE_PARAM[IDLE_MODE].Length; i++ ){
					game.Human.IDLE_PARAM[IDLE_MODE][i] = idle_p[i]+ss;
					ss += idle_p[i];
				}
			}else
			if(state_ == 8) {
				
				// Page 8 has 10 rows of movement and spacing values.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+10)%10;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+10)%10;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					// Speeds step by 5 within 0..1000. The sum is cast to int before it is
					// clamped.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.SPEED_MIN = AppData.ClampMin( (int)(game.Human.SPEED_MIN-5),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.SPEED_MIN = AppData.ClampMax( (int)(game.Human.SPEED_MIN+5),1000);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.SPEED_MAX = AppData.ClampMin( (int)(game.Human.SPEED_MAX-5),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.SPEED_MAX = AppData.ClampMax( (int)(game.Human.SPEED_MAX+5),1000);
				}
				if( select_==3 ) {
					// These three values stay within 0..100.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.HUMAN_SP_VALUE = AppData.ClampMin( (game.Human.HUMAN_SP_VALUE-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.HUMAN_SP_VALUE = AppData.ClampMax( (game.Human.HUMAN_SP_VALUE+1),100);
				}
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.HALL_SP_VALUE = AppData.ClampMin( (game.Human.HALL_SP_VALUE-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.HALL_SP_VALUE = AppData.ClampMax( (game.Human.HALL_SP_VALUE+1),100);
				}
				if( select_==5 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.KIT_SP_VALUE = AppData.ClampMin( (game.Human.KIT_SP_VALUE-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.KIT_SP_VALUE = AppData.ClampMax( (game.Human.KIT_SP_VALUE+1),100);
				}
				if( select_==6 ) {
					
					// Steps by 10 within 0..100000. The clerk idle value on row 7 uses the same
					// step and bounds.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.HUMAN_V_INTABLE = AppData.ClampMin( (int)(game.Human.HUMAN_V_INTABLE-10),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.HUMAN_V_INTABLE = AppData.ClampMax( (int)(game.Human.HUMAN_V_INTABLE+10),100000);
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.CLERK_V_IDLE = AppData.ClampMin( (int)(game.Human.CLERK_V_IDLE-10),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.CLERK_V_IDLE = AppData.ClampMax( (int)(game.Human.CLERK_V_IDLE+10),100000);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.CLERK_IDLE_DISPERSE = AppData.ClampMin( (game.Human.CLERK_IDLE_DISPERSE-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.CLERK_IDLE_DISPERSE = AppData.ClampMax( (game.Human.CLERK_IDLE_DISPERSE+1),100);
				}
				if( select_==9 ) {
					// CH_ID_SPEED is a field of this form, kept within 0..1000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_SPEED = AppData.ClampMin( (int)(CH_ID_SPEED-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_SPEED = AppData.ClampMax( (int)(CH_ID_SPEED+1),1000);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK )){
					return formMan_.Pop();
				}
			}else
			if(state_ == 9) {
				
				// Page 9 has 2 rows: the page switch and ENERGY_ADD, which stays within 0..1000.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+2)%2;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+2)%2;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.ENERGY_ADD = AppData.ClampMin( game.Human.ENERGY_ADD-1,0 );
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.ENERGY_ADD = AppData.ClampMax( game.Human.ENERGY_ADD+1,1000 );
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK )){
					return formMan_.Pop();
				}
			}else
			if(state_ == 10) {
				
				// Page 10 has 11 rows of effect timings, each stepped by 1 within 0..1000.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+11)%11;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+11)%11;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_WAIT = AppData.ClampMin( (data.PlayerData.EFF_EXP_WAIT-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_WAIT = AppData.ClampMax( (data.PlayerData.EFF_EXP_WAIT+1),1000);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_TIME1 = AppData.ClampMin( (data.PlayerData.EFF_EXP_TIME1-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_TIME1 = AppData.ClampMax( (data.PlayerData.EFF_EXP_TIME1+1),1000);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_TIME2 = AppData.ClampMin( (data.PlayerData.EFF_EXP_TIME2-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_TIME2 = AppData.ClampMax( (data.PlayerData.EFF_EXP_TIME2+1),1000);
				}
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_INITY = AppData.ClampMin( (data.PlayerData.EFF_EXP_INITY-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_INITY = AppData.ClampMax( (data.PlayerData.EFF_EXP_INITY+1),1000);
				}
				if( select_==5 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_DIS = AppData.ClampMin( (data.PlayerData.EFF_EXP_DIS-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_DIS = AppData.ClampMax( (data.PlayerData.EFF_EXP_DIS+1),1000);
				}
				if( select_==6 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_STOREEVA_WAIT = AppData.ClampMin( (data.PlayerData.EFF_STOREEVA_WAIT-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_STOREEVA_WAIT = AppData.ClampMax( (data.PlayerData.EFF_STOREEVA_WAIT+1),1000);
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_STOREEVA_TIME1 = AppData.ClampMin( (data.PlayerData.EFF_STOREEVA_TIME1-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_STOREEVA_TIME1 = AppData.ClampMax( (data.PlayerData.EFF_STOREEVA_TIME1+1),1000);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_STOREEVA_TIME2 = AppData.ClampMin( (data.PlayerData.EFF_STOREEVA_TIME2-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_STOREEVA_TIME2 = AppData.ClampMax( (data.PlayerData.EFF_STOREEVA_TIME2+1),1000);
				}
				if( select_==9 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_STOREEVA_TIME3 = AppData.ClampMin( (data.PlayerData.EFF_STOREEVA_TIME3-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_STOREEVA_TIME3 = AppData.ClampMax( (data.PlayerData.EFF_STOREEVA_TIME3+1),1000);
				}
				if( select_==10 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_STOREEVA_INITY = AppData.ClampMin( (data.PlayerData.EFF_STOREEVA_INITY-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_STOREEVA_INITY = AppData.ClampMax( (data.PlayerData.EFF_STOREEVA_INITY+1),1000);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 11) {
				
				// Page 11 has 12 rows.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+12)%12;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+12)%12;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_GETENE_WAIT = AppData.ClampMin((data.PlayerData.EFF_GETENE_WAIT-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_GETENE_WAIT = AppData.ClampMax( (data.PlayerData.EFF_GETENE_WAIT+1),1000);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_GETENE_TIME1 = AppData.ClampMin( (data.PlayerData.EFF_GETENE_TIME1-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_GETENE_TIME1 = AppData.ClampMax( (data.PlayerData.EFF_GETENE_TIME1+1),1000);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_GETENE_TIME2 = AppData.ClampMin( (data.PlayerData.EFF_GETENE_TIME2-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_GETENE_TIME2 = AppData.ClampMax( (data.PlayerData.EFF_GETENE_TIME2+1),1000);
				}
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_GETENE_TIME3 = AppData.ClampMin( (data.PlayerData.EFF_GETENE_TIME3-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_GETENE_TIME3 = AppData.ClampMax( (data.PlayerData.EFF_GETENE_TIME3+1),1000);
				}
				if( select_==5 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_GETENE_INITY = AppData.ClampMin((data.PlayerData.EFF_GETENE_INITY-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_GETENE_INITY = AppData.ClampMax((data.PlayerData.EFF_GETENE_INITY+1),1000);
				}
				if( select_==6 ) {
					// Steps by 1000 within -1000000..1000000.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_GETEVE_DIS = AppData.ClampMin( (data.PlayerData.EFF_GETEVE_DIS-1000),-1000000);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_GETEVE_DIS = AppData.ClampMax( (data.PlayerData.EFF_GETEVE_DIS+1000),1000000);
				}
				if( select_==7 ) {
					// Rows 7 to 11 edit the same EFF_EXP values as rows 1 to 5 of page 10, so a
					// change on either page shows on both.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_WAIT = AppData.ClampMin((data.PlayerData.EFF_EXP_WAIT-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_WAIT = AppData.ClampMax( (data.PlayerData.EFF_EXP_WAIT+1),1000);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_TIME1 = AppData.ClampMin( (data.PlayerData.EFF_EXP_TIME1-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_TIME1 = AppData.ClampMax((data.PlayerData.EFF_EXP_TIME1+1),1000);
				}
				if( select_==9 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_TIME2 = AppData.ClampMin( (data.PlayerData.EFF_EXP_TIME2-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_TIME2 = AppData.ClampMax( (data.PlayerData.EFF_EXP_TIME2+1),1000);
				}
				if( select_==10 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_INITY = AppData.ClampMin( (data.PlayerData.EFF_EXP_INITY-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_INITY = AppData.ClampMax( (data.PlayerData.EFF_EXP_INITY+1),1000);
				}
				if( select_==11 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.EFF_EXP_DIS = AppData.ClampMin( (data.PlayerData.EFF_EXP_DIS-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.EFF_EXP_DIS = AppData.ClampMax( (data.PlayerData.EFF_EXP_DIS+1),1000);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 12) {
				
				// Page 12 wraps over two rows, but only row 0 acts. Row 1 can be selected with no
				// effect.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+2)%2;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+2)%2;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 13) {
				
				// Page 13 has 5 rows, each stepped by 1 within 0..100.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+5)%5;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+5)%5;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.WAIT_OLDER_PRI2 = AppData.ClampMin( (game.Human.WAIT_OLDER_PRI2-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.WAIT_OLDER_PRI2 = AppData.ClampMax( (game.Human.WAIT_OLDER_PRI2+1),100);
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.WAIT_OLDER_AFTER2 = AppData.ClampMin( (game.Human.WAIT_OLDER_AFTER2-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.WAIT_OLDER_AFTER2 = AppData.ClampMax( (game.Human.WAIT_OLDER_AFTER2+1),100);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.WAIT_CAFINI_PRI = AppData.ClampMin( (game.Human.WAIT_CAFINI_PRI-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.WAIT_CAFINI_PRI = AppData.ClampMax( (game.Human.WAIT_CAFINI_PRI+1),100);
				}
				if( select_==4 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.WAIT_CAFINI_AFTER = AppData.ClampMin( (game.Human.WAIT_CAFINI_AFTER-1),0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.WAIT_CAFINI_AFTER = AppData.ClampMax( (game.Human.WAIT_CAFINI_AFTER+1),100);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == PAGEOFF_ANIME) {
				
				// This page has 11 rows and edits the drawing offsets of the guest motion chosen
				// on row 2.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+11)%11;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+11)%11;
				}
				// index is found from CH_ID_MOTION before the rows run, so after a motion change
				// the offset rows act on the new motion from the next update. body_off and
				// head_off refer to rows of game.Human's tables, so writes through them change
				// those tables directly.
				int index = GetSebHuman(CH_ID_MOTION);
				int[] body_off = game.Human.body_off[index];
				int[] head_off = game.Human.head_off[index];
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					int num_ = apdat_.guest_.Length;
					// Wraps over the guest count.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_CUSTOMER = (CH_ID_CUSTOMER-1+(num_))%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_CUSTOMER = (CH_ID_CUSTOMER+1)%(num_);
				}
				if( select_==2 ) {
					int num_ = 22;
					// CH_ID_MOTION cycles over 22 values.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_MOTION = (CH_ID_MOTION-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_MOTION = (CH_ID_MOTION+1)%(num_);
				}
				if( select_==3 ) {
					// The walk animation speed stays within 1..100.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.SEB_H_WALK_ASPEED = AppData.ClampMin( game.Human.SEB_H_WALK_ASPEED-1,1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.SEB_H_WALK_ASPEED = AppData.ClampMax( game.Human.SEB_H_WALK_ASPEED+1,100);
				}
				if( select_==4 ) {
					int num_ = 3;
					// CH_ID_BACK cycles over three values and is shared with pages 16 and 18.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_BACK = (CH_ID_BACK-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_BACK = (CH_ID_BACK+1)%(num_);
				}
				if( select_==5 ) {
					// Body and head offsets stay within -100..100.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) body_off[0] = AppData.ClampMin( body_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) body_off[0] = AppData.ClampMax( body_off[0]+1,100);
				}
				if( select_==6 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) body_off[1] = AppData.ClampMin( body_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) body_off[1] = AppData.ClampMax( body_off[1]+1,100);
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) head_off[0] = AppData.ClampMin( head_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) head_off[0] = AppData.ClampMax( head_off[0]+1,100);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) head_off[1] = AppData.ClampMin( head_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) head_off[1] = AppData.ClampMax( head_off[1]+1,100);
				}
				if( select_==9 ) {
					// CH_ID_ANIME flips between 0 and 1. Pages 16 and 18 edit the same field.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_ANIME = (1-CH_ID_ANIME);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_ANIME = (1-CH_ID_ANIME);
				}
				if( select_==10 ) {
					int num = 2;
					// CH_ID_OBJECT cycles 0, 1.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_OBJECT = (CH_ID_OBJECT-1+num)%(num);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_OBJECT = (CH_ID_OBJECT+1)%(num);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 15) {
				
				// Page 15 has 4 rows and shifts the three entries of SEB_H_REGI_ANIME with no
				// bounds, so they can go negative.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+4)%4;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+4)%4;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					// Row 1 moves entries 0 and 1 by one and entry 2 by two, so [10, 20, 30] with
					// Right becomes [11, 21, 32]. Row 2 moves entries 1 and 2 by one, and row 3
					// moves only entry 2.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_H_REGI_ANIME[0] --;
						game.Human.SEB_H_REGI_ANIME[1] --;
						game.Human.SEB_H_REGI_ANIME[2] -= 2;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_H_REGI_ANIME[0] ++;
						game.Human.SEB_H_REGI_ANIME[1] ++;
						game.Human.SEB_H_REGI_ANIME[2] += 2;
					}
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_H_REGI_ANIME[1] --;
						game.Human.SEB_H_REGI_ANIME[2] -= 1;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_H_REGI_ANIME[1] ++;
						game.Human.SEB_H_REGI_ANIME[2] += 1;
					}
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_H_REGI_ANIME[2] -= 1;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_H_REGI_ANIME[2] += 1;
					}
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 16) {
				
				// Page 16 has 16 rows and edits clerk motion offsets and tray positions.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+16)%16;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+16)%16;
				}
				// index comes from CH_ID_MOTION_C. A tray row is chosen only for index 0, from
				// CLERK_TRAY by motion, or for index 9, from CLERK_TRAY_REGI with the motion less
				// 6, so motion 8 uses row 2. For any other index, tray_off stays null and the tray
				// rows do nothing.
				int index = GetSebClerk(CH_ID_MOTION_C);
				int[] body_off = game.Human.body_off[index];
				int[] head_off = game.Human.head_off[index];
				int[] tray_off = null;
				if( index == 0 ) tray_off = game.Human.CLERK_TRAY[CH_ID_MOTION_C];
				if( index == 9 ) tray_off = game.Human.CLERK_TRAY_REGI[CH_ID_MOTION_C-6];
				
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					int num_ = apdat_.clerkData_.Length;
					// Wraps over the clerk count. Page 18 uses the same CH_ID_CLERK.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_CLERK = (CH_ID_CLERK-1+(num_))%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_CLERK = (CH_ID_CLERK+1)%(num_);
				}
				if( select_==2 ) {
					int num_ = apdat_.job_.Length;
					// Wraps over the job count.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_CLERK_JOB = (CH_ID_CLERK_JOB-1+(num_))%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_CLERK_JOB = (CH_ID_CLERK_JOB+1)%(num_);
				}
				if( select_==3 ) {
					int num_ = 2;
					// CH_ID_CLERK_JOBINFO cycles 0, 1.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_CLERK_JOBINFO = (CH_ID_CLERK_JOBINFO-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_CLERK_JOBINFO = (CH_ID_CLERK_JOBINFO+1)%(num_);
				}
				if( select_==4 ) {
					int num_ = 18;
					// CH_ID_MOTION_C cycles over 18 values.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_MOTION_C = (CH_ID_MOTION_C-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_MOTION_C = (CH_ID_MOTION_C+1)%(num_);
				}
				if( select_==5 ) {
					// SEB_C_WALK_ASPEED stays within 1..100 and is edited on page 18 as well.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.SEB_C_WALK_ASPEED = AppData.ClampMin( game.Human.SEB_C_WALK_ASPEED-1,1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.SEB_C_WALK_ASPEED = AppData.ClampMax( game.Human.SEB_C_WALK_ASPEED+1,100);
				}
				if( select_==6 ) {
					int num_ = 3;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_BACK = (CH_ID_BACK-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_BACK = (CH_ID_BACK+1)%(num_);
				}
				if( select_==7 ) {
					// Clerk body and head offsets stay within -100..100 and write into
					// game.Human's tables through the references taken above.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) body_off[0] = AppData.ClampMin( body_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) body_off[0] = AppData.ClampMax( body_off[0]+1,100);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) body_off[1] = AppData.ClampMin( body_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) body_off[1] = AppData.ClampMax( body_off[1]+1,100);
				}
				if( select_==9 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) head_off[0] = AppData.ClampMin( head_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) head_off[0] = AppData.ClampMax( head_off[0]+1,100);
				}
				if( select_==10 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) head_off[1] = AppData.ClampMin( head_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) head_off[1] = AppData.ClampMax( head_off[1]+1,100);
				}
				if( select_==11 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_ANIME = (1-CH_ID_ANIME);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_ANIME = (1-CH_ID_ANIME);
				}
				if( select_==12 ) {
					int num = 3;
					// CH_ID_OBJECT_C cycles over three values.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_OBJECT_C = (CH_ID_OBJECT_C-1+num)%(num);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_OBJECT_C = (CH_ID_OBJECT_C+1)%(num);
				}
				if( select_==13 
					&& tray_off != null ) {
					// Tray offsets stay within -100..100. They only apply when a tray row was
					// chosen above.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) tray_off[0] = AppData.ClampMin( tray_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) tray_off[0] = AppData.ClampMax( tray_off[0]+1,100);
				}
				if( select_==PAGEOFF_ANIME 
					&& tray_off != null ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) tray_off[1] = AppData.ClampMin( tray_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) tray_off[1] = AppData.ClampMax( tray_off[1]+1,100);
				}
				if( select_==15 ) {
					// CH_ID_TRAYUPDOWN flips between 0 and 1. Page 18 uses the same field.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_TRAYUPDOWN = (1-CH_ID_TRAYUPDOWN);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_TRAYUPDOWN = (1-CH_ID_TRAYUPDOWN);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 17) {
				
				// Page 17 has 4 rows and shifts SEB_C_BOW_ANIME the same way page 15 shifts its
				// array, with no bounds.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+4)%4;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+4)%4;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						// Row 1 moves entries 0 and 1 by one and entry 2 by two. Row 2 moves
						// entries 1 and 2 by one, and row 3 moves only entry 2.
						game.Human.SEB_C_BOW_ANIME[0] -= 1;
						game.Human.SEB_C_BOW_ANIME[1] -= 1;
						game.Human.SEB_C_BOW_ANIME[2] -= 2;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_C_BOW_ANIME[0] += 1;
						game.Human.SEB_C_BOW_ANIME[1] += 1;
						game.Human.SEB_C_BOW_ANIME[2] += 2;
					}
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_C_BOW_ANIME[1] -= 1;
						game.Human.SEB_C_BOW_ANIME[2] -= 1;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_C_BOW_ANIME[1] += 1;
						game.Human.SEB_C_BOW_ANIME[2] += 1;
					}
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_C_BOW_ANIME[2] -= 1;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_C_BOW_ANIME[2] += 1;
					}
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 18) {
				
				// This page's row count is PAGEOFF_ANIME.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+PAGEOFF_ANIME)%PAGEOFF_ANIME;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+PAGEOFF_ANIME)%PAGEOFF_ANIME;
				}
				// Kitchen motion offsets are found through GetSebClerkKitchen. tray_off is set to
				// null and never assigned again, so rows 11 and 12 have no effect on this page.
				int index = GetSebClerkKitchen(CH_ID_MOTION_CK);
				int[] body_off = game.Human.body_off[index];
				int[] head_off = game.Human.head_off[index];
				int[] tray_off = null;
				
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					int num_ = apdat_.clerkData_.Length;
					// Wraps over the clerk count, as on page 16.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_CLERK = (CH_ID_CLERK-1+(num_))%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_CLERK = (CH_ID_CLERK+1)%(num_);
				}
				
				if( select_==2 ) {
					int num_ = 13;
					// CH_ID_MOTION_CK cycles over 13 values.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_MOTION_CK = (CH_ID_MOTION_CK-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_MOTION_CK = (CH_ID_MOTION_CK+1)%(num_);
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Human.SEB_C_WALK_ASPEED = AppData.ClampMin( game.Human.SEB_C_WALK_ASPEED-1,1);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Human.SEB_C_WALK_ASPEED = AppData.ClampMax( game.Human.SEB_C_WALK_ASPEED+1,100);
				}
				if( select_==4 ) {
					int num_ = 3;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_BACK = (CH_ID_BACK-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_BACK = (CH_ID_BACK+1)%(num_);
				}
				if( select_==5 ) {
					// Body and head offsets stay within -100..100.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) body_off[0] = AppData.ClampMin( body_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) body_off[0] = AppData.ClampMax( body_off[0]+1,100);
				}
				if( select_==6 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) body_off[1] = AppData.ClampMin( body_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) body_off[1] = AppData.ClampMax( body_off[1]+1,100);
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) head_off[0] = AppData.ClampMin( head_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) head_off[0] = AppData.ClampMax( head_off[0]+1,100);
				}
				if( select_==8 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) head_off[1] = AppData.ClampMin( head_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) head_off[1] = AppData.ClampMax( head_off[1]+1,100);
				}
				if( select_==9 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_ANIME = (1-CH_ID_ANIME);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_ANIME = (1-CH_ID_ANIME);
				}
				if( select_==10 ) {
					int num = 3;
					// CH_ID_OBJECT_CK cycles over three values.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_OBJECT_CK = (CH_ID_OBJECT_CK-1+num)%(num);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_OBJECT_CK = (CH_ID_OBJECT_CK+1)%(num);
				}
				if( select_==11 && tray_off != null ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) tray_off[0] = AppData.ClampMin( tray_off[0]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) tray_off[0] = AppData.ClampMax( tray_off[0]+1,100);
				}
				if( select_==12 && tray_off != null ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) tray_off[1] = AppData.ClampMin( tray_off[1]-1,-100);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) tray_off[1] = AppData.ClampMax( tray_off[1]+1,100);
				}
				if( select_==13 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_TRAYUPDOWN = (1-CH_ID_TRAYUPDOWN);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_TRAYUPDOWN = (1-CH_ID_TRAYUPDOWN);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 19) {
				
				// Page 19 has 4 rows and applies the same steps to SEB_C_BOW_ANIME as page 17, so
				// both pages edit one array.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+4)%4;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+4)%4;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_C_BOW_ANIME[0] -= 1;
						game.Human.SEB_C_BOW_ANIME[1] -= 1;
						game.Human.SEB_C_BOW_ANIME[2] -= 2;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_C_BOW_ANIME[0] += 1;
						game.Human.SEB_C_BOW_ANIME[1] += 1;
						game.Human.SEB_C_BOW_ANIME[2] += 2;
					}
				}
				if( select_==2 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_C_BOW_ANIME[1] -= 1;
						game.Human.SEB_C_BOW_ANIME[2] -= 1;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_C_BOW_ANIME[1] += 1;
						game.Human.SEB_C_BOW_ANIME[2] += 1;
					}
				}
				if( select_==3 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) {
						game.Human.SEB_C_BOW_ANIME[2] -= 1;
					}
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) {
						game.Human.SEB_C_BOW_ANIME[2] += 1;
					}
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 20) {
				
				// Page 20 has 3 rows.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+3)%3;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+3)%3;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				
				if( select_==1 ) {
					// X starts the test control mode and then closes this form in the same update,
					// returning Pop()'s result.
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON)){
						apdat_.test_.Start_controlMode();
						return formMan_.Pop();
					}
				}
				
				if( select_==2 ) {
					// HUMAN_DISP_MODE cycles over three values.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) game.Test.HUMAN_DISP_MODE = (game.Test.HUMAN_DISP_MODE-1+3)%3;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) game.Test.HUMAN_DISP_MODE = (game.Test.HUMAN_DISP_MODE+1+3)%3;
				}
				
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK )) return formMan_.Pop();
			}else
			if(state_ == 21) {
				
				// Page 21 has 3 rows: choose a shared chip model, then shift its depth_revise_.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+3)%3;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+3)%3;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				
				if( select_==1 ) {
					int num = apdat_.commonChipModels_.Length;
					// Wraps over commonChipModels_. An empty array would make the remainder divide
					// by zero.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_CHIPMODEL_DEPATH = (CH_ID_CHIPMODEL_DEPATH-1+num)%num;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_CHIPMODEL_DEPATH = (CH_ID_CHIPMODEL_DEPATH+1)%num;
				}
				if( select_==2 ) {
					// depth_revise_ moves by one with no bounds.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].depth_revise_--;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) apdat_.commonChipModels_[CH_ID_CHIPMODEL_DEPATH].depth_revise_++;
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 22) {
				
				// Page 22 has 5 rows and works on changeChipModels_ and the map chip offsets.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+5)%5;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+5)%5;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if( select_==1 ) {
					int num = apdat_.changeChipModels_.Length;
					// CH_ID_MAPCHIP_CHA_OFF wraps over changeChipModels_ and also indexes
					// mapChip_offset.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) CH_ID_MAPCHIP_CHA_OFF = (CH_ID_MAPCHIP_CHA_OFF-1+num)%num;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) CH_ID_MAPCHIP_CHA_OFF = (CH_ID_MAPCHIP_CHA_OFF+1)%num;
				}
				if( select_==2 ) {
					// mapChip_offset therefore needs at least as many rows as changeChipModels_. r
					// refers to the chosen row, so r[0]++ changes the table itself. These offsets
					// have no bounds.
					int[] r = game.Map.mapChip_offset[CH_ID_MAPCHIP_CHA_OFF];
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) r[ 0]--;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) r[ 0]++;
				}
				if( select_==3 ) {
					int[] r = game.Map.mapChip_offset[CH_ID_MAPCHIP_CHA_OFF];
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) r[ 1]--;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) r[ 1]++;
				}
				if( select_==4 ) {
					// depth is copied, stepped and written back only when it differs. Left and
					// Right in the same update cancel out, and then nothing is written.
					int depth = apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) depth--;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) depth++;
					if( depth != apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_ ){
						apdat_.changeChipModels_[CH_ID_MAPCHIP_CHA_OFF].depth_revise_ = depth;
					}
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 23) {
				// Page 23 wraps over PAGEOFF_ANIME rows and gathers test setup and preview
				// actions.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+PAGEOFF_ANIME)%PAGEOFF_ANIME;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+PAGEOFF_ANIME)%PAGEOFF_ANIME;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				
				if( select_==1 ) {
					// flg_loadCheck latches at 1. The setup below runs only when the flag changes
					// to 1, so a second press does nothing. If the flag already holds 1, this row
					// never runs the setup.
					int pre = flg_loadCheck;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) flg_loadCheck = 1;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) flg_loadCheck = 1;
					if( canvas_.CheckKeyRepeat(DebugKey.X_BUTTON) ) flg_loadCheck = 1;
					if( pre != flg_loadCheck ){
						// The store calls run before SetFullClerkTable. The appearance values are
						// written before SetHumanAppearData is called, the same sequence as the
						// last row of page 1.
						CommandGameElementOn();
						AddNewStore(3);
						ExtendStore(1);
						ExtendStore(1);
						AddNewStore(4);
						ExtendStore(2);
						ExtendStore(2);
						SetFullClerkTable();
						game.HumanManager.USERCH_LIMIT_PARSENT = 160;
						data.PlayerData.APPEAR_RATE_MIN = 5;
						data.PlayerData.APPEAR_RATE_MAX = 5;
						for( int i=0; i<3; i++ ){
							p_data.SetHumanAppearData( i );
						}
						CH_ID_ADVERTISE = 1;
					}
				}
				if( select_==2 ) {
					// Left, Right and X all flip DEBUG_DISPFPS between 0 and 1.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) data.PlayerData.DEBUG_DISPFPS = (data.PlayerData.DEBUG_DISPFPS-1+2)%(2);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) data.PlayerData.DEBUG_DISPFPS = (data.PlayerData.DEBUG_DISPFPS+1+2)%(2);
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) data.PlayerData.DEBUG_DISPFPS = (data.PlayerData.DEBUG_DISPFPS+1+2)%(2);
				}
				if( select_==3 ) {
					int num_ = apdat_.newsTitles_.Length;
					// Wraps over newsTitles_. X, read as a repeat here, pushes a news sub-form for
					// the chosen index.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) ch_news = (ch_news-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) ch_news = (ch_news+1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.X_BUTTON) ) apdat_.Push( SubForm.MakeNews(ch_news,null) );
				}
				if( select_==4 ) {
					int num_ = AppData.talks_.Length;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) ch_talks = (ch_talks-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) ch_talks = (ch_talks+1+num_)%(num_);
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ){
						// Pushes a talk form for the chosen talk, passing the literal "<x>" as its
						// second argument.
						apdat_.Push(SubForm.MakeTalkForm(ch_talks,"<x>"));
					}
				}
				if( select_==5 ) {
					int num_ = apdat_.eventMsgs_.Length;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) ch_eventMsgs = (ch_eventMsgs-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) ch_eventMsgs = (ch_eventMsgs+1+num_)%(num_);
					// Indices 0 to 2 can be selected, but X only opens event messages from index 3
					// upward.
					if( (canvas_.CheckKeyPulse(DebugKey.X_BUTTON) && ch_eventMsgs>=3 ) ){
						apdat_.Push(SubForm.MakeEvent( apdat_.eventMsgs_[ch_eventMsgs],"<x>",ch_eventMsgs ));
					}
				}
				if( select_==6 ) {
					int num_ = AppData.PUP_STR.Length;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) ch_popUp = (ch_popUp-1+num_)%(num_);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) ch_popUp = (ch_popUp+1+num_)%(num_);
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ){
						// Adds the chosen popup message first and then calls Pop().
						apdat_.AddPopupMessage(ch_popUp,"<x>");
						Pop();
					}
				}
				if( select_==7 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) || canvas_.CheckKeyRepeat(DebugKey.RIGHT) || canvas_.CheckKeyRepeat(DebugKey.X_BUTTON) ){
						// ch_elements flips on Left, Right or X. CommandGameElementOn runs only
						// when the value turns to 1, and turning it back to 0 calls nothing.
						ch_elements = (1-ch_elements);
						if( ch_elements == 1 ) CommandGameElementOn();
					}
				}
				if( select_==8 ) {
					int num = apdat_.menu_.Length;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) ch_menuExplain = (ch_menuExplain-1+num)%(num);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) ch_menuExplain = (ch_menuExplain+1+num)%(num);
					// X opens sub-form 92 with the chosen menu index in value1_, but only when
					// that menu's en_explain_ has a length above zero.
					if( canvas_.CheckKeyRepeat(DebugKey.X_BUTTON) && (java.lang.StringEx.Length( apdat_.menu_[ch_menuExplain].en_explain_ )>0) ){
						SubForm sf = new SubForm( 92 );
						sf.value1_ = (ch_menuExplain);
						apdat_.Push(sf);
					}
				}
				if( select_==9 ) {
					int num = apdat_.food_.Length;
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) ch_foodExplain = (ch_foodExplain-1+num)%(num);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) ch_foodExplain = (ch_foodExplain+1+num)%(num);
					// Same as the menu row, for foods and sub-form 93.
					if( canvas_.CheckKeyRepeat(DebugKey.X_BUTTON)  && (java.lang.StringEx.Length( apdat_.food_[ch_foodExplain].en_explain_ )>0) ){
						SubForm sf = new SubForm( 93 );
						sf.value1_ = (ch_foodExplain);
						apdat_.Push(sf);
					}
				}
				if( select_==10 ) {
					// Saved int 1 stays within 0..100.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) apdat_.save_.ints[1] = AppData.ClampMin( apdat_.save_.ints[1]-1,0);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) apdat_.save_.ints[1] = AppData.ClampMax( apdat_.save_.ints[1]+1,100);
				}
				if( select_==11 ) {
					// Saved int 2 wraps over 12 values. From 11, Right gives (11+1+12)%12 = 0.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) apdat_.save_.ints[2] = (apdat_.save_.ints[2]-1+12)%(12);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) apdat_.save_.ints[2] = (apdat_.save_.ints[2]+1+12)%(12);
				}
				if( select_==12 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) || canvas_.CheckKeyRepeat(DebugKey.RIGHT) || canvas_.CheckKeyRepeat(DebugKey.X_BUTTON) ){
						// Flips ch_menuParamMax. Turning it on sets every v_param_ entry of every
						// menu to 100, and turning it off restores nothing.
						ch_menuParamMax = (1-ch_menuParamMax);
						if( ch_menuParamMax == 1 ){
							for( int i=0; i<apdat_.menu_.Length; i++ ){
								var n = apdat_.menu_[i];
								for( int j=0; j<n.v_param_.Length; j++ ){
									n.v_param_[j] = (100);
									// Both calls sit inside the inner loop, so they run once per
									// parameter. Only the last run in each menu sees all of its
									// entries at 100.
									n.SetInitParam();n.SetMenuParam();
								}
							}
						}
					}
				}
				if( select_==13 ) {
					// fukiIndex_ wraps over FUKIDASHI_MAX.
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) fukiIndex_ = (fukiIndex_-1+AppData.FUKIDASHI_MAX)%(AppData.FUKIDASHI_MAX);
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) fukiIndex_ = (fukiIndex_+1+AppData.FUKIDASHI_MAX)%(AppData.FUKIDASHI_MAX);
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}else
			if(state_ == 24) {
				
				// With one row, both (x-1+1)%1 and (x+1+1)%1 are 0, so Up and Down leave select_
				// at 0 and only the page switch acts.
				if(canvas_.CheckKeyRepeat(DebugKey.UP)){
					select_ = (select_-1+1)%1;
				}
				if(canvas_.CheckKeyRepeat(DebugKey.DOWN)){
					select_ = (select_+1+1)%1;
				}
				if( select_==0 ) {
					if( canvas_.CheckKeyRepeat(DebugKey.LEFT) ) 	state_ = ( state_-1+ELEMENT_MAX )%ELEMENT_MAX;
					if( canvas_.CheckKeyRepeat(DebugKey.RIGHT) ) 	state_ = ( state_+1+0 )%ELEMENT_MAX;
					if( canvas_.CheckKeyPulse(DebugKey.X_BUTTON) ) state_ = ( state_+1+0 )%ELEMENT_MAX;
				}
				if(apdat_.IsPushSoftLabel( DebugKey.SOFT_BACK ) ){
					return formMan_.Pop();
				}
			}
			// Reached whenever Back was not pushed, whatever page ran, including a state_ value
			// that matches no branch.
			return true;
		}
	}
}
