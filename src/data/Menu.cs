/*
 * Holds one dish's master data and save state, along with the static rules that turn eight sensory
 * values into taste, charm, price, cost, stock and rank. Load parses a master row; Init copies the
 * master arrays into working ones. SetInitParam then SetMenuParam derive the price, cost and stock
 * ranges and the displayed parameters, and that order matters because SetInitParam consumes the
 * raw master prices. The cooking and Mstren steps copy a source menu into a destination, apply
 * food effects and recompute, while the slot helpers move dishes between owned copies and store
 * menu slots, with MENU_MAX marking an empty slot. Several results live in static fields that each
 * call overwrites: eva_dish, dishEva_parsent, MENUPROVIDE_UPPARAM, menuSet_index and the matrix
 * buffers.
 */
using main;

namespace data
{
	/// <summary>
	/// メニューデータ
	/// </summary>
	public class Menu : BaseData
	{
		/// <summary>アプリケーションデータ</summary>
		public AppData apdat_					= null;
		/// <summary>プレイヤーデータ</summary>
		public PlayerData p_data				= null;

		/// <summary>メニュー名前</summary>
		public string name_						= "";
		/// <summary>アイコン</summary>
		public int icon_						= 0;
		/// <summary>初期時カテゴリID</summary>
		public int category_						= 0;
		/// <summary>メニュー変数</summary>
		public int[] init_menu_param_			= new int[MENUPARAM_MAX];
		/// <summary>メニュー官能評価基礎値</summary>
		public int[] init_v_param_				= null;
		/// <summary>メニュー説明</summary>
		public string en_explain_				= null;

		//以下セーブ対象

		/// <summary>メニュー変数</summary>
		public int[] menu_param_				= new int[MENUPARAM_MAX];
		/// <summary>メニュー官能評価基礎値</summary>
		public int[] v_param_;
		/// <summary>メニュー価格最低値</summary>
		public int menuPrice_min_				= 0;
		/// <summary>メニュー価格最大値</summary>
		public int menuPrice_max_				= 0;
		/// <summary>メニュー調理コスト最低値</summary>
		public int menuCost_min_				= 0;
		/// <summary>メニュー調理コスト最大値</summary>
		public int menuCost_max_				= 0;
		/// <summary>メニューストック個数最低値</summary>
		public int menuStock_min_				= 0;
		/// <summary>メニューストック個数最大値</summary>
		public int menuStock_max_				= 0;
		/// <summary>料理の所持数</summary>
		public int haveNum_						= 0;
		/// <summary>ランク</summary>
		public int rank_						= 0;
		/// <summary>売り上げ数</summary>
		public int sell_num_					= 0;
		/// <summary>ストック個数</summary>
		public int stock_menuStockMax			= 0;
		/// <summary>総ストック個数</summary>
		public int stock_all					= 0;
		/// <summary>味</summary>
		public int menu_taste_					= 0;
		/// <summary>魅力</summary>
		public int menu_charm_					= 0;
		/// <summary>状態</summary>
		public int state_						= 0;
		/// <summary>新発見</summary>
		public bool new_						= false;
		/// <summary>開発数</summary>
		public int devel_num_					= 0;

		/// <summary>メニュー変数の最大値</summary>
		public static int MENUPARAM_VALUEMAX = 999;

		/// <summary>メニュー変数（味）</summary>
		public static int MENUPARAM_TASTE		= 0;
		/// <summary>メニュー変数（味・最大値）</summary>
		public static int MENUPARAM_TASTEMAX	= 1;
		/// <summary>メニュー変数（魅力）</summary>
		public static int MENUPARAM_CHARM		= 2;
		/// <summary>メニュー変数（魅力・最大値）</summary>
		public static int MENUPARAM_CHARMMAX	= 3;
		/// <summary>メニュー変数（価格）</summary>
		public static int MENUPARAM_PRICE		= 4;
		/// <summary>メニュー変数（価格・最大値）</summary>
		public static int MENUPARAM_PRICEMAX	= 5;
		/// <summary>メニュー変数（調理コスト）</summary>
		public static int MENUPARAM_COST		= 6;
		/// <summary>メニュー変数（調理コスト・最大値）</summary>
		public static int MENUPARAM_COSTMAX		= 7;
		/// <summary>メニュー変数（ストック）</summary>
		public static int MENUPARAM_STOCK		= 8;
		/// <summary>メニュー変数（ストック・最大値）</summary>
		public static int MENUPARAM_STOCKMAX	= 9;

		/// <summary>合計</summary>
		public static int MENUPARAM_MAX			= MENUPARAM_STOCKMAX + 1;

		/// <summary>健康</summary>
		public const int V_HEALTH				= 0;
		/// <summary>脳刺激</summary>
		public const int V_BRAIN				= 1;
		/// <summary>食感</summary>
		public const int V_TEXTURE				= 2;
		/// <summary>香り</summary>
		public const int V_SMELL				= 3;
		/// <summary>見た目</summary>
		public const int V_EXTERNALS			= 4;
		/// <summary>容量</summary>
		public const int V_VOLUME				= 5;
		/// <summary>希少性</summary>
		public const int V_RARE					= 6;
		/// <summary>魅力</summary>
		public const int V_CHARISMA				= 7;
		/// <summary>変数の数</summary>
		public const int V_MAX					= 8;

		/// <summary>変数の基準倍率</summary>
		public const int VBASE_MAX				= 1000;
		/// <summary>
		/// Upper bound of each sensory value in v_param_ and of a food's v_element_; also the 0–100
		/// input band for the price, cost, stock and rank conversions and the divisor in the
		/// percentage compatibility scaling.
		/// </summary>
		public const int VELEMENT_MAX			= 100;

		/// <summary>状態・未発見</summary>
		public const int STATE_UNFINDED			= 0;
		/// <summary>状態・発見済み</summary>
		public const int STATE_FINDED			= 1;

		/// <summary>料理カテゴリー</summary>
// modify start DPR-140
		public static readonly string[] CATEGORY_M_NAME = { "全ﾒﾆｭｰ一覧", "軽食",  "中華", "和食", "洋食", "デザート"};
		/// <summary>
		/// Display labels indexed by the CATEGORY_M_* and CATEGORY_F_* constants below; index 0 in
		/// each array is the list-everything entry.
		/// </summary>
		public static readonly string[] CATEGORY_F_NAME = { "全食材一覧", "薬味・調味料", "野菜", "穀類・既製品", "肉・乳製品","ﾌﾙｰﾂ","魚介","高級品"};
// modify end DPR-140
		/// <summary>カテゴリー・新規</summary>
		public const int CATEGORY_M_NEW			= 0;
		/// <summary>カテゴリー・軽食</summary>
		public const int CATEGORY_M_SNACK		= 1;
		/// <summary>カテゴリー・中華</summary>
		public const int CATEGORY_M_CHINA		= 2;
		/// <summary>カテゴリー・和食</summary>
		public const int CATEGORY_M_JAPAN		= 3;
		/// <summary>カテゴリー・洋食</summary>
		public const int CATEGORY_M_EURO		= 4;
		/// <summary>カテゴリー・デザート</summary>
		public const int CATEGORY_M_DESSERT		= 5;

		/// <summary>メニューカテゴリーMAX</summary>
		public const int CATEGORY_M_MAX			= 6;

		/// <summary>カテゴリーは食材と共有なので新規は同一の値でおく</summary>
		public const int CATEGORY_F_NEW			= 0;
		/// <summary>カテゴリー・薬味・調味料</summary>
		public const int CATEGORY_F_SPICE		= 1;
		/// <summary>カテゴリー・野菜</summary>
		public const int CATEGORY_F_VEGETABLE	= 2;
		/// <summary>カテゴリー・穀類・既製品</summary>
		public const int CATEGORY_F_READY_MADE	= 3;
		/// <summary>カテゴリー・肉・乳製品</summary>
		public const int CATEGORY_F_MEAT		= 4;
		/// <summary>カテゴリー・フルーツ</summary>
		public const int CATEGORY_F_FRUIT		= 5;
		/// <summary>カテゴリー・魚介</summary>
		public const int CATEGORY_F_FISH 		= 6;
		/// <summary>カテゴリー・高級品</summary>
		public const int CATEGORY_F_HIGHLV 		= 7;

		/// <summary>食材カテゴリーMAX</summary>
		public const int CATEGORY_F_MAX			= 8;

		/// <summary>初期化フラグ</summary>
		public const int FLAG_INIT				= 1 << 0;

		/// <summary>ブック表示フラグ オフ</summary>
		public const int FLAT_INIT_MENU_OFF		= 1 << 0;
		/// <summary>メニューMAX</summary>
		public const int MENU_MAX				= 99;
		/// <summary>メニューレート変換値</summary>
		public static int MENUGRADE_VALUE		= 120;
		/// <summary>グレードMAX</summary>
		public static int MENUGRADE_MAX			= 8;
		/// <summary>グレードの文字</summary>
		public static string[] MENUGRADE_STR	= {"F", "E", "D", "C", "B", "A", "S", "SS", "SSS"};

		/// <summary>メニュー価格最低値</summary>
		public static int MENU_PRICE_MIN		= 200;
		/// <summary>メニュー調理コスト最低値</summary>
		public static int MENU_COST_MIN			= 1000;
		/// <summary>メニュー調理コスト最大値</summary>
		public static int MENU_COST_MAX			= 100000;
		/// <summary>メニューストック個数最低値</summary>
		public static int MENU_STOCK_MIN		= 5;
		/// <summary>メニューストック個数最大値</summary>
		public static int MENU_STOCK_MAX		= 100;

		/// <summary>相性分析</summary>
		public static readonly string[] MATCH_STR		= { "悪い", "微妙", "普通", "良い", "最高"};

		/// <summary>提供時加算種別・経験値</summary>
		public const int MENUPROVIDEP_EXP		= 0;
		/// <summary>提供時加算種別・魅力</summary>
		public const int MENUPROVIDEP_CHARM		= 1;
		/// <summary>提供時加算種別・速度</summary>
		public const int MENUPROVIDEP_SPEED		= 2;
		/// <summary>提供時加算種別・調理</summary>
		public const int MENUPROVIDEP_COOK		= 3;

		/// <summary>提供時ボーナスポイント</summary>
		public static int[] MENUPROVIDE_UPPARAM			= new int[3];

		/// <summary>メニュー提供時感想</summary>
		public static readonly string[] MENUPROVIDE_MEM		= { "もぐもぐ", "いまいち!", "うまい!", "最高!"};


		/// <summary>コンストラクター</summary>
		public Menu()
		{
			apdat_ = AppData.GetInstance();
			p_data = PlayerData.GetInstance();
			// v_param_ starts with V_MAX slots so Deserialize and CopyData can write into it
			// before Init replaces it with a copy of init_v_param_.
			v_param_ = new int[V_MAX];
		}

		/// <summary>コンストラクター</summary>
		public Menu(int no, string src)
		{
			apdat_ = AppData.GetInstance();
			p_data = PlayerData.GetInstance();
			v_param_ = new int[V_MAX];
			// The master row is parsed right away, so a menu built this way has its ranges and
			// derived parameters set without a separate Init call.
			Load(no, src);
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		public void Load(int no, string src)
		{
			// データ読み込み
			int ii = 0;
			// Columns are tab-separated in a fixed order: id, name, icon, category, comma list of
			// menu parameters, comma list of sensory base values, description, flag. ii advances
			// one column per read, so inserting a column shifts every later field.
			string[] src_row = kairo.unity.util.StringUtil.Split(src, "\t");

			id_ = java.lang.JInteger.ParseInt(src_row[ii++]);
			name_ = src_row[ii++];
			icon_ = java.lang.JInteger.ParseInt(src_row[ii++]);
			category_ = java.lang.JInteger.ParseInt(src_row[ii++]);
			// Init copies this array into menu_param_, and later code indexes up to
			// MENUPARAM_STOCKMAX (9), so the list needs at least ten entries.
			init_menu_param_ = kairo.unity.util.StringUtil.SplitIntegers(src_row[ii++], ",");
			// Init copies these into v_param_, and the formulas read all eight V_* slots, so the
			// list needs at least V_MAX entries.
			init_v_param_ = kairo.unity.util.StringUtil.SplitIntegers(src_row[ii++], ",");
			en_explain_ = src_row[ii++];
			flag_ = java.lang.JInteger.ParseInt(src_row[ii++]);
			
			// Taste and charm are stored scaled by VBASE_MAX (1000), so a parameter of 250 becomes
			// 250000; GetMenuPGrade, the rank step and the Mstren step divide by VBASE_MAX again.
			menu_taste_ = menu_param_[MENUPARAM_TASTE] * VBASE_MAX;
			menu_charm_ = menu_param_[MENUPARAM_CHARM] * VBASE_MAX;

			//初期化処理
			SetInitParam();
			// SetInitParam must run first: it reads the raw master price, cost and stock entries
			// and overwrites them with 0–100 averages, which SetMenuParam then recomputes.
			SetMenuParam();
		}


		/// <summary>
		/// セーブデータ書き込み処理
		/// </summary>
		public void Serialize(java.io.OutputStream os)
		{
			// Field order and widths must match Deserialize exactly; the stream has no tags, so a
			// change on one side must be mirrored on the other.
			kairo.unity.util.StreamUtil.WriteInt(os, haveNum_);					//メニューの所持数
			// rank_, state_, devel_num_ and each sensory value are cast to 16-bit short, so values
			// outside -32768..32767 wrap when saved.
			kairo.unity.util.StreamUtil.WriteShort(os, (short)rank_);					//ランク
			kairo.unity.util.StreamUtil.WriteInt(os, sell_num_);					//売り上げ数
			kairo.unity.util.StreamUtil.WriteInt(os, stock_menuStockMax);			//ストック個数（店舗建築時のストック数）
			kairo.unity.util.StreamUtil.WriteInt(os, stock_all);					//総ストック個数
			kairo.unity.util.StreamUtil.WriteInt(os, menu_taste_);					//味
			kairo.unity.util.StreamUtil.WriteInt(os, menu_charm_);					//魅力
			kairo.unity.util.StreamUtil.WriteShort(os, (short)state_);					//状態
			kairo.unity.util.StreamUtil.WriteBoolean(os, new_);					//新発見
			kairo.unity.util.StreamUtil.WriteShort(os, (short)devel_num_);				//開発数

			// Writes as many shorts as v_param_ currently holds, so the array length must match
			// the length used when reading back.
			for( int ii = 0; ii < v_param_.Length; ii++ ) {
				kairo.unity.util.StreamUtil.WriteShort(os, (short)v_param_[ii]);		//官能評価指標
			}
		}

		/// <summary>
		/// セーブデータ読み込み処理
		/// </summary>
		public void Deserialize(java.io.InputStream stream)
		{
			// Same order and widths as Serialize. menu_param_ and the price, cost and stock ranges
			// are not in the stream, so they keep whatever values the menu held before loading.
			haveNum_			= kairo.unity.util.StreamUtil.ReadInt(stream);		//メニュー所持数
			rank_				= kairo.unity.util.StreamUtil.ReadShort(stream);			//ランク
			sell_num_			= kairo.unity.util.StreamUtil.ReadInt(stream);		//売り上げ数
			stock_menuStockMax	= kairo.unity.util.StreamUtil.ReadInt(stream);		//ストック個数
			stock_all			= kairo.unity.util.StreamUtil.ReadInt(stream);		//総ストック個数
			menu_taste_			= kairo.unity.util.StreamUtil.ReadInt(stream);		//味
			menu_charm_			= kairo.unity.util.StreamUtil.ReadInt(stream);		//魅力
			state_				= kairo.unity.util.StreamUtil.ReadShort(stream);			//状態
			new_				= kairo.unity.util.StreamUtil.ReadBoolean(stream);	//新発見
			devel_num_			= kairo.unity.util.StreamUtil.ReadShort(stream);			//開発数
			// Fills the existing v_param_ in place, so its length at load time decides how many
			// shorts are consumed.
			for( int ii = 0; ii < v_param_.Length; ii++ ) {
				v_param_[ii]		= kairo.unity.util.StreamUtil.ReadShort(stream);		//官能評価指標
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void NewGame()
		{
			Init();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Init()
		{
			// New arrays are allocated rather than overwritten, so arrays anyone obtained earlier
			// by reference keep their old contents; the copies take the master arrays' lengths.
			menu_param_ = new int[init_menu_param_.Length];
			for( int ii = 0; ii < init_menu_param_.Length; ii++ ) {
				menu_param_[ii] = init_menu_param_[ii];						// メニュー変数をコピー
			}

			v_param_ = new int[init_v_param_.Length];
			for( int ii = 0; ii < init_v_param_.Length; ii++ ) {
				v_param_[ii] = init_v_param_[ii];							// 官能評価指標変数をコピー
			}
// appended start DSE-286
			menuPrice_min_ = 0;												//価格最低値を0でセット
			menuPrice_max_ = 0;												//価格最大値を0でセット 
			menuCost_min_ = 0;												//コスト最低値を0でセット 
			menuCost_max_ = 0;												//コスト最大値を0でセット 
			menuStock_min_ = 0;												//ストック最低値を0でセット 
			menuStock_max_ = 0;												//ストック最大値を0でセット
// appended end DSE-286
			haveNum_ = 0;													//メニュー所持数
			rank_ = 0;														//ランク
			sell_num_ = 0;													//売り上げ数
			stock_menuStockMax = 0;											//ストック個数（店舗建築時のストック数）
			stock_all = 0;													//総ストック個数
			menu_taste_ = 0;												//味
			menu_charm_ = 0;												//魅力
			state_ = 0;														//状態
			new_ = false;													//新発見
			devel_num_ = 0;													//開発数
			// These three are static and shared by every Menu, so resetting any single menu clears
			// the shared menu-set selection for all of them.
			menuSet_index = 0;
			menuSet_storeIndex = 0;
			menuStren_foodId = 0;

			// Same VBASE_MAX scaling as in Load, taken from the freshly copied master taste and
			// charm.
			menu_taste_ = menu_param_[MENUPARAM_TASTE] * VBASE_MAX;
			menu_charm_ = menu_param_[MENUPARAM_CHARM] * VBASE_MAX;

			//初期化の計算処理
			SetInitParam();
			// As in Load, SetInitParam must precede SetMenuParam because it consumes the raw
			// master price, cost and stock values.
			SetMenuParam();
		}

		/// <summary>
		/// 料理発見
		/// </summary>
		public void ChangeState(int state)
		{
			// new_ is raised only on the move from undiscovered to discovered; re-setting a found
			// state or moving back to undiscovered never raises it.
			if( state_ == STATE_UNFINDED && state == STATE_FINDED ) {
				//初めて発見時にnewを立てる
				new_ = true;
			}
			// The new state is stored even when it goes backwards, and new_ is left untouched in
			// that case.
			state_ = state;
		}
		

		//メニューゲット
		public static void FindMenu(Menu find_menu)
		{
			// Only an undiscovered menu changes state, so later finds leave new_ as it was.
			if( find_menu.state_ == STATE_UNFINDED ) {
				find_menu.ChangeState(STATE_FINDED);
			}

			// The owned count is capped at MENU_MAX (99). A find at 99 keeps the count at 99 but
			// still adds stock below.
			find_menu.haveNum_ = AppData.ClampMax(find_menu.haveNum_ + 1, MENU_MAX);
			// Each find adds one batch sized by the current stock_menuStockMax; for example, a
			// batch of 20 found three times gives 60.
			find_menu.stock_all += find_menu.stock_menuStockMax;

			AppData apdat = AppData.GetInstance();
			// Discovers every recipe whose new_menu_ is this menu's id and that is still
			// undiscovered.
			for( int ii = 0; ii < apdat.recipe_.Length; ii++ ) {
				Recipe recipe = apdat.recipe_[ii];
				//レシピの状態が未発見で、新発見がこのメニューなら
				if( recipe.new_menu_ == find_menu.id_ && recipe.state_ == STATE_UNFINDED ) {
					recipe.ChangeState(STATE_FINDED);
				}
			}
		}

		/// <summary>
		/// メニューセット
		/// </summary>
		public static void SetMenuSet(Store store, int menuSet_index, Menu set_menu)
		{
			// A null store, or an index at or past the end of menu_set, leaves everything
			// unchanged.
			if( store == null ) {
				return;
			}
			if( store.menu_set.Length <= menuSet_index ) {
				return;
			}

			// Whatever dish already sits in the slot is returned first, so its slot stock and one
			// owned copy go back to that menu before the new dish is placed.
			RemoveMenuSet(store, menuSet_index);

			// The slot gets a full batch of stock_menuStockMax unless the menu's total stock is
			// smaller; for example, a batch of 20 with stock_all 12 places 12.
			int setNum = set_menu.stock_menuStockMax;
			if( set_menu.stock_all - setNum < 0 ) {
				setNum = set_menu.stock_all;
			}

			// menu_set holds menu ids and menu_stock holds the matching slot stock, index for
			// index.
			store.menu_set[menuSet_index] = set_menu.id_;
			store.menu_stock[menuSet_index] = setNum;
			// Placing a dish uses one owned copy, floored at 0.
			set_menu.haveNum_ = AppData.ClampMin(set_menu.haveNum_ - 1, 0);
		}

		/// <summary>
		/// メニューセット解除
		/// </summary>
		public static void RemoveMenuSet(Store store, int menuSet_index)
		{
			if( store == null ) {
				return;
			}
			if( store.menu_set.Length <= menuSet_index ) {
				return;
			}
			Menu removeMenu = null;
			// MENU_MAX (99) marks an empty slot, so that value is never used as an index into
			// AppData.menu_.
			if( store.menu_set[menuSet_index] != MENU_MAX ) {
				removeMenu = AppData.GetInstance().menu_[store.menu_set[menuSet_index]];
			}
			
			if( removeMenu != null ) {
				// Slot stock returns to the menu's total and the owned copy is given back, capped
				// at MENU_MAX, before the slot is marked empty.
				removeMenu.stock_all += store.menu_stock[menuSet_index];
				removeMenu.haveNum_ = AppData.ClampMax(removeMenu.haveNum_ + 1, MENU_MAX);

				store.menu_set[menuSet_index] = MENU_MAX;
			}
		}




		
		/// <summary>
		/// データのコピー
		/// </summary>
		public static void CopyData(Menu src_menu, Menu dst_menu)
		{
			// 官能評価値のコピー
			for( int ii = 0; ii < V_MAX; ii++ ) {
				// Both menus need at least V_MAX sensory slots and MENUPARAM_MAX parameter slots.
				dst_menu.v_param_[ii] = src_menu.v_param_[ii];
			}

			// メニュー変数のコピー
			for( int ii = 0; ii < MENUPARAM_MAX; ii++ ) {
				dst_menu.menu_param_[ii] = src_menu.menu_param_[ii];
			}
			
			// Only the sensory values, menu parameters, scaled taste and charm, and the three
			// ranges are copied. Counts, stock, state and rank stay as dst_menu had them until
			// SetMenuParam recomputes stock_menuStockMax and rank_.
			dst_menu.menu_taste_ = src_menu.menu_taste_;
			dst_menu.menu_charm_ = src_menu.menu_charm_;
			
			dst_menu.menuPrice_min_ = src_menu.menuPrice_min_;
			dst_menu.menuPrice_max_ = src_menu.menuPrice_max_;
			dst_menu.menuCost_min_ = src_menu.menuCost_min_;
			dst_menu.menuCost_max_ = src_menu.menuCost_max_;
			dst_menu.menuStock_min_ = src_menu.menuStock_min_;
			dst_menu.menuStock_max_ = src_menu.menuStock_max_;
		}

		/// <summary>
		/// 調理開始のメニュー決定時パラメーターセット
		/// </summary>
		public static void CookStart_setValue(Menu src_menu, Menu dst_menu, Food food1, Food food2)
		{
			// dst_menu starts as a copy of src_menu, so food effects land only on the copy and
			// src_menu is not modified.
			CopyData(src_menu, dst_menu);
			
			for( int ii = 0; ii < V_MAX; ii++ ) {
				//食材１
				if( food1 != null ) {
					// Each food adds its element for the same V_* slot; a null food is skipped.
					int val = food1.v_element_[ii];
					//相性反映
					int itemIdx = COMPATIBILITY_MENUFOOD[dst_menu.id_][food1.id_];
					if( itemIdx == 0 ) {
						val = val * 80 / VELEMENT_MAX;
					} else if( itemIdx == 1 ) {
						val = val * 90 / VELEMENT_MAX;
					} else if( itemIdx == 3 ) {
						val = val * 110 / VELEMENT_MAX;
					} else if( itemIdx == 4 ) {
						val = val * 120 / VELEMENT_MAX;
					}

					// Each addition is clamped to 0..VELEMENT_MAX, so 90 + 40 becomes 100; food1
					// is clamped in before food2 is added.
					dst_menu.v_param_[ii] = AppData.Clamp(dst_menu.v_param_[ii] + val, 0, VELEMENT_MAX);
				}

				//食材２
				if( food2 != null ) {
					// Same scaling and clamp as food1, applied on top of food1's result.
					int val = food2.v_element_[ii];
					//相性反映
					int itemIdx = COMPATIBILITY_MENUFOOD[dst_menu.id_][food2.id_];
					if( itemIdx == 0 ) {
						val = val * 80 / VELEMENT_MAX;
					} else if( itemIdx == 1 ) {
						val = val * 90 / VELEMENT_MAX;
					} else if( itemIdx == 3 ) {
						val = val * 110 / VELEMENT_MAX;
					} else if( itemIdx == 4 ) {
						val = val * 120 / VELEMENT_MAX;
					}

					dst_menu.v_param_[ii] = AppData.Clamp(dst_menu.v_param_[ii] + val, 0, VELEMENT_MAX);
				}
			}

			//メニュー変数算出
			dst_menu.SetMenuParam();
		}

		/// <summary>
		/// 調理終了時パラメーターセット
		/// </summary>
		public static void CookEnd_setValue(Menu src_menu, Menu dst_menu, bool flg_expect)
		{
			// Same copy-then-recompute as the start step but without food effects, so
			// stock_menuStockMax and rank_ follow the copied sensory values.
			CopyData(src_menu, dst_menu);

			//メニュー変数算出
			dst_menu.SetMenuParam();

			//開発予定でないなら
			if( !flg_expect ) {
				// When flg_expect is false the result is live. Every store slot holding this menu
				// id has its stock lowered to the new stock_menuStockMax if it is above it; slot
				// stock is never raised here.
				PlayerData p_data = PlayerData.GetInstance();
				for( int storeIdx = 0; storeIdx < p_data.now_store.Length; storeIdx++ ) {
					if( p_data.now_store[storeIdx] == null ) {
						continue;
					}
					for( int ii = 0; ii < p_data.now_store[storeIdx].menu_set.Length; ii++ ) {
						if( p_data.now_store[storeIdx].menu_set[ii] == Menu.MENU_MAX ) {
							continue;
						}
						if( dst_menu.id_ != p_data.now_store[storeIdx].menu_set[ii] ) {
							continue;
						}
						//ストック数が開発によりストック数最大値を超えたら現ストック数も下げる。
						if( p_data.now_store[storeIdx].menu_stock[ii] > dst_menu.stock_menuStockMax ) {
							p_data.now_store[storeIdx].menu_stock[ii] = dst_menu.stock_menuStockMax;
						}
					}
				}
			}
		}



		/// <summary>
		/// 賄い開始のメニュー決定時パラメーターセット
		/// </summary>
		public static void MstrenStart_setValue(Menu src_menu, Menu dst_menu, Food food)
		{
			// Parameters are recomputed from the copied sensory values before the food's influence
			// is applied.
			CopyData(src_menu, dst_menu);

			//メニュー変数算出
			dst_menu.SetMenuParam();

			//相性値算出
			int itemIdx = COMPATIBILITY_MENUFOOD[src_menu.id_][food.id_];

			//料理への賄い断腸による影響度は-2～2とする。
			int conf = itemIdx - 2;

			//味影響度
			int taste = (food.taste_ - dst_menu.menu_taste_ / VBASE_MAX) / 10;
			// Influence is the gap between the food's taste and the menu's unscaled taste, in
			// tens, clamped to 0..10, then shifted by conf (level minus 2) and clamped to -1..10.
			// It is later added as taste*VBASE_MAX, capped at TASTEMAX*VBASE_MAX. For example,
			// food taste 300 against menu taste 200 gives 10, and level 4 adds 2, which clamps
			// back to 10.
			taste = AppData.Clamp(taste, 0, 10);
			taste = AppData.Clamp(taste + conf, -1, 10);

			//魅力影響度
			int charm = (food.charm_ - dst_menu.menu_charm_ / VBASE_MAX) / 10;
			// Charm influence follows the same steps using the food's and the menu's charm.
			charm = AppData.Clamp(charm, 0, 10);
			charm = AppData.Clamp(charm + conf, -1, 10);

			// 特殊効果を乗せる
			if( itemIdx == 3 || itemIdx == 4 ) {
				// Level 3 grants one random point and level 4 grants two. A roll below 50 raises
				// volume (slot 5), 50–99 raises appearance (slot 4), and anything higher raises
				// charisma (slot 7), each clamped to VELEMENT_MAX.
				for( int ii = 0; ii < itemIdx - 2; ii++ ) {
					int randParam = game.GameUtil.Random(105);
					if( randParam < 50 ) {
						//容量
						dst_menu.v_param_[5] = AppData.Clamp(dst_menu.v_param_[5] + 1, 0, VELEMENT_MAX);
					} else if( randParam < 100 ) {
						//見た目
						dst_menu.v_param_[4] = AppData.Clamp(dst_menu.v_param_[4] + 1, 0, VELEMENT_MAX);
					} else {
						//魅力
						dst_menu.v_param_[7] = AppData.Clamp(dst_menu.v_param_[7] + 1, 0, VELEMENT_MAX);
					}
				}

				//再度メニュー変数を算出する
				dst_menu.SetMenuParam();
			}

			// 味影響度を加算
			dst_menu.menu_taste_ = AppData.ClampMax(dst_menu.menu_taste_ + taste * VBASE_MAX, dst_menu.menu_param_[MENUPARAM_TASTEMAX] * VBASE_MAX);
			//魅力影響度を加算
			dst_menu.menu_charm_ = AppData.ClampMax(dst_menu.menu_charm_ + charm * VBASE_MAX, dst_menu.menu_param_[MENUPARAM_CHARMMAX] * VBASE_MAX);
		}

		/// <summary>
		/// 賄い終了時パラメーターセット
		/// </summary>
		public static void MstrenEnd_setValue(Menu src_menu, Menu dst_menu, bool flg_expect, Food food)
		{
			CopyData(src_menu, dst_menu);

			//メニュー変数算出
			dst_menu.SetMenuParam();

			// 味・魅力のコピー
			dst_menu.menu_taste_ = src_menu.menu_taste_;
			// Taste and charm are reassigned from src_menu after the recompute, so dst_menu
			// carries the source's exact values.
			dst_menu.menu_charm_ = src_menu.menu_charm_;

			//開発予定でないなら
			if( !flg_expect ) {
				// Same live store-stock trim as in CookEnd_setValue.
				PlayerData p_data = PlayerData.GetInstance();
				for( int storeIdx = 0; storeIdx < p_data.now_store.Length; storeIdx++ ) {
					if( p_data.now_store[storeIdx] == null ) {
						continue;
					}
					for( int ii = 0; ii < p_data.now_store[storeIdx].menu_set.Length; ii++ ) {
						if( p_data.now_store[storeIdx].menu_set[ii] == Menu.MENU_MAX ) {
							continue;
						}
						if( dst_menu.id_ != p_data.now_store[storeIdx].menu_set[ii] ) {
							continue;
						}
						//ストック数が開発によりストック数最大値を超えたら現ストック数も下げる。
						if( p_data.now_store[storeIdx].menu_stock[ii] > dst_menu.stock_menuStockMax ) {
							p_data.now_store[storeIdx].menu_stock[ii] = dst_menu.stock_menuStockMax;
						}
					}
				}
			}
		}



		/// <summary>メニュー変数算出</summary>
		public void SetMenuParam()
		{
			// メニュー官能評価値から各変数を取る
			menu_param_[MENUPARAM_TASTE] = (
				v_param_[V_HEALTH] * W[3][0] + 
				v_param_[V_BRAIN] * W[3][1] + 
				v_param_[V_TEXTURE] * W[3][2] + 
				v_param_[V_SMELL] * W[3][3] + 
				v_param_[V_VOLUME] * W[3][4]) / 
				(W[3][0] + W[3][1] + W[3][2] + W[3][3] + W[3][4]);
			// Taste is a weighted average of health, brain, texture, smell and volume with W[3]
			// weights 20, 20, 20, 20 and -10 (sum 70), so all five at 50 give 50. Averages below
			// 80 go to RateConvert with band 0–80 onto 0–255; higher ones use band 80–100 onto
			// 255–1000.
			if( menu_param_[MENUPARAM_TASTE] < 80 ) {
				menu_param_[MENUPARAM_TASTE] = game.GameUtil.RateConvert(menu_param_[MENUPARAM_TASTE], 0, 80, 0, 255, true);
			} else {
				menu_param_[MENUPARAM_TASTE] = game.GameUtil.RateConvert(menu_param_[MENUPARAM_TASTE], 80, VELEMENT_MAX, 255, VBASE_MAX, true);
			}
			// Stored scaled by VBASE_MAX like menu_taste_, so 255 becomes 255000.
			menu_param_[MENUPARAM_TASTE] *= VBASE_MAX;

			menu_param_[MENUPARAM_CHARM] = ( 
				v_param_[V_SMELL] * W[4][0] + 
				v_param_[V_EXTERNALS] * W[4][1] +
				v_param_[V_RARE] * W[4][2]) / 
				(W[4][0] + W[4][1] + W[4][2]);
			// Charm averages smell, appearance and rarity with W[4] weights 40, 40 and 10 (sum
			// 90), then uses the same two-band conversion.
			if( menu_param_[MENUPARAM_CHARM] < 80 ) {
				menu_param_[MENUPARAM_CHARM] = game.GameUtil.RateConvert(menu_param_[MENUPARAM_CHARM], 0, 80, 0, 255, true);
			} else {
				menu_param_[MENUPARAM_CHARM] = game.GameUtil.RateConvert(menu_param_[MENUPARAM_CHARM], 80, VELEMENT_MAX, 255, VBASE_MAX, true);
			}
			menu_param_[MENUPARAM_CHARM] *= VBASE_MAX;
			
			// Price, cost and stock parameters are plain weighted averages in 0..100 using W rows
			// 0, 1 and 2; the same averages feed GetMenuPrice, GetMenuCost and GetMenuStock.
			menu_param_[MENUPARAM_PRICE] = ( 
				v_param_[V_CHARISMA] * W[0][0] +
				v_param_[V_EXTERNALS] * W[0][1] +
				v_param_[V_VOLUME] * W[0][2]) / 
				(W[0][0] + W[0][1] + W[0][2]);

			menu_param_[MENUPARAM_COST] = ( 
				v_param_[V_CHARISMA] * W[1][0] +
				v_param_[V_EXTERNALS] * W[1][1] +
				v_param_[V_VOLUME] * W[1][2]) / 
				(W[1][0] + W[1][1] + W[1][2]);

			menu_param_[MENUPARAM_STOCK] = ( 
				v_param_[V_CHARISMA] * W[2][0] +
				v_param_[V_EXTERNALS] * W[2][1] +
				v_param_[V_VOLUME] * W[2][2]) / 
				(W[2][0] + W[2][1] + W[2][2]);

			//ストック個数
			stock_menuStockMax = GetMenuStock();

			// ランク算出
			int value = 0;
			// Rank starts from the mean of all sensory values; for example, eight values summing
			// to 400 give 50.
			for( int ii = 0; ii < v_param_.Length; ii++ ) {
				value = value + v_param_[ii];
			}
			value = value / v_param_.Length;
			// Taste and charm are unscaled and divided by 10, so a taste of 255000 counts as 25.
			int tasteGrade = menu_taste_ / VBASE_MAX / 10;
			int charmGrade = menu_charm_ / VBASE_MAX / 10;
			// The integer mean of the three terms, such as (25 + 30 + 50) / 3 = 35, goes to
			// RateConvert with band 0–100 onto 1–10.
			rank_ = game.GameUtil.RateConvert((tasteGrade + charmGrade + value) / 3, 0, VELEMENT_MAX, 1, 10, true);
		}


		

		/// <summary>
		/// 新規に料理をつくる。最も重要な処理の１つ。
		/// 調理開始のパラメーター
		/// </summary>
		public static void CreateFinishMenu(Menu src_menu, Menu dst_menu, Food food1, Food food2)
		{
			// CookStart_setValue already copies, applies both foods and recomputes. The extra
			// SetMenuParam repeats that recompute before the development graph is recorded from
			// src_menu and dst_menu.
			CookStart_setValue(src_menu, dst_menu, food1, food2);

			// 最終的なステータスを変数に反映する
			dst_menu.SetMenuParam();

			// 開発グラフパラメータの設定
			PlayerData.GetInstance().SetMDevGraphParam(src_menu, dst_menu);
		}



		/// <summary>
		/// 賄い時のメニュー作成
		/// </summary>
		public static void CreateFinishMenuStren(Menu stc_menu, Menu dst_menu, Food food1)
		{
			// Only the Mstren start step runs; unlike CreateFinishMenu, no graph data is recorded.
			MstrenStart_setValue(stc_menu, dst_menu, food1);
		}



		
		/// <summary>料理のグレードを取得する</summary>
		public static int GetMenuPGrade(int menu_param)
		{
			// 説明書に記載されている基準値
			int grade = 0;
			// The thresholds compare p against the value after dividing by VBASE_MAX.
			int p = menu_param/Menu.VBASE_MAX;
			// For example, 300000 gives p = 300, which fails < 280 and passes < 360, so the grade
			// is 4, shown as "B" through MENUGRADE_STR.
			if( p < 40 ) {				// F（～40）
				grade = 0;
			} else if( p < 90 ) {		// E（41～90）
				grade = 1;
			} else if( p < 160 ) {		// D（91～160）
				grade = 2;
			} else if( p < 280 ) {		// C（161～280）
				grade = 3;
			} else if( p < 360 ) {		// B（281～360）
				grade = 4;
			} else if( p < 540 ) {		// A（361～540）
				grade = 5;
			} else if( p < 760 ) {		// S（541～760）
				grade = 6;
			} else if( p < 880 ) {		// SS（761～880）
				grade = 7;
			} else {					// SSS（881～）
				// MENUGRADE_MAX is 8, the last index of MENUGRADE_STR.
				grade = Menu.MENUGRADE_MAX;
			}
			return grade;
		}

		/// <summary>値段のグレードを取得する</summary>
		private static readonly int [] GRADE_PRICE	= { 1200, 1900, 2800, 4500, 6000, 8000, 9000, 10500, 13000 };
		/// <summary>
		/// Returns the index of the first threshold the price is below, so 1500 gives 1; every
		/// price from 10500 upward gives 8, because the fallback is also the last index.
		/// </summary>
		public static int GetPriceGrade(int price)
		{
			for( int ii = 0; ii < GRADE_PRICE.Length; ii++ ) {
				if( price < GRADE_PRICE[ii] ) {
					return ii;
				}
			}
			return GRADE_PRICE.Length - 1;
		}
		
		/// <summary>味のグレードを文字で取得する</summary>
		public static string GetStrTasteGrade(int value)
		{
			// value is expected in VBASE_MAX-scaled units, like menu_taste_.
			return MENUGRADE_STR[GetMenuPGrade(value)];
		}

		/// <summary>魅力のグレードを文字で取得する</summary>
		public static string GetStrCharmGrade(int value)
		{
			// Charm uses the same thresholds as taste.
			return MENUGRADE_STR[GetMenuPGrade(value)];
		}
		
		
		/// <summary>メニュー価格を取得　官能評価値から計算</summary>
		public int GetMenuPrice()
		{
			// メニュー官能評価値から最終変数を取る
			int	price;

			// Same weighted average as the price parameter in SetMenuParam: W[0] weights 50, 35
			// and 15 on charisma, appearance and volume.
			int midVal = (
				v_param_[V_CHARISMA] * W[0][0] + 
				v_param_[V_EXTERNALS] * W[0][1] +
				v_param_[V_VOLUME] * W[0][2]) /
				(W[0][0] + W[0][1] + W[0][2]);

			// The 0..100 average goes to RateConvert onto menuPrice_min_..menuPrice_max_, a range
			// SetInitParam built around the master price.
			price = game.GameUtil.RateConvert(
				midVal, 
				0, VELEMENT_MAX,
				menuPrice_min_, 
				menuPrice_max_, true);

			// Rounded down to a multiple of 100, then floored at MENU_PRICE_MIN; 1234 becomes 1200
			// and 150 becomes 200.
			price -= (price % 100);
			if( price < MENU_PRICE_MIN ) {
				price = MENU_PRICE_MIN;
			}
			return price;
		}

		/// <summary>メニュー調理コストを取得　官能評価値から計算</summary>
		public int GetMenuCost()
		{
			// メニュー官能評価値から最終変数を取る
			int	cost;

			// Cost uses W[1] weights 10, 50 and 30 (sum 90) over the cost range from SetInitParam.
			int midVal = (
				v_param_[V_CHARISMA] * W[1][0] + 
				v_param_[V_EXTERNALS] * W[1][1] +
				v_param_[V_VOLUME] * W[1][2]) /
				(W[1][0] + W[1][1] + W[1][2]);

			cost = game.GameUtil.RateConvert(
				midVal, 
				0, VELEMENT_MAX,
				menuCost_min_, 
				menuCost_max_, true);

			// Rounded down to hundreds, then floored at MENU_COST_MIN (1000).
			cost -= (cost % 100);
			if( cost < MENU_COST_MIN ) {
				cost = MENU_COST_MIN;
			}
			return cost;
		}

		/// <summary>メニューストック数を取得　官能評価値から計算</summary>
		public int GetMenuStock()
		{
			// メニュー官能評価値から最終変数を取る
			int	stock;

			// Stock uses W[2] weights 10, -10 and 50 (sum 50), so appearance lowers stock;
			// charisma 60, appearance 80 and volume 40 give (600 - 800 + 2000) / 50 = 36.
			int midVal = (
				v_param_[V_CHARISMA] * W[2][0] + 
				v_param_[V_EXTERNALS] * W[2][1] +
				v_param_[V_VOLUME] * W[2][2]) /
				(W[2][0] + W[2][1] + W[2][2]);

			stock = game.GameUtil.RateConvert(
				midVal, 
				0, VELEMENT_MAX, 
				menuStock_min_, 
				menuStock_max_, true);

			// Stock is not rounded, only floored at MENU_STOCK_MIN (5).
			if( stock < MENU_STOCK_MIN ) {
				stock = MENU_STOCK_MIN;
			}
			return stock;
		}



		/// <summary>客の食べた料理の評価値を取得</summary>
		public static int GetDishEva( game.Human human )
		{
			// 料理の評価値を求める

			AppData apdat = AppData.GetInstance();
			int menu_id = 0;

			// The last entry of human.older_menu is an int array whose first element is the id of
			// the menu eaten; MENU_MAX there means no dish and scores 0.
			menu_id = ( (int[])((java.util.Vector<object>)human.older_menu).ElementAt( ((java.util.Vector<object>)human.older_menu).Size() - 1 ) )[0];

			if( menu_id == Menu.MENU_MAX ) {
				return 0;
			}

			Menu menu	= apdat.menu_[menu_id];

			// The guest comes from the human's data_index, and the store from its map_id into the
			// player's current stores.
			Guest guest = apdat.guest_[human.data_index];

			Store store = PlayerData.GetInstance().now_store[human.map_id];

			// eva_dish gets ten 0..100 scores: slot 0 is taste, slot 1 is charm, and slots 2–9 are
			// the eight sensory values in V_* order.
			for( int eval_num = 0; eval_num < 10; eval_num++ ) {			// 料理の評価値を算出
																			// 店舗、メニュー、客
				if( eval_num == 0 ) {
					int temp = menu.menu_taste_;
					// The store's skill for this menu's category (band 0–10) becomes a 0–50
					// percent boost; a boost of 25 turns taste 400000 into 500000.
					int skil_up = game.GameUtil.RateConvert( store.menuCateUp_skill_[ menu.category_ ], 0, 10, 0, 50, true );

					temp = temp * ( skil_up + 100 ) / 100;

					// Scaled taste is mapped from 0..MENUPARAM_VALUEMAX*VBASE_MAX (999000) onto
					// 0..100.
					eva_dish[ eval_num ] = game.GameUtil.RateConvert( temp, 0, MENUPARAM_VALUEMAX * VBASE_MAX, 0, VELEMENT_MAX, true );

				} else if( eval_num == 1 ) {
					int temp = menu.menu_charm_;

					eva_dish[ eval_num ] = game.GameUtil.RateConvert( temp, 0, MENUPARAM_VALUEMAX * VBASE_MAX, 0, VELEMENT_MAX, true );
				} else if( eval_num < 10 ) {
					int temp = eval_num - 2;

					eva_dish[ eval_num ] = game.GameUtil.RateConvert( menu.v_param_[temp], 0, VELEMENT_MAX, 0, VELEMENT_MAX, true );
				}
			}

			// 評価値中、客それぞれの得点を求める

			int temp1 = 0;
			int temp2 = 0;
			int temp3 = 0;

			// Guest weights follow the same slot order: w_taste_, w_charm_, then w_element_ 0–7.
			// temp1 sums weight times score, and temp3 sums the weights.
			for( int eval_num = 0; eval_num < 10; eval_num++ ) {

				if( eval_num == 0 ) {
					temp2 = guest.w_taste_;
				} else if( eval_num == 1 ) {
					temp2 = guest.w_charm_;
				} else if( eval_num < 10 ) {
					int temp = eval_num - 2;

					temp2 = guest.w_element_[ temp ];
				}

				temp1 += temp2 * eva_dish[ eval_num ];

				temp3 += temp2;
			}

			int ret = 0;

			// The integer weighted mean is passed with band 0–100 onto 0–7000 to form the return
			// value.
			ret = game.GameUtil.RateConvert( temp1 / temp3, 0, VELEMENT_MAX, 0, 7000, true );

			// The same mean on a 0–100 band is kept for GetDishEvaParsent.
			dishEva_parsent = game.GameUtil.RateConvert( temp1 / temp3, 0, VELEMENT_MAX, 0, VELEMENT_MAX, true );

			return ret;
		}


// appended start DSE-284
		/// <summary>料理の評価値</summary>
		public static int[] eva_dish = new int[10];

		/// <summary>
		/// Holds only the latest GetDishEva result, so read it after that call and before the next
		/// one.
		/// </summary>
		private static int dishEva_parsent = 0;
		
		/// <summary>料理評価値の割合を取得</summary>
		public static int GetDishEvaParsent()
		{
			return dishEva_parsent;
		}

		// row 行 col 列
		private static float[][] ret_mat = java.util.JTool.MakeArray<float[][]>(new int[] { 3, 3 });

		/// <summary>
		/// ret_mat and ret are shared static buffers returned directly, so each call overwrites the
		/// previous result for every Menu; copy a result out if it must survive another call.
		/// </summary>
		private static float[] ret = new float[3];

		/// <summary>
		/// Inverts a 3x3 matrix through the adjugate: temp is the determinant by the rule of
		/// Sarrus, and ret_mat receives the transposed cofactors.
		/// </summary>
		public float[][] GetMatInverse( float[][] m )
		{
/* ------------------
a b c
d e f
g h i
----------------- */
			float temp = m[0][0] * m[1][1] * m[2][2] + m[0][1] * m[1][2] * m[2][0] + m[0][2] * m[1][0] * m[2][1] - m[0][0] * m[1][2] * m[2][1] - m[0][1] * m[1][0] * m[2][2] - m[0][2] * m[1][1] * m[2][0];

			// ret_mat[i][j] is the cofactor of m[j][i]; for example, entry [0][1] is c·h − b·i in
			// the a–i layout.
			ret_mat[0][0] = m[1][1] * m[2][2] - m[1][2] * m[2][1];
			ret_mat[0][1] = m[2][1] * m[0][2] - m[2][2] * m[0][1];
			ret_mat[0][2] = m[0][1] * m[1][2] - m[0][2] * m[1][1];
			ret_mat[1][0] = m[1][2] * m[2][0] - m[1][0] * m[2][2];
			ret_mat[1][1] = m[2][2] * m[0][0] - m[2][0] * m[0][2];
			ret_mat[1][2] = m[0][2] * m[1][0] - m[0][0] * m[1][2];
			ret_mat[2][0] = m[1][0] * m[2][1] - m[1][1] * m[2][0];
			ret_mat[2][1] = m[2][0] * m[0][1] - m[2][1] * m[0][0];
			ret_mat[2][2] = m[0][0] * m[1][1] - m[0][1] * m[1][0];


			for(int ii = 0; ii < 3; ii++) {
				for( int jj = 0; jj < 3; jj++ ) {
					// Division is in float, so a determinant of 0 yields infinities or NaN rather
					// than an exception.
					ret_mat[ii][jj] /= temp;
				}
			}

			return ret_mat;
		}

		public float[] MultiMat(float[][] mat1, float[] mat2)
		{
/* ------------------
a b c   α
d e f ＊ β
g h i   γ
----------------- */
			for(int ii = 0; ii < ret.Length; ii++) {
				// Row ii of mat1 dotted with the 3-vector mat2; only the first three entries of
				// each are read.
				ret[ii] = mat1[ii][0] * mat2[0] + mat1[ii][1] * mat2[1] + mat1[ii][2] * mat2[2];
			}

			return ret;
		}

		/// <summary>
		/// Weight rows: 0 price, 1 cost and 2 stock weight charisma, appearance and volume; 3 taste
		/// weights health, brain, texture, smell and volume; 4 charm weights smell, appearance and
		/// rarity. Each formula divides by its row's sum, so a changed row must keep a nonzero sum.
		/// </summary>
		private static readonly int[][] W = new int[][] {
			new int[] { 50, 35, 15 },
			new int[] { 10, 50, 30 },
			new int[] { 10, -10, 50 },
			new int[] { 20, 20, 20, 20, -10 },
			new int[] { 40, 40, 10 }
		};
// appended end DSE-284

		/// <summary>メニューの初期化用の変数を算出</summary>
		public void SetInitParam()
		{
			int midVal = 0;

			// menu_price_を計算（調理開始時・調理終了時に実施が実施されるため）
			int value = (
				v_param_[V_CHARISMA] * W[0][0] + 
				v_param_[V_EXTERNALS] * W[0][1] +
				v_param_[V_VOLUME] * W[0][2]) /
				(W[0][0] + W[0][1] + W[0][2]);
			
			// At value 100 midVal is forced to 0, because the formula divides by 100 - value.
			if( value == VELEMENT_MAX ) {
				midVal = 0;
			} else {
				// min = PRICE − value·(PRICEMAX − PRICE)/(100 − value) makes a straight 0..100 →
				// min..max line pass through the master PRICE at the current value. For example,
				// PRICE 1000, PRICEMAX 3000 and value 50 give midVal 2000 and range -1000..3000,
				// on which 50 maps to 1000.
				midVal = ( value * (menu_param_[MENUPARAM_PRICEMAX] - menu_param_[MENUPARAM_PRICE])) / (VELEMENT_MAX - value);
			}

			menuPrice_min_ = (menu_param_[MENUPARAM_PRICE] - midVal);
			// The price slot is then overwritten with the 0..100 average, so SetInitParam must run
			// only right after menu_param_ is filled from master data; a second call would treat
			// that average as a price.
			menuPrice_max_ = menu_param_[MENUPARAM_PRICEMAX];

			//初期値を置き換える。
			menu_param_[MENUPARAM_PRICE] = value;


			// menu_cost_を計算
			value = (
				v_param_[V_CHARISMA] * W[1][0] + 
				v_param_[V_EXTERNALS] * W[1][1] +
				v_param_[V_VOLUME] * W[1][2]) /
				(W[1][0] + W[1][1] + W[1][2]);

			if( value == VELEMENT_MAX ) {
				midVal = 0;
			} else {
				// The cost range is built the same way from the COST and COSTMAX entries and W[1].
				midVal = ( value * (menu_param_[MENUPARAM_COSTMAX] - menu_param_[MENUPARAM_COST])) / (VELEMENT_MAX - value);
			}
			
			menuCost_min_ = (menu_param_[MENUPARAM_COST] - midVal);
			menuCost_max_ = menu_param_[MENUPARAM_COSTMAX];

			menu_param_[MENUPARAM_COST] = value;

			
			// menuStock_を計算
			value = (
				v_param_[V_CHARISMA] * W[2][0] + 
				v_param_[V_EXTERNALS] * W[2][1] +
				v_param_[V_VOLUME] * W[2][2]) /
				(W[2][0] + W[2][1] + W[2][2]);

			if( value == VELEMENT_MAX ) {
				midVal = 0;
			} else {
				// The stock range is built the same way from the STOCK and STOCKMAX entries and
				// W[2].
				midVal = ( value * (menu_param_[MENUPARAM_STOCKMAX] - menu_param_[MENUPARAM_STOCK])) / (VELEMENT_MAX - value);
			}

			menuStock_min_ = (menu_param_[MENUPARAM_STOCK] - midVal);
			menuStock_max_ = menu_param_[MENUPARAM_STOCKMAX];

			// Like price and cost, the stock slot now holds the 0..100 average.
			menu_param_[MENUPARAM_STOCK] = value;
		}


		public static java.util.Vector[] subwin_dispAll;
		public static java.util.Vector[] subwin_disp;
		public static java.util.Vector[] copy_disp;
		public static java.util.Vector[] public_disp;
		public static int[] subwin_categoryId;

		//メニューセット関連の値
		public static int menuSet_index = 0;
		public static int menuSet_storeIndex = 0;
		public static int menuStren_foodId = 0;

		/// <summary>メニューと食材の相性</summary> 
		public static int[][] COMPATIBILITY_MENUFOOD;

		// 提供時に表示する感想・提供時のアクションへ影響・ポイント加算

		public static void SetMenuProvideData(Menu menu)
		{
// modify start DSE-280
			int healty_point	= ( menu.v_param_[V_TEXTURE] * 33 + menu.v_param_[V_RARE] * 33 + menu.v_param_[V_CHARISMA] * 33 ) / 99;
			// Each point is a plain average of its sensory values; the first, with weight 33 on
			// three values, divides by 99 to the same effect.
			int taste_point		= ( menu.v_param_[V_SMELL] * 50 + menu.v_param_[V_EXTERNALS] * 50 ) / 100;
			int charm_point		= ( menu.v_param_[V_HEALTH] * 100 ) / 100;
			int happy_point		= ( menu.v_param_[V_BRAIN] * 50 + menu.v_param_[V_VOLUME] * 50 ) / 100;
			
// modify end DSE-280

			MENUPROVIDE_UPPARAM[0] = 0;
			// MENUPROVIDE_UPPARAM[0] ends as the index (0–3) of the largest point. The comparisons
			// are strict, so on a tie the earlier point wins.
			MENUPROVIDE_UPPARAM[1] = healty_point;

			if( MENUPROVIDE_UPPARAM[1] < taste_point ) {
				MENUPROVIDE_UPPARAM[0] = 1;
				MENUPROVIDE_UPPARAM[1] = taste_point;
			}

			if( MENUPROVIDE_UPPARAM[1] < charm_point ) {
				MENUPROVIDE_UPPARAM[0] = 2;
				MENUPROVIDE_UPPARAM[1] = charm_point;
			}

			if( MENUPROVIDE_UPPARAM[1] < happy_point ) {
				MENUPROVIDE_UPPARAM[0] = 3;
				MENUPROVIDE_UPPARAM[1] = happy_point;
			}

			// 種別0の場合は加算値を大きくする
			if( MENUPROVIDE_UPPARAM[0] == 0 ) {
				// The winning value is replaced by a rank-based bonus: rank 1..10 goes to
				// RateConvert onto 35..45 when index 0 won and onto 1..7 otherwise.
				MENUPROVIDE_UPPARAM[1] = game.GameUtil.RateConvert(menu.rank_, 1, 10, 35, 45, true);
			} else {
				MENUPROVIDE_UPPARAM[1] = game.GameUtil.RateConvert(menu.rank_, 1, 10, 1, 7, true);
			}

		}


	}
}
