/*
 * Lets a customer order in the current store (taken from PlayerData by map_id) using the shared
 * apdat_ tables. DecideMenu makes a weighted draw over menu slots, and DecideMenuOlderNum turns a
 * chosen slot into a quantity for the leader's group and takes it from stock. GetOlderIncome
 * totals price times quantity for a human's older_menu entries and records the sales.
 * SetStoreEvaGuest scales the summed store evaluations into a satisfaction value. GetGuestId picks
 * a guest by weighted generation, then uniformly among that generation's guests whose state is
 * nonzero.
 */
namespace game {
	using main;
	using data;
	using java.util;


	public partial class Human {

		public int DecideMenu() {
            Store store_ = PlayerData.GetInstance().now_store[map_id];

			// Clears entries left from an earlier call so the cumulative totals start from zero.
			if(decideMenu_v.Size() > 0) {
				decideMenu_v.RemoveAllElements();
			}

			// 行動パターンにおいて、どのメニューを注文するのか(値が低い方が普通)
			// menu_set内のindexを返す
			// ５章から スキル毎（国グルメとか）の好みを加える
			int charm_sum = 0;
            for (int i = 0; i < store_.menu_set.Length; i++) {
                // Slot value 99 marks an empty slot, which is skipped.
                if (store_.menu_set[i] == 99)
					continue;

                Menu menu_ = apdat_.menu_[store_.menu_set[i]];
                int ch = menu_.menu_charm_ / KITSTUDY_VX;
                int skillRate = GameUtil.RateConvert(store_.menuCateUp_skill_[menu_.category_], 0, 10, 0, SCR_MANUAL_RESET, true);
                // Adds skillRate/HFMEM_RATE of the charm, so a skillRate equal to HFMEM_RATE
                // doubles it.
                ch = (ch * (skillRate + HFMEM_RATE)) / HFMEM_RATE;

                // The floor of 1 keeps every listed menu drawable.
                if (ch < 1) ch = 1;
                charm_sum += ch;
                // Each entry is a slot index with a running total. For charms 3 and 5 the totals
                // are 3 and 8, so a draw below 3 picks the first slot and a draw of 3 to 7 picks
                // the second.
                decideMenu_v.AddElement(new int[] {i, charm_sum});
			}

			// メニューがなかったら何も頼めない。
			if(decideMenu_v.Size() == 0)
				return -1;

            if (charm_sum == 0) return -1;


			// 頼むメニューを決める。
			int r_1 = GameUtil.Random(charm_sum);
			for(int i = 0; i < decideMenu_v.Size(); i++) {
				int[] buf = (int[])decideMenu_v.ElementAt(i);
				if(r_1 < buf[1]) {
					return buf[0];
				}
			}

			return -1;
			// 本来ならありえな。
		}


		/**
		 * 後期用メニューを頼んだ場合の処理
		 * @return 頼んだ分の料金を返す
		 */
		public int DecideMenuOlderNum(int menuSet_index, Human leader) {
            // -1 means no menu was chosen, so nothing is consumed or charged.
            if (menuSet_index == -1) return 0;
            
			Store store_ = PlayerData.GetInstance().now_store[map_id];
            Guest itemGuest_ = apdat_.guest_[leader.data_index];


			// とりあえず、メニューも見ず、ランダムで決定
			// グループであるかどうかも考慮に入れる
			int num = 1;		// 自分自身
			if (leader.group != null) {
				num += leader.group.sub.Length;
			}

			// Gives each guest index a fixed variation value from 0 to 7.
			int bits = leader.data_index % 8;

			int rate1 = GameUtil.RateConvert(num, 1, 4, 0, HFMEM_RATE, true);
			int rate2 = GameUtil.RateConvert(bits, 0, 7, 0, HFMEM_RATE, true);
			int rate3 = GameUtil.RateConvert(itemGuest_.appetite_, 0, HFMEM_RATE, 0, HFMEM_RATE, true);

			// Blends group size, that variation and appetite with weights 40, 20 and 40.
			int rate = (rate1 * 40 + rate2 * 20 + rate3 * 40) / HFMEM_RATE;

			rate = rate + GameUtil.Random(20) - 10;


			int need_stock = GameUtil.RateConvert(rate, 0, HFMEM_RATE, 2, 32, true);
			// Requires at least two items per member, so a group of 3 needs at least 6.
			if (need_stock < num * 2)
				need_stock = num * 2;

            // 残り個数から引く
            store_.menu_stock[menuSet_index] = AppData.ClampMin(store_.menu_stock[menuSet_index] - need_stock, 0);

			// Returns the full quantity even when the clamped stock had fewer items.
			return need_stock;
		}


		/**
		 * 後期用指定メニューの値段を計算して返す
		 * @param human
		 * @return 値段
		 */
		int GetOlderIncome(Human human) {
			int income = 0;
			int lastMenu_id = 0;
            int sellNum = 0;
            string lastMenu_name = string.Empty;
			// Each entry holds a menu id and a count.
			for(int i = 0; i < human.older_menu.Size(); i ++) {
				int[] menu_info = (int[])human.older_menu.ElementAt(i);

				// −１なら飛ばす
				if(menu_info[0] == -1) continue;

				Menu menu_ = apdat_.menu_[menu_info[0]];
				lastMenu_name = menu_.name_ + string.Empty;
				income += menu_.GetMenuPrice() * menu_info[1];
                sellNum += menu_info[1];
				menu_.sell_num_ += menu_info[1];
				lastMenu_id = menu_.id_;
			}
            // Records the last menu's id and name with the total count across all entries. If
            // every entry was skipped, this is id 0, an empty name and 0.
            p_data.now_store[map_id].SetSellData(lastMenu_id, lastMenu_name, sellNum);

			// とりあえず一種類だけで
			return income;
		}

		/**
		 * お店評価値を満足目安に
		 */
		public void SetStoreEvaGuest() {
			// お店の評価値を集計
			int sumStoreEva = 0;
			for(int i = 0; i < temp_getStoreEva.Length; i++) {
				sumStoreEva += temp_getStoreEva[i];
			}

			// 店舗管理かどうかで決定。
			if(managePlan_id_ == -1) {
				Guest guest_ = apdat_.guest_[data_index];

				int min = GameUtil.RateConvert(guest_.storeEva_min_, 0, HFMEM_RATE, 0, 10000, true);
				int max = GameUtil.RateConvert(guest_.storeEva_max_, 0, HFMEM_RATE, 0, 10000, true);
				// Maps the sum, from the guest's own min to its max, onto 0 to HFMEM_RATE.
				storeEva_guest = GameUtil.RateConvert(sumStoreEva, min, max, 0, HFMEM_RATE, true);
			} else {
				ManagePlan mplan = apdat_.mplan_[managePlan_id_];

				int taskOpt_gEvaMax = GameUtil.RateConvert(mplan.taskOpt_storeEvaMax_, 0, HFMEM_RATE, 0, 10000, true);

				// Managed stores use 0 up to the plan's maximum instead.
				storeEva_guest = GameUtil.RateConvert(sumStoreEva, 0, taskOpt_gEvaMax, 0, HFMEM_RATE, true);
			}
		}




		public static int GetGuestId(Store store) {
			int r_1 = GameUtil.Random(store.popular_sum);

			// どのグループにスポーンするか
			int gen = 0;
			for(int i = 0; i < store.popular_generationAry.Size(); i++) {
				int[] buf = (int[])store.popular_generationAry.ElementAt(i);


				// The entries hold cumulative thresholds. gen stays 0 if none matches.
				if(r_1 < buf[1]) {
					gen = buf[0];
					break;
				}
			}


			// 該当グループの生存人数を調べる
			int num = 0;
			for(int i = 0; i < apdat_.guest_.Length; i ++) {
				Guest guest_ = apdat_.guest_[i];

				if(guest_.generation_ == gen) {
					if(guest_.state_ != 0) {
						num++;
					}
				}
			}

			// 抽選
			int r_2 = GameUtil.Random(num);

			for(int i = 0; i < apdat_.guest_.Length; i ++) {
				Guest guest_ = apdat_.guest_[i];

				if(guest_.generation_ == gen) {
					if(guest_.state_ != 0) {
						// Counts r_2 down to take the r_2-th matching guest in array order.
						if(r_2 == 0) {
							return i;
						}
						r_2 --;
					}
				}
			}

			// 見つからなかった場合。
			return 0;
		}
	}
}
