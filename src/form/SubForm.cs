/*
 * Defines the shared state, lookup tables and factory helpers of SubForm, a single form class
 * whose behaviour is picked by the integer type_, which holds one of the TYPE_ codes. Constructors
 * and the static Make helpers set type_ and a few defaults. Dialog variants go through InitDialog,
 * which turns a tab-separated button string into selectButtons_. Many fields are static, so lists
 * such as allList, menuGiveList and condition, along with the flags and counters, are shared by
 * every SubForm instance and outlive any single form.
 */
using System;

using UnityEngine;

using kairo;
using kairo.unity;
using kairo.unity.ui;
using kairo.unity.util;

using java.util;

using system;

using game;

using data;

using main;



namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// These two fields feed only ToString in the code here, where they are printed after
		/// type_.
		/// </summary>
		private int err_line;
		private data.PlayerData p_data;
		private string err_method = string.Empty;

		/// <summary>
		/// The TYPE_ codes run contiguously from 0 to 100, and softLabels_ below has exactly 101
		/// rows. Adding a code means checking every table sized by this count.
		/// </summary>
		public const int TYPE_TALK = 0;
		public const int TYPE_DIALOG = 1;
		public const int TYPE_DIALOG_CHARA = 2;
		public const int TYPE_MAIN_MENU = 3;
		public const int TYPE_MENU_MENU = 4;
		public const int TYPE_CLERK_MENU = 5;
		public const int TYPE_SETTING_MENU = 6;
		public const int TYPE_ACTION_MENU = 7;
		public const int TYPE_LIST_MENU = 8;
		public const int TYPE_INFO_MENU = 9;
		public const int TYPE_SYSTEM_MENU = 10;
		public const int TYPE_EVENT = 11;
		public const int TYPE_CONFIG = 12;
		public const int TYPE_MANUAL = 13;
		public const int TYPE_SAVE = 14;
		public const int TYPE_NEWS = 15;
		public const int TYPE_WAIT = 16;
		public const int TYPE_CLEARPOINT = 17;
		public const int TYPE_ENDING = 18;
		public const int TYPE_NO_MYMENU = 19;
		public const int TYPE_SAVE_MENU = 20;
		public const int TYPE_DIALOG_SYSTEM = 21;
		public const int TYPE_TEST_BUILD = 22;
		public const int TYPE_MAPCHANGE = 23;
		public const int TYPE_GUEST_INFO = 24;
		public const int TYPE_GUEST_INFO_FROM_G = 25;
		public const int TYPE_CLERK_INFO = 26;
		public const int TYPE_CLERK_INFO_FROM_MAIN = 27;
		public const int TYPE_CLERK_INFO_FROM_ALL = 28;
		public const int TYPE_CLERK_MANAGER = 29;
		public const int TYPE_CLERK_SELECT = 30;
		public const int TYPE_CLERK_JOBSELECT = 31;
		public const int TYPE_CLERK_SKILL_SELECT = 32;
		public const int TYPE_CLERK_ALL = 33;
		public const int TYPE_MENU_INFO = 34;
		public const int TYPE_MENU_GRAPH = 35;
		public const int TYPE_MENU_DEVELOP = 36;
		public const int TYPE_MENU_DEVELOP_FINISH = 37;
		public const int TYPE_MDEV_MENU_SELECT = 38;
		public const int TYPE_MDEV_FOOD_SELECT = 39;
		public const int TYPE_MDEV_CLERK_SELECT = 40;
		public const int TYPE_MENU_SET = 41;
		public const int TYPE_MENU_SELECT = 42;
		public const int TYPE_MENUSTREN_FOODSELECT = 43;
		public const int TYPE_MENUSTREN_UP = 44;
		public const int TYPE_LEADER_STUDY = 45;
		public const int TYPE_LEADER_STUDY2 = 46;
		public const int TYPE_TABLE_INFO = 47;
		public const int TYPE_TABLE_CHANGE = 48;
		public const int TYPE_STORE_START = 49;
		public const int TYPE_AREA_START = 50;
		public const int TYPE_TVNEWS = 51;
		public const int TYPE_AREA_INFO = 52;
		public const int TYPE_AREA_INFO_FROM_M = 53;
		public const int TYPE_PAYSALARY = 54;
		public const int TYPE_PAYSALARY_LIST = 55;
		public const int TYPE_FOODSEARCH_PLACE = 56;
		public const int TYPE_FOODSEARCH_MAIN = 57;
		public const int TYPE_FOODSEARCH_LIST = 58;
		public const int TYPE_MASKCLERK = 59;
		public const int TYPE_STORE_INFO = 60;
		public const int TYPE_GUEST_INFOALL = 61;
		public const int TYPE_SETLAYOUT = 62;
		public const int TYPE_GET_TABLE = 63;
		public const int TYPE_GET_GUEST = 64;
		public const int TYPE_GET_NEWMENU = 65;
		public const int TYPE_JOB_CHANGE = 66;
		public const int TYPE_JOB_CHANGE_SETSKILL = 67;
		public const int TYPE_JOB_MASTER = 68;
		public const int TYPE_NEW_DISH = 69;
		public const int TYPE_NEW_DISH_INFO = 70;
		public const int TYPE_CLERK_LIST = 71;
		public const int TYPE_REFORM = 72;
		public const int TYPE_STORE_NEWOPEN = 73;
		public const int TYPE_STORE_MOVE = 74;
		public const int TYPE_STORE_EXTEND = 75;
		public const int TYPE_MEDAL_INFO = 76;
		public const int TYPE_MEDAL_GET = 77;
		public const int TYPE_CLERK_JOBOFFER = 78;
		public const int TYPE_GUESTOLDER_MENUSELECT = 79;
		public const int TYPE_PUMPKIN = 80;
		public const int TYPE_RECIPE_GET = 81;
		public const int TYPE_RECIPE_DICTIONARY = 82;
		public const int TYPE_STORE_REPORT = 83;
		public const int TYPE_STORE_INFO_TOP = 84;
		public const int TYPE_GUEST_STOREEVA = 85;
		public const int TYPE_CHANGE_NOWSTOREINDEX = 86;
		public const int TYPE_STORE_POPULAR = 87;
		public const int TYPE_NEWGAME = 88;
		public const int TYPE_MENUPROVIDE = 89;
		public const int TYPE_MENUPROVIDE_MAIN = 90;
		public const int TYPE_GET_MONEY = 91;
		public const int TYPE_MENU_EXPLAIN = 92;
		public const int TYPE_FOOD_EXPLAIN = 93;
		public const int TYPE_FOOD_COLLECT = 94;
		public const int TYPE_MENU_OK = 95;
		public const int TYPE_GIVE = 96;
		public const int TYPE_REMOVEAD = 97;
		public const int TYPE_CHINAMAP = 98;
		public const int TYPE_EXPLAIN = 99;
		public const int TYPE_EXPLAIN2 = 100;

		/// <summary>
		/// The constructors set type_, and the static factories may set it again. MakeNoMymenu, for
		/// example, overwrites the TYPE_DIALOG that MakeDialog set.
		/// </summary>
		public int type_;
		private int scrollMaximum_;
		private int scrollValue_;
		public bool untilActiveHide_;

		/// <summary>
		/// select_ is reset to 0 by the typed constructors and by InitDialog. Any non-zero default
		/// has to be set after those calls.
		/// </summary>
		public int select_;
		private int[] selectPosition_;
		private int x_;
		private int y_;
		private int loopCounter_;
		public int frame_;
		public int frame2_;
		private string name_;
		private kairo.unity.ui.TextLayout textLay_;
		private int[][] menus_;
		private string[] selectButtons_;
		public int value1_;
		public int value2_;
		private string text_;
		private string[] textAry_;
		private int textIdx_;
		private int pagesNum_;
		public int page_;
		public int page2_;
		public int humanCharaIndex_;
		private SubForm dialog_;
		private SubForm subForm_;
		public DelayEvent delayEvent_;
		private string talkArg_;
		private int nextIndex_;
		public int humanIndex_;
		public int buildFrame_;
		public int workerFrame_;

		public int human_index;
		public int human_job;

		private int[] eventIds_;
		private string[] eventTexts_;
		private int jingle_;
		private int saveState_;
		public int arg1_;
		public int arg2_;
		public int wait_;
		/// <summary>
		/// These colours are computed once when the type is initialised. They are static but not
		/// readonly, so a write anywhere changes them for every instance.
		/// </summary>
		private static int SC_MAINMENU_SELECT = kairo.unity.ui.Graphics.GetColorOfRGB(250, 250, 250);
		private static int SC_MAINMENU_NOTSELECT = kairo.unity.ui.Graphics.GetColorOfRGB(98, 53, 8);
		public static int SC_WINDOW_TITLE = kairo.unity.ui.Graphics.GetColorOfRGB(250, 250, 250);
		public static int SC_WINDOW_BLACK = kairo.unity.ui.Graphics.GetColorOfRGB(92, 51, 31);
		public static int SC_WINDOW_WHITE = kairo.unity.ui.Graphics.GetColorOfRGB(255, 227, 217);
		public static int SC_WINDOW_RED = kairo.unity.ui.Graphics.GetColorOfRGB(255, 100, 25);
		public static int SC_WINDOW_BLUE = kairo.unity.ui.Graphics.GetColorOfRGB(0, 100, 255);
		public static int SC_WINDOW_SELECT = kairo.unity.ui.Graphics.GetColorOfRGB(255, 187, 76);
		public static int SC_WINDOW_GRAY = kairo.unity.ui.Graphics.GetColorOfRGB(156, 155, 155);

		public const int EVENT_HAPPY = 0;
		public const int EVENT_UNHAPPY = 1;
		public const int EVENT_SPECIAL = 2;
		public const int EVENT_END = 3;

		private const int NEWS_LINES = 6;

		private const int EF_BOON_FALLTIME = 20;
		private const int EF_BOON_TIME = 8;

		private const int EVENTMSG_ANIME_TIME = 60;

		public const int CP2_MENU = 0;
		public const int CP2_KIT = 1;
		public const int CP2_HALL = 2;
		public const int CP2_SELE = 3;
		public const int CP2_STBODY = 5;

		private const int MENUGRAPH_NUM = 8;

		public const int UPARROW_ADDH = -10;
		private const int KEYBOARDINPUT_ID_STORENAME = 1;
		public const int C_WAIT = 15;

		/// <summary>
		/// Both start at -1 rather than the int default of 0, so they never look like the first
		/// valid index. The code here never changes them.
		/// </summary>
		public int dialogId_ = -1;
		public int result_ = -1;
		/// <summary>
		/// The two offset tables have 27 and 25 entries. An index past the end throws rather than
		/// clamping.
		/// </summary>
		private int[] EVENT_HAPPY_ANIME_OY = new int[] { 13, 11, 10, 9, 7, 6, 5, 4, 3, 2, 1, 0, 0, 0, 0, 0, 1, 1, 2, 3, 3, 2, 2, 1, 1, 0, 0, };
		private int[] EVENT_SAD_ANIME_OY = new int[] { 0, 0, 1, 1, 2, 2, 3, 4, 4, 5, 5, 6, 6, 7, 7, 6, 5, 4, 3, 2, 1, 1, 1, 2, 3, };
		/// <summary>
		/// Both tables rise from 33 through 180 with 120 repeated. anime_strenFinish is the first
		/// seven entries of anime_develFinish.
		/// </summary>
		private int[] anime_develFinish = new int[] { 33, 50, 70, 110, 120, 120, 150, 160, 180 };
		private int[] anime_strenFinish = new int[] { 33, 50, 70, 110, 120, 120, 150 };
		private int[] anime_getTable = new int[] { 5, 25 };

		/// <summary>
		/// There are eight entries, one for each of MENUGRAPH_NUM.
		/// </summary>
		private int[][] MENUGRAPH_RECTPOS = new int[][] {
			new int[]{ 70, 78 }, new int[]{ 105, 89 }, new int[]{ 117, 125 }, new int[]{ 105, 159 },
			new int[]{ 70, 169 }, new int[]{ 34, 159 }, new int[]{ 23, 125 }, new int[]{ 34, 89 }
		};
		/// <summary>
		/// The first eight points ring a centre, and the ninth entry is that centre. For example, x
		/// 75 is midway between 47 and 103, and y 130 is midway between 90 and 170.
		/// </summary>
		private int[][] MENUGRAPH_POINTPOS = new int[][] {
			new int[]{ 75, 90 }, new int[]{ 103, 102 }, new int[]{ 115, 130 }, new int[]{ 103, 158 },
			new int[]{ 75, 170 }, new int[]{ 47, 158 }, new int[]{ 35, 130 }, new int[]{ 47, 102 }, new int[]{ 75, 130 }
		};
		/// <summary>
		/// Four unit steps, one along each axis direction: (0,-1), (1,0), (0,1) and (-1,0). Each
		/// direction appears exactly once.
		/// </summary>
		internal int[][] MENUGRAPH_OFF = new int[][] {
			new int[]{ 0, -1 }, new int[]{ 1, 0 }, new int[]{ 0, 1 }, new int[]{ -1, 0 }
		};
		private string[] NEWGAME_BFORM_STR = new string[] { "和食メイン", "中華メイン", "洋食メイン", "軽食メイン" };
		private Vector getGuestMem_v = new Vector();
		private string val = " ";

		public int udArrowCnt;
		public long touchInvalidTime_;

		public int[] temp_paramArray;

		/// <summary>
		/// allList and AllList are two separate static lists whose names differ only in case. Each
		/// is shared across all instances, so contents added by one form remain for the next.
		/// </summary>
		public static System.Collections.Generic.List<data.Menu> allList
			= new System.Collections.Generic.List<data.Menu>();

		public static System.Collections.Generic.List<data.Menu> AllList
			= new System.Collections.Generic.List<data.Menu> ();

		public static bool isfrist = true;

		public static int collectEvent = 0;

		public const int MENUSET_TOPINDEX = 99;

		private Vector ary1;
		private Vector ary2;

		public int clerkData_index;		//開発パートのときに店員のﾃﾞｰﾀ番号を取得するよう
		public int job_index;			//推奨業務決定パートのときに業務の番号を取得するよう
		public int mplan_index;			//計画ﾒﾆｭｰの計画の番号
		public int furnitureSet_index;	//調度品セットの番号
		public int setMath_index;		//収支計算の項目の番号
		public int nowStore_index;		//メニューパートどの店舗だが
		public int menu_index;          //メニュー番号
		public int systemMsg_index;       //システムメッセージ番号
		public int guest_index;         //客ステータス・ﾒﾆｭｰ数−１番号
		public int recipe_index;        //レシピ辞典表示のためのレシピ番号

		public static bool isBigMenu = true;
		public static bool isFristCollect = true;
		/// <summary>
		/// There are 101 rows, matching TYPE_ codes 0 through 100. Each row is either a zero pair
		/// (new int[2]) or a pair whose second value is 2.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][] { new int[2],
			new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 3,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 },
			new int[]{ 0,2 }, new int[]{ 5,2 }, new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 },
			new int[2], new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 11,2 }, new int[]{ 7,2 }, new int[]{ 0,2 },
			new int[]{ 0,2 }, new int[]{ 17,2 }, new int[]{ 17,2 }, new int[]{ 17,2 }, new int[]{ 14,2 }, new int[]{ 17,2 }, new int[]{ 9,2 }, new int[]{ 0,2 },
			new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 19,2 }, new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 },
			new int[]{ 8,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 16,2 },
			new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[2], new int[]{ 0,2 }, new int[]{ 0,2 },
			new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[2], new int[2],
			new int[2], new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[2], new int[2], new int[]{ 0,2 }, new int[2],
			new int[2], new int[2], new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 },
			new int[2], new int[]{ 2,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[2], new int[]{ 0,2 }, new int[]{ 0,2 },
			new int[]{ 0,2 }, new int[2], new int[2], new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 }, new int[]{ 0,2 },
			new int[2], new int[2], new int[2], new int[2]
		};

		/// <summary>
		/// The MENU_ indices 0 through 25 line up with the 26 entries of MENU_STR, so a new index
		/// needs a string at the same position.
		/// </summary>
		private const int MENU_MENU = 0;
		private const int MENU_LEADER = 1;
		private const int MENU_PUMPKIN = 2;
		private const int MENU_CLERKMANAGER = 3;
		private const int MENU_INFO = 4;
		private const int MENU_SYSTEM = 5;
		private const int MENU_MENUDVELOP = 6;
		private const int MENU_MENUSET = 7;
		private const int MENU_STOREINFO = 8;
		private const int MENU_AREA = 9;
		private const int MENU_DICTONARY = 10;
		private const int MENU_TARGET = 11;
		private const int MENU_CLEARK_ALLINFO = 12;
		private const int MENU_SAVE = 13;
		private const int MENU_CONFIG = 14;
		private const int MENU_TUTORIAL = 15;
		private const int MENU_RANKING = 16;
		private const int MENU_EXIT = 17;
		private const int MENU_FOODSEARCH = 18;
		private const int MENU_CONTINUE = 19;
		private const int MENU_NEWGAME = 20;
		private const int MENU_DELETE = 21;
		private const int MENU_TITLE = 22;
		private const int MENU_COLLECT = 23;
		private const int MENU_MOVIE = 24;
		private const int MENU_CHINAMAP = 25;

		private static readonly string[] MENU_STR = new string[] { "料理ﾒﾆｭｰ", "経営計画", "食材の購入", "店員編成", "情報を見る", "ｼｽﾃﾑを設定", "ﾒﾆｭｰ開発", "ﾒﾆｭｰｾｯﾄ", "店舗情報", "周辺地域", "ﾚｼﾋﾟ辞典",
			"客層一覧", "店員一覧", "セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了", "食材探し","続きから","最初から","削除する","タイトルへ","菜系收集", "気にいらなければリクエストしてね" ,"美食宝图"};

		/// <summary>
		/// The tab is the separator that InitDialog splits on, so this constant yields two buttons.
		/// </summary>
		public const string BUTTONSTR_HAI_IIE = "はい	いいえ";

		/// <summary>
		/// The CONFIG_ tables run in parallel and are indexed by CONFIG_REPORT through
		/// CONFIG_ORIENTATION (0 to 5). CONFIG_VALUE_MAX gives 2 where two value names exist and 6
		/// for the BGM and SE slots, whose name arrays are empty.
		/// </summary>
		internal static readonly int[] CONFIG_VALUES = new int[] { 0x60000, 0x70000, 0x80000, 0x90000, 0xA0000, 0xC0000 };
		internal static readonly string[] CONFIG_NAMES = new string[] { "収支報告", "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "画面回転" };
		internal static readonly string[][] CONFIG_VALUE_NAMES = new string[][] { new string[] { "ON", "OFF" }, new string[] { "描画優先", "速度優先" }, new string[] { "高速", "普通" }, new string[] { }, new string[] { }, new string[] { "自動", "固定" } };
		internal static readonly bool[] CONFIG_VALUE_REVERSE = new bool[] { false, true, true, false, false, false, false };
		internal static readonly int[] CONFIG_VALUE_MAX = new int[] { 2, 2, 2, 6, 6, 2 };
		/// <summary>
		/// These are static readonly fields, not consts, so they are initialised in textual order.
		/// Each one reads the field above it that was already set, giving 0, 1, 2, 3, 4, 5.
		/// </summary>
		internal static readonly int CONFIG_REPORT = 0;
		internal static readonly int CONFIG_QUALITY = CONFIG_REPORT + 1;
		internal static readonly int CONFIG_SPEED = CONFIG_QUALITY + 1;
		internal static readonly int CONFIG_BGM = CONFIG_SPEED + 1;
		internal static readonly int CONFIG_SE = CONFIG_BGM + 1;
		internal static readonly int CONFIG_ORIENTATION = CONFIG_SE + 1;

		// overseas sys config
		internal static readonly int[] CONFIG_EN_VALUES = new int[] { 0x60000, 0x70000, 0x80000, 0x90000, 0xA0000, 0xB0000, 0xC0000 };
		/// <summary>
		/// The overseas tables insert a currency slot at index 5. This pushes orientation to index
		/// 6, and every parallel EN table has seven entries.
		/// </summary>
		internal static readonly string[] CONFIG_EN_NAMES = new string[] { "収支報告", "画面", "ｽﾋﾟｰﾄﾞ", "BGM", "効果音", "通貨単位", "画面回転" };
		internal static readonly string[][] CONFIG_EN_VALUE_NAMES = new string[][] { new string[] { "ON", "OFF" }, new string[] { "描画優先", "速度優先" }, new string[] { "高速", "普通" }, new string[] { }, new string[] { }, new string[] { "円", "ドル" }, new string[] { "自動", "固定" } };
		internal static readonly bool[] CONFIG_EN_VALUE_REVERSE = new bool[] { false, true, true, false, false, false, false };
		internal static readonly int[] CONFIG_EN_VALUE_MAX = new int[] { 2, 2, 2, 6, 6, 2, 2 };
		internal static readonly int CONFIG_EN_REPORT = 0;
		internal static readonly int CONFIG_EN_QUALITY = CONFIG_EN_REPORT + 1;
		internal static readonly int CONFIG_EN_SPEED = CONFIG_EN_QUALITY + 1;
		internal static readonly int CONFIG_EN_BGM = CONFIG_EN_SPEED + 1;
		internal static readonly int CONFIG_EN_SE = CONFIG_EN_BGM + 1;
		internal static readonly int CONFIG_EN_CURRENCY = CONFIG_EN_SE + 1;
		internal static readonly int CONFIG_EN_ORIENTATION = CONFIG_EN_CURRENCY + 1;


		/// <summary>
		/// Index 0 is an empty string, so the lowest rank adds no prefix text.
		/// </summary>
		public static readonly string[] TROPHY_NAME = new string[] { string.Empty, "小さい銅の", "銅の", "銀の", "金のｶｲﾛ" };

		/// <summary>
		/// The thresholds rise steadily: 10, 20, 80, 90 and 105.
		/// </summary>
		private static readonly int[] anime_jobChange = new int[] { 10, 20, 80, 90, 105, };

		/// <summary>
		/// There are three ascending thresholds, and each entry in the _fuki table is smaller than
		/// the matching entry here.
		/// </summary>
		private static readonly int[] anime_menuProvide = new int[] { 60, 95, 120 };
		private static readonly int[] anime_menuProvide_fuki = new int[] { 50, 80, 95 };

		public static Human tempDisp_human = new Human();

		public const string HISHOKO_NAME = "上糸レス子";
		public const string PUMPKIN_NAME = "ﾊﾟﾝﾌﾟｷﾝ商会";

		/// <summary>
		/// These timings are static and writable, so a change made anywhere affects every later
		/// form.
		/// </summary>
		public static int FADE_TIME_V = 30;
		public static int FADE_TIME_WAIT = 40;
		public static int NEWOPEN_WAIT = 25;
		public const int ADD_TSIZE = 30;

		/// <summary>
		/// There are two rows of four messages, and some contain a "&lt;0&gt;" marker.
		/// </summary>
		private static readonly string[][] CLERKGO_MESSAGE = new string[][] {
			new string[] { "よくぞ選んでくれました。気合いを入れてがんばります!", "ここのｷｯﾁﾝは<0>にお任せください。", "料理といえば私、<0>でしょう。お任せください!", "とうとう私の出番ですね。一生懸命頑張ります!" },
			new string[] { "いちばんの笑顔で接客します。がんばります!", "ここのﾎｰﾙは<0>にお任せください。", "お客さんの笑顔をみるのが好きなので、ﾎｰﾙ頑張ります!", "とうとう私の出番ですね。一生懸命頑張ります!" }
		};

		/// <summary>
		/// Both rows hold the same rectangle values, {-20, -20, 40, 40}.
		/// </summary>
		public static readonly int[][] DLGSEL_TRECT = new int[][] {
			new int[]{ -20, -20, 40, 40 },
			new int[]{ -20, -20, 40, 40 },
		};

		public static readonly int[] ENEXPLAIN_POS = new int[] { 20, 104, 200, 73 };

		private static int[] SP_MONEY = new int[] { 25, 50, 100, 35 };

		public static System.Collections.Generic.List<data.Menu> menuGiveList =
			new System.Collections.Generic.List<data.Menu> ();

		public static bool canMenu = false;

		public static int photoNum = 0;

		public static bool isLetGo = false;

		public static bool isExist = false;

		private static readonly string[][] CLERKALL_TOPNAME = new string[][] {
			new string[]{ "名前", "調理", "研究" },
			new string[]{ "速度", "魅力", "月給" },
			new string[]{ "今期勤務", "今期支払額" },
			new string[]{ "ｽｷﾙ", "合計Lv", "配属" }
		};

		private int inputFig_;

		public static int collectOK = 0;

        public static bool isExploreStart = false;

		public static System.Collections.Generic.List<data.Menu> condition =
			new System.Collections.Generic.List<data.Menu> ();

		private static readonly int[] MENU_ICON = new int[] { 0, 1, 5, 2, 3, 4 };

		private static readonly int[] ADD_W = new int[] { 20 , 6 , 0 };

		/// <summary>
		/// WIDTH_DATA reads ADD_W during static initialisation. If ADD_W were declared below this
		/// field, it would still be null at that moment and the type initializer would throw. The
		/// second row works out to {136, 82, 88}.
		/// </summary>
		private static int[][] WIDTH_DATA = new int[][] {
			new int[] { 116, 76, 88 },
			new int[] { 116 + ADD_W[0], 76 + ADD_W[1], 88 + ADD_W[2] },
		};

		/// <summary>
		/// All three values stay zero until code elsewhere writes them.
		/// </summary>
		private static int[] WIDTH = new int[3];

		public static bool isCanDraw = false;

		/// <summary>
		/// This creates five Vector slots that all start as null. Each one must be assigned before
		/// use.
		/// </summary>
		private static Vector[] clerk_r = new Vector[5];

		private static readonly string[] GUESTINFO_EAT_MEM = new string[] { "食は細い", "ﾀﾞｲｴｯﾄ中", "一般的", "よく食べる", "大食いです", "かなり", "ﾌｰﾄﾞﾌｧｲﾀｰ", "世界一" };
		private static readonly string[] GUESTINFO_FRIEND_MEM = new string[] { "少ない", "募集中", "普通", "多い", "みんな" };

		/// <summary>
		/// There are eight rows with three strings each.
		/// </summary>
		private static readonly string[][] GUESTINFO_EVA_MEM = new string[][] {
			new string[]{ "健康に気を使ってます。","健康に気を使ってます。","健康が一番と気づきました。" },
			new string[]{ "頭がよくなりたいです。","最近頭を使ってないですね。","まだまだ頭を使いたいです。" },
			new string[]{ "歯ごたえが大事です。","食感にこだわってます。","食感で満足します。" },
			new string[]{ "香りにひかれます。","香りはやっぱり大事。","香りがいいと落ち着きます。" },
			new string[]{ "豪華なのがいい。","ゴージャスなのがいい。","見栄えがいいと興奮します。" },
			new string[]{ "山もり食べたい。","とにかくﾎﾞﾘｭｰﾑですよ。","大盛ｸﾞﾙﾒがいいですね。" },
			new string[]{ "珍しければ食べてみたい。","珍しいものが好きです。","珍しいものが好きです。" },      
			new string[]{ "ｶﾘｽﾏって響きいいよね。","なにごともｶﾘｽﾏ性です。","ｶﾘｽﾏっておいしいですね。" }            
		};

		/// <summary>
		/// The modes run from 0 to 7, and CLEARPOINT_ANIMETIME has one duration per mode. The END
		/// mode gets 9999.
		/// </summary>
		public const int CLEARPOINT_MODE_INIT = 0;
		public const int CLEARPOINT_MODE_NAME = 1;
		public const int CLEARPOINT_MODE_CPOINT = 2;
		public const int CLEARPOINT_MODE_SCORE = 3;
		public const int CLEARPOINT_MODE_HIGHSCORE = 4;
		public const int CLEARPOINT_MODE_NEXT = 5;
		public const int CLEARPOINT_MODE_RESULT = 6;
		public const int CLEARPOINT_MODE_END = 7;

		public static readonly int[] CLEARPOINT_ANIMETIME = new int[] { 75, 75, 45, 45, 65, 45, 65, 9999 };

		public int clearPoint_mode;
		public int clearPoint_cnt;
		public int clearPoint_index;
		public long clearPoint_score;
		public long clearPoint_highScore;
		private static int fontSize = 12;

		private system.form.KeyboardForm keyboard_;
		private static int enExplainDispCnt = 0;

		/// <summary>
		/// This field can read ENEXPLAINSTATE_NONE even though that constant is declared below it.
		/// A const is substituted at compile time, unlike the static readonly chains above.
		/// </summary>
		public static int enExplainState_ = ENEXPLAINSTATE_NONE;
		public static int enExplainStateCnt_ = 0;
		public const int ENEXPLAINSTATE_NONE = 0;
		public const int ENEXPLAINSTATE_UPDATE = 1;
		
		/// <summary>
		/// Every constructor passes 4 to the base class and sets untilActiveHide_ and
		/// udArrowCnt=200. This one leaves type_ at 0, which equals TYPE_TALK, until a factory
		/// assigns it.
		/// </summary>
		public SubForm()
			: base(4)
		{
			untilActiveHide_ = true;
			udArrowCnt = 200;
		}

		/// <summary>
		/// select_ is set to 0 here, and x_, y_ and value1_ stay 0.
		/// </summary>
		public SubForm(int type)
			: base(4)
		{
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
			udArrowCnt = 200;
		}

		/// <summary>
		/// This works like the type-only constructor, but it also stores value1.
		/// </summary>
		public SubForm(int type, int value1)
			: base(4)
		{
			type_ = type;
			select_ = 0;
			untilActiveHide_ = true;
			value1_ = value1;
			udArrowCnt = 200;
		}

		/// <summary>
		/// This stores a screen position with the type, and value1_ stays 0.
		/// </summary>
		public SubForm(int type, int x, int y)
			: base(4)
		{
			type_ = type;
			x_ = x;
			y_ = y;
			select_ = 0;
			untilActiveHide_ = true;
			udArrowCnt = 200;
		}

		/// <summary>
		/// The text is "SubForm:" followed by the type, method and line joined with commas. For
		/// example, a fresh dialog gives "SubForm:1,,0".
		/// </summary>
		public override string ToString()
		{
			return "SubForm:" + type_ + "," + err_method + "," + err_line;
		}

		/// <summary>
		/// This resets position and selection, then builds the button labels. buttons must not be
		/// null, because .Length is read first. An empty string becomes a single default label, and
		/// BUTTONSTR_HAI_IIE yields two labels.
		/// </summary>
		public void InitDialog(string text, string buttons)
		{
			x_ = 0;
			y_ = 0;
			select_ = 0;
			text_ = text;
			if (buttons.Length == 0)
			{
				buttons = "了解";
			}
			selectButtons_ = StringUtil.Split(
				buttons,
				"\t");
		}

		/// <summary>
		/// type_ is set before InitDialog. InitDialog does not touch type_, so the order only
		/// matters to readers.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons)
		{
			SubForm subForm = new SubForm();
			subForm.type_ = TYPE_DIALOG;
			subForm.InitDialog(text, buttons);
			return subForm;
		}

		/// <summary>
		/// Passing an empty button string makes InitDialog fall back to its single default button.
		/// </summary>
		public static SubForm MakeDialog(string text)
		{
			SubForm subForm = SubForm.MakeDialog(text, string.Empty);
			return subForm;
		}

		/// <summary>
		/// defaultSelect has to be applied after MakeDialog, because InitDialog zeroes select_. The
		/// value is not checked against the number of buttons.
		/// </summary>
		public static SubForm MakeDialog(string text, string buttons, int defaultSelect)
		{
			SubForm subForm = SubForm.MakeDialog(text, buttons);
			subForm.select_ = defaultSelect;
			return subForm;
		}

		/// <summary>
		/// This keeps the dialog text and the two tab-separated buttons, then replaces TYPE_DIALOG
		/// with TYPE_NO_MYMENU.
		/// </summary>
		public static SubForm MakeNoMymenu(string text)
		{
			SubForm subForm = SubForm.MakeDialog(text, BUTTONSTR_HAI_IIE);
			subForm.type_ = TYPE_NO_MYMENU;
			return subForm;
		}

		/// <summary>
		/// The wait value is stored as given, and zero or negative values are not checked.
		/// </summary>
		public static SubForm MakeWait(int wait)
		{
			SubForm subForm = new SubForm(TYPE_WAIT);
			subForm.wait_ = wait;
			return subForm;
		}

		/// <summary>
		/// This skips InitDialog, so selectButtons_ stays null and only text_ is set. msg_id must
		/// be a valid index into systemMsgs_, or the lookup fails. A null arg leaves the message
		/// text unchanged.
		/// </summary>
		public static SubForm MakeSystemDialog(int msg_id, string arg)
		{
			SubForm subForm = new SubForm(TYPE_DIALOG_SYSTEM);
			subForm.text_ = AppData.GetInstance().systemMsgs_[msg_id];
			if (arg != null)
			{
				subForm.text_ = StringUtil.Replace(subForm.text_, arg);
			}
			return subForm;
		}
	}
}
