/*
 * Holds the player's running game state as a lazily created singleton, together with the per-frame
 * logic that works on it. That state covers which stores occupy the three slots, where clerks sit
 * between store kitchens, store halls and the stock list, the kitchen menu-development scene,
 * food-search trips, the area map, the bottom status bar and a scripted tutorial scene. Save data
 * leaves through Serialize and returns through Deserialize in one fixed field order, with stores,
 * clerks, menus and foods written as ids that index AppData's tables. Work is handed to AppData,
 * Store, Map and the human manager hm, and the clerk-moving methods finish with
 * SetClerkBelongStoreId so each ClerkData's store index matches the slot arrays. Several fields
 * are static, among them the study state, the kitchen clerk and the development selections, so
 * Init2 resets them by hand when a new game starts.
 */
using System;


using kairo.common.cfg;
using kairo.unity.io;
using kairo.unity.surface;
using kairo.unity.ui;
using kairo.unity.util;


using java.io;
using java.lang;
using java.util;


using game;
using surface;
using form;
using main;


namespace data
{
	/// <summary>
	/// Constants are plain ints grouped by prefix. Positions and speeds elsewhere in the class use
	/// fixed point with 1000 units per pixel, as the divisions by 1000 in the draw methods show.
	/// </summary>
	public class PlayerData
	{
		/// <summary>
		/// REPORT_MAX matches the size 5 of player_report's first dimension, so the REPORT_ values
		/// 0 to 4 fit as its first index; REPORT_RESTAURANT is -1 and falls outside it.
		/// </summary>
		public const int REPORT_RESTAURANT = -1;

		public const int REPORT_BUILD = 0;

		public const int REPORT_STORE = 1;

		public const int REPORT_CLERK = 2;

		public const int REPORT_MPLAN = 3;

		public const int REPORT_ELSE = 4;

		public const int REPORT_MAX = 5;

		/// <summary>
		/// Study states driven by ChangeStudyState and Update_studyKitchen. REGISTWAIT waits for
		/// the opening time, ACTING runs the development, STOP parks it until the next opening
		/// time, and END follows a finished run.
		/// </summary>
		public const int STATE_STUDY_NONE = 0;

		public const int STATE_STUDY_REGISTWAIT = 1;

		public const int STATE_STUDY_ACTING = 2;

		public const int STATE_STUDY_STOP = 3;

		public const int STATE_STUDY_END = 4;

		/// <summary>
		/// Target for study_pt. Update_studyKitchen calls Finish_developMenu once study_pt reaches
		/// it, and the panel's progress bar and percent scale study_pt against it.
		/// </summary>
		public const int KIT_STUDY_PTFINISH = 10000;

		/// <summary>
		/// Init stores GUESTTASK_NONE in guest_task. guest_state takes the GUESTSTATE_ values
		/// through ChangeGuestState, and the register step of CustomerGetStoreEva returns it to
		/// FREE.
		/// </summary>
		public const int GUESTTASK_NONE = -1;

		public const int GUESTSTATE_FREE = 0;

		public const int GUESTSTATE_PRIPARE = 1;

		public const int GUESTSTATE_PRI_APPEAR = 2;

		public const int GUESTSTATE_ACTING = 3;

		public const int ADDEVENT_FIRST_RECRUITING_CLERK = 1;

		/// <summary>
		/// Selectors for the type argument of CustomerGetStoreEva, one per moment at which a
		/// customer is scored.
		/// </summary>
		public const int GETEVA_TYPE_SIT = 0;

		public const int GETEVA_TYPE_OLDER = 1;

		public const int GETEVA_TYPE_DISH = 2;

		public const int GETEVA_TYPE_REGI = 3;

		public const int GETEVA_TYPE_STOREOUT = 4;

		/// <summary>
		/// Root tags passed to Human.AddStoreEva so each score is filed under its source;
		/// GETEVA_ROOT_MAX counts them.
		/// </summary>
		public const int GETEVA_ROOT_POPULAR = 0;

		public const int GETEVA_ROOT_HALL = 1;

		public const int GETEVA_ROOT_KITCHEN = 2;

		public const int GETEVA_ROOT_TABLE = 3;

		public const int GETEVA_ROOT_DISH = 4;

		public const int GETEVA_ROOT_ELSE = 5;

		public const int GETEVA_ROOT_MAX = 6;

		/// <summary>
		/// GETEVA_MAX_POPULAR is the top of the scale onto which CustomerGetStoreEva maps a seated
		/// customer's popularity score.
		/// </summary>
		public const int GETEVA_MAX_POPULAR = 1500;

		public const int GETEVA_MAX_HALL = 1000;

		public const int GETEVA_MAX_KITCHEN = 1000;

		public const int GETEVA_MAX_TABLE = 1500;

		public const int GETEVA_MAX_DISH = 7000;

		public const int GETEVA_MAX_ELSE = 0;

		public const int GETEVA_MAX = 10000;

		public const int GETEVA_POPULAR_MAX = 100;

		public const int GETEVA_STORE_MAX = 1000;

		/// <summary>
		/// These values select the share taken in ClerkAddExp. KITCHEN gives 40 percent of the base
		/// to every non-hall clerk of the store. The four hall kinds each give 10 percent to the
		/// acting clerk.
		/// </summary>
		public const int ADDEXPTYPE_KITCHEN = 0;

		public const int ADDEXPTYPE_HALL_OLDER = 1;

		public const int ADDEXPTYPE_HALL_CARRY = 2;

		public const int ADDEXPTYPE_HALL_REGI = 3;

		public const int ADDEXPTYPE_HALL_PERFORMANCE = 4;

		/// <summary>
		/// Range onto which ClerkAddExp maps the store's popularity to get the base experience,
		/// before the type share is taken.
		/// </summary>
		public const int ADDEXPDISTRIBUTE_BASEMIN = 100;

		public const int ADDEXPDISTRIBUTE_BASEMAX = 250;

		/// <summary>
		/// Bottom bar states. The even M_ values are transitions that btm_cnt counts down from the
		/// matching _TIME constant; the odd values are resting states that wait for a key. The
		/// cycle runs CLEAR, SELL, INCOME, CLOSE and back to CLEAR. The M_CLEAR transition takes 6
		/// frames and the other transitions take 10.
		/// </summary>
		public const int BTM_STATE_M_CLEAR = 0;

		public const int BTM_STATE_CLEAR = 1;

		public const int BTM_STATE_M_SELL = 2;

		public const int BTM_STATE_SELL = 3;

		public const int BTM_STATE_M_INCOME = 4;

		public const int BTM_STATE_INCOME = 5;

		public const int BTM_STATE_M_CLOSE = 6;

		public const int BTM_STATE_CLOSE = 7;

		public const int BTM_STATE_M_CLEAR_TIME = 6;

		public const int BTM_STATE_M_SELL_TIME = 10;

		public const int BTM_STATE_M_INCOME_TIME = 10;

		public const int BTM_STATE_M_CLOSE_TIME = 10;

		/// <summary>
		/// 99 is also the empty marker for menu_set slots, which MoveStore, SetStoreMoveData and
		/// Draw_btmBar test for.
		/// </summary>
		public const int MENUDEV_SELECT_NONE = 99;

		public const int CMMENU_TYPE_STOREINDEX = 0;

		public const int CMMENU_TYPE_STOCK = 1;

		public const int CMMENU_STOCKINDEX = -1;

		/// <summary>
		/// The value 12 serves twice. It is the length of the 12-entry dimension of the income,
		/// report and visitor arrays, which is indexed by save_.ints[2]. It is also the frame count
		/// of the rolling taste and charm numbers in the development panel.
		/// </summary>
		public const int MDEV_CNT_TIME = 12;

		private const int PUP_BONUS_MIN = 500;

		private const int PUP_BONUS_MAX = 750;

		private const int PUP_BONUS_RATE = 50;

		/// <summary>
		/// Length of the fs_hobj ring that Update_fs cycles fs_index through, so at most four
		/// clerks walk the search scene at once.
		/// </summary>
		public const int FS_HNUM = 4;

		public const int FS_HS_TYPE_METER = 0;

		public const int FS_HS_TYPE_EF = 1;

		public const int FS_HS_TYPE_MEM1 = 2;

		public const int FS_HS_TYPE_MEM2 = 3;

		public const int FS_BARANI_TIME = 5;

		public const int FS_BARANI_DISY = -4000;

		/// <summary>
		/// Kind tags stored in element 0 of each getFsItemData entry. Element 1 holds a food index,
		/// a menu index or a money amount, which End_fs applies.
		/// </summary>
		public const int FS_GETITME_ID_FOOD = 0;

		public const int FS_GETITME_ID_MENU = 1;

		public const int FS_GETITME_ID_MONEY = 2;

		/// <summary>
		/// FS_STATE_TRESURE pauses dispatching in Update_fs for the 60 frames of FS_TRESURE_ANIME,
		/// then the scene returns to MAIN.
		/// </summary>
		public const int FS_STATE_MAIN = 0;

		public const int FS_STATE_TRESURE = 1;

		/// <summary>
		/// Ground line in pixels; it matches the 148000 fixed-point value that Update_fs clamps
		/// every searching clerk to.
		/// </summary>
		public const int FS_OY = 148;

		/// <summary>
		/// Jump height and duration fed to SetVStop and SetAStop for the hop in each clerk's search
		/// script.
		/// </summary>
		public const int FS_JAMP_DISY = -12000;

		public const int FS_JAMP_TIME = 4;

		/// <summary>
		/// World x range of the area map. With AREA_DISP_GW of 7200 visible, Area_setPos and
		/// Area_update clamp the camera centre to 3600..6000, so the view spans 0..7200 at the left
		/// end and 2400..9600 at the right end.
		/// </summary>
		public const int AREA_GX_L = 0;

		public const int AREA_GX_R = 9600;

		public const int AREA_G_RATE = 40;

		public const int AREA_DISP_W = 180;

		public const int AREA_DISP_GW = 7200;

		/// <summary>
		/// Camera speed per frame while Area_update slides between areas.
		/// </summary>
		public const int AREA_CAMERA_MOVE_V = 200;

		/// <summary>
		/// Cloud bounds. Area_update wraps a cloud back by 11000, which is AREA_CLOUD_R minus
		/// AREA_CLOUD_L.
		/// </summary>
		public const int AREA_CLOUD_L = -1400;

		public const int AREA_CLOUD_R = 9600;

		private const int DISP_H_CNT = 4;

		/// <summary>
		/// Jump height used by Init_miniChara: 8 pixels in 1000-per-pixel units, negative because
		/// it goes upward.
		/// </summary>
		public const int MINICHARA_DIS = -8000;

		/// <summary>
		/// Value put in ClerkData.nowStoreIndex for clerks in the stock list instead of a store
		/// slot index.
		/// </summary>
		public const int NOWSTORE_RESTROOM = -1;

		/// <summary>
		/// Tutorial scene values. PY1 is the walking row and PY2 the row used on the way back; VX
		/// is the walking speed. WAIT11 and WAIT12 are the pauses in SetManualScript1, and WAIT21
		/// and WAIT22 the pauses in SetManualScript2.
		/// </summary>
		public const int SETMANUALSCR_PY1 = 140000;

		public const int SETMANUALSCR_PY2 = 145000;

		public const int SETMANUALSCR_VX = 1400;

		public const int SETMANUALSCR_WAIT11 = 70;

		public const int SETMANUALSCR_WAIT12 = 30;

		public const int SETMANUALSCR_WAIT21 = 30;

		public const int SETMANUALSCR_WAIT22 = 16;

		/// <summary>
		/// Rows of clear_point. SetClearPoint stores the raw total in column 0 and the total times
		/// the matching MULTI_ factor in column 1. CPOINT_STR holds a label and a unit for each
		/// row.
		/// </summary>
		public const int CPOINT_ENDMONEY = 0;

		public const int CPOINT_SUM_COME = 1;

		public const int CPOINT_SUM_STOREEVA = 2;

		public const int CPOINT_SUM_CLERKLV = 3;

		public const int CPOINT_SUM_FOODHAVENUM = 4;

		public const int CPOINT_SUM_TASTE = 5;

		public const int CPOINT_MAX = 6;

		/// <summary>
		/// Weights for clear_point column 1. Example: final money of 5,000,000 times 0.0001 gives
		/// 500 points, and 3 level-ups times 10 give 30.
		/// </summary>
		public const float MULTI_ENDMONEY = 0.0001f;

		public const float MULTI_SUM_COME = 1f;

		public const float MULTI_SUM_STOREEVA = 10f;

		public const float MULTI_SUM_CLERKLV = 10f;

		public const float MULTI_SUM_FOODHAVENUM = 25f;

		public const float MULTI_SUM_TASTE = 0.001f;

		public AppData apdat_;

		public Canvas canvas_;

		/// <summary>
		/// Three store slots, with null marking an empty slot. An index into this array, not the
		/// store id, is what maps, hm, APPEAR_RATE and the clerk fields call a store index.
		/// </summary>
		public Store[] now_store;

		/// <summary>
		/// Count of occupied slots. RemoveStore refuses to go below one. MoveStore and ExtendStore
		/// decrement it before AddNewStore increments it again.
		/// </summary>
		public int nowStoreNum;

		public int player_restComeNumTotal;

		public long player_yearhighIncome;

		/// <summary>
		/// The development selections are static, so Serialize, Deserialize and Init2 handle them
		/// explicitly; a null clerk, menu or food is written as -1.
		/// </summary>
		public static ClerkData menuDev_selectClerk;

		public static Menu menuDev_selectMenu;

		/// <summary>
		/// Static study state shared with the static kitchen_clerk. Changing it through
		/// ChangeStudyState keeps the clerk's script and state_cnt in step with it.
		/// </summary>
		public static int study_state;

		/// <summary>
		/// Development progress, counted from 0 up to KIT_STUDY_PTFINISH.
		/// </summary>
		public int study_pt;

		public int study_evaDevelSpeed;

		/// <summary>
		/// Per-roll gains for taste and charm, set by Start_developMenu; a successful roll adds
		/// half of the speed.
		/// </summary>
		public int study_tasteSpeed;

		public int study_charmSpeed;

		/// <summary>
		/// Negative amount, half of which is added to both taste and charm on the bad outcome of a
		/// roll.
		/// </summary>
		public int study_boroSpeed;

		/// <summary>
		/// Bounds for study_pt_taste and study_pt_charm. The study values are in thousandths, so a
		/// menu maximum of 25 becomes 25000 here.
		/// </summary>
		public int study_tasteMax;

		public int study_charmMax;

		public int study_tasteMin;

		public int study_charmMin;

		public int study_pt_taste;

		public int study_pt_charm;

		/// <summary>
		/// Row of SSRANK_VALUE. Update_studyKitchen ticks progress and rolls values only when this
		/// is 0 or above.
		/// </summary>
		public int study_studyRank;

		public int guest_task;

		public int guest_state;

		public int extendable_num_;

		/// <summary>
		/// Bit set of unlocked food groups. Mask 1 &lt;&lt; j lets Update_pumpkinSellItem offer
		/// foods whose flag has mask 1 &lt;&lt; (1 + j). Setting and Deserialize force mask 1 on.
		/// </summary>
		public int pumpkin_releaseFlg;

		public int flg_storePopularOver50;

		public int flg_androidAddEvent;

		public int bgmId_;

		/// <summary>
		/// Smallest and largest absolute net values among the graphed entries, filled by
		/// SetRestIncome so the report graph can scale.
		/// </summary>
		public int restIncome_min;

		public int restIncome_max;

		public bool report_flgDisp;

		/// <summary>
		/// Same pair for the store income graph, filled by SetStoreIncomeGraph.
		/// </summary>
		public int storeIncome_min;

		public int storeIncome_max;

		/// <summary>
		/// btm_cnt counts down the frames of a transition. btm_dispCnt counts up from 0 once the
		/// development panel hides, sliding the bar back in over 4 frames.
		/// </summary>
		public int btm_state;

		public int btm_cnt;

		public int btm_dispCnt;

		/// <summary>
		/// The clerk picked first in a swap. page is a store slot, or negative for the stock list;
		/// page2 is 1 for kitchen and 2 for hall. aryIndex is the slot or list position, and
		/// clerkId is -1 for an empty pick.
		/// </summary>
		public int s1_page;

		public int s1_page2;

		public int s1_aryIndex;

		public int s1_clerkId;

		public static int mdev_index;

		/// <summary>
		/// Expected result menu whose parameters GetMDevCommentUeito averages; Setting and
		/// Deserialize give it a fresh Menu.
		/// </summary>
		public Menu mdev_expect;

		/// <summary>
		/// Pop offsets of the taste and charm icons. A change across a whole displayed number sets
		/// them to 60, and they drop by 6 per frame, so the icon rises up to 6 pixels and settles
		/// within 10 frames.
		/// </summary>
		public int mdev_efOY_taste;

		public int mdev_efOY_charm;

		public int clerk_skillSet_index;

		/// <summary>
		/// Clerks taking part in the current food search, filled by SetGetItem_fs in the same order
		/// as getFsItemData.
		/// </summary>
		public Vector fs_ary;

		/// <summary>
		/// Next ring slot of fs_hobj to use; fs_aryIndex is the next clerk of fs_ary to dispatch.
		/// </summary>
		public int fs_index;

		public int fs_aryIndex;

		public int fs_cnt;

		public int fs_cnt2;

		public int fs_time;

		/// <summary>
		/// 0 while clerks are still being dispatched, 1 once all have left, and 2 from 60 frames
		/// later.
		/// </summary>
		public int fs_end;

		public int selectFs_index;

		public int selectFs_conquestIndex;

		public int fs_state;

		public bool fs_getTresure;

		public int fs_tresureGetHumanIndex;

		/// <summary>
		/// Set when the menu select window has been seen; ChMenuAndFoodNewMark consumes it.
		/// </summary>
		public bool flg_seeMenuSelectWindow;

		public int subWindow_recipeSelect_;

		/// <summary>
		/// A compatibility event decided on one frame is stored in these three fields and applied
		/// at the start of a later ACTING frame.
		/// </summary>
		public bool flg_studyEvent;

		public int studyEvent_taste;

		public int studyEvent_charm;

		public int initMenuSelect_;

		/// <summary>
		/// Scratch copies of a store's clerk and menu slots, filled by MoveStore or ExtendStore and
		/// consumed by SetStoreMoveData.
		/// </summary>
		private int[] clerkList_kitchen;

		private int[] clerkList_hall;

		private int[] menuList;

		private int[] menuListStock;

		/// <summary>
		/// CAMERACX_GX_MOVE is the unclamped camera position that slides between areas; CAMERACX_GX
		/// is the clamped centre actually used for drawing.
		/// </summary>
		public int CAMERACX_GX;

		public int CAMERACX_GX_MOVE;

		public int AREA_MOVE_CNT;

		/// <summary>
		/// AREA_MOVE_TIME keeps the starting count of a move, so Area_draw can interpolate the
		/// marker height from AREA_POS_INDEX_OLD to AREA_POS_INDEX.
		/// </summary>
		public int AREA_MOVE_TIME;

		public int AREA_CAMERA_VX;

		public int AREA_POS_INDEX;

		public int AREA_POS_INDEX_OLD;

		/// <summary>
		/// Jump state for the mini character; Init_miniChara resets it and solves the speed and
		/// acceleration.
		/// </summary>
		public int miniChara_py;

		public int miniChara_vy;

		public int miniChara_ay;

		public string shef_comment;

		public int subWin_topClerkId;

		public Human manual_sofuko;

		/// <summary>
		/// Dish hand-off in the tutorial: dish_cnt runs from 0 up to the last DISH_ANIME value
		/// while flg_dish is set.
		/// </summary>
		public bool flg_dish;

		public int dish_cnt;

		public int dish_icon;

		public long ranking_point;

		/// <summary>
		/// Indexed as [store slot][row][12-entry period][0 or 1]. Element 0 minus element 1 is the
		/// net value that the graphs and the bottom bar show.
		/// </summary>
		public int[][][][] player_income = JTool.MakeArray<int[][][][]>(new int[] { 3, 2, 12, 2 });

		/// <summary>
		/// Same layout with five report rows. Serialize walks both arrays in index order, so their
		/// shapes are part of the save layout.
		/// </summary>
		public int[][][][] player_report = JTool.MakeArray<int[][][][]>(new int[] { 5, 2, 12, 2 });

		/// <summary>
		/// Visitors per store slot, indexed by save_.ints[2] in the bottom bar.
		/// </summary>
		public int[][] player_restComeNum = JTool.MakeArray<int[][]>(new int[] { 3, 12 });

		/// <summary>
		/// Every hired clerk id as a JInteger; clerks_stock lists the hired clerks that are not
		/// placed in a store slot.
		/// </summary>
		public Vector clerks = new Vector();

		public Vector clerks_stock = new Vector();

		public int[] menuDev_scrollValue = new int[4];

		/// <summary>
		/// One value per store slot, computed by SetHumanAppearData. APPEAR_RATE falls and
		/// APPEAR_NUM rises as popularity grows.
		/// </summary>
		public int[] APPEAR_RATE = new int[3];

		public int[] APPEAR_NUM = new int[3];

		/// <summary>
		/// Each entry is an int[2] holding a food index and a quantity.
		/// </summary>
		public Vector pumpkin_sellItem = new Vector();

		public int[][][] restIncome = JTool.MakeArray<int[][][]>(new int[] { 3, 2, 12 });

		public int[][] storeIncome = JTool.MakeArray<int[][]>(new int[] { 3, 12 });

		public int[] storeIncomeSum = new int[12];

		public Vector clerkM_menu = new Vector();

		/// <summary>
		/// Rolling number for the development panel: [0] is the start value, [1] the end value, and
		/// [2] the frames left, counting from MDEV_CNT_TIME down to 0.
		/// </summary>
		public int[] mdev_cnt_taste = new int[3];

		public int[] mdev_cnt_charm = new int[3];

		/// <summary>
		/// Ring of four Human objects reused for the clerks walking the search scene.
		/// </summary>
		public Human[] fs_hobj = new Human[4];

		public string[] fs_str = new string[2];

		public int[] fs_strCnt = new int[2];

		/// <summary>
		/// Per ring slot, the energy-bar fall animation: offset, speed, acceleration and frame
		/// counter. Update_fs resets the first three on dispatch and counts the last one up.
		/// </summary>
		public int[] fs_barAni_oy = new int[4];

		public int[] fs_barAni_vy = new int[4];

		public int[] fs_barAni_ay = new int[4];

		public int[] fs_barAni_cnt = new int[4];

		/// <summary>
		/// One int[2] per clerk in fs_ary, holding the item kind and its value.
		/// </summary>
		public Vector getFsItemData = new Vector();

		public int[] getFsItem_now = new int[3];

		public int[] reform_index = new int[3];

		public int[] storeInfoTop_param = new int[6];

		/// <summary>
		/// Walking speeds for the search script; Update_fs uses FS_V2.
		/// </summary>
		internal int FS_V1 = -1200;

		internal int FS_V2 = -1800;

		/// <summary>
		/// Debug log of route searches, emptied all at once when it holds more than 200 entries.
		/// </summary>
		public Vector rs = new Vector();

		public int[] AREA_CLOUD_POS = new int[5];

		/// <summary>
		/// Scratch for Draw_btmBar's sales ranking: a menu id, or 99 for empty, and the summed
		/// sales.
		/// </summary>
		private int[] sellOlder = new int[12];

		private int[] sellOlderNum = new int[12];

		/// <summary>
		/// Popularity of each store slot on a 0..100 scale, set by SetHumanAppearData.
		/// </summary>
		public int[] evaAppear = new int[3];

		private Vector mDev_comment = new Vector();

		/// <summary>
		/// Twenty-one lines that GetMDevCommentUeito picks from by the average expected parameter,
		/// from the lowest average to the highest.
		/// </summary>
		private string[] MDEVCOMMENT_UEITO = new string[]
		{
			"研究を重ねましょう。",
			"まだまだ上を目指しましょう。",
			"相性は重要になります。",
			"無難なところですね。",
			"そこそこだと思います。",
			"なかなかおいしそうです。",
			"私は好きかもしれません。",
			"いい感じなバランスです。",
			"ずいぶん上達してきましたね。",
			"お客さんにもウケそうです。",
			"オススメの一品になりそう。",
			"お店でも上位を争えそうですね。",
			"みんなにおススメしたいです。",
			"素晴らしいの一言です。",
			"感動してしまいそうです。",
			"かなり極めてきました。",
			"ここまでよくなるとは…。",
			"息をのんでしまいます。",
			"もはや…国宝級です!",
			"向かうところ敵なしですね。",
			"これは世界一かも…。"
		};

		/// <summary>
		/// Rows 0 to 7 belong to the eight menu parameters and hold a line for a drop, a gain and a
		/// large gain. Row 8 holds the fallback lines, indexed by the average parameter.
		/// </summary>
		private string[][] MDEVCOMMENT_SHEF = new string[][]
		{
			new string[] { "これは不健康ですね…。", "健康がのびてますね。", "健康に良く味にいい効果です。" },
			new string[] { "頭脳にいい影響はないです。", "頭によさそうですよ。", "頭脳に良く味にいい効果です。" },
			new string[] { "食感は…よくないです。", "食感が良くなっています。", "食感が良く味にいい効果です" },
			new string[] { "香りは焦げくさいです。", "香りが良くなっています。", "香りが良く魅力にいい効果!" },
			new string[] { "見た目は悪いですね…。", "見栄えが整ってきました。", "ｽﾃｷな見栄えで価格にいい効果。" },
			new string[] { "量は足りないですね。", "量が増えてきています。", "ﾎﾞﾘｭｰﾑ満点で価格にいい効果。" },
			new string[] { "稀少性は無いです。", "なかなかの稀少性です。", "稀少価値があり魅力にいい効果。" },
			new string[] { "残念なｶﾘｽﾏ性です", "ｶﾘｽﾏ性が伸びてますね。", "ｶﾘｽﾏ性があり価格にいい効果。" },
			new string[] { "すばらしい出来です!", "これは良さそうですね。", "某方面有所欠缺。", "何か物足りないです。", "何か物足りないです。" }
		};

		/// <summary>
		/// Tutorial clerks; zsort_mhobj holds [index, y] pairs that Draw_manual sorts every frame.
		/// </summary>
		public Human[] manual_hobj = new Human[4];

		private int[][] zsort_mhobj = JTool.MakeArray<int[][]>(new int[] { 4, 2 });

		/// <summary>
		/// Six rows of [raw total, weighted points], built by SetClearPoint.
		/// </summary>
		public long[][] clear_point = JTool.MakeArray<long[][]>(new int[] { 6, 2 });

		/// <summary>
		/// Field initializers run before this body, so the income arrays already exist. The two
		/// singletons are fetched before Init, which touches only the static kitchen clerk and the
		/// bar and guest fields.
		/// </summary>
		public PlayerData()
		{
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			Init();
		}

		public static bool isFirstAd = true;

		public static Food[] menuDev_selectFood = new Food[2];

		/// <summary>
		/// The single static Human used for the development scene. ChangeStudyState scripts it and
		/// Update_studyKitchen advances it each frame.
		/// </summary>
		public static Human kitchen_clerk = new Human();

		/// <summary>
		/// Clock values passed to frmGame_. START and START2 bound the window in which a waiting
		/// development begins, START also restarts a stopped one, and END1 stops a running one.
		/// </summary>
		public static int KIT_STUDY_START = 135;

		public static int KIT_STUDY_START2 = 24;

		public static int KIT_STUDY_END1 = 39;

		/// <summary>
		/// The panel slides over D_SPEED frames. On END or STOP it first waits D_OFFFRAME frames,
		/// so IsNightDevel stays true for 40 frames after state_cnt resets.
		/// </summary>
		public static int KIT_STUDY_D_OFFFRAME = 20;

		public static int KIT_STUDY_D_SPEED = 20;

		public static Menu menu_stren = new Menu();

		/// <summary>
		/// Target menu that CookStart_setValue fills in Start_developMenu; its taste and charm set
		/// the study speeds.
		/// </summary>
		public static Menu develFinsh_menu = new Menu();

		/// <summary>
		/// The MIN values apply at zero popularity and the MAX values at full popularity, so
		/// APPEAR_RATE goes from 150 down to 30 as popularity rises.
		/// </summary>
		public static int APPEAR_RATE_MIN = 150;

		public static int APPEAR_RATE_MAX = 30;

		public static int APPEAR_NUM_MIN = 25;

		public static int APPEAR_NUM_MAX = 60;

		/// <summary>
		/// Eight parameter values before and after development, clamped to 0..100 by
		/// SetMDevGraphParam and saved as shorts.
		/// </summary>
		public static int[] mdev_graphParam1 = new int[8];

		public static int[] mdev_graphParam2 = new int[8];

		/// <summary>
		/// One row per study rank. [0] is the number of frames between guaranteed progress ticks,
		/// [1] the modulus for an extra tick chance in thousandths, and [2] the modulus for the
		/// chance of a taste or charm roll. Example: at rank 0 with state_cnt 130, 130 % 50 is 30,
		/// so there is no guaranteed tick, and the extra chance is 130 % 24 = 10 in 1000.
		/// </summary>
		public static readonly int[][] SSRANK_VALUE = new int[][]
		{
			new int[] { 50, 24, 24, 10 },
			new int[] { 20, 32, 36, 6 },
			new int[] { 15, 40, 48, 3 }
		};

		/// <summary>
		/// Frame counts after which Update_fs clears each of the two fs_str lines.
		/// </summary>
		public static readonly int[] FS_STRTIME = new int[] { 100, 100 };

		public static int FS_GET_POINT = 100;

		public static bool DEBUG_MENU_OPEN = false;

		/// <summary>
		/// The EXP and LVUP values are what GetExp passes to AddEffectExp and AddEffectLvUp. Each
		/// DIS value times -1000 is the distance handed to SetVStop and SetAStop.
		/// </summary>
		public static int EFF_EXP_WAIT = 0;

		public static int EFF_EXP_TIME1 = 4;

		public static int EFF_EXP_TIME2 = 12;

		public static int EFF_EXP_INITY = 22;

		public static int EFF_EXP_DIS = 5;

		public static int EFF_STOREEVA_WAIT = 0;

		public static int EFF_STOREEVA_TIME1 = 10;

		public static int EFF_STOREEVA_TIME2 = 20;

		public static int EFF_STOREEVA_TIME3 = 15;

		public static int EFF_STOREEVA_INITY = 26;

		public static int EFF_GETENE_WAIT = 0;

		public static int EFF_GETENE_TIME1 = 10;

		public static int EFF_GETENE_TIME2 = 8;

		public static int EFF_GETENE_TIME3 = 15;

		public static int EFF_GETENE_INITY = 1;

		public static int EFF_GETEVE_DIS = -3000;

		public static int EFF_KIRAKIRA_TIME = 28;

		public static int EFF_MONEY_TIME = 12;

		public static int EFF_LVUP_WAIT = 6;

		public static int EFF_LVUP_TIME1 = 10;

		public static int EFF_LVUP_TIME2 = 40;

		public static int EFF_LVUP_INITY = 18;

		public static int EFF_LVUP_DIS = 10;

		public static int DEBUG_DISPFPS = 0;

		private static PlayerData instance = null;

		/// <summary>
		/// X positions in pixels along the search path; Update_fs multiplies them by 1000.
		/// </summary>
		public static readonly int[] FS_POS = new int[] { 224, 209, 183, 179, 175, 128 };

		/// <summary>
		/// Three phases of the treasure animation, 60 frames in all.
		/// </summary>
		public static readonly int[] FS_TRESURE_ANIME = new int[] { 10, 30, 20 };

		/// <summary>
		/// Menu index that CallBackAd picks at random for its default script.
		/// </summary>
		public static int menuindex = 0;

		/// <summary>
		/// World x of each of the five areas. Area_draw uses store ids as indices into this array
		/// and into AREA_PY.
		/// </summary>
		public static readonly int[] AREA_POS = new int[] { 1480, 2920, 4880, 6720, 8600 };

		public static readonly int[] AREA_PY = new int[] { 26, 10, 23, 9, 21 };

		public static readonly int[] AREA_CLOUD_V = new int[] { 6, 5, 7, 5, 6 };

		public static readonly int[] AREA_CLOUD_OY = new int[] { 12, 24, 14, 4, 23 };

		/// <summary>
		/// Mini character jump cycle: airborne from frame 5 to frame 20 of every 36 frames.
		/// </summary>
		public static readonly int[] eventmsg_jampTime = new int[] { 5, 21, 36 };

		/// <summary>
		/// Tutorial walk points in 1000-per-pixel units. Index 4 is the start and exit point, and
		/// index 3 is where SetManualScript2 serves the dish.
		/// </summary>
		public static readonly int[] GOALPOSX = new int[] { 52000, 72000, 92000, 100000, 32000 };

		/// <summary>
		/// Built from GOALPOSX during type initialization. This works only because GOALPOSX is
		/// declared above it, since static initializers run in textual order. It lists the same
		/// start points that Init_manual assigns.
		/// </summary>
		public static readonly int[] INITPOSX = new int[] { GOALPOSX[4], GOALPOSX[0], GOALPOSX[1], GOALPOSX[2] };

		/// <summary>
		/// Dish hand-off frames: the dish slides in during the first 20 frames, and the counter
		/// stops at 80.
		/// </summary>
		public static readonly int[] DISH_ANIME = new int[] { 20, 80 };

		public static readonly string[][] CPOINT_STR = new string[][]
		{
			new string[] { "最終所持金は…", string.Empty },
			new string[] { "合計来客数…", "人" },
			new string[] { "合計客層点数", "点" },
			new string[] { "合計店員レベル…", "ﾚﾍﾞﾙ" },
			new string[] { "合計食材所持数…", "個" },
			new string[] { "メニューの合計味ポイント…", "pt" }
		};

		/// <summary>
		/// Source rectangle (x, y, width, height) of the strip that Draw_develKitchenBackSide
		/// tiles.
		/// </summary>
		public static readonly int[] IMG_DATA = new int[] { 240, 0, 10, 54 };

		public void ChangeGuestState(int nextState)
		{
			guest_state = nextState;
		}

		/// <summary>
		/// Created on the first call and reused afterwards. The constructor runs Init but not
		/// Init2, which only NewGame calls.
		/// </summary>
		public static PlayerData GetInstance()
		{
			if (instance == null)
			{
				instance = new PlayerData();
			}
			return instance;
		}

		private void Init()
		{
			// Init sets up the static kitchen clerk with job 1 and job_info 2, the values the
			// development scene draws it with.
			kitchen_clerk.job = 1;
			kitchen_clerk.job_info = 2;
			kitchen_clerk.managePlan_id_ = -1;
			btm_cnt = 0;
			// The bar starts resting on CLEAR. A btm_dispCnt of 100 is far past the 4-frame slide,
			// so the bar draws fully shown.
			btm_state = BTM_STATE_CLEAR;
			btm_dispCnt = 100;
			guest_task = GUESTTASK_NONE;
			ChangeGuestState(GUESTSTATE_FREE);
		}

		/// <summary>
		/// Full reset for a new game, including the static study and selection fields that creating
		/// a new PlayerData would not clear. Arrays are reallocated with the shapes the save layout
		/// expects.
		/// </summary>
		private void Init2()
		{
			now_store = null;
			nowStoreNum = 0;
			player_income = JTool.MakeArray<int[][][][]>(new int[]
			{
				3,
				2,
				MDEV_CNT_TIME,
				2
			});
			player_report = JTool.MakeArray<int[][][][]>(new int[]
			{
				5,
				2,
				MDEV_CNT_TIME,
				2
			});
			player_restComeNum = JTool.MakeArray<int[][]>(new int[]
			{
				3,
				MDEV_CNT_TIME
			});
			player_restComeNumTotal = 0;
			player_yearhighIncome = 0L;
			clerks = new Vector();
			clerks_stock = new Vector();
			menuDev_selectClerk = null;
			menuDev_selectMenu = null;
			menuDev_selectFood = new Food[2];
			menuDev_scrollValue = new int[4];
			kitchen_clerk = new Human();
			study_state = STATE_STUDY_NONE;
			player_restComeNumTotal = 0;
			study_pt = 0;
			study_evaDevelSpeed = 0;
			study_tasteSpeed = 0;
			study_charmSpeed = 0;
			study_boroSpeed = 0;
			study_tasteMax = 0;
			study_charmMax = 0;
			study_tasteMin = 0;
			study_charmMin = 0;
			study_pt_taste = 0;
			study_pt_charm = 0;
			study_studyRank = 0;
			menu_stren = new Menu();
			develFinsh_menu = new Menu();
			guest_task = 0;
			guest_state = GUESTSTATE_FREE;
			extendable_num_ = 0;
			APPEAR_RATE = new int[3];
			APPEAR_NUM = new int[3];
			pumpkin_releaseFlg = 0;
			pumpkin_sellItem = new Vector();
			flg_storePopularOver50 = 0;
			flg_androidAddEvent = 0;
			restIncome = JTool.MakeArray<int[][][]>(new int[]
			{
				3,
				2,
				MDEV_CNT_TIME
			});
			restIncome_min = 0;
			restIncome_max = 0;
			report_flgDisp = false;
			storeIncome = JTool.MakeArray<int[][]>(new int[]
			{
				3,
				MDEV_CNT_TIME
			});
			storeIncomeSum = new int[MDEV_CNT_TIME];
			storeIncome_min = 0;
			storeIncome_max = 0;
			btm_state = BTM_STATE_M_CLEAR;
			btm_cnt = 0;
			s1_page = 0;
			s1_page2 = 0;
			s1_aryIndex = 0;
			s1_clerkId = 0;
			clerkM_menu = new Vector();
			mdev_index = 0;
			mdev_graphParam1 = new int[8];
			mdev_graphParam2 = new int[8];
			mdev_expect = null;
			mdev_efOY_taste = 0;
			mdev_efOY_charm = 0;
			mdev_cnt_taste = new int[3];
			mdev_cnt_charm = new int[3];
			clerk_skillSet_index = 0;
			reform_index = new int[3];
			storeInfoTop_param = new int[6];
			flg_seeMenuSelectWindow = false;
			subWindow_recipeSelect_ = 0;
			flg_studyEvent = false;
			studyEvent_taste = 0;
			studyEvent_charm = 0;
		}

		/// <summary>
		/// The write order here must match Deserialize field for field, because the fixed arrays
		/// carry no tags or lengths. Stores, the selected clerk, the menu and the foods are stored
		/// as ids, with -1 for none.
		/// </summary>
		public void Serialize(OutputStream os)
		{
			for (int i = 0; i < this.now_store.Length; i++)
			{
				if (this.now_store[i] == null)
				{
					StreamUtil.WriteInt(os, -1);
				}
				else
				{
					StreamUtil.WriteInt(os, this.now_store[i].id_);
				}
			}
			StreamUtil.WriteInt(os, this.nowStoreNum);
			// 3×2×12×2 gives 144 ints here, followed by 240 ints for the reports and 36 visitor
			// counts.
			for (int j = 0; j < this.player_income.Length; j++)
			{
				for (int k = 0; k < this.player_income[j].Length; k++)
				{
					for (int l = 0; l < this.player_income[j][k].Length; l++)
					{
						for (int m = 0; m < this.player_income[j][k][l].Length; m++)
						{
							StreamUtil.WriteInt(os, this.player_income[j][k][l][m]);
						}
					}
				}
			}
			for (int n = 0; n < this.player_report.Length; n++)
			{
				for (int year = 0; year < this.player_report[n].Length; year++)
				{
					for (int month = 0; month < this.player_report[n][year].Length; month++)
					{
						for (int inOut = 0; inOut < this.player_report[n][year][month].Length; inOut++)
						{
							StreamUtil.WriteInt(os, this.player_report[n][year][month][inOut]);
						}
					}
				}
			}
			for (int storeIndex = 0; storeIndex < this.player_restComeNum.Length; storeIndex++)
			{
				for (int month = 0; month < this.player_restComeNum[storeIndex].Length; month++)
				{
					StreamUtil.WriteInt(os, this.player_restComeNum[storeIndex][month]);
				}
			}
			StreamUtil.WriteInt(os, this.player_restComeNumTotal);
			StreamUtil.WriteLong(os, this.player_yearhighIncome);
			// Counts and clerk ids are written as 16-bit values, so they must fit in a short.
			StreamUtil.WriteShort(os, (short)this.clerks.Size());
			for (int clerkIndex = 0; clerkIndex < this.clerks.Size(); clerkIndex++)
			{
				StreamUtil.WriteShort(os, (short)((JInteger)this.clerks.ElementAt(clerkIndex)).IntValue());
			}
			StreamUtil.WriteShort(os, (short)this.clerks_stock.Size());
			for (int stockIndex = 0; stockIndex < this.clerks_stock.Size(); stockIndex++)
			{
				StreamUtil.WriteShort(os, (short)((JInteger)this.clerks_stock.ElementAt(stockIndex)).IntValue());
			}
			// The kitchen clerk writes its own block in the middle of the stream, and Deserialize
			// reads it back at the same point.
			PlayerData.kitchen_clerk.Serialize(os);
			StreamUtil.WriteInt(os, study_state);
			StreamUtil.WriteInt(os, study_pt);
			StreamUtil.WriteInt(os, study_evaDevelSpeed);
			StreamUtil.WriteInt(os, study_tasteSpeed);
			StreamUtil.WriteInt(os, study_charmSpeed);
			StreamUtil.WriteInt(os, study_boroSpeed);
			StreamUtil.WriteInt(os, study_tasteMax);
			StreamUtil.WriteInt(os, study_charmMax);
			StreamUtil.WriteInt(os, study_tasteMin);
			StreamUtil.WriteInt(os, study_charmMin);
			StreamUtil.WriteInt(os, study_pt_taste);
			StreamUtil.WriteInt(os, study_pt_charm);
			StreamUtil.WriteInt(os, study_studyRank);
			if (PlayerData.menuDev_selectClerk != null)
			{
				StreamUtil.WriteInt(os, PlayerData.menuDev_selectClerk.id_);
			}
			else
			{
				StreamUtil.WriteInt(os, -1);
			}
			if (PlayerData.menuDev_selectMenu != null)
			{
				StreamUtil.WriteInt(os, PlayerData.menuDev_selectMenu.id_);
			}
			else
			{
				StreamUtil.WriteInt(os, -1);
			}
			if (PlayerData.menuDev_selectFood[0] != null)
			{
				StreamUtil.WriteInt(os, PlayerData.menuDev_selectFood[0].id_);
			}
			else
			{
				StreamUtil.WriteInt(os, -1);
			}
			if (PlayerData.menuDev_selectFood[1] != null)
			{
				StreamUtil.WriteInt(os, PlayerData.menuDev_selectFood[1].id_);
			}
			else
			{
				StreamUtil.WriteInt(os, -1);
			}
			StreamUtil.WriteInt(os, guest_task);
			StreamUtil.WriteInt(os, guest_state);
			StreamUtil.WriteInt(os, extendable_num_);
			for (int storeIndex = 0; storeIndex < this.APPEAR_RATE.Length; storeIndex++)
			{
				StreamUtil.WriteInt(os, this.APPEAR_RATE[storeIndex]);
			}
			for (int storeIndex = 0; storeIndex < this.APPEAR_NUM.Length; storeIndex++)
			{
				StreamUtil.WriteInt(os, this.APPEAR_NUM[storeIndex]);
			}
			// Each sale entry writes its food index and quantity as shorts.
			StreamUtil.WriteShort(os, (short)pumpkin_releaseFlg);
			StreamUtil.WriteShort(os, (short)this.pumpkin_sellItem.Size());
			for (int itemIndex = 0; itemIndex < this.pumpkin_sellItem.Size(); itemIndex++)
			{
				int[] sellItem = (int[])this.pumpkin_sellItem.ElementAt(itemIndex);
				StreamUtil.WriteShort(os, (short)sellItem[0]);
				StreamUtil.WriteShort(os, (short)sellItem[1]);
			}
			StreamUtil.WriteInt(os, this.flg_storePopularOver50);
			StreamUtil.WriteInt(os, this.flg_androidAddEvent);
			StreamUtil.WriteShort(os, (short)this.bgmId_);
			StreamUtil.WriteShort(os, (short)this.btm_state);
			// The graph parameters lie in 0..100 after SetMDevGraphParam, so shorts can hold them.
			for (int paramIndex = 0; paramIndex < PlayerData.mdev_graphParam1.Length; paramIndex++)
			{
				StreamUtil.WriteShort(os, (short)PlayerData.mdev_graphParam1[paramIndex]);
			}
			for (int paramIndex = 0; paramIndex < PlayerData.mdev_graphParam2.Length; paramIndex++)
			{
				StreamUtil.WriteShort(os, (short)PlayerData.mdev_graphParam2[paramIndex]);
			}
		}

		/// <summary>
		/// Reads into arrays that are already allocated, so their lengths, not the stream, decide
		/// how many values are read; they must have the shapes Serialize wrote.
		/// </summary>
		public void Deserialize(InputStream stream)
		{
			// Slots are rebuilt as exactly three. A stored -1 restores an empty slot, and any
			// other id indexes apdat_.store_.
			this.now_store = new Store[3];
			for (int i = 0; i < this.now_store.Length; i++)
			{
				int storeId = StreamUtil.ReadInt(stream);
				if (storeId == -1)
				{
					this.now_store[i] = null;
				}
				else
				{
					this.now_store[i] = this.apdat_.store_[storeId];
				}
			}
			this.nowStoreNum = StreamUtil.ReadInt(stream);
			for (int j = 0; j < this.player_income.Length; j++)
			{
				for (int k = 0; k < this.player_income[j].Length; k++)
				{
					for (int l = 0; l < this.player_income[j][k].Length; l++)
					{
						for (int m = 0; m < this.player_income[j][k][l].Length; m++)
						{
							this.player_income[j][k][l][m] = StreamUtil.ReadInt(stream);
						}
					}
				}
			}
			for (int n = 0; n < this.player_report.Length; n++)
			{
				for (int year = 0; year < this.player_report[n].Length; year++)
				{
					for (int month = 0; month < this.player_report[n][year].Length; month++)
					{
						for (int inOut = 0; inOut < this.player_report[n][year][month].Length; inOut++)
						{
							this.player_report[n][year][month][inOut] = StreamUtil.ReadInt(stream);
						}
					}
				}
			}
			for (int storeIndex = 0; storeIndex < this.player_restComeNum.Length; storeIndex++)
			{
				for (int month = 0; month < this.player_restComeNum[storeIndex].Length; month++)
				{
					this.player_restComeNum[storeIndex][month] = StreamUtil.ReadInt(stream);
				}
			}
			this.player_restComeNumTotal = StreamUtil.ReadInt(stream);
			this.player_yearhighIncome = StreamUtil.ReadLong(stream);
			// The clerk lists are emptied first, so loading over a running game keeps no old ids.
			if (this.clerks.Size() > 0)
			{
				this.clerks.RemoveAllElements();
			}
			if (this.clerks_stock.Size() > 0)
			{
				this.clerks_stock.RemoveAllElements();
			}
			int clerkCount = StreamUtil.ReadShort(stream);
			for (int clerkIndex = 0; clerkIndex < clerkCount; clerkIndex++)
			{
				this.clerks.AddElement(new JInteger(StreamUtil.ReadShort(stream)));
			}
			clerkCount = StreamUtil.ReadShort(stream);
			for (int stockIndex = 0; stockIndex < clerkCount; stockIndex++)
			{
				this.clerks_stock.AddElement(new JInteger(StreamUtil.ReadShort(stream)));
			}
			PlayerData.kitchen_clerk.Deserialize(stream);
			PlayerData.study_state = StreamUtil.ReadInt(stream);
			this.study_pt = StreamUtil.ReadInt(stream);
			this.study_evaDevelSpeed = StreamUtil.ReadInt(stream);
			this.study_tasteSpeed = StreamUtil.ReadInt(stream);
			this.study_charmSpeed = StreamUtil.ReadInt(stream);
			this.study_boroSpeed = StreamUtil.ReadInt(stream);
			this.study_tasteMax = StreamUtil.ReadInt(stream);
			this.study_charmMax = StreamUtil.ReadInt(stream);
			this.study_tasteMin = StreamUtil.ReadInt(stream);
			this.study_charmMin = StreamUtil.ReadInt(stream);
			this.study_pt_taste = StreamUtil.ReadInt(stream);
			this.study_pt_charm = StreamUtil.ReadInt(stream);
			this.study_studyRank = StreamUtil.ReadInt(stream);
			// Each stored id becomes an element of AppData's clerk, menu or food table, and -1
			// gives null.
			int selectId = StreamUtil.ReadInt(stream);
			if (selectId != -1)
			{
				PlayerData.menuDev_selectClerk = this.apdat_.clerkData_[selectId];
			}
			else
			{
				PlayerData.menuDev_selectClerk = null;
			}
			selectId = StreamUtil.ReadInt(stream);
			if (selectId != -1)
			{
				PlayerData.menuDev_selectMenu = this.apdat_.menu_[selectId];
			}
			else
			{
				PlayerData.menuDev_selectMenu = null;
			}
			selectId = StreamUtil.ReadInt(stream);
			if (selectId != -1)
			{
				PlayerData.menuDev_selectFood[0] = this.apdat_.food_[selectId];
			}
			else
			{
				PlayerData.menuDev_selectFood[0] = null;
			}
			selectId = StreamUtil.ReadInt(stream);
			if (selectId != -1)
			{
				PlayerData.menuDev_selectFood[1] = this.apdat_.food_[selectId];
			}
			else
			{
				PlayerData.menuDev_selectFood[1] = null;
			}
			this.guest_task = StreamUtil.ReadInt(stream);
			this.guest_state = StreamUtil.ReadInt(stream);
			this.extendable_num_ = StreamUtil.ReadInt(stream);
			for (int storeIndex = 0; storeIndex < this.APPEAR_RATE.Length; storeIndex++)
			{
				this.APPEAR_RATE[storeIndex] = StreamUtil.ReadInt(stream);
			}
			for (int storeIndex = 0; storeIndex < this.APPEAR_NUM.Length; storeIndex++)
			{
				this.APPEAR_NUM[storeIndex] = StreamUtil.ReadInt(stream);
			}
			this.pumpkin_releaseFlg = StreamUtil.ReadShort(stream);
			// Mask 1 is forced on after loading, as Setting also does, so the first food group is
			// always available for sale.
			if (!BitUtil.Check(this.pumpkin_releaseFlg, 1))
			{
				this.pumpkin_releaseFlg = BitUtil.On(this.pumpkin_releaseFlg, 1);
			}
			int itemCount = StreamUtil.ReadShort(stream);
			for (int itemIndex = 0; itemIndex < itemCount; itemIndex++)
			{
				int[] sellItem = new int[2];
				sellItem[0] = StreamUtil.ReadShort(stream);
				sellItem[1] = StreamUtil.ReadShort(stream);
				this.pumpkin_sellItem.AddElement(sellItem);
			}
			this.flg_storePopularOver50 = StreamUtil.ReadInt(stream);
			this.flg_androidAddEvent = StreamUtil.ReadInt(stream);
			this.bgmId_ = StreamUtil.ReadShort(stream);
			this.btm_state = StreamUtil.ReadShort(stream);
			for (int paramIndex = 0; paramIndex < PlayerData.mdev_graphParam1.Length; paramIndex++)
			{
				PlayerData.mdev_graphParam1[paramIndex] = StreamUtil.ReadShort(stream);
			}
			for (int paramIndex = 0; paramIndex < PlayerData.mdev_graphParam2.Length; paramIndex++)
			{
				PlayerData.mdev_graphParam2[paramIndex] = StreamUtil.ReadShort(stream);
			}
			// The rolling numbers get the loaded values as both start and end, so the panel shows
			// them without animating; the frame counter at index 2 is left unchanged.
			this.mdev_expect = new Menu();
			for (int i = 0; i < 2; i++)
			{
				this.mdev_cnt_taste[i] = this.study_pt_taste;
				this.mdev_cnt_charm[i] = this.study_pt_charm;
			}
		}

		/// <summary>
		/// Must run before Setting, which fills the freshly allocated slots through AddNewStore.
		/// </summary>
		public void NewGame()
		{
			this.Init2();
			this.now_store = new Store[3];
			this.nowStoreNum = 0;
			Store.NewGame();
			PlayerData.DEBUG_MENU_OPEN = false;
		}

		/// <summary>
		/// Builds the opening layout: up to three stores flagged with mask 2, then up to three
		/// starting menus, then the food sale list and the appearance data for every slot.
		/// </summary>
		public void Setting()
		{
			AppData.maps_ = new Map[3];
			int nowStoreIndex = 0;
			for (int i = 0; i < this.apdat_.store_.Length; i++)
			{
				if (BitUtil.Check(this.apdat_.store_[i].flag_, 2))
				{
					this.AddNewStore(nowStoreIndex, i, 0);
					nowStoreIndex++;
					if (nowStoreIndex >= 3)
					{
						break;
					}
				}
			}
			Store.Setting();
			// Marks the current store's map with mask 4.
			Map map = this.apdat_.GetMaps()[this.apdat_.GetNowStoreIndex()];
			map.flag_ = BitUtil.On(map.flag_, 4);
			int menuSetIndex = 0;
			for (int j = 0; j < this.apdat_.menu_.Length; j++)
			{
				// + binds tighter than <<, so the mask is 1 << (1 + initMenuSelect_): 2 for choice
				// 0 and 4 for choice 1.
				if (BitUtil.Check(this.apdat_.menu_[j].flag_, 1 << 1 + this.initMenuSelect_))
				{
					Menu.FindMenu(this.apdat_.menu_[j]);
					this.apdat_.menu_[j].new_ = false;
					// The menu goes into slot menuSetIndex of each store that has room. The loop
					// stops early once the menu's haveNum_ reaches 0 after SetMenuSet.
					for (int k = 0; k < this.now_store.Length; k++)
					{
						if (this.now_store[k] != null)
						{
							if (this.now_store[k].menu_set.Length > menuSetIndex)
							{
								Menu.SetMenuSet(this.now_store[k], menuSetIndex, this.apdat_.menu_[j]);
								if (this.apdat_.menu_[j].haveNum_ == 0)
								{
									break;
								}
							}
						}
					}
					// menuSetIndex advances only for matching menus, so the first three matches
					// fill slots 0, 1 and 2.
					menuSetIndex++;
					if (menuSetIndex >= 3)
					{
						break;
					}
				}
			}
			this.mdev_expect = new Menu();
			this.pumpkin_releaseFlg = BitUtil.On(this.pumpkin_releaseFlg, 1);
			this.Update_pumpkinSellItem();
			for (int l = 0; l < 3; l++)
			{
				this.SetHumanAppearData(l);
			}
		}

		/// <summary>
		/// -1 in every field means no clerk has been picked; Proc_clerkChange reads these fields as
		/// the first side of a swap.
		/// </summary>
		public void ClearCatchClerk()
		{
			this.s1_page = -1;
			this.s1_page2 = -1;
			this.s1_aryIndex = -1;
			this.s1_clerkId = -1;
		}

		/// <summary>
		/// Swaps the clerk picked in the s1 fields with the one at the s2 position. Each side is a
		/// store slot (page &gt;= 0, with page2 1 for kitchen or 2 for hall) or the stock list
		/// (page &lt; 0). Slot arrays change first, then the human manager, then the clerks' store
		/// indices.
		/// </summary>
		public void Proc_clerkChange(int s2_page, int s2_page2, int s2_aryIndex, int s2_clerkId)
		{
			if (this.s1_page >= 0)
			{
				Store store = this.now_store[this.s1_page];
				if (this.s1_page2 == 1)
				{
					// The s1 position receives s2's clerk. A kitchen place sets jobInfo_ to 2 and
					// a hall place sets it to 1, the reverse of page2's numbering.
					store.clerk_kitchen[this.s1_aryIndex] = s2_clerkId;
				}
				else if (this.s1_page2 == 2)
				{
					store.clerk_hall[this.s1_aryIndex] = s2_clerkId;
				}
				if (s2_clerkId != -1)
				{
					ClerkData clerkData = this.apdat_.clerkData_[s2_clerkId];
					if (this.s1_page2 == 1)
					{
						clerkData.jobInfo_ = 2;
					}
					else if (this.s1_page2 == 2)
					{
						clerkData.jobInfo_ = 1;
					}
				}
			}
			else
			{
				// In the stock list the entry at s1_aryIndex is replaced in place. When the
				// incoming id is -1 nothing is inserted, so the list shrinks by one.
				this.clerks_stock.RemoveElement((JInteger)this.clerks_stock.ElementAt(this.s1_aryIndex));
				if (s2_clerkId != -1)
				{
					this.clerks_stock.InsertElementAt(new JInteger(s2_clerkId), this.s1_aryIndex);
				}
			}
			if (s2_page >= 0)
			{
				Store store = this.now_store[s2_page];
				if (s2_page2 == 1)
				{
					store.clerk_kitchen[s2_aryIndex] = this.s1_clerkId;
				}
				else if (s2_page2 == 2)
				{
					store.clerk_hall[s2_aryIndex] = this.s1_clerkId;
				}
				if (this.s1_clerkId != -1)
				{
					ClerkData clerkData = this.apdat_.clerkData_[this.s1_clerkId];
					if (s2_page2 == 1)
					{
						clerkData.jobInfo_ = 2;
					}
					else if (s2_page2 == 2)
					{
						clerkData.jobInfo_ = 1;
					}
					// Event 170 fires once, the first time a clerk lands in a role its job lacks:
					// mask 4 is checked for hall work and mask 2 for kitchen work.
					if (!this.apdat_.CheckAlreadyEvent(170))
					{
						bool jobMatches = false;
						if (clerkData.jobInfo_ == 1)
						{
							if (BitUtil.Check(clerkData.job_.flag_, 4))
							{
								jobMatches = true;
							}
						}
						else if (BitUtil.Check(clerkData.job_.flag_, 2))
						{
							jobMatches = true;
						}
						if (!jobMatches)
						{
							this.apdat_.ExecEvent(170, null, null);
						}
					}
				}
			}
			else
			{
				this.clerks_stock.RemoveElement((JInteger)this.clerks_stock.ElementAt(s2_aryIndex));
				if (this.s1_clerkId != -1)
				{
					this.clerks_stock.InsertElementAt(new JInteger(this.s1_clerkId), s2_aryIndex);
				}
			}
			// Human objects follow the arrays. Each moved clerk leaves its old store's list and
			// joins the new store's list with job info 2 for kitchen or 1 for hall.
			if (this.s1_clerkId != -1)
			{
				if (this.s1_page >= 0)
				{
					this.apdat_.hm.RemoveClerk(this.s1_page, this.s1_clerkId);
				}
				if (s2_page >= 0)
				{
					int jobInfo;
					if (s2_page2 == 1)
					{
						jobInfo = 2;
					}
					else
					{
						jobInfo = 1;
					}
					this.apdat_.hm.AddClerk(s2_page, jobInfo, this.s1_clerkId);
				}
			}
			if (s2_clerkId != -1)
			{
				if (s2_page >= 0)
				{
					this.apdat_.hm.RemoveClerk(s2_page, s2_clerkId);
				}
				if (this.s1_page >= 0)
				{
					int jobInfo;
					if (this.s1_page2 == 1)
					{
						jobInfo = 2;
					}
					else
					{
						jobInfo = 1;
					}
					this.apdat_.hm.AddClerk(this.s1_page, jobInfo, s2_clerkId);
				}
			}
			this.SetClerkBelongStoreId();
		}

		/// <summary>
		/// Empties the slot at aryIndex of the given store, where jobInfo 1 clears a kitchen place
		/// and 2 a hall place. The clerk then goes to the stock list unless IndexOf already finds
		/// it there.
		/// </summary>
		public void Proc_clerkStock(int page_id, int jobInfo, int aryIndex, int clerk_id)
		{
			if (page_id >= 0)
			{
				Store store = this.now_store[page_id];
				if (jobInfo == 1)
				{
					store.clerk_kitchen[aryIndex] = -1;
				}
				else if (jobInfo == 2)
				{
					store.clerk_hall[aryIndex] = -1;
				}
			}
			JInteger stockEntry = new JInteger(clerk_id);
			if (clerk_id != -1 && this.clerks_stock.IndexOf(stockEntry) == -1)
			{
				this.clerks_stock.AddElement(stockEntry);
			}
			if (clerk_id != -1 && page_id >= 0)
			{
				this.apdat_.hm.RemoveClerk(page_id, clerk_id);
			}
			this.SetClerkBelongStoreId();
		}

		/// <summary>
		/// Binds a store to a slot and loads its map from the archive record, choosing the .gmap
		/// file by extend_param. Exceptions are logged and not rethrown, so the caller always
		/// continues.
		/// </summary>
		public void AddNewStore(int nowStore_index, int store_index, int extend_param)
		{
			try
			{
				this.now_store[nowStore_index] = this.apdat_.store_[store_index];
				this.now_store[nowStore_index].Init();
				// The count goes up before the map loads; MoveStore and ExtendStore rely on this
				// to balance their own decrement.
				this.nowStoreNum++;
				JarInflater jarInflater = new JarInflater(RecordStore.ReadRecord(1, 4));
				Map[] maps = this.apdat_.GetMaps();
				maps[nowStore_index] = new Map(nowStore_index);
				byte[] data = jarInflater.GetData(this.now_store[nowStore_index].init_fileName[extend_param] + ".gmap");
				maps[nowStore_index].Init(JString.New(data), this.now_store[nowStore_index]);
			}
			catch (Exception ex)
			{
				Log.Info(ex);
			}
		}

		/// <summary>
		/// Replaces the store in a slot with another store id while keeping clerks and menus.
		/// Assignments are copied to scratch arrays sized by the old store's capacity, and
		/// furniture goes back to inventory. The slot is then rebuilt by AddNewStore at the new
		/// store's extension level, and SetStoreMoveData restores whatever fits.
		/// </summary>
		public void MoveStore(int moveStore_index, int nextStoreId)
		{
			if (this.now_store[moveStore_index] != null)
			{
				Store store = this.now_store[moveStore_index];
				int nextExtendNum = this.apdat_.store_[nextStoreId].extend_num;
				int menuCapa = store.capa_menuNum_[store.extend_num];
				int kitchenCapa = store.capa_kitNum_[store.extend_num];
				int hallCapa = store.capa_hallNum_[store.extend_num];
				this.menuList = new int[menuCapa];
				this.menuListStock = new int[menuCapa];
				this.clerkList_kitchen = new int[kitchenCapa];
				this.clerkList_hall = new int[hallCapa];
				for (int i = 0; i < this.menuList.Length; i++)
				{
					this.menuList[i] = 99;
					this.menuListStock[i] = 0;
				}
				for (int j = 0; j < this.clerkList_kitchen.Length; j++)
				{
					this.clerkList_kitchen[j] = -1;
				}
				for (int k = 0; k < this.clerkList_hall.Length; k++)
				{
					this.clerkList_hall[k] = -1;
				}
				for (int l = 0; l < this.clerkList_kitchen.Length; l++)
				{
					this.clerkList_kitchen[l] = store.clerk_kitchen[l];
				}
				for (int m = 0; m < this.clerkList_hall.Length; m++)
				{
					this.clerkList_hall[m] = store.clerk_hall[m];
					if (Config.PRINT)
					{
						Log.Info(string.Concat(new object[]
						{
							"■PlayerData.java moveStore() clerkList_hall[",
							m,
							"] = ",
							this.clerkList_hall[m],
							", clerkList_hall.length = ",
							this.clerkList_hall.Length
						}), null);
					}
				}
				for (int n = 0; n < this.menuList.Length; n++)
				{
					this.menuList[n] = store.menu_set[n];
					this.menuListStock[n] = store.menu_stock[n];
				}
				Map map = this.apdat_.GetMaps()[moveStore_index];
				// Placed furniture is returned to inventory before the map is dropped, so haveNum_
				// keeps counting it.
				for (int nodeIndex = 0; nodeIndex < map.setmath_node.Length; nodeIndex++)
				{
					SetMath setMath = map.setmath_node[nodeIndex];
					if (setMath.furniture_set != null)
					{
						setMath.furniture_set.haveNum_++;
						setMath.furniture_set = null;
					}
				}
				store = null;
				this.apdat_.GetMaps()[moveStore_index] = null;
				this.apdat_.hm.RemoveHMObj(moveStore_index);
				// AddNewStore adds one again, so the count ends up unchanged.
				this.nowStoreNum--;
				this.AddNewStore(moveStore_index, nextStoreId, nextExtendNum);
				store = this.now_store[moveStore_index];
				this.SetStoreMoveData(store, moveStore_index);
			}
		}

		/// <summary>
		/// Rebuilds the same store one extension level up, at most level 2, keeping its clerks and
		/// menus. The scratch arrays take the new capacity, and copying stops at the old array
		/// length, so new places stay at -1 or 99. Example: growing from 3 to 5 places leaves
		/// places 3 and 4 empty.
		/// </summary>
		public void ExtendStore(int extendStore_index)
		{
			if (this.now_store[extendStore_index] != null)
			{
				Store store = this.now_store[extendStore_index];
				int id_ = store.id_;
				store.extend_num = AppData.ClampMax(store.extend_num + 1, 2);
				int extend_num = store.extend_num;
				int menuCapa = store.capa_menuNum_[extend_num];
				int kitchenCapa = store.capa_kitNum_[extend_num];
				int hallCapa = store.capa_hallNum_[extend_num];
				this.menuList = new int[menuCapa];
				this.menuListStock = new int[menuCapa];
				this.clerkList_kitchen = new int[kitchenCapa];
				this.clerkList_hall = new int[hallCapa];
				for (int i = 0; i < this.menuList.Length; i++)
				{
					this.menuList[i] = 99;
					this.menuListStock[i] = 0;
				}
				for (int j = 0; j < this.clerkList_kitchen.Length; j++)
				{
					this.clerkList_kitchen[j] = -1;
				}
				for (int k = 0; k < this.clerkList_hall.Length; k++)
				{
					this.clerkList_hall[k] = -1;
				}
				for (int l = 0; l < this.clerkList_kitchen.Length; l++)
				{
					if (l >= store.clerk_kitchen.Length)
					{
						break;
					}
					this.clerkList_kitchen[l] = store.clerk_kitchen[l];
				}
				for (int m = 0; m < this.clerkList_hall.Length; m++)
				{
					if (m >= store.clerk_hall.Length)
					{
						break;
					}
					this.clerkList_hall[m] = store.clerk_hall[m];
				}
				for (int n = 0; n < this.menuList.Length; n++)
				{
					if (n >= store.menu_set.Length)
					{
						break;
					}
					this.menuList[n] = store.menu_set[n];
					this.menuListStock[n] = store.menu_stock[n];
				}
				Map map = this.apdat_.GetMaps()[extendStore_index];
				for (int nodeIndex = 0; nodeIndex < map.setmath_node.Length; nodeIndex++)
				{
					SetMath setMath = map.setmath_node[nodeIndex];
					if (setMath.furniture_set != null)
					{
						setMath.furniture_set.haveNum_++;
						setMath.furniture_set = null;
					}
				}
				store = null;
				this.apdat_.GetMaps()[extendStore_index] = null;
				this.apdat_.hm.RemoveHMObj(extendStore_index);
				this.nowStoreNum--;
				this.AddNewStore(extendStore_index, id_, extend_num);
				store = this.now_store[extendStore_index];
				this.SetStoreMoveData(store, extendStore_index);
			}
		}

		/// <summary>
		/// Reallocates the slot arrays for the store's capacity and restores the scratch lists
		/// index by index. Anything beyond the new capacity goes back: clerks to the stock list,
		/// menus to inventory. Example: four kitchen clerks moved into a capacity of two send the
		/// clerks at indices 2 and 3 to stock.
		/// </summary>
		private void SetStoreMoveData(Store move_store, int moveStore_index)
		{
			int extend_num = move_store.extend_num;
			move_store.menu_set = new int[move_store.capa_menuNum_[extend_num]];
			move_store.menu_stock = new int[move_store.capa_menuNum_[extend_num]];
			move_store.clerk_kitchen = new int[move_store.capa_kitNum_[extend_num]];
			move_store.clerk_hall = new int[move_store.capa_hallNum_[extend_num]];
			for (int i = 0; i < move_store.menu_set.Length; i++)
			{
				move_store.menu_set[i] = 99;
				move_store.menu_stock[i] = 0;
			}
			for (int j = 0; j < move_store.clerk_kitchen.Length; j++)
			{
				move_store.clerk_kitchen[j] = -1;
			}
			for (int k = 0; k < move_store.clerk_hall.Length; k++)
			{
				move_store.clerk_hall[k] = -1;
			}
			for (int l = 0; l < this.clerkList_kitchen.Length; l++)
			{
				int clerkId = this.clerkList_kitchen[l];
				if (clerkId != -1)
				{
					if (l < move_store.clerk_kitchen.Length)
					{
						move_store.clerk_kitchen[l] = clerkId;
						// hm receives job info 2 for kitchen and 1 for hall, matching the jobInfo_
						// convention used everywhere in this class.
						this.apdat_.hm.AddClerk(moveStore_index, 2, clerkId);
					}
					else
					{
						this.clerks_stock.AddElement(new JInteger(clerkId));
					}
				}
			}
			for (int m = 0; m < this.clerkList_hall.Length; m++)
			{
				int clerkId = this.clerkList_hall[m];
				if (clerkId != -1)
				{
					if (m < move_store.clerk_hall.Length)
					{
						move_store.clerk_hall[m] = clerkId;
						this.apdat_.hm.AddClerk(moveStore_index, 1, clerkId);
					}
					else
					{
						this.clerks_stock.AddElement(new JInteger(clerkId));
					}
				}
			}
			// Runs before the menus are handled, since it depends only on the clerk arrays and the
			// stock list.
			this.SetClerkBelongStoreId();
			for (int n = 0; n < this.menuList.Length; n++)
			{
				if (n < move_store.menu_set.Length)
				{
					move_store.menu_set[n] = this.menuList[n];
					move_store.menu_stock[n] = this.menuListStock[n];
				}
				else if (this.menuList[n] != 99)
				{
					Log.Info("menuList[" + n + "] = " + this.menuList[n], null);
					// A menu that no longer fits returns its stock to stock_all and one unit to
					// haveNum_, capped at 99.
					Menu menu = AppData.GetInstance().menu_[this.menuList[n]];
					menu.stock_all += this.menuListStock[n];
					menu.haveNum_ = AppData.ClampMax(menu.haveNum_ + 1, 99);
				}
			}
		}

		/// <summary>
		/// Clears a slot together with its map and human objects; the last remaining store cannot
		/// be removed. If the removed slot was the current one, the first occupied slot becomes
		/// current and its map is loaded.
		/// </summary>
		public void RemoveStore(int removeStore_index)
		{
			if (this.nowStoreNum == 1)
			{
				this.apdat_.Push(SubForm.MakeDialog("それ以上撤去できません"));
			}
			else if (this.now_store[removeStore_index] != null)
			{
				this.now_store[removeStore_index] = null;
				this.apdat_.GetMaps()[removeStore_index] = null;
				this.apdat_.hm.RemoveHMObj(removeStore_index);
				this.nowStoreNum--;
				int nowStoreIndex = this.apdat_.GetNowStoreIndex();
				if (removeStore_index == nowStoreIndex)
				{
					int nextStoreIndex = 0;
					for (int i = 0; i < this.now_store.Length; i++)
					{
						if (this.now_store[i] != null)
						{
							nextStoreIndex = i;
							break;
						}
					}
					this.apdat_.SetNowStoreIndex(nextStoreIndex);
					this.apdat_.ChangeMap(nextStoreIndex);
					this.apdat_.frmGame_.SetAllDraw();
				}
			}
		}

		/// <summary>
		/// Recomputes each store's clerk-derived values from its slot arrays and human list. It
		/// sets the kitchen role alternation and the staffing flags, then the best popularity skill
		/// per group, the experience bonus and the menu category bonuses. The store evaluation
		/// comes last.
		/// </summary>
		public void RefreshStoreParam()
		{
			for (int i = 0; i < this.now_store.Length; i++)
			{
				if (this.now_store[i] != null)
				{
					int kitchenCount = 0;
					Vector clerks_s = this.apdat_.hm.GetClerks_s(i);
					for (int j = 0; j < clerks_s.Size(); j++)
					{
						Human human = (Human)clerks_s.ElementAt(j);
						// Kitchen clerks alternate between job_info 2 and 3 in list order, and
						// ClerkData.jobInfo_ mirrors the value. Example: three kitchen clerks get
						// 2, 3, 2.
						if (human.job_info == 2 || human.job_info == 3)
						{
							if (kitchenCount % 2 == 0)
							{
								human.job_info = 2;
								this.apdat_.clerkData_[human.data_index].jobInfo_ = 2;
								kitchenCount++;
							}
							else
							{
								human.job_info = 3;
								this.apdat_.clerkData_[human.data_index].jobInfo_ = 3;
								kitchenCount++;
							}
						}
					}
					this.now_store[i].SetClerkEva();
					// 12 is masks 4 and 8 together. Any hall clerk clears 8 and any other clerk
					// clears 4, so a mask that stays set means that kind of staff is missing.
					this.now_store[i].flag_ = BitUtil.On(this.now_store[i].flag_, 12);
					for (int k = 0; k < clerks_s.Size(); k++)
					{
						Human human = (Human)clerks_s.ElementAt(k);
						if (human.job_info == 1)
						{
							this.now_store[i].flag_ = BitUtil.Off(this.now_store[i].flag_, 8);
						}
						else
						{
							this.now_store[i].flag_ = BitUtil.Off(this.now_store[i].flag_, 4);
						}
					}
					// For each of the six groups, the store takes the highest skill effect 4 + l
					// among all placed clerks, not the sum.
					for (int l = 0; l < 6; l++)
					{
						int maxEffect = 0;
						for (int m = 0; m < this.now_store[i].clerk_kitchen.Length; m++)
						{
							if (this.now_store[i].clerk_kitchen[m] != -1)
							{
								ClerkData clerkData = this.apdat_.clerkData_[this.now_store[i].clerk_kitchen[m]];
								int skillEffect = Skill.GetSkillEffect(4 + l, clerkData);
								if (maxEffect < skillEffect)
								{
									maxEffect = skillEffect;
								}
							}
						}
						for (int n = 0; n < this.now_store[i].clerk_hall.Length; n++)
						{
							if (this.now_store[i].clerk_hall[n] != -1)
							{
								ClerkData clerkData = this.apdat_.clerkData_[this.now_store[i].clerk_hall[n]];
								int skillEffect = Skill.GetSkillEffect(4 + l, clerkData);
								if (maxEffect < skillEffect)
								{
									maxEffect = skillEffect;
								}
							}
						}
						this.now_store[i].popular_skill_[l] = maxEffect;
					}
					int expUp = 0;
					for (int kitchenIndex = 0; kitchenIndex < this.now_store[i].clerk_kitchen.Length; kitchenIndex++)
					{
						if (this.now_store[i].clerk_kitchen[kitchenIndex] != -1)
						{
							ClerkData clerkData = this.apdat_.clerkData_[this.now_store[i].clerk_kitchen[kitchenIndex]];
							expUp += Skill.GetSkillEffect(10, clerkData);
						}
					}
					for (int hallIndex = 0; hallIndex < this.now_store[i].clerk_hall.Length; hallIndex++)
					{
						if (this.now_store[i].clerk_hall[hallIndex] != -1)
						{
							ClerkData clerkData = this.apdat_.clerkData_[this.now_store[i].clerk_hall[hallIndex]];
							expUp += Skill.GetSkillEffect(10, clerkData);
						}
					}
					// Skill 10 effects are summed over the placed clerks and capped at 10.
					expUp = AppData.ClampMax(expUp, 10);
					this.now_store[i].expUp_skill_ = expUp;
					// Category 0 is skipped. Category c sums skill effect 12 + c, so category 1
					// uses skill 13.
					for (int category = 1; category < Menu.CATEGORY_M_NAME.Length; category++)
					{
						int categoryUp = 0;
						for (int kitchenIndex = 0; kitchenIndex < this.now_store[i].clerk_kitchen.Length; kitchenIndex++)
						{
							if (this.now_store[i].clerk_kitchen[kitchenIndex] != -1)
							{
								ClerkData clerkData = this.apdat_.clerkData_[this.now_store[i].clerk_kitchen[kitchenIndex]];
								categoryUp += Skill.GetSkillEffect(13 + category - 1, clerkData);
							}
						}
						for (int hallIndex = 0; hallIndex < this.now_store[i].clerk_hall.Length; hallIndex++)
						{
							if (this.now_store[i].clerk_hall[hallIndex] != -1)
							{
								ClerkData clerkData = this.apdat_.clerkData_[this.now_store[i].clerk_hall[hallIndex]];
								categoryUp += Skill.GetSkillEffect(13 + category - 1, clerkData);
							}
						}
						this.now_store[i].menuCateUp_skill_[category] = categoryUp;
					}
					for (int kitchenIndex = 0; kitchenIndex < this.now_store[i].clerk_kitchen.Length; kitchenIndex++)
					{
						if (this.now_store[i].clerk_kitchen[kitchenIndex] != -1)
						{
							this.apdat_.clerkData_[this.now_store[i].clerk_kitchen[kitchenIndex]].new_ = false;
						}
					}
					for (int hallIndex = 0; hallIndex < this.now_store[i].clerk_hall.Length; hallIndex++)
					{
						if (this.now_store[i].clerk_hall[hallIndex] != -1)
						{
							this.apdat_.clerkData_[this.now_store[i].clerk_hall[hallIndex]].new_ = false;
						}
					}
					// SetStoreEva runs last, after every input above has been updated.
					this.now_store[i].SetStoreEva(i);
				}
			}
		}

		/// <summary>
		/// Steps the slot selection backward or forward on a key pulse, wrapping around and
		/// skipping empty slots. Example with slots [A, null, C]: stepping back from 0 gives 2, and
		/// stepping forward from 0 also gives 2. At least one slot must be occupied, because the
		/// search loops until it finds one.
		/// </summary>
		public int SelectMoveStoreIndex(int select)
		{
			if (this.canvas_.CheckKeyPulse(65536))
			{
				for (;;)
				{
					select = (select - 1 + this.now_store.Length) % this.now_store.Length;
					if (this.now_store[select] != null)
					{
						break;
					}
				}
			}
			if (this.canvas_.CheckKeyPulse(262144) || this.apdat_.IsPushSoftLabel(7))
			{
				for (;;)
				{
					select = (select + 1) % this.now_store.Length;
					if (this.now_store[select] != null)
					{
						break;
					}
				}
			}
			return select;
		}

		/// <summary>
		/// Same search, driven by the vertical keys.
		/// </summary>
		public int SelectMoveStoreIndexUpDown(int select)
		{
			if (this.canvas_.CheckKeyPulse(524288))
			{
				for (;;)
				{
					select = (select - 1 + this.now_store.Length) % this.now_store.Length;
					if (this.now_store[select] != null)
					{
						break;
					}
				}
			}
			if (this.canvas_.CheckKeyPulse(131072))
			{
				for (;;)
				{
					select = (select + 1) % this.now_store.Length;
					if (this.now_store[select] != null)
					{
						break;
					}
				}
			}
			return select;
		}

		/// <summary>
		/// Sets up a development run from the current menu toward the target develFinsh_menu. Each
		/// speed is target minus current, with a floor of 2000. Example: target taste 30000 and
		/// charm 20000 give a study_boroSpeed of -(50000) / 2 / 10 = -2500.
		/// </summary>
		public void Start_developMenu(Menu menu, Food food1, Food food2)
		{
			Menu.CookStart_setValue(menu, PlayerData.develFinsh_menu, food1, food2);
			PlayerData.ChangeStudyState(PlayerData.STATE_STUDY_REGISTWAIT);
			this.study_pt = 0;
			this.study_tasteSpeed = PlayerData.develFinsh_menu.menu_param_[Menu.MENUPARAM_TASTE] - menu.menu_taste_;
			this.study_charmSpeed = PlayerData.develFinsh_menu.menu_param_[Menu.MENUPARAM_CHARM] - menu.menu_charm_;
			int minSpeed = 2000;
			if (this.study_tasteSpeed < minSpeed)
			{
				this.study_tasteSpeed = minSpeed;
			}
			if (this.study_charmSpeed < minSpeed)
			{
				this.study_charmSpeed = minSpeed;
			}
			this.study_boroSpeed = -(PlayerData.develFinsh_menu.menu_param_[Menu.MENUPARAM_TASTE] + PlayerData.develFinsh_menu.menu_param_[Menu.MENUPARAM_CHARM]) / 2 / 10;
			// Menu maxima are whole numbers while the study values run in thousandths, hence the
			// factor of 1000.
			this.study_tasteMax = menu.menu_param_[Menu.MENUPARAM_TASTEMAX] * 1000;
			this.study_charmMax = menu.menu_param_[Menu.MENUPARAM_CHARMMAX] * 1000;
			this.study_tasteMin = menu.menu_taste_;
			this.study_charmMin = menu.menu_charm_;
			this.study_pt_taste = menu.menu_taste_;
			this.study_pt_charm = menu.menu_charm_;
			// The rolling numbers start and end at the current values, so nothing animates yet.
			for (int i = 0; i < 2; i++)
			{
				this.mdev_cnt_taste[i] = this.study_pt_taste;
				this.mdev_cnt_charm[i] = this.study_pt_charm;
			}
		}

		/// <summary>
		/// Ends a run and counts it for the clerk and the menu. It then shows either the new recipe
		/// found from the chosen foods or the improved menu, and awards experience based on the
		/// resulting menu's rank.
		/// </summary>
		public void Finish_developMenu()
		{
			PlayerData.ChangeStudyState(PlayerData.STATE_STUDY_END);
			this.apdat_.RemoveeEffect(3968);
			PlayerData.kitchen_clerk.flg_effect = false;
			PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0, 22, GameUtil.Random(Human.ef_fukiMessage[22].Length));
			PlayerData.menuDev_selectClerk.study_num_++;
			PlayerData.menuDev_selectMenu.devel_num_++;
			this.apdat_.Push(SubForm.MakeWait(20));
			Menu menu = null;
			Recipe newRecipe = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
			if (newRecipe != null)
			{
				this.apdat_.Push(new SubForm(69));
				this.apdat_.Push(new SubForm(70));
				this.apdat_.ExecEvent(39, null, null);
				this.apdat_.Push(new SubForm(41, 1));
				Menu.FindMenu(this.apdat_.menu_[newRecipe.new_menu_]);
				// A recipe in state 0 moves to state 1 the first time it is made.
				if (newRecipe.state_ == 0)
				{
					newRecipe.ChangeState(1);
				}
				menu = this.apdat_.menu_[newRecipe.new_menu_];
			}
			else
			{
				this.apdat_.ExecEvent(6, PlayerData.menuDev_selectMenu.name_, null);
				this.apdat_.Push(new SubForm(37));
				Menu.FindMenu(PlayerData.menuDev_selectMenu);
				menu = PlayerData.menuDev_selectMenu;
			}
			this.apdat_.frmGame_.SetAllDraw();
			// Rank 1..10 is mapped onto 100..1000 experience points.
			int expPoint = GameUtil.RateConvert(menu.rank_, 1, 10, 100, 1000, true);
			this.apdat_.AddPopupMessage(19, PlayerData.menuDev_selectClerk.name_ + "\t" + expPoint);
			Human human = null;
			for (int i = 0; i < this.now_store.Length; i++)
			{
				if (this.now_store[i] != null)
				{
					human = this.apdat_.hm.GetClerkFromClerkId(i, PlayerData.menuDev_selectClerk.id_);
					if (human != null)
					{
						break;
					}
				}
			}
			// If the clerk is placed in a store, the experience goes through StorageExp's job rate
			// and GetExp at once. Otherwise the raw points wait in exp_storage_ without the rate
			// applied.
			if (human != null)
			{
				this.StorageExp(expPoint, human);
				this.GetExp(human, 0);
			}
			else
			{
				PlayerData.menuDev_selectClerk.exp_storage_ += expPoint;
			}
		}

		public void SetMDevGraphParam(Menu priDev_menu, Menu finishDev_menu)
		{
			for (int i = 0; i < 8; i++)
			{
				PlayerData.mdev_graphParam1[i] = GameUtil.RateConvert(priDev_menu.v_param_[i], 0, 100, 0, 100, true);
				PlayerData.mdev_graphParam2[i] = GameUtil.RateConvert(finishDev_menu.v_param_[i], 0, 100, 0, 100, true);
			}
		}

		/// <summary>
		/// Every change resets state_cnt, which times the panel slide in Draw_studyKitchen and
		/// IsNightDevel. NONE and STOP send the clerk to x -16000, 16 pixels left of the panel, and
		/// remove effect 3968. ACTING places the clerk there and scripts a walk-in to
		/// KITSTUDY_POS[2].
		/// </summary>
		public static void ChangeStudyState(int next_state)
		{
			PlayerData.study_state = next_state;
			PlayerData.kitchen_clerk.state_cnt = 0;
			if (PlayerData.study_state == PlayerData.STATE_STUDY_NONE)
			{
				PlayerData.kitchen_clerk.ClearScript();
				PlayerData.kitchen_clerk.AddCommandFlagOff(8192);
				PlayerData.kitchen_clerk.pos.x_ = -16000f;
				AppData.GetInstance().RemoveeEffect(3968);
				return;
			}
			if (PlayerData.study_state == PlayerData.STATE_STUDY_REGISTWAIT)
			{
				return;
			}
			if (PlayerData.study_state == PlayerData.STATE_STUDY_ACTING)
			{
				PlayerData.kitchen_clerk.pos.x_ = -16000f;
				PlayerData.kitchen_clerk.ClearScript();
				PlayerData.kitchen_clerk.AddCommandChangeSeb(0);
				PlayerData.kitchen_clerk.AddCommandChangeDirect(1);
				PlayerData.kitchen_clerk.AddCommandMGMoveX(Human.KITSTUDY_POS[2], 1000);
				PlayerData.kitchen_clerk.AddCommandFlagOff(2);
				PlayerData.kitchen_clerk.AddCommandIdleKitStudy(0);
				PlayerData.kitchen_clerk.Proc_registStudyFukidashi(15, 20, GameUtil.Random(Human.ef_fukiMessage[20].Length));
				return;
			}
			if (PlayerData.study_state == PlayerData.STATE_STUDY_STOP)
			{
				PlayerData.kitchen_clerk.ClearScript();
				PlayerData.kitchen_clerk.AddCommandFlagOff(8192);
				PlayerData.kitchen_clerk.AddCommandChangeSeb(0);
				PlayerData.kitchen_clerk.AddCommandChangeDirect(2);
				PlayerData.kitchen_clerk.AddCommandMGMoveX(-16000, -1400);
				PlayerData.kitchen_clerk.AddCommandWait(100);
				AppData.GetInstance().RemoveeEffect(3968);
				PlayerData.kitchen_clerk.flg_effect = false;
				PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0, 21, GameUtil.Random(Human.ef_fukiMessage[21].Length));
			}
		}

		/// <summary>
		/// Per-frame step of the development scene. Waiting and stopped runs only check the clock.
		/// A running one applies pending events, ticks progress or rolls taste and charm, and runs
		/// its counters down. It then either finishes or stops at the closing time.
		/// </summary>
		public void Update_studyKitchen()
		{
			// Adding one and taking the remainder by int.MaxValue wraps the counter to 0 instead
			// of overflowing: from 2147483646 the next value is 2147483647 % 2147483647 = 0.
			PlayerData.kitchen_clerk.frame = (PlayerData.kitchen_clerk.frame + 1) % 2147483647;
			PlayerData.kitchen_clerk.state_cnt = (PlayerData.kitchen_clerk.state_cnt + 1) % 2147483647;
			PlayerData.kitchen_clerk.Script();
			if (PlayerData.study_state == PlayerData.STATE_STUDY_REGISTWAIT)
			{
				if (this.apdat_.frmGame_.ChAmongTime(PlayerData.KIT_STUDY_START, PlayerData.KIT_STUDY_START2))
				{
					PlayerData.ChangeStudyState(PlayerData.STATE_STUDY_ACTING);
				}
			}
			else if (PlayerData.study_state == PlayerData.STATE_STUDY_STOP)
			{
				if (this.apdat_.frmGame_.ChThroughTimeJust(PlayerData.KIT_STUDY_START))
				{
					PlayerData.ChangeStudyState(PlayerData.STATE_STUDY_ACTING);
				}
			}
			else if (PlayerData.study_state == PlayerData.STATE_STUDY_ACTING)
			{
				// Applies the event decided on an earlier frame. The values jump to the event
				// values, and the counters roll from the old values to the new ones over
				// MDEV_CNT_TIME frames.
				if (this.flg_studyEvent)
				{
					this.flg_studyEvent = false;
					int tasteDiff = this.studyEvent_taste - this.study_pt_taste;
					int charmDiff = this.studyEvent_charm - this.study_pt_charm;
					this.study_pt_taste = this.studyEvent_taste;
					this.study_pt_charm = this.studyEvent_charm;
					this.mdev_cnt_taste[0] = this.study_pt_taste - tasteDiff;
					this.mdev_cnt_taste[1] = this.study_pt_taste;
					this.mdev_cnt_taste[2] = PlayerData.MDEV_CNT_TIME;
					this.mdev_cnt_charm[0] = this.study_pt_charm - charmDiff;
					this.mdev_cnt_charm[1] = this.study_pt_charm;
					this.mdev_cnt_charm[2] = PlayerData.MDEV_CNT_TIME;
				}
				// Mask 8192 on the clerk gates all progress, together with a rank of 0 or more.
				if (BitUtil.Check(PlayerData.kitchen_clerk.flag_, 8192) && this.study_studyRank >= 0)
				{
					if (PlayerData.kitchen_clerk.state_cnt % PlayerData.SSRANK_VALUE[this.study_studyRank][0] == 0 || GameUtil.Random(1000) < PlayerData.kitchen_clerk.state_cnt % PlayerData.SSRANK_VALUE[this.study_studyRank][1])
					{
						this.apdat_.AddEffectStudyB2(this.apdat_.GetNowStoreIndex(), 0, 14, 5, 3, -15, 0);
						int prevPt = this.study_pt;
						// Each tick adds between 500 and 750 points, depending on
						// study_evaDevelSpeed.
						this.study_pt += GameUtil.RateConvert(this.study_evaDevelSpeed, 0, 100, 500, 750, true);
						if (PlayerData.menuDev_selectFood[0] != null && PlayerData.menuDev_selectFood[1] != null)
						{
							// Compatibility is the sum of both foods' entries for the menu. Only
							// sums of 2 or less, or of 6 or more, can trigger the halfway event.
							int compatibility = Menu.COMPATIBILITY_MENUFOOD[PlayerData.menuDev_selectMenu.id_][PlayerData.menuDev_selectFood[0].id_] + Menu.COMPATIBILITY_MENUFOOD[PlayerData.menuDev_selectMenu.id_][PlayerData.menuDev_selectFood[1].id_];
							if (compatibility <= 2 || compatibility >= 6)
							{
								int prevPercent = GameUtil.RateConvert(prevPt, 0, PlayerData.KIT_STUDY_PTFINISH, 0, 100, true);
								int percent = GameUtil.RateConvert(this.study_pt, 0, PlayerData.KIT_STUDY_PTFINISH, 0, 100, true);
								// The event fires on the tick that crosses 50 percent. Example:
								// going from 4900 to 5500 points maps 49 to 55 percent.
								if (prevPercent < 50 && percent >= 50)
								{
									this.flg_studyEvent = true;
									if (compatibility <= 1)
									{
										// A sum of 1 or less cuts 20 percent plus 8000, and 2 cuts
										// 10 percent plus 3000. A sum of 7 or more adds 20 percent
										// plus 8000, and 6 adds 10 percent plus 3000. All results
										// are clamped to the run's bounds. Example: taste 20000 at
										// sum 7 becomes 20000 + 4000 + 8000 = 32000 before
										// clamping.
										this.studyEvent_taste = AppData.Clamp(this.study_pt_taste - this.study_pt_taste * 2 / 10 - 8000, this.study_tasteMin, this.study_tasteMax);
										this.studyEvent_charm = AppData.Clamp(this.study_pt_charm - this.study_pt_charm * 2 / 10 - 8000, this.study_charmMin, this.study_charmMax);
									}
									else if (compatibility <= 2)
									{
										this.studyEvent_taste = AppData.Clamp(this.study_pt_taste - this.study_pt_taste * 1 / 10 - 3000, this.study_tasteMin, this.study_tasteMax);
										this.studyEvent_charm = AppData.Clamp(this.study_pt_charm - this.study_pt_charm * 1 / 10 - 3000, this.study_charmMin, this.study_charmMax);
									}
									else if (compatibility >= 7)
									{
										this.studyEvent_taste = AppData.Clamp(this.study_pt_taste + this.study_pt_taste * 2 / 10 + 8000, this.study_tasteMin, this.study_tasteMax);
										this.studyEvent_charm = AppData.Clamp(this.study_pt_charm + this.study_pt_charm * 2 / 10 + 8000, this.study_charmMin, this.study_charmMax);
									}
									else if (compatibility >= 6)
									{
										this.studyEvent_taste = AppData.Clamp(this.study_pt_taste + this.study_pt_taste * 1 / 10 + 3000, this.study_tasteMin, this.study_tasteMax);
										this.studyEvent_charm = AppData.Clamp(this.study_pt_charm + this.study_pt_charm * 1 / 10 + 3000, this.study_charmMin, this.study_charmMax);
									}
									// When a good pairing's clamped event values equal the current
									// ones, so nothing can rise, event 211 shows instead of the
									// gain events.
									if (compatibility >= 6 && this.studyEvent_taste == this.study_pt_taste && this.studyEvent_charm == this.study_pt_charm)
									{
										this.apdat_.ExecEvent(211, null, null);
									}
									else if (compatibility <= 1)
									{
										this.apdat_.ExecEvent(180, null, null);
									}
									else if (compatibility <= 2)
									{
										this.apdat_.ExecEvent(181, null, null);
									}
									else if (compatibility >= 7)
									{
										this.apdat_.ExecEvent(182, null, null);
									}
									else if (compatibility >= 6)
									{
										this.apdat_.ExecEvent(183, null, null);
									}
								}
							}
						}
					}
					else if (GameUtil.Random(1000) < PlayerData.kitchen_clerk.state_cnt % PlayerData.SSRANK_VALUE[this.study_studyRank][2])
					{
						// Roll made when no tick happened. Below 50 percent, taste and charm are
						// equally likely. From 50 percent on, tasteChance comes from the clerk's
						// evaluation parameter 2 mapped onto 12..2, charm takes half of the rest,
						// and the remainder is the bad outcome. Example: a tasteChance of 12 gives
						// taste on rolls 0..11, charm on 12..55 and the bad outcome on 56..99.
						int roll = GameUtil.Random(100);
						int outcome = 0;
						int percent = GameUtil.RateConvert(this.study_pt, 0, PlayerData.KIT_STUDY_PTFINISH, 0, 100, true);
						if (percent < 50)
						{
							if (roll < 50)
							{
								outcome = 0;
							}
							else
							{
								outcome = 1;
							}
						}
						else
						{
							int tasteChance = GameUtil.RateConvert(PlayerData.menuDev_selectClerk.GetEvaParam()[2], 0, 100, 12, 2, true);
							if (roll < tasteChance)
							{
								outcome = 0;
							}
							else if (roll < tasteChance + (100 - tasteChance) / 2)
							{
								outcome = 1;
							}
							else
							{
								outcome = 2;
							}
						}
						// Truncating to the thousand below shows whether a change crossed a whole
						// displayed number. Example: 12800 plus 1000 is 13800, and (13800 - 12000)
						// / 1000 = 1, so the number rolls from 12800 to 13800.
						int tasteFloor = this.study_pt_taste / 1000 * 1000;
						int charmFloor = this.study_pt_charm / 1000 * 1000;
						if (outcome == 0)
						{
							this.study_pt_taste = AppData.Clamp(this.study_pt_taste + this.study_tasteSpeed * 50 / 100, this.study_tasteMin, this.study_tasteMax);
							if ((this.study_pt_taste - tasteFloor) / 1000 > 0)
							{
								this.mdev_cnt_taste[0] = this.study_pt_taste - this.study_tasteSpeed * 50 / 100;
								this.mdev_cnt_taste[1] = this.study_pt_taste;
								this.mdev_cnt_taste[2] = PlayerData.MDEV_CNT_TIME;
							}
						}
						else if (outcome == 1)
						{
							this.study_pt_charm = AppData.Clamp(this.study_pt_charm + this.study_charmSpeed * 50 / 100, this.study_charmMin, this.study_charmMax);
							if ((this.study_pt_charm - charmFloor) / 1000 > 0)
							{
								this.mdev_cnt_charm[0] = this.study_pt_charm - this.study_charmSpeed * 50 / 100;
								this.mdev_cnt_charm[1] = this.study_pt_charm;
								this.mdev_cnt_charm[2] = PlayerData.MDEV_CNT_TIME;
							}
						}
						else if (outcome == 2)
						{
							// The bad outcome adds half of the negative boro amount to both
							// values. Division truncates toward zero, so a drop from 12300 to
							// 11050 gives (11050 - 12000) / 1000 = 0 steps and no pop effect.
							this.study_pt_taste = AppData.Clamp(this.study_pt_taste + this.study_boroSpeed * 50 / 100, this.study_tasteMin, this.study_tasteMax);
							this.study_pt_charm = AppData.Clamp(this.study_pt_charm + this.study_boroSpeed * 50 / 100, this.study_charmMin, this.study_charmMax);
							this.mdev_cnt_taste[2] = PlayerData.MDEV_CNT_TIME;
							this.mdev_cnt_charm[2] = PlayerData.MDEV_CNT_TIME;
							this.mdev_cnt_taste[0] = this.study_pt_taste - this.study_boroSpeed * 50 / 100;
							this.mdev_cnt_taste[1] = this.study_pt_taste;
							this.mdev_cnt_charm[0] = this.study_pt_charm - this.study_boroSpeed * 50 / 100;
							this.mdev_cnt_charm[1] = this.study_pt_charm;
						}
						// The effect receives the step count of the changed value: taste steps,
						// except on a charm roll.
						int tasteSteps = (this.study_pt_taste - tasteFloor) / 1000;
						int charmSteps = (this.study_pt_charm - charmFloor) / 1000;
						if (tasteSteps != 0 || charmSteps != 0)
						{
							int value = tasteSteps;
							if (outcome == 1)
							{
								value = charmSteps;
							}
							this.apdat_.AddEffectStudyB2(this.apdat_.GetNowStoreIndex(), 0, 14, 15, outcome, -28, value);
							if (tasteSteps != 0)
							{
								this.mdev_efOY_taste = 60;
							}
							if (charmSteps != 0)
							{
								this.mdev_efOY_charm = 60;
							}
						}
						if (outcome == 2)
						{
							PlayerData.kitchen_clerk.flg_effect = false;
							PlayerData.kitchen_clerk.Proc_registStudyFukidashi(0, 23, GameUtil.Random(Human.ef_fukiMessage[23].Length));
						}
					}
				}
				// Pops fall by 6 per frame and counters by 1 per frame, so they settle after 10
				// and 12 frames.
				if (this.mdev_efOY_taste > 0)
				{
					this.mdev_efOY_taste -= 6;
				}
				if (this.mdev_efOY_charm > 0)
				{
					this.mdev_efOY_charm -= 6;
				}
				if (this.mdev_cnt_taste[2] > 0)
				{
					this.mdev_cnt_taste[2]--;
				}
				if (this.mdev_cnt_charm[2] > 0)
				{
					this.mdev_cnt_charm[2]--;
				}
				if (PlayerData.kitchen_clerk.flg_effect)
				{
					PlayerData.kitchen_clerk.effect_wait--;
					if (PlayerData.kitchen_clerk.effect_wait <= 0)
					{
						PlayerData.kitchen_clerk.flg_effect = false;
						PlayerData.kitchen_clerk.effect_wait = 0;
					}
				}
				// Finishing takes precedence over stopping when both would apply on the same
				// frame.
				if (this.study_pt >= PlayerData.KIT_STUDY_PTFINISH)
				{
					this.Finish_developMenu();
				}
				else if (this.apdat_.frmGame_.ChThroughTimeJust(PlayerData.KIT_STUDY_END1))
				{
					PlayerData.ChangeStudyState(PlayerData.STATE_STUDY_STOP);
				}
			}
		}

		/// <summary>
		/// Draws the 240×54 development panel at the bottom of the view, or at (0, 240) in
		/// side-scale mode, sliding it 54 pixels on entry and exit. The panel shows side strips,
		/// the progress bar, the percent, the clerk, the menu icon, and the taste and charm bars
		/// with their rolling numbers.
		/// </summary>
		public void Draw_studyKitchen(Graphics g, int temp_ox, int temp_oy, bool isSideScale)
		{
			if (!this.IsNightDevel())
			{
				return;
			}
			int baseX = (GameForm.VIEW_X + GameForm.VIEW_W) / 2 - 120;
			int baseY = GameForm.VIEW_Y + GameForm.VIEW_H - 54;
			if (isSideScale)
			{
				baseX = 0;
				baseY = 240;
			}
			int slideY = 0;
			if (PlayerData.study_state == PlayerData.STATE_STUDY_ACTING)
			{
				// On ACTING the panel rises from 54 pixels down to 0 over 20 frames. On END or
				// STOP it holds for 20 frames and then sinks over 20.
				slideY = GameUtil.RateConvert(PlayerData.kitchen_clerk.state_cnt, 0, PlayerData.KIT_STUDY_D_SPEED, 54, 0, true);
			}
			if (PlayerData.study_state == PlayerData.STATE_STUDY_END || PlayerData.study_state == PlayerData.STATE_STUDY_STOP)
			{
				slideY = GameUtil.RateConvert(PlayerData.kitchen_clerk.state_cnt, PlayerData.KIT_STUDY_D_OFFFRAME, PlayerData.KIT_STUDY_D_SPEED + PlayerData.KIT_STUDY_D_OFFFRAME, 0, 54, true);
			}
			baseY += slideY;
			g.DrawImage(this.apdat_.resCom_.img[123], (float)baseX, (float)baseY, 0, 0, 240, 54);
			int leftX = GameForm.VIEW_X;
			int viewW = GameForm.VIEW_W;
			if (isSideScale)
			{
				GameView instance = GameView.GetInstance();
				int sideSoftWidth = instance.GetSideSoftWidth();
				// In side-scale mode the left strip must start at the screen edge, so the side
				// width is converted back into panel units using the scale.
				float scale = (instance.GetGameWidth() - (float)sideSoftWidth * 2f) / 240f;
				leftX = -(int)((float)sideSoftWidth / scale);
			}
			this.Draw_develKitchenBackSide(g, leftX, baseY, baseX - leftX);
			this.Draw_develKitchenBackSide(g, baseX + 240, baseY, viewW - (baseX + 240));
			// state_cnt % 48 / 12 runs through 0..3, so one to four dots cycle, changing every 12
			// frames.
			int dotCount = PlayerData.kitchen_clerk.state_cnt % 48 / 12;
			for (int i = 0; i <= dotCount; i++)
			{
				int dotX = baseX + 214 + 3 * i;
				g.SetColor(Graphics.GetColorOfRGB(255, 253, 253));
				g.DrawLine((float)dotX, (float)(baseY + 11), (float)dotX, (float)(baseY + 11 + 1), 1f);
			}
			int enOffsetX = 0;
			if (Language.English())
			{
				enOffsetX = 6;
			}
			int width = GameUtil.RateConvert(this.study_pt, 0, PlayerData.KIT_STUDY_PTFINISH, 0, 65, true);
			int percent = GameUtil.RateConvert(this.study_pt, 0, PlayerData.KIT_STUDY_PTFINISH, 0, 100, true);
			g.DrawImage(this.apdat_.resCom_.img[124], (float)(baseX + 29 + enOffsetX), (float)(baseY + 5), 0, 0, 69, 10);
			g.DrawImage(this.apdat_.resCom_.img[124], (float)(baseX + 29 + 2 + enOffsetX), (float)(baseY + 7), 2, 10, width, 6);
			this.apdat_.DrawNumImage(g, 10, (long)percent, baseX + 101, baseY + 14, 0, 4);
			this.apdat_.DrawSeb(g, baseX + 101 + 1, baseY + 14, this.apdat_.resCom_.seb[10], this.apdat_.resCom_.img[17], 10);
			if (this.study_studyRank == 2)
			{
				this.apdat_.DrawSeb(g, (int)PlayerData.kitchen_clerk.pos.x_ / 1000 + baseX, baseY + 51, this.apdat_.resCom_.seb[25], this.apdat_.resCom_.img[38], PlayerData.kitchen_clerk.frame % 12 / 4);
			}
			HumanManager.Draw_clerk(g, PlayerData.kitchen_clerk, (int)PlayerData.kitchen_clerk.pos.x_ / 1000 + baseX, baseY + 51, PlayerData.menuDev_selectClerk.id_, PlayerData.kitchen_clerk.GetSeb(), PlayerData.kitchen_clerk.direct, PlayerData.menuDev_selectClerk.jobInfo_, true, PlayerData.menuDev_selectClerk.job_, PlayerData.menuDev_selectClerk.sex_);
			g.DrawImage(this.apdat_.resCom_.img[122], (float)(baseX + 19), (float)(baseY + 33));
			int bobY = 0;
			if (BitUtil.Check(PlayerData.kitchen_clerk.flag_, 8192) && this.study_studyRank >= 1)
			{
				bobY = PlayerData.kitchen_clerk.frame % 16 / 4;
			}
			this.apdat_.DrawSeb(g, baseX + 58, baseY + 43 - bobY, this.apdat_.resCom_.seb[39], this.apdat_.resCom_.img[121], 0);
			this.apdat_.DrawSeb(g, baseX + 72, baseY + 43, this.apdat_.resCom_.seb[38], this.apdat_.resCom_.img[120], 0);
			int fastBobY = PlayerData.kitchen_clerk.frame % 8 / 4;
			if (this.study_studyRank < 2)
			{
				fastBobY = 0;
			}
			this.apdat_.DrawSeb(g, baseX + 72, baseY + 43 - 10 - fastBobY, this.apdat_.resCom_.seb[38], this.apdat_.resCom_.img[120], 1);
			if (Language.Japanese())
			{
				g.DrawImage(this.apdat_.resCom_.img[112], (float)(baseX + 129), (float)(baseY + 5), PlayerData.menuDev_selectMenu.icon_ % 15 * 16, PlayerData.menuDev_selectMenu.icon_ / 15 * 16, 16, 16);
			}
			else
			{
				g.DrawImage(this.apdat_.resCom_.img[112], (float)(baseX + 129 - 8), (float)(baseY + 5), PlayerData.menuDev_selectMenu.icon_ % 15 * 16, PlayerData.menuDev_selectMenu.icon_ / 15 * 16, 16, 16);
			}
			g.SetColor(Graphics.GetColorOfRGB(255, 165, 64));
			int barX = baseX + 179;
			int valueX = baseX + 177;
			// The values are in thousandths, so they are divided by 1000 before being scaled onto
			// a 50-pixel bar.
			int tasteBarW = GameUtil.RateConvert(this.study_pt_taste / 1000, 0, Menu.MENUPARAM_VALUEMAX, 0, 50, true);
			int charmBarW = GameUtil.RateConvert(this.study_pt_charm / 1000, 0, Menu.MENUPARAM_VALUEMAX, 0, 50, true);
			g.FillRect((float)barX, (float)(baseY + 27), (float)tasteBarW, 6f);
			g.FillRect((float)barX, (float)(baseY + 27 + 14), (float)charmBarW, 6f);
			// Counter [2] runs from MDEV_CNT_TIME down to 0, so the shown number moves from [0] to
			// [1]; dividing by 1000 gives the whole number.
			int countValue = GameUtil.RateConvert(this.mdev_cnt_taste[2], PlayerData.MDEV_CNT_TIME, 0, this.mdev_cnt_taste[0], this.mdev_cnt_taste[1], true);
			this.apdat_.DrawNumImage(g, 10, (long)(countValue / 1000), valueX, baseY + 26, 0, 20);
			countValue = GameUtil.RateConvert(this.mdev_cnt_charm[2], PlayerData.MDEV_CNT_TIME, 0, this.mdev_cnt_charm[0], this.mdev_cnt_charm[1], true);
			this.apdat_.DrawNumImage(g, 10, (long)(countValue / 1000), valueX, baseY + 26 + 14, 0, 20);
			if (Language.Japanese())
			{
				this.apdat_.DrawSeb(g, baseX + 117 + 6, baseY + 24 - this.mdev_efOY_taste / 10 + 6, this.apdat_.resCom_.seb[40], this.apdat_.resCom_.img[125], 0);
				g.SetColor(Graphics.GetColorOfRGB(244, 244, 236));
				g.DrawString("味", (float)(baseX + 144), (float)(baseY + 24), 2);
				this.apdat_.DrawSeb(g, baseX + 117 + 6, baseY + 38 - this.mdev_efOY_charm / 10 + 6, this.apdat_.resCom_.seb[40], this.apdat_.resCom_.img[125], 1);
				g.SetColor(Graphics.GetColorOfRGB(244, 244, 236));
				g.DrawString("魅力", (float)(baseX + 144), (float)(baseY + 38), 2);
				return;
			}
			// Non-Japanese text uses a size 7 font shifted 2 pixels down, and BackFontSize
			// restores the font afterward.
			int textOffsetY = 2;
			MyFormBase.PushFontSize(g, 7);
			this.apdat_.DrawSeb(g, baseX + 117 + 6, baseY + 24 - this.mdev_efOY_taste / 10 + 6, this.apdat_.resCom_.seb[40], this.apdat_.resCom_.img[125], 0);
			g.SetColor(Graphics.GetColorOfRGB(244, 244, 236));
			g.DrawString("味", (float)(baseX + 144), (float)(baseY + 24 + textOffsetY), 2);
			this.apdat_.DrawSeb(g, baseX + 117 + 6, baseY + 38 - this.mdev_efOY_charm / 10 + 6, this.apdat_.resCom_.seb[40], this.apdat_.resCom_.img[125], 1);
			g.SetColor(Graphics.GetColorOfRGB(244, 244, 236));
			g.DrawString("魅力", (float)(baseX + 144), (float)(baseY + 38 + textOffsetY), 2);
			MyFormBase.BackFontSize(g);
		}

		/// <summary>
		/// True while developing, and for 40 frames after END or STOP while the panel slides out.
		/// Update_btmBar keeps the bottom bar hidden while this is true.
		/// </summary>
		public bool IsNightDevel()
		{
			return PlayerData.study_state == PlayerData.STATE_STUDY_ACTING || ((PlayerData.study_state == PlayerData.STATE_STUDY_END || PlayerData.study_state == PlayerData.STATE_STUDY_STOP) && PlayerData.kitchen_clerk.state_cnt < PlayerData.KIT_STUDY_D_SPEED + PlayerData.KIT_STUDY_D_OFFFRAME);
		}

		/// <summary>
		/// Prepares four Human objects with mask 1 set, which Update_fs and Draw_fs treat as an
		/// idle slot. Returns false when no store has any clerk, and the search fields are then
		/// left as they were.
		/// </summary>
		public bool Init_fs()
		{
			for (int i = 0; i < this.fs_hobj.Length; i++)
			{
				if (this.fs_hobj[i] == null)
				{
					this.fs_hobj[i] = new Human();
				}
				this.fs_hobj[i].job = 1;
				this.fs_hobj[i].job_info = 2;
				this.fs_hobj[i].flag_ = BitUtil.On(this.fs_hobj[i].flag_, 1);
			}
			this.fs_aryIndex = 0;
			bool hasClerk = false;
			for (int j = 0; j < this.now_store.Length; j++)
			{
				if (this.now_store[j] != null)
				{
					for (int k = 0; k < this.now_store[j].clerk_kitchen.Length; k++)
					{
						if (this.now_store[j].clerk_kitchen[k] != -1)
						{
							hasClerk = true;
							break;
						}
					}
					if (hasClerk)
					{
						break;
					}
					for (int l = 0; l < this.now_store[j].clerk_hall.Length; l++)
					{
						if (this.now_store[j].clerk_hall[l] != -1)
						{
							hasClerk = true;
							break;
						}
					}
				}
			}
			if (!hasClerk)
			{
				return false;
			}
			this.fs_time = 30;
			// fs_cnt starts one below fs_time, so the first clerk leaves on the next Update_fs
			// call.
			this.fs_cnt = this.fs_time - 1;
			for (int m = 0; m < this.fs_str.Length; m++)
			{
				this.fs_str[m] = string.Empty;
				this.fs_strCnt[m] = 0;
			}
			this.fs_end = 0;
			this.fs_index = 0;
			this.fs_state = PlayerData.FS_STATE_MAIN;
			this.fs_getTresure = false;
			this.fs_cnt2 = 0;
			return true;
		}

		/// <summary>
		/// Applies the search result. Each clerk keeps its planned end energy, foods and menus are
		/// discovered, and money is added. If the conquest meter is full and not yet in state 2, it
		/// is set to 2 and the treasure script and event 77 run; otherwise event 11 runs.
		/// </summary>
		public void End_fs()
		{
			for (int i = 0; i < this.fs_ary.Size(); i++)
			{
				ClerkData clerkData = (ClerkData)this.fs_ary.ElementAt(i);
				clerkData.now_energy_ = clerkData.fs_endEnergy;
			}
			FoodSeach foodSeach = this.apdat_.fs_[this.selectFs_index];
			for (int j = 0; j < this.getFsItemData.Size(); j++)
			{
				int[] fsItem = (int[])this.getFsItemData.ElementAt(j);
				if (fsItem[0] == PlayerData.FS_GETITME_ID_FOOD)
				{
					Food.FindFood(this.apdat_.food_[fsItem[1]]);
				}
				else if (fsItem[0] == PlayerData.FS_GETITME_ID_MENU)
				{
					Menu.FindMenu(this.apdat_.menu_[fsItem[1]]);
				}
				else if (fsItem[0] == PlayerData.FS_GETITME_ID_MONEY)
				{
					this.apdat_.AddMoney(fsItem[1], 4);
				}
			}
			if (foodSeach.conquest[this.selectFs_conquestIndex][1] == foodSeach.conquestMeterMax_ && foodSeach.conquest[this.selectFs_conquestIndex][0] != 2)
			{
				foodSeach.conquest[this.selectFs_conquestIndex][0] = 2;
				this.apdat_.ExecuteScript(foodSeach.getTresure_script_[this.selectFs_conquestIndex], false, null, null, 0);
				this.apdat_.ExecEvent(77, null, null);
				return;
			}
			this.apdat_.ExecEvent(11, null, null);
		}

		/// <summary>
		/// Chooses the participants and one reward for each before the scene. Participants are the
		/// clerks placed in the store whose id matches the search's town, kitchen clerks first and
		/// then hall clerks.
		/// </summary>
		public void SetGetItem_fs()
		{
			if (this.getFsItemData.Size() > 0)
			{
				this.getFsItemData.RemoveAllElements();
			}
			Vector candidates = new Vector();
			FoodSeach foodSeach = this.apdat_.fs_[this.selectFs_index];
			this.fs_ary = new Vector();
			for (int i = 0; i < this.now_store.Length; i++)
			{
				if (this.now_store[i] != null)
				{
					if (this.now_store[i].id_ == foodSeach.town_)
					{
						for (int j = 0; j < this.now_store[i].clerk_kitchen.Length; j++)
						{
							if (this.now_store[i].clerk_kitchen[j] != -1)
							{
								this.fs_ary.AddElement(this.apdat_.clerkData_[this.now_store[i].clerk_kitchen[j]]);
							}
						}
						for (int k = 0; k < this.now_store[i].clerk_hall.Length; k++)
						{
							if (this.now_store[i].clerk_hall[k] != -1)
							{
								this.fs_ary.AddElement(this.apdat_.clerkData_[this.now_store[i].clerk_hall[k]]);
							}
						}
						break;
					}
				}
			}
			for (int l = 0; l < this.fs_ary.Size(); l++)
			{
				ClerkData clerkData = (ClerkData)this.fs_ary.ElementAt(l);
				clerkData.fs_endEnergy = 0;
				// Half the clerks return with no energy left. The others keep a random amount
				// below their energy minus 10000, and those with less than 10000 energy also end
				// at 0.
				if (GameUtil.Random(100) < 50)
				{
					clerkData.fs_endEnergy = 0;
				}
				else if (clerkData.now_energy_ >= 10000)
				{
					clerkData.fs_endEnergy = GameUtil.Random(clerkData.now_energy_ - 10000);
				}
				// Energy spent plus 20000 per point of skill 3 picks the tier. 80000 or more tries
				// tier 2, 40000 or more tries tier 1, and an empty tier falls through to the next
				// lower one. Example: 60000 spent with skill effect 1 gives 80000 and tier 2.
				int usedEnergy = clerkData.now_energy_ - clerkData.fs_endEnergy;
				bool found = false;
				int skillEffect = Skill.GetSkillEffect(3, clerkData);
				int skillBonus = 0;
				if (skillEffect > 0)
				{
					skillBonus = skillEffect * 20000;
				}
				usedEnergy += skillBonus;
				if (candidates.Size() > 0)
				{
					candidates.RemoveAllElements();
				}
				if (usedEnergy >= 80000)
				{
					for (int foodIndex = 0; foodIndex < foodSeach.getFood_newVer[2].Length; foodIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_FOOD,
							foodSeach.getFood_newVer[2][foodIndex]
						});
					}
					for (int menuIndex = 0; menuIndex < foodSeach.getMenu_newVer[2].Length; menuIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_MENU,
							foodSeach.getMenu_newVer[2][menuIndex]
						});
					}
					for (int moneyIndex = 0; moneyIndex < foodSeach.getMoney_newVer[2].Length; moneyIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_MONEY,
							foodSeach.getMoney_newVer[2][moneyIndex]
						});
					}
					if (candidates.Size() > 0)
					{
						found = true;
					}
				}
				if (usedEnergy >= 40000 && !found)
				{
					for (int foodIndex = 0; foodIndex < foodSeach.getFood_newVer[1].Length; foodIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_FOOD,
							foodSeach.getFood_newVer[1][foodIndex]
						});
					}
					for (int menuIndex = 0; menuIndex < foodSeach.getMenu_newVer[1].Length; menuIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_MENU,
							foodSeach.getMenu_newVer[1][menuIndex]
						});
					}
					for (int moneyIndex = 0; moneyIndex < foodSeach.getMoney_newVer[1].Length; moneyIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_MONEY,
							foodSeach.getMoney_newVer[1][moneyIndex]
						});
					}
					if (candidates.Size() > 0)
					{
						found = true;
					}
				}
				if (!found)
				{
					for (int foodIndex = 0; foodIndex < foodSeach.getFood_newVer[0].Length; foodIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_FOOD,
							foodSeach.getFood_newVer[0][foodIndex]
						});
					}
					for (int menuIndex = 0; menuIndex < foodSeach.getMenu_newVer[0].Length; menuIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_MENU,
							foodSeach.getMenu_newVer[0][menuIndex]
						});
					}
					for (int moneyIndex = 0; moneyIndex < foodSeach.getMoney_newVer[0].Length; moneyIndex++)
					{
						candidates.AddElement(new int[]
						{
							PlayerData.FS_GETITME_ID_MONEY,
							foodSeach.getMoney_newVer[0][moneyIndex]
						});
					}
				}
				// The pick needs a non-empty list, so tier 0 must offer at least one entry.
				int[] item = (int[])candidates.ElementAt(GameUtil.Random(candidates.Size()));
				this.getFsItemData.AddElement(new int[]
				{
					item[0],
					item[1]
				});
			}
			for (int i = 0; i < this.getFsItem_now.Length; i++)
			{
				this.getFsItem_now[i] = 0;
			}
		}

		/// <summary>
		/// Per-frame step of the search scene. In treasure state it only counts frames. In main
		/// state it dispatches one clerk every fs_time frames into the next ring slot and runs the
		/// scripts. In both states it times the two text lines.
		/// </summary>
		public void Update_fs()
		{
			if (this.fs_state == PlayerData.FS_STATE_TRESURE)
			{
				this.fs_cnt2++;
				// After the 60-frame treasure animation, the finder gets mask 32768, which Draw_fs
				// shows as an icon above that clerk.
				if (this.fs_cnt2 >= PlayerData.FS_TRESURE_ANIME[0] + PlayerData.FS_TRESURE_ANIME[1] + PlayerData.FS_TRESURE_ANIME[2])
				{
					this.fs_cnt2 = 0;
					this.fs_state = PlayerData.FS_STATE_MAIN;
					this.fs_hobj[this.fs_tresureGetHumanIndex].flag_ = BitUtil.On(this.fs_hobj[this.fs_tresureGetHumanIndex].flag_, 32768);
				}
			}
			else if (this.fs_state == PlayerData.FS_STATE_MAIN)
			{
				this.fs_cnt++;
				// Sixty frames after the last clerk has left, the scene is marked finished and the
				// text lines are cleared.
				if (this.fs_end == 1 && this.fs_cnt >= 60)
				{
					this.fs_end = 2;
					for (int i = 0; i < this.fs_str.Length; i++)
					{
						this.fs_strCnt[i] = 0;
						this.fs_str[i] = string.Empty;
					}
				}
				if (this.fs_cnt >= this.fs_time && this.fs_end == 0)
				{
					this.fs_cnt = 0;
					if (this.fs_aryIndex < this.fs_ary.Size())
					{
						ClerkData clerkData = (ClerkData)this.fs_ary.ElementAt(this.fs_aryIndex);
						// Each clerk starts at FS_POS[0] on the ground line and walks through the
						// FS_POS points. The jump to FS_POS[4] moves (175 - 183) * 1000 / 8 =
						// -1000 per frame, and mask 1 goes back on at the end, idling the slot.
						this.fs_hobj[this.fs_index].pos.x_ = (float)(PlayerData.FS_POS[0] * 1000);
						this.fs_hobj[this.fs_index].pos.y_ = 148000f;
						int vstop = (int)GameUtil.SetVStop(PlayerData.FS_JAMP_DISY, PlayerData.FS_JAMP_TIME);
						int astop = (int)GameUtil.SetAStop(PlayerData.FS_JAMP_DISY, PlayerData.FS_JAMP_TIME);
						this.fs_hobj[this.fs_index].ClearScript();
						this.fs_hobj[this.fs_index].AddCommandChangeSeb(0);
						this.fs_hobj[this.fs_index].AddCommandChangeDirect(2);
						this.fs_hobj[this.fs_index].AddCommandMGMoveX(PlayerData.FS_POS[1] * 1000, this.FS_V2);
						this.fs_hobj[this.fs_index].AddCommandFSScript(2, 0, clerkData.id_);
						this.fs_hobj[this.fs_index].AddCommandFlagOff(2);
						this.fs_hobj[this.fs_index].AddCommandFlagOn(2);
						this.fs_hobj[this.fs_index].AddCommandFlagOn(16384);
						this.fs_hobj[this.fs_index].AddCommandFSScript(0, 0, clerkData.id_);
						this.fs_hobj[this.fs_index].AddCommandMGMoveX(PlayerData.FS_POS[2] * 1000, this.FS_V2);
						this.fs_hobj[this.fs_index].AddCommandFSScript(1, 0, clerkData.id_);
						this.fs_hobj[this.fs_index].AddCommandFSScript(3, 0, clerkData.id_);
						this.fs_hobj[this.fs_index].AddCommandChangeSeb(18);
						this.fs_hobj[this.fs_index].AddCommandMGMoveXJamp(PlayerData.FS_POS[4] * 1000, (PlayerData.FS_POS[4] - PlayerData.FS_POS[2]) * 1000 / 8, vstop, astop);
						this.fs_hobj[this.fs_index].AddCommandChangeSeb(0);
						this.fs_hobj[this.fs_index].AddCommandMGMoveX(PlayerData.FS_POS[5] * 1000, this.FS_V2);
						this.fs_hobj[this.fs_index].AddCommandFlagOff(16384);
						this.fs_hobj[this.fs_index].AddCommandFlagOn(1);
						// Clearing mask 1 makes the slot active, and clearing 32768 removes any
						// treasure icon left by an earlier clerk in this slot.
						this.fs_hobj[this.fs_index].flag_ = BitUtil.Off(this.fs_hobj[this.fs_index].flag_, 1);
						this.fs_hobj[this.fs_index].flag_ = BitUtil.Off(this.fs_hobj[this.fs_index].flag_, 32768);
						this.fs_hobj[this.fs_index].data_index = clerkData.id_;
						clerkData.fs_barAni_index = this.fs_index;
						clerkData.fs_ary_index = this.fs_aryIndex;
						this.fs_barAni_oy[this.fs_index] = 0;
						this.fs_barAni_vy[this.fs_index] = 0;
						this.fs_barAni_ay[this.fs_index] = 0;
						// With four slots and 30 frames between dispatches, the fifth clerk reuses
						// slot 0 after 120 frames.
						this.fs_index = (this.fs_index + 1) % PlayerData.FS_HNUM;
						this.fs_aryIndex++;
					}
					else
					{
						this.fs_end = 1;
					}
				}
				for (int j = 0; j < this.fs_hobj.Length; j++)
				{
					this.fs_hobj[j].frame = (this.fs_hobj[j].frame + 1) % 2147483647;
					this.fs_hobj[j].Script();
					// Keeps every clerk on the ground line after jumps.
					if (this.fs_hobj[j].pos.y_ > 148000f)
					{
						this.fs_hobj[j].pos.y_ = 148000f;
					}
					if (!BitUtil.Check(this.fs_hobj[j].flag_, 1))
					{
						ClerkData clerkData = this.apdat_.clerkData_[this.fs_hobj[j].data_index];
						if (BitUtil.Check(clerkData.temp_flag, 1))
						{
							this.fs_barAni_cnt[clerkData.fs_barAni_index]++;
						}
					}
				}
			}
			for (int k = 0; k < this.fs_str.Length; k++)
			{
				this.fs_strCnt[k]++;
				// The equality test clears each line once, at its FS_STRTIME; the counter keeps
				// running afterward.
				if (this.fs_strCnt[k] == PlayerData.FS_STRTIME[k])
				{
					this.fs_str[k] = string.Empty;
				}
			}
		}

		/// <summary>
		/// Draws the clerks clipped to the 81×76 scene, with energy bars for those flagged 16384,
		/// then draws the conquest meter outside the clip.
		/// </summary>
		public void Draw_fs(Graphics g)
		{
			int x = 137;
			int y = 83;
			g.ClipRect((float)x, (float)y, 81f, 76f, true);
			for (int i = 0; i < this.fs_hobj.Length; i++)
			{
				ClerkData clerkData = this.apdat_.clerkData_[this.fs_hobj[i].data_index];
				HumanManager.Draw_clerk(g, this.fs_hobj[i], (int)this.fs_hobj[i].pos.x_ / 1000, (int)this.fs_hobj[i].pos.y_ / 1000, clerkData.id_, this.fs_hobj[i].GetSeb(), this.fs_hobj[i].direct, clerkData.jobInfo_, true, clerkData.job_, clerkData.sex_);
				if (BitUtil.Check(this.fs_hobj[i].flag_, 32768))
				{
					this.apdat_.DrawSeb(g, (int)this.fs_hobj[i].pos.x_ / 1000 - 15, (int)this.fs_hobj[i].pos.y_ / 1000 - 21, this.apdat_.resCom_.seb[41], this.apdat_.resCom_.img[51], 0);
				}
				if (!BitUtil.Check(this.fs_hobj[i].flag_, 1))
				{
					if (this.fs_hobj[i].GetSeb() == 18)
					{
						g.DrawImage(this.apdat_.resCom_.img[49], (float)((int)this.fs_hobj[i].pos.x_ / 1000 - 7), 146f);
					}
					if (BitUtil.Check(this.fs_hobj[i].flag_, 16384))
					{
						int humanX = (int)this.fs_hobj[i].pos.x_ / 1000;
						// Bar width grows by 3 pixels per point of p_energy_. Energy 0..100000
						// maps onto 10 cells of 3 pixels. Cells between the end energy and the
						// current energy fall, each starting 2 frames after the previous one, at y
						// = 151 + vy·t/1000 + ay·t(t+1)/2/1000.
						int barW = 1 + clerkData.p_energy_ * 3;
						g.DrawImage(this.apdat_.resCom_.img[50], (float)(humanX - barW / 2), 150f, 0, 0, barW, 5);
						int nowEnergy = GameUtil.RateConvert(clerkData.now_energy_, 0, 100000, 0, 10, true);
						int endEnergy = GameUtil.RateConvert(clerkData.fs_endEnergy, 0, 100000, 0, 10, true);
						for (int j = 0; j < nowEnergy - endEnergy; j++)
						{
							int fallCnt = this.fs_barAni_cnt[clerkData.fs_barAni_index] - j * 2;
							if (fallCnt >= 0)
							{
								int value = 151 + this.fs_barAni_vy[clerkData.fs_barAni_index] * fallCnt / 1000 + this.fs_barAni_ay[clerkData.fs_barAni_index] * fallCnt * (fallCnt + 1) / 2 / 1000;
								g.DrawImage(this.apdat_.resCom_.img[50], (float)(humanX + 1 - barW / 2 + (nowEnergy * 3 - 3 - j * 3)), (float)value, 1 + (nowEnergy * 3 - 3 - j * 3), 8, 3, 3);
							}
							else
							{
								g.DrawImage(this.apdat_.resCom_.img[50], (float)(humanX + 1 - barW / 2 + (nowEnergy * 3 - 3 - j * 3)), 151f, 1 + (nowEnergy * 3 - 3 - j * 3), 5, 3, 3);
							}
						}
						g.DrawImage(this.apdat_.resCom_.img[50], (float)(humanX + 1 - barW / 2), 151f, 1, 5, endEnergy * 3, 3);
						g.SetColor(Graphics.GetColorOfRGB(47, 103, 19));
						g.DrawLine((float)(humanX - barW / 2 + barW - 1), 150f, (float)(humanX - barW / 2 + barW - 1), 154f, 1f);
					}
				}
			}
			g.PopClip();
			int enOffsetX = 0;
			if (Language.English())
			{
				enOffsetX = -6;
			}
			x = 158 + enOffsetX;
			y = 63;
			FoodSeach foodSeach = this.apdat_.fs_[this.selectFs_index];
			int width;
			// Only state 1 shows partial progress; any other state shows the meter full, and a
			// full width is drawn in solid green.
			if (foodSeach.conquest[this.selectFs_conquestIndex][0] != 1)
			{
				width = 65;
			}
			else
			{
				width = GameUtil.RateConvert(foodSeach.conquest[this.selectFs_conquestIndex][1], 0, foodSeach.conquestMeterMax_, 0, 65, true);
			}
			g.DrawImage(this.apdat_.resCom_.img[124], (float)x, (float)(y + 5), 0, 0, 69, 10);
			if (width == 65)
			{
				g.SetColor(Graphics.GetColorOfRGB(47, 255, 42));
				g.FillRect((float)(x + 2), (float)(y + 7), 65f, 6f);
			}
			else
			{
				g.DrawImage(this.apdat_.resCom_.img[124], (float)(x + 2), (float)(y + 7), 2, 10, width, 6);
			}
			g.SetColor(SubForm.SC_WINDOW_BLACK);
			if (Language.Japanese())
			{
				g.DrawString("お宝", (float)(x - 26), (float)(y + 4));
			}
			int sex = 1;
			if (Language.Japanese())
			{
				this.apdat_.DrawSeb(g, x - 39, y + 4, this.apdat_.resCom_.seb[41], this.apdat_.resCom_.img[51], sex);
				return;
			}
			this.apdat_.DrawSeb(g, x - 39 + 24, y + 4, this.apdat_.resCom_.seb[41], this.apdat_.resCom_.img[51], sex);
		}

		/// <summary>
		/// Scores a customer, and each member of its group, for one moment of a visit. SIT uses the
		/// store's popularity for each guest's generation, OLDER the hall score carried by the
		/// human, and DISH the table, kitchen and dish scores. REGI closes the visit.
		/// </summary>
		public static void CustomerGetStoreEva(int type, Human human)
		{
			Store store = PlayerData.GetInstance().now_store[human.map_id];
			AppData instance = AppData.GetInstance();
			if (type == PlayerData.GETEVA_TYPE_SIT)
			{
				Guest guest = instance.guest_[human.data_index];
				// Popularity 0..100 maps onto 0..GETEVA_MAX_POPULAR for the score and onto 0..100
				// for the percent; group members use their own generation.
				int evaParam = GameUtil.RateConvert(store.eva_popular[guest.generation_], 0, 100, 0, PlayerData.GETEVA_MAX_POPULAR, true);
				int parsent = GameUtil.RateConvert(store.eva_popular[guest.generation_], 0, 100, 0, 100, true);
				human.AddStoreEva(evaParam, PlayerData.GETEVA_ROOT_POPULAR, parsent);
				if (human.group != null)
				{
					for (int i = 0; i < human.group.sub.Length; i++)
					{
						guest = instance.guest_[human.group.sub[i].data_index];
						evaParam = GameUtil.RateConvert(store.eva_popular[guest.generation_], 0, 100, 0, PlayerData.GETEVA_MAX_POPULAR, true);
						parsent = GameUtil.RateConvert(store.eva_popular[guest.generation_], 0, 100, 0, 100, true);
						human.group.sub[i].AddStoreEva(evaParam, PlayerData.GETEVA_ROOT_POPULAR, parsent);
					}
					return;
				}
			}
			else if (type == PlayerData.GETEVA_TYPE_OLDER)
			{
				int evaHall = human.eva_hall;
				int evaHallParsent = human.eva_hall_parsent;
				human.AddStoreEva(evaHall, PlayerData.GETEVA_ROOT_HALL, evaHallParsent);
				if (human.group != null)
				{
					for (int j = 0; j < human.group.sub.Length; j++)
					{
						human.group.sub[j].AddStoreEva(evaHall, PlayerData.GETEVA_ROOT_HALL, evaHallParsent);
					}
					return;
				}
			}
			else if (type == PlayerData.GETEVA_TYPE_DISH)
			{
				// The table part applies only when the customer sits at a set point that has
				// furniture.
				if (human.use_tableSetMath != null && human.use_tableSetMath.furniture_set != null)
				{
					int tableEva = human.use_tableSetMath.furniture_set.GetTableEva();
					int tableEvaParsent = human.use_tableSetMath.furniture_set.GetTableEvaParsent();
					human.AddStoreEva(tableEva, PlayerData.GETEVA_ROOT_TABLE, tableEvaParsent);
					if (human.group != null)
					{
						for (int k = 0; k < human.group.sub.Length; k++)
						{
							human.group.sub[k].AddStoreEva(tableEva, PlayerData.GETEVA_ROOT_TABLE, tableEvaParsent);
						}
					}
				}
				int eva_kitchen = store.eva_kitchen;
				int eva_kitchen_parsent = store.eva_kitchen_parsent;
				human.AddStoreEva(eva_kitchen, PlayerData.GETEVA_ROOT_KITCHEN, eva_kitchen_parsent);
				if (human.group != null)
				{
					for (int l = 0; l < human.group.sub.Length; l++)
					{
						human.group.sub[l].AddStoreEva(eva_kitchen, PlayerData.GETEVA_ROOT_KITCHEN, eva_kitchen_parsent);
					}
				}
				int dishEva = Menu.GetDishEva(human);
				int dishEvaParsent = Menu.GetDishEvaParsent();
				human.AddStoreEva(dishEva, PlayerData.GETEVA_ROOT_DISH, dishEvaParsent);
				if (human.group != null)
				{
					for (int m = 0; m < human.group.sub.Length; m++)
					{
						human.group.sub[m].AddStoreEva(dishEva, PlayerData.GETEVA_ROOT_DISH, dishEvaParsent);
					}
					return;
				}
			}
			else if (type == PlayerData.GETEVA_TYPE_REGI)
			{
				// A guest tied to a management plan ends the plan instead of being scored. Plan 99
				// takes the success path, and other plans succeed with a visit score of 80 or
				// more. A failure moves the plan to its fail state and shows event 184 once. In
				// every case bgm 1 plays and scoring stops.
				if (human.managePlan_id_ != -1)
				{
					PlayerData.GetInstance().ChangeGuestState(PlayerData.GUESTSTATE_FREE);
					ManagePlan managePlan = instance.mplan_[human.managePlan_id_];
					if (human.managePlan_id_ != 99)
					{
						if (human.storeEva_guest >= 80)
						{
							SubForm subForm = instance.ExecEvent(66, null, null);
							subForm.humanCharaIndex_ = managePlan.taskOpt_obj_;
							instance.ExecuteScript(managePlan.execsScript_, true, null, null, 0);
						}
						else
						{
							SubForm subForm = instance.ExecEvent(67, null, null);
							subForm.humanCharaIndex_ = managePlan.taskOpt_obj_;
							managePlan.ChangeState(managePlan.nextState_fail_);
							Guest targetGuest = instance.guest_[managePlan.taskOpt_obj_];
							if (!instance.CheckAlreadyEvent(184))
							{
								instance.ExecEvent(184, targetGuest.name_, null);
							}
						}
					}
					else
					{
						SubForm subForm = instance.ExecEvent(66, null, null);
						subForm.humanCharaIndex_ = managePlan.taskOpt_obj_;
						instance.ExecuteScript(managePlan.execsScript_, true, null, null, 0);
					}
					instance.PlayBgm(1);
					return;
				}
				Guest guest = instance.guest_[human.data_index];
				// Below 100, the guest's best score moves toward this visit's score. A difference
				// of 10 or more adds 3, 5 or more adds 2, and 1 or more adds 1; below -2 it
				// subtracts 1, and -2 to 0 leaves it unchanged. Example: best 50 and visit 57 give
				// +2. At 100, event 195 shows once.
				if (guest.storeEva_highScore < 100)
				{
					int scoreDiff = human.storeEva_guest - guest.storeEva_highScore;
					int storeEva_highScore = guest.storeEva_highScore;
					if (scoreDiff >= 10)
					{
						guest.storeEva_highScore += 3;
					}
					else if (scoreDiff >= 5)
					{
						guest.storeEva_highScore += 2;
					}
					else if (scoreDiff >= 1)
					{
						guest.storeEva_highScore++;
					}
					else if (scoreDiff < -2)
					{
						guest.storeEva_highScore += -1;
					}
					if (storeEva_highScore != guest.storeEva_highScore)
					{
						Guest.ChTermAppear(human.map_id);
					}
				}
				else if (!instance.CheckAlreadyEvent(195))
				{
					instance.ExecEvent(195, guest.name_, null);
				}
				// Only the first of the three bonuses that is not yet granted and whose terms hold
				// is granted. Type 8 matches an ordered menu id against term[2], and type 7
				// requires a best score of at least term[2].
				for (int n = 0; n < 3; n++)
				{
					if (!BitUtil.Check(guest.flg_satisfyBonus, 1 << n))
					{
						bool executed = false;
						for (int lineIndex = 0; lineIndex < guest.termsScript_[n].Length; lineIndex++)
						{
							int[] term = guest.termsScript_[n][lineIndex];
							int termType = term[1];
							if (termType == 8)
							{
								for (int orderIndex = 0; orderIndex < human.older_menu.Size(); orderIndex++)
								{
									int[] orderedMenu = (int[])human.older_menu.ElementAt(orderIndex);
									if (term[2] == orderedMenu[0])
									{
										Menu menu = instance.menu_[orderedMenu[0]];
										instance.ExecuteScript(guest.execsScript_[n], true, menu.name_, null, 0, guest.id_);
										executed = true;
										break;
									}
								}
							}
							else if (termType == 7 && term[2] <= guest.storeEva_highScore)
							{
								instance.ExecuteScript(guest.execsScript_[n], true, instance.save_.strs[0], null, 0, guest.id_);
								executed = true;
								break;
							}
						}
						if (executed)
						{
							guest.flg_satisfyBonus = BitUtil.On(guest.flg_satisfyBonus, 1 << n);
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs a script built from save_.ints slots. The first call, while ints[46] is 0, runs a
		/// three-step script and sets slot 46. Listed pairs of ints[1] and ints[2] run two-step
		/// scripts, some using ints[17] and some using fixed values. All other cases use the random
		/// menuindex.
		/// </summary>
		public static void CallBackAd()
		{
			// Next's upper bound is exclusive, so one chance in three picks 0..29 and otherwise
			// 30..73.
			int num = new System.Random().Next(0, 3);
			if (num == 2)
			{
				PlayerData.menuindex = new System.Random().Next(0, 30);
			}
			else
			{
				PlayerData.menuindex = new System.Random().Next(30, 74);
			}
			UnityEngine.Debug.LogWarning(new object[]
			{
				"进入激励视频奖励方法"
			});
			AppData instance = AppData.GetInstance();
			if (instance.save_.ints[46] == 0)
			{
				instance.save_.ints[47] = 1;
				int[] eventData = new int[]
				{
					2,
					1100
				};
				int[] eventData2 = new int[]
				{
					2,
					1205
				};
				int[] eventData3 = new int[]
				{
					26,
					instance.save_.ints[17]
				};
				int[][] sd = new int[][]
				{
					eventData,
					eventData2,
					eventData3
				};
				instance.ExecuteScript(sd, true, null, null, 0);
				instance.save_.ints[46] = 1;
				instance.save_.ints[17]++;
				return;
			}
			// The checks run in order, so a pair in this list wins over the later single-pair
			// branches. For example, ints[1] 3 with ints[2] 8 takes this branch, while 3 with 2
			// falls through to a later one.
			if ((instance.save_.ints[1] == 2 && instance.save_.ints[2] == 2) || (instance.save_.ints[1] == 3 && instance.save_.ints[2] == 8) || (instance.save_.ints[1] == 5 && instance.save_.ints[2] == 2) || (instance.save_.ints[1] == 8 && instance.save_.ints[2] == 11) || (instance.save_.ints[1] == 9 && instance.save_.ints[2] == 5) || (instance.save_.ints[1] == 12 && instance.save_.ints[2] == 5) || (instance.save_.ints[1] == 14 && instance.save_.ints[2] == 8))
			{
				int[] eventData4 = new int[]
				{
					2,
					1100
				};
				int[] eventData5 = new int[]
				{
					26,
					instance.save_.ints[17]
				};
				int[][] sd2 = new int[][]
				{
					eventData4,
					eventData5
				};
				instance.ExecuteScript(sd2, true, null, null, 0);
				instance.save_.ints[17]++;
				return;
			}
			if (instance.save_.ints[1] == 0 && instance.save_.ints[2] == 11)
			{
				int[] eventData6 = new int[]
				{
					2,
					1100
				};
				int[] eventData7 = new int[]
				{
					26,
					60
				};
				int[][] sd3 = new int[][]
				{
					eventData6,
					eventData7
				};
				instance.ExecuteScript(sd3, true, null, null, 0);
				return;
			}
			if (instance.save_.ints[1] == 1 && instance.save_.ints[2] == 2)
			{
				int[] eventData8 = new int[]
				{
					2,
					1100
				};
				int[] eventData9 = new int[]
				{
					26,
					55
				};
				int[][] sd4 = new int[][]
				{
					eventData8,
					eventData9
				};
				instance.ExecuteScript(sd4, true, null, null, 0);
				return;
			}
			if (instance.save_.ints[1] == 1 && instance.save_.ints[2] == 11)
			{
				int[] eventData10 = new int[]
				{
					2,
					1100
				};
				int[] eventData11 = new int[]
				{
					26,
					50
				};
				int[][] sd5 = new int[][]
				{
					eventData10,
					eventData11
				};
				instance.ExecuteScript(sd5, true, null, null, 0);
				return;
			}
			if (instance.save_.ints[1] == 2 && instance.save_.ints[2] == 5)
			{
				int[] eventData12 = new int[]
				{
					2,
					1100
				};
				int[] eventData13 = new int[]
				{
					26,
					43
				};
				int[][] sd6 = new int[][]
				{
					eventData12,
					eventData13
				};
				instance.ExecuteScript(sd6, true, null, null, 0);
				return;
			}
			if (instance.save_.ints[1] == 2 && instance.save_.ints[2] == 8)
			{
				int[] eventData14 = new int[]
				{
					2,
					1100
				};
				int[] eventData15 = new int[]
				{
					26,
					25
				};
				int[][] sd7 = new int[][]
				{
					eventData14,
					eventData15
				};
				instance.ExecuteScript(sd7, true, null, null, 0);
				return;
			}
			if (instance.save_.ints[1] == 3 && instance.save_.ints[2] == 2)
			{
				int[] eventData16 = new int[]
				{
					2,
					1100
				};
				int[] eventData17 = new int[]
				{
					26,
					63
				};
				int[][] sd8 = new int[][]
				{
					eventData16,
					eventData17
				};
				instance.ExecuteScript(sd8, true, null, null, 0);
				return;
			}
			int[] eventData18 = new int[]
			{
				2,
				1100
			};
			int[] eventData19 = new int[]
			{
				21,
				PlayerData.menuindex
			};
			int[] eventData20 = new int[]
			{
				2,
				1204
			};
			int[][] sd9 = new int[][]
			{
				eventData18,
				eventData19,
				eventData20
			};
			instance.ExecuteScript(sd9, true, null, null, 0);
		}

		/// <summary>
		/// Gives experience for one action. The store's six popularity values, summing to 0..600,
		/// map onto 0..1000 and then onto a base of 100..250. Example: a base of 200 gives every
		/// non-hall clerk of the store 80 for kitchen work, or gives the acting clerk 20 for hall
		/// work, before the job rate.
		/// </summary>
		public void ClerkAddExp(int add_type, Human clerk)
		{
			// Returns when the clerk's map slot holds no store.
			if (this.now_store[clerk.map_id] == null)
			{
				return;
			}
			int popularSum = 0;
			for (int i = 0; i < 6; i++)
			{
				popularSum += this.now_store[clerk.map_id].eva_popular[i];
			}
			int storeEva = GameUtil.RateConvert(popularSum, 0, 600, 0, 1000, true);
			int addExp = GameUtil.RateConvert(storeEva, 0, 1000, PlayerData.ADDEXPDISTRIBUTE_BASEMIN, PlayerData.ADDEXPDISTRIBUTE_BASEMAX, true);
			if (add_type == PlayerData.ADDEXPTYPE_KITCHEN)
			{
				addExp = addExp * 40 / 100;
				Vector clerks_s = this.apdat_.hm.GetClerks_s(clerk.map_id);
				for (int j = 0; j < clerks_s.Size(); j++)
				{
					Human human = (Human)clerks_s.ElementAt(j);
					if (human.job_info != 1)
					{
						this.StorageExp(addExp, human);
					}
				}
				return;
			}
			if (add_type == PlayerData.ADDEXPTYPE_HALL_OLDER)
			{
				addExp = addExp * 10 / 100;
			}
			else if (add_type == PlayerData.ADDEXPTYPE_HALL_CARRY)
			{
				addExp = addExp * 10 / 100;
			}
			else if (add_type == PlayerData.ADDEXPTYPE_HALL_REGI)
			{
				addExp = addExp * 10 / 100;
			}
			else if (add_type == PlayerData.ADDEXPTYPE_HALL_PERFORMANCE)
			{
				addExp = addExp * 10 / 100;
			}
			this.StorageExp(addExp, clerk);
		}

		/// <summary>
		/// Applies the job's hall or kitchen rate in percent and adds the result to exp_storage_.
		/// Example: 80 points at a rate of 150 store 120.
		/// </summary>
		private void StorageExp(int get_point, Human clerk)
		{
			ClerkData clerkData = this.apdat_.clerkData_[clerk.data_index];
			if (clerk.job_info == 1)
			{
				get_point = get_point * clerkData.job_.expRate_hall_ / 100;
			}
			else
			{
				get_point = get_point * clerkData.job_.expRate_kit_ / 100;
			}
			clerkData.exp_storage_ += get_point;
		}

		/// <summary>
		/// Turns stored experience into job experience for the clerk's current job, gaining at most
		/// one level per call. Does nothing at level 5 or when nothing is stored.
		/// </summary>
		public void GetExp(Human clerk, int wait)
		{
			ClerkData clerkData = this.apdat_.clerkData_[clerk.data_index];
			if (clerkData.exp_storage_ == 0)
			{
				return;
			}
			int lv = clerkData.job_lv_[clerkData.job_.id_];
			if (lv >= 5)
			{
				return;
			}
			int gainExp = clerkData.exp_storage_;
			int skillEffect = Skill.GetSkillEffect(10, clerkData);
			// Skill 10 multiplies by 100 plus 10 per point, then divides by 100 rounding half up.
			// Example: 123 at effect 2 gives 14760, and its last two digits, 60, round it up to
			// 148.
			if (skillEffect > 0)
			{
				gainExp *= 100 + skillEffect * 10;
				if (gainExp % 100 >= 50)
				{
					gainExp = gainExp / 100 + 1;
				}
				else
				{
					gainExp /= 100;
				}
			}
			clerkData.job_exp_[clerkData.job_.id_] += gainExp;
			int vstop = (int)GameUtil.SetVStop((float)(-PlayerData.EFF_EXP_DIS * 1000), PlayerData.EFF_EXP_TIME1);
			int astop = (int)GameUtil.SetAStop((float)(-PlayerData.EFF_EXP_DIS * 1000), PlayerData.EFF_EXP_TIME1);
			if (!BitUtil.Check(clerk.flag_, 1))
			{
				this.apdat_.AddEffectExp(clerk.map_id, wait + PlayerData.EFF_EXP_WAIT, PlayerData.EFF_EXP_TIME1, PlayerData.EFF_EXP_TIME2, vstop, astop, clerk.id, gainExp);
			}
			clerkData.exp_storage_ = 0;
			// The threshold is subtracted, so the excess carries over. Reaching level 5 also adds
			// 4000 to the salary and queues form 68.
			if (clerkData.job_exp_[clerkData.job_.id_] >= clerkData.job_.exp_lv_[lv])
			{
				if (!this.apdat_.CheckAlreadyEvent(205))
				{
					this.apdat_.ExecEvent(205, null, null);
				}
				clerkData.job_exp_[clerkData.job_.id_] -= clerkData.job_.exp_lv_[lv];
				clerkData.LvUp(lv);
				this.now_store[clerk.map_id].SetClerkEva();
				lv++;
				if (lv == 5)
				{
					// The skill pop-up names the category only when the learned skill is the one
					// the clerk now uses for that category.
					if (clerkData.job_.learn_skillId[lv - 1] != -1)
					{
						Skill skill = this.apdat_.skill_[clerkData.job_.learn_skillId[lv - 1]];
						int skillIdFromCategory = clerkData.GetSkillIdFromCategory(skill.category_);
						if (skill.id_ == skillIdFromCategory)
						{
							this.apdat_.AddPopupMessage(0, clerkData.name_ + "\t" + Skill.CATEGORY_NAME[skill.category_]);
						}
					}
					SubForm subForm = new SubForm(68);
					subForm.clerkData_index = clerkData.id_;
					clerkData.salary_ += 4000;
					this.apdat_.Push(subForm);
				}
				else if (lv - 1 < clerkData.job_.learn_skillId.Length && clerkData.job_.learn_skillId[lv - 1] != -1)
				{
					Skill skill = this.apdat_.skill_[clerkData.job_.learn_skillId[lv - 1]];
					int skillIdFromCategory = clerkData.GetSkillIdFromCategory(skill.category_);
					if (skill.id_ == skillIdFromCategory)
					{
						this.apdat_.AddPopupMessage(0, clerkData.name_ + "\t" + Skill.CATEGORY_NAME[skill.category_]);
					}
				}
				vstop = (int)GameUtil.SetVStop((float)(-PlayerData.EFF_LVUP_DIS * 1000), PlayerData.EFF_LVUP_TIME1);
				astop = (int)GameUtil.SetAStop((float)(-PlayerData.EFF_LVUP_DIS * 1000), PlayerData.EFF_LVUP_TIME1);
				this.apdat_.AddEffectLvUp(clerk.map_id, PlayerData.EFF_LVUP_WAIT, PlayerData.EFF_LVUP_TIME1, PlayerData.EFF_LVUP_TIME2, vstop, astop, clerk.id);
				this.apdat_.AddPopupMessage(1, clerk.map_id + 1 + "\t" + clerkData.name_ + "\t" + lv);
			}
		}

		/// <summary>
		/// Builds the report graph data from net income (element 0 minus element 1) and scales it
		/// by the absolute minimum and maximum of row 0. When save_.ints[2] is 0, row 0 takes row
		/// 1's values; otherwise row 0's entries from index save_.ints[2] on are zeroed.
		/// </summary>
		public void SetRestIncome()
		{
			for (int i = 0; i < this.restIncome.Length; i++)
			{
				for (int j = 0; j < this.restIncome[i].Length; j++)
				{
					for (int k = 0; k < this.restIncome[i][j].Length; k++)
					{
						this.restIncome[i][j][k] = this.player_income[i][j][k][0] - this.player_income[i][j][k][1];
					}
				}
			}
			if (this.apdat_.save_.ints[2] == 0)
			{
				for (int l = 0; l < this.restIncome.Length; l++)
				{
					for (int m = 0; m < this.restIncome[l][0].Length; m++)
					{
						this.restIncome[l][0][m] = this.restIncome[l][1][m];
					}
				}
			}
			else
			{
				for (int n = 0; n < this.restIncome.Length; n++)
				{
					for (int month = 0; month < this.restIncome[n][0].Length; month++)
					{
						if (month >= this.apdat_.save_.ints[2])
						{
							this.restIncome[n][0][month] = 0;
						}
					}
				}
			}
			// Absolute values are used, so losses size the graph the same way profits do. Example:
			// nets of -300, 500 and 0 give a min of 0 and a max of 500.
			int minIncome = 2147483647;
			int maxIncome = 0;
			for (int storeIndex = 0; storeIndex < this.restIncome.Length; storeIndex++)
			{
				for (int month = 0; month < this.restIncome[storeIndex][0].Length; month++)
				{
					if (JMath.Abs(this.restIncome[storeIndex][0][month]) < minIncome)
					{
						minIncome = JMath.Abs(this.restIncome[storeIndex][0][month]);
					}
					if (JMath.Abs(this.restIncome[storeIndex][0][month]) > maxIncome)
					{
						maxIncome = JMath.Abs(this.restIncome[storeIndex][0][month]);
					}
				}
			}
			this.restIncome_min = minIncome;
			this.restIncome_max = maxIncome;
			this.report_flgDisp = true;
		}

		/// <summary>
		/// An argument of -1 selects the total graph: nets per store plus their sum per entry,
		/// scaled on the sums. Any other argument uses the per-store nets and scales on all of
		/// them.
		/// </summary>
		public void SetStoreIncomeGraph(int nowStore_index)
		{
			if (nowStore_index == -1)
			{
				for (int i = 0; i < this.storeIncome.Length; i++)
				{
					for (int j = 0; j < this.storeIncome[i].Length; j++)
					{
						this.storeIncome[i][j] = this.player_income[i][0][j][0] - this.player_income[i][0][j][1];
					}
				}
				for (int k = 0; k < 12; k++)
				{
					this.storeIncomeSum[k] = this.storeIncome[0][k] + this.storeIncome[1][k] + this.storeIncome[2][k];
				}
				int minSum = 2147483647;
				int maxSum = 0;
				for (int l = 0; l < 12; l++)
				{
					if (JMath.Abs(this.storeIncomeSum[l]) < minSum)
					{
						minSum = JMath.Abs(this.storeIncomeSum[l]);
					}
					if (JMath.Abs(this.storeIncomeSum[l]) > maxSum)
					{
						maxSum = JMath.Abs(this.storeIncomeSum[l]);
					}
				}
				this.storeIncome_min = minSum;
				this.storeIncome_max = maxSum;
				return;
			}
			for (int m = 0; m < this.storeIncome.Length; m++)
			{
				for (int n = 0; n < this.storeIncome[m].Length; n++)
				{
					this.storeIncome[m][n] = this.player_income[m][0][n][0] - this.player_income[m][0][n][1];
				}
			}
			int minIncome = 2147483647;
			int maxIncome = 0;
			for (int storeIndex = 0; storeIndex < this.storeIncome.Length; storeIndex++)
			{
				for (int month = 0; month < this.storeIncome[storeIndex].Length; month++)
				{
					if (JMath.Abs(this.storeIncome[storeIndex][month]) < minIncome)
					{
						minIncome = JMath.Abs(this.storeIncome[storeIndex][month]);
					}
					if (JMath.Abs(this.storeIncome[storeIndex][month]) > maxIncome)
					{
						maxIncome = JMath.Abs(this.storeIncome[storeIndex][month]);
					}
				}
			}
			this.storeIncome_min = minIncome;
			this.storeIncome_max = maxIncome;
		}

		/// <summary>
		/// Debug record of a route search with its elapsed time, p2 - p1; the list is emptied once
		/// it passes 200 entries.
		/// </summary>
		public void RouteSeachAdd(long p1, long p2, bool ch_route, MoveNode goal_node, Map map, MoveNode start_node, Human human)
		{
			if (goal_node == null)
			{
				Log.Info(string.Concat(new object[]
				{
					"■エラー PlayerData.java routeSeachAdd() nowStore_index = ",
					map.nowStoreIndex,
					", startNode_property = ",
					MoveNode.PROPERTY_STR[start_node.data[MoveNode.INFO_PROPERTY]]
				}), null);
			}
			if (this.rs.Size() > 200)
			{
				this.rs.RemoveAllElements();
			}
			string element = string.Concat(new object[]
			{
				ch_route,
				"\t:",
				p2 - p1,
				", map_id = ",
				human.map_id,
				", job_info = ",
				human.job_info,
				", ",
				MoveNode.PROPERTY_STR[goal_node.data[MoveNode.INFO_PROPERTY]]
			});
			this.rs.AddElement(element);
		}

		public void RouteSeachOut()
		{
			for (int i = 0; i < this.rs.Size(); i++)
			{
				string arg = (string)this.rs.ElementAt(i);
				Log.Info(string.Concat(new object[]
				{
					i,
					":",
					arg
				}), null);
			}
		}

		/// <summary>
		/// Jumps the area view to an area without animation and scatters the five clouds. Cloud i
		/// starts from 2 + 20·i plus a random 0..15 on a 0..99 scale, which is mapped across the
		/// cloud bounds, so the clouds stay spread out.
		/// </summary>
		public void Area_setPos(int index)
		{
			this.CAMERACX_GX_MOVE = PlayerData.AREA_POS[index];
			this.CAMERACX_GX = PlayerData.AREA_POS[index];
			int minCameraX = 3600;
			int maxCameraX = 6000;
			if (this.CAMERACX_GX < minCameraX)
			{
				this.CAMERACX_GX = minCameraX;
			}
			else if (this.CAMERACX_GX > maxCameraX)
			{
				this.CAMERACX_GX = maxCameraX;
			}
			for (int i = 0; i < this.AREA_CLOUD_POS.Length; i++)
			{
				this.AREA_CLOUD_POS[i] = GameUtil.RateConvert(GameUtil.Random(16) + 2 + i * 20, 0, 99, PlayerData.AREA_CLOUD_L, PlayerData.AREA_CLOUD_R, true);
			}
			this.AREA_POS_INDEX = index;
		}

		/// <summary>
		/// Reads input only while no move is running. A page change sets a velocity of ±200 and a
		/// frame count of distance / 200 + 1, and the last frame snaps to the exact area. Example:
		/// moving from 1480 to 2920 takes 1440 / 200 + 1 = 8 frames, and the snap corrects the 1600
		/// travelled to land on 2920.
		/// </summary>
		public void Area_update(SubForm form)
		{
			if (this.AREA_MOVE_CNT == 0)
			{
				if (this.canvas_.CheckKeyRepeat(65536))
				{
					form.page_ = AppData.ClampMin(form.page_ - 1, 0);
				}
				if (this.canvas_.CheckKeyRepeat(262144))
				{
					form.page_ = AppData.ClampMax(form.page_ + 1, PlayerData.AREA_POS.Length - 1);
				}
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					form.select_ = AppData.ClampMin(form.select_ - 1, 0);
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					form.select_ = AppData.ClampMax(form.select_ + 1, 1);
				}
			}
			if (form.page_ != this.AREA_POS_INDEX)
			{
				if (form.page_ > this.AREA_POS_INDEX)
				{
					this.AREA_CAMERA_VX = PlayerData.AREA_CAMERA_MOVE_V;
				}
				else
				{
					this.AREA_CAMERA_VX = -PlayerData.AREA_CAMERA_MOVE_V;
				}
				this.AREA_MOVE_CNT = (PlayerData.AREA_POS[form.page_] - this.CAMERACX_GX_MOVE) / this.AREA_CAMERA_VX + 1;
				this.AREA_MOVE_TIME = this.AREA_MOVE_CNT;
				this.AREA_POS_INDEX_OLD = this.AREA_POS_INDEX;
				this.AREA_POS_INDEX = form.page_;
			}
			if (this.AREA_MOVE_CNT > 0)
			{
				this.CAMERACX_GX_MOVE += this.AREA_CAMERA_VX;
				this.AREA_MOVE_CNT--;
				if (this.AREA_MOVE_CNT == 0)
				{
					this.AREA_CAMERA_VX = 0;
					this.CAMERACX_GX_MOVE = PlayerData.AREA_POS[form.page_];
				}
			}
			this.CAMERACX_GX = this.CAMERACX_GX_MOVE;
			int minCameraX = 3600;
			int maxCameraX = 6000;
			if (this.CAMERACX_GX < minCameraX)
			{
				this.CAMERACX_GX = minCameraX;
			}
			else if (this.CAMERACX_GX > maxCameraX)
			{
				this.CAMERACX_GX = maxCameraX;
			}
			// Clouds drift right and wrap back by 11000, the width of the cloud band.
			for (int i = 0; i < this.AREA_CLOUD_POS.Length; i++)
			{
				this.AREA_CLOUD_POS[i] += PlayerData.AREA_CLOUD_V[i];
				if (this.AREA_CLOUD_POS[i] >= PlayerData.AREA_CLOUD_R)
				{
					this.AREA_CLOUD_POS[i] -= 11000;
				}
			}
		}

		/// <summary>
		/// Draws either the area picker for form type 52 or the neighbourhood view for type 53,
		/// which sits 8 pixels lower. The picker's title follows the plan's task: 12 for extend, 4
		/// for move, otherwise a new store. World x relative to the camera maps -3600..3600 onto
		/// screen x 30..210.
		/// </summary>
		public void Area_draw(Graphics g, SubForm form)
		{
			int oy = 0;
			if (form.type_ == 53)
			{
				oy = 8;
			}
			if (form.type_ == 52)
			{
				string text = "新規出店";
				ManagePlan managePlan = this.apdat_.mplan_[form.mplan_index];
				if (managePlan.task_ == 12)
				{
					text = "増築";
				}
				else if (managePlan.task_ == 4)
				{
					text = "移転";
				}
				this.apdat_.DrawWindow(g, 216, 200, 0, text);
				this.apdat_.DrawBox(g, 18, 123, 218, 199);
			}
			else if (form.type_ == 53)
			{
				this.apdat_.DrawWindow(g, 216, 185, 0, "周辺地域");
				this.apdat_.DrawBox(g, 18, 123 + oy, 218, 123 + oy + 76);
			}
			bool isMove = false;
			if (form.mplan_index != -1 && this.apdat_.mplan_[form.mplan_index].task_ == 4)
			{
				isMove = true;
			}
			bool isExtend = false;
			if (form.mplan_index != -1 && this.apdat_.mplan_[form.mplan_index].task_ == 12)
			{
				isExtend = true;
			}
			GameView.AddTouch(g, 2, 18, 123 + oy, 218, 123 + oy + 76, 65556);
			int bgX = 0;
			int width = GameUtil.RateConvert(bgX - this.CAMERACX_GX, -3600, 3600, 30, 210, false);
			int x;
			int y;
			int baseY = 80 + oy;
			g.ClipRect(30f, (float)(baseY - 26), 179f, 80f, true);
			g.DrawImage(this.apdat_.resCom_.img[68], (float)width, (float)(baseY - 30));
			for (int i = 0; i < this.now_store.Length; i++)
			{
				if (this.now_store[i] != null)
				{
					int id_ = this.now_store[i].id_;
					x = -7 + GameUtil.RateConvert(PlayerData.AREA_POS[id_] - this.CAMERACX_GX, -3600, 3600, 30, 210, false);
					y = 115 - PlayerData.AREA_PY[id_] + oy;
					this.apdat_.DrawSeb(g, x, y, this.apdat_.resCom_.seb[55], this.apdat_.resCom_.img[70], i);
				}
			}
			for (int j = 0; j < PlayerData.AREA_POS.Length; j++)
			{
				x = GameUtil.RateConvert(PlayerData.AREA_POS[j] - this.CAMERACX_GX, -3600, 3600, 30, 210, false);
				y = 130 - PlayerData.AREA_PY[j] + oy;
				// Touch areas send 16 for areas left of the page, 18 for areas right of it and 20
				// for the current one.
				int value = -1;
				if (j < form.page_)
				{
					value = 16;
				}
				else if (j > form.page_)
				{
					value = 18;
				}
				else
				{
					value = 20;
				}
				if (value != -1)
				{
					GameView.AddTouch(g, 4, x - 30, y - 30, 60, 60, value);
				}
			}
			g.PopClip();
			// The marker bobs 2 pixels every 4 frames when idle. During a move its height travels
			// from the old area's AREA_PY to the new area's.
			int bobY = form.frame_ % 8 / 4 * 2;
			if (this.AREA_MOVE_CNT != 0)
			{
				bobY = 0;
			}
			int markerX = GameUtil.RateConvert(this.CAMERACX_GX_MOVE - this.CAMERACX_GX, -3600, 3600, 30, 210, false);
			y = (baseY + 50) * 100;
			int areaPY = GameUtil.RateConvert(this.AREA_MOVE_CNT, this.AREA_MOVE_TIME, 1, PlayerData.AREA_PY[this.AREA_POS_INDEX_OLD] * 100, PlayerData.AREA_PY[this.AREA_POS_INDEX] * 100, true);
			y -= areaPY;
			g.DrawImage(this.apdat_.resCom_.img[33], (float)markerX, (float)(y / 100 - 24 + bobY));
			Store store = this.apdat_.store_[form.page_];
			if (form.select_ == 0)
			{
				if (form.type_ == 52)
				{
					baseY = 140 + oy;
					y = baseY;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(store.name_, 77f, (float)baseY, 2);
					g.DrawString(store.scale_explain_[store.extend_num], 164f, (float)baseY, 2);
					y += 17;
					g.SetColor(SubForm.SC_WINDOW_BLUE);
					g.DrawString("費用", 58f, (float)y);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					// A move costs half of the store's cost at its current level. An extension
					// shows the next level's cost, with the level capped at 2.
					if (isMove)
					{
						g.DrawString(MyFormBase.YEN("円", (long)(store.cost_[store.extend_num] / 2)), 183f, (float)y, 4);
					}
					else if (isExtend)
					{
						int extendNum = AppData.ClampMax(store.extend_num + 1, 2);
						g.DrawString(MyFormBase.YEN("円", (long)store.cost_[extendNum]), 183f, (float)y, 4);
					}
					else
					{
						g.DrawString(MyFormBase.YEN("円", (long)store.cost_[store.extend_num]), 183f, (float)y, 4);
					}
					y += 17;
					g.DrawString(MyFormBase.LT("<0>位/<1>店舗中", store.storeNumGame_older_ + "\t" + store.storeNumGame_[0]), 120f, (float)y, 2);
					y += 19;
					g.SetColor(SubForm.SC_WINDOW_GRAY);
					g.DrawString(store.explain_, 120f, (float)y, 2);
					return;
				}
				if (form.type_ == 53)
				{
					baseY = 140 + oy;
					y = baseY;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(store.name_, 77f, (float)baseY, 2);
					g.DrawString(store.scale_explain_[store.extend_num], 164f, (float)baseY, 2);
					y += 17;
					int storeNo = -1;
					for (int k = 0; k < this.now_store.Length; k++)
					{
						if (this.now_store[k] != null)
						{
							if (this.now_store[k].id_ == store.id_)
							{
								storeNo = k + 1;
								break;
							}
						}
					}
					if (storeNo != -1)
					{
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						g.DrawString(MyFormBase.LT("ws=006\tx=30", (long)storeNo), 120f, (float)y, 2);
					}
					else
					{
						g.SetColor(SubForm.SC_WINDOW_GRAY);
						g.DrawString("出店していません", 120f, (float)y, 2);
					}
					y += 17;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString("料理店ﾗﾝｸ", 58f, (float)y);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					y += 17;
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					g.DrawString(MyFormBase.LT("<0>位/<1>店舗中", store.storeNumGame_older_ + "\t" + store.storeNumGame_[0]), 120f, (float)y, 2);
				}
			}
			else if (form.select_ == 1)
			{
				baseY = 140 + oy;
				g.SetColor(SubForm.SC_WINDOW_BLACK);
				g.DrawString(store.name_, 120f, (float)baseY, 2);
				// Generation hearts are laid out two per row, 94 pixels apart with 17 pixels per
				// row, and each shows the base popularity plus the skill bonus.
				for (int l = 0; l < Generation.NAME.Length; l++)
				{
					int cellX = 25 + l % 2 * 94;
					int cellY = baseY + 14 + l / 2 * 17;
					this.apdat_.DrawSeb(g, cellX, cellY + 1, this.apdat_.resCom_.seb[63], this.apdat_.resCom_.img[77], l);
					g.SetColor(SubForm.SC_WINDOW_BLACK);
					if (Language.Japanese())
					{
						g.DrawString(Generation.NAME[l], (float)(cellX + 17), (float)(cellY + 3));
					}
					else
					{
						int size = 10;
						int fontOY = (12 - size) / 2;
						MyFormBase.PushFontSize(g, size);
						g.DrawString(Generation.NAME[l], (float)(cellX + 17), (float)(cellY + 3 + fontOY));
						MyFormBase.BackFontSize(g);
					}
					SubForm.Draw_heart(g, cellX + 59, cellY + 5, store.popular_[l] + store.popular_skill_[l], true);
				}
				g.SetColor(Graphics.GetColorOfRGB(242, 221, 225));
				g.DrawRect(24f, (float)(baseY + 14), 188f, 51f);
				g.DrawLine(24f, (float)(baseY + 31), 211f, (float)(baseY + 31), 1f);
				g.DrawLine(24f, (float)(baseY + 48), 211f, (float)(baseY + 48), 1f);
				g.DrawLine(81f, (float)(baseY + 14), 81f, (float)(baseY + 64), 1f);
				g.DrawLine(175f, (float)(baseY + 14), 175f, (float)(baseY + 64), 1f);
			}
			if (form.type_ == 52)
			{
				baseY = 215;
				g.SetColor(SubForm.SC_WINDOW_BLUE);
				g.DrawString("タッチで出店場所を決定", 120f, (float)baseY, 2);
			}
			this.apdat_.DrawVerticalScroll2(g, 220, 135 + oy, 4, 79, form.select_, 1, 1);
			baseY = 80 + oy;
			if (form.page_ > 0)
			{
				GameView.AddTouch(g, 18, 20, baseY + 7, this.apdat_.resCom_.seb[28], 3, 16, TouchOption.Create().Margin(40, 15, 30, 30));
			}
			if (form.page_ < this.apdat_.store_.Length - 1)
			{
				GameView.AddTouch(g, 18, 213, baseY + 7, this.apdat_.resCom_.seb[28], 0, 18, TouchOption.Create().Margin(15, 30, 30, 30));
			}
		}

		/// <summary>
		/// Advances the bar's state machine. Resting states move on when key 2 reads as down, and
		/// transition states count btm_cnt down and then rest, so holding the key steps through the
		/// whole cycle.
		/// </summary>
		public void Update_btmBar()
		{
			bool pressed = this.canvas_.CheckKeyState(2);
			// btm_dispCnt restarts at 0 on every frame of the development panel, so the bar slides
			// back in over 4 frames after the panel ends.
			if (this.IsNightDevel())
			{
				this.btm_dispCnt = 0;
			}
			else
			{
				this.btm_dispCnt++;
			}
			if (this.btm_state == PlayerData.BTM_STATE_M_CLEAR)
			{
				this.btm_cnt--;
				if (this.btm_cnt <= 0)
				{
					this.btm_cnt = 0;
					this.btm_state = PlayerData.BTM_STATE_CLEAR;
					return;
				}
			}
			else if (this.btm_state == PlayerData.BTM_STATE_CLEAR)
			{
				if (pressed)
				{
					this.btm_cnt = PlayerData.BTM_STATE_M_SELL_TIME;
					this.btm_state = PlayerData.BTM_STATE_M_SELL;
					return;
				}
			}
			else if (this.btm_state == PlayerData.BTM_STATE_M_SELL)
			{
				this.btm_cnt--;
				if (this.btm_cnt <= 0)
				{
					this.btm_cnt = 0;
					this.btm_state = PlayerData.BTM_STATE_SELL;
					return;
				}
			}
			else if (this.btm_state == PlayerData.BTM_STATE_SELL)
			{
				if (pressed)
				{
					this.btm_cnt = PlayerData.BTM_STATE_M_INCOME_TIME;
					this.btm_state = PlayerData.BTM_STATE_M_INCOME;
					return;
				}
			}
			else if (this.btm_state == PlayerData.BTM_STATE_M_INCOME)
			{
				this.btm_cnt--;
				if (this.btm_cnt <= 0)
				{
					this.btm_cnt = 0;
					this.btm_state = PlayerData.BTM_STATE_INCOME;
					return;
				}
			}
			else if (this.btm_state == PlayerData.BTM_STATE_INCOME)
			{
				if (pressed)
				{
					this.btm_cnt = PlayerData.BTM_STATE_M_CLOSE_TIME;
					this.btm_state = PlayerData.BTM_STATE_M_CLOSE;
					this.apdat_.frmGame_.SetAllDraw();
					return;
				}
			}
			else if (this.btm_state == PlayerData.BTM_STATE_M_CLOSE)
			{
				this.btm_cnt--;
				if (this.btm_cnt <= 0)
				{
					this.btm_cnt = 0;
					this.btm_state = PlayerData.BTM_STATE_CLOSE;
					return;
				}
			}
			else if (this.btm_state == PlayerData.BTM_STATE_CLOSE && pressed)
			{
				this.btm_cnt = PlayerData.BTM_STATE_M_CLEAR_TIME;
				this.btm_state = PlayerData.BTM_STATE_M_CLEAR;
				return;
			}
		}

		/// <summary>
		/// Draws the bar frame and three panels, each visible in its resting state and both
		/// adjacent transitions, so one panel leaves by 25 pixels while the next comes in. Sales
		/// and income come in from above, and the latest-sale panel from below. With short
		/// soft-label space, everything is drawn in a scaled local frame 240 pixels wide, which
		/// finally undoes.
		/// </summary>
		public void Draw_btmBar(Graphics g)
		{
			GameView instance = GameView.GetInstance();
			int left = instance.GetSideSoftWidth();
			int right = GameForm.VIEW_X + GameForm.VIEW_W - instance.GetSideSoftWidth();
			int bottom = GameForm.VIEW_Y + GameForm.VIEW_H;
			int barW = GameForm.VIEW_W - instance.GetSideSoftWidth() * 2;
			float softLabelSpaceScaleRate = this.apdat_.getSoftLabelSpaceScaleRate();
			bool isShort = this.apdat_.isSoftLabelSpaceShort();
			if (isShort)
			{
				g.PushMatrix(Matrix.Scale(softLabelSpaceScaleRate, softLabelSpaceScaleRate, 0f, 0f));
				g.BeginLocalCoordination(ref left, ref bottom);
				barW = 240;
				right = left + 240;
			}
			try
			{
				int slideY = 0;
				if (this.btm_state != PlayerData.BTM_STATE_CLOSE)
				{
					if (this.btm_state == PlayerData.BTM_STATE_M_CLEAR)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_CLEAR_TIME, 0, 25, 0, true);
					}
					else if (this.btm_state == PlayerData.BTM_STATE_M_CLOSE)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_CLOSE_TIME, 0, 0, 25, true);
					}
					slideY += GameUtil.RateConvert(this.btm_dispCnt, 0, 4, 25, 0, true);
					this.apdat_.frmGame_.Draw_btmBarParts(g, 0, left, bottom - 25 + slideY, right - left);
				}
				if (this.btm_state == PlayerData.BTM_STATE_M_INCOME || this.btm_state == PlayerData.BTM_STATE_INCOME || this.btm_state == PlayerData.BTM_STATE_M_CLOSE)
				{
					// Income panel: visitors and net for the current store at entry save_.ints[2],
					// with a minus sign drawn left of the digits when the net is negative.
					int storeIndex = this.apdat_.GetNowStoreIndex();
					slideY = 0;
					if (this.btm_state == PlayerData.BTM_STATE_M_INCOME)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_INCOME_TIME, 0, -25, 0, true);
					}
					if (this.btm_state == PlayerData.BTM_STATE_M_CLOSE)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_CLOSE_TIME, 0, 0, 25, true);
					}
					slideY += GameUtil.RateConvert(this.btm_dispCnt, 0, 4, 25, 0, true);
					g.ClipRect((float)(left + 2), (float)(bottom - 20), (float)(barW - 5), 20f, true);
					if (Language.Japanese())
					{
						this.apdat_.DrawSeb(g, left + 15, bottom - 5 + slideY, this.apdat_.resCom_.seb[52], this.apdat_.resCom_.img[65], storeIndex);
						this.apdat_.DrawSeb(g, left + 15 + 14, bottom - 5 + slideY, this.apdat_.resCom_.seb[52], this.apdat_.resCom_.img[65], 3);
					}
					else
					{
						this.apdat_.DrawSeb(g, left + 24 - 2 - 2, bottom - 5 + slideY + 1, this.apdat_.resCom_.seb[52], this.apdat_.resCom_.img[65], 3);
						this.apdat_.DrawSeb(g, left + 41 - 2 - 4, bottom - 5 + slideY, this.apdat_.resCom_.seb[52], this.apdat_.resCom_.img[65], storeIndex);
					}
					int comeNum;
					if (Language.Japanese())
					{
						comeNum = this.player_restComeNum[storeIndex][this.apdat_.save_.ints[2]];
						this.apdat_.DrawSeb(g, left + 51, bottom - 4 + slideY, this.apdat_.resCom_.seb[56], this.apdat_.resCom_.img[117], 0);
						this.apdat_.DrawSeb(g, left + 97, bottom - 4 + slideY, this.apdat_.resCom_.seb[56], this.apdat_.resCom_.img[117], 2);
						this.apdat_.DrawNumImageComma(g, 6, comeNum, left + 97 - 5, bottom - 4 - 10 + slideY, 0, 1, 4);
					}
					else
					{
						int enComeNum = this.player_restComeNum[storeIndex][this.apdat_.save_.ints[2]];
						this.apdat_.DrawSeb(g, left + 51 + 3, bottom - 4 + slideY + 1, this.apdat_.resCom_.seb[56], this.apdat_.resCom_.img[117], 0);
						this.apdat_.DrawSeb(g, left + 97 + 2, bottom - 4 + slideY + 1, this.apdat_.resCom_.seb[56], this.apdat_.resCom_.img[117], 2);
						this.apdat_.DrawNumImageComma(g, 6, enComeNum, left + 97 - 5 + 2, bottom - 4 - 10 + slideY, 0, 1, 4);
					}
					int profit = this.player_income[storeIndex][0][this.apdat_.save_.ints[2]][0] - this.player_income[storeIndex][0][this.apdat_.save_.ints[2]][1];
					if (Language.Japanese())
					{
						this.apdat_.DrawSeb(g, left + 131, bottom - 4 + slideY, this.apdat_.resCom_.seb[56], this.apdat_.resCom_.img[117], 1);
						if (profit < 0)
						{
							// The minus sign is placed 8 pixels per character of the value, sign
							// included, left of the right edge.
							int numW = StringEx.Length(JString.ValueOf(profit)) * 8;
							this.apdat_.DrawSeb(g, right - 16 - numW - 3, bottom - 4 - 10 + slideY, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 15);
						}
					}
					else
					{
						this.apdat_.DrawSeb(g, left + 131 + 4, bottom - 4 + slideY + 1, this.apdat_.resCom_.seb[56], this.apdat_.resCom_.img[117], 1);
						if (profit < 0)
						{
							int numW = StringEx.Length(JString.ValueOf(profit)) * 8;
							if (this.apdat_.sysSave_.ints[14] == 1)
							{
								numW -= 16;
							}
							this.apdat_.DrawSeb(g, right - 16 - numW - 3, bottom - 4 - 10 + slideY, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 15);
						}
					}
					if (Language.Japanese())
					{
						this.apdat_.DrawNumImageComma(g, 6, JMath.Abs(profit), right - 16, bottom - 4 - 10 + slideY, 0, 1, 4);
						this.apdat_.DrawSeb(g, right - 15, bottom - 4 - 10 + slideY, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 12);
					}
					else
					{
						this.apdat_.DrawMoney_en(g, 6, (long)JMath.Abs(profit), right - 15 + 8, bottom - 4 - 10 + slideY, 0, 0, 4);
					}
					g.PopClip();
				}
				if (this.btm_state == PlayerData.BTM_STATE_M_SELL || this.btm_state == PlayerData.BTM_STATE_SELL || this.btm_state == PlayerData.BTM_STATE_M_INCOME)
				{
					int storeIndex = this.apdat_.GetNowStoreIndex();
					slideY = 0;
					if (this.btm_state == PlayerData.BTM_STATE_M_SELL)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_SELL_TIME, 0, -25, 0, true);
					}
					if (this.btm_state == PlayerData.BTM_STATE_M_INCOME)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_INCOME_TIME, 0, 0, 25, true);
					}
					slideY += GameUtil.RateConvert(this.btm_dispCnt, 0, 4, 25, 0, true);
					// Sales ranking: menus in the current store's slots are merged by id, summing
					// sell_num_ when a menu sits in two slots. The list is re-sorted in descending
					// order after each addition, and the top three are drawn.
					int i;
					for (i = 0; i < this.sellOlder.Length; i++)
					{
						this.sellOlder[i] = 99;
						this.sellOlderNum[i] = 0;
					}
					int j;
					for (j = 0; j < this.now_store[storeIndex].menu_set.Length; j++)
					{
						int menuId = this.now_store[storeIndex].menu_set[j];
						if (menuId != 99)
						{
							Menu menu = this.apdat_.menu_[menuId];
							int slot = 0;
							while (slot < this.sellOlder.Length)
							{
								if (this.sellOlder[slot] == 99)
								{
									this.sellOlder[slot] = menu.id_;
									this.sellOlderNum[slot] = menu.sell_num_;
									break;
								}
								if (this.sellOlder[slot] == menu.id_)
								{
									this.sellOlderNum[slot] += menu.sell_num_;
									break;
								}
								else
								{
									slot++;
								}
							}
							int top = 0;
							while (top < this.sellOlder.Length - 1)
							{
								int k = this.sellOlder.Length - 1;
								while (k > top)
								{
									if (this.sellOlderNum[top] < this.sellOlderNum[k])
									{
										int swap = this.sellOlder[top];
										this.sellOlder[top] = this.sellOlder[k];
										this.sellOlder[k] = swap;
										swap = this.sellOlderNum[top];
										this.sellOlderNum[top] = this.sellOlderNum[k];
										this.sellOlderNum[k] = swap;
									}
									k--;
								}
								top++;
							}
						}
					}
					g.ClipRect((float)(left + 2), (float)(bottom - 20), (float)(barW - 5), 20f, true);
					g.DrawImage(this.apdat_.resCom_.img[118], (float)(left + 4), (float)(bottom - 20 + slideY), 0, 0, 29, 20);
					int iconX;
					if (Language.Japanese())
					{
						for (int l = 0; l < 3; l++)
						{
							if (this.sellOlder[l] != 99)
							{
								iconX = left + 37 + 66 * l;
								Menu menu = this.apdat_.menu_[this.sellOlder[l]];
								g.DrawImage(this.apdat_.resCom_.img[112], (float)iconX, (float)(bottom - 19 + slideY), menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
								this.apdat_.DrawNumImageComma(g, 6, this.sellOlderNum[l], iconX + 57, bottom - 4 - 10 + slideY, 0, 1, 4);
								g.DrawImage(this.apdat_.resCom_.img[118], (float)(iconX + 57 + 1), (float)(bottom - 20 + slideY + 7), 29, 0, 6, 8);
							}
						}
					}
					else
					{
						int stepX = 66;
						for (int m = 0; m < 3; m++)
						{
							if (this.sellOlder[m] != 99)
							{
								iconX = left + 37 + stepX * m;
								Menu menu = this.apdat_.menu_[this.sellOlder[m]];
								g.DrawImage(this.apdat_.resCom_.img[112], (float)iconX, (float)(bottom - 19 + slideY), menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
								this.apdat_.DrawNumImageComma(g, 6, this.sellOlderNum[m], iconX + (stepX - 9) - 8, bottom - 4 - 10 + slideY, 0, 1, 4);
							}
						}
					}
					g.PopClip();
				}
				// Latest-sale panel, drawn only when Store.UpdateSellData reports data.
				if (this.btm_state == PlayerData.BTM_STATE_M_CLEAR || this.btm_state == PlayerData.BTM_STATE_CLEAR || this.btm_state == PlayerData.BTM_STATE_M_SELL)
				{
					int index = this.apdat_.GetNowStoreIndex();
					slideY = 0;
					if (this.btm_state == PlayerData.BTM_STATE_M_CLEAR)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_CLEAR_TIME, 0, 25, 0, true);
					}
					if (this.btm_state == PlayerData.BTM_STATE_M_SELL)
					{
						slideY = GameUtil.RateConvert(this.btm_cnt, PlayerData.BTM_STATE_M_SELL_TIME, 0, 0, 25, true);
					}
					slideY += GameUtil.RateConvert(this.btm_dispCnt, 0, 4, 25, 0, true);
					Store store = this.now_store[index];
					if (store.UpdateSellData())
					{
						int iconX = left + 37;
						g.DrawImage(this.apdat_.resCom_.img[119], (float)(iconX - 32), (float)(bottom - 20 + slideY));
						Menu menu = this.apdat_.menu_[store.sellData_menuId];
						g.DrawImage(this.apdat_.resCom_.img[112], (float)iconX, (float)(bottom - 19 + slideY), menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
						g.SetColor(SubForm.SC_WINDOW_BLACK);
						if (Language.Japanese())
						{
							g.DrawString(store.sellData_str, (float)(iconX + 22), (float)(bottom - 19 + slideY + 2));
						}
						else
						{
							int fontOY = 2;
							MyFormBase.PushFontSize(g, 10);
							g.DrawString(store.sellData_str, (float)(iconX + 22), (float)(bottom - 19 + slideY + 2 + fontOY));
							MyFormBase.BackFontSize(g);
						}
						if (Language.Japanese())
						{
							int strW = g.GetFont(null).StringWidth(store.sellData_str);
							// Font widths of the number strings are scaled by 8/6 before the digit
							// images are placed.
							int numW = g.GetFont(null).StringWidth(string.Concat(new object[]
							{
								string.Empty,
								store.sellData_num
							})) * 8 / 6;
							int priceW = g.GetFont(null).StringWidth(string.Concat(new object[]
							{
								string.Empty,
								store.sellData_price
							})) * 8 / 6;
							this.apdat_.DrawNumImageComma(g, 6, store.sellData_num, iconX + 22 + strW + 3 + numW, bottom - 15 + slideY, 0, 1, 4);
							g.DrawImage(this.apdat_.resCom_.img[118], (float)(iconX + 22 + strW + 3 + 1 + numW), (float)(bottom - 14 + slideY), 29, 0, 6, 8);
							g.SetColor(SubForm.SC_WINDOW_BLACK);
							g.DrawString("で", (float)(iconX + 22 + strW + 3 + 11 + numW), (float)(bottom - 19 + slideY + 2));
							this.apdat_.DrawNumImageComma(g, 6, store.sellData_price, iconX + 22 + strW + 13 + numW + 12 + 3 + priceW + 2, bottom - 15 + slideY, 0, 1, 4);
							this.apdat_.DrawSeb(g, iconX + 22 + strW + 13 + numW + 12 + 3 + priceW + 1 + 2, bottom - 15 + slideY, this.apdat_.resCom_.seb[6], this.apdat_.resCom_.img[13], 12);
						}
						else
						{
							int fontOY = 2;
							MyFormBase.PushFontSize(g, 10);
							int strW = g.GetFont(null).StringWidth(store.sellData_str);
							MyFormBase.BackFontSize(g);
							int numW = g.GetFont(null).StringWidth(string.Concat(new object[]
							{
								string.Empty,
								store.sellData_num
							})) * 8 / 6;
							int priceW = g.GetFont(null).StringWidth(string.Concat(new object[]
							{
								string.Empty,
								store.sellData_price
							})) * 8 / 6;
							string text = "で";
							int numX = iconX + 22 + strW + 3 + 2;
							this.apdat_.DrawNumImageComma(g, 6, store.sellData_num, numX + numW, bottom - 15 + slideY, 0, 1, 4);
							MyFormBase.PushFontSize(g, 10);
							g.SetColor(SubForm.SC_WINDOW_BLACK);
							g.DrawString(text, (float)(numX + numW + 4), (float)(bottom - 19 + slideY + 2 + fontOY));
							this.apdat_.DrawMoney_en(g, 6, (long)store.sellData_price, numX + numW + g.GetFont(null).StringWidth(text) + 8, bottom - 15 + slideY, 0, 0, 1);
							MyFormBase.BackFontSize(g);
						}
					}
				}
			}
			finally
			{
				if (isShort)
				{
					g.EndLocalCoordination();
					g.PopMatrix();
				}
			}
		}

		/// <summary>
		/// Sums totalSalary_ of hired clerks whose goWorkMonthNum_ is nonzero, then rounds down to
		/// a multiple of 100. Example: 12345 pays 12300.
		/// </summary>
		public int GetSalaryPay()
		{
			int salary = 0;
			for (int i = 0; i < this.clerks.Size(); i++)
			{
				ClerkData clerkData = this.apdat_.clerkData_[((JInteger)this.clerks.ElementAt(i)).IntValue()];
				if (clerkData.goWorkMonthNum_ != 0)
				{
					salary += clerkData.totalSalary_;
				}
			}
			salary -= salary % 100;
			return salary;
		}

		/// <summary>
		/// Clears both counters that GetSalaryPay reads, for every hired clerk.
		/// </summary>
		public void ResetClerkWorkMonthNum()
		{
			for (int i = 0; i < this.clerks.Size(); i++)
			{
				ClerkData clerkData = this.apdat_.clerkData_[((JInteger)this.clerks.ElementAt(i)).IntValue()];
				clerkData.goWorkMonthNum_ = 0;
				clerkData.totalSalary_ = 0;
			}
		}

		/// <summary>
		/// Solves the jump over half of the airborne window, (21 - 5) / 2 = 8 frames, to reach
		/// -8000, which is 8 pixels up.
		/// </summary>
		public void Init_miniChara()
		{
			this.miniChara_py = 0;
			this.miniChara_vy = 0;
			this.miniChara_ay = 0;
			int halfTime = (PlayerData.eventmsg_jampTime[1] - PlayerData.eventmsg_jampTime[0]) / 2;
			this.miniChara_vy = (int)GameUtil.SetVStop(PlayerData.MINICHARA_DIS, halfTime);
			this.miniChara_ay = (int)GameUtil.SetAStop(PlayerData.MINICHARA_DIS, halfTime);
		}

		/// <summary>
		/// With jamp set, the character is airborne during frames 5..20 of every 36, except at
		/// frame 0, with y = (vy·t + ay·t(t+1)/2) / 1000. Otherwise it alternates sprites every 14
		/// frames. sex shifts the sprite index by 3.
		/// </summary>
		public void Draw_miniChara(Graphics g, int dx, int dy, int frame, int sex, bool jamp)
		{
			if (jamp)
			{
				int cycleFrame = frame % PlayerData.eventmsg_jampTime[2];
				if (cycleFrame >= PlayerData.eventmsg_jampTime[0] && cycleFrame < PlayerData.eventmsg_jampTime[1] && frame > 0)
				{
					int jumpFrame = cycleFrame - PlayerData.eventmsg_jampTime[0];
					int jumpY = (this.miniChara_vy * jumpFrame + this.miniChara_ay * jumpFrame * (jumpFrame + 1) / 2) / 1000;
					this.apdat_.DrawSeb(g, dx, dy + jumpY, this.apdat_.resCom_.seb[61], this.apdat_.resCom_.img[134], 1 + sex * 3);
					this.apdat_.DrawSeb(g, dx, dy + 2, this.apdat_.resCom_.seb[61], this.apdat_.resCom_.img[134], 7);
					return;
				}
				this.apdat_.DrawSeb(g, dx, dy, this.apdat_.resCom_.seb[61], this.apdat_.resCom_.img[134], 0 + sex * 3);
				this.apdat_.DrawSeb(g, dx, dy + 2, this.apdat_.resCom_.seb[61], this.apdat_.resCom_.img[134], 6);
				return;
			}
			else
			{
				this.apdat_.DrawSeb(g, dx, dy, this.apdat_.resCom_.seb[61], this.apdat_.resCom_.img[134], frame % 28 / 14 * 2 + sex * 3);
				this.apdat_.DrawSeb(g, dx, dy + 2, this.apdat_.resCom_.seb[61], this.apdat_.resCom_.img[134], 8);
			}
		}

		/// <summary>
		/// Refreshes the store evaluation, then maps the six popularity values, summing to 0..600,
		/// onto evaAppear 0..100, APPEAR_RATE 150..30 and APPEAR_NUM 25..60.
		/// </summary>
		public void SetHumanAppearData(int set_storeIndex)
		{
			Store store = this.now_store[set_storeIndex];
			if (store == null)
			{
				return;
			}
			store.SetStoreEva(set_storeIndex);
			int popularSum = 0;
			for (int i = 0; i < 6; i++)
			{
				popularSum += store.eva_popular[i];
			}
			this.evaAppear[set_storeIndex] = GameUtil.RateConvert(popularSum, 0, 600, 0, 100, true);
			this.APPEAR_RATE[set_storeIndex] = GameUtil.RateConvert(popularSum, 0, 600, PlayerData.APPEAR_RATE_MIN, PlayerData.APPEAR_RATE_MAX, true);
			this.APPEAR_NUM[set_storeIndex] = GameUtil.RateConvert(popularSum, 0, 600, PlayerData.APPEAR_NUM_MIN, PlayerData.APPEAR_NUM_MAX, true);
		}

		/// <summary>
		/// Writes each placed clerk's slot index into ClerkData.nowStoreIndex, and
		/// NOWSTORE_RESTROOM for stocked clerks. A -1 in the stock list is only logged.
		/// </summary>
		public void SetClerkBelongStoreId()
		{
			for (int i = 0; i < this.now_store.Length; i++)
			{
				if (this.now_store[i] != null)
				{
					for (int j = 0; j < this.now_store[i].clerk_kitchen.Length; j++)
					{
						if (this.now_store[i].clerk_kitchen[j] != -1)
						{
							this.apdat_.clerkData_[this.now_store[i].clerk_kitchen[j]].nowStoreIndex = i;
						}
					}
					for (int k = 0; k < this.now_store[i].clerk_hall.Length; k++)
					{
						if (this.now_store[i].clerk_hall[k] != -1)
						{
							this.apdat_.clerkData_[this.now_store[i].clerk_hall[k]].nowStoreIndex = i;
						}
					}
				}
			}
			for (int l = 0; l < this.clerks_stock.Size(); l++)
			{
				int clerkId = ((JInteger)this.clerks_stock.ElementAt(l)).IntValue();
				if (clerkId == -1)
				{
					Log.Info("■PlayerData.java setCClerkBelong() clerks_stock_id == ClerkData.CLERK_NONE", null);
				}
				this.apdat_.clerkData_[((JInteger)this.clerks_stock.ElementAt(l)).IntValue()].nowStoreIndex = PlayerData.NOWSTORE_RESTROOM;
			}
		}

		/// <summary>
		/// Hires a clerk into both the hired list and the stock list. Duplicates are reported by
		/// mask (1 already hired, 2 already stocked, 4 state not 0) and then skipped, so a second
		/// call adds nothing.
		/// </summary>
		public void AddNewClerk(int clerkData_index)
		{
			int errorFlags = 0;
			if (this.clerks.IndexOf(new JInteger(clerkData_index)) != -1)
			{
				errorFlags = BitUtil.On(errorFlags, 1);
			}
			if (this.clerks_stock.IndexOf(new JInteger(clerkData_index)) != -1)
			{
				errorFlags = BitUtil.On(errorFlags, 2);
			}
			ClerkData clerkData = this.apdat_.clerkData_[clerkData_index];
			if (clerkData.state_ != 0)
			{
				errorFlags = BitUtil.On(errorFlags, 4);
			}
			if (errorFlags != 0)
			{
				Log.Info("■PlayerData.java addNewClerk() 店員追加エラー；重複しています ch = " + errorFlags + ", clerkData_index = " + clerkData_index, null);
			}
			if (clerkData.state_ == 0)
			{
				clerkData.ChangeState(1);
			}
			if (this.clerks.IndexOf(new JInteger(clerkData_index)) == -1)
			{
				this.clerks.AddElement(new JInteger(clerkData_index));
			}
			if (this.clerks_stock.IndexOf(new JInteger(clerkData_index)) == -1)
			{
				this.clerks_stock.AddElement(new JInteger(clerkData_index));
			}
			this.SetClerkBelongStoreId();
		}

		/// <summary>
		/// Places a stocked clerk in the first free slot across the stores, trying its preferred
		/// role first: hall if its job has mask 4, kitchen otherwise. Falling back to the other
		/// role shows event 202 once, with that role's name. If no slot is free, popup 4 shows, and
		/// event 174 shows once.
		/// </summary>
		public void SetClerkRestroomToStore(ClerkData clerk_data)
		{
			if (this.clerks_stock.IndexOf(new JInteger(clerk_data.id_)) == -1)
			{
				return;
			}
			int jobInfo = 2;
			if (BitUtil.Check(clerk_data.job_.flag_, 4))
			{
				jobInfo = 1;
			}
			if (jobInfo == 2)
			{
				for (int i = 0; i < this.now_store.Length; i++)
				{
					if (this.now_store[i] != null)
					{
						Store store = this.now_store[i];
						for (int j = 0; j < store.clerk_kitchen.Length; j++)
						{
							if (store.clerk_kitchen[j] == -1)
							{
								store.clerk_kitchen[j] = clerk_data.id_;
								clerk_data.jobInfo_ = 2;
								this.apdat_.hm.AddClerk(i, clerk_data.jobInfo_, clerk_data.id_);
								this.clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
								this.apdat_.AddPopupMessage(2, clerk_data.name_ + "\t" + (i + 1));
								this.SetClerkBelongStoreId();
								return;
							}
						}
					}
				}
				for (int k = 0; k < this.now_store.Length; k++)
				{
					if (this.now_store[k] != null)
					{
						Store store = this.now_store[k];
						for (int l = 0; l < store.clerk_hall.Length; l++)
						{
							if (store.clerk_hall[l] == -1)
							{
								store.clerk_hall[l] = clerk_data.id_;
								clerk_data.jobInfo_ = 1;
								this.apdat_.hm.AddClerk(k, clerk_data.jobInfo_, clerk_data.id_);
								this.clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
								this.apdat_.AddPopupMessage(3, clerk_data.name_ + "\t" + (k + 1));
								this.SetClerkBelongStoreId();
								if (!this.apdat_.CheckAlreadyEvent(202))
								{
									this.apdat_.ExecEvent(202, Language.TranslateText("ﾎｰﾙ", true), null);
								}
								return;
							}
						}
					}
				}
			}
			else
			{
				for (int m = 0; m < this.now_store.Length; m++)
				{
					if (this.now_store[m] != null)
					{
						Store store = this.now_store[m];
						for (int n = 0; n < store.clerk_hall.Length; n++)
						{
							if (store.clerk_hall[n] == -1)
							{
								store.clerk_hall[n] = clerk_data.id_;
								clerk_data.jobInfo_ = 1;
								this.apdat_.hm.AddClerk(m, clerk_data.jobInfo_, clerk_data.id_);
								this.clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
								this.apdat_.AddPopupMessage(3, clerk_data.name_ + "\t" + (m + 1));
								this.SetClerkBelongStoreId();
								return;
							}
						}
					}
				}
				for (int storeIndex = 0; storeIndex < this.now_store.Length; storeIndex++)
				{
					if (this.now_store[storeIndex] != null)
					{
						Store store = this.now_store[storeIndex];
						for (int slot = 0; slot < store.clerk_kitchen.Length; slot++)
						{
							if (store.clerk_kitchen[slot] == -1)
							{
								store.clerk_kitchen[slot] = clerk_data.id_;
								clerk_data.jobInfo_ = 2;
								this.apdat_.hm.AddClerk(storeIndex, clerk_data.jobInfo_, clerk_data.id_);
								this.clerks_stock.RemoveElement(new JInteger(clerk_data.id_));
								this.apdat_.AddPopupMessage(2, clerk_data.name_ + "\t" + (storeIndex + 1));
								this.SetClerkBelongStoreId();
								if (!this.apdat_.CheckAlreadyEvent(202))
								{
									this.apdat_.ExecEvent(202, Language.TranslateText("ｷｯﾁﾝ", true), null);
								}
								return;
							}
						}
					}
				}
			}
			this.apdat_.AddPopupMessage(4, clerk_data.name_);
			if (!this.apdat_.CheckAlreadyEvent(174))
			{
				this.apdat_.ExecEvent(174, null, null);
			}
			this.SetClerkBelongStoreId();
		}

		/// <summary>
		/// Fills each empty set point with the first owned furniture set of matching size. data[5]
		/// values of 0, 1 and 2 mean sizes 1, 2 and 4; other values are used as they are.
		/// </summary>
		public void SetTable(Map map)
		{
			for (int i = 0; i < map.setmath_node.Length; i++)
			{
				SetMath setMath = map.setmath_node[i];
				if (setMath.furniture_set == null)
				{
					int setSize = setMath.data[5];
					if (setSize == 0)
					{
						setSize = 1;
					}
					else if (setSize == 1)
					{
						setSize = 2;
					}
					else if (setSize == 2)
					{
						setSize = 4;
					}
					FurnitureSet furnitureSet = null;
					for (int j = 0; j < this.apdat_.furnitureSet_.Length; j++)
					{
						if (setSize == this.apdat_.furnitureSet_[j].setSize_ && this.apdat_.furnitureSet_[j].haveNum_ > 0)
						{
							furnitureSet = this.apdat_.furnitureSet_[j];
							break;
						}
					}
					if (furnitureSet != null)
					{
						setMath.SetFurnitureSet(furnitureSet);
						furnitureSet.haveNum_--;
					}
				}
			}
		}

		/// <summary>
		/// Collects a line for every parameter that changed enough: -20 or less picks the drop
		/// line, 30 or more the large gain, and 10 to 29 the gain, while -19 to 9 adds nothing.
		/// With no lines, the average maps to index (100 - average) / 25, so 100 gives 0, 60 gives
		/// 1 and 10 gives 3. One line is then chosen at random.
		/// </summary>
		public void SetMDevComment(Menu pri_menu, Menu next_menu)
		{
			if (this.mDev_comment.Size() > 0)
			{
				this.mDev_comment.RemoveAllElements();
			}
			int paramSum = 0;
			for (int i = 0; i < 8; i++)
			{
				paramSum += next_menu.v_param_[i];
				int diff = next_menu.v_param_[i] - pri_menu.v_param_[i];
				if (diff <= -20)
				{
					this.mDev_comment.AddElement(this.MDEVCOMMENT_SHEF[i][0]);
				}
				else if (diff >= 30)
				{
					this.mDev_comment.AddElement(this.MDEVCOMMENT_SHEF[i][2]);
				}
				else if (diff >= 10)
				{
					this.mDev_comment.AddElement(this.MDEVCOMMENT_SHEF[i][1]);
				}
			}
			if (this.mDev_comment.Size() == 0)
			{
				paramSum /= 8;
				this.mDev_comment.AddElement(this.MDEVCOMMENT_SHEF[8][(100 - paramSum) / 25]);
			}
			this.shef_comment = (string)this.mDev_comment.ElementAt(GameUtil.Random(this.mDev_comment.Size()));
		}

		/// <summary>
		/// With no foods chosen it returns a prompt. A recipe match names the resulting menu when
		/// that recipe is already known, and praises the pairing otherwise. Anything else picks one
		/// of 21 lines by the average expected parameter mapped onto 0..20.
		/// </summary>
		public string GetMDevCommentUeito()
		{
			if (PlayerData.menuDev_selectFood[0] == null && PlayerData.menuDev_selectFood[1] == null)
			{
				return "食材を設定しましょう。";
			}
			Recipe newRecipe = Recipe.GetNewRecipe(PlayerData.menuDev_selectMenu, PlayerData.menuDev_selectFood[0], PlayerData.menuDev_selectFood[1]);
			if (newRecipe != null)
			{
				if (newRecipe.state_ != 0)
				{
					Menu menu = this.apdat_.menu_[newRecipe.new_menu_];
					return MyFormBase.LT("<co=0064FF><0></co>ができそうです。", menu.name_);
				}
				return "見事な組み合わせですね";
			}
			else
			{
				int paramSum = 0;
				for (int i = 0; i < 8; i++)
				{
					paramSum += this.mdev_expect.v_param_[i];
				}
				return this.MDEVCOMMENT_UEITO[GameUtil.RateConvert(paramSum / 8, 0, 100, 0, this.MDEVCOMMENT_UEITO.Length - 1, true)];
			}
		}

		public void Update_subWinTopClerkId()
		{
			this.subWin_topClerkId = GameUtil.Random(this.clerks.Size() - 1);
		}

		/// <summary>
		/// Rebuilds the food sale list. Every unlocked group j offers foods whose flag has mask 1
		/// &lt;&lt; (1 + j): in season with a 60 percent chance and 2..5 units, out of season with
		/// a 30 percent chance and 1..2 units. Foods offered for the first time get mask 512 and
		/// sellNew_.
		/// </summary>
		public void Update_pumpkinSellItem()
		{
			if (this.pumpkin_sellItem.Size() > 0)
			{
				this.pumpkin_sellItem.RemoveAllElements();
			}
			for (int i = 0; i < this.apdat_.food_.Length; i++)
			{
				this.apdat_.food_[i].sellNew_ = false;
			}
			// A food's season_ is compared with GetSeason() + 1.
			int season = this.apdat_.GetSeason() + 1;
			for (int j = 0; j < 8; j++)
			{
				if (BitUtil.Check(this.pumpkin_releaseFlg, 1 << j))
				{
					for (int k = 0; k < this.apdat_.food_.Length; k++)
					{
						if (BitUtil.Check(this.apdat_.food_[k].flag_, 1 << 1 + j))
						{
							if (season == this.apdat_.food_[k].season_)
							{
								if (GameUtil.Random(100) < 40)
								{
									continue;
								}
								this.pumpkin_sellItem.AddElement(new int[]
								{
									k,
									GameUtil.Random(4) + 2
								});
								if (!BitUtil.Check(this.apdat_.food_[k].flag_, 512))
								{
									this.apdat_.food_[k].flag_ = BitUtil.On(this.apdat_.food_[k].flag_, 512);
									this.apdat_.food_[k].sellNew_ = true;
								}
							}
							else
							{
								if (GameUtil.Random(100) < 70)
								{
									continue;
								}
								this.pumpkin_sellItem.AddElement(new int[]
								{
									k,
									GameUtil.Random(2) + 1
								});
								if (!BitUtil.Check(this.apdat_.food_[k].flag_, 512))
								{
									this.apdat_.food_[k].flag_ = BitUtil.On(this.apdat_.food_[k].flag_, 512);
									this.apdat_.food_[k].sellNew_ = true;
								}
							}
						}
					}
				}
			}
			// If nothing was offered, the first food with mask 2 is offered with 1..2 units.
			if (this.pumpkin_sellItem.Size() == 0)
			{
				for (int l = 0; l < this.apdat_.food_.Length; l++)
				{
					if (BitUtil.Check(this.apdat_.food_[l].flag_, 2))
					{
						this.pumpkin_sellItem.AddElement(new int[]
						{
							l,
							GameUtil.Random(2) + 1
						});
						break;
					}
				}
			}
			// A later duplicate is added into the nearest earlier entry for the same food and then
			// removed; walking from the end keeps the indices valid. Example: [A 3], [B 1], [A 2]
			// becomes [A 5], [B 1].
			for (int itemIndex = this.pumpkin_sellItem.Size() - 1; itemIndex >= 0; itemIndex--)
			{
				int[] item = (int[])this.pumpkin_sellItem.ElementAt(itemIndex);
				bool merged = false;
				for (int m = itemIndex - 1; m >= 0; m--)
				{
					int[] earlier = (int[])this.pumpkin_sellItem.ElementAt(m);
					if (item[0] == earlier[0])
					{
						merged = true;
						earlier[1] += item[1];
						break;
					}
				}
				if (merged)
				{
					this.pumpkin_sellItem.RemoveElementAt(itemIndex);
				}
			}
			// Foods still in state 0 and not held are marked new.
			for (int n = 0; n < this.pumpkin_sellItem.Size(); n++)
			{
				int[] item = (int[])this.pumpkin_sellItem.ElementAt(n);
				Food food = this.apdat_.food_[item[0]];
				if (food.state_ == 0 && food.haveNum_ == 0)
				{
					food.new_ = true;
				}
			}
		}

		/// <summary>
		/// Acts only after the menu select window has been seen; it then clears the new mark of
		/// every discovered menu and food, once per viewing.
		/// </summary>
		public void ChMenuAndFoodNewMark()
		{
			if (!this.flg_seeMenuSelectWindow)
			{
				return;
			}
			this.flg_seeMenuSelectWindow = false;
			for (int i = 0; i < this.apdat_.menu_.Length; i++)
			{
				if (this.apdat_.menu_[i].state_ != 0)
				{
					this.apdat_.menu_[i].new_ = false;
				}
			}
			for (int j = 0; j < this.apdat_.food_.Length; j++)
			{
				if (this.apdat_.food_[j].state_ != 0)
				{
					this.apdat_.food_[j].new_ = false;
				}
			}
		}

		/// <summary>
		/// Appends one leg of the tutorial walk: a pause, a walk to GOALPOSX[goal], and another
		/// pause. Mask 2 is off during the pauses, and Draw_manual animates a clerk only while mask
		/// 2 is set.
		/// </summary>
		public void SetManualScript1(Human human, int goalPos_index)
		{
			human.AddCommandChangeDirect(1);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT11);
			human.AddCommandFlagOn(2);
			human.AddCommandMGMoveX(PlayerData.GOALPOSX[goalPos_index], PlayerData.SETMANUALSCR_VX);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT12);
			human.AddCommandFlagOn(2);
		}

		/// <summary>
		/// Appends the serving part of the script. The clerk walks to the serving point and serves
		/// the dish, where turning mask 65536 off takes it off the tray, then runs the register
		/// command and turns. It then carries the empty tray under mask 1024, returns along row
		/// SETMANUALSCR_PY2 to GOALPOSX[2], and walks out to the start point.
		/// </summary>
		public void SetManualScript2(Human human)
		{
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT21);
			human.AddCommandFlagOn(2);
			human.AddCommandMGMoveX(PlayerData.GOALPOSX[3], PlayerData.SETMANUALSCR_VX);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(PlayerData.SETMANUALSCR_WAIT22);
			human.AddCommandFlagOn(2);
			human.AddCommandChangeSeb(9);
			human.AddCommandFlagOff(65536);
			human.AddCommandManualDish(human.manual_dishIcon);
			human.AddCommandRegi(false);
			human.AddCommandChangeSeb(0);
			human.AddCommandFlagOff(2);
			human.AddCommandWaitStop(5);
			human.AddCommandFlagOn(2);
			human.AddCommandChangeDirect(2);
			human.AddCommandFlagOn(1024);
			human.AddCommandFlagOff(2);
			human.AddCommandWait(5);
			human.AddCommandFlagOn(2);
			human.AddCommandMGMoveXY(PlayerData.GOALPOSX[2], -PlayerData.SETMANUALSCR_VX, PlayerData.SETMANUALSCR_PY2, 1400);
			human.AddCommandMGMoveX(PlayerData.GOALPOSX[4], -PlayerData.SETMANUALSCR_VX);
		}

		/// <summary>
		/// Restarts a clerk from the start point with a new dish. Random(Length - 1) + 1 never
		/// picks menu 0, provided Random returns values from 0 upward.
		/// </summary>
		public void SetManualScriptReset(Human human)
		{
			human.pos.x_ = (float)PlayerData.GOALPOSX[4];
			human.pos.y_ = PlayerData.SETMANUALSCR_PY1;
			human.direct = 1;
			human.manual_dishIcon = GameUtil.Random(this.apdat_.menu_.Length - 1) + 1;
			human.ClearScript();
			human.AddCommandFlagOff(1024);
			human.AddCommandFlagOn(65536);
			this.SetManualScript1(human, 0);
			this.SetManualScript1(human, 1);
			this.SetManualScript1(human, 2);
			this.SetManualScript2(human);
			human.AddCommandMGReset();
		}

		/// <summary>
		/// Starts the dish hand-off: the cook holds sprite 3 for 20 frames and sprite 1 for the
		/// remaining 60, matching dish_cnt's run to 80.
		/// </summary>
		public void SetDishScript(int in_dishIcon)
		{
			this.flg_dish = true;
			this.dish_cnt = 0;
			this.dish_icon = in_dishIcon;
			this.manual_sofuko.ClearScript();
			this.manual_sofuko.AddCommandChangeSeb(3);
			this.manual_sofuko.AddCommandWait(PlayerData.DISH_ANIME[0]);
			this.manual_sofuko.AddCommandChangeSeb(1);
			this.manual_sofuko.AddCommandWait(PlayerData.DISH_ANIME[1] - PlayerData.DISH_ANIME[0]);
		}

		/// <summary>
		/// Places the four tutorial clerks at staggered points: the first at the start, and clerk i
		/// at GOALPOSX[i - 1]. Each gets only the legs still ahead of it, so the queue moves
		/// together; clerk 3 starts at the last queue point and goes straight to serving.
		/// </summary>
		public void Init_manual()
		{
			if (this.manual_sofuko == null)
			{
				this.manual_sofuko = new Human();
			}
			for (int i = 0; i < this.manual_hobj.Length; i++)
			{
				if (this.manual_hobj[i] == null)
				{
					this.manual_hobj[i] = new Human();
				}
				this.manual_hobj[i].job = 1;
				this.manual_hobj[i].job_info = 1;
				if (i == 0)
				{
					this.manual_hobj[i].pos.x_ = (float)PlayerData.GOALPOSX[4];
				}
				else
				{
					this.manual_hobj[i].pos.x_ = (float)PlayerData.GOALPOSX[i - 1];
				}
				this.manual_hobj[i].pos.y_ = PlayerData.SETMANUALSCR_PY1;
				this.manual_hobj[i].direct = 1;
				this.manual_hobj[i].manual_dishIcon = GameUtil.Random(this.apdat_.menu_.Length - 1) + 1;
			}
			for (int j = 0; j < this.manual_hobj.Length; j++)
			{
				this.manual_hobj[j].ClearScript();
				this.manual_hobj[j].AddCommandFlagOn(65536);
				if (j == 0)
				{
					this.SetManualScript1(this.manual_hobj[j], 0);
					this.SetManualScript1(this.manual_hobj[j], 1);
					this.SetManualScript1(this.manual_hobj[j], 2);
				}
				else if (j == 1)
				{
					this.SetManualScript1(this.manual_hobj[j], 1);
					this.SetManualScript1(this.manual_hobj[j], 2);
				}
				else if (j == 2)
				{
					this.SetManualScript1(this.manual_hobj[j], 2);
				}
				this.SetManualScript2(this.manual_hobj[j]);
				this.manual_hobj[j].AddCommandMGReset();
			}
			this.manual_sofuko.AddCommandChangeSeb(3);
			this.manual_sofuko.AddCommandFlagOff(2);
			this.flg_dish = false;
			this.dish_cnt = 0;
		}

		/// <summary>
		/// Advances all tutorial scripts by one frame; dish_cnt stops at the last DISH_ANIME value.
		/// </summary>
		public void Updat_manual()
		{
			for (int i = 0; i < this.manual_hobj.Length; i++)
			{
				this.manual_hobj[i].frame = (this.manual_hobj[i].frame + 1) % 2147483647;
				this.manual_hobj[i].Script();
			}
			this.manual_sofuko.frame = (this.manual_sofuko.frame + 1) % 2147483647;
			this.manual_sofuko.Script();
			if (this.flg_dish)
			{
				this.dish_cnt = AppData.ClampMax(this.dish_cnt + 1, PlayerData.DISH_ANIME[PlayerData.DISH_ANIME.Length - 1]);
			}
		}

		/// <summary>
		/// Clerks are drawn in increasing y order, sorted each frame by a small bubble sort, so
		/// figures lower on screen overlap higher ones. Trays appear under mask 1024 or 65536, and
		/// dishes only under 65536.
		/// </summary>
		public void Draw_manual(Graphics g)
		{
			this.apdat_.DrawSeb(g, 138, 143, this.apdat_.resCom_.seb[69], this.apdat_.resCom_.img[96], 2);
			HumanManager.Draw_human(g, this.manual_sofuko, 135, 143, 48, this.manual_sofuko.GetSeb(), 2, true, null, 0);
			this.apdat_.DrawSeb(g, 120, 143, this.apdat_.resCom_.seb[69], this.apdat_.resCom_.img[96], 0);
			for (int i = 0; i < this.manual_hobj.Length; i++)
			{
				this.zsort_mhobj[i][0] = i;
				this.zsort_mhobj[i][1] = (int)this.manual_hobj[i].pos.y_;
			}
			for (int j = 0; j < this.zsort_mhobj.Length - 1; j++)
			{
				for (int k = this.zsort_mhobj.Length - 1; k > j; k--)
				{
					if (this.zsort_mhobj[j][1] > this.zsort_mhobj[k][1])
					{
						int swap = this.zsort_mhobj[k][1];
						this.zsort_mhobj[k][1] = this.zsort_mhobj[j][1];
						this.zsort_mhobj[j][1] = swap;
						swap = this.zsort_mhobj[k][0];
						this.zsort_mhobj[k][0] = this.zsort_mhobj[j][0];
						this.zsort_mhobj[j][0] = swap;
					}
				}
			}
			for (int l = 0; l < this.zsort_mhobj.Length; l++)
			{
				int hobjIndex = this.zsort_mhobj[l][0];
				bool anime = false;
				if (BitUtil.Check(this.manual_hobj[hobjIndex].flag_, 2))
				{
					anime = true;
				}
				HumanManager.Draw_clerk(g, this.manual_hobj[hobjIndex], (int)this.manual_hobj[hobjIndex].pos.x_ / 1000, (int)this.manual_hobj[hobjIndex].pos.y_ / 1000, -1, this.manual_hobj[hobjIndex].GetSeb(), this.manual_hobj[hobjIndex].direct, 1, anime, this.apdat_.job_[this.apdat_.job_.Length - 1], 0);
				if (BitUtil.Check(this.manual_hobj[hobjIndex].flag_, 1024) || BitUtil.Check(this.manual_hobj[hobjIndex].flag_, 65536))
				{
					int trayFrame = 2;
					int trayImg = 20;
					int traySeb = 2;
					int trayOX = -5;
					if (this.manual_hobj[hobjIndex].direct == 2)
					{
						trayOX = 0;
					}
					this.apdat_.DrawSeb(g, (int)this.manual_hobj[hobjIndex].pos.x_ / 1000 + Human.CLERK_TRAY[this.manual_hobj[hobjIndex].direct][0] + trayOX, (int)this.manual_hobj[hobjIndex].pos.y_ / 1000 + Human.CLERK_TRAY[this.manual_hobj[hobjIndex].direct][1] + 2, this.apdat_.resArticle_.seb[traySeb], this.apdat_.resArticle_.img[trayImg], trayFrame);
					if (BitUtil.Check(this.manual_hobj[hobjIndex].flag_, 65536))
					{
						Menu menu = this.apdat_.menu_[this.manual_hobj[hobjIndex].manual_dishIcon];
						g.DrawImage(this.apdat_.resCom_.img[112], (float)((int)this.manual_hobj[hobjIndex].pos.x_ / 1000 + Human.CLERK_TRAY[this.manual_hobj[hobjIndex].direct][0] - 2 + trayOX), (float)((int)this.manual_hobj[hobjIndex].pos.y_ / 1000 + Human.CLERK_TRAY[this.manual_hobj[hobjIndex].direct][1] - 5), menu.icon_ % 15 * 16, menu.icon_ / 15 * 16, 16, 16);
					}
				}
			}
			if (this.flg_dish)
			{
				// The served dish slides from x 104 to 116 over 20 frames and switches to the icon
				// row 112 pixels lower from frame 65 on.
				int x = GameUtil.RateConvert(this.dish_cnt, 0, PlayerData.DISH_ANIME[0], 104, 116, true);
				int dishRow = 0;
				if (this.dish_cnt >= PlayerData.DISH_ANIME[1] - 15)
				{
					dishRow = 1;
				}
				Menu menu = this.apdat_.menu_[this.dish_icon];
				g.DrawImage(this.apdat_.resCom_.img[112], (float)x, 121f, menu.icon_ % 15 * 16, menu.icon_ / 15 * 16 + 112 * dishRow, 16, 16);
			}
		}

		/// <summary>
		/// Each weighted product is computed in float and truncated to long. Example: a taste total
		/// of 123456 times 0.001 gives 123.
		/// </summary>
		public void SetClearPoint()
		{
			this.clear_point[PlayerData.CPOINT_ENDMONEY][0] = this.apdat_.save_.lngs[0];
			this.clear_point[PlayerData.CPOINT_ENDMONEY][1] = (long)(this.clear_point[PlayerData.CPOINT_ENDMONEY][0] * PlayerData.MULTI_ENDMONEY);
			this.clear_point[PlayerData.CPOINT_SUM_COME][0] = (long)this.player_restComeNumTotal;
			this.clear_point[PlayerData.CPOINT_SUM_COME][1] = (long)(this.clear_point[PlayerData.CPOINT_SUM_COME][0] * PlayerData.MULTI_SUM_COME);
			int storeEvaSum = 0;
			for (int i = 0; i < this.apdat_.guest_.Length; i++)
			{
				if (this.apdat_.guest_[i].state_ != 0)
				{
					storeEvaSum += this.apdat_.guest_[i].storeEva_highScore;
				}
			}
			this.clear_point[PlayerData.CPOINT_SUM_STOREEVA][0] = (long)storeEvaSum;
			this.clear_point[PlayerData.CPOINT_SUM_STOREEVA][1] = (long)(this.clear_point[PlayerData.CPOINT_SUM_STOREEVA][0] * PlayerData.MULTI_SUM_STOREEVA);
			int clerkLvSum = 0;
			for (int j = 0; j < this.apdat_.clerkData_.Length; j++)
			{
				if (this.apdat_.clerkData_[j].state_ != 0)
				{
					clerkLvSum += this.apdat_.clerkData_[j].lvUp_num_;
				}
			}
			this.clear_point[PlayerData.CPOINT_SUM_CLERKLV][0] = (long)clerkLvSum;
			this.clear_point[PlayerData.CPOINT_SUM_CLERKLV][1] = (long)(this.clear_point[PlayerData.CPOINT_SUM_CLERKLV][0] * PlayerData.MULTI_SUM_CLERKLV);
			int foodSum = 0;
			for (int k = 0; k < this.apdat_.food_.Length; k++)
			{
				if (this.apdat_.food_[k].state_ != 0)
				{
					foodSum += this.apdat_.food_[k].haveNum_;
				}
			}
			this.clear_point[PlayerData.CPOINT_SUM_FOODHAVENUM][0] = (long)foodSum;
			this.clear_point[PlayerData.CPOINT_SUM_FOODHAVENUM][1] = (long)(this.clear_point[PlayerData.CPOINT_SUM_FOODHAVENUM][0] * PlayerData.MULTI_SUM_FOODHAVENUM);
			int tasteSum = 0;
			for (int l = 0; l < this.apdat_.menu_.Length; l++)
			{
				if (this.apdat_.menu_[l].state_ != 0)
				{
					tasteSum += this.apdat_.menu_[l].menu_taste_;
				}
			}
			this.clear_point[PlayerData.CPOINT_SUM_TASTE][0] = (long)tasteSum;
			this.clear_point[PlayerData.CPOINT_SUM_TASTE][1] = (long)(this.clear_point[PlayerData.CPOINT_SUM_TASTE][0] * PlayerData.MULTI_SUM_TASTE);
		}

		/// <summary>
		/// Tiles the 10-pixel strip across w pixels, with the last piece cut short. Example: w of
		/// 25 draws pieces of 10, 10 and 5. A w of 0 or less draws nothing.
		/// </summary>
		public void Draw_develKitchenBackSide(Graphics g, int dx, int dy, int w)
		{
			if (w <= 0)
			{
				return;
			}
			int rest = w;
			int drawnW = 0;
			while (rest > 0)
			{
				int partW = AppData.Clamp(rest, 1, PlayerData.IMG_DATA[2]);
				g.DrawImage(this.apdat_.resCom_.img[123], (float)(dx + drawnW), (float)dy, PlayerData.IMG_DATA[0], PlayerData.IMG_DATA[1], partW, PlayerData.IMG_DATA[3]);
				rest -= partW;
				drawnW += partW;
			}
		}
	}
}
