/*
 * Runs integer-coded scripts and condition terms, keeps a depth-sorted list of draw records for
 * the map view, and manages a timed queue of popup messages. ExecuteScript replaces argument
 * placeholders and then switches on an opcode that changes money, save flags or unlock states, or
 * pushes SubForms; CheckTermScript evaluates the matching condition arrays. Draw records are
 * cleared, added with InsertGameObject, ordered with zsort and then drawn by DrawZSortObjects.
 * Popups added through AddPopupMessage share a counter in their int array that UpdatePopupMessage
 * advances and DrawPopupMessage reads. ChSetTable resets any store whose placed tables no longer
 * match their set sizes.
 */
namespace main
{
	using System;
	using form;
	using game;
	using surface;
	using data;
	using kairo.common.cfg;
	using kairo.unity.ui;
	using kairo.unity.util;
	using java.lang;
	using java.util;

	public partial class AppData
	{
		/// <summary>
		/// Runs a script with no script table, giving the same result as the five-argument overload
		/// with null.
		/// </summary>
		public SubForm ExecuteScript(int[] scr, bool popup, string args, int[] argi)
		{
			return ExecuteScript(scr, popup, args, argi, null);
		}

		/// <summary>
		/// scr[0] is the opcode and scr[1..] its operands. The result is the SubForm the opcode
		/// created, or null for opcodes that push nothing.
		/// </summary>
		public SubForm ExecuteScript(int[] scr, bool popup, string args, int[] argi, int[][] script)
		{
			// A null or empty script does nothing and returns null.
			if (scr == null || scr.Length == 0)
			{
				return null;
			}
			SubForm subForm = null;
			// The operands are changed on a copy, so the caller's array keeps its placeholders and
			// can be run again with other arguments.
			int[] work = new int[scr.Length];
			JSystem.Arraycopy(scr, 0, work, 0, work.Length);
			// Starts at 1, so only operands are replaced and the opcode in scr[0] is never read as
			// a placeholder.
			for (int pos = 1; pos < work.Length; pos++)
			{
				// A value at or below int.MinValue + 99 is a placeholder for argi. For example
				// int.MinValue + 2 gives argIndex 2 and is replaced by argi[2].
				if (work[pos] <= -2147483549)
				{
					int argIndex = work[pos] - int.MinValue;
					// In debug builds a bad argi reference shows an error dialog before the lookup
					// runs.
					if (Config.DEBUG)
					{
						if (argi == null)
						{
							Dialog dialog = new Dialog(0, "ｴﾗｰ");
							dialog.SetText("スクリプトの実行に失敗しました。整数引数への参照が null です。");
							dialog.Show();
						}
						else if (argi.Length <= argIndex)
						{
							Dialog dialog = new Dialog(0, "ｴﾗｰ");
							dialog.SetText("スクリプトの実行に失敗しました。整数引数への参照番号が範囲外です。" + argIndex + "/" + argi.Length);
							dialog.Show();
						}
					}
					work[pos] = argi[argIndex];
				}
			}
			scr = work;
			switch (scr[0])
			{
				// The sign of the operand picks the direction. For example -500 calls
				// SubMoney(500, 4), while 500 or 0 adds the amount and posts popup 13 with the
				// formatted yen text.
				case 0:
					if (0 > scr[1])
					{
						SubMoney(-scr[1], 4);
					}
					else
					{
						AddMoney(scr[1], 4);
						AddPopupMessage(13, MyFormBase.YEN("円", scr[1]));
					}
					break;
				case 1:
					subForm = ExecEvent(scr[1], args, argi);
					break;
				case 2:
					string buf;
					int arg;
					// Operands after scr[1] are string-table ids. Their texts, with args
					// substituted into each, are joined with tabs and used in place of args. For
					// example {2, 5, 10, 11} passes table[10] + "\t" + table[11] to the talk form.
					if (scr.Length > 2)
					{
						buf = string.Empty;
						for (arg = 2; arg < scr.Length; arg++)
						{
							if (arg != 2)
							{
								buf += "\t";
							}
							buf += StringUtil.Replace(EventData.stringTable_[scr[arg]], args);
						}
						args = buf;
					}
					subForm = SubForm.MakeTalkForm(scr[1], args);
					Push(subForm);
					break;
				case 3:
					// The notice dialog is pushed before the news form that follows it.
					Push(SubForm.MakeDialog("まんぷく新聞最新号<br>が発行されました"));
					subForm = SubForm.MakeNews(scr[1], args);
					Push(subForm);
					break;
				case 4:
					if (scr.Length > 2)
					{
						buf = string.Empty;
						for (arg = 2; arg < scr.Length; arg++)
						{
							if (arg != 2)
							{
								buf += "\t";
							}
							buf += StringUtil.Replace(EventData.stringTable_[scr[arg]], args);
						}
						args = buf;
					}
					subForm = SubForm.MakeEvent(eventMsgs_[scr[1]], args, scr[1]);
					Push(subForm);
					break;
				case 6:
					subForm = SubForm.MakeWait(scr[1]);
					Push(subForm);
					break;
				case 7:
					// Sets the bits of scr[1] in the flag word save_.ints[8]; opcode 8 clears the
					// same bits.
					save_.ints[8] |= scr[1];
					break;
				case 8:
					save_.ints[8] = BitUtil.Off(save_.ints[8], scr[1]);
					break;
				case 9:
					// These static SubForm flags are reset even when the index check below fails.
					SubForm.isExist = false;
					SubForm.isLetGo = false;
					// Out-of-range indexes are ignored without error in this case and in the other
					// indexed cases below.
					if (scr[1] >= 0 && scr[1] < furnitureSet_.Length)
					{
						subForm = new SubForm(63);
						subForm.furnitureSet_index = scr[1];
						Push(subForm);
						FurnitureSet set = furnitureSet_[scr[1]];
						// Each grant adds one to the set's stock, and a set still in state 0 moves
						// to state 1.
						set.haveNum_++;
						if (set.state_ == 0)
						{
							set.ChangeState(1);
						}
					}
					break;
				case 10:
					if (scr[1] >= 0 && scr[1] < layout_.Length)
					{
						Layout layout = layout_[scr[1]];
						if (layout.state_ == 0)
						{
							layout.ChangeState(1);
						}
						AddPopupMessage(14, layout.name_);
					}
					break;
				case 11:
					subForm = new SubForm(78);
					subForm.mplan_index = scr[1];
					Push(subForm);
					break;
				case 12:
					subForm = new SubForm(78);
					subForm.mplan_index = scr[1];
					Push(subForm);
					break;
				case 13:
					break;
				case 14:
					break;
				case 15:
					break;
				case 16:
					break;
				case 17: //ゲスト
					if (scr[1] >= 0 && scr[1] < guest_.Length)
					{
						Guest guest = guest_[scr[1]];
						// Only a guest still in state 0 is unlocked and shown, so running this
						// again for the same guest does nothing. The guest's generation is
						// unlocked along with it.
						if (guest.state_ == 0)
						{
							guest.ChangeState(1);
							Generation gene = generation_[guest.generation_];
							if (gene.state_ == 0)
							{
								gene.ChangeState(1);
							}
							subForm = new SubForm(64);
							subForm.guest_index = scr[1];
							Push(subForm);
						}
					}
					break;
				case 18: //経営計画
					if (scr[1] >= 0 && scr[1] < mplan_.Length)
					{
						ManagePlan plan = mplan_[scr[1]];
						// Plans in state 0 or 2 move to state 1 and announce it; a plan already in
						// state 1 stays silent.
						if (plan.state_ == 0 || plan.state_ == 2)
						{
							plan.ChangeState(1);
							AddPopupMessage(5, plan.name_);
						}
					}
					break;
				case 19:
					break;
				case 20: //レシピ
					if (scr[1] >= 0 && scr[1] < recipe_.Length)
					{
						if (recipe_[scr[1]].state_ == 0)
						{
							recipe_[scr[1]].ChangeState(1);
						}
						subForm = new SubForm(81);
						subForm.recipe_index = scr[1];
						Push(subForm);
					}
					break;
				case 21: //食材
					if (scr[1] >= 0 && scr[1] < food_.Length)
					{
						// A third operand is a count. FindFood is called that many times and popup
						// 15 shows the name and count; without it the food is found once and popup
						// 16 is used.
						if (scr.Length >= 3)
						{
							for (int i = 0; i < scr[2]; i++)
							{
								Food.FindFood(food_[scr[1]]);
							}
							AddPopupMessage(15, food_[scr[1]].name_ + "\t" + scr[2]);
						}
						else
						{
							Food.FindFood(food_[scr[1]]);
							AddPopupMessage(16, food_[scr[1]].name_);
						}
					}
					break;
				case 22:
					{
						PlayerData playerData = PlayerData.GetInstance();
						// scr[1] picks both the flag bit (1 << scr[1]) and the category name
						// shown, so it must be a valid index into Food.CATEGORY_NAME.
						playerData.pumpkin_releaseFlg = kairo.unity.util.BitUtil.On(playerData.pumpkin_releaseFlg, 1 << scr[1]);
						AddPopupMessage(17, Language.TranslateText(Food.CATEGORY_NAME[scr[1]], true));
					}
					break;
				case 23: //食材検索
					if (scr[1] >= 0 && scr[1] < fs_.Length)
					{
						FoodSeach foodSeach = fs_[scr[1]];
						// scr[2] is a 1-based index into conquest, so 1 marks conquest[0]. The
						// mark changes only from 0 to 1.
						if (foodSeach.conquest[scr[2] - 1][0] == 0)
						{
							foodSeach.conquest[scr[2] - 1][0] = 1;
						}
					}
					break;
				case 24:
					{
						PlayerData playerData = PlayerData.GetInstance();
						playerData.extendable_num_++;
						AddPopupMessage(18, null);
					}
					break;
				case 25:
					break;
				case 26: //メニュー
					if (scr[1] >= 0 && scr[1] < menu_.Length)
					{
						Menu menu = menu_[scr[1]];
						Menu.FindMenu(menu);
						subForm = new SubForm(65);
						subForm.menu_index = scr[1];
						Push(subForm);
						SubForm.condition.Clear();
						// Rebuilds SubForm.condition as every menu whose state is non-zero. Its
						// size is the found-menu count used for the milestones below.
						for (int menuIndex = 0; menuIndex < menu_.Length; menuIndex++)
						{
							if (menu_[menuIndex].state_ != 0)
							{
								SubForm.condition.Add(menu_[menuIndex]);
							}
						}
						// Milestones fire only at exactly 10, 60 and 95 found menus. Each runs a
						// nested talk script and pushes form 98 once, and a flag in
						// save_.ints[123..125] stops it from firing again.
						if (SubForm.condition.Count == 10 && save_.ints[123] == 0)
						{
							int[] scrFoodList = new int[]
							{
								2,
								1210
							};
							ExecuteScript(scrFoodList, true, null, null);
							Push(new SubForm(98));
							save_.ints[123] = 1;
						}
						else if (SubForm.condition.Count == 60 && save_.ints[124] == 0)
						{
							int[] scrFoodList = new int[]
							{
								2,
								1211
							};
							ExecuteScript(scrFoodList, true, null, null);
							Push(new SubForm(98));
							save_.ints[124] = 1;
						}
						else if (SubForm.condition.Count == 95 && save_.ints[125] == 0)
						{
							int[] scrFoodList = new int[]
							{
								2,
								1212
							};
							ExecuteScript(scrFoodList, true, null, null);
							Push(new SubForm(98));
							save_.ints[125] = 1;
						}
					}
					break;
				case 27:
					{
						// scr[1] picks one store and scr[2] sets its attract value. Opcode 28 sets
						// the value on every store that is present.
						Store store = store_[scr[1]];
						store.eva_storeAttract_ = scr[2];
						PlayBgm(2);
					}
					break;
				case 28:
					{
						PlayerData playerData = PlayerData.GetInstance();
						for (int k = 0; k < playerData.now_store.Length; k++)
						{
							if (playerData.now_store[k] != null)
							{
								playerData.now_store[k].eva_storeAttract_ = scr[1];
							}
						}
						PlayBgm(2);
					}
					break;
				case 29: //システムから
					subForm = SubForm.MakeSystemDialog(scr[1], null);
					Push(subForm);
					break;
				case 30:
					// Only an operand of 0 pushes form 98; any other value does nothing.
					if (scr[1] == 0)
					{
						Push(new SubForm(98));
					}
					break;
			}
			return subForm;
		}

		/// <summary>
		/// Combines terms with AND and stops at the first false one. An empty array returns true.
		/// </summary>
		public bool CheckTermScript(int[][] terms)
		{
			bool ret = true;
			for (int i = 0; i < terms.Length; i++)
			{
				ret = CheckTermScript(terms[i]);
				if (!ret)
				{
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// term[0] is a negation flag (1 inverts the result), term[1] is the condition type and
		/// term[2..] are operands. Most types load a value into val, which is then range-checked.
		/// </summary>
		public bool CheckTermScript(int[] terms)
		{
			long val = 0L;
			val = 0L;
			int[] term = terms;
			int type = term[1];
			int pos = 2;
			bool result = true;
			switch (type)
			{
				case 0:
					result = false;
					break;
				case 1:
					val = save_.lngs[0];
					break;
				case 2:
					// The event id takes up term[2], so any range bounds start at term[3].
					result = CheckAlreadyEvent(term[pos++]);
					break;
				case 3:
					// Types 3 to 5 compare the stored save value plus one.
					val = (long)(save_.ints[1] + 1);
					break;
				case 4:
					val = (long)(save_.ints[2] + 1);
					break;
				case 5:
					val = (long)(save_.ints[3] + 1);
					break;
				case 6:
					{
						// Returns at once, so for this type and type 12 the negation flag in
						// term[0] is never applied.
						int sec = frmGame_.game_sec / 6;
						if (sec == term[2])
						{
							return true;
						}
						return false;
					}
				case 7:
					break;
				case 8:
					break;
				case 9:
					val = (long)(PlayerData.GetInstance().clerks.Size());
					break;
				case 10:
					{
						int count = 0;
						for (int j = 0; j < menu_.Length; j++)
						{
							if (menu_[j].state_ != 0)
							{
								count++;
							}
						}
						val = (long)count;
					}
					break;
				case 11:
					val = (long)(PlayerData.GetInstance().nowStoreNum);
					break;
				case 12:
					{
						int mapId = term[2];
						Store store = store_[mapId];
						if (store.storeNumGame_older_ <= term[3])
						{
							return true;
						}
						return false;
					}
			}
			// A range check needs term[pos] <= val, and when a next operand exists, val <=
			// term[pos + 1]. For example {0, 3, 5, 10} holds when save_.ints[1] + 1 is from 5 to
			// 10, and {1, 3, 5} holds when it is below 5. Types that set no value compare against
			// 0.
			if (result && pos < term.Length)
			{
				result = (term[pos] <= val && (term.Length <= pos + 1 || val <= (long)term[pos + 1]));
			}
			if (term[0] == 1)
			{
				result = !result;
			}
			if (!result)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Finds the eventData_ entry whose execsScript_ is this same array object (reference
		/// equality, not content) and returns its index. The result is -1 when no entry matches.
		/// </summary>
		public int GetDelayId(int[][] script)
		{
			for (int i = 0; i < eventData_.Length; i++)
			{
				if (eventData_[i] != null && script == eventData_[i].execsScript_)
				{
					return 0 + i;
				}
			}
			if (Config.PRINT)
			{
				Log.Info("getDelayId:-1");
			}
			return -1;
		}

		/// <summary>
		/// Maps an id from GetDelayId back to its script. Ids of 1000 and above return null.
		/// </summary>
		public int[][] GetDelayScript(int delayId)
		{
			int index = delayId % 1000;
			if (delayId < 1000)
			{
				return eventData_[index].execsScript_;
			}
			return null;
		}

		/// <summary>
		/// The loop runs only for i = 0, so only draw list 0 is reset. The int[10] rows stay
		/// allocated and are overwritten by later inserts.
		/// </summary>
		public void ClearZSortObjects()
		{
			for (int i = 0; i < 1; i++)
			{
				this.gameObjectSize_[i] = 0;
			}
		}

		public void clearZSortObjects(int listId)
		{
			this.gameObjectSize_[listId] = 0;
		}

		/// <summary>
		/// Sorts the first gameObjectSize_ records of a list in ascending order of depth (element
		/// 2), so shallower records are drawn first. The sort is not stable, so records with equal
		/// depth may change order.
		/// </summary>
		public void zsort(int zlist)
		{
			if (this.gameObjectSize_[zlist] <= 0)
			{
				return;
			}
			bool useQuickSort = true;
			if (useQuickSort)
			{
				this.quickSort(this.gameObjects_[zlist], 0, this.gameObjectSize_[zlist] - 1);
			}
			else
			{
				int[][] list = this.gameObjects_[zlist];
				int size = this.gameObjectSize_[zlist];
				for (int i = 0; i < size - 1; i++)
				{
					for (int j = size - 1; j > i; j--)
					{
						if (list[j][2] < list[j - 1][2])
						{
							int[] temp = list[j];
							list[j] = list[j - 1];
							list[j - 1] = temp;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sorts a[i..j] in place by element 2. pivot returns -1 when every key in the range is
		/// equal, and that ends the recursion.
		/// </summary>
		private void quickSort(int[][] a, int i, int j)
		{
			if (i == j)
			{
				return;
			}
			int pivotIndex = this.pivot(a, i, j);
			if (pivotIndex != -1)
			{
				int mid = this.partition(a, i, j, a[pivotIndex][2]);
				this.quickSort(a, i, mid - 1);
				this.quickSort(a, mid, j);
			}
		}

		/// <summary>
		/// Returns the index of the larger of the first two distinct keys in the range. Since a
		/// smaller key exists, partition always leaves both halves non-empty, so the recursion
		/// keeps shrinking.
		/// </summary>
		private int pivot(int[][] a, int i, int j)
		{
			int k = i + 1;
			while (k <= j && a[i][2] == a[k][2])
			{
				k++;
			}
			if (k > j)
			{
				return -1;
			}
			if (a[i][2] >= a[k][2])
			{
				return i;
			}
			return k;
		}

		/// <summary>
		/// Moves records with key &lt; x to the front and returns the first index of the part with
		/// keys &gt;= x. For example keys [3, 1, 2] with x = 3 become [2, 1, 3] and the method
		/// returns 2.
		/// </summary>
		private int partition(int[][] a, int i, int j, int x)
		{
			int left = i;
			int right = j;
			while (left <= right)
			{
				while (left <= j && a[left][2] < x)
				{
					left++;
				}
				while (right >= i && a[right][2] >= x)
				{
					right--;
				}
				if (left > right)
				{
					break;
				}
				int[] temp = a[left];
				a[left] = a[right];
				a[right] = temp;
				left++;
				right--;
			}
			return left;
		}

		/// <summary>
		/// True when v and the mask bit share any set bit.
		/// </summary>
		public static bool bitCheck(uint v, int bit)
		{
			return ((long)v & bit) != 0L;
		}

		/// <summary>
		/// The shorter overloads fill img with -1, dark with false and layer with -1.
		/// </summary>
		public void InsertGameObject(int type, int id, int depth, int seb, int frame, int x, int y)
		{
			this.InsertGameObject(type, id, depth, -1, seb, frame, x, y, false, -1);
		}

		public void InsertGameObject(int type, int id, int depth, int img, int seb, int frame, int x, int y)
		{
			this.InsertGameObject(type, id, depth, img, seb, frame, x, y, false, -1);
		}

		public void InsertGameObject(int type, int id, int depth, int seb, int frame, int x, int y, bool dark)
		{
			this.InsertGameObject(type, id, depth, -1, seb, frame, x, y, dark, -1);
		}

		public void InsertGameObject(int type, int id, int depth, int img, int seb, int frame, int x, int y, bool dark)
		{
			this.InsertGameObject(type, id, depth, img, seb, frame, x, y, dark, -1);
		}

		/// <summary>
		/// Records always go into list 0. Layout: type, id, depth, img, seb, frame, x, y, dark as
		/// 0/1, layer.
		/// </summary>
		public void InsertGameObject(int type, int id, int depth, int img, int seb, int frame, int x, int y, bool dark, int layer)
		{
			int listId = 0;
			int[][] list = this.gameObjects_[listId];
			int size = this.gameObjectSize_[listId];
			// When full, the list grows by 100 rows that are allocated here, so later inserts only
			// overwrite an existing row.
			if (list.Length <= size)
			{
				int[][] grown = new int[list.Length + 100][];
				for (int i = 0; i < list.Length; i++)
				{
					grown[i] = list[i];
				}
				for (int j = list.Length; j < grown.Length; j++)
				{
					grown[j] = new int[10];
				}
				list = (this.gameObjects_[listId] = grown);
			}
			int[] obj = list[size];
			obj[0] = type;
			obj[1] = id;
			obj[2] = depth;
			obj[3] = img;
			obj[4] = seb;
			obj[5] = frame;
			obj[6] = x;
			obj[7] = y;
			obj[8] = ((!dark) ? 0 : 1);
			obj[9] = layer;
			// The count is increased only after the row is filled.
			this.gameObjectSize_[listId]++;
		}

		public void DrawZSortObjects(Graphics g)
		{
			// 65535 sets bits 0 to 15, so every type from 0 to 15 passes the filter.
			this.DrawZSortObjects(g, false, 0, 65535u);
		}

		public void DrawZSortObjects(Graphics g, bool offscreen)
		{
			// Any exception raised while drawing is caught here and drawing stops without being
			// reported.
			try
			{
				this.DrawZSortObjects(g, offscreen, 0, 65535u);
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Draws records in list order, so zsort must run first. typeBits chooses which types are
		/// drawn: a type t is drawn only when bit 1 &lt;&lt; t is set.
		/// </summary>
		public void DrawZSortObjects(Graphics g, bool offscreen, int zlist, uint typeBits)
		{
			Human human = null;
			int nowStoreIndex = GetNowStoreIndex();
			Vector humans = hm.GetHumans_s(nowStoreIndex);
			Vector clerks = hm.GetClerks_s(nowStoreIndex);
			int weatherAlpha = this.frmGame_.GetWeatherAlpha();
			// Dark records are shaded only while save_.ints[12] is 1; otherwise the dark flag is
			// ignored.
			bool darkMode = this.save_.ints[12] == 1;
			kairo.unity.graphics.MeshManager meshManager = g.GetMeshManager();
			int size = this.gameObjectSize_[zlist];
			int[][] list = this.gameObjects_[zlist];
			for (int i = 0; i < size; i++)
			{
				int[] obj = list[i];
				int type = obj[0];
				if (BitUtil.Check((int)typeBits, 1 << type))
				{
					// The record's depth is also passed to the mesh manager.
					meshManager.SetDepth(obj[2], false);
					bool dark = obj[8] == 1;
					if (!darkMode)
					{
						dark = false;
					}
					switch (type)
					{
						case 1:
							{
								// obj[1] indexes the humans of the current store for type 1 and
								// its clerks for type 2.
								human = (Human)humans.ElementAt(obj[1]);
								if (human != null)
								{
									if (dark)
									{
										// Dark objects are drawn with the weather alpha, and the
										// render mode is set back to full alpha (255) right after
										// each draw.
										g.SetRenderMode(0, weatherAlpha, 0);
									}
									human.Draw(g, obj[6], obj[7], obj[9], true);
									if (dark)
									{
										g.SetRenderMode(0, 255, 0);
									}
								}
								break;
							}
						case 2:
							{
								human = (Human)clerks.ElementAt(obj[1]);
								if (human != null)
								{
									if (dark)
									{
										g.SetRenderMode(0, weatherAlpha, 0);
									}
									human.Draw(g, obj[6], obj[7], obj[9], true);
									if (dark)
									{
										g.SetRenderMode(0, 255, 0);
									}
								}
								break;
							}
						case 3:
							{
								// A record with id -1 is skipped. Ids below 100 use the change map
								// chip resources, and the rest use the common map chip resources.
								if (obj[1] != -1)
								{
									ResourceManager resourceManager = null;
									Seb seb = null;
									bool changeChip = false;
									if (obj[1] < 100)
									{
										resourceManager = this.resChangeMapChip_;
										seb = resourceManager.seb[obj[4]];
										changeChip = true;
									}
									else
									{
										resourceManager = this.resCommanMapChip_;
										seb = resourceManager.seb[obj[4]];
									}
									if (dark)
									{
										g.SetRenderMode(0, weatherAlpha, 0);
									}
									if (offscreen)
									{
										if (changeChip)
										{
											this.DrawSeb(g, obj[6], obj[7], seb, this.resChangeMapChip_.img[obj[3]], obj[5]);
										}
										else
										{
											this.DrawSeb(g, obj[6], obj[7], seb, resourceManager.img[obj[3]], obj[5]);
										}
									}
									else if (changeChip)
									{
										this.DrawSeb(g, obj[6], obj[7], seb, this.resChangeMapChip_.img[obj[3]], obj[5]);
									}
									else
									{
										this.DrawSeb(g, obj[6], obj[7], seb, resourceManager.img[obj[3]], obj[5]);
									}
									if (dark)
									{
										g.SetRenderMode(0, 255, 0);
									}
								}
								break;
							}
						case 5:
							// Sprite 19 uses render mode 1 with fixed values 168 and 88 when dark,
							// instead of the weather alpha.
							if (obj[4] == 19)
							{
								if (dark)
								{
									g.SetRenderMode(1, 168, 88);
								}
								this.resCom_.seb[obj[4]].DrawFrame(g, (float)obj[6], (float)obj[7], this.resCom_.img, obj[5], -1);
								if (dark)
								{
									g.SetRenderMode(0, 255, 0);
								}
							}
							else
							{
								if (dark)
								{
									g.SetRenderMode(0, weatherAlpha, 0);
								}
								this.resCom_.seb[obj[4]].DrawFrame(g, (float)obj[6], (float)obj[7], this.resCom_.img, obj[5], -1);
								if (dark)
								{
									g.SetRenderMode(0, 255, 0);
								}
							}
							break;
						case 6:
							{
								// This type ignores the dark flag.
								this.DrawSeb(g, obj[6], obj[7], this.resCom_.seb[obj[4]], this.resCom_.img[obj[3]], obj[5]);
								break;
							}
						case 7:
							{
								if (dark)
								{
									g.SetRenderMode(0, weatherAlpha, 0);
								}
								this.DrawSeb(g, obj[6], obj[7], this.resFurniture_.seb[obj[4]], this.resFurniture_.img[obj[3]], obj[5]);
								if (dark)
								{
									g.SetRenderMode(0, 255, 0);
								}
								break;
							}
						case 8:
							{
								if (dark)
								{
									g.SetRenderMode(0, weatherAlpha, 0);
								}
								this.DrawSeb(g, obj[6], obj[7], this.resFurniture_.seb[obj[4]], this.resFurniture_.img[obj[3]], obj[5]);
								if (dark)
								{
									g.SetRenderMode(0, 255, 0);
								}
								break;
							}
						case 9:
							{
								if (dark)
								{
									g.SetRenderMode(0, weatherAlpha, 0);
								}
								this.DrawSeb(g, obj[6], obj[7], this.resArticle_.seb[obj[4]], this.resArticle_.img[obj[3]], obj[5]);
								if (dark)
								{
									g.SetRenderMode(0, 255, 0);
								}
								break;
							}
						case 10:
							{
								if (dark)
								{
									g.SetRenderMode(0, weatherAlpha, 0);
								}
								// obj[1] picks a 16x16 cell in a 15-column grid of image 112. For
								// example id 17 is read from (32, 16). Frame 3 reads 112 px lower
								// and is drawn only in dark mode.
								if (obj[5] == 3)
								{
									if (darkMode)
									{
										g.DrawImage(this.resCom_.img[112], (float)(obj[6] - 8), (float)(obj[7] - 16), obj[1] % 15 * 16, obj[1] / 15 * 16 + 112, 16, 16);
									}
								}
								else
								{
									g.DrawImage(this.resCom_.img[112], (float)(obj[6] - 8), (float)(obj[7] - 16), obj[1] % 15 * 16, obj[1] / 15 * 16, 16, 16);
								}
								if (dark)
								{
									g.SetRenderMode(0, 255, 0);
								}
								break;
							}
						case 11:
							{
								if (dark)
								{
									g.SetRenderMode(0, weatherAlpha, 0);
								}
								this.DrawSeb(g, obj[6], obj[7], this.resCom_.seb[obj[4]], this.resCom_.img[obj[3]], obj[5]);
								if (dark)
								{
									g.SetRenderMode(0, 255, 0);
								}
								break;
							}
						case 12:
							{
								// This type draws only when dark, at 21 px up and left of its
								// point.
								if (dark)
								{
									g.SetRenderMode(1, 255, 255);
									g.DrawImage(this.resCom_.img[93], (float)(obj[6] - 21), (float)(obj[7] - 21));
									g.SetRenderMode(0, 255, 0);
								}
								break;
							}
					}
				}
			}
		}

		/// <summary>
		/// Null arguments become an empty script and an empty string, so each entry always holds an
		/// array, a JInteger and a string.
		/// </summary>
		public void AddPopupScriptBuffer(int[] script, int popId, string popMsg)
		{
			if (script == null)
			{
				script = new int[0];
			}
			if (popMsg == null)
			{
				popMsg = string.Empty;
			}
			this.popupScriptBuffer_.AddElement(new object[]
			{
				script,
				new JInteger(popId),
				popMsg
			});
		}

		/// <summary>
		/// The store index is set first, then the camera moves, then a full redraw is requested.
		/// </summary>
		public void ChangeMap(int next_mapId)
		{
			SetNowStoreIndex(next_mapId);
			this.camera.ChangeMap(next_mapId);
			this.frmGame_.SetAllDraw();
		}

		/// <summary>
		/// Maps save_.ints[2] to a group: 2 to 4 give 0, 5 to 7 give 1, 8 to 10 give 2, and any
		/// other value gives 3.
		/// </summary>
		public int GetSeason()
		{
			if (this.save_.ints[2] >= 2 && this.save_.ints[2] <= 4)
			{
				return 0;
			}
			if (this.save_.ints[2] >= 5 && this.save_.ints[2] <= 7)
			{
				return 1;
			}
			if (this.save_.ints[2] >= 8 && this.save_.ints[2] <= 10)
			{
				return 2;
			}
			return 3;
		}
			
		public void ClearPopupMessages()
		{
			this.popupMessages_.RemoveAllElements();
		}

		/// <summary>
		/// Uses the default wait from PUP_WAIT[id].
		/// </summary>
		public void AddPopupMessage(int id, string args)
		{
			this.AddPopupMessage(id, args, PUP_WAIT[id]);
		}

		/// <summary>
		/// The wait is stored negated, so the entry's counter starts below zero and the popup stays
		/// hidden until it has counted up to 0. The full-height time is 60.
		/// </summary>
		public void AddPopupMessage(int id, string args, int wait)
		{
			string msg = StringUtil.Replace(Language.TranslateText(PUP_STR[id], true), args);
			this.AddPopupMessage(id, msg, -wait, 60);
		}

		/// <summary>
		/// Entry layout: [TextLayout, {id, counter, time}]. Sound effect 16 plays for every popup
		/// that is added.
		/// </summary>
		public void AddPopupMessage(int id, string msg, int wait, int time)
		{
			this.PlaySe(16);

			TextLayout textLayout = new TextLayout();
			textLayout.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
			textLayout.SetText(msg);
			textLayout.Flush();
			this.popupMessages_.AddElement(new object[]
			{
				textLayout,
				new int[]
				{
					id,
					wait,
					time
				}
			});
		}

		public void RemovePopupMessages(int id)
		{
			// Goes backwards so that removing an entry does not skip the next one.
			for (int i = this.popupMessages_.Size() - 1; i >= 0; i--)
			{
				object[] entry = (object[])this.popupMessages_.ElementAt(i);
				int[] info = (int[])entry[1];
				if (info[0] == id)
				{
					this.popupMessages_.RemoveElementAt(i);
				}
			}
		}

		public void DrawPopupMessage(Graphics g, int bottom)
		{
			// The first pass works out each visible entry's height and moves top up by their sum,
			// so the stack ends at bottom.
			int top = bottom;
			for (int i = 0; i < this.popupMessages_.Size(); i++)
			{
				object[] entry = (object[])this.popupMessages_.ElementAt(i);
				int[] info = (int[])entry[1];
				if (info[1] >= 0)
				{
					int frame = info[1];
					// Entry 0 is 21 px tall, and the others are 19 px.
					int fullHeight = 19;
					if (i == 0)
					{
						fullHeight = 21;
					}
					int height = 0;
					// Counter 0 to 8 grows the entry, counter up to 8 + time shows it at full
					// height, and the last 8 frames shrink it. For example with time 60, counter 4
					// gives 19*4/8 = 9 and counter 72 gives 19 - 19*4/8 = 10.
					if (frame <= 8)
					{
						height = fullHeight * frame / 8;
					}
					else if (frame >= 8 + info[2])
					{
						height = fullHeight - fullHeight * (frame - 8 - info[2]) / 8;
					}
					else
					{
						height = fullHeight;
					}
					// Holds the heights so the second pass draws with the same values.
					this.drawPopupMessage_heights[i] = height;
					if (height > 0)
					{
						top -= height;
					}
				}
			}
			g.ClipRect((float)GameForm.VIEW_X, (float)GameForm.VIEW_Y, (float)GameForm.VIEW_W, (float)GameForm.VIEW_H, true);
			// Draws from the last entry to the first, so the last entry is at the top and entry 0
			// sits just above bottom.
			for (int j = this.popupMessages_.Size() - 1; j >= 0; j--)
			{
				object[] entry = (object[])this.popupMessages_.ElementAt(j);
				int[] info = (int[])entry[1];
				if (info[1] >= 0)
				{
					TextLayout textLayout = (TextLayout)entry[0];
					if (this.drawPopupMessage_heights[j] > 0)
					{
						this.Draw_helpMessage(g, textLayout.GetText(), GameView.GetInstance().GetSideSoftWidth(), top, false);
						top += this.drawPopupMessage_heights[j];
					}
				}
			}
			g.PopClip();
		}

		public void Draw_helpMessage(Graphics g, string text, int x, int y, bool isSideScale)
		{
			// Counts up to 10 color tags. Each one is later subtracted as the width of temp_str,
			// so the tag markup does not widen the frame.
			text += " ";
			Font font = g.GetFont(null);
			int fontSize = Language.Japanese() ? 12 : 10;
			int size = 0;
			int offsetY = (12 - fontSize) / 2;
			int minFontSize = Language.Japanese() ? 10 : 8;
			GameView instance = GameView.GetInstance();
			int right = instance.GetGameWidth() - instance.GetSideSoftWidth();
			if (isSideScale)
			{
				right = 240;
			}
			g.DrawImage(resCom_.img[201], (float)x, (float)y, 0, 0, 32, 22);
			g.DrawImage(resCom_.img[200], (float)(x + 2), (float)(y + 1), 16, 0, 16, 19);
			int loop = 0;
			int colorTags = 0;
			int found = 0;
			while (true)
			{
				found = text.IndexOf("<co=", found);
				if (found == -1)
				{
					break;
				}
				colorTags++;
				// Moves past this match so the next search finds the next tag.
				found++;
				loop++;
				if (loop >= 10)
				{
					break;
				}
			}
			size = font.GetSize();
			font.SetSize(fontSize, true);
			g.SetFont(font);
			// 文字列の幅を求める
			int textWidth = font.StringWidth(text) - font.StringWidth(this.temp_str) * colorTags + 16;
			int fitWidth = 0;
			int maxWidth = instance.GetGameWidth() - instance.GetSideSoftWidth() * 2 - 48;
			// Lowers the font one step at a time, down to 10 (8 for other languages), until the
			// text fits maxWidth. At the minimum it stops even if the text is still too wide.
			while (fontSize >= minFontSize)
			{
				font.SetSize(fontSize, true);
				g.SetFont(font);
				fitWidth = font.StringWidth(text) - font.StringWidth(this.temp_str) * colorTags + 16;
				if (fitWidth <= maxWidth)
				{
					break;
				}
				fontSize--;
			}
			// After the 32 px left cap, the frame is filled in pieces of at most 108 px, for at
			// most 5 pieces. A piece is cut short at right, and the loop stops there.
			int drawX = x + 32;
			int pieceWidth = 0;
			int rest = textWidth;
			loop = 0;
			while (true)
			{
				pieceWidth = ClampMax(108, rest);
				if (drawX + pieceWidth > right)
				{
					pieceWidth = right - drawX;
				}
				g.DrawImage(resCom_.img[201], (float)drawX, (float)y, 32, 0, pieceWidth, 22);
				drawX += pieceWidth;
				rest -= pieceWidth;
				if (drawX >= right)
				{
					break;
				}
				if (rest == 0)
				{
					break;
				}
				loop++;
				if (loop >= 5)
				{
					break;
				}
			}
			g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
			// Centers smaller fonts in the 12 px line; for example size 10 gives an offset of 1.
			offsetY = (12 - fontSize) / 2;
			g.DrawString2(text, (float)(x + 32), (float)(y + 6 + offsetY));
			// Restores the caller's font size before the 16 px right cap is drawn over the end of
			// the last piece.
			font.SetSize(size, true);
			g.SetFont(font);
			g.DrawImage(resCom_.img[201], (float)(drawX - 16), (float)y, 160, 0, 16, 22);
		}

		/// <summary>
		/// Advances every counter by one frame. An entry is removed once its counter passes 16 +
		/// time, which covers both 8-frame transitions. Hidden entries with negative counters are
		/// kept.
		/// </summary>
		public void UpdatePopupMessage()
		{
			for (int i = this.popupMessages_.Size() - 1; i >= 0; i--)
			{
				object[] entry = (object[])this.popupMessages_.ElementAt(i);
				int[] info = (int[])entry[1];
				info[1]++;
				if (info[1] >= 0)
				{
					int elapsed = info[1];
					int limit = 16 + info[2];
					if (elapsed > limit)
					{
						this.popupMessages_.RemoveElementAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Matches on a fourth int in the entry. Entries built by AddPopupMessage here hold three
		/// ints, so only entries with longer info arrays can match.
		/// </summary>
		public object[] GetPopupMessage(int key)
		{
			for (int i = this.popupMessages_.Size() - 1; i >= 0; i--)
			{
				object[] entry = (object[])this.popupMessages_.ElementAt(i);
				int[] info = (int[])entry[1];
				if (info.Length > 3 && info[3] == key)
				{
					return entry;
				}
			}
			return null;
		}

		/// <summary>
		/// For each map, compares each placed set's size with data[5] of its node, after mapping 1
		/// to 0, 2 to 1 and 4 to 2 (other sizes are compared unchanged). The first mismatch resets
		/// the whole store.
		/// </summary>
		public void ChSetTable()
		{
			PlayerData playerData = PlayerData.GetInstance();
			bool changed = false;
			for (int i = 0; i < AppData.maps_.Length; i++)
			{
				if (AppData.maps_[i] != null)
				{
					game.Map map = AppData.maps_[i];
					changed = false;
					for (int j = 0; j < map.setmath_node.Length; j++)
					{
						if (map.setmath_node[j] != null)
						{
							if (map.setmath_node[j].furniture_set != null)
							{
								FurnitureSet furniture_set = map.setmath_node[j].furniture_set;
								int sizeType = furniture_set.setSize_;
								if (sizeType == 1)
								{
									sizeType = 0;
								}
								else if (sizeType == 2)
								{
									sizeType = 1;
								}
								else if (sizeType == 4)
								{
									sizeType = 2;
								}
								if (map.setmath_node[j].data[5] != sizeType)
								{
									changed = true;
								}
								if (changed)
								{
									break;
								}
							}
						}
					}
					if (changed)
					{
						for (int k = 0; k < map.setmath_node.Length; k++)
						{
							if (map.setmath_node[k] != null)
							{
								if (map.setmath_node[k].furniture_set != null)
								{
									FurnitureSet furniture_set = map.setmath_node[k].furniture_set;
									// Every table in the map is cleared and its set goes back to
									// stock through haveNum_++, not only the set that did not
									// match.
									map.setmath_node[k].ClearTable(i);
									map.setmath_node[k].using_customer = null;
									map.setmath_node[k].furniture_set = null;
									changed = true;
									furniture_set.haveNum_++;
								}
							}
						}
						// Removes the store's groups, customers and clerks, then adds clerks back
						// from the kitchen and hall lists, skipping -1 slots. Map index i is also
						// used as the store index.
						Vector groups = this.hm.GetGrooup_s(i);
						if (groups.Size() > 0)
						{
							groups.RemoveAllElements();
						}
						Vector humans = this.hm.GetHumans_s(i);
						if (humans.Size() > 0)
						{
							humans.RemoveAllElements();
						}
						Vector clerks = this.hm.GetClerks_s(i);
						if (clerks.Size() > 0)
						{
							clerks.RemoveAllElements();
						}
						Store store = playerData.now_store[i];
						for (int l = 0; l < store.clerk_kitchen.Length; l++)
						{
							if (store.clerk_kitchen[l] != -1)
							{
								ClerkData clerkData = this.clerkData_[store.clerk_kitchen[l]];
								this.hm.AddClerk(i, clerkData.jobInfo_, clerkData.id_);
							}
						}
						for (int m = 0; m < store.clerk_hall.Length; m++)
						{
							if (store.clerk_hall[m] != -1)
							{
								ClerkData clerkData = this.clerkData_[store.clerk_hall[m]];
								this.hm.AddClerk(i, clerkData.jobInfo_, clerkData.id_);
							}
						}
					}
				}
			}
		}
	}
}
