/*
 * Holds one store's master data and its per-game progress: layout choices, popularity per
 * generation, menu and clerk slots, evaluations and the state of the sales message. Load parses a
 * tab-separated row and sizes the slot arrays for the first extension level. NewGame and Init
 * reset progress, Setting places clerks into stores, and Serialize and Deserialize save that
 * progress in one fixed field order. The Set* evaluation methods combine store, layout and
 * furniture popularity into scores, partly kept in the static generation_eva that all stores
 * share. The remaining methods adjust customer rates and the store's sales goal.
 */
using java.lang;
using java.util;
using java.io;
using System;

namespace data
{
	public class Store : BaseData
	{
		/// <summary>
		/// Not read in the shown code.
		/// </summary>
		public const int TERM_REFORM_COST = 1000000;

		//店内色数/
		//  12  19  29
		//  14  19  29
		//  10  22  29
		//  13  22  29
		// 10 19 41
		public static int [][] generation_eva = JTool.MakeArray<int[][]>( new int[]{ Generation.NAME.Length, 2});
		/// <summary>
		/// Not read in the shown code; the comment above lists the same rows.
		/// </summary>
		public static readonly int[][] TABLE_NUM = {
			new int[]{12,19,29},
			new int[]{14,19,29},
			new int[]{10,22,29},
			new int[]{13,22,29},
			new int[]{10,19,41}
			
		};

		public const int FLAG_INITMAP = 0x0001;
		public const int FLAG_INIT = 0x0002;
		public const int FLAG_NONKITCHEN = 0x0004;
		public const int FLAG_NONHALL = 0x0008;

		/// <summary>
		/// Marks an empty menu slot; Init and NewGame fill menu_set with it.
		/// </summary>
		public const int MENU_NONE = 99;

		/// <summary>
		/// SNG_ constants are indexes into storeNumGame_: starting standard, largest drop per
		/// update, and goal reduction percent.
		/// </summary>
		public const int SNG_NUM = 0;
		public const int SNG_UPMAX = 1;
		public const int SNG_GOALR = 2;

		public String name_;
		public String explain_;
		
		/// <summary>
		/// Capacity arrays below are indexed by extend_num, so element 0 is the unextended store.
		/// </summary>
		public int [] storeNumGame_;
		public int[] capa_menuNum_;
		public int[] capa_kitNum_;
		public int[] capa_hallNum_;

		public String[] init_fileName;

		public String[] scale_explain_;
		public int[] cost_;
		public int init_root_floor_;
		public int init_root_wall_;
		public int init_root_regi_;
		public int[] popular_;

		public int root_floor_;
		public int root_wall_;
		public int root_regi_;

		public int extend_num;
		/// <summary>
		/// Six generation scores plus their integer average at index 6, filled by SetStoreEva.
		/// </summary>
		public int[] eva_popular = new int[7];

		public int[] menu_set;
		public int[] menu_stock;

		public int[] clerk_kitchen;
		public int[] clerk_hall;
		public int eva_kitchen;
		public int eva_hall;
		public int eva_store;

		public int[] popular_skill_ = new int[6];
		public int popular_sum;
		/// <summary>
		/// Holds int[2] pairs of generation index and running popularity total, rebuilt by
		/// SetStoreEva and saved with the store.
		/// </summary>
		public Vector popular_generationAry = new Vector();

		public int expUp_skill_;
		public int[] menuCateUp_skill_ = new int[data.Menu.CATEGORY_M_NAME.Length];

		public int acting_leaderInstructId_;

		// 新　評価基準 -------
		public int storeNumGame_older_;
		/// <summary>
		/// Stored as long; Update_sngOlder lowers it by a percentage and raises it after a good
		/// sale.
		/// </summary>
		public long storeNumGame_goal_;
		public int eva_storeAttract_;
		// 新　評価基準 -------

		public int eva_kitchen_parsent;
		public int eva_hall_parsent;
		public int eva_popular_parsent;

		public int sellData_menuId	 = 0;
		public String sellData_str 	 = string.Empty;
		public int sellData_num		 = 0;
		public int sellData_cnt		 = 0;
		public int sellData_price	 = 0;

		// 追加_2014/04/07(月)---
		public int sellData_draw	 = 0;
		// ---------------------

		public Store()
		{
		}
		public Store( int no, String src )
		{
			Load( no, src );
		}
		public void Load( int no, String src )
		{
			int point = 0;
			String[] index = kairo.unity.util.StringUtil.Split( src, "\t" );
			this.id_ = JInteger.ParseInt( index[point++] );
			this.name_ = index[point++];
			this.explain_ = index[point++];
			// Comma lists: storeNumGame_ is read through the SNG_ indexes and the capa_ lists
			// through extend_num.
			this.storeNumGame_ = kairo.unity.util.StringUtil.SplitIntegers(index[point++], ",");
			this.capa_menuNum_ = kairo.unity.util.StringUtil.SplitIntegers(index[point++], ",");
			this.capa_kitNum_ = kairo.unity.util.StringUtil.SplitIntegers(index[point++], ",");
			this.capa_hallNum_ = kairo.unity.util.StringUtil.SplitIntegers(index[point++], ",");
			// The slot arrays start at the level 0 capacity; Deserialize and NewGame resize them
			// later.
			this.menu_set = new int[this.capa_menuNum_[0]];
			this.menu_stock = new int[this.capa_menuNum_[0]];
			this.clerk_kitchen = new int[this.capa_kitNum_[0]];
			this.clerk_hall = new int[this.capa_hallNum_[0]];

			// Three init file names and then three scale explanations come next, each in its own
			// column.
			init_fileName = new String[3];
			for( int i = 0; i < init_fileName.Length; i ++ )
			{
				init_fileName[i] = index[point++];
			}

			this.scale_explain_ = new String[3];
			for( int i = 0; i < scale_explain_.Length; i ++ )
			{
				this.scale_explain_[i] = index[point++];
			}
			this.cost_ = kairo.unity.util.StringUtil.SplitIntegers( index[point++], "," );

			//*1万倍
			for( int i = 0; i < cost_.Length; i++)
			{
				// Cost columns are stored in units of ten thousand, so a value of 5 becomes 50000.
				cost_[i] *= 10000;
			}

			this.init_root_floor_ = JInteger.ParseInt( index[point++]);
			this.init_root_wall_ = JInteger.ParseInt( index[point++]);
			this.init_root_regi_ = JInteger.ParseInt( index[point++]);
			String popular_data = index[point++];
			String[] popularData = kairo.unity.util.StringUtil.Split( popular_data, "," );
			popular_ = new int[popularData.Length];
			for (int i = 0; i < popularData.Length; i++)
			{
				popular_[i] = JInteger.ParseInt(popularData[i]);
			}
			//开店初期スキル初期化
			for (int i = 0; i < popularData.Length; i++)
			{ 
				// Only the first popularData.Length entries of the six-slot array are cleared.
				popular_skill_[i] = (int)0;
			}
			this.flag_ = JInteger.ParseInt(index[point++]);
			
		}

		/// <summary>
		/// The write order here must match Deserialize exactly. Layout roots, popular_ values,
		/// extend_num and the four slot arrays are written as shorts, so values outside the short
		/// range do not survive. Evaluations, skills and goals follow as ints and one long. The
		/// generation list ends the record with its count first.
		/// </summary>
		public void Serialize( OutputStream os )
		{
			kairo.unity.util.Log.Info( "■Store.java serialize() start", null );
			kairo.unity.util.StreamUtil.WriteShort( os, (short) this.root_floor_ );
			kairo.unity.util.Log.Info( "■Store.java serialize() (short)root_floor_ = " + (short) this.root_floor_, null );
			kairo.unity.util.StreamUtil.WriteShort( os, (short) this.root_wall_ );
			kairo.unity.util.Log.Info( "■Store.java serialize() (short)root_wall_ = " + (short) this.root_wall_, null );
			kairo.unity.util.StreamUtil.WriteShort( os, (short) this.root_regi_ );
			kairo.unity.util.Log.Info( "■Store.java serialize() (short)root_regi_ = " + (short) this.root_regi_, null );
			
			kairo.unity.util.Log.Info( "■Store.java serialize() popular_.length = " + popular_.Length, null );
			// No count is written; Deserialize reads popular_.Length entries, so popular_ must
			// already have the same length from Load.
			for( int i = 0; i < popular_.Length; i ++ )
			{
				kairo.unity.util.StreamUtil.WriteShort( os, (short) popular_[i] );
			}

			//拡張回数
			kairo.unity.util.StreamUtil.WriteShort( os, (short) this.extend_num );
			kairo.unity.util.Log.Info( "■Store.java serialize()  extend_num = " + (short) this.extend_num, null );
			
			// Slot arrays are written at their current length, which Deserialize rebuilds from
			// capa_ lists at the saved extend_num.
			for( int i = 0; i < menu_set.Length; i ++ )
			{
				kairo.unity.util.StreamUtil.WriteShort( os, (short) menu_set[i] );
			}
			for( int i = 0; i < menu_stock.Length; i ++ )
			{
				kairo.unity.util.StreamUtil.WriteShort( os, (short) menu_stock[i] );
			}
			for( int i = 0; i < clerk_kitchen.Length; i ++ )
			{
				kairo.unity.util.StreamUtil.WriteShort( os, (short) clerk_kitchen[i] );
			}
			for( int i = 0; i < clerk_hall.Length; i ++ )
			{
				kairo.unity.util.StreamUtil.WriteShort( os, (short) clerk_hall[i] );
			}
			
			kairo.unity.util.Log.Info( "■Store.java serialize()  menu_set.length = " + menu_set.Length + ", clerk_kitchen.length = " + clerk_kitchen.Length + ", clerk_hall.length = " + clerk_hall.Length, null );
			kairo.unity.util.StreamUtil.WriteInt( os, this.eva_kitchen );
			kairo.unity.util.StreamUtil.WriteInt( os, this.eva_hall );
			kairo.unity.util.StreamUtil.WriteInt( os, this.eva_store );

			for( int i = 0; i < eva_popular.Length; i ++ )
			{
				kairo.unity.util.StreamUtil.WriteInt( os, this.eva_popular[i] );
			}
			for( int i = 0; i < popular_skill_.Length; i ++ )
			{
				kairo.unity.util.StreamUtil.WriteInt( os, this.popular_skill_[i] );
			}
			kairo.unity.util.StreamUtil.WriteInt( os, this.popular_sum );

			kairo.unity.util.StreamUtil.WriteInt( os, this.expUp_skill_ );

			for( int i = 0; i < menuCateUp_skill_.Length; i ++ )
			{ 
				kairo.unity.util.StreamUtil.WriteInt( os, this.menuCateUp_skill_[i] );
			}
			kairo.unity.util.StreamUtil.WriteInt( os, this.acting_leaderInstructId_ );
			kairo.unity.util.StreamUtil.WriteInt( os, this.storeNumGame_older_ );
			kairo.unity.util.StreamUtil.WriteLong( os, this.storeNumGame_goal_ );
			kairo.unity.util.StreamUtil.WriteInt( os, this.eva_storeAttract_ );
			
			kairo.unity.util.Log.Info( "■Store.java serialize() acting_leaderInstructId_ = " + acting_leaderInstructId_, null );
			kairo.unity.util.Log.Info( "■Store.java serialize() storeNumGame_older_ = " + storeNumGame_older_, null );
			kairo.unity.util.Log.Info( "■Store.java serialize() storeNumGame_goal_ = " + storeNumGame_goal_, null );
			kairo.unity.util.Log.Info( "■Store.java serialize() eva_storeAttract_ = " + eva_storeAttract_, null );
			
			kairo.unity.util.StreamUtil.WriteInt( os, popular_generationAry.Size() );
			for( int i = 0; i < popular_generationAry.Size(); i ++ )
			{
			int[] popular_generation_elem = (int[])popular_generationAry.ElementAt(i);
			kairo.unity.util.StreamUtil.WriteInt( os, popular_generation_elem[0] );
			kairo.unity.util.StreamUtil.WriteInt( os, popular_generation_elem[1] );
			}
		}
		/// <summary>
		/// Load must run first, because popular_ and the capa_ lists come from master data. The
		/// field order mirrors Serialize.
		/// </summary>
		public void Deserialize( InputStream stream )
		{
			this.root_floor_ = kairo.unity.util.StreamUtil.ReadShort( stream );
			this.root_wall_ = kairo.unity.util.StreamUtil.ReadShort( stream );
			this.root_regi_ = kairo.unity.util.StreamUtil.ReadShort( stream );
			for( int i = 0; i < popular_.Length; i ++ )
			{
				popular_[i] = kairo.unity.util.StreamUtil.ReadShort( stream );
			}


			this.extend_num = kairo.unity.util.StreamUtil.ReadShort( stream );
			// The arrays are recreated at the saved extension level before being filled, so the
			// lengths match what Serialize wrote.
			this.menu_set = new int[this.capa_menuNum_[this.extend_num]];
			this.menu_stock = new int[this.capa_menuNum_[this.extend_num]];
			this.clerk_kitchen = new int[this.capa_kitNum_[this.extend_num]];
			this.clerk_hall = new int[this.capa_hallNum_[this.extend_num]];
			for( int i = 0; i < menu_set.Length; i ++ )
			{
				menu_set[i] = kairo.unity.util.StreamUtil.ReadShort( stream );
			}
			for( int i = 0; i < menu_stock.Length; i ++ )
			{
				menu_stock[i] = kairo.unity.util.StreamUtil.ReadShort( stream );
			}
			for( int i = 0; i < clerk_kitchen.Length; i ++ )
			{
				clerk_kitchen[i] = kairo.unity.util.StreamUtil.ReadShort( stream );
			}
			for( int i = 0; i < clerk_hall.Length; i ++ )
			{
				clerk_hall[i] = kairo.unity.util.StreamUtil.ReadShort( stream );
			}
			this.eva_kitchen = kairo.unity.util.StreamUtil.ReadInt( stream );
			this.eva_hall = kairo.unity.util.StreamUtil.ReadInt( stream );
			this.eva_store = kairo.unity.util.StreamUtil.ReadInt( stream );

			for( int i = 0; i < eva_popular.Length; i ++ )
			{
				this.eva_popular[i] = kairo.unity.util.StreamUtil.ReadInt( stream );
			}
			for( int i = 0; i < popular_skill_.Length; i ++ )
			{
				this.popular_skill_[i] = kairo.unity.util.StreamUtil.ReadInt( stream );
			}
			this.popular_sum = kairo.unity.util.StreamUtil.ReadInt( stream );
			this.expUp_skill_ = kairo.unity.util.StreamUtil.ReadInt( stream );
			for( int i = 0; i < menuCateUp_skill_.Length; i ++ )
			{
				this.menuCateUp_skill_[i] = kairo.unity.util.StreamUtil.ReadInt( stream );
			}
			this.acting_leaderInstructId_ = kairo.unity.util.StreamUtil.ReadInt( stream );

			
			this.storeNumGame_older_ = kairo.unity.util.StreamUtil.ReadInt( stream );
			this.storeNumGame_goal_ = kairo.unity.util.StreamUtil.ReadLong( stream );
			this.eva_storeAttract_ = kairo.unity.util.StreamUtil.ReadInt( stream );

			int popDataLength = kairo.unity.util.StreamUtil.ReadInt( stream );
			// Clears earlier entries so the list holds only the saved pairs.
			if( popular_generationAry.Size() > 0 )
			{
				popular_generationAry.RemoveAllElements();
			}
			for( int i = 0; i < popDataLength; i ++ )
			{
			int[] popular_generation_elem = new int[2];
			popular_generation_elem[0] =  kairo.unity.util.StreamUtil.ReadInt( stream );
			popular_generation_elem[1] =  kairo.unity.util.StreamUtil.ReadInt( stream );
				popular_generationAry.AddElement( popular_generation_elem );
			}
			// eva_kitchen is not taken from the saved value; it is recomputed from the restored
			// kitchen clerks.
			SetClerkEva();
		}


		/// <summary>
		/// Resets every store in AppData to extension level 0. Init clears the old arrays, then the
		/// arrays are rebuilt at the level 0 capacity and filled with -1 (no clerk) or MENU_NONE;
		/// menu_stock stays all zero.
		/// </summary>
		public static void NewGame()
		{
			PlayerData player_data = PlayerData.GetInstance();
			main.AppData data = main.AppData.GetInstance();
			for (int i = 0; i < data.store_.Length; i++)
			{
				Store store = data.store_[i];

				// 店舗データの初期化
				store.Init();
				store.extend_num = 0;
				store.menu_set = new int[store.capa_menuNum_[store.extend_num]];
				store.menu_stock = new int[store.capa_menuNum_[store.extend_num]];
				store.clerk_kitchen = new int[store.capa_kitNum_[store.extend_num]];
				store.clerk_hall = new int[store.capa_hallNum_[store.extend_num]];
				// The sales standard starts at the store's SNG_NUM value.
				store.storeNumGame_older_ = store.storeNumGame_[SNG_NUM];

				for (int j = 0; j < store.clerk_kitchen.Length; j++)
				{
					store.clerk_kitchen[j] = -1;
				}

				for (int j = 0; j < store.clerk_hall.Length; j++)
				{
					store.clerk_hall[j] = -1;
				}
				
				for (int j = 0; j < store.menu_set.Length; j++)
				{
					store.menu_set[j] = MENU_NONE;
				}
				
			}
			
		}

		/// <summary>
		/// Clears all clerk slots, then goes through every clerk for which Check(1) is true. Each
		/// such clerk is added to player clerks, and to the stock list when nowStoreIndex is -1. A
		/// clerk with FLAG_INSTRUCT becomes leader and goes to a kitchen slot; any other clerk goes
		/// to a hall slot. The matching hm.AddClerk call uses 2 or 1.
		/// </summary>
		public static void Setting()
		{
			PlayerData player_data = PlayerData.GetInstance();
			main.AppData data = main.AppData.GetInstance();
			
			for (int i = 0; i < data.store_.Length; i++)
			{
				for (int j = 0; j < data.store_[i].clerk_kitchen.Length; j++)
				{
					data.store_[i].clerk_kitchen[j] = -1;
				}

				for (int j = 0; j < data.store_[i].clerk_hall.Length; j++)
				{
					data.store_[i].clerk_hall[j] = -1;
				}
			}
			
			// Next free slot per store index; the arrays have three entries, one for each store
			// index 0 to 2.
			int [] workNum_hall = new int[3];
			int [] workNum_kich = new int[3];
			for (int i = 0; i < data.clerkData_.Length; i++)
			{
				if (data.clerkData_[i].Check(1))
				{
					player_data.clerks.AddElement( new JInteger( i ) );
					int store_index = data.clerkData_[i].nowStoreIndex;
					if (store_index == -1)
					{
						player_data.clerks_stock.AddElement( new JInteger( i ) );
						continue;
					}
					
					Store store = player_data.now_store[store_index];

					if (store == null)
						continue;

					if (kairo.unity.util.BitUtil.Check(data.clerkData_[i].flag_, ClerkData.FLAG_INSTRUCT))
					{
						data.clerkData_[i].jobInfo_ = ClerkData.JOB_LEADER;
					}
					else
					{
						data.clerkData_[i].jobInfo_ = ClerkData.JOB_HALL;
					}
					switch (data.clerkData_[i].jobInfo_)
					{
						case ClerkData.JOB_HALL:
							store.clerk_hall[workNum_hall[store_index]++] = i;
							data.hm.AddClerk(store_index, 1, i);
							break;
						case ClerkData.JOB_VALET:
						case ClerkData.JOB_LEADER:
							store.clerk_kitchen[workNum_kich[store_index]++] = i;
							data.hm.AddClerk(store_index, 2, i);
							break;
					}
				}
			}
			// Called after every clerk has been placed.
			player_data.SetClerkBelongStoreId();
		}

		/// <summary>
		/// Resets one store's progress to master defaults. It also replaces the static
		/// generation_eva, which is shared by every store. acting_leaderInstructId_ is set to 0
		/// early and ends at -1.
		/// </summary>
		public void Init()
		{
			root_floor_ = init_root_floor_;
			root_regi_ = init_root_regi_;
			root_wall_ = init_root_wall_;
			eva_kitchen = 0;
			eva_hall = 0;
			eva_store = 0;
			eva_popular = new int[7];
			popular_skill_ = new int[6];
			popular_sum = 0;
			expUp_skill_ = (int) 0;
			menuCateUp_skill_ = new int[data.Menu.CATEGORY_M_NAME.Length];
			acting_leaderInstructId_ = (int) 0;

			storeNumGame_goal_ = 0;
			eva_storeAttract_ = 0;
			popular_generationAry = new Vector();

			this.eva_kitchen_parsent = 0;
			this.eva_hall_parsent = 0;
			this.eva_popular_parsent = 0;
			
			Store.generation_eva = JTool.MakeArray<int[][]>( new int[]{ Generation.NAME.Length, 2} );
			this.sellData_str = String.Empty;
			this.sellData_menuId = 0;
			this.sellData_num = 0;
			this.sellData_draw = 0;
			this.sellData_cnt = 0;
			this.sellData_price = 0;
			for( int i = 0; i < clerk_kitchen.Length; i++ )
			{
				clerk_kitchen[i] = -1;
			}
			for( int i = 0; i < clerk_hall.Length; i++ )
			{
				clerk_hall[i] = -1;
			}
			
			for (int i = 0; i < menu_set.Length; i++)
			{
				menu_set[i] = MENU_NONE;
			}
			
			acting_leaderInstructId_	= -1;
		}
		/// <summary>
		/// Adds GetEvaParam()[2] of each assigned kitchen clerk and skips -1 slots. RateConvert
		/// then maps that sum from the range 0–320 onto 0–1000 for eva_kitchen and onto 0–100 for
		/// the percent value.
		/// </summary>
		public void SetClerkEva()
		{

			main.AppData data = main.AppData.GetInstance();

			int eva = 0;
			for( int i = 0; i < clerk_kitchen.Length; i ++ )
			{
				if (clerk_kitchen[i] == -1)
				{
					continue;
				}

				ClerkData clerk = data.clerkData_[clerk_kitchen[i]];
				eva += clerk.GetEvaParam()[2];
			}
			eva_kitchen = game.GameUtil.RateConvert(eva, 0, 320, 0, 1000, true);
			
			eva_kitchen_parsent = game.GameUtil.RateConvert(eva, 0, 320, 0, 100, true);
		}
		/// <summary>
		/// For each of the first six generations the score is (store base + skill) × 10, plus 3 ×
		/// each of the floor, wall and register layout values, plus the popularity of every
		/// furniture set on the map. Example: base 2 and skill 1 give 30, layouts 1, 0 and 2 add 9,
		/// and furniture 5 brings the score to 44.
		/// </summary>
		public void SetStoreEva(int nowStore_index)
		{
			main.AppData data = main.AppData.GetInstance();
			PlayerData player_data = PlayerData.GetInstance();

			game.Map map = main.AppData.GetInstance().GetMaps()[nowStore_index];
			Layout layout = Layout.GetLayout(2, root_floor_);
			Layout layout2 = Layout.GetLayout(4, root_wall_);
			Layout layout3 = Layout.GetLayout(8, root_regi_);
			for( int i = 0; i < 6; i ++ )
			{
				eva_popular[i] = (popular_[i] + popular_skill_[i]) * 10;
				eva_popular[i] += layout.popular_[i] * 3;
				eva_popular[i] += layout2.popular_[i] * 3;
				eva_popular[i] += layout3.popular_[i] * 3;

				int temp = 0;
				for( int j = 0; j < map.setmath_node.Length; j ++ )
				{
					FurnitureSet ts = map.setmath_node[j].furniture_set;
					if( ts == null)
					{
						continue;
					}

					temp += ts.popular_[i];
				}
				eva_popular[i] += temp;

			}
			// Integer average, so scores adding up to 44 give 7.
			eva_popular[6] = (int)((eva_popular[0] + eva_popular[1] + eva_popular[2] + eva_popular[3] + eva_popular[4] + eva_popular[5])/6);
			
			
			// It then lists running totals for found generations only: scores 10, (unfound) and 20
			// produce [0,10] and [2,30]. Index 6, the average, is included when generation 6 is
			// found.
			if ( popular_generationAry.Size() > 0)
			{
				popular_generationAry.RemoveAllElements();
			}
			
			// The totals read eva_popular from the store held in player_data.now_store at this
			// index.
			Store store = player_data.now_store[nowStore_index];
			popular_sum = 0;

			for (int i = 0; i < store.eva_popular.Length; i ++ )
			{
				Generation m_generation = main.AppData.GetInstance().generation_[i];
				
				if ( m_generation.state_ == Generation.STATE_UNFINDED )
				{
					continue;
				}
				
				popular_sum += store.eva_popular[i];
				popular_generationAry.AddElement ( new int[]{i, popular_sum} );
			}
		}
		
		/// <summary>
		/// Fills the static generation_eva for the given store, one row per Generation.NAME entry.
		/// Column 0 holds the store, skill and layout part of the SetStoreEva formula and column 1
		/// the furniture sum, kept apart. It does nothing when no store is at that index.
		/// </summary>
		public static void SetPopularEvaFromSubForm(int set_storeIndex)
		{
			game.Map map = main.AppData.GetInstance().GetMaps()[set_storeIndex];
			data.PlayerData player_data = data.PlayerData.GetInstance();
			Store store = player_data.now_store[set_storeIndex];

			if (store == null)
			{
				return;
			}

			Layout layout = Layout.GetLayout(2, store.root_floor_);
			Layout layout2 = Layout.GetLayout(4, store.root_wall_);
			Layout layout3 = Layout.GetLayout(8, store.root_regi_);
			for( int i = 0; i < Store.generation_eva.Length ; i ++ )
			{
				Store.generation_eva[i][0] = (store.popular_[i] + store.popular_skill_[i]) * 10;
				Store.generation_eva[i][0] += layout.popular_[i] * 3;
				Store.generation_eva[i][0] += layout2.popular_[i] * 3;
				Store.generation_eva[i][0] += layout3.popular_[i] * 3;

				int temp = 0;
				for( int j = 0; j < map.setmath_node.Length; j ++ )
				{
					FurnitureSet ts = map.setmath_node[j].furniture_set;
					if( ts == null)
					{
						continue;
					}

					temp += ts.popular_[i];
				}
				Store.generation_eva[i][1] = temp;
			}
			

		}
		
		
		/// <summary>
		/// True when any assigned kitchen clerk has JOB_VALET.
		/// </summary>
		public bool ChExistKitTrial()
		{
			main.AppData data = main.AppData.GetInstance();
			for (int i = 0; i < clerk_kitchen.Length; i++)
			{
				if (clerk_kitchen[i] == -1)
				{
					continue;
				}

				ClerkData clerk = data.clerkData_[clerk_kitchen[i]];
				if (clerk.jobInfo_ == ClerkData.JOB_VALET)
				{
					return true;
				}
			}
			
			return false;
		}
		
		/// <summary>
		/// Finds the largest capacity among the map's furniture sets and caps user_num with it.
		/// Capacities 2 and 4 with user_num 3 give 3; a map with no furniture gives 0. No field is
		/// changed.
		/// </summary>
		public int SetUserNum(game.Map map, int user_num)
		{
			int chair_num = 0;
			
			{
				game.SetMath sm;
				for (int i = 0; i < map.setmath_node.Length; i++)
				{
					sm = map.setmath_node[i];
					if (sm.furniture_set == null)
						continue;
					
					if (sm.furniture_set.capacity_ > chair_num)
						chair_num = sm.furniture_set.capacity_;
				}
			}
			
			int draw_user_num = chair_num;
			
			if (draw_user_num > user_num)
				draw_user_num = user_num;
			
			return draw_user_num;
		}
		
		/// <summary>
		/// Starts the sales message: price is the menu price times num, and the countdown starts at
		/// 60 calls of UpdateSellData.
		/// </summary>
		public void SetSellData(int menu_id, String menu_name, int num)
		{
			sellData_menuId = menu_id;
			sellData_str = menu_name + String.Empty;
			sellData_num = num;
			sellData_cnt = 60;
			sellData_price = main.AppData.GetInstance().menu_[menu_id].GetMenuPrice() * num;
			
			// 追加_2014/04/07(月) ---
			sellData_draw = 2;
			// ---------------------
		}
		
		
		// 更新処理_販売メニュー名
		public bool UpdateSellData()
		{
			// Each call decrements the count and returns true while it is still above zero. The
			// call that reaches zero clears the message, sets sellData_draw to 1 and returns
			// false. Later calls return false without changes.
			if (sellData_cnt > 0)
			{
				sellData_cnt--;
				
				if (sellData_cnt == 0)
				{
					sellData_menuId = -1;
					sellData_str = string.Empty;
					sellData_num = 0;
					sellData_price = 0;
					
					// 追加_2014/04/07(月) ---
					sellData_draw = 1;
					// ---------------------
				}
				else
				{
					return true;
				}
			}
			
			return false;
		}

		// スタッフカード 評価基準計算処理 更新 (非常設) ---------------------
		public void Update_sngOlder( int sell )
		{
			//早めに次の評価となるよう 基準を目標売上額ｱｯﾌﾟ率分だけ下げる
			storeNumGame_goal_ = (storeNumGame_goal_ * (100 - storeNumGame_[SNG_GOALR])) / 100;
			// Kept at least 1 so the division below never divides by zero.
			if (storeNumGame_goal_ <= 0)
			{
				storeNumGame_goal_ = 1;
			}

			// A sale at the goal gives ratio 1.0 and no drop. At 1.5 or above the drop reaches
			// SNG_UPMAX, assuming RateConvert clamps when its last argument is true.
			float sell_goal_parsent = (float)sell / (float)storeNumGame_goal_;
			int sngop = (int)game.GameUtil.RateConvert(sell_goal_parsent, 1.0f, 1.5f, 0.0f, storeNumGame_[SNG_UPMAX], true);

			//基準を経過時間ベースで少しづつ達成度分を上げる
			storeNumGame_older_ = main.AppData.ClampMin(storeNumGame_older_ - sngop, 1);
			if (sngop > 0)
			{
				// After any drop, the goal becomes 110% of the sale: a sale of 1200 sets it to
				// 1320.
				storeNumGame_goal_ = (sell * 110) / 100;
			}
		}

		// スタッフカード 評価基準計算を加味した確率変換 (非常設 / 来客)
		public int ConvertAppearRate( int base_appearRate, int game_sec )
		{
			// Past 90 seconds the base rate passes through unchanged. At 90 or below,
			// eva_storeAttract_ 0–100 is mapped onto the range from the base rate to 15.
			if (game_sec > 90)
			{
				//店員効率ｶｰﾄﾞの「来客率」なら引数で受けた橙発生確率を返す
				return base_appearRate;
			}
			else
			{
				//ここが上書き処理
				int appear_rate = game.GameUtil.RateConvert( eva_storeAttract_, 0, 100, base_appearRate, 15, true );
				return appear_rate;

			}
		}

		// スタッフカード 評価基準計算を加味した確率変換 (非常設 / 着席)
		public int ConvertSitRate( int base_sitRate, int game_sec )
		{
			// Same 90-second rule; here eva_storeAttract_ maps onto the range from the base rate
			// to twice it, so base 30 spans 30 to 60.
			if (game_sec > 90)
			{
				//店員効率ｶｰﾄﾞの「満席率」なら引数で受けた集計確率を返す
				return base_sitRate;
			}
			else
			{
				//ここが上書き処理
				int sit_rate = game.GameUtil.RateConvert( eva_storeAttract_, 0, 100, base_sitRate, (base_sitRate * 2), true );
				return sit_rate;
			}
		}
	}
}
