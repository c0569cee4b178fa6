/*
 * Holds the constants and per-object fields for a person in the store simulation, plus its
 * constructor and `Init`. Most of the file is lookup data: integer codes for script steps, flag
 * bits, states and animation ids, and speech-bubble tables whose rows line up by index (34 rows
 * each in `ef_fukiMessage`, `ef_fukiMessage_seb`, `ef_fukiMessage_seb_en` and `ef_fukiRate`). The
 * constructor stores the AppData and Canvas instances in static fields that every Human shares,
 * and gives the object its own MoveNode. `Init` must come after construction, because it reads
 * `apdat_` both to choose a guest record and to copy a save value. `Init` fills identity fields,
 * picks a random face and body for customers, clears the order list and one scratch array, and
 * leaves the other fields as they were.
 */
using System;


using kairo.unity.m3d4.util3d;
using kairo.unity.ui;


using data;
using main;

namespace game
{
	/// <summary>
	/// 従業員の歩き周り動作処理
	/// </summary>
	public partial class Human
    {
        /// <summary>
        /// Consecutive codes 0 through 55, one per SCR_ name, so every value is distinct. A new
        /// code should take the next free number, 56, rather than reuse one.
        /// </summary>
        public const int SCR_MOVE = 0;
        public const int SCR_MOVE_SPEED = 1;
        public const int SCR_MOVE_SEARCH = 2;
        public const int SCR_MOVE_SUB_CHASIT = 3;
        public const int SCR_MOVE_SUB_CHAPART = 4;
        public const int SCR_MOVE_SUBSTOREOUT = 5;
        public const int SCR_MOVE_SUBSTOREIN = 6;
        public const int SCR_MOVE_KITANIMEPOS = 7;
        public const int SCR_MOVE_NINJA = 8;
        public const int SCR_WAIT = 9;
        public const int SCR_WAIT_UNTILSEC = 10;
        public const int SCR_CHANGE_STATE = 11;          // 状態移行
        public const int SCR_CHANGE_STUDY_STATE = 12;    // 研究結果決定を状態移行
        public const int SCR_CHANGE_NEXTSTATE = 13;      // 次の状態にいく
        public const int SCR_CHANGE_NEXTSTATE_HID = 14;  // 次の状態にいくで状態参照
        public const int SCR_PROC_NEXTSTATE_INIT = 15;
        public const int SCR_STOREOUT = 16;  // 暖簾

        public const int SCR_STOREOUT_CLERK = 17;

        public const int SCR_SITCHAIR = 18;
        public const int SCR_SITCHAIR_GROUP = 19;            // 席に着く
        public const int SCR_PARTCHAIR = 20;
        public const int SCR_PARTCHAIR_GROUP = 21;           // 仕事終りの次のパートーの人が次の仕事前まで座る
        public const int SCR_REGI = 22;              // レジしゃがむ
        public const int SCR_BOW = 23;               // おじぎアニメ
        public const int SCR_EAT = 24;               // 食事アニメ
        public const int SCR_IDLE = 25;
        public const int SCR_IDLE_CLERK = 26;
        public const int SCR_IDLE_KITCHEN = 27;
        public const int SCR_IDLE_KITSTUDY = 28;     // 厨房で料理研究中の従業員
        public const int SCR_CHANGE_SEB = 29;            // 従業員の動作
        public const int SCR_CHANGE_DIRECT = 30;     // 状態値直接指定
        public const int SCR_CHANGE_DISHSTATE = 31;  // 皿フラグ(なし、空、あり)
        public const int SCR_FLAG = 32;              // 客フラグ
        public const int SCR_FLAG_ON = 33;               // 客フラグon
        public const int SCR_FLAG_OFF = 34;              // 客フラグoff
        public const int SCR_MAPFLAG_ON = 35;            // マップと共通のフラグon
        public const int SCR_MAPFLAG_OFF = 36;           // マップと共通のフラグoff
        public const int SCR_SETFRAME = 37;              // scriot用ウェイト
        public const int SCR_EFFECT = 38;                // エフェクト処理
        public const int SCR_MONEY = 39;             // お金エフェクト
        public const int SCR_DECIDE_CLERK_ACT = 40;
        public const int SCR_SETMATH_CHANGESTATE = 41;
        public const int SCR_SETMATH_REGIST_TABLEOPT = 42;   // SETMATHに使用テーブル登録
        public const int SCR_FUKIDASHI = 43;
        public const int SCR_KITALL_FUKIDASHI = 44;  // SCR_FUKIDASHIに時間差を設けて行動

        public const int SCR_KITACT_SETPARAM = 45;   // 現在の厨房料理進行状況から調理時間とかいろいろ変更する

        public const int SCR_CLERKALL_FUKIDASHI = 46;    // SCR_FUKIDASHIに時間差を設けて行動(客と従業員用)
        public const int SCR_MINIGAME_WAIT = 47;         // SCR_WAITみたいな感じ(ミニゲーム用)
        public const int SCR_MINIGAME_MOVEPOS = 48;      // SCR_MOVEみたいな感じ(ミニゲーム用)パラメータ省略。XかYのどちらか。
        public const int SCR_MINIGAME_MOVEPOS_XY = 49;       // SCR_MOVEみたいな感じ(ミニゲーム用)パラメータ記述。XYとか

        public const int SCR_MANUAL_RESET = 50;  // マニュアル用リセット
        public const int SCR_MANUAL_DISH = 51;   // SCR_MANUAL_RESETに子動作付き(ﾏﾆｭｱﾙ用皿下げ動作)

        public const int SCR_MINIGAME_MOVEPOS_JAMP = 52;   // SCR_MINIGAME_MOVEPOSにｼﾞｬﾝﾌﾟ機能付き
        public const int SCR_FS_SCRIPT = 53;                   // FSのスクリプト
        public const int SCR_CLERKADDEXP = 54;

        public const int SCR_TITLEANIMEHOBJ_RESET = 55;                   // タイトルアニメ用

        /// <summary>
        /// Each FLG_ value is a separate power of two, from 1 up to 1 &lt;&lt; 16, so several of
        /// them can be combined in one int with | and tested with &amp;.
        /// </summary>
        public const int FLG_NOTDISP = 1;                // 表示されない
        public const int FLG_ANIME = 2;                  // アニメ中
        public const int FLG_EATING = 4;             // 食事中
        public const int FLG_MENUOPEN = 8;                   // メニュー表示した
        public const int FLG_WATER = 16;                 // コップのあり
        public const int FLG_INSTORE = 32;               // 店内
        public const int FLG_KYABA = 64;             // キャバくん横に座る用
        public const int FLG_C_MEMO = 128;               // kitStudyのメモ用
        public const int FLG_TRAY_DISH = 256;                // お盆を持ってる
        public const int FLG_TRAY_WATER = 512;               // お盆を持ってる(ｺｯﾌﾟ付)
        public const int FLG_TRAY_NOTHING = 1024;        // お盆を持ってる
        public const int FLG_FIRE = 2048;                // 火(状態逃れ用)
        public const int FLG_MINIGAME_HEART = 4096;              // ﾐﾆｹﾞｰﾑ用ハート表示
        public const int FLG_KITSTUDY_FLAYPAN = 8192;        // フライパン

        public const int FLG_FS_DISPBAR = 16384; // FS用HP表示
        public const int FLG_FS_TRESURE = 32768; // FS用お宝

        /// <summary>
        /// 1 &lt;&lt; 16 is 65536, the bit just above `FLG_FS_TRESURE` (32768).
        /// </summary>
        public const int FLG_MANUAL_DISH = 1 << 16;

        /// <summary>
        /// Value 1, the same bit as `FLG_NOTDISP`. Its meaning therefore depends on which int it is
        /// tested against.
        /// </summary>
        public const int FLG_DEBUG_DRAW_FURNITURE = 1;

        /// <summary>
        /// Values 0 to 15 cover the STATE_REST_ names without the C/CK infix. `STATE_REST_END` is
        /// the last of these at 15.
        /// </summary>
        public const int STATE_REST_START													= 0;	//開店
        public const int STATE_REST_ENTRANCE                                   				= 1;	//入店(入店口からレジへ)
        public const int STATE_REST_MOVE_SEAT                                   			= 2;	//席に移動(レジから予定個室テーブルへ)
        public const int STATE_REST_OLDER_YET                                   			= 3;	//注文前
        public const int STATE_REST_OLDER                                   				= 4;	//注文済み
        public const int STATE_REST_WAITCOOK                                  				= 5;	//料理待ち
        public const int STATE_REST_EATING                                   				= 6;	//食事中
        public const int STATE_REST_MOVE_REGI                                   			= 7;	//お会計に移動
        public const int STATE_REST_REGI                                 	 				= 8;
        public const int STATE_REST_RETURN                                   				= 9;	//帰る
        public const int STATE_REST_FORCERETURN                                   			= 10;	//3回以上注文待ちで好感度低下して居ます客
        public const int STATE_REST_SUB_WALK_STOREOUT                                       = 11;

        public const int STATE_REST_SUB_WALK_STOREIN                                        = 12;

        public const int STATE_REST_SUB_SITCHAIR                                       		= 13;	//食事中(イスに座る)
        public const int STATE_REST_SUB_TABLE                                       		= 14;	//食事中(テーブルに座る)

        public const int STATE_REST_END														= 15;	//終了


		/// <summary>
		/// The STATE_REST_C_ and STATE_REST_CK_ codes carry on from 16 to 34, so they never overlap
		/// the 0 to 15 range above.
		/// </summary>
		public const int STATE_REST_C_START													= 16;
		public const int STATE_REST_C_IDLE													= 17;
		public const int STATE_REST_C_GET_OLDER												= 18;
		public const int STATE_REST_C_OLDER													= 19;
		public const int STATE_REST_C_DISH_CARRY_PRI										= 20;
		public const int STATE_REST_C_DISH_CARRY											= 21;
		public const int STATE_REST_C_DISH_CARRY_FINISH										= 22;
		public const int STATE_REST_C_MOVE_PERFORMANCE										= 23;
		public const int STATE_REST_C_PRIPARE_PERFORMANCE									= 24;
		public const int STATE_REST_C_PERFORMANCE											= 25;
		public const int STATE_REST_C_MOVE_REGI												= 26;
		public const int STATE_REST_C_WAIT_REGI												= 27;
		public const int STATE_REST_C_REGI													= 28;
		public const int STATE_REST_C_OPEN_AUTODOOR											= 29;
		public const int STATE_REST_CK_IDLE													= 30;
		public const int STATE_REST_CK_CARRYDISH											= 31;
		public const int STATE_REST_CK_SEASONING											= 32;
        public const int STATE_REST_C_RETURN                                                = 33;
		public const int STATE_REST_C_GOINGWORK												= 34;

        /// <summary>
        /// 999 sits far outside both state ranges (0 to 34), so it cannot be mistaken for any
        /// STATE_REST_ value.
        /// </summary>
        public const int STATE_PASSERBY = 999;   // すれ違う人用

		/// <summary>
		/// Display labels, 19 entries. Their order matches the SEB_ ids 0 to 18 below, so
		/// `SEB_NAME[SEB_C_MEMO]` (14) gives the label at position 14.
		/// </summary>
		public static readonly string[] SEB_NAME =
		{
			"歩き"			,
			"食事F"			,
			"食事B"			,
			"待機F1"		,
			"待機F2"		,
			"HandUpF"		,
			"待機B1"		,
			"待機B2"		,
			"HandUpB"		,
			"レジ"			,
			"おじぎ"		,
			"掃除"			,
			"座り"			,
			"停止"			,
			"メモ"			,
			"ｷｯﾁﾝｱﾆﾒ1"		,
			"ｷｯﾁﾝｱﾆﾒ2"		,
			"手作業"		,
			"ｼﾞｬﾝﾌﾟ"		,
        
		};

		/// <summary>
		/// Ids 0 to 18, one per `SEB_NAME` entry. `head_off` and `body_off` further down also have
		/// 19 rows each.
		/// </summary>
		public const int		SEB_H_WALK                      = 0;  // お客歩き
        public const int        SEB_H_EATING_FRONT              = 1;  // お客食事F
        public const int        SEB_H_EATING_BACK               = 2;  // お客食事B
        public const int        SEB_H_SIT_WAIT1_FRONT           = 3;  // お客待機F1
        public const int        SEB_H_SIT_WAIT2_FRONT           = 4;  // お客待機F2
        public const int        SEB_H_SIT_HANDUP_FRONT          = 5;  // お客hadup
        public const int        SEB_H_SIT_WAIT1_BACK            = 6;  // お客待機B1
        public const int        SEB_H_SIT_WAIT2_BACK            = 7;  // お客待機B2
        public const int        SEB_H_SIT_HANDUP_BACK           = 8;  // お客hadup
        public const int        SEB_H_REGI                      = 9;  // お客レジ
        public const int		SEB_C_BOW						= 10;  // 従業員おじぎ
        public const int		SEB_C_CLEAN						= 11;  // 従業員掃除
        public const int		SEB_C_SIT_FRONT					= 12;  // 従業員座り
        public const int		SEB_C_STOP						= 13;  // 従業員停止
        public const int        SEB_C_MEMO                      = 14;  // 従業員メモ
        public const int        SEB_CK_KITANIME00               = 15;  // 厨房従業員アニメ00
        public const int        SEB_CK_KITANIME01               = 16;  // 厨房従業員アニメ01
        public const int		SEB_CK_HAND	 					= 17;  // 厨房従業員手持ち
        public const int        SEB_CK_JAMP                     = 18;  // 厨房従業員ジャンプ

        /// <summary>
        /// SEB_OPT_ codes 0 to 8. They form their own numbering and are unrelated to the SEB_ ids.
        /// </summary>
        public const int SEB_OPT_NOTHING = 0;
        public const int SEB_OPT_FASTEAT = 1;
        public const int SEB_OPT_FASTESTEAT  = 2;
        public const int SEB_OPT_KITA_FLYPAN = 3;
        public const int SEB_OPT_KITA_PAN = 4;
        public const int SEB_OPT_KITA_WATER = 5;
        public const int SEB_OPT_KITA_VEGETABLE = 6;
        public const int SEB_OPT_KITA_PACK = 7;
        public const int SEB_OPT_KITA_LAST = 8;


        public const int SEB_H_NUM = 22;
        public const int SEB_C_NUM = 18;
        public const int SEB_C_KIT_NUM = 13; // アニメは厨房と共用されている最大値

        /// <summary>
        /// Two EAT_ values, 0 and 1, and `EAT_PARAM` has exactly two rows.
        /// </summary>
        public const int EAT_START                                               		= 0;	// 食べ始め
        public const int EAT_NORMAL                                               		= 1;	// 普通

        /// <summary>
        /// The three IDLE_ groups each restart at 0, so a value such as 1 means different things in
        /// each group. It only has meaning alongside the group it came from.
        /// </summary>
        public const int IDLE_YETOLDER 						= 0;
        public const int IDLE_OLDER 						= 1;
        public const int IDLE_YETDISH 						= 2;

        public const int IDLE_CLERK_CUSTOMER 				= 0;
        public const int IDLE_CLERK_NORMAL					= 1;

        public const int IDLE_KITCHEN 						= 0;
        public const int IDLE_KITCHEN_TRIAL 				= 1;

        public const int BUSINESS_FORM_RESTAURANT			= 0;
        public const int BUSINESS_FORM_FASTFOOD				= 1;

        /// <summary>
        /// `Init` compares `job` with `JOB_CUSTOMER`, and its special-case test uses the literal 0,
        /// which is the same value.
        /// </summary>
        public const int JOB_CUSTOMER                                                   = 0;
        public const int JOB_CLERK                                                   	= 1;

        public const int JOB_INFO_CUSTOMER                                              = 0;	// 席客
        public const int JOB_INFO_FLOOR                                                 = 1;	// ホール接客
        public const int JOB_INFO_KITCHEN                                               = 2;	// キッチン接客
        public const int JOB_INFO_KITCHEN_TRIAL                                         = 3;	// キッチン試行


        /// <summary>
        /// Four rows of two ints each.
        /// </summary>
        public static readonly int[][] BOW_HEAD_F = new int[][]{
			new int[]{0,		4} ,
			new int[]{1,		4} ,
			new int[]{2,		5} ,
			new int[]{3,		5} ,
        };

        public const int HUMAN_IMG_W	= 12;
        public const int HUMAN_IMG_H	= 22;

        /// <summary>
        /// Number of facings (direct 0 to 3).
        /// </summary>
        public const int HUMAN_DIRECT_MAX = 4;

        /// <summary>
        /// Touch and cursor hit box of a drawn person: the body image size, centred REP_SIZE_Z
        /// above the feet (screen y grows upward).
        /// </summary>
        public const int REP_SIZE_W = HUMAN_IMG_W;
        public const int REP_SIZE_H = HUMAN_IMG_H;
        /// <summary>
        /// Integer division: 22 / 2 gives 11.
        /// </summary>
        public const int REP_SIZE_Z = HUMAN_IMG_H / 2;

        /// <summary>
        /// Indices 0 through 10, which fit exactly into the 11 slots of `draw_param`.
        /// </summary>
        public const int DRAW_HEAD_OX       = 0;
        public const int DRAW_HEAD_OY       = 1;
        public const int DRAW_HEAD_SEB      = 2;
        public const int DRAW_HEAD_IMG      = 3;
        public const int DRAW_HEAD_F        = 4;
        public const int DRAW_BODY_OX       = 5;
        public const int DRAW_BODY_OY       = 6;
        public const int DRAW_BODY_SEB      = 7;
        public const int DRAW_BODY_IMG      = 8;
        public const int DRAW_BODY_F        = 9;
        public const int DRAW_HAT_IMG       = 10;

        public const int KITSTUDY_VX = 1000;

        /// <summary>
        /// These are row indices into the bubble tables. Rows 8 to 11 of those tables are all
        /// SOUT_WALK rows. `HFMEM_SOUT_WALK` is 8 and the next constant is 12 (`HFMEM_SIT`), which
        /// matches row 12, the SIT row. `HFMEM_HALL_IDLE` (24) and `HFMEM_KIT_CARRYDISH` (33)
        /// likewise match the rows with those labels.
        /// </summary>
        public const int HFMEM_EATING                                               		= 0;	// 料理を食べた
        public const int HFMEM_PERFORMANCE_PRI                                              = 1;
        public const int HFMEM_PERFORMANCE                                               	= 2;	// 演出準備
        public const int HFMEM_STOREOUT_PROCESSION                                          = 3;
        public const int HFMEM_OLDER_WAIT                                               	= 4;	// 厨房から料理を受取待ち
        public const int HFMEM_OLDER                                               			= 5;	// 料理を１品複数持ち
        public const int HFMEM_DISH_WAIT                                               		= 6;	// 食後のオーダー待ち
        public const int HFMEM_SOUT_PS_TIMEOVER                                             = 7;    // 注文取れずx人

        public const int HFMEM_SOUT_WALK                                            		= 8;
        public const int HFMEM_SIT                                               			= 12;	// sit
        public const int HFMEM_DISHCARRY                                               		= 13;
        public const int HFMEM_AFTEREATING                                               	= 14;	// 食事後
        public const int HFMEM_FORCERETURN                                               	= 15;	// 強制退店
        public const int HFMEM_REOLDER                                               		= 16;	// 料理人から再注文で混雑時間
        public const int HFMEM_STUDY_MOVE                                              		= 17;    // 料理研究(移動中)
        public const int HFMEM_STUDY_ST1                                       		        = 18;    // 料理研究(テスト1) --> 料理研究開始へ
        public const int HFMEM_STUDY_ST2                                      				= 19;    // 料理研究(テスト2) --> 料理研究失敗へ
        public const int HFMEM_STUDY_START                                      			= 20;	// 料理研究開始
        public const int HFMEM_STUDY_RETURN                                               	= 21;	// 料理研究戻り
        public const int HFMEM_STUDY_FINISH                                               	= 22;	// 料理研究終了
        public const int HFMEM_STUDY_FAIL                                               	= 23;	// 料理研究失敗

        public const int HFMEM_HALL_IDLE                                               		= 24;	// hallアイドル
        public const int HFMEM_HALL_GOWORK                                               	= 25;	// hall出社
        public const int HFMEM_HALL_PRIOPEN                                               	= 26;	// hall開店の前の準備始めます
        public const int HFMEM_HALL_OPEN                                               		= 27;	// hall開店
        public const int HFMEM_HALL_CLOSE                                               	= 28;	// hall終業
        public const int HFMEM_HALL_GOOLDER                                               	= 29;	// hall注文を取る
        public const int HFMEM_HALL_CARRYDISH                                               = 30;	// hall料理運び

        public const int HFMEM_KIT_IDLE                                               	    = 31;	// 厨房アイドル
        public const int HFMEM_KIT_OLDER                                               		= 32;	// 厨房調理
        public const int HFMEM_KIT_CARRYDISH                                               	= 33;	// 厨房料理運び




        /// <summary>
        /// `HFMEM_TIME_FAST` is smaller than `HFMEM_TIME_NORMAL` (12 against 40).
        /// </summary>
        public const int HFMEM_TIME_NORMAL 					= 40;
		public const int HFMEM_TIME_FAST 					= 12;


		public const int HFMEM_RATE 						= 100;



        /// <summary>
        /// Several `ef_fukiRate` entries use this value, making it the largest rate in that table.
        /// </summary>
        public const int EF_FUKIRATE_MAX = 2000;

        public const int FADEIN_TIME = 15;
        public const int MOVE_DISZ_RATE = 1;
        public const int HUMAN_SPEED_NORMAL = 0;
        public const int HUMAN_SPEED_CLERKIDLE = 1;

		/// <summary>
		/// 34 rows of bubble text. `ef_fukiMessage_seb` has the same 34 rows with the same length
		/// in each, so entry [i][j] there pairs with message [i][j] here. `ef_fukidashiMessageLen`
		/// is built from this array in a static initializer later in the same file. C# runs static
		/// initializers in textual order within a file, so this array must stay above that field,
		/// or `ConvertAll` would receive null.
		/// </summary>
		public static readonly string[][] ef_fukiMessage = new string[][]{
			new string[]{		// EATING
				"うまい",	"おいしい!", "むしゃむしゃ", "もぐもぐ", "おぉ", "うーん", "たまらん", "感動した!", "ふむふむ"
				},
			new string[]{		// PERFORMANCE_PRI
				"しつれい",
				},
			new string[]{		// PERFORMANCE
				"なるほど!", "うむ", "なんと!", "おお!", "すごい!", "ｶﾞｯﾃﾞﾑ", "ﾅﾝﾃｺｯﾀｲ",
				},
			new string[]{		// OLDER_WAIT
				"わくわく", "楽しみ", "まだかな", "そろそろかな", "ドキドキ",
				},
			new string[]{		// OLDER
				"注文!", "店員さん!", "お水下さい",
				},
			new string[]{		// DISH_WAIT
				"これ!", "これ", "これと", "それと", "あれと", "悩むなぁ", "おいしそう"
				},
			new string[]{		// REOLDER
				"わくわく", "楽しみ", "まだかな", "ドキドキ",
				},
			new string[]{		// SOUT_PS_TIMEOVER

				"明日こよう", "惜しかった", "また来よう",
				},
			new string[]{		// SOUT_WALK
				"おっ", "ここだ", "おなかへった", "春だなぁ",
				},
			new string[]{		// SOUT_WALK
				"おっ", "入ろう", "おなかへった", "暑いなぁ",
				},
			new string[]{		// SOUT_WALK
				"おっ", "ステキ", "おなかへった",
				},
			new string[]{		// SOUT_WALK
				"おっ", "おなかへった", "寒いなぁ",
				},
			new string[]{		// SIT
				"よっこいしょ", "よいしょ", "ふー", "楽しみだ",
				},
			new string[]{		// dishcarry
				"いただきます", "おいしそう", "わー！", "いいね",
				},
			new string[]{		// AFTEREATING
				"よかった", "また来よう", "いい店だね",	"満足", "満腹", "おなか一杯",
				},
			new string[]{		// FORCERETURN
				"あれれ", "あらら", "帰ろう", "なにごと!?",
				},
			new string[]{		// MORECHEEK_EAT
				"おかわり!!",
				},
			new string[]{		// STUDY_ST1
 				"うーん", "・・・。", "なやむなぁ", "どうしよう",	"えーと", "どうかな…",
				},
			new string[]{		// STUDY_RETURN
 				"こうかな", "おっと", "こうだ！", "これか",
				},
			new string[]{		// STUDY_FINISH
 				"そうか!", "閃いた!", "よし!", "いい感じ", "フッ！", "ニヤリ",
				},
			new string[]{		// STUDY_START
 				"頑張るぞ", "始めよう",
				},
			new string[]{		// FINISH
				"朝だ…",	"時間だ･･･",	"帰ろう",
				},
			new string[]{		// STUDY_FAIL
				"完成!",
				},
			new string[]{		// AFTERAGAINEATING
				"ｱｳﾁｯ!?", "黒こげ…",	 "しまった", "ﾅﾝﾃｺｯﾀ",
				},
			//---------------------HALL---------------------
			new string[]{		// HALL_IDLE
				"ｷｮﾛｷｮﾛ","いらっしゃい","ようこそ","こんにちは","まいど","おいでませ",
				},
			new string[]{		// HALL_GOWORK
				"おはよう","よろしくね","がんばろう","がんばるぞ", "ねむいなぁ",
				},
			new string[]{		// HALL_PRIOPEN
				"もうすぐ開店", "よいしょ", "準備中･･",
				},
			new string[]{		// HALL_OPEN
				"よし", "がんばるぞ", "開店だ",
				},
			new string[]{		// HALL_CLOSE
				"閉店だ", "お疲れ様",
				},
			new string[]{		// HALL_GOOLDER
				"はーい", "はい ただいま", "はい！", "伺います！",
				},
			new string[]{		// HALL_CARRYDISH
				"お待たせです", "どうぞ", "お待たせ",
				},
			//---------------------KITCHEN---------------------
			new string[]{		// KIT_IDLE
				"♪", "仕込み中･･･", "ルルル",
				},
			new string[]{		// KIT_OLDER
				"はい！", "よしきた", "調理開始♪",
				},
			new string[]{		// KIT_CARRYDISH
				"できました", "できた", "お待たせです",
				},


		};

		/// <summary>
		/// Same shape as `ef_fukiMessage`: 34 rows, each as long as the matching text row. Row 16
		/// is `new int[1]`, which is {0}. It pairs with that row's single message.
		/// </summary>
		public static readonly int[][] ef_fukiMessage_seb = new int[][]{
				// EATING
				new int[]{1, 2, 3, 4, 131, 5, 6, 7, 8},
 				// PERFORMANCE_PRI
				new int[]{9},
				// PERFORMANCE
				new int[]{10, 11, 12, 13, 14, 15, 16},
				// OLDER_WAIT
				new int[]{17, 18, 19, 20, 21},
				// OLDER
				new int[]{22, 23, 24},
				// DISH_WAIT
				new int[]{25, 26, 27, 28, 29, 30, 31},
				// REOLDER_WAIT
				new int[]{32, 33, 34, 35},
				// SOUT_PS_TIMEOVER
				new int[]{36, 37, 38},
				// SOUT_WALK
				new int[]{39, 40, 41, 42},
				// SOUT_WALK
				new int[]{43, 132, 44, 45},
				// SOUT_WALK
				new int[]{46, 47, 48},
				// SOUT_WALK
				new int[]{49, 50, 51},
				// SIT
				new int[]{52, 53, 54, 55},
				// DISHCARRY
				new int[]{56, 57, 58, 59},
				// AFTEREATING
				new int[]{60, 61, 62, 63, 134, 64},
				// FORCERETURN
				new int[]{65, 66, 67, 68},
				// STUDY_MOVE
				new int[1],
				// STUDY_ST1
				new int[]{69, 135, 70, 71, 72, 73},		
				// STUDY_RETURN
				new int[]{74, 75, 76, 77},
				// STUDY_FINISH
				new int[]{78, 79, 80, 81, 82, 83},
				// STUDY_START
				new int[]{84, 85},
				// FINISH
				new int[]{86, 87, 88},
				// STUDY_FAIL
				new int[]{89},
				// AFTERAGAINEATING
				new int[]{90, 91, 92, 93},
				//---------------------HALL---------------------
				// HALL_IDLE
				new int[]{94,95,96,97,98,99},
				// HALL_GOWORK
				new int[]{100,101,102,103,104},
				// HALL_PRIOPEN
				new int[]{105,106,107},
				// HALL_OPEN
				new int[]{108,136, 109},
				// HALL_CLOSE
				new int[]{137, 110},
				// HALL_GOOLDER
				new int[]{111, 112, 114, 115},
				// HALL_CARRYDISH
				new int[]{116,117, 118},
				//---------------------KITCHEN---------------------
				// KIT_IDLE
				new int[]{119,120, 121},
				// KIT_OLDER
				new int[]{ 125, 126, 127},
				// KIT_CARRYDISH
				new int[]{128, 129, 130},

		};



	/// <summary>
	/// Another 34-row table, but not all of its row lengths equal `ef_fukiMessage`'s. Row 6 has
	/// three entries where the text row has four. Each row's own Length must therefore bound any
	/// index used on it. Some values repeat across rows (17, 18 and 19 appear in rows 3 and 6, and
	/// 35 and 37 in rows 8 to 11).
	/// </summary>
	public static readonly int[][] ef_fukiMessage_seb_en = new int[][]{
				new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8 },
				new int[]{ 9 },
				new int[]{ 10, 11, 12, 13, 14, 15, 16 },
				new int[]{ 17, 18, 19, 20, 21 },
				new int[]{ 22, 23, 24 },
				new int[]{ 25, 26, 27, 28, 29, 30, 31 },
				new int[]{ 17, 18, 19 },
				new int[]{ 32, 33, 34 },
				new int[]{ 35, 36, 37, 38 },
				new int[]{ 35, 39, 37, 40 },
				new int[]{ 35, 41, 37 },
				new int[]{ 35, 37, 42 },
				new int[]{ 43, 44, 45, 46 },
				new int[]{ 47, 48, 49, 50 },
				new int[]{ 51, 52, 53, 54, 55, 56 },
				new int[]{ 57, 58, 59, 60 },
				new int[]{ 61 },
				new int[]{ 5, 62, 63, 64, 65, 66 },
				new int[]{ 67, 68, 69, 70 },
				new int[]{ 71, 72, 73, 74, 75, 76 },
				new int[]{ 77, 78 },
				new int[]{ 79, 80, 81 },
				new int[]{ 82 },
				new int[]{ 83, 84, 85, 86 },
				new int[]{ 87, 88, 89, 90, 91, 92 },
				new int[]{ 93, 94, 95, 96, 97 },
				new int[]{ 98, 44, 99 },
				new int[]{ 100, 96, 101 },
				new int[]{ 102, 103 },
				new int[]{ 104, 105, 106, 107 },
				new int[]{ 108, 109, 110 },
				new int[]{ 111, 112, 113 },
				new int[]{ 106, 114, 115 },
				new int[]{ 116, 117, 118 },
		};




		//*リストから取り出される確率(LI -> 1/LI)
		public static readonly int[] ef_fukiRate = new int[]{
				10,
				EF_FUKIRATE_MAX,
				10,
				2,
				2,
				10,
				2,
				300,
				20,
				20,
				20,
				20,
				100,
				100,
				100,
				100,
				EF_FUKIRATE_MAX,
				0,
				0,
				0,
				EF_FUKIRATE_MAX,
				EF_FUKIRATE_MAX,
				EF_FUKIRATE_MAX,
				0,
				2,
				EF_FUKIRATE_MAX,
				2,
				EF_FUKIRATE_MAX,
				EF_FUKIRATE_MAX,
				EF_FUKIRATE_MAX,
				EF_FUKIRATE_MAX,
				2,
				1000,
				EF_FUKIRATE_MAX,
		};

		/// <summary>
		/// `LAYER_HEAD_FRONT` and `LAYER_HEAD_BACK` are the two layer values, 0 and 1.
		/// </summary>
		public const int LAYER_HEAD_FRONT                                              	= 0;	// 頭レイヤー前
		public const int LAYER_HEAD_BACK                                               	= 1;	// 頭レイヤー後

		/// <summary>
		/// One list per Human. It starts empty here, and the constructor and `Init` shown do not
		/// clear it.
		/// </summary>
		public java.util.Vector script_ = new java.util.Vector();
		/// <summary>
		/// `pos`, `old_pos` and `goal_pos` are three separate Vector3D objects created per
		/// instance, so changing one does not alter the others. `Init` does not reset them.
		/// </summary>
		public Vector3D pos = new Vector3D();
		public Vector3D old_pos = new Vector3D();
		public Vector3D goal_pos = new Vector3D();
		public int id;
		public int map_id;

		public int frame;
		public int fadeInFrame_;
		public int direct;// = [0]=front, [1]=left, [2]=behind, [3]=right};

		/// <summary>
		/// Set to -1 by the constructor, a value that no list index can have.
		/// </summary>
		int insertScriptIndex_;

		/// <summary>
		/// `p_data`, `apdat_` and `canvas_` are static, so one copy is shared by every Human. The
		/// constructor sets `apdat_` and `canvas_`, and `Init` sets `p_data`. Until the first
		/// `Init` runs, `p_data` holds its default null.
		/// </summary>
		static PlayerData p_data;
		static AppData apdat_;
		static kairo.unity.ui.Canvas canvas_;

		int seb;
		int seb_opt;
		/// <summary>
		/// For customers, `Init` sets this to the guest id and uses it to index `apdat_.guest_`.
		/// For other jobs it is whatever `tempDataIndex` was passed, -1 when the four-argument
		/// `Init` is used.
		/// </summary>
		public int data_index;

		// 計画と紐付け
		public int managePlan_id_;
		public int face_img;
		public int body_img;
		public Group group;
		public int group_older;
		public MoveNode moveNode_my;
		public MoveNode moveNode_p1;
		public MoveNode moveNode_p2;
		public int line_data;


		public int flag_;
		public int state;
		public int state_index;
		public int state_cnt;
		public int business_form;
		public int dish_num;
		public int storeEva_guest;
		public java.util.Vector older_menu = new java.util.Vector();

		public int job;
		public int job_info;

		public SetMath use_tableSetMath;
		public MoveNode use_tableEntranceNode;
		public int use_tableEntranceDirect;
		/// <summary>
		/// These statics are neither const nor readonly, so an assignment anywhere changes the
		/// value for every Human at once.
		/// </summary>
		public static int CHASE_SPACE = 900;
		public static int SIT_SPACE = 45;
		public static int HUMAN_USE_TABLEDIRECT = 2;
		public static int HUMAN_SIT_CHAIRID = 1;

		public int use_chairId;

		public int clerk_idleMode;
		public java.util.Vector clerk_targetSmIndex = new java.util.Vector();

		private int group_id;
		public int eva_hall;
		public static int CLERK_ACT_CHAIRID = 2;

		public int eva_hall_parsent;
		public int appear_month;
		public int flag_debug_;

		public java.util.Vector route_data = new java.util.Vector();
		/// <summary>
		/// Both arrays hold six ints. `Init` zeroes `temp_getStoreEva` but not
		/// `temp_getStoreEvaParsent`, so the latter keeps any values from earlier use of this
		/// object.
		/// </summary>
		public int[] temp_getStoreEva = new int[6];
		public int[] temp_getStoreEvaParsent = new int[6];
        public bool flg_disp;

		/// <summary>Text width of each ef_fukiMessage entry in the default font (the study bubble's width).</summary>
		public static int[][] ef_fukidashiMessageLen = System.Array.ConvertAll(ef_fukiMessage, row => System.Array.ConvertAll(row, s => new kairo.unity.ui.Font().StringWidth(s)));
		public float temp_dis;
		private int use_smId;
		private int use_mnId;

		//速度ベクトル
		public Vector3D v = new Vector3D();
		//加速度ベクトル
		public Vector3D a = new Vector3D();
		/// <summary>
		/// `SPEED_MIN` is 150 and `SPEED_MAX` is 500.
		/// </summary>
		public static float SPEED_MIN = 150;
		public static float SPEED_MAX = 500;
		/// <summary>
		/// Integer division: 500 / 19 gives 26, with the remainder dropped.
		/// </summary>
		public static int HUMAN_SP_VALUE = 500/19;
		public static float HUMAN_V = 180;
		public static float HUMAN_V_INTABLE = 100;
		public static int HALL_SP_VALUE = 40;
		public static int KIT_SP_VALUE = 40;
		public static float CLERK_V = 250;
		public static float CLERK_V_IDLE = 50;
		/// <summary>
		/// 30 * 3 gives 90.
		/// </summary>
		public static int CLERK_IDLE_DISPERSE = 30 * 3;
		//draw用座標
		public int[] disp_pos = new int[]{0, 0};
		public int[] screen_oldPos = new int[]{0 , 0};
		public int[] screen_pos = new int[]{0, 0};
		public int[] effect_pos = new int[]{0, 0};
		//キャラ描画位置
		public static int DISP_STOREEVA = 0;
		public bool flg_effect = false;
		//エナジーアニメ時間
		public static int ENERGY_ADD = 20;
		public static int DISH_INTERVAL = 4;
		//顔アニメ
		public int effect_wait = 0;
		public int clerk_tempDis;
		public int depth_off;
		/// <summary>
		/// Eleven slots, indexed by the DRAW_HEAD_ and DRAW_BODY_ constants 0 to 10 plus
		/// `DRAW_HAT_IMG`.
		/// </summary>
		public int[] draw_param = new int[11];
		static int ch_cnt = 0;
		public int head_opt;
		public int head_optCnt;
		public int manual_dishIcon;
		//--------------------------縦から横へ--------------------
		internal Vector3D temp_mkitA_gpos = new Vector3D();
		internal int[] temp_mkitA_spos = new int[]{0, 0};
		internal int[] sit_num = new int[]{0, 0};

		public static int SEB_H_WALK_ASPEED = 4;
		public static int SEB_C_WALK_ASPEED = 4;
		public static int[] SEB_H_REGI_ANIME = new int[]{0, 12, 18};
		public static int[] SEB_C_BOW_ANIME = new int[]{0, 12, 12};
		public static int[] SEB_C_CELAN_ANIME = new int[]{7, 5, 7, 5};
		/// <summary>
		/// Two rows of five, matching the two EAT_ values by count. Each row's values never
		/// decrease from left to right.
		/// </summary>
		public static int[][] EAT_PARAM = new int[][]{
			new int[]{0, 0, 12, 16, 18},
			new int[]{2, 4, 18, 22, 24},
		};
		/// <summary>
		/// Each pair has its first value below its second (8 and 15, 5 and 10, 80 and 120).
		/// </summary>
		public static int[][] IDLE_COMMON_WAIT = new int[][]{
			new int[]{8, 15},
			new int[]{5, 10},
			new int[]{80, 120},
		};
		/// <summary>
		/// Each row of the IDLE_PARAM tables here and below is in non-decreasing order. For
		/// example, row 0 of `IDLE_PARAM` reads 7, 14, 84, 104, 119.
		/// </summary>
		public static int[][] IDLE_PARAM = new int[][]{
			new int[]{7, 14, 84, 104, 119},
			new int[]{15, 30, 30, 80, 90},
			new int[]{12, 24, 24, 24, 54},
		};
		public static int[][] IDLE_PARAM_CLERK = new int[][]{
			new int[]{0, 10, 10, 10},
			new int[]{10, 15, 45, 60},
		};
		public static int[][] IDLE_PARAM_KITCHEN = new int[][]{
			new int[]{50, 60, 60, 80, 100, 120, 120, 140, 140},
			new int[]{50, 50, 55, 55, 55, 55, 75, 75, 75},
		};
		public static int[][] IDLE_PARAM_KITSTUDY = new int[][]{
			new int[]{14, 28, 36, 44, 50, 58, 58},
		};
		/// <summary>
		/// The single row lists state codes 0 to 9 and then 15 (`STATE_REST_END`), leaving out 10
		/// to 14.
		/// </summary>
		public static readonly int[][] BUSINESS_FORM_STATE = new int[][]{
			new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 15},
		};

		/// <summary>
		/// Five values spaced 10000 apart, from 24000 to 64000.
		/// </summary>
		public static readonly int[] KITSTUDY_POS = new int[]{
			24000,
			34000,
			44000,
			54000,
			64000,
			};
		/// <summary>
		/// `HUMAN_DISH`, `HUMAN_MENU` and `HUMAN_WATER` each have two rows of three ints.
		/// </summary>
		public static int[][] HUMAN_DISH = new int[][]{new int[]{-8, -1, 16},
													 new int[]{7, -11, 2}};
		public static int[][] HUMAN_MENU = new int[][]{new int[]{-9, -17, 16},
													new int[]{-1, -23, 2}};
		public static int[][] HUMAN_WATER = new int[][]{new int[]{-11, -13, 16},
													 new int[]{2, -22, 2}};
		/// <summary>
		/// Four rows of {x, y}, the same count as `HUMAN_DIRECT_MAX`. `CLERK_TRAY_REGI` has the
		/// same shape.
		/// </summary>
		public static int[][] CLERK_TRAY = new int[][]{new int[]{3, -20},
														new int[]{-9, -18},
														new int[]{-14, -21},
														new int[]{-2, -22}};
		public static int[][] CLERK_TRAY_REGI = new int[][]{new int[]{6, -20},
														new int[]{3, -16},
														new int[]{-14, -16},
														new int[]{-16, -21}};
		public static int[] KITCHEN_FRYPAN = new int[]{3, -20, -1};
		public static int[] KITCHEN_PAN = new int[]{10, -3, -1};
		public static int[] KITCHEN_WATER = new int[]{4, -16, -1};
		public static int[] KITCHEN_VEGETABLE = new int[]{4, -20, 1};
		public static int[] KITCHEN_PACK = new int[]{-6, 1, 10};


		public static int WAIT_OLDER_PRI2 = 4;
		public static int WAIT_OLDER_AFTER2 = 4;
		public static int WAIT_CAFINI_PRI = 4;
		public static int WAIT_CAFINI_AFTER = 4;

		public static int CLERK_OLDER_WAIT =  18;

		public static int HUMAN_EATING_TIME = 110;
		public static int COOK_TIME_BASE = 100;
		public static int HUMAN_HOW_SIT = 0;

		private static int[] camera_pos_shadow_staticRender = new int[2];

		/// <summary>
		/// 19 rows, one per SEB_ id by count. Each `new int[2]` row is {0, 0}. `body_off` below
		/// also has 19 rows. For example, row 2 is {-2, 1} here and {-3, -1} there.
		/// </summary>
		public static int[][] head_off = new int[][]{
					new int[2],
					new int[]{1, 0},
					new int[]{-2, 1},
					new int[2],
					new int[]{1, 0},
					new int[2],
					new int[]{-2, 1},
					new int[]{-2, 1},
					new int[]{-2, 1},
					new int[2],
					new int[2],
					new int[2],
					new int[2],
					new int[2],
					new int[2],
					new int[]{0, -2},
					new int[2],
					new int[2],
					new int[]{0, 2},
		};

		public static int[][] body_off = new int[][]{
					new int[2],
					new int[]{2, -3},
					new int[]{-3, -1},
					new int[]{3, -3},
					new int[]{2, -3},
					new int[]{3, -3},
					new int[]{-3, -1},
					new int[]{-3, -1},
					new int[]{-3, -1},
					new int[2],
					new int[2],
					new int[2],
					new int[]{3, -3},
					new int[2],
					new int[2],
					new int[2],
					new int[2],
					new int[2],
					new int[2],


		};

		/// <summary>
		/// Row k holds k + 1 entries: row 0 is {0}, row 1 has two and row 2 has three.
		/// `SEAT_EVAX_KYABA` follows the same shape with different values.
		/// </summary>
		public static readonly int[][] SEAT_EVAX = new int[][]{
			new int[1],
			new int[]{-20, 20},
			new int[]{-30, 0, 30},
		};
		public static readonly int[][] SEAT_EVAX_KYABA = new int[][]{
			new int[1],
			new int[]{5, -15},
			new int[]{-5, 30, -25},
		};

		/// <summary>
		/// Static, so this one list is shared by every Human rather than belonging to each.
		/// </summary>
		private static java.util.Vector decideMenu_v = new java.util.Vector();

		/// <summary>
		/// `MOVE_DIS` and `TMEP_GOAL_GSUB` are single static Vector3D objects. Every Human writes
		/// to the same object, so a value stored in one is overwritten by the next writer.
		/// </summary>
		private static Vector3D MOVE_DIS = new Vector3D();
        internal static Vector3D TMEP_GOAL_GSUB = new Vector3D();

        private int mn_p1;

        private int mn_p2;

        public Human()
        {
            // `apdat_` and `canvas_` are static, so each new Human overwrites the shared copies
            // with whatever GetInstance returns. `Init` depends on `apdat_` having been set here.
            apdat_ = AppData.GetInstance();
            canvas_ = kairo.unity.ui.Canvas.GetInstance();
            // Each Human gets its own MoveNode. `moveNode_p1` and `moveNode_p2` start null, so any
            // code reading them must allow for null.
            this.moveNode_my = new MoveNode();
            this.moveNode_p1 = null;
            this.moveNode_p2 = null;

            insertScriptIndex_ = -1;
        }
		//****************************************************************************
		//*	Init
		//****************************************************************************
		//--------------------------------------------------------------------------*
		// 説明：
		//	引　数：	成　否		解　説
		//	戻り値：	なし
		//--------------------------------------------------------------------------*
		public void Init(int id, int map_id, int job, int job_info){
			// Passes -1 as `tempDataIndex`. A customer (job 0) therefore gets its guest id from
			// `GetGuestId`, while any other job ends with `data_index` -1; for example, `Init(3,
			// 0, JOB_CLERK, JOB_INFO_FLOOR)` gives `data_index` -1 and skips the face and body
			// pick.
			Init(id,  map_id, job, job_info, -1);
		}
		public void Init(int id, int map_id, int job, int job_info, int tempDataIndex){
			// Refreshes the static `p_data` shared by all Humans. `map_id` must be a valid index
			// into `now_store`, which is read on the next line.
			p_data = PlayerData.GetInstance();
			data.Store store = p_data.now_store[map_id];
			int guestId = 0;


			// 特殊
			if(tempDataIndex == -1 && job == 0){
				guestId = GetGuestId(store);
			}
			else{
				guestId = tempDataIndex;
			}

			// 計画と紐付け
			managePlan_id_ = -1;
			this.id = id;
			this.map_id = map_id;
			this.job = job;
			this.job_info = job_info;
			this.data_index = guestId;



			// Always set to the restaurant form here, whatever the job.
			this.business_form = BUSINESS_FORM_RESTAURANT;


			// Only customers get a new face and body. For other jobs, `face_img` and `body_img`
			// keep whatever values the object already held.
			if(job == JOB_CUSTOMER){
				data.Guest dat = apdat_.guest_[guestId];

				// The face and body are drawn independently, each by calling `GameUtil.Random`
				// with the Length of its own array from the guest record.
				this.face_img = dat.face_[GameUtil.Random(dat.face_.Length)];
				this.body_img = dat.body_[GameUtil.Random(dat.body_.Length)];
			}

			this.storeEva_guest = 0;

			// After this step the order list is empty in every case. The Size check only skips the
			// call when there is nothing to remove.
			if(this.older_menu.Size() > 0){
				this.older_menu.RemoveAllElements();
			}


			// Zeroes all six entries, so store evaluation for this object starts from 0.
			for(int ii=0; ii < this.temp_getStoreEva.Length; ii++){
				this.temp_getStoreEva[ii] = 0;
			}


			// Copies slot 2 of `apdat_.save_.ints` as it stands at the time of `Init`. Later
			// changes to that slot do not update this field.
			appear_month = apdat_.save_.ints[2];
		}
	}
}
