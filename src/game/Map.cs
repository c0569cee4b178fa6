/*
 * Holds one store's floor layout and runs its per-tick behaviour. LoadMap parses a text map into a
 * chip grid, a graph of move nodes with weighted edges, table objects and camera bounds, then
 * derives queue segments, a clerk node list ordered by walking cost, kitchen animation slots and
 * cached screen offsets; Init wraps it and resets door state and route caches. Update advances
 * tables, the automatic door, the closing and reopening clerk sequence, the queue timeout and
 * kitchen timers, while the Draw methods push chips, doors, register icons and kitchen animations
 * into the shared game object list. Serialize and Deserialize must keep the same field order, and
 * Deserialize2 runs afterwards to turn saved human ids back into queue members.
 */
using kairo.unity.m3d4.util3d;

namespace game {
	/*
	 * 地図のクラス。
	 *
	 * 参照：main.AppData,
	 */
	public class Map {
		/* マップ分割単位幅。 */
		public const int BASE_IMG_W = 60;
		/* マップ分割単位高さ。 */
		public const int BASE_IMG_H = 29;
		/* ステップ幅。 */
		public const int STEP_W = 30;
		/// <summary>
		/// Global x step between address (0,0) and address (1,1), recomputed by every LoadMap;
		/// being static, the last map loaded sets it for all instances.
		/// </summary>
		public static int STEP_GW = 0; //０番地点からひとつとなりの座標X軸方向への差ｗ。
		/* ステップ高さ。 */
		public const int STEP_H = 15;
		/// <summary>
		/// Global z counterpart of STEP_GW, set in the same LoadMap step.
		/// </summary>
		public static int STEP_GH = 0; //０番地点からひとつとなりの座標Ｚ軸方向への差ｈ。
		/* 表示オフセット。 */
		public const int PS_HUMAN_OFF = 4;
		/* フラグ。店内にお客さんが居る。 */
		public const int FLG_CUSTOMER_INSTORE = 1;
		/* フラグ。お店が閉まって後片付けの段階。 */
		public const int FLG_RETURN_CLERK = 2;
		/* フラグ。自動扉、閉まっている。 */
		public const int FLG_SHUTTER = 4;

		/* ルートキャッシュのインデックス。 */
		public const int CR_CUST_APPEAR = 0;
		public const int CR_CUST_ENTRANC = 1;
		public const int CR_CUST_REGI = 2;
		public const int CR_CUST_DISH = 3;
		public const int CR_CUST_NORMAL = 4;
		public const int CR_CLERK_NORMAL = 5;
		public const int CR_CLERK_REGI = 6;
		public const int CR_CLERK_KITCHEN = 7;
		public const int CR_CLERK_RETURN = 8;
		public const int CR_CLERK_AUTODOOR = 9;
		/// <summary>
		/// Number of route cache slots; Init allocates chasheRoute with this length, so any new CR_
		/// index must stay below it.
		/// </summary>
		public const int CR_END = 10;


		//描画用参照RECT（遠近法なしの絶対値）。
		public static int[] DISP_RECT = new int[ 4 ];
		private static int[][] DISP_RECT_SPOS = java.util.JTool.MakeArray<int[][]>( new int[]{
		  4, 2});
		public static int[][] DISP_RECT_ADDRESS = java.util.JTool.MakeArray<int[][]>( new int[]{
		 4, 2});

		//外部マップチップid（COMMON側登録indexでなくＩＤ指定）。
		public static int[] OUTMAPCHIPID = new int[]{ 17, 11, 32, 1, 0};
		/// <summary>
		/// Index into OUTMAPCHIPID choosing the common chip drawn outside the map by offscreen
		/// Draw_mapChip; OUTMAPCHIP_NAME holds the matching label at the same index.
		/// </summary>
		public static int outMapchipId_ = 0;
		public static string[] OUTMAPCHIP_NAME = new string[]{ "木", "しば" , "建物", "道１", "道２"};

		public static readonly string[] cmaphchip_logo = new string[]{ "_a", "_b", "_c", "_d", "_e", "_f", "_g", "_h", "_i", "_j", "_k", "_l", "_m"};


		//オフスクリーン用描画オフセット値（エラー防止用）。
		public static int OFFSCREEN_DEPTH_OFF = -500;

		//テーブル等設置物のクラス。
		//
		//テーブルには利用人数、使用回数、移動ノードが指定されています。
		//移動ノードはその席に座る客・店員が「立つ」際の位置です。
		public SetMath[] setmath_node;

		//行列の移動量。
		public static int PROCESSION_DIS = 800;

		/* マップ上移動ノード。 */
		public MoveNode[] move_node;

		//カメラ画面外判定用ＲＥＣＴ。
		public int camera_leftX;//カメラ画面左上座標ｘ、地図アドレス0番を０番とする
		/// <summary>
		/// LoadMap stores the value read from the file negated here.
		/// </summary>
		public int camera_topY;//カメラ画面左上座標ｙ
		public int camera_w;//カメラ画面幅
		public int camera_h;//カメラ画面高さ

		//自動ドア。
		public int[] autoDoor_screenPos = new int[ 2 ];
		/// <summary>
		/// autoDoor_cnt runs between 0 and this value and Proc_autoDoor moves it one step per call,
		/// so a full open or close takes this many updates.
		/// </summary>
		public static int AUTODOOR_TIME = 6; //自動ドア、切り替わりの秒数。
		/// <summary>
		/// States go OPEN, CLOSING, CLOSE and back through OPENING; only CLOSING and CLOSE look for
		/// approaching humans.
		/// </summary>
		public static int AUTODOOR_STATE_OPEN = 0; //自動ドア、開いている状態。
		public static int AUTODOOR_STATE_CLOSING = 1;//自動ドア、閉まりかけの状態。
		public static int AUTODOOR_STATE_CLOSE = 2;//自動ドア、閉まっている状態。
		public static int AUTODOOR_STATE_OPENING = 3;//自動ドア、動いている状態。

		/// <summary>
		/// Door position counter: 0 when OPEN is reached and AUTODOOR_TIME when CLOSE is reached;
		/// Draw_mapChip passes it to GameUtil.RateConvert for the panel offset.
		/// </summary>
		public int autoDoor_cnt;//自動ドアラベル。
		/// <summary>
		/// Counts updates spent in OPEN; at 14 the door switches to CLOSING.
		/// </summary>
		public int autoDoor_cntWait;//自動ドアラベル、開いた後の反応完了後の待ち秒数。
		public int autoDoor_state;//自動ドア、現在の状態。
		/// <summary>
		/// Rows 0 and 1 form the offset pair for chips with flag bit 8 and rows 2 and 3 the pair
		/// for bit 16; each row is {x offset, y offset}, and the second row of each pair is also
		/// the fixed offset drawn while shuttered.
		/// </summary>
		public static int[][] AUTODOOR_PARAM = new int[][]{//自動ドア表示幅と左右マージンラベル。
			new int[]{ 29, 29 },//0。
			new int[]{ 43, 23 },//1。
			new int[]{ 42, 22 },//2。
			new int[]{ 30, 30 },//3。
		};

		public static int[] TEMP_USETIME_MIN = new int[]{ -1, -1, -1};
		public static int[] TEMP_USETIME_MAX = new int[]{ -1, -1, -1};


		//接客画面調理関連。

		/* アニメーションのタイミング配列。このタイミングでそのインデックスに1を足した画像を使用する */
		private static readonly int[][] kitAnime = new int[][]{
		  new int[]{ 8, 12, 16, 20, 23, 26, 29, 32, 36, 40},//調理アニメーションフレームまでのタイミング配列。
		  new int[]{ 8, 14, 20, 26},//片付けアニメーションフレームまでのタイミング配列。
		  new int[]{ 4,  8},//水アニメーションフレームまでのタイミング配列。
		  new int[]{ 4,  8},//みじん切りアニメーションフレームまでのタイミング配列。
		  new int[]{ 10, 20, 30, 40, 50, 60, 70, 80},//のりタマゴ巻きアニメーションフレームまでのタイミング配列。
		};

		/* 調理アニメーションインデックス、フライパンアニメーション。 */
		public const int KITANIME_FLYPAN = 0;
		/* 調理アニメーションインデックス、水アニメーション。 */
		public const int KITANIME_PAN = 1;
		/* 調理アニメーションインデックス、鍋アニメーション。 */
		public const int KITANIME_WATER = 2;
		/* 調理アニメーションインデックス、みじん切りアニメーション。 */
		public const int KITANIME_VEGETABLE = 3;
		/* 調理アニメーションインデックス、のりタマゴ巻きアニメーション。 */
		public const int KITANIME_PACK = 4;
		/* 調理アニメーションインデックス、飾り付けアニメーション。 */
		public const int KITANIME_LAST = 5;
		/* 調理アニメーションインデックス、最大値。 */
		public const int KITANIME_MAX = 6;

		//調理タスク配列参照
		/* 調理タスク段接続情報、調理アニメーションＩＤ。 */
		public const int KITANI_TASK_ID = 0;
		/* 調理タスク段接続情報、位置情報。 */
		public const int KITANI_TASK_INDEX = 1;
		/* 調理タスク段接続情報、アドレス情報。 */
		public const int KITANI_TASK_ADDRESS = 2;
		/* 調理タスク段接続情報、時間参照。 */
		public const int KITANI_TASK_TIME = 3;
		/* 調理タスク段接続情報、パック詰めのときのみ有効。 */
		public const int KITANI_TASK_PACKNUM = 4;

		/* パック詰めアニメーション、１つあたりの描画を何フレーム行うか？ */
		public const int PACK_T = 10;
		/* パック詰めアニメーション、連続何パック詰めるか？ */
		public const int PACK_NUM = 8;
		/* 調理オブジェクト、出現までの秒数。 */
		public const int KITANI_PANOUT_T = 1000;
		/* 調理オブジェクト描画オフセットＸ値、調理アニメーションIDで参照。 */
		public static int[][] kitanime_ospos = new int[][]{
		  new int[]{-2, -1},//フライパンアニメーション表示オフセットＸ値。名前：コンロ。
		  new int[]{-13, 6},//水アニメーションオフセットＸ値。名前：流し台。
		  new int[]{3, 0},//鍋アニメーションオフセットＸ値。名前：鍋。
		  new int[]{-14, -5},//みじん切りアニメーションオフセットＸ値。名前：まな板。
		  new int[]{14, 10},//パック詰めアニメーションオフセットＸ値。名前：冷蔵庫。
		  new int[]{13, 9},//商品追加オフセットＸ値。
		};

		/* 調理アニメーションの表示座標。 */
		public java.util.Vector[] kitanime_pos;
		/* 調理アニメーションのアドレス。 */
		public java.util.Vector[] kitanime_address;
		/* 調理アニメーションのタスク。 */
		public java.util.Vector kitanime_task;


		//値----------------------------------
		/* プロセッションモード、入口のプロセッション。 */
		public const int PROCESSTION_MODE_ENTRANCE = 0;
		/* プロセッションモード、会計のプロセッション。 */
		public const int PROCESSTION_MODE_REGI = 1;

		public static int FLG_DISP_TABLEUSETIME = 1; /*デバッグ用。 */

		public bool update_ = true;
		public int loadMap_id;

		private main.AppData apdat_;

		public static int FLG_DEBUG_LINE_AND_POINT = 0;


		public int nowStoreIndex;//現在の店番号、０から数える。
		private data.PlayerData p_data;

		/// <summary>
		/// Bit set of FLG_CUSTOMER_INSTORE, FLG_RETURN_CLERK and FLG_SHUTTER; it is saved and
		/// restored by Serialize and Deserialize.
		/// </summary>
		public int flag_;

		/// <summary>
		/// Grid size read from the first two records of the map text; -1 until LoadMap parses them.
		/// </summary>
		public int MAP_WIDTH = -1;
		public int MAP_HEIGHT = -1;

		/// <summary>
		/// Indexed [row][column], that is [y][x]; starts as an empty array so length checks work
		/// before a map is loaded.
		/// </summary>
		public MapChip[][] mapchips_ = new MapChip[ 0 ][];

		public java.util.Vector cache_;

		//キャラの足元レギュレーション値。
		public static int[][] mapChip_offset;


		//入店プロセッション。
		public java.util.Vector ps_entrance = new java.util.Vector();
		/// <summary>
		/// Each element is a Vector3D[]{start, end, step} for one queue segment, in walking order
		/// from the first entrance node.
		/// </summary>
		public java.util.Vector ps_ent_pos = new java.util.Vector();
		public java.util.Vector ps_ent_param = new java.util.Vector();//[0]：人数、[1]：始点ID、[2]：終点ID

		//会計プロセッション。
		public java.util.Vector ps_regi = new java.util.Vector();
		public java.util.Vector ps_regi_pos = new java.util.Vector();
		public java.util.Vector ps_regi_param = new java.util.Vector();//[0]：人数、[1]：始点ID、[2]：終点ID

		public java.util.Vector node = new java.util.Vector();

		public static int PROCESSION_MAX = 20;
		/// <summary>
		/// Human ids read by Deserialize and resolved into ps_entrance by Deserialize2; null until
		/// Deserialize runs.
		/// </summary>
		private int[] ps_ent_hId;
		private int[] ps_regi_hId;

		/// <summary>
		/// Writes store index, map id, both queue id lists (count, then ids), door counter, wait
		/// and state, flags, then every table; Deserialize reads in exactly this order, so any
		/// change must be mirrored there.
		/// </summary>
		public void Serialize(java.io.OutputStream os) {
			kairo.unity.util.StreamUtil.WriteInt(os, nowStoreIndex);
			kairo.unity.util.StreamUtil.WriteInt(os, loadMap_id);

			kairo.unity.util.StreamUtil.WriteInt(os, ps_entrance.Size());
			for(int i=0;i<ps_entrance.Size();i++) {
				Human human = (Human)ps_entrance.ElementAt(i);
				// Ids are cast to short, so only ids that fit in 16 bits survive the round trip.
				kairo.unity.util.StreamUtil.WriteShort(os, (short)human.id);
			}

			kairo.unity.util.StreamUtil.WriteInt(os, ps_regi.Size());
			for(int i=0;i<ps_regi.Size();i++) {
				Human human = (Human)ps_regi.ElementAt(i);
				kairo.unity.util.StreamUtil.WriteShort(os, (short)human.id);
			}

			kairo.unity.util.StreamUtil.WriteInt(os, autoDoor_cnt);
			kairo.unity.util.StreamUtil.WriteInt(os, autoDoor_cntWait);
			kairo.unity.util.StreamUtil.WriteInt(os, autoDoor_state);
			kairo.unity.util.StreamUtil.WriteInt(os, flag_);

			// Table state goes last and relies on the reloaded layout producing the same number of
			// tables when read back.
			for(int i=0;i<setmath_node.Length;i++) {
				setmath_node[i].Serialize(os, nowStoreIndex);
			}
		}

		/// <summary>
		/// Rebuilds the map from the store's layout resource before restoring saved state, because
		/// Init replaces setmath_node and the other structures that the later reads fill in.
		/// </summary>
		public void Deserialize(java.io.InputStream stream) {
			nowStoreIndex = kairo.unity.util.StreamUtil.ReadInt(stream);

			// extend_num picks which init_fileName entry of the store is loaded, with .gmap
			// appended.
			int extend_num = p_data.now_store[ nowStoreIndex ].extend_num;

			kairo.unity.util.JarInflater jarInflater = new kairo.unity.util.JarInflater( kairo.unity.io.RecordStore.ReadRecord( main.AppData.RS_RESOURCE, main.AppData.RSRES_MAP));
			byte[] data_bytes = jarInflater.GetData( ( p_data.now_store[ nowStoreIndex ].init_fileName[ extend_num ]) + ".gmap" );				

			// Init resets the door fields and route caches, so the saved door values must be read
			// after it.
			Init (java.lang.JString.New(data_bytes), p_data.now_store[ nowStoreIndex ]);


			// loadMap_id follows nowStoreIndex in the stream even though Init runs between the two
			// reads.
			loadMap_id = kairo.unity.util.StreamUtil.ReadInt(stream);

			int c = kairo.unity.util.StreamUtil.ReadInt(stream);
			// Only ids are kept here; Deserialize2 turns them into Human references once the human
			// list for the map exists.
			ps_ent_hId = new int[c];
			for(int i=0;i<c;i++){
				ps_ent_hId[i] = kairo.unity.util.StreamUtil.ReadShort(stream);
			}

			c = kairo.unity.util.StreamUtil.ReadInt(stream);
			ps_regi_hId = new int[c];
			for(int i=0;i<c;i++){
				ps_regi_hId[i] = kairo.unity.util.StreamUtil.ReadShort(stream);
			}

			autoDoor_cnt = kairo.unity.util.StreamUtil.ReadInt(stream);
			autoDoor_cntWait = kairo.unity.util.StreamUtil.ReadInt(stream);
			autoDoor_state = kairo.unity.util.StreamUtil.ReadInt(stream);
			flag_ = kairo.unity.util.StreamUtil.ReadInt(stream);

			// Each table reads its own block; the table count comes from the freshly loaded
			// layout, not from the stream.
			for(int i=0;i<setmath_node.Length;i++) {
				setmath_node[i].Deserialize(stream);
			}
		}

		/// <summary>
		/// Must run after Deserialize and once humans for map_id are available: each saved id is
		/// matched against GetHumans_s by id, saved queue order is kept, and ids with no match are
		/// dropped without error.
		/// </summary>
		public void Deserialize2(int map_id) {
			java.util.Vector data = apdat_.hm.GetHumans_s( map_id );

			// Clearing first means a second call does not duplicate queue members.
			if (ps_entrance.Size() > 0) { ps_entrance.RemoveAllElements();}
			if (ps_regi.Size() > 0) { ps_regi.RemoveAllElements();}

			for(int i=0;i<ps_ent_hId.Length;i++){
				for(int j=0;j<data.Size();j++){
					Human a = (Human)data.ElementAt(j);
					if(ps_ent_hId[i] == a.id){
						ps_entrance.AddElement(a);
						break;
					}
				}
			}

			for(int i=0;i<ps_regi_hId.Length;i++){
				for(int j=0;j<data.Size();j++){
					Human a = (Human)data.ElementAt(j);
					if(ps_regi_hId[i] == a.id){
						ps_regi.AddElement(a);
						break;
					}
				}
			}

			for(int i=0;i<setmath_node.Length;i++) {
				setmath_node[i].Deserialize2(map_id);
			}
		}


		/// <summary>
		/// Full reload path: LoadMap builds the layout, then the door is reset to OPEN, every route
		/// cache is replaced with an empty list, and the static mapChip_offset table is reallocated
		/// to changeChipModels_.Length by 2.
		/// </summary>
		public void Init(string source, data.Store store) {
			LoadMap( source, store);
			loading_ = true;
			// The counter sits at AUTODOOR_TIME while OPEN only counts autoDoor_cntWait, so once
			// CLOSING begins the first Proc_autoDoor call already reaches CLOSE.
			autoDoor_cnt = AUTODOOR_TIME;
			autoDoor_state = AUTODOOR_STATE_OPEN;

			// Discards routes cached for any earlier layout, whose node ids may no longer match.
			chasheRoute = new java.util.Vector[CR_END];
			for(int i=0;i<chasheRoute.Length;i++){
				chasheRoute[i] = new java.util.Vector();
			}

			//キャラの足元レギュレーション値を設定する。
			mapChip_offset = java.util.JTool.MakeArray<int[][]>( new int[]{
			 apdat_.changeChipModels_.Length, 2});
		}

		//移動ノードの小計算出のために用いる、一時的vector郡
		private int[] screen_pos = new int[ 2 ];
		private int[] camera_pos = new int[ 2 ];
		private int[] camera_pos_staticRender = new int[ 2 ]; //キャラに描画優先度を合わせるためだけの変数記録データ位置。

		private int[] screen_pos2 = new int[ 2 ];
		private int[] camera_pos2 = new int[ 2 ];
		private int[] out_dispPos = new int[ 2 ];
		private int[] out_dispPos2 = new int[ 2 ];
		private java.util.Vector temp_v = new java.util.Vector();
		/// <summary>
		/// Two-slot buffer returned by GetMoveNodeOnTable; callers share it, so a later call
		/// overwrites an earlier result.
		/// </summary>
		private MoveNode[] temp_mn = new MoveNode[ 2 ];

		private kairo.unity.ui.Canvas canvas_;

		/// <summary>
		/// Up to three queue human ids filled by SetChSeatHuman, -1 for an empty slot.
		/// </summary>
		public int[] chSeatHuman = new int[ 3 ];

		public bool loading_ = false;

		/// <summary>
		/// Scratch list of free tables rebuilt by SetChSeatHuman.
		/// </summary>
		private java.util.Vector usableTable_v = new java.util.Vector();

		/// <summary>
		/// Leaves apdat_, p_data, canvas_ and cache_ unset, so only instances built with Map(int)
		/// can load, update or draw.
		/// </summary>
		public Map() {
		}

		/// <summary>
		/// map_id becomes nowStoreIndex, the index into p_data.now_store used by loading, drawing
		/// and saving.
		/// </summary>
		public Map(int map_id) {
			nowStoreIndex = map_id;
			apdat_ = main.AppData.GetInstance();
			canvas_ = kairo.unity.ui.Canvas.GetInstance();
			cache_ = new java.util.Vector();
			p_data = data.PlayerData.GetInstance();
		}

		/**
		 * マップ上にある移動ノード情報に再計算させる。
		 */
		public void Update() {
			// Runs first so flg_throughEntrance and chSeatHuman reflect this tick's queue and
			// tables before the tables update.
			ChExistProcessAndFreeTable();

			int i;
			
			for (i = 0; i < setmath_node.Length; i++) {
				setmath_node[ i ].Update(nowStoreIndex);
			}

			Proc_autoDoor();

			// FLG_CUSTOMER_INSTORE is recomputed each tick: cleared, then set if any human of this
			// store, grouped or not, carries Human.FLG_INSTORE.
			flag_ = kairo.unity.util.BitUtil.Off( flag_, FLG_CUSTOMER_INSTORE);
			java.util.Vector humans = apdat_.hm.GetHumans_s( nowStoreIndex);
			Human human;

			for (i = 0; i < humans.Size(); i++) {
				human = (Human)humans.ElementAt( i);
				if (kairo.unity.util.BitUtil.Check( human.flag_, Human.FLG_INSTORE)) {
					flag_ = kairo.unity.util.BitUtil.On( flag_, FLG_CUSTOMER_INSTORE);
					break;
				}
			}

			//店終了後のレジ清算のプロセス管理。
			if (!kairo.unity.util.BitUtil.Check( flag_, FLG_RETURN_CLERK) &&
			      (!kairo.unity.util.BitUtil.Check( flag_, FLG_CUSTOMER_INSTORE) &&
			      !apdat_.frmGame_.ChBusinessHour() && !apdat_.frmGame_.ChDaytime())) {
				// Closing only starts when it is not already running, nobody is in the store, and
				// it is neither business hours nor daytime. is_return stays true only if every
				// clerk not yet in STATE_REST_C_RETURN reports success this tick; clerks that fail
				// are retried on later ticks.
				bool is_return = true;
				// CLERK_NUM counts clerks with job_info 1 seen so far, including the current one,
				// and is passed to Proc_returnWork; the second such clerk in list order receives
				// 2.
				int CLERK_NUM = 0;
				java.util.Vector human_v = apdat_.hm.GetClerks_s( nowStoreIndex);

				for (i = 0; i < human_v.Size(); i++) {
					Human clerk = (Human)human_v.ElementAt( i);

					if (clerk.job_info == 1) {
						CLERK_NUM++;
					}

					if (clerk.state != Human.STATE_REST_C_RETURN) { //帰宅済みではない人限定。
						bool success = clerk.Proc_returnWork( CLERK_NUM);

						if (!success) {
							is_return = false;
						}
					}
				}

				// Once all clerks are back, FLG_RETURN_CLERK keeps this branch from running again
				// until the daytime branch clears it.
				if (is_return) {
					flag_ = kairo.unity.util.BitUtil.On( flag_, FLG_RETURN_CLERK);

					//清算後のカレンダー処理が始まる前音を鳴らす。
					if (nowStoreIndex == apdat_.GetNowStoreIndex()) {
						apdat_.PlaySe( 11);//閉店間際にシャッターが閉まるときになるＳＥ。
					}


					// Walks backward so RemoveElementAt does not shift tasks not yet visited; only
					// KITANIME_PACK tasks are removed, frying and pan tasks stay.
					for (int j = kitanime_task.Size() - 1; j >= 0; j--) {
						int[] tsk = (int[])kitanime_task.ElementAt( j);
						if (tsk[KITANI_TASK_ID] == KITANIME_PACK) {
							kitanime_task.RemoveElementAt( j);
						}
					}
				}
			}

			//清算プロセス終わり後、店長が閉店作業終了したら削除。
			if (kairo.unity.util.BitUtil.Check( flag_, FLG_RETURN_CLERK)) {
				// Reopening needs daytime while closing needs not daytime, so the two branches
				// cannot both act on the same tick.
				if (apdat_.frmGame_.ChDaytime()) {
					bool is_return = true;
					int CLERK_NUM = 0;
					java.util.Vector human_v = apdat_.hm.GetClerks_s( nowStoreIndex);

					for (i = 0; i < human_v.Size(); i++) {
						Human clerk = (Human)human_v.ElementAt( i);

						if (clerk.job_info == 1) {
							CLERK_NUM++;
						}

						// Same pattern as closing: each clerk not yet in STATE_REST_C_GOINGWORK
						// gets Proc_goingWork with the running job_info 1 count, and the flag is
						// cleared only when all succeed.
						if (clerk.state != Human.STATE_REST_C_GOINGWORK) { //勤務済みではない人限定。
							bool success = clerk.Proc_goingWork( CLERK_NUM);

							if (!success) {
								is_return = false;
							}
						}
					}

					if (is_return) {
						flag_ = kairo.unity.util.BitUtil.Off( flag_, FLG_RETURN_CLERK);
					}
				}
			}


			//お客さんプロセッション管理。
			if (!apdat_.frmGame_.ChCustomerProcessionTime()) {
				// When the queue time check fails, every queued leader or ungrouped human is sent
				// away; group members are skipped and handled through their leader.
				if (ps_entrance.Size() > 0) {
					for(int i2=0;i2<ps_entrance.Size();i2++) {
						Human player_human = (Human)ps_entrance.ElementAt( i2);
						if(player_human.group != null){
							if(player_human.id != player_human.group.leader.id) {continue;}
						}

						player_human.ClearScript();
						// node is the shared temp_v buffer, so the removals below edit that buffer
						// and it must not be held across another GetMoveNodeFromProperty call.
						java.util.Vector node = GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, false);

						int n = 0;
						// Filters and scores in one pass: n only advances when an element is kept,
						// because RemoveElement shifts the rest down.
						while (true) {
							if (node.Size() == 0) { break;}
							if (n >= node.Size()) { break;}
							MoveNode n2 = (MoveNode)node.ElementAt( n);

							//１は内側に入らずで、マップ上透明化。
							if (n2.ln_older == 1) {
								node.RemoveElement( n2);
							}else {
								//レイアウト変更時ついてくるバグ対策。
								n2.cost = (int)(( n2.global_pos.x_ - player_human.pos.x_) * ( n2.global_pos.x_ - player_human.pos.x_) +
											 ( n2.global_pos.z_ - player_human.pos.z_) * ( n2.global_pos.z_ - player_human.pos.z_) * 100f);
								n++;
							}
						}

						// Exchange sort by ascending cost, nearest candidate first.
						for (int k = 0; k < node.Size() - 1; k++) {//当人から近い順でソート。
							for (int j = node.Size() - 1; j > k; j--) {
								MoveNode n1 = (MoveNode)node.ElementAt( k);
								MoveNode n2 = (MoveNode)node.ElementAt( j);
		
								if (n2.cost < n1.cost) {
									node.SetElementAt( n2, k);
									node.SetElementAt( n1, j);
								}
							}
						}

						// The nearest node becomes moveNode_p1 and the second nearest moveNode_p2,
						// so at least two candidates must remain for ElementAt to succeed.
						int paramInt = 0;
						player_human.moveNode_p1 = (MoveNode)node.ElementAt( paramInt);
						player_human.moveNode_p2 = (MoveNode)node.ElementAt( 1 - paramInt);
						player_human.AddCommandChangeState( Human.STATE_REST_RETURN);

						// r is the balloon delay; a new value is drawn after each balloon actually
						// shown, so members do not all speak at once.
						int r = GameUtil.Random( 20) + 10;
						// A balloon appears when a draw below Human.EF_FUKIRATE_MAX falls under
						// this message's rate, and the text index is picked at random from that
						// message list.
						if (GameUtil.Random( Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[ Human.HFMEM_SOUT_PS_TIMEOVER]) {
							player_human.Proc_registFukidashi( r, Human.HFMEM_SOUT_PS_TIMEOVER, GameUtil.Random( Human.ef_fukiMessage[ Human.HFMEM_SOUT_PS_TIMEOVER].Length));
							r = GameUtil.Random( 20) + 10;
						}

						if(player_human.group != null){
					 	 for(int j=0;j<player_human.group.sub.Length;j++){
							if (GameUtil.Random( Human.EF_FUKIRATE_MAX) < Human.ef_fukiRate[ Human.HFMEM_SOUT_PS_TIMEOVER]) {
								player_human.group.sub[j].Proc_registFukidashi( r, Human.HFMEM_SOUT_PS_TIMEOVER, GameUtil.Random( Human.ef_fukiMessage[ Human.HFMEM_SOUT_PS_TIMEOVER].Length));
								r = GameUtil.Random( 20) + 10;
							}
					 	 }
						}
					}
				}
			}

			// From game second CLOSE_TIME * 6 onward every kitchen task time is pinned to
			// KITANI_PANOUT_T, which Draw_mapChip shows as pan frame 0.
			int frm = apdat_.frmGame_.GetGameSec();

			for (int j = 0; j < kitanime_task.Size(); j++) {
				int[] tsk = (int[])kitanime_task.ElementAt( j);
				// Every task counts up by one per update, whatever its type.
				tsk[KITANI_TASK_TIME]++;
				if (frm >= form.GameForm.CLOSE_TIME * 6) {
					tsk[KITANI_TASK_TIME] = KITANI_PANOUT_T;
				}
			}
		}

		/* 自動ドアの更新。 */
		private void Proc_autoDoor() {
			// In CLOSING or CLOSE the counter climbs to AUTODOOR_TIME, then the humans of this
			// store are scanned for one near enough to reopen the door.
			if (autoDoor_state == AUTODOOR_STATE_CLOSING || autoDoor_state == AUTODOOR_STATE_CLOSE) {
				autoDoor_cnt++;
				if (autoDoor_cnt >= AUTODOOR_TIME) {
					autoDoor_cnt = AUTODOOR_TIME;
					autoDoor_state = AUTODOOR_STATE_CLOSE;
				}

				bool businessHour = apdat_.frmGame_.ChBusinessHour();
				java.util.Vector humans = apdat_.hm.GetHumans_s( nowStoreIndex);
				int posDis = 0;
				for (int i = 0; i < humans.Size(); i++) {
					Human human = (Human)humans.ElementAt( i);
					// Only job 0 humans that are not passers-by and have flag bit 2 set can
					// trigger the door.
					if (human.job != 0 || human.state == Human.STATE_PASSERBY) { continue;}
					if (!kairo.unity.util.BitUtil.Check( human.flag_, 2)) { continue;}

					// Manhattan distance in screen pixels between the door point set in LoadMap
					// and the human's screen position.
					posDis = java.lang.JMath.Abs( autoDoor_screenPos[0] - human.screen_pos[0]) + java.lang.JMath.Abs( autoDoor_screenPos[1] - human.screen_pos[1]);

					// The threshold is 2*30/2 + 30/2 = 45 pixels; offsets (20, 20) give 40 and
					// open the door, while (30, 20) give 50 and do not.
					if (posDis < (2 * STEP_W / 2 + STEP_W / 2)) {
						// Outside business hours a human whose screen y is less than the door's y
						// minus STEP_H (15) is ignored.
						if (!businessHour && human.screen_pos[1] < autoDoor_screenPos[1] - STEP_H) { continue;}
						// Switching to OPENING here lets the branch below start moving the door in
						// the same call.
						autoDoor_state = AUTODOOR_STATE_OPENING;
						break;
					}
				}
			} 

			// Opening counts down from wherever closing left off, so a half-closed door reopens
			// sooner; set to OPENING at 3, it reaches 0 in three calls including this one.
			if (autoDoor_state == AUTODOOR_STATE_OPENING) {
				autoDoor_cnt--;
				if (autoDoor_cnt <= 0) {
					autoDoor_cnt = 0;
					autoDoor_cntWait = 0;
					autoDoor_state = AUTODOOR_STATE_OPEN;
				}
			} else if (autoDoor_state == AUTODOOR_STATE_OPEN) {
				// autoDoor_cntWait was zeroed on entering OPEN; after 14 calls in OPEN the door
				// starts CLOSING, and an approaching human is only noticed from then on.
				autoDoor_cntWait++;
				if (autoDoor_cntWait >= 2 * 7) {
					autoDoor_state = AUTODOOR_STATE_CLOSING;
				}
			}
		}

		/**
		 * 自室内の構造を読み込む。
		 */
		public void LoadMap(string source, data.Store store) {
			// Record 0 is the width, record 1 the height, record 2 the chip model ids in row-major
			// order, and record 3 one comma list read through cursor r holding nodes, edges,
			// tables, node pairs and camera bounds in that order.
			string[] record = kairo.unity.util.StringUtil.Split( source, "\n");
			int r = 0;

			// Any parse exception is logged and the rest of LoadMap still runs with whatever was
			// built up to that point.
			try {
				MAP_WIDTH = java.lang.JInteger.ParseInt( record[ 0 ]);
				MAP_HEIGHT = java.lang.JInteger.ParseInt( record[ 1 ]);

				string[] dt = kairo.unity.util.StringUtil.Split( record[ 2 ], ",");
				// Allocated as [MAP_HEIGHT][MAP_WIDTH], so rows are y and columns are x.
				mapchips_ = java.util.JTool.MakeArray<MapChip[][]>( new int[]{MAP_HEIGHT, MAP_WIDTH});

				for (int l = 0; l < MAP_HEIGHT; l++) {//書く段の左端から右端上下左右方向から書く。
					for (int m = 0; m < MAP_WIDTH; m++) {
						mapchips_[ l][ m] = new MapChip();
						// The chip at column m, row l is element m + l * MAP_WIDTH; with width 20,
						// column 3 of row 2 reads element 43.
						int modelId = java.lang.JInteger.ParseInt( dt[m + (l * MAP_WIDTH)]);

						if (modelId == -1) {
							mapchips_[ l][ m].SetModelId( -1);
							continue;
						}

						mapchips_[ l][ m].SetModelId( modelId);
					}
				}

				dt = kairo.unity.util.StringUtil.Split( record[ 3], ",");
				// The first value of record 3 is the node count.
				move_node = new MoveNode[ java.lang.JInteger.ParseInt( dt[r++ ])];
				// All nodes are created before any is parsed, so an edge may point to a node with
				// a higher index.
				for (int l = 0; l < move_node.Length; l++) {
					move_node[ l] = new MoveNode();
				}

				for (int l = 0; l < move_node.Length; l++) {
					int m;
					for (m = 0; m < MoveNode.INFO_END; m++) {
						// Each node reads MoveNode.INFO_END fixed values, then its edge count and
						// that many (target index, line attribute) pairs, then its option value.
						move_node[ l].data[ m] = java.lang.JInteger.ParseInt( dt[ r++]);
					}

					//エッジを構成するノードの追加。
					m = java.lang.JInteger.ParseInt( dt[ r++]);
					for (int n = 0; n < m; n++) {
						int toIndex = java.lang.JInteger.ParseInt( dt[ r++]);
						int lineAttr = java.lang.JInteger.ParseInt( dt[ r++]);
						move_node[ l].edges_to.AddElement( move_node[ toIndex]);
						// Stored as {line attribute, cost}; the cost starts at 0 and is filled in
						// after parsing, once every node's data is known.
						move_node[ l].edges_toParam.AddElement( new int[]{ lineAttr, 0});//移動属性、移動コスト。
					}

					move_node[ l].option = java.lang.JInteger.ParseInt( dt[ r++]);
				}

				//机(テーブル)等設置物のデータ読み込み。
				setmath_node = new SetMath[ java.lang.JInteger.ParseInt( dt[ r++])];
				for (int l = 0; l < setmath_node.Length; l++) {
					setmath_node[ l] = new SetMath();

					for (int m = 0; m < 6; m++) {
						setmath_node[ l].data[ m] = java.lang.JInteger.ParseInt( dt[ r++]);
					}
					// index equals the table's position in setmath_node, the same position
					// GetSetMathObj and ChInSetMath use.
					setmath_node[ l].index = l;

					int tableIndex = java.lang.JInteger.ParseInt( dt[ r++]);//１つある机ノード。
					setmath_node[ l].table_node = move_node[ tableIndex];
					move_node[ tableIndex].belong_setMath = setmath_node[ l];

					int chairNum = java.lang.JInteger.ParseInt( dt[ r++]);//机に接するノードの数
					setmath_node[ l].toTable_node = new MoveNode[ chairNum];//椅子数
					for (int m = 0; m < chairNum; m++) {
						int chairIndex = java.lang.JInteger.ParseInt( dt[ r++]);//椅子ノードのID
						setmath_node[ l].toTable_node[m] = move_node[ chairIndex];

						move_node[ chairIndex].belong_setMath = setmath_node[ l];
					}
				}

				//指定対アドレス設定
				for (int l = 0; l < move_node.Length; l++) {
					// After all tables, each node in index order reads ln_older and a pair node
					// index, -1 meaning no pair.
					move_node[ l].ln_older = java.lang.JInteger.ParseInt( dt[ r++]);

					int pairIndex = java.lang.JInteger.ParseInt( dt[ r++]);
					if (pairIndex != -1) {
						move_node[ l].ln_pair = move_node[ pairIndex];
					}
				}

				camera_leftX = java.lang.JInteger.ParseInt( dt[ r++]);
				// The top value is stored negated.
				camera_topY = -java.lang.JInteger.ParseInt( dt[ r++]);
				camera_w = java.lang.JInteger.ParseInt( dt[ r++]);
				camera_h = java.lang.JInteger.ParseInt( dt[ r++]);

				//移動ノードの距離データを挿入する。

				for (int r1 = 0; r1 < move_node.Length; r1++) {
					for (int o = 0; o < move_node[ r1].edges_to.Size(); o++) {
						MoveNode toNode = (MoveNode)move_node[ r1].edges_to.ElementAt( o);

						// Edge cost is the node distance plus one, so even coincident nodes cost
						// at least 1.
						int cost = MoveNode.GetMoveNodeDis( move_node[ r1], toNode) + 1;
						int[] param = (int[])move_node[ r1].edges_toParam.ElementAt( o);

						//廊下移動は近いので廊下を歩くキャラの移動を少し遅くして試運転中。
						if (kairo.unity.util.BitUtil.Check( param[ 0], MoveNode.LINE_RETURN_ONLY)) {
							// Edges flagged LINE_RETURN_ONLY are scaled by 9/10 with integer
							// division: 30 becomes 27 and 11 becomes 9.
							cost = cost * 9 / 10;
						}

						param[ 1 ] = cost;
					}
				}
				 
				for (int l = 0; l < move_node.Length; l++) {
					// Each node caches both its screen and global position, which distance scoring
					// and drawing read later.
					Camera.ConvertAddressAndCellToScreen( nowStoreIndex, move_node[ l].data[ MoveNode.INFO_X], move_node[ l].data[ MoveNode.INFO_Y], move_node[ l].data[ MoveNode.INFO_CELL], move_node[ l].screen_pos);
					Camera.ConvertAddressAndCellToGlobal( nowStoreIndex, move_node[ l].data[ MoveNode.INFO_X], move_node[ l].data[ MoveNode.INFO_Y], move_node[ l].data[ MoveNode.INFO_CELL], move_node[ l].global_pos);
				}

			} catch (System.Exception e) {
				kairo.unity.util.Log.Info( e);
			}

			// Route search is handed the map only after every edge carries its cost.
			RouteSearch.GetInstance().LoadNodeData( this);


			Vector3D p3d1 = new Vector3D(), p3d2 = new Vector3D(), p3d3 = new Vector3D();
			Camera.ConvertAddressAndCellToGlobal( nowStoreIndex, 0, 0, 0, p3d1);
			Camera.ConvertAddressAndCellToGlobal( nowStoreIndex, 0, 1, 0, p3d2);
			Camera.ConvertAddressAndCellToGlobal( nowStoreIndex, 1, 1, 0, p3d3);
			// Taken between addresses (0,0) and (1,1), one diagonal step in the grid.
			STEP_GW = (int)( p3d3.x_ - p3d1.x_);
			STEP_GH = (int)( p3d3.z_ - p3d1.z_);


			Vector3D np3d1 = new Vector3D();
			Vector3D np3d2 = new Vector3D();
			Camera.ConvertScreenToGlobal( new int[]{0,0}, np3d1);
			Camera.ConvertScreenToGlobal( new int[]{1,0}, np3d2);

			// For the base layout with store flag bit 1 set, the last furnitureSet_ entries with
			// flag bits 2 and 4 are chosen and tables 4 to 7 receive them by their data[5] value,
			// so such layouts need at least eight tables.
			if (kairo.unity.util.BitUtil.Check( store.flag_, 1) && store.extend_num == 0) {
				data.FurnitureSet gfurniture_set = null;
				data.FurnitureSet gfurniture_set2 = null;

				for (int l = 0; l < ( apdat_ ).furnitureSet_.Length; l++) {
					if (kairo.unity.util.BitUtil.Check( ( apdat_ ).furnitureSet_[ l].flag_, 2)) {
						gfurniture_set = ( apdat_ ).furnitureSet_[ l];
					}
					if (kairo.unity.util.BitUtil.Check( ( apdat_ ).furnitureSet_[ l].flag_, 4)) {
						gfurniture_set2 = ( apdat_ ).furnitureSet_[ l];
					}
				}


				if (setmath_node[ 4].data[ 5] == 1) {
					// gfurniture_set2 stays null when no furniture set has bit 4.
					setmath_node[ 4].SetFurnitureSet( gfurniture_set2);
				}
				if (setmath_node[ 5].data[ 5] == 0) {
					setmath_node[ 5].SetFurnitureSet( gfurniture_set);
				}
				if (setmath_node[ 6].data[ 5] == 0) {
					setmath_node[ 6].SetFurnitureSet( gfurniture_set);
				}
				if (setmath_node[ 7].data[ 5] == 0) {
					setmath_node[ 7].SetFurnitureSet( gfurniture_set);
				}
			}

			//入口プロセッションの生成
			SetProcesstionData(PROCESSTION_MODE_ENTRANCE);
			// Entrance segments are built first, then register segments; each call clears only its
			// own lists.
			SetProcesstionData(PROCESSTION_MODE_REGI);

			for (int l = 0; l < mapchips_.Length; l++) {
				for (int m = 0; m < mapchips_[ l].Length; m++) {
					data.ChipModel chipModel = mapchips_[ l][ m].GetModel();

					if (chipModel == null) { continue;}

					if (kairo.unity.util.BitUtil.Check( chipModel.flag_, 8)) {
						//DOOR read
						Camera.ConvertAddressToScreen( nowStoreIndex, m, l, autoDoor_screenPos);
						// The door reference point moves 30 + 4 = 34 pixels in x (9/2 is 4 in
						// integer division) and gains 8 in y; if several chips have bit 8, the
						// last one scanned sets it.
						autoDoor_screenPos[ 0] += 2 * STEP_W / 2 + 9 / 2;
						autoDoor_screenPos[ 1] += 8;
					}
				}
			}

			// Clerk nodes and kitchen slots read move_node, setmath_node and mapchips_, so they
			// run after parsing.
			SetClerkMoveNodes();
			SetKitAnimeData();

			// Per-cell caches: mapchip_spos holds each chip's screen position and mapchip_imgH an
			// image offset pair.
			mapchip_spos = java.util.JTool.MakeArray<int[][][]>( new int[]{MAP_HEIGHT, MAP_WIDTH, 2});
			mapchip_imgH = java.util.JTool.MakeArray<int[][][]>( new int[]{MAP_HEIGHT, MAP_WIDTH, 2});

			data.ChipModel cm = null;

			for (int l = 0; l < MAP_HEIGHT; l++) {
				for (int m = 0; m < MAP_WIDTH; m++) {
					//描画用参照プールを設定する。毎ＵＰＤＡＴＥ表示すると処理の無駄のため。
					Camera.ConvertAddressToScreen( nowStoreIndex, m, l, mapchip_spos[ l][ m]);
					// Every cell, empty ones included, gets its screen position shifted by -STEP_W
					// in x and +STEP_H in y.
					mapchip_spos[ l][ m][ 0] -= STEP_W;
					mapchip_spos[ l][ m][ 1] += STEP_H;

					cm = mapchips_[ l][ m].GetModel();
					if (cm == null) { continue;}
					if (cm.Check( 2)) { continue;}


					//オブジェクトの場合は画像のオフセットを保持する。
					int[] spr = cm.GetSeb().GetSprite( 0, 0);
					// Sprite field 5 plus 20, raised to at least BASE_IMG_W (60): 80 gives 100 and
					// the pair (-(50-29), 50) = (-21, 50), while 10 becomes 60 and gives (-1, 30).
					int imgH = spr[ 5] + 20; 
					if (imgH < BASE_IMG_W) {
						imgH = BASE_IMG_W;
					}

					mapchip_imgH[ l][ m][ 0 ] = -(imgH / 2 - BASE_IMG_H);
					mapchip_imgH[ l][ m][ 1 ] = imgH / 2;
				}
			}
		}

		/* 店員用の移動ノードのセット。 */
		public java.util.Vector clerkMoveNodes = new java.util.Vector();


		/* 店員用の移動ノードのセットを作成する。 */
		private void SetClerkMoveNodes() {
			// Builds the clerk node list: every PROPERTY_NORMAL node minus all tables' chair
			// nodes, ordered by walking cost from the dish pickup point, with unreachable nodes
			// dropped.
			if (clerkMoveNodes.Size() > 0) { clerkMoveNodes.RemoveAllElements();}

			MoveNode mn;

			for (int i = 0; i < move_node.Length; i++) {
				mn = move_node[ i];
				if (mn.data[ MoveNode.INFO_PROPERTY] == MoveNode.PROPERTY_NORMAL) {
					clerkMoveNodes.AddElement( mn);
				}
			}

			//机にいる人が動き回る必要はないので（バグの元）。テーブルに繋がっているノードを除外。
			for (int i = 0; i < setmath_node.Length; i++) {
				MoveNode[] mn_m = setmath_node[ i].toTable_node;

				for (int j = 0; j < mn_m.Length; j++) {
					clerkMoveNodes.RemoveElement( mn_m[ j]);
				}
			}

			// Resets cost and done on every candidate so a reload starts the search fresh.
			for (int i = 0; i < clerkMoveNodes.Size(); i++) {
				mn = (MoveNode)clerkMoveNodes.ElementAt( i);
				mn.cost = int.MaxValue;
				mn.done = false;
			}


			// Seeds: every neighbour of the first PROPERTY_DISH_GET node starts at cost 0, so the
			// layout must contain such a node.
			MoveNode start = (MoveNode)this.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false).ElementAt(0);
			int[] plist;

			for (int i = 0; i < start.edges_to.Size(); i++) {
				mn = (MoveNode)start.edges_to.ElementAt( i);
				mn.cost = 0;
				mn.clerkMove_priority =0;
			}


			MoveNode cur_node = null;
			MoveNode next_node = null;
			int to_cost = 0;

			// Dijkstra search: each round takes the unfinished candidate with the lowest cost and
			// relaxes its walkable edges; a node still at int.MaxValue is never picked, so cost
			// plus edge cost cannot overflow.
			while (true) {
				//iminの位置のノードを見つける
				int mincost = int.MaxValue;
				int minpos = -1;

				for (int i = 0; i < clerkMoveNodes.Size(); i++) {
					mn = (MoveNode)clerkMoveNodes.ElementAt(i);
					//返り済の場合
					if (mn.done) { continue; }
					//mincost以下の場合は更新する
					if (mn.cost < mincost) {
						mincost = mn.cost;
						minpos = i;
					}
				}

				//minposが見つからなかったら終了
				if (minpos == -1) { break; }
				//iminの位置のノードを見つける
				cur_node = (MoveNode)clerkMoveNodes.ElementAt( minpos);
				if (cur_node == null) { break; }

				//今のノードを返り済にする
				cur_node.done = true;
				
				for (int i = 0; i < cur_node.edges_to.Size(); i++) {
					//エッジ情報を見る
					plist = (int[])cur_node.edges_toParam.ElementAt( i);
					//歩いて行けないノードはスルー
					if ((MoveNode.LINE_MOVE & plist[ 0]) == 0) { continue; }
					//次のノードを割り出す
					next_node = (MoveNode)cur_node.edges_to.ElementAt( i);
					// A node at cost 27 with edge cost 30 offers 57 to its neighbour, which takes
					// it only if lower than its current cost, recording from for the path back.
					to_cost = cur_node.cost + plist[ 1];
					if (to_cost < next_node.cost) {
						next_node.cost = to_cost;
						next_node.clerkMove_priority = to_cost;
						next_node.from = cur_node;
					}
				}
			}

			// Exchange sort by clerkMove_priority so GetMoveNodeInStore returns the nodes nearest
			// the dish point first.
			for (int i = 0; i < clerkMoveNodes.Size() - 1; i++) {//近い順でソート。
				for (int j = clerkMoveNodes.Size() - 1; j > i; j--) {
					MoveNode n1 = (MoveNode)clerkMoveNodes.ElementAt( i);
					MoveNode n2 = (MoveNode)clerkMoveNodes.ElementAt( j);

					if (n2.clerkMove_priority < n1.clerkMove_priority) {
						clerkMoveNodes.SetElementAt( n2, i);
						clerkMoveNodes.SetElementAt( n1, j);
					}
				}
			}

			// Backward removal of nodes still at int.MaxValue, meaning no walkable path from the
			// seeds reaches them.
			for(int i = clerkMoveNodes.Size()-1; i>=0; i--){
				MoveNode mn2 = (MoveNode)clerkMoveNodes.ElementAt(i);
				if(mn2.cost == int.MaxValue){
					clerkMoveNodes.RemoveElement(mn2);
				}
			}
		}

		/***
		 * スクリーンを描画。off screen ver.
		 */
		public void Draw_offscreen(kairo.unity.ui.Graphics g) {
			// Nothing is drawn when the current store entry is null.
			data.Store nowStore = p_data.now_store[nowStoreIndex];
			if (nowStore == null) { return ;}

			int depthOffset = 0; /*zソート描画画像のy描画オフセット値。 */

			data.ChipModel cm = null;
			data.ChipModel gmCm = null;
			bool fDark;
			// Darkness inputs: sky dark outside business hours, store dark when no leader is
			// flagged in-store, and the shutter flag; ChMapChipDark combines them per chip.
			bool cdarkSky = ! apdat_.frmGame_.ChBusinessHour();
			bool darkStore = !ChCustomerInStore();
			bool fShutter = kairo.unity.util.BitUtil.Check( flag_, FLG_SHUTTER);

			//シーズン値
			int seasonNum = apdat_.GetSeason();

			// DISP_RECT is static and rebuilt from the shown store, so each draw method calls this
			// before scanning.
			SetDispRectAddress();

			//上段から検索する。
			for (int h = DISP_RECT[1 ]; h <= DISP_RECT[3 ]; h++) {
				for (int w = DISP_RECT[0]; w <= DISP_RECT[2]; w++) {
					// DISP_RECT reaches beyond the grid, so out-of-range cells are skipped here.
					if ((h < 0) || (h >= mapchips_.Length) || (w < 0) || (w >= mapchips_[ 0].Length)) {
						continue;
					}

					cm = mapchips_[ h][ w].model_;
					if (cm == null) { continue;}

					// Only chips passing Check(2) or having a ground model are drawn in this pass.
					gmCm = cm.GetGroundModel();
					//地面型のオブジェクトは判定しない。
					if (!cm.Check( 2) && gmCm == null) { continue;}

					Camera.ConvertScreenToCamera( mapchip_spos[ h][ w], camera_pos);
					// The sort depth is the camera y shifted by OFFSCREEN_DEPTH_OFF (-500).
					depthOffset = OFFSCREEN_DEPTH_OFF + camera_pos[ 1];

					// A Check(2) chip draws itself; otherwise its ground model is drawn in its
					// place.
					if (cm.Check( 2)) {
						fDark = apdat_.frmGame_.ChMapChipDark( cm, cdarkSky, darkStore, fShutter);

						apdat_.InsertGameObject( 3, cm.id_ + (cm.root_ * 100), depthOffset, cm.GetImgId(nowStore,seasonNum), cm.seb_, 0, camera_pos[ 0], camera_pos[ 1], fDark, 0);
					} else {
						fDark = apdat_.frmGame_.ChMapChipDark( gmCm, cdarkSky, darkStore, fShutter);
						apdat_.InsertGameObject( 3, gmCm.id_ + (gmCm.root_ * 100), depthOffset, gmCm.GetImgId(nowStore,seasonNum), gmCm.seb_, 0, camera_pos[ 0], camera_pos[ 1], fDark, 0);
					}
				}
			}


			// Tables draw their offscreen part after all chips.
			for (int index = 0; index < setmath_node.Length; index++) {
				setmath_node[ index].Draw_offscreen(g);
			}
		}

		/***
		 * スクリーンを描画。off screen ver.（指定範囲のみ）
		 */
		public void Draw_offscreen2(kairo.unity.ui.Graphics g, int[] draw_rect) {
			data.Store nowStore = p_data.now_store[nowStoreIndex];
			if (nowStore == null) { return ;}

			bool inDrawRect = false;
			data.ChipModel cm = null;
			data.ChipModel gmCm = null;
			bool fDark;
			bool cdarkSky = !apdat_.frmGame_.ChBusinessHour();
			bool darkStore = !ChCustomerInStore();
			bool fShutter = kairo.unity.util.BitUtil.Check( flag_, FLG_SHUTTER);

			//シーズン値
			int seasonNum = apdat_.GetSeason();

			// An all-zero draw_rect skips the chip pass entirely; tables are still asked to draw
			// below.
			if (!((draw_rect[ 0] == 0) && (draw_rect[ 1] == 0) && (draw_rect[ 2] == 0) && (draw_rect[ 3] == 0))) {
				SetDispRectAddress();

				//上段から検索する。
				for (int h = DISP_RECT[ 1]; h <= DISP_RECT[ 3]; h++) {
					for (int w = DISP_RECT[ 0]; w <= DISP_RECT[ 2]; w++) {
						if ((h < 0) || (h >= mapchips_.Length) || (w < 0) || (w >= mapchips_[ 0].Length)) {
							continue;
						}

						cm = mapchips_[ h][ w].model_;
						if (cm == null) { continue;}

						gmCm = cm.GetGroundModel();
						//地面型のオブジェクトは判定しない。
						if (!cm.Check( 2) && gmCm == null) { continue;}

						inDrawRect = false;

						//スクリーングローバル座標から、カメラ描画用座標へ変換する。
						Camera.ConvertAddressToScreen(nowStoreIndex, w, h, screen_pos);
						Camera.ConvertScreenToCamera( screen_pos, camera_pos);
						// Positions are derived from the address on every call, shifted by -STEP_W
						// and -STEP_H in camera space.
						camera_pos[ 0 ] -= STEP_W;
						camera_pos[ 1 ] -= STEP_H;

						// Each non-zero side of draw_rect is a strip size in pixels tested against
						// the chip's BASE_IMG_W by BASE_IMG_H box; side 0 is a strip of that
						// height along the top of the view.
						if (draw_rect[ 0 ] != 0) {
							if (game.GameUtil.ChRectHitRect( camera_pos[ 0], camera_pos[ 1], BASE_IMG_W, BASE_IMG_H,
																		 form.GameForm.VIEW_X, form.GameForm.VIEW_Y, form.GameForm.VIEW_W, draw_rect[ 0], false)) {
								inDrawRect = true;
							}
						}

						if ((draw_rect[ 1] != 0) && (!inDrawRect)) {
							if (game.GameUtil.ChRectHitRect( camera_pos[ 0], camera_pos[ 1], BASE_IMG_W, BASE_IMG_H,
																		 form.GameForm.VIEW_W - draw_rect[ 1], form.GameForm.VIEW_Y, draw_rect[ 1], form.GameForm.VIEW_H, false)) {
								inDrawRect = true;
							}
							if (game.GameUtil.ChRectHitRect( camera_pos[ 0], camera_pos[ 1], BASE_IMG_W, BASE_IMG_H,
																		 form.GameForm.VIEW_X, form.GameForm.VIEW_Y, draw_rect[ 3], form.GameForm.VIEW_H, false)) {
								inDrawRect = true;
							}
						}

						// Side 2 is a strip of that height along the bottom edge of the view.
						if ((draw_rect[ 2] != 0) && (!inDrawRect)) {
							if (game.GameUtil.ChRectHitRect( camera_pos[ 0], camera_pos[ 1], BASE_IMG_W, BASE_IMG_H,
																		 form.GameForm.VIEW_X, (form.GameForm.VIEW_Y + form.GameForm.VIEW_H) - draw_rect[ 2], form.GameForm.VIEW_W, draw_rect[ 2], false)) {
								inDrawRect = true;
							}
						}

						// Side 3 is a strip of that width along the left edge; later sides are
						// tested only while no earlier strip matched.
						if ((draw_rect[ 3] != 0) && (!inDrawRect)) {
							if (game.GameUtil.ChRectHitRect( camera_pos[ 0], camera_pos[ 1], BASE_IMG_W, BASE_IMG_H,
																		 form.GameForm.VIEW_X , form.GameForm.VIEW_Y, draw_rect[ 3], form.GameForm.VIEW_H, false)) {
								inDrawRect = true;
							}
						}

						// Matching chips use the camera y directly as depth, without
						// OFFSCREEN_DEPTH_OFF.
						if (inDrawRect) {
							if (cm.Check( 2)) {
								fDark = apdat_.frmGame_.ChMapChipDark( cm, cdarkSky, darkStore, fShutter);
								apdat_.InsertGameObject( 3, (cm.id_) + (cm.root_ * 100), camera_pos[ 1], cm.GetImgId(nowStore, seasonNum),cm.seb_, 0, camera_pos[ 0], camera_pos[ 1], fDark, 0);
							} else {
								fDark = apdat_.frmGame_.ChMapChipDark( gmCm, cdarkSky, darkStore, fShutter);
								apdat_.InsertGameObject( 3,(gmCm.id_) + (gmCm.root_ * 100), camera_pos[ 1], gmCm.GetImgId(nowStore,seasonNum),gmCm.seb_, 0, camera_pos[ 0], camera_pos[ 1], fDark, 0);
							}
						}
					}
				}
			}


			for (int index = 0; index < setmath_node.Length; index++) {
				setmath_node[ index].Draw_offscreen2(g, draw_rect);
			}
		}

		public void Draw_mapChip(kairo.unity.ui.Graphics g, bool offscreen) {
			// Grid rows and columns, used both for bounds and to build task addresses h *
			// horizDispNum + w.
			int vertDispNum = mapchips_.Length;
			int horizDispNum = mapchips_[0].Length;
			SetDispRectAddress();
			int depthOffset = 0; /*zソート描画画像のy描画オフセット値。 */
			data.ChipModel modelChip;
			data.Store nowStore = p_data.now_store[nowStoreIndex];
			if (nowStore == null) { return; }
			bool fDark;
			bool cdarkSky = ! apdat_.frmGame_.ChBusinessHour();
			bool darkStore = !ChCustomerInStore();
			bool fShutter = kairo.unity.util.BitUtil.Check( flag_, FLG_SHUTTER);

			//シーズン値
			int seasonNum = apdat_.GetSeason();

			bool result = false;

			for (int h = DISP_RECT[1]; h <= DISP_RECT[3]; h++) {
				for (int w = DISP_RECT[0]; w <= DISP_RECT[2]; w++) {
					result = false;
					modelChip = null;
					// Cells off the grid or with no model count as outside; Check(2) chips are
					// left to Draw_offscreen.
					if ((h < 0) || (h >= vertDispNum) || (w < 0) || (w >= horizDispNum)) {//画面およびマップ外範囲検査。
						result = true;
					}else {
						modelChip = mapchips_[h][w].model_;
						if (modelChip == null) {
							result = true;
						}
						else if(modelChip.Check(2)) {
							continue;
						}
					}

					if (result) {//範囲外を描画する。
						if (offscreen) {//オフスクリーンの場合は、マップの外に外の地面を敷き詰める。
							// Outside cells have no cached position, so it is computed directly: x
							// = (w - h) * 30 - 30 and y = MAP_HEIGHT * 15 - (w + h) * 15 + 15; w
							// 0, h 0 with height 10 gives (-30, 165).
							int _x = w * STEP_W - (h * STEP_W) - STEP_W;
							int _y = -(w * STEP_H) - (h * STEP_H) + (MAP_HEIGHT * STEP_H * 2 / 2) + STEP_H;
							camera_pos[ 0] = _x + (Camera.DRAW_CENTER_X) - (int)Camera.pos.x_;
							// y is mirrored by subtracting it from DRAW_VIEW_Y + DRAW_VIEW_H.
							camera_pos[ 1] = (Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H) - (_y + (Camera.DRAW_CENTER_Y) - (int)Camera.pos.y_);
							// camera_pos_staticRender omits the Camera.pos scroll, giving a
							// position fixed to the map.
							camera_pos_staticRender[ 0] = _x + (Camera.DRAW_CENTER_X);
							camera_pos_staticRender[ 1] = (Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H) - (_y + (Camera.DRAW_CENTER_Y));

							// Outside cells use the common chip chosen by
							// OUTMAPCHIPID[outMapchipId_].
							modelChip = apdat_.commonChipModels_[ OUTMAPCHIPID[ outMapchipId_]];
							depthOffset = modelChip.depth_revise_;
							fDark = apdat_.frmGame_.ChMapChipDark( modelChip, cdarkSky, darkStore, fShutter);
							apdat_.InsertGameObject( 3, (modelChip.id_) + (modelChip.root_ * 100), camera_pos[ 1] + depthOffset, modelChip.GetImgId(nowStore, seasonNum), modelChip.seb_, 0, camera_pos[ 0], camera_pos[ 1], fDark, 0);
						}
						continue;
					}

					// Both branches compute the same scrolled position; only the non-offscreen
					// branch also fills the scroll-free position used for depth.
					if (offscreen) {
						camera_pos[ 0] = (mapchip_spos[ h][ w][ 0] + (Camera.DRAW_CENTER_X)) - ((int)Camera.pos.x_);
						camera_pos[ 1] = (Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H) - ((mapchip_spos[ h][ w][ 1] + (Camera.DRAW_CENTER_Y)) - ((int)Camera.pos.y_));
					} else {
						camera_pos[ 0] = (mapchip_spos[ h][ w][ 0] + (Camera.DRAW_CENTER_X)) - ((int)Camera.pos.x_);
						camera_pos[ 1] = (Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H) - ((mapchip_spos[ h][ w][ 1] + (Camera.DRAW_CENTER_Y)) - ((int)Camera.pos.y_));
						camera_pos_staticRender[ 0] = mapchip_spos[ h][ w][ 0] + (Camera.DRAW_CENTER_X);
						camera_pos_staticRender[ 1] = (Camera.DRAW_VIEW_Y + Camera.DRAW_VIEW_H) - (mapchip_spos[ h][ w][ 1] + (Camera.DRAW_CENTER_Y));
					}
					
					//temporary depth revised.
					depthOffset = modelChip.depth_revise_;

					fDark = apdat_.frmGame_.ChMapChipDark( modelChip, cdarkSky, darkStore, fShutter);

					// Offscreen sorts by the scrolled camera y and the live pass by the
					// scroll-free y, each plus the chip's depth_revise_.
					int chipDepth = (offscreen ? camera_pos[ 1] : camera_pos_staticRender[ 1]) + depthOffset;

					// In offscreen mode the chip image itself is queued; the live pass only adds
					// the extras below.
					if (offscreen) {
						apdat_.InsertGameObject( 3, (modelChip.id_) + (modelChip.root_ * 100), chipDepth, modelChip.GetImgId(nowStore, seasonNum),modelChip.seb_, 0, camera_pos[ 0], camera_pos[ 1], fDark, 0);
					}
					
					// Chips with no flags have no extras, and offscreen mode never draws extras.
					if (modelChip.flag_ == 0) { continue;}

					if (offscreen) { continue;}

					// Register chip: each dish task with state 5 puts its menu icon in one of
					// three slots, starting at tsk[0] % 3 and moving to the next slot when that
					// bit is already in usedSlots. Slot s is drawn at x + 9 + 8s, y + 4 - 4s with
					// depth lowered by s; tsk[0] 7 gives slot 1 at (x + 17, y).
					if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 4)) {
						//レジ表示。
						int iconDepth = 0;
						int usedSlots = 0;
						bool flg_hit = false;
						java.util.Vector dishs = apdat_.hm.GetDishs( nowStoreIndex);
						for (int j = 0; j < dishs.Size(); j++) {
							int[] tsk = (int[])dishs.ElementAt( j);
							if (tsk[1] == 5) {
								int menu_index = tsk[0] % 3;

								if (kairo.unity.util.BitUtil.Check( usedSlots, 1 << menu_index)) {
									menu_index = (menu_index + 1) % 3;
								} else {
									flg_hit = true;
								}

								if (!flg_hit && kairo.unity.util.BitUtil.Check( usedSlots, 1 << menu_index)) {
									menu_index = (menu_index + 1) % 3;
								} else {
									flg_hit = true;
								}

								if (!flg_hit && kairo.unity.util.BitUtil.Check( usedSlots, 1 << menu_index)) {
									break;
								}

								flg_hit = true;
								usedSlots = kairo.unity.util.BitUtil.On( usedSlots, 1 << menu_index);
								iconDepth = (camera_pos_staticRender[ 1 ] + depthOffset + 4) - (menu_index * 1);

								apdat_.InsertGameObject(10, apdat_.menu_[tsk[3]].icon_, iconDepth, 1, 1, 0, camera_pos[ 0 ] + 5 + 4 + (8 * menu_index), (camera_pos[ 1 ] - 4) + 8 - (4 * menu_index), fDark);
							}
						}
					} else if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 8)) {
						if (kairo.unity.util.BitUtil.Check( flag_, FLG_SHUTTER)) {
							apdat_.InsertGameObject( 5, 0, (camera_pos_staticRender[ 1 ] + depthOffset) - 1, 0, 20, 0, camera_pos[ 0 ] + AUTODOOR_PARAM[1][0], camera_pos[ 1] - AUTODOOR_PARAM[1][1], true, 0);
						} else {
							int doorOffX = GameUtil.RateConvert( autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[0][0], AUTODOOR_PARAM[1][0], true);
							int doorOffY = GameUtil.RateConvert( autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[0][1], AUTODOOR_PARAM[1][1], true);

							apdat_.InsertGameObject( 5, 0, (camera_pos_staticRender[ 1 ] + depthOffset) - 1, 0, 19, 0, camera_pos[ 0] + doorOffX, camera_pos[ 1] - doorOffY, true, 0);
						}
						
						apdat_.InsertGameObject( 3, (modelChip.id_) + (modelChip.root_ * 100), (camera_pos_staticRender[ 1 ] + depthOffset) + 14, modelChip.GetImgId(nowStore, seasonNum),modelChip.seb_, 1, camera_pos[ 0], camera_pos[ 1], fDark, 0);
					} else if (kairo.unity.util.BitUtil.Check(modelChip.flag_, 16)) {
						if (kairo.unity.util.BitUtil.Check( flag_, FLG_SHUTTER)) {
							apdat_.InsertGameObject( 5, 0, (camera_pos_staticRender[ 1 ] + depthOffset) - 1, 0, 20, 1, camera_pos[ 0 ] + AUTODOOR_PARAM[3][0], camera_pos[ 1 ] - AUTODOOR_PARAM[3][1], true, 0);
						} else {
							int doorOffX = GameUtil.RateConvert( autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[2][0], AUTODOOR_PARAM[3][0], true);
							int doorOffY = GameUtil.RateConvert( autoDoor_cnt, 0, AUTODOOR_TIME, AUTODOOR_PARAM[2][1], AUTODOOR_PARAM[3][1], true);

							apdat_.InsertGameObject( 5, 0, (camera_pos_staticRender[ 1 ] + depthOffset) - 1, 0, 19, 0, camera_pos[ 0] + doorOffX, camera_pos[ 1] - doorOffY, true, 0);
						}
				
						apdat_.InsertGameObject( 3, (modelChip.id_) + (modelChip.root_ * 100), (camera_pos_staticRender[ 1 ] + depthOffset) + 6, modelChip.GetImgId(nowStore, seasonNum),modelChip.seb_, 1, camera_pos[ 0], camera_pos[ 1], fDark, 0);
					} else if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 131072)) {
						apdat_.InsertGameObject( 12, 0, camera_pos_staticRender[ 1 ] + depthOffset, 0, 0, 0, camera_pos[ 0] + MapChip.RUMPPOS_OS10[0][0], camera_pos[ 1] + MapChip.RUMPPOS_OS10[0][1], fDark, 0);
						apdat_.InsertGameObject( 12, 0, camera_pos_staticRender[ 1 ] + depthOffset, 0, 0, 0, camera_pos[ 0] + MapChip.RUMPPOS_OS10[1][0], camera_pos[ 1] + MapChip.RUMPPOS_OS10[1][1], fDark, 0);
					} else if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 262144)) {
						apdat_.InsertGameObject( 12, 0, camera_pos_staticRender[ 1 ] + depthOffset, 0, 0, 0, camera_pos[ 0] + MapChip.RUMPPOS_OS15[0][0], camera_pos[ 1] + MapChip.RUMPPOS_OS15[0][1], fDark, 0);
						apdat_.InsertGameObject( 12, 0, camera_pos_staticRender[ 1 ] + depthOffset, 0, 0, 0, camera_pos[ 0] + MapChip.RUMPPOS_OS15[1][0], camera_pos[ 1] + MapChip.RUMPPOS_OS15[1][1], fDark, 0);
					} else if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 524288)) {
						apdat_.InsertGameObject( 12, 0, camera_pos_staticRender[ 1 ] + depthOffset, 0, 0, 0, camera_pos[ 0] + MapChip.RUMPPOS_OS12[0][0], camera_pos[ 1] + MapChip.RUMPPOS_OS12[0][1], fDark, 0);
					}

					// Kitchen extras are checked apart from the chain above, so one chip can show
					// several; tasks match the cell by address h * horizDispNum + w, the encoding
					// SetKitAnimeData stores.
					if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 128)) {
						//キッチン調理。
						for (int j = 0; j < kitanime_task.Size(); j++) {
							int[] task = (int[])kitanime_task.ElementAt( j);
							if (task[KITANI_TASK_ID] != KITANIME_FLYPAN) { continue;}
							if (task[KITANI_TASK_ADDRESS] != (h * horizDispNum) + w) { continue;}

							// The task's index selects a cached global position for its type, and
							// camera_pos is overwritten with that position.
							Vector3D animePos = (Vector3D)kitanime_pos[KITANIME_FLYPAN].ElementAt( task[KITANI_TASK_INDEX]);
							Camera.ConvertGlobalToCamera( animePos, camera_pos);
							Camera.ConvertGlobalToCamera_staticRender( animePos, camera_pos_staticRender);
							int taskDepth = camera_pos_staticRender[ 1 ] - 2;
							camera_pos[ 0] = camera_pos[ 0] + kitanime_ospos[KITANIME_FLYPAN][0];
							camera_pos[ 1] = camera_pos[ 1] - kitanime_ospos[KITANIME_FLYPAN][1];

							apdat_.InsertGameObject( 11, 0, taskDepth, 57, 44, 0, camera_pos[ 0] + Human.KITCHEN_FRYPAN[0], camera_pos[ 1] + Human.KITCHEN_FRYPAN[1], fDark, 0);
						}
					}
					
					if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 256)) {
						//調理(水アニメ)。
						for (int j = 0; j < kitanime_task.Size(); j++) {
							int[] task = (int[])kitanime_task.ElementAt( j);
							if (task[KITANI_TASK_ID] != KITANIME_PAN) { continue;}
							if (task[KITANI_TASK_ADDRESS] != (h * horizDispNum) + w) { continue;}

							Vector3D animePos = (Vector3D)kitanime_pos[KITANIME_PAN].ElementAt( task[KITANI_TASK_INDEX]);
							Camera.ConvertGlobalToCamera( animePos, camera_pos);
							Camera.ConvertGlobalToCamera_staticRender( animePos, camera_pos_staticRender);
							int taskDepth = camera_pos_staticRender[ 1 ] - 9;

							// Frame 1 while the pan task time is below KITANI_PANOUT_T, frame 0
							// from then on.
							int panFrame  = 1;
							if(task[KITANI_TASK_TIME] >= KITANI_PANOUT_T) { panFrame = 0;}

							camera_pos[ 0] = camera_pos[ 0] + kitanime_ospos[KITANIME_PAN][0];
							camera_pos[ 1] = camera_pos[ 1] - kitanime_ospos[KITANIME_PAN][1];

							apdat_.InsertGameObject( 11, 0, taskDepth, 58, 45, panFrame, camera_pos[ 0] + Human.KITCHEN_PAN[0], camera_pos[ 1] + Human.KITCHEN_PAN[1], fDark, 0);
						}
					}

					if (kairo.unity.util.BitUtil.Check( modelChip.flag_, 2048)) {
						//パック詰めアニメ。
						for (int j = 0; j < kitanime_task.Size(); j++) {
							int[] task = (int[])kitanime_task.ElementAt( j);
							if (task[KITANI_TASK_ID] != KITANIME_PACK) { continue;}
							if (task[KITANI_TASK_ADDRESS] != (h * horizDispNum) + w) { continue;}

							Vector3D animePos = (Vector3D)kitanime_pos[KITANIME_PACK].ElementAt( task[KITANI_TASK_INDEX]);
							Camera.ConvertGlobalToCamera( animePos, camera_pos);
							Camera.ConvertGlobalToCamera_staticRender( animePos, camera_pos_staticRender);
							int taskDepth = camera_pos_staticRender[ 1 ] + 3;

							// KITANI_TASK_PACKNUM is passed as the frame for pack tasks.
							int pm = task[KITANI_TASK_PACKNUM];

							camera_pos[ 0] = camera_pos[ 0] + kitanime_ospos[KITANIME_PACK][0];
							camera_pos[ 1] = camera_pos[ 1] - kitanime_ospos[KITANIME_PACK][1];

							apdat_.InsertGameObject( 6, 0, taskDepth, 62, 49, pm, camera_pos[ 0] + Human.KITCHEN_PACK[0], camera_pos[ 1] + Human.KITCHEN_PACK[1], fDark, 0);
						}
					}
				}
			}

			// After the grid loop, dishes in state 2 or 3 show their menu icon at the first
			// KITANIME_LAST position, which SetKitAnimeData sorted to the largest global x.
			if (!offscreen) {
				java.util.Vector dishs = apdat_.hm.GetDishs( nowStoreIndex);
				for (int j = 0; j < dishs.Size(); j++) {
					int[] task = (int[])dishs.ElementAt( j);
					if ((task[1] == 2) || (task[1] == 3)) {
						Vector3D animePos = (Vector3D)kitanime_pos[ Map.KITANIME_LAST].ElementAt( 0);
						Camera.ConvertGlobalToCamera( animePos, camera_pos);
						Camera.ConvertGlobalToCamera_staticRender( animePos, camera_pos_staticRender);

						//飾り付け。
						apdat_.InsertGameObject( 10, apdat_.menu_[task[3]].icon_, camera_pos_staticRender[ 1 ] + 2, 1, 1, 
							0, camera_pos[ 0 ] + kitanime_ospos[KITANIME_LAST][0] - 8, camera_pos[ 1 ] + kitanime_ospos[KITANIME_LAST][1] - 18, false);
					}
				}
			}
		}

		public void Draw_setMath(kairo.unity.ui.Graphics g) {
			// An exception from any table is logged and stops drawing the remaining tables for
			// this call.
			try {
				for (int i = 0; i < setmath_node.Length; i++) {
					setmath_node[ i].Draw( g);
				}
			} catch (System.Exception e) {
				kairo.unity.util.Log.Info( e);
			}
		}

		public void TestDraw_MoveNode(kairo.unity.ui.Graphics g) {
			for (int i = 0; i < move_node.Length; i++) {
				MoveNode n = move_node[ i];

				Camera.ConvertAddressToScreen( nowStoreIndex, n.data[ MoveNode.INFO_X], n.data[ MoveNode.INFO_Y], screen_pos);
				Camera.ConvertScreenToCamera( screen_pos, camera_pos);
				camera_pos[ 0] -= STEP_W;
				camera_pos[ 1] -= STEP_H;

				g.SetColor( kairo.unity.ui.Graphics.GetColorOfRGB( 0, 255, 255));
				SetCellOffset( n.data[ MoveNode.INFO_CELL], out_dispPos);
			} 

			// Debug view: one line per stored edge between cell-adjusted positions, lowered by
			// STEP_H / DIV_NUM; an edge stored in both directions is drawn twice.
			g.SetColor( kairo.unity.ui.Graphics.GetColorOfRGB( 255, 250, 150));

			//移動ノード描画デバッグ用描画ライン。
			for (int i = 0; i < move_node.Length; i++) {
				MoveNode n = move_node[ i];

				Camera.ConvertAddressToScreen( nowStoreIndex, n.data[ MoveNode.INFO_X], n.data[ MoveNode.INFO_Y], screen_pos);
				Camera.ConvertScreenToCamera( screen_pos, camera_pos);
				camera_pos[ 0] -= STEP_W;
				camera_pos[ 1] -= STEP_H;

				SetCellOffset( n.data[ MoveNode.INFO_CELL], out_dispPos);

				for (int index = 0; index < n.edges_to.Size(); index++) {
					MoveNode n2 = (MoveNode)n.edges_to.ElementAt( index);
					Camera.ConvertAddressToScreen( nowStoreIndex, n2.data[ MoveNode.INFO_X], n2.data[ MoveNode.INFO_Y], screen_pos2);
					Camera.ConvertScreenToCamera( screen_pos2, camera_pos2);
					camera_pos2[ 0] -= STEP_W;
					camera_pos2[ 1] -= STEP_H;

					SetCellOffset( n2.data[ MoveNode.INFO_CELL], out_dispPos2);

					g.DrawLine( (float)(camera_pos[ 0] + out_dispPos[ 0]), (float)((camera_pos[ 1] + out_dispPos[ 1]) + (STEP_H / MoveNode.DIV_NUM)),
									   (float)(camera_pos2[ 0] + out_dispPos2[ 0]), (float)((camera_pos2[ 1] + out_dispPos2[ 1]) + (STEP_H / MoveNode.DIV_NUM)), 1f);
				}
			}
		}

		/* 指定移動ノードIDから移動ノードを取得する。 */
		public MoveNode GetObj(int id){
			// Looks up by the INFO_ID data value rather than the array index, returning null when
			// no node has it.
			for(int i=0;i<move_node.Length;i++){
				MoveNode mn = move_node[i];
				if(mn.data[MoveNode.INFO_ID] == id) { return mn; }
			}
			return null;
		}

		/**
		 * 指定の移動ノードプロパティを元に、移動ノードを選び出して返す
		 */
		public java.util.Vector GetMoveNodeFromProperty(int property, bool flg_shuffle){
			// Returns the shared temp_v buffer: the next call to either overload or to
			// GetShuffleMoveNode clears and refills it, so callers needing the result afterwards
			// must copy it.
			if(temp_v.Size() > 0) { temp_v.RemoveAllElements(); }
			for(int i=0;i<move_node.Length;i++){
				MoveNode mn = move_node[i];
				if(mn.data[MoveNode.INFO_PROPERTY] == property){
					temp_v.AddElement(mn);
				}
			}

			if(flg_shuffle) {
				// Swaps each position with a random one, possibly itself.
				for(int i=0;i<temp_v.Size();i++){
					MoveNode node = (MoveNode)temp_v.ElementAt(i);
					int temp_i = GameUtil.Random(temp_v.Size());
					if(temp_i == i) { continue; }
					
					temp_v.SetElementAt(temp_v.ElementAt(temp_i), i);
					temp_v.SetElementAt(node, temp_i);
				}
			}

			return temp_v;
		}

		//行列用の移動ノードデータ配列を工夫して作った
		public java.util.Vector GetMoveNodeFromProperty(int property1, int property2, bool flg_shuffle) {
			// Same buffer as the single-property overload; nodes matching either property are kept
			// in move_node order.
			if(temp_v.Size() > 0) { temp_v.RemoveAllElements(); }
			for(int i=0;i<move_node.Length;i++){
				MoveNode mn = move_node[i];
				if(mn.data[MoveNode.INFO_PROPERTY] == property1){
					temp_v.AddElement(mn);
				}else if(mn.data[MoveNode.INFO_PROPERTY] == property2){
					temp_v.AddElement(mn);
				}
			}
			
			if(flg_shuffle) {
				for(int i=0;i<temp_v.Size();i++){
					MoveNode node = (MoveNode)temp_v.ElementAt(i);
					int temp_i = GameUtil.Random(temp_v.Size());
					if(temp_i == i) { continue; }
					
					temp_v.SetElementAt(temp_v.ElementAt(temp_i), i);
					temp_v.SetElementAt(node, temp_i);
				}
			}
			
			return temp_v;
		}
		
		/* 渡されたノードをシャッフルして返す。 */
		public java.util.Vector GetShuffleMoveNode(java.util.Vector nodes){
			// Clears temp_v before copying, so passing the vector returned by
			// GetMoveNodeFromProperty yields an empty result.
			if(temp_v.Size() > 0) { temp_v.RemoveAllElements(); }
			for(int i=0;i<nodes.Size();i++){
				MoveNode mn = (MoveNode)nodes.ElementAt(i);
				temp_v.AddElement(mn);
			}

			for(int i=0;i<temp_v.Size();i++){
				MoveNode node = (MoveNode)temp_v.ElementAt(i);
				int temp_i = GameUtil.Random(temp_v.Size());
				if(temp_i == i) { continue; }
				
				temp_v.SetElementAt(temp_v.ElementAt(temp_i), i);
				temp_v.SetElementAt(node, temp_i);
			}
			
			return temp_v;
		}

		/* 店舗の在内ノードを取得する。 */
		public java.util.Vector GetMoveNodeInStore() {
			// Returns the live list built by SetClerkMoveNodes, ordered by cost from the dish
			// point; later rebuilds change what callers hold.
			return clerkMoveNodes;
		}

		/**
		 * 指定の移動ノードプロパティを元に、ローカル3Dポイントを格納する
		 */
		public void SetGlobalFromProperty(int property, Vector3D global_pos, bool flg_shuffle){
			// Uses the first matching node after the optional shuffle; only x and z are copied, y
			// stays as given, and no match leaves global_pos unchanged.
			java.util.Vector nodes = GetMoveNodeFromProperty(property, flg_shuffle);
			if(nodes.Size() == 0){ return ; }

			MoveNode mn = (MoveNode)nodes.ElementAt(0);
			if (mn == null){ return; }
			
			global_pos.x_ = mn.global_pos.x_;
			global_pos.z_ = mn.global_pos.z_;
		}

		/* テーブルの椅子ノードを取得する。 */
		public MoveNode[] GetMoveNodeOnTable(SetMath sm, int reverse_older, int job) {

			// Whatever data[5] holds, job 1 gets chairs 0 and 1 and job 0 chairs 2 and 3, with
			// reverse_older (0 or 1) choosing which of the pair goes in slot 0; other job values
			// leave temp_mn as the previous call left it.
			if(sm.data[5] == 0){
				if(job == 1){
					temp_mn[reverse_older] = sm.toTable_node[0];
					temp_mn[1 - reverse_older] = sm.toTable_node[1];
				}else if(job == 0){
					temp_mn[reverse_older] = sm.toTable_node[2];
					temp_mn[1 - reverse_older] = sm.toTable_node[3];
				}
			}else{
				if(job == 1){
					temp_mn[reverse_older] = sm.toTable_node[0];
					temp_mn[1 - reverse_older] = sm.toTable_node[1];
				}else if(job == 0){
					temp_mn[reverse_older] = sm.toTable_node[2];
					temp_mn[1 - reverse_older] = sm.toTable_node[3];
				}
			}
			return temp_mn;
		}

		public SetMath GetSetMathObj(int setMath_id) {
			// Indexes by position, which LoadMap sets equal to SetMath.index.
			return setmath_node[setMath_id];
		}

		public SetMath GetSetMathFromTableNode(MoveNode table_node) {
			for(int i=0;i<setmath_node.Length;i++){
				SetMath sm = setmath_node[i];
				// Matches by node INFO_ID; null when no table owns that node.
				if(sm.table_node.data[MoveNode.INFO_ID] != table_node.data[MoveNode.INFO_ID]) { continue; }
				
				return sm;
			}
			return null;
		}

		/**
		 * addressがマップの中かどうかチェックする
		 * マップの中だったらtrueを返し、外だったらfalse
		 */
		public bool ChInMap(int[] address){
			// address[0] is the column, checked against the row length; address[1] is the row,
			// checked against the row count.
			if(address[0] < 0 || address[0] > (mapchips_[0].Length-1)) { return false; }
			if(address[1] < 0 || address[1] > (mapchips_.Length-1)) { return false; }
			return true;
		}

		/* 移動ノードが乗っているセルアドレス、番地の値を元に表示物の参照座標を出す。 */
		public void SetCellOffset(int cell_id, int[] out_cellDPos) {
			// cell_id packs a sub-cell column x_ = cell_id % DIV_NUM and row y_ = cell_id /
			// DIV_NUM; the offset is x_*STEP_W/DIV_NUM - y_*STEP_W/DIV_NUM + STEP_W across and
			// x_*STEP_H/DIV_NUM + y_*STEP_H/DIV_NUM down, each term truncated, so x_ 1, y_ 0 gives
			// (30/DIV_NUM + 30, 15/DIV_NUM).
			int x_ = cell_id % MoveNode.DIV_NUM;
			int y_ = cell_id / MoveNode.DIV_NUM;

			out_cellDPos[ 0 ] = ((x_ * STEP_W) / MoveNode.DIV_NUM) - ((y_ * STEP_W) / MoveNode.DIV_NUM) + STEP_W;
			out_cellDPos[ 1 ] = ((x_ * STEP_H) / MoveNode.DIV_NUM) + ((y_ * STEP_H) / MoveNode.DIV_NUM);
		}

		/*カーソルがある場所がテーブルの上にあれば、そのテーブルの番号を返す*/
		public int ChInSetMath() {
			// c_data[4] is zeroed on every call; the exact table area is tried first, then one
			// widened by one sub-cell on each side, and -1 means no table.
			form.GameForm.c_data[ 4 ] = 0;

			int tableIndex = ChInSetMath( 0);
			if (tableIndex != -1) {
				return tableIndex;
			}

			tableIndex = ChInSetMath( 2);
			if (tableIndex != -1) {
				return tableIndex;
			}

			return tableIndex;
		}

		/// <summary>
		/// Static, so every Map shares one hit list; it is cleared at the start of each search.
		/// </summary>
		private static java.util.Vector hitList = new java.util.Vector();

		private int ChInSetMath(int addLen) {
			Camera camera = apdat_.camera;
			if (hitList.Size() > 0) {
				hitList.RemoveAllElements();
			}

			// Cursor position in sub-cell units: address times DIV_NUM plus the cell within it.
			int cursorX = apdat_.camera.cursor_address[0] * MoveNode.DIV_NUM + camera.cursor_cell[0];
			int cursorY = apdat_.camera.cursor_address[1] * MoveNode.DIV_NUM + camera.cursor_cell[1];
			int cursorW = 0;
			int cursorH = 0;

			for (int i = 0; i < setmath_node.Length; i++) {
				SetMath sm = setmath_node[ i];
				// Table rectangle in the same units: origin from address data[2], data[3] plus the
				// split of cell data[4], size from SetMath.S_MATH[data[5]] in addresses, widened
				// by addLen and shifted back by addLen / 2.
				int rectX = sm.data[2] * MoveNode.DIV_NUM + sm.data[4] % MoveNode.DIV_NUM - addLen / 2;
				int rectY = sm.data[3] * MoveNode.DIV_NUM + sm.data[4] / MoveNode.DIV_NUM - addLen / 2;
				int rectW = SetMath.S_MATH[sm.data[5]][0] * MoveNode.DIV_NUM + addLen;
				int rectH = SetMath.S_MATH[sm.data[5]][1] * MoveNode.DIV_NUM + addLen;

				// Inclusive bounds: x from rectX to rectX + rectW - 1, and likewise for y.
				bool flag = true;
				if (cursorX < rectX) {
					flag = false;
				} else if (cursorX > rectX + rectW - 1) {
					flag = false;
				} else if (cursorY < rectY) {
					flag = false;
				} else if (cursorY > rectY + rectH - 1) {
					flag = false;
				}

				if (flag) {
					// cursorW and cursorH are always 0 here, so this is the distance from the
					// cursor to the rectangle centre.
					float dis = (float)java.lang.JMath.Sqrt( (double)((cursorX + cursorW / 2 - (rectX + rectW / 2)) * (cursorX + cursorW / 2 - (rectX + rectW / 2)) + (cursorY + cursorH / 2 - (rectY + rectH / 2)) * (cursorY + cursorH / 2 - (rectY + rectH / 2))));
					// Each hit records {table position, distance}; the exchange sort below puts
					// the nearest first and its position is returned.
					hitList.AddElement( new float[]{i, dis});
				}
			}

			for (int j = 0; j < hitList.Size() - 1; j++) {
				for (int i9 = hitList.Size() - 1; i9 > j; i9--) {
					float[] hit1 = (float[])hitList.ElementAt( j);
					float[] hit2 = (float[])hitList.ElementAt( i9);

					float dis1 = hit1[ 1];
					float dis2 = hit2[ 1];
					if (dis2 < dis1) {
						hitList.SetElementAt( hit2, j);
						hitList.SetElementAt( hit1, i9);
					}
				}
			}

			if (hitList.Size() > 0) {
				float[] nearestHit = (float[])hitList.ElementAt( 0);
				return (int)nearestHit[ 0];
			}

			return -1;
		}

		/* プロセッションモードに指定した値でマップ上の移動ノードから生成する。 */
		public void SetProcesstionData(int setMode) {
			// Walks the chain of LINE_PROCESSION_ONLY edges from the first node with the entrance
			// or register customer property and stores one segment per edge, clearing that mode's
			// old lists first.
			java.util.Vector node = null;
			java.util.Vector position = null;
			java.util.Vector values = null;
			if(setMode == PROCESSTION_MODE_ENTRANCE) {
				if (ps_ent_pos.Size() > 0) { ps_ent_pos.RemoveAllElements();}
				if (ps_ent_param.Size() > 0) { ps_ent_param.RemoveAllElements();}
				
				node = GetMoveNodeFromProperty(MoveNode.PROPERTY_ENTRANCE_CUSTOMER, false);	
				position = ps_ent_pos;
				values = ps_ent_param;
			}else if(setMode == PROCESSTION_MODE_REGI) {
				if (ps_regi_pos.Size() > 0) { ps_regi_pos.RemoveAllElements();}
				if (ps_regi_param.Size() > 0) { ps_regi_param.RemoveAllElements();}
				
				node = GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CUSTOMER, false);
				position = ps_regi_pos;
				values = ps_regi_param;
			}

			MoveNode ps_node = (MoveNode)node.ElementAt(0);
			MoveNode p1 = ps_node;
			// The first segment is built from p1 and p2 directly, so the start node needs a
			// procession edge.
			MoveNode p2 = GetProcessionLine(p1, null);

			if (ps_node == null) { kairo.unity.util.Log.Info("■Map.java setProcesstionData() ps_node == null", (System.Exception)null); }
			if (p1 == null) { kairo.unity.util.Log.Info("■Map.java setProcesstionData() p1 == null", (System.Exception)null); }
			if (p2 == null) { kairo.unity.util.Log.Info("■Map.java setProcesstionData() p2 == null", (System.Exception)null); }

			Vector3D offset = new Vector3D();

			// Each step excludes only the node just left, so the procession edges must form a path
			// without cycles for the walk to end.
			while (true) {
				Vector3D v_1 = new Vector3D();
				Vector3D v_2 = new Vector3D();
				Vector3D add = new Vector3D();
				Camera.ConvertAddressAndCellToGlobal( nowStoreIndex, p1.data[ MoveNode.INFO_X], p1.data[ MoveNode.INFO_Y], p1.data[ MoveNode.INFO_CELL], v_1);
				Camera.ConvertAddressAndCellToGlobal( nowStoreIndex, p2.data[ MoveNode.INFO_X], p2.data[ MoveNode.INFO_Y], p2.data[ MoveNode.INFO_CELL], v_2);
				
				offset.x_ = java.lang.JMath.Abs( v_2.x_ - v_1.x_);
				offset.z_ = java.lang.JMath.Abs( v_2.z_ - v_1.z_);

				// The step vector splits PROCESSION_DIS between x and z from the absolute offsets
				// through GameUtil.RateChA and RateChB, then takes each axis's sign toward v_2.
				add.x_ = game.GameUtil.RateChA( offset.x_, offset.z_, Map.PROCESSION_DIS);
				add.z_ = game.GameUtil.RateChB( offset.x_, offset.z_, Map.PROCESSION_DIS);

				if (v_2.x_ < v_1.x_) {
					add.x_ *= -1;
				}
				if (v_2.z_ < v_1.z_) {
					add.z_ *= -1;
				}

				position.AddElement( new Vector3D[]{ v_1, v_2, add});

				// capacity is the step count for this segment, stored with the start and end node
				// ids as {capacity, start id, end id}.
				int capacity = GetCapacity( v_1, v_2, add);
   			    values.AddElement( new int[]{ capacity, p1.data[MoveNode.INFO_ID], p2.data[MoveNode.INFO_ID] });

				MoveNode p3 = GetProcessionLine( p2, p1);
				if (p3 == null) { break;}

				p1 = p2;
				p2 = p3;
			}
		}

		/**
		 * 接続する移動ノードから行列のプロセッションが可能なノードを選び出し返す。
		 */
		private MoveNode GetProcessionLine(MoveNode start_node, MoveNode exclude_node) {
			// Returns the first neighbour, in edge order, reached by a LINE_PROCESSION_ONLY edge
			// whose id differs from exclude_node; null when there is none.
			for (int i = 0; i < start_node.edges_toParam.Size(); i++) {
				int[] param = (int[])start_node.edges_toParam.ElementAt( i);
				if (!kairo.unity.util.BitUtil.Check( param[ 0 ], MoveNode.LINE_PROCESSION_ONLY)) { continue;}

				MoveNode next_node = (MoveNode)start_node.edges_to.ElementAt( i);
				if ((exclude_node != null) && (next_node.data[ MoveNode.INFO_ID] == exclude_node.data[ MoveNode.INFO_ID])) { continue;}

				return next_node;
			}
			return null;
		}

		/**
		 * 引数のp1からｐ2までの総移動回数を計算させる。
		 */
		private int GetCapacity(Vector3D p1, Vector3D p2, Vector3D add) {
			// Each axis counts |delta / step| truncated, 1 when that step is 0, and the larger
			// count wins; delta (1600, 300) with step (800, 150) gives 2 and 2, so 2.
			int cnt_x = 1;
			int cnt_z = 1;

			if (add.x_ != 0) {
				cnt_x = (int)((p2.x_ - p1.x_) / add.x_);
			}
			if (add.z_ != 0) {
				cnt_z = (int)((p2.z_ - p1.z_) / add.z_);
			}

			if (cnt_x < 0) {
				cnt_x *= -1;
			}
			if (cnt_z < 0) {
				cnt_z *= -1;
			}

			if (cnt_x < cnt_z){
				return cnt_z;
			}

			return cnt_x;
		}

		private void ChExistProcessAndFreeTable() {
			// flg_throughEntrance ends true only when SetChSeatHuman recorded someone, it is
			// business hours and the shutter flag is off.
			flg_throughEntrance = true;

			SetChSeatHuman();

			if ((chSeatHuman[ 0] == -1) && (chSeatHuman[ 1] == -1) && (chSeatHuman[ 2] == -1)) {
				flg_throughEntrance = false;
			}

			if (!apdat_.frmGame_.ChBusinessHour()) {
				flg_throughEntrance = false;
			}

			if (kairo.unity.util.BitUtil.Check( flag_, FLG_SHUTTER)) {
				flg_throughEntrance = false;
			}
		}

		private bool flg_throughEntrance = false;//行列を横切ると行列がよじれるのを防止するフラグ。

		/* 指定の人が空いている座席に着席可能かどうか。 */
		public bool ChThroushEntrance(int human_id) {
			// True only when the flag is on and human_id equals one of the chSeatHuman entries.
			if (!flg_throughEntrance) {
				return false;
			}

			if ((human_id == chSeatHuman[ 0]) || (human_id == chSeatHuman[ 1]) || (human_id == chSeatHuman[ 2])) {
				return true;
			}

			return false;
		}

		/* 空いた机に座れる人を一時格納。 */
		public void SetChSeatHuman() {
			// All three slots reset to -1, and with an empty entrance queue they stay that way.
			for (int i = 0; i < chSeatHuman.Length; i++) {
				chSeatHuman[ i] = -1;
			}

			if (ps_entrance.Size() == 0) {
				return;
			}

			if (usableTable_v.Size() > 0) {
				usableTable_v.RemoveAllElements();
			}

			// A table is usable when it has furniture and state 0.
			for (int i = 0; i < setmath_node.Length; i++) {
				if (setmath_node[i].furniture_set == null) {
					continue;
				}

				if (setmath_node[i].state != 0) {
					continue;
				}

				usableTable_v.AddElement( setmath_node[i]);
			}

			int groupSize = 0;
			bool flag = false;
			// For each slot the queue is scanned from the front, skipping members who are not
			// leaders; the first leader or single human whose party size (1 plus sub members) fits
			// any usable table's capacity_ is recorded, so a leader with two subs needs capacity_
			// of at least 3.
			for (int j = 0; j < chSeatHuman.Length; j++) {
				flag = false;
				for (int k = 0; k < ps_entrance.Size(); k++) {
					Human n = (Human)ps_entrance.ElementAt( k);

					if (n.group != null) {
						if (n.id != n.group.leader.id) {
							continue;
						}
						groupSize = 1 + n.group.sub.Length;
					} else {
						groupSize = 1;
					}

					for (int m = 0; m < usableTable_v.Size(); m++) {
						SetMath sm = (SetMath)usableTable_v.ElementAt( m);

						if (groupSize <= sm.furniture_set.capacity_) {
							chSeatHuman[ j] = n.id;
							flag = true;
							break;
						}
					}
					if (flag) {
						break;
					}
				}
			}
		}

		/* 席に着いているお客がいるかどうか、調べます。 */
		public bool ChCustomerInStore() {
			// Only leaders and ungrouped humans are checked, unlike the FLG_CUSTOMER_INSTORE scan
			// in Update, which checks everyone.
			bool flag = false;
			java.util.Vector humans = apdat_.hm.GetHumans_s( nowStoreIndex);
			for (int i = 0; i < humans.Size(); i++) {
				Human human = (Human)humans.ElementAt( i);

				if ((human.group != null) && (human.group.leader.id != human.id)) {
					continue;
				}

				if (kairo.unity.util.BitUtil.Check( human.flag_, Human.FLG_INSTORE)) {
					flag = true;
					break;
				}
			}

			return flag;
		}

		/* 調理機器のアニメーションセット。 */
		private void SetKitAnimeData() {
			// Scans every chip not passing Check(2) and maps flag bits 128, 256, 512, 1024, 2048
			// and 4096 to animation ids 0 to 5; each matching id records the chip's global
			// position and its address y * width + x.
			int sy = mapchips_.Length;
			int sx = mapchips_[0].Length;
			kitanime_pos = new java.util.Vector[ KITANIME_MAX];
			kitanime_address = new java.util.Vector[ KITANIME_MAX];
			kitanime_task = new java.util.Vector();
			for (int i = 0; i < kitanime_pos.Length; i++) {
				kitanime_pos[ i] = new java.util.Vector();
				kitanime_address[ i] = new java.util.Vector();
			}

			data.ChipModel cm;
			for (int y = 0; y < sy; y++) {
				for (int x = 0; x < sx; x++) {
					cm = mapchips_[ y][ x].GetModel();
					if (cm == null) { continue; }
					if(cm.Check(2)) {continue;}

					int iflag = 0;
					if (cm.Check( 128)) {
						iflag = kairo.unity.util.BitUtil.On( iflag, 1);
					}
					if (cm.Check( 256)) {
						iflag = kairo.unity.util.BitUtil.On( iflag, 2);
					}
					if (cm.Check( 512)) {
						iflag = kairo.unity.util.BitUtil.On( iflag, 4);
					}
					if (cm.Check( 1024)) {
						iflag = kairo.unity.util.BitUtil.On( iflag, 8);
					}
					if (cm.Check( 2048)) {
						iflag = kairo.unity.util.BitUtil.On( iflag, 16);
					}
					if (cm.Check( 4096)) {
						iflag = kairo.unity.util.BitUtil.On( iflag, 32);
					}

					if (iflag != 0) {
						for (int iid = 0; iid < KITANIME_MAX; iid++) {
							if (!kairo.unity.util.BitUtil.Check( iflag, 1 << iid)) { continue;}

							Vector3D kMapPosGlobal = new Vector3D();
							Camera.ConvertAddressToScreen(nowStoreIndex, x, y, screen_pos);
							Camera.ConvertScreenToGlobal( screen_pos, kMapPosGlobal);
							kitanime_pos[ iid].AddElement( kMapPosGlobal);
							kitanime_address[ iid].AddElement( new java.lang.JInteger( (y * sx) + x));

							// Only KITANIME_FLYPAN and KITANIME_PAN chips start with a task, laid
							// out as {id, position index, address, time}: frying at time 0, pan at
							// KITANI_PANOUT_T so it starts on frame 0.
							if (iid == KITANIME_FLYPAN) {
								kitanime_task.AddElement( new int[]{ KITANIME_FLYPAN, kitanime_pos[ iid].IndexOf( kMapPosGlobal), (y * sx) + x, 0});
							} else if (iid == KITANIME_PAN) {
								kitanime_task.AddElement( new int[]{KITANIME_PAN, kitanime_pos[ iid].IndexOf( kMapPosGlobal),  (y * sx) + x, KITANI_PANOUT_T});
							}
						}
					}
				}
			}

			//アニメーション表示座標をバブルソートで並べる。
			for (int i = 0; i < kitanime_pos[ KITANIME_LAST].Size() - 1; i++) {
				// Orders KITANIME_LAST positions by descending global x, swapping the addresses
				// alongside so both vectors stay aligned.
				for (int j = kitanime_pos[ KITANIME_LAST].Size() - 1; j > i; j--) {
					Vector3D p1 = (Vector3D)kitanime_pos[ KITANIME_LAST].ElementAt( i);
					Vector3D p2 = (Vector3D)kitanime_pos[ KITANIME_LAST].ElementAt( j);

					if (p2.x_ > p1.x_) {
						object adr1 = kitanime_address[ KITANIME_LAST].ElementAt( i);
						object adr2 = kitanime_address[ KITANIME_LAST].ElementAt( j);
						kitanime_pos[ KITANIME_LAST].SetElementAt( p2, i);
						kitanime_pos[ KITANIME_LAST].SetElementAt( p1, j);
						kitanime_address[ KITANIME_LAST].SetElementAt( adr2, i);
						kitanime_address[ KITANIME_LAST].SetElementAt( adr1, j);
					}
				}
			}
		}

		/* キッチンのインデックスと、時間値でインデックスに従って使用するアニメーションを返す。 */
		public static int GetKitAnimeIndex(int kitAnime_index, int frame) {
			// The last timing is the loop length, and the result is the first index whose timing
			// exceeds frame modulo that length; for index 0 (timings 8 to 40), frame 50 gives 10,
			// below 12, so index 1.
			int maxFrame = kitAnime[ kitAnime_index][kitAnime[ kitAnime_index].Length - 1 ];
			int fr = frame % maxFrame;
			for (int i = 0; i < kitAnime[ kitAnime_index].Length; i++) {
				if (fr < kitAnime[ kitAnime_index][i]) {
					return i;
				}
			}
			return 0;
		}

		public java.util.Vector[] chasheRoute;

		/// <summary>
		/// Customers (job 0) choose a cache by one of six start properties, with both appear
		/// properties sharing one; other jobs use four clerk properties and PROPERTY_NORMAL has no
		/// clerk cache. The first stored route whose first and last ids match the two nodes is
		/// returned as the stored array, otherwise null.
		/// </summary>
		public int[] ChChasheRoute(MoveNode mn_start, MoveNode mn_end, int human_job) {
			//知っているルートのうちに、移動に適したルートがあるかどうか調べ、
			//あれば、それを返します。

			int prop = mn_start.data[MoveNode.INFO_PROPERTY];

			java.util.Vector route = null;
			if(human_job == 0) {
				if(prop == MoveNode.PROPERTY_LINENODE_APPEAR) {
					route = chasheRoute[CR_CUST_APPEAR];
				}else if(prop == MoveNode.PROPERTY_LINENODE_APPEAR2) {
					route = chasheRoute[CR_CUST_APPEAR];
				}else if(prop == MoveNode.PROPERTY_ENTRANCE_CUSTOMER) {
					route = chasheRoute[CR_CUST_ENTRANC];
				}else if(prop == MoveNode.PROPERTY_REGI_CUSTOMER) {
					route = chasheRoute[CR_CUST_REGI];
				}else if(prop == MoveNode.PROPERTY_DISH_GET) {
					route = chasheRoute[CR_CUST_DISH];
				}else if(prop == MoveNode.PROPERTY_NORMAL) {
					route = chasheRoute[CR_CUST_NORMAL];
				}
			} else if(prop != MoveNode.PROPERTY_NORMAL) {
				if(prop == MoveNode.PROPERTY_REGI_CLERK) {
					route = chasheRoute[CR_CLERK_REGI];
				}else if(prop == MoveNode.PROPERTY_KITCHEN) {
					route = chasheRoute[CR_CLERK_KITCHEN];
				}else if(prop == MoveNode.PROPERTY_RETURN_CLERK) {
					route = chasheRoute[CR_CLERK_RETURN];
				}else if(prop == MoveNode.PROPERTY_CLERK_OPENAUTODOOR) {
					route = chasheRoute[CR_CLERK_AUTODOOR];
				}
			}

			if (route == null) { return null; }

			for (int i = 0; i < route.Size(); i++) {
				int[] chasheAdr = (int[])route.ElementAt( i);

				if ((chasheAdr[0] == mn_start.data[MoveNode.INFO_ID]) && (chasheAdr[(chasheAdr.Length - 1 )] == mn_end.data[MoveNode.INFO_ID])) {
					return chasheAdr;
				}
			}
			return null;
		}

		/* 引数で与えたルートを保存する。 */
		public void SetChasheRoute(int mnStart_property, java.util.Vector route_data, int human_job) {
			// Cache selection mirrors ChChasheRoute, so both must change together.
			java.util.Vector route = null;

			if(human_job == 0){
				if(mnStart_property == MoveNode.PROPERTY_LINENODE_APPEAR) {
					route = chasheRoute[CR_CUST_APPEAR];
				}else if(mnStart_property == MoveNode.PROPERTY_LINENODE_APPEAR2) {
					route = chasheRoute[CR_CUST_APPEAR];
				}else if(mnStart_property == MoveNode.PROPERTY_ENTRANCE_CUSTOMER) {
					route = chasheRoute[CR_CUST_ENTRANC];
				}else if(mnStart_property == MoveNode.PROPERTY_REGI_CUSTOMER) {
					route = chasheRoute[CR_CUST_REGI];
				}else if(mnStart_property == MoveNode.PROPERTY_DISH_GET) {
					route = chasheRoute[CR_CUST_DISH];
				}else if(mnStart_property == MoveNode.PROPERTY_NORMAL) {
					route = chasheRoute[CR_CUST_NORMAL];
				}
			}else if(mnStart_property != MoveNode.PROPERTY_NORMAL) {
				if(mnStart_property == MoveNode.PROPERTY_REGI_CLERK) {
					route = chasheRoute[CR_CLERK_REGI];
				}else if(mnStart_property == MoveNode.PROPERTY_KITCHEN) {
					route = chasheRoute[CR_CLERK_KITCHEN];
				}else if(mnStart_property == MoveNode.PROPERTY_RETURN_CLERK) {
					route = chasheRoute[CR_CLERK_RETURN];
				}else if(mnStart_property == MoveNode.PROPERTY_CLERK_OPENAUTODOOR) {
					route = chasheRoute[CR_CLERK_AUTODOOR];
				}
			}

			if (route == null) { return; }

			// When a cache holds more than 200 routes the oldest is removed before the new one is
			// considered, which keeps it at 201 at most.
			if(route.Size() > 200) {
				route.RemoveElementAt(0);
			}

			// A route of a single node is ignored, as is one whose start and end ids are already
			// cached; otherwise the JInteger ids are copied into an int array.
			if (route_data.Size() - 1 > 0) {//配列要素が１のものは登録しない。
				int start_id = ((java.lang.JInteger)route_data.ElementAt(0)).IntValue();
				int end_id = ((java.lang.JInteger)route_data.ElementAt(route_data.Size() - 1)).IntValue();

				//もしまだそのルートが存在しないなら記録
				int i;
				int[] chasheAdr;
				for (i = 0; i < route.Size(); i++) {
					chasheAdr = (int[])route.ElementAt(i);
					if (chasheAdr[0] == start_id && chasheAdr[chasheAdr.Length - 1] == end_id) {
						return;
					}
				}
			
				int[] route_a = new int[route_data.Size()];
				for (int j = 0; j < route_data.Size(); j++) {
					route_a[j] = ((java.lang.JInteger)route_data.ElementAt(j)).IntValue();
				}
				route.AddElement(route_a);
			}
		}

		/* 店の大きさの室内敷地を描画する範囲。右端+2、上端-11、左端-4。 */
		public void SetDispRectAddress() {
			// Sizes the static DISP_RECT from the map of the store currently shown, not
			// necessarily this instance: columns -4 to width + 2 and rows -11 to height, all
			// inclusive, so width 20 and height 15 give columns -4 to 22 and rows -11 to 15.
			Map map = apdat_.GetMaps()[apdat_.GetNowStoreIndex()];
			DISP_RECT[0 ] = 0;//向かって左。
			DISP_RECT[1 ] = 0;
			DISP_RECT[2 ] = map.MAP_WIDTH;
			DISP_RECT[3 ] = map.MAP_HEIGHT;

			DISP_RECT[0] += -4;

			DISP_RECT[1] += -11;
			DISP_RECT[2] += 2;

			DISP_RECT[3] += 0;
		}

		/// <summary>
		/// Filled at the end of LoadMap, indexed [row][column][x or y].
		/// </summary>
		private int[][][] mapchip_spos;
		private int[][][] mapchip_imgH;
	}
} 
