/*
 * Declares AppData as one partial class that holds integer constants and the shared fields of the
 * game. The constants are ids for forms, resource groups, save records, events, effects, popups,
 * pathfinding nodes and drawing parameters. Each family shares a prefix, mostly restarts at 0 and
 * often closes with an _END or _MAX value one past its last index. The fields after them hold live
 * objects: forms, resource managers, the two save properties, text tables, offscreen drawing state
 * and cursor outline images. The constants carry no logic; the meaning of each number comes from
 * the code that reads it.
 */
using kairo.unity.ui;
using kairo.unity.util;

using java.util;

using game;
using form;

namespace main
{
	public partial class AppData
		{
		//消さない
		public const int REGIST_WAIT = 30;
		/// <summary>
		/// Like every const here, PID is fixed at compile time and copied into each assembly that
		/// refers to it, so changing a value means rebuilding those callers as well as this class.
		/// </summary>
		public const int PID = 43;

		/// <summary>
		/// The CGI_ kinds run from 0 to 3 with no gaps. Any other value matches none of them, and
		/// the code that receives the value has to handle that case.
		/// </summary>
		public const int CGI_REGIST = 0;
		public const int CGI_RANKING = 1;
		public const int CGI_REGIST_SCORE = 2;
		public const int CGI_GET_SCORE = 3;


		//formのID
		public const int FORMID_BOOT = 0;
		/// <summary>
		/// Form ids run from 0 to 6 with no gaps. FORMID_BOOT is 0, which is also the default of a
		/// C# int field, so an id field that was never assigned compares equal to the boot form.
		/// </summary>
		public const int FORMID_TITLE = 1;
		public const int FORMID_GAME = 2;
		public const int FORMID_RANK = 3;
		public const int FORMID_SUB = 4;
		public const int FORMID_DEBUG = 5;
		public const int FORMID_TEST = 6;




		//リソースの保存先
		public const int RS_SYSTEM = 0;
		/// <summary>
		/// RS_SYSTEM and RS_RESOURCE pick one of the two storage groups named in the comment above.
		/// The RSSYS_ and RSRES_ numbers below each restart at 0, so the same number appears in
		/// both sets and a slot number has to be read together with its group.
		/// </summary>
		public const int RS_RESOURCE = 1;
		/// <summary>
		/// RSSYS_ slots 0 to 4 are one system record followed by SAVE1/SAVE2 at 1 and 2 and
		/// AUTO1/AUTO2 at 3 and 4. Each pair sits on adjacent numbers.
		/// </summary>
		public const int RSSYS_SYSSAVE = 0;
		public const int RSSYS_SAVE1 = 1;
		public const int RSSYS_SAVE2 = 2;
		public const int RSSYS_AUTO1 = 3;
		public const int RSSYS_AUTO2 = 4;

		/// <summary>
		/// RSRES_ ids 0 to 13 are consecutive, and RSRES_END (14) is one past the last, so it
		/// equals the number of ids and can bound a loop such as id &lt; RSRES_END.
		/// </summary>
		public const int RSRES_TEST = 0;
		public const int RSRES_HUMAN = 1;
		public const int RSRES_XLS = 2;
		public const int RSRES_COM = 3;
		public const int RSRES_MAP = 4;
		public const int RSRES_GUESTBODY = 5;
		public const int RSRES_TITLE = 6;
		public const int RSRES_FURNITURE = 7;
		public const int RSRES_COMMAPCHIP = 8;
		public const int RSRES_ARTICLE = 9;
		public const int RSRES_MINIGAME = 10;
		public const int RSRES_AREA = 11;
		public const int RSRES_CHANGEMAPCHIP = 12;
		public const int RSRES_SOUND = 13;
		public const int RSRES_END = 14;
		/// <summary>
		/// RSSYS_SIZE_SYSSAME is 1024 × 4 = 4096, and the SAVE1 size below works out to 1024 × 88 =
		/// 90112, which is 22 times as large. Both products are folded by the compiler, not
		/// computed at run time.
		/// </summary>
		public const int RSSYS_SIZE_SYSSAME = 1024 * 4;
		//★セーブデータ変更時以下を修正
		public const int RSSYS_SIZE_SAVE1 = 1024 * 88;

		/// <summary>
		/// C# has no octal literals, so leading zeros such as 050, 070 or 008 are plain decimals
		/// (50, 70, 8). The human image ids are sparse: 0 and 1, then 50, 52 and 54, then 70 to 72.
		/// Code cannot step through them with a simple counter.
		/// </summary>
		public const int RESHUMAN_IMG_BODY00 = 000;
		public const int RESHUMAN_IMG_BODY01 = 001;
		public const int RESHUMAN_IMG_W_BODY00 = 050;
		public const int RESHUMAN_IMG_S_BODY00 = 052;
		public const int RESHUMAN_IMG_W_BODY01 = 054;
		public const int RESHUMAN_IMG_S_HAT00 = 070;
		public const int RESHUMAN_IMG_S_HAT01 = 071;
		public const int RESHUMAN_IMG_S_HAT02 = 072;
		
		public const int RESHUMAN_IMG_FACE00 = 100;
		public const int RESHUMAN_IMG_FACE01 = 101;
		public const int RESHUMAN_IMG_FACE02 = 102;
		public const int RESHUMAN_IMG_FACE03 = 103;
		public const int RESHUMAN_IMG_FACE04 = 104;
		//ガチャスタイル
		public const int RESHUMAN_IMG_FACE97 = 197;
		/// <summary>
		/// FACE ids are 100 plus their two-digit suffix, for example FACE04 = 104 and FACE99 = 199.
		/// The jump from 104 to 197 leaves 105 to 196 unassigned here.
		/// </summary>
		public const int RESHUMAN_IMG_FACE98 = 198;
		public const int RESHUMAN_IMG_FACE99 = 199;

		/// <summary>
		/// The _SEB_ numbers restart at 0, separate from the _IMG_ numbers above. A value such as 5
		/// therefore names different entries depending on which set it is used with.
		/// </summary>
		public const int RESHUMAN_SEB_WALK00 = 000;
		public const int RESHUMAN_SEB_FACE00 = 004;
		public const int RESHUMAN_SEB_SIT_FRONT00 = 005;
		public const int RESHUMAN_SEB_SIT_FRONT01 = 006;
		public const int RESHUMAN_SEB_SIT_BACK00 = 007;
		public const int RESHUMAN_SEB_REGI00 = 008;
		public const int RESHUMAN_SEB_BOW00 = 012;
		public const int RESHUMAN_SEB_BOW01 = 013;

		/// <summary>
		/// From CLEAN (18) to REGI_C00 (31) the values are consecutive. The earlier SEB entries
		/// skip 1 to 3 and 9 to 11.
		/// </summary>
		public const int RESHUMAN_SEB_WALK_W00 = 000;
		public const int RESHUMAN_SEB_CLEAN = 018;
		public const int RESHUMAN_SEB_HANDUP = 019;
		public const int RESHUMAN_SEB_KITANIME00 = 020;
		public const int RESHUMAN_SEB_STOP = 021;
		public const int RESHUMAN_SEB_MEMO = 022;
		public const int RESHUMAN_SEB_S_HAT00 = 023;
		public const int RESHUMAN_SEB_S_HAT01 = 024;
		public const int RESHUMAN_SEB_S_HAT02 = 025;
		public const int RESHUMAN_SEB_HAND00 = 026;
		public const int RESHUMAN_SEB_HAND01 = 027;
		public const int RESHUMAN_SEB_JAMP = 028;
		public const int RESHUMAN_SEB_KITANIME01 = 029;
		public const int RESHUMAN_SEB_JAMP2 = 030;
		public const int RESHUMAN_SEB_REGI_C00 = 031;


		/// <summary>
		/// SOFT_ values run from 0 to 20 with no gaps. SOFT_NONE is 0, the default value of an int
		/// field.
		/// </summary>
		public const int SOFT_NONE = 0;
		public const int SOFT_END = 1;
		public const int SOFT_MODORU = 2;
		public const int SOFT_SAVE = 3;
		public const int SOFT_MENU = 4;
		public const int SOFT_SITE = 5;
		public const int SOFT_HINT = 6;
		public const int SOFT_CHANGE = 7;
		public const int SOFT_REMOVE = 8;
		public const int SOFT_EXPLAIN = 9;
		public const int SOFT_CHANGEMAP = 10;
		public const int SOFT_DELETE = 11;
		public const int SOFT_GIVEUP = 12;
		public const int SOFT_CANCEL = 13;
		public const int SOFT_ABILITY = 14;
		public const int SOFT_EXPECT = 15;
		public const int SOFT_BUY = 16;
		public const int SOFT_JOBCHANGE = 17;
		public const int SOFT_STOREEVA = 18;
		public const int SOFT_RECIPE = 19;
		public const int SOFT_STOCK = 20;


		/// <summary>
		/// In the common image set, the SELECT images use 0 to 5 and the NUMBER images start at 10.
		/// The values rise mostly by one, but not always, so a neighbouring name is not always its
		/// neighbour plus one.
		/// </summary>
		public const int RESCOM_IMG_SELECT00 = 000;
		public const int RESCOM_IMG_SELECT01 = 001;
		public const int RESCOM_IMG_SELECT02 = 002;
		public const int RESCOM_IMG_SELECT03 = 003;
		public const int RESCOM_IMG_SELECT04 = 004;
		public const int RESCOM_IMG_SELECT05 = 005;
		public const int RESCOM_IMG_NUMBER00 = 010;
		public const int RESCOM_IMG_NUMBER01 = 011;
		public const int RESCOM_IMG_NUMBER02 = 012;
		public const int RESCOM_IMG_NUMBER03 = 013;
		public const int RESCOM_IMG_NUMBER04 = 014;
		public const int RESCOM_IMG_NUMBER05 = 015;
		public const int RESCOM_IMG_NUMBER06 = 016;
		public const int RESCOM_IMG_NUMBER07 = 017;
		public const int RESCOM_IMG_NUMBER08 = 018;
		public const int RESCOM_IMG_NUMBER09 = 018;
		public const int RESCOM_IMG_NUMBER10 = 019;
		public const int RESCOM_IMG_NUMBER11 = 020;
		public const int RESCOM_IMG_NUMBER12 = 021;
		/// <summary>
		/// From TOP_BAR (25) on, the values skip 28–29, 36, 48, 95 and 105, and then 126–129 before
		/// the EVENTMSG block. Inserting a new id into one of those gaps keeps the existing numbers
		/// unchanged.
		/// </summary>
		public const int RESCOM_IMG_TOP_BAR = 025;
		public const int RESCOM_IMG_TOP_MONTH = 026;
		public const int RESCOM_IMG_BTM_BAR = 027;
		public const int RESCOM_IMG_WND_BAR = 030;
		public const int RESCOM_IMG_CUSSOR = 031;
		public const int RESCOM_IMG_AUTODOOR = 032;
		public const int RESCOM_IMG_CURSOR_D = 033;
		public const int RESCOM_IMG_SHUTTER = 034;
		public const int RESCOM_IMG_WND_BACK = 035;
		public const int RESCOM_IMG_FUKIDASHI_BACK = 037;
		public const int RESCOM_IMG_FIRE = 038;
		public const int RESCOM_IMG_CURSOR_ARROW = 039;
		public const int RESCOM_IMG_WNDCORNER = 040;
		public const int RESCOM_IMG_WNDPOINT = 041;
		public const int RESCOM_IMG_ARROW00 = 042;
		public const int RESCOM_IMG_ARROW01 = 043;
		public const int RESCOM_IMG_FINGER = 044;
		public const int RESCOM_IMG_STAR00 = 045;
		public const int RESCOM_IMG_REPORTBACK = 046;
		public const int RESCOM_IMG_EVENTBACK = 047;
		public const int RESCOM_IMG_FSEARCHH_SHA = 049;
		public const int RESCOM_IMG_ENERGY_BAR = 050;
		public const int RESCOM_IMG_FS_TREASURE = 051;
		public const int RESCOM_IMG_FS_BAR = 052;
		public const int RESCOM_IMG_STOREEVA_FUKI = 053;
		public const int RESCOM_IMG_EXP = 054;
		public const int RESCOM_IMG_RANK_GRADE = 055;
		public const int RESCOM_IMG_ARROW02 = 056;
		public const int RESCOM_IMG_KITANIME_FLYPAN = 057;
		public const int RESCOM_IMG_KITANIME_PAN = 058;
		public const int RESCOM_IMG_KITANIME_WATER = 059;
		public const int RESCOM_IMG_KITANIME_VEGETABLE = 060;
		public const int RESCOM_IMG_KITANIME_SMOKE = 061;
		public const int RESCOM_IMG_KITANIME_PRIPAREP = 062;
		public const int RESCOM_IMG_KITANIME_PRIPARED = 063;
		public const int RESCOM_IMG_EF_KIRAKIRA = 064;
		public const int RESCOM_IMG_REPORT_OBJ = 065;
		public const int RESCOM_IMG_EF_MONEY = 066;
		public const int RESCOM_IMG_HEART = 067;
		public const int RESCOM_IMG_AREA_BACK = 068;
		public const int RESCOM_IMG_AREA_OBJ = 069;
		public const int RESCOM_IMG_ICON_STORE = 070;
		public const int RESCOM_IMG_EF_LVUP = 071;
		public const int RESCOM_IMG_MR_X = 072;
		public const int RESCOM_IMG_EVENT_BACK2 = 073;
		public const int RESCOM_IMG_MEDAL = 074;
		public const int RESCOM_IMG_JOBCHANGE_INIT = 075;
		public const int RESCOM_IMG_CURTAIN = 076;
		public const int RESCOM_IMG_ICON_GENERATION = 077;
		public const int RESCOM_IMG_NEWS_LOGO = 078;
		public const int RESCOM_IMG_ICON_MPLAN = 079;
		public const int RESCOM_IMG_MENU_BACK = 080;
		public const int RESCOM_IMG_MENU_ICON = 081;
		public const int RESCOM_IMG_ICON_8ELEMENT = 082;
		public const int RESCOM_IMG_CARDBOARD = 083;
		public const int RESCOM_IMG_EF_BOON = 084;
		public const int RESCOM_IMG_FSEARCH_BACK1 = 085;
		public const int RESCOM_IMG_FSEARCH_BACK2 = 086;
		public const int RESCOM_IMG_FSEARCH_BACK3 = 087;
		public const int RESCOM_IMG_EF_DORON = 088;
		public const int RESCOM_IMG_FUKIDASHI_COMBI = 089;
		public const int RESCOM_IMG_ICON_FIXSKILL = 090;
		public const int RESCOM_IMG_NEW_MARK = 091;
		public const int RESCOM_IMG_ICON_WAREHOUSE = 092;
		public const int RESCOM_IMG_ICON_EF_RUMP00 = 093;
		public const int RESCOM_IMG_GUEST_COMMENT = 094;
		public const int RESCOM_IMG_CONTEST_TABLE = 096;
		public const int RESCOM_IMG_CHANGE = 097;
		public const int RESCOM_IMG_CINFO_CATCH = 098;
		public const int RESCOM_IMG_CINFO_ARROW = 099;
		public const int RESCOM_IMG_CINFO_BAR00 = 100;
		public const int RESCOM_IMG_CINFO_BAR01 = 101;
		public const int RESCOM_IMG_CINFO_CAPTION = 102;
		public const int RESCOM_IMG_CINFO_CHAIR = 103;
		public const int RESCOM_IMG_CINFO_CLERKBACK = 104;
		public const int RESCOM_IMG_CINFO_NOT = 106;
		public const int RESCOM_IMG_CINFO_STORE = 107;
		public const int RESCOM_IMG_CINFO_STR = 108;
		public const int RESCOM_IMG_CINFO_ENERGY = 109;
		public const int RESCOM_IMG_MENUDEV_BACK = 110;
		public const int RESCOM_IMG_MENUDEV_FOODICON = 111;
		public const int RESCOM_IMG_MENUDEV_DISHICON = 112;
		public const int RESCOM_IMG_ICON_NIGHT = 113;
		public const int RESCOM_IMG_TROPHY = 114;
		public const int RESCOM_IMG_BTM_BACK = 115;
		public const int RESCOM_IMG_BTM_SHARP = 116;
		public const int RESCOM_IMG_BTM_INCOME = 117;
		public const int RESCOM_IMG_BTM_SELL = 118;
		public const int RESCOM_IMG_BTM_REGIICON = 119;
		public const int RESCOM_IMG_DEVEL_PAN = 120;
		public const int RESCOM_IMG_DEVEL_FLYPAN = 121;
		public const int RESCOM_IMG_DEVEL_TABLE = 122;
		public const int RESCOM_IMG_DEVEL_BACK = 123;
		public const int RESCOM_IMG_DEVEL_BAR = 124;
		public const int RESCOM_IMG_DEVEL_EF = 125;

		/// <summary>
		/// The EVENTMSG images take 130 to 134: a glad and a sad background, then glad, sad and
		/// plain character images.
		/// </summary>
		public const int RESCOM_IMG_EVENTMSG_BACK_GLAD = 130;
		public const int RESCOM_IMG_EVENTMSG_BACK_SAD = 131;
		public const int RESCOM_IMG_EVENTMSG_CHARA_GLAD = 132;
		public const int RESCOM_IMG_EVENTMSG_CHARA_SAD = 133;
		public const int RESCOM_IMG_EVENTMSG_CHARA = 134;

		/// <summary>
		/// Values 198 to 201 are the top of the RESCOM_IMG range. The RESCOM2_IMG ids below
		/// continue from 202.
		/// </summary>
		public const int RESCOM_IMG_CHARA_PUMPKIN = 198;
		public const int RESCOM_IMG_CHARA_PRESIDENT = 199;
		public const int RESCOM_IMG_CHARA_HISHO = 200;
		public const int RESCOM_IMG_HISHO_TALK = 201;


		/// <summary>
		/// The RESCOM2_IMG ids 202 to 205 continue the RESCOM_IMG numbering, so the two prefixes
		/// share one number range and none of these four equals a RESCOM_IMG value above.
		/// </summary>
		public const int RESCOM2_IMG_FUKIDASHI01 = 202;

		public const int RESCOM2_IMG_SAVELOAD = 203;//セーブロード吹き出し2種（セーブOK、ロードOK）がこの中に入っている。

		public const int RESCOM2_IMG_EN_NOTES = 204;


		public const int RESCOM2_IMG_CONNECTING = 205;


		/// <summary>
		/// The common SEB set is numbered 0 to 72 without a single gap (73 entries), unlike the
		/// common image set above.
		/// </summary>
		public const int RESCOM_SEB_SELECT00 = 000;
		public const int RESCOM_SEB_SELECT01 = 001;
		public const int RESCOM_SEB_SELECT02 = 002;
		public const int RESCOM_SEB_NUMBER00 = 003;
		public const int RESCOM_SEB_NUMBER01 = 004;
		public const int RESCOM_SEB_NUMBER02 = 005;
		public const int RESCOM_SEB_NUMBER03 = 006;
		public const int RESCOM_SEB_NUMBER04 = 007;
		public const int RESCOM_SEB_NUMBER05 = 008;
		public const int RESCOM_SEB_NUMBER06 = 009;
		public const int RESCOM_SEB_NUMBER07 = 010;
		public const int RESCOM_SEB_NUMBER08 = 011;
		public const int RESCOM_SEB_NUMBER09 = 012;
		public const int RESCOM_SEB_NUMBER10 = 013;
		public const int RESCOM_SEB_NUMBER11 = 014;
		public const int RESCOM_SEB_NUMBER12 = 015;
		public const int RESCOM_SEB_TOP_MONTH = 016;
		public const int RESCOM_SEB_WND_BAR = 017;
		public const int RESCOM_SEB_WND_BACK = 018;
		public const int RESCOM_SEB_AUTODOOR = 019;
		public const int RESCOM_SEB_SHUTTER = 020;
		public const int RESCOM_SEB_MENU_BACK = 021;
		public const int RESCOM_SEB_MENU_ICON = 022;
		public const int RESCOM_SEB_FUKIDASHI_BACK = 023;
		public const int RESCOM_SEB_FIRE00 = 024;
		public const int RESCOM_SEB_FIRE01 = 025;
		public const int RESCOM_SEB_CURSOR_ARROW = 026;
		public const int RESCOM_SEB_WNDCORNER = 027;
		public const int RESCOM_SEB_ARROW = 028;
		public const int RESCOM_SEB_ARROW01 = 029;
		public const int RESCOM_SEB_FINGER_L = 030;
		public const int RESCOM_SEB_FINGER_R = 031;
		public const int RESCOM_SEB_FINGER_D = 032;
		public const int RESCOM_SEB_CHARA_HISHO = 033;
		public const int RESCOM_SEB_CINFO_CAPTION = 034;
		public const int RESCOM_SEB_CINFO_STR = 035;
		public const int RESCOM_SEB_CINFO_ARROW = 036;
		public const int RESCOM_SEB_STAR00 = 037;
		public const int RESCOM_SEB_DEVEL_PAN = 038;
		public const int RESCOM_SEB_DEVEL_FLYPAN = 039;
		public const int RESCOM_SEB_DEVEL_EF = 040;
		public const int RESCOM_SEB_FS_TREASURE = 041;
		public const int RESCOM_SEB_STOREEVA_FUKI = 042;
		public const int RESCOM_SEB_RANK_GRADE = 043;
		public const int RESCOM_SEB_KITANIME_FLYPAN = 044;
		public const int RESCOM_SEB_KITANIME_PAN = 045;
		public const int RESCOM_SEB_KITANIME_WATER = 046;
		public const int RESCOM_SEB_KITANIME_VEGETABLE = 047;
		public const int RESCOM_SEB_KITANIME_SMOKE = 048;
		public const int RESCOM_SEB_KITANIME_PRIPAREP = 049;
		public const int RESCOM_SEB_KITANIME_PRIPARED = 050;
		public const int RESCOM_SEB_EF_KIRAKIRA = 051;
		public const int RESCOM_SEB_REPORT_OBJ = 052;
		public const int RESCOM_SEB_HEART = 053;
		public const int RESCOM_SEB_AREA_OBJ = 054;
		public const int RESCOM_SEB_ICON_STORE = 055;
		public const int RESCOM_SEB_BTM_INCOME = 056;
		public const int RESCOM_SEB_ICON_8ELEMENT = 057;
		public const int RESCOM_SEB_EF_LVUP = 058;
		public const int RESCOM_SEB_EVENTMSG_CHARA_GLAD = 059;
		public const int RESCOM_SEB_EVENTMSG_CHARA_SAD = 060;
		public const int RESCOM_SEB_EVENTMSG_CHARA = 061;
		public const int RESCOM_SEB_CHARA_PRESIDENT = 062;
		public const int RESCOM_SEB_ICON_GENERATION = 063;
		public const int RESCOM_SEB_CARDBOARD = 064;
		public const int RESCOM_SEB_CHARA_PUMPKIN = 065;
		public const int RESCOM_SEB_EF_BOON = 066;
		public const int RESCOM_SEB_EF_DORON = 067;
		public const int RESCOM_SEB_FUKIDASHI_COMBI = 068;
		public const int RESCOM_SEB_CONTEST_TABLE = 069;
		public const int RESCOM_SEB_GUEST_COMMENT = 070;
		public const int RESCOM_SEB_FUKIDASHI = 071;
		public const int RESCOM_SEB_TROPHY = 072;

		/// <summary>
		/// The same item takes different numbers in the IMG and SEB sets. WATER00 is image 2 but
		/// SEB 3, and TRAY00 is image 20 but SEB 2, so one number cannot be derived from the other.
		/// </summary>
		public const int RESARTICLE_IMG_MENU00 = 000;
		public const int RESARTICLE_IMG_TABLEWARE00 = 001;
		public const int RESARTICLE_IMG_WATER00 = 002;
		public const int RESARTICLE_IMG_TRAY00 = 020;
		public const int RESARTICLE_IMG_GOODS00 = 021;
		public const int RESARTICLE_IMG_FRYPAN00 = 030;
		public const int RESARTICLE_SEB_MENU00 = 000;
		public const int RESARTICLE_SEB_TABLEWARE00 = 001;
		public const int RESARTICLE_SEB_TRAY00 = 002;
		public const int RESARTICLE_SEB_WATER00 = 003;
		public const int RESARTICLE_SEB_FRYPAN00 = 004;
		public const int RESARTICLE_SEB_GOODS_FUKIN = 005;
		public const int RESARTICLE_SEB_GOODS_POT = 006;
		public const int RESARTICLE_SEB_GOOD_MEMO = 007;

		/// <summary>
		/// The minigame images use 0 to 2 for HEART and the two STARs, then 10 to 14 for the five
		/// NEGOTIATE images.
		/// </summary>
		public const int RESMINIGAME_IMG_HEART = 000;
		public const int RESMINIGAME_IMG_STAR00 = 001;
		public const int RESMINIGAME_IMG_STAR01 = 002;
		public const int RESMINIGAME_IMG_NEGOTIATE_BACK = 10;
		public const int RESMINIGAME_IMG_NEGOTIATE_MONEY = 11;
		public const int RESMINIGAME_IMG_NEGOTIATE_GET = 12;
		public const int RESMINIGAME_IMG_NEGOTIATE_TIMEBAR = 13;
		public const int RESMINIGAME_IMG_NEGOTIATE_POWERBAR = 14;

		/// <summary>
		/// The area images are 0 (AREABACK00) and 1 (NAMEBACK).
		/// </summary>
		public const int RESAREA_IMG_AREABACK00 = 000;
		public const int RESAREA_IMG_NAMEBACK = 001;

		/// <summary>
		/// The event images run from 0 to 11, and the event SEB ids from 0 to 2 in a different
		/// order: YOROKOBI_CHARA is image 2 but SEB 1, and RANKUP_PEOPLE is image 8 but SEB 0.
		/// </summary>
		public const int RESEVENT_IMG_COME_BACK = 000;
		public const int RESEVENT_IMG_COME_FAN = 001;
		public const int RESEVENT_IMG_YOROKOBI_CHARA = 002;
		public const int RESEVENT_IMG_SAD_CHARA = 003;
		public const int RESEVENT_IMG_YOROKOBI_BACK = 004;
		public const int RESEVENT_IMG_SAD_BACK = 005;
		public const int RESEVENT_IMG_FUKIDASHI_YORO = 006;
		public const int RESEVENT_IMG_NEWTENANT_BACK = 007;
		public const int RESEVENT_IMG_RANKUP_PEOPLE = 008;
		public const int RESEVENT_IMG_RANKUP_BACK = 009;
		public const int RESEVENT_IMG_RANKUP_CON = 010;
		public const int RESEVENT_IMG_CLEARPOINT_HSCORE = 011;
		public const int RESEVENT_SEB_RANKUP_PEOPLE = 000;
		public const int RESEVENT_SEB_YOROKOBI_CHARA = 001;
		public const int RESEVENT_SEB_SAD_CHARA = 002;

		/// <summary>
		/// The sound ids are consecutive from 0 to 16: BGM entries at 0 to 4, SE entries at 5 to
		/// 12, and four more at 13 to 16.
		/// </summary>
		public const int RESSOUND_SND_BGM_TITLE = 0;
		public const int RESSOUND_SND_BGM_MAIN1 = 1;
		public const int RESSOUND_SND_BGM_MAIN2 = 2;
		public const int RESSOUND_SND_BGM_KAKUTOKU = 3;
		public const int RESSOUND_SND_BGM_UKIUKI = 4;
		public const int RESSOUND_SND_SE_OPEN = 5;
		public const int RESSOUND_SND_SE_KANASHIMI = 6;
		public const int RESSOUND_SND_SE_LVUP = 7;
		public const int RESSOUND_SND_SE_MONEY1 = 8;
		public const int RESSOUND_SND_SE_MONEY2 = 9;
		public const int RESSOUND_SND_SE_YOROKOBI = 10;
		public const int RESSOUND_SND_SE_CLOSE = 11;
		public const int RESSOUND_SND_SE_FANFALE = 12;
		public const int RESSOUND_SND_00KIRAN1 = 13;
		public const int RESSOUND_SND_03MISS = 14;
		public const int RESSOUND_SND_06DECIDE = 15;
		public const int RESSOUND_SND_09BU = 16;

		//セーブ保存
		public const int SYSSAVEP_END = 0;

		/// <summary>
		/// The SYSSAVEI_ indices 0 to 16 come before SYSSAVEI_END (17) with no gaps. The paired
		/// fields SAVE1_DATE/SAVE2_DATE (6, 7) and AUTO1_DATE/AUTO2_DATE (11, 12) sit on adjacent
		/// numbers.
		/// </summary>
		public const int SYSSAVEI_VER = 0;
		public const int SYSSAVEI_FLAG = 1;
		public const int SYSSAVEI_DLCNT = 2;
		public const int SYSSAVEI_BGM_LEVEL = 3;
		public const int SYSSAVEI_SE_LEVEL = 4;
		public const int SYSSAVEI_REGIST_WAIT = 5;
		public const int SYSSAVEI_SAVE1_DATE = 6;
		public const int SYSSAVEI_SAVE2_DATE = 7;
		public const int SYSSAVEI_CURRENT_SAVE = 8;
		public const int SYSSAVEI_OPEN_HIGHSPEED = 9;
		public const int SYSSAVEI_TROPHY = 10;
		public const int SYSSAVEI_AUTO1_DATE = 11;
		public const int SYSSAVEI_AUTO2_DATE = 12;
		public const int SYSSAVEI_SCREEN_ORIENTATION = 13;
		public const int SYSSAVEI_CURRENCY = 14;
		public const int SYSSAVEI_PADMODE = 15;
		public const int SYSSAVEI_RESTORATION_DATA = 16;
		public const int SYSSAVEI_END = 17;
		public const int SYSSAVEI_REMOVEAD = 18;

		/// <summary>
		/// The system save constants form four sets, I, L, S and B, each numbered from 0 with its
		/// own _END. An index from one set coincides numerically with unrelated entries in the
		/// others.
		/// </summary>
		public const int SYSSAVEL_HIGHSCORE = 000;
		public const int SYSSAVEL_NET_HIGHSCORE = 001;
		public const int SYSSAVEL_MONEY_HIGHSCORE = 002;
		public const int SYSSAVEL_MONEY_NET_HIGHSCORE = 003;
		/// <summary>
		/// SYSSAVEL_END (4) is one past the four L entries 0 to 3, so it equals their count.
		/// </summary>
		public const int SYSSAVEL_END = 004;

		/// <summary>
		/// SYSSAVE_FLAG_RES_DOWNLOADED is the value 1, which is bit 0 when it is combined with
		/// other flag values.
		/// </summary>
		public const int SYSSAVE_FLAG_RES_DOWNLOADED = 001;

		/// <summary>
		/// For a given slot, the MONEY string is two after its NAME string. SAVE1_NAME is 2 and
		/// SAVE1_MONEY is 4, and AUTO2_NAME is 7 and AUTO2_MONEY is 9.
		/// </summary>
		public const int SYSSAVES_HIGHSCORE_NAME = 0;
		public const int SYSSAVES_MONEY_HIGHSCORE_NAME = 1;
		public const int SYSSAVES_SAVE1_NAME = 2;
		public const int SYSSAVES_SAVE2_NAME = 3;
		public const int SYSSAVES_SAVE1_MONEY = 4;
		public const int SYSSAVES_SAVE2_MONEY = 5;
		public const int SYSSAVES_AUTO1_NAME = 6;
		public const int SYSSAVES_AUTO2_NAME = 7;
		public const int SYSSAVES_AUTO1_MONEY = 8;
		public const int SYSSAVES_AUTO2_MONEY = 9;

		/// <summary>
		/// The error strings take 10 and 11, directly after the slot strings, and SYSSAVES_END (12)
		/// is one past them.
		/// </summary>
		public const int SYSSAVES_ERROR = 10;
		public const int SYSSAVES_ERROR_MATCH = 11;
		public const int SYSSAVES_END = 12;

		/// <summary>
		/// The B entries run from 0 to 3, and SYSSAVEB_END (4) counts them.
		/// </summary>
		public const int SYSSAVEB_CLERK_JOBLV = 0;
		public const int SYSSAVEB_CLERK_SALARY = 1;
		public const int SYSSAVEB_CLERK_BONUSUP = 2;
		public const int SYSSAVEB_MENU_PARAM = 3;
		public const int SYSSAVEB_END = 4;

		/// <summary>
		/// DATA_ kinds are consecutive from 0 to 4.
		/// </summary>
		public const int DATA_CHIP = 0;
		public const int DATA_EVENT = 1;
		public const int DATA_TALK = 2;
		public const int DATA_FURNITURE = 3;
		public const int DATA_FURNITURESET = 4;

		//	セーブデータ
		public const int SAVEP_EVENT_NUM = 0;
		/// <summary>
		/// SAVEP_END is 1 because one P entry (EVENT_NUM at 0) comes before it, while SYSSAVEP_END
		/// above is 0 with no entries before it.
		/// </summary>
		public const int SAVEP_END = 1;

		public const int SAVEI_SAVEVER = 0;
		public const int SAVEI_YEAR = 1;
		public const int SAVEI_MONTH = 2;
		public const int SAVEI_WEEK = 3;
		public const int SAVEI_TIME = 4;
		public const int SAVEI_TIME_OLD = 5;
		public const int SAVEI_GAMESEC = 6;
		public const int SAVEI_CUSTOMER_INSTORE = 7;

		public const int SAVEI_FLAG = 8;

		public const int SAVEI_RIDE_TALK_CHARA = 9;
		public const int SAVEI_MAIN_BGM_GRADE = 10;
		public const int SAVEI_REPORT = 11;

		public const int SAVEI_QUALITY = 12;
		public const int SAVEI_GAME_SPEED = 13;

		public const int SAVEI_ENDING = 14;

		public const int SAVEI_SAVEDATA_VERSION = 15;
		public const int SAVEI_RESTORE_OLD_LOAD = 16;
		public const int PLAYERDATA_NUM = 17;
		/// <summary>
		/// SUBFORM_DRAWn equals 17 + n, so DRAW01 is 18 and DRAW20 is 37.
		/// </summary>
		public const int SUBFORM_DRAW01 = 18;
		public const int SUBFORM_DRAW02 = 19;
		public const int SUBFORM_DRAW03 = 20;
		public const int SUBFORM_DRAW04 = 21;
		public const int SUBFORM_DRAW05 = 22;
		public const int SUBFORM_DRAW06 = 23;
		public const int SUBFORM_DRAW07 = 24;
		public const int SUBFORM_DRAW08 = 25;
		public const int SUBFORM_DRAW09 = 26;
		public const int SUBFORM_DRAW10 = 27;
		public const int SUBFORM_DRAW11 = 28;
		public const int SUBFORM_DRAW12 = 29;
		public const int SUBFORM_DRAW13 = 30;
		public const int SUBFORM_DRAW14 = 31;
		public const int SUBFORM_DRAW15 = 32;
		public const int SUBFORM_DRAW16 = 33;
		public const int SUBFORM_DRAW17 = 34;
		public const int SUBFORM_DRAW18 = 35;
		public const int SUBFORM_DRAW19 = 36;
		public const int SUBFORM_DRAW20 = 37;
		/// <summary>
		/// SUBFORM_MENUn equals 37 + n, so MENU01 is 38 and MENU08 is 45.
		/// </summary>
		public const int SUBFORM_MENU01 = 38;
		public const int SUBFORM_MENU02 = 39;
		public const int SUBFORM_MENU03 = 40;
		public const int SUBFORM_MENU04 = 41;
		public const int SUBFORM_MENU05 = 42;
		public const int SUBFORM_MENU06 = 43;
		public const int SUBFORM_MENU07 = 44;
		public const int SUBFORM_MENU08 = 45;
		/// <summary>
		/// PLAYERDATA_MOVIE (46) and SUBFORM_GIVE (47) fill the two indices between the MENU block
		/// and GAMEFORM_MONTH (48).
		/// </summary>
		public const int PLAYERDATA_MOVIE = 46;
		public const int SUBFORM_GIVE = 47;

		public const int GAMEFORM_MONTH = 48;
		public const int MAP_INDEX = 49;
		/// <summary>
		/// CONDITIONn equals 49 + n, so CONDITION1 is 50 and CONDITION6 is 55, with CLASS1
		/// following at 56.
		/// </summary>
		public const int CONDITION1 = 50;
		public const int CONDITION2 = 51;
		public const int CONDITION3 = 52;
		public const int CONDITION4 = 53;
		public const int CONDITION5 = 54;
		public const int CONDITION6 = 55;
		public const int CLASS1 = 56;

		/// <summary>
		/// PTOTO_TITLEn equals 56 + n. The 60 entries span 57 to 116, for example TITLE01 = 57 and
		/// TITLE60 = 116.
		/// </summary>
		public const int PTOTO_TITLE01 = 57;
		public const int PTOTO_TITLE02 = 58;
		public const int PTOTO_TITLE03 = 59;
		public const int PTOTO_TITLE04 = 60;
		public const int PTOTO_TITLE05 = 61;
		public const int PTOTO_TITLE06 = 62;
		public const int PTOTO_TITLE07 = 63;
		public const int PTOTO_TITLE08 = 64;
		public const int PTOTO_TITLE09 = 65;
		public const int PTOTO_TITLE10 = 66;
		public const int PTOTO_TITLE11 = 67;
		public const int PTOTO_TITLE12 = 68;
		public const int PTOTO_TITLE13 = 69;
		public const int PTOTO_TITLE14 = 70;
		public const int PTOTO_TITLE15 = 71;
		public const int PTOTO_TITLE16 = 72;
		public const int PTOTO_TITLE17 = 73;
		public const int PTOTO_TITLE18 = 74;
		public const int PTOTO_TITLE19 = 75;
		public const int PTOTO_TITLE20 = 76;
		public const int PTOTO_TITLE21 = 77;
		public const int PTOTO_TITLE22 = 78;
		public const int PTOTO_TITLE23 = 79;
		public const int PTOTO_TITLE24 = 80;
		public const int PTOTO_TITLE25 = 81;
		public const int PTOTO_TITLE26 = 82;
		public const int PTOTO_TITLE27 = 83;
		public const int PTOTO_TITLE28 = 84;
		public const int PTOTO_TITLE29 = 85;
		public const int PTOTO_TITLE30 = 86;
		public const int PTOTO_TITLE31 = 87;
		public const int PTOTO_TITLE32 = 88;
		public const int PTOTO_TITLE33 = 89;
		public const int PTOTO_TITLE34 = 90;
		public const int PTOTO_TITLE35 = 91;
		public const int PTOTO_TITLE36 = 92;
		public const int PTOTO_TITLE37 = 93;
		public const int PTOTO_TITLE38 = 94;
		public const int PTOTO_TITLE39 = 95;
		public const int PTOTO_TITLE40 = 96;
		public const int PTOTO_TITLE41 = 97;
		public const int PTOTO_TITLE42 = 98;
		public const int PTOTO_TITLE43 = 99;
		public const int PTOTO_TITLE44 = 100;
		public const int PTOTO_TITLE45 = 101;
		public const int PTOTO_TITLE46 = 102;
		public const int PTOTO_TITLE47 = 103;
		public const int PTOTO_TITLE48 = 104;
		public const int PTOTO_TITLE49 = 105;
		public const int PTOTO_TITLE50 = 106;
		public const int PTOTO_TITLE51 = 107;
		public const int PTOTO_TITLE52 = 108;
		public const int PTOTO_TITLE53 = 109;
		public const int PTOTO_TITLE54 = 110;
		public const int PTOTO_TITLE55 = 111;
		public const int PTOTO_TITLE56 = 112;
		public const int PTOTO_TITLE57 = 113;
		public const int PTOTO_TITLE58 = 114;
		public const int PTOTO_TITLE59 = 115;
		public const int PTOTO_TITLE60 = 116;

		//月の最初で設定するFLAG
		public const int MONTHFIRST = 117;
		//MAP拡張セーブ
		public const int MAP_COLLECT2 = 118;
		/// <summary>
		/// MAP_COLLECTn equals 116 + n in this block, for example MAP_COLLECT2 = 118 and
		/// MAP_COLLECT6 = 122.
		/// </summary>
		public const int MAP_COLLECT3 = 119;
		public const int MAP_COLLECT4 = 120;
		public const int MAP_COLLECT5 = 121;
		public const int MAP_COLLECT6 = 122;

		/// <summary>
		/// The suffixes 10, 60 and 95 are part of the names, not their values. The values are the
		/// indices 123, 124 and 125.
		/// </summary>
		public const int MENU_COUNT10 = 123;
		public const int MENU_COUNT60 = 124;
		public const int MENU_COUNT95 = 125;

		//キッチン・ホール
		public const int COLLECT_ISNEW = 126;
		public const int COLLECT_OLD = 127;
		public const int COLLECT_NOW = 128;

		public const int SAVEI_END = 129;

		/// <summary>
		/// FLAG_REPORTER is a flag value, not an index. Its 1 equals SAVEI_YEAR only numerically.
		/// </summary>
		public const int FLAG_REPORTER = 1;

		/// <summary>
		/// The L set has three entries (0 to 2) and the S set has one, and each _END equals the
		/// count of its set.
		/// </summary>
		public const int SAVEL_MONEY = 0;
		public const int SAVEL_PR = 1;
		public const int SAVEL_VTR = 2;
		public const int SAVEL_END = 3;

		public const int SAVES_NAME = 0;
		public const int SAVES_END = 1;

		/// <summary>
		/// The B block ids run from 0 to 18 without gaps, and SAVEB_END (19) is their count.
		/// </summary>
		public const int SAVEB_PLAYERDATA = 0;
		public const int SAVEB_CLERKDATA = 1;
		public const int SAVEB_STORE = 2;
		public const int SAVEB_FSET = 3;
		public const int SAVEB_LAYOUT = 4;
		public const int SAVEB_MENU = 5;
		public const int SAVEB_RECIPE = 6;
		public const int SAVEB_FOOD = 7;
		public const int SAVEB_JOB = 8;
		public const int SAVEB_LEADERINSTRUCT = 9;
		public const int SAVEB_GUEST = 10;
		public const int SAVEB_GENERATION = 11;
		public const int SAVEB_FS = 12;
		public const int SAVEB_CAMERA = 13;
		public const int SAVEB_HMANAGER = 14;
		public const int SAVEB_MAP = 15;
		public const int SAVEB_USERDATA = 16;
		public const int SAVEB_TENANT = 17;
		public const int SAVEB_DELAY_EVENTS = 18;

		public const int SAVEB_END = 19;
		public const int WEEK_SECOND = 10800;//1hour=1day=3600ms　か3h=3600ms
		/// <summary>
		/// WEEK_SECOND is 3 × 3600. With ONE_DAY_WEEK at 4, four weeks take 4 × 10800 = 43200 in
		/// the same units as WEEK_SECOND.
		/// </summary>
		public const int ONE_DAY_WEEK = 4;//1day=4weeks

		/// <summary>
		/// POPUP_ASSIST and the SYSMSG_ ids (0 to 3) each form their own set starting at 0.
		/// </summary>
		public const int POPUP_ASSIST = 0;

		public const int SYSMSG_TABLESET = 0;
		public const int SYSMSG_TABLESET_SAME = 1;
		public const int SYSMSG_CLERK_TORESTROOM = 2;
		public const int SYSMSG_SET_GOING = 3;

		//MAPチップ
		public const int MAP_MAX = 3;
		/// <summary>
		/// The chip ids are sparse: 0, 4, then the four LOBBY chips on consecutive values 38 to 41.
		/// </summary>
		public const int CHIP_KOUZI = 0;
		public const int CHIP_GROUND = 4;//GROUND側に道、じょうご、地面設置
		public const int CHIP_LOBBY_OUTCOUNTER = 38;
		public const int CHIP_LOBBY_CORRIDOR = 39;
		public const int CHIP_LOBBY_INCOUNTER = 40;
		public const int CHIP_LOBBY_ENTRANCE = 41;

		/// <summary>
		/// EFF_MAX (20) is one past the highest effect id (019), so it works as a count for effect
		/// ids below it.
		/// </summary>
		public const int EFF_INCOME = 000;
		public const int EFF_OLDER = 001;
		public const int EFF_FUKI_CUSTOMER = 002;
		public const int EFF_FUKI_STOREEVA = 003;
		public const int EFF_EXP = 004;
		public const int EFF_LVUP = 005;
		public const int EFF_GETENERGY = 006;
		public const int EFF_STUDY_EF = 007;
		public const int EFF_STUDY_EF2 = 008;
		public const int EFF_STUDY_EF3 = 009;
		public const int EFF_STUDY_EF4 = 010;
		public const int EFF_STUDY_FUKIDASHI = 011;
		public const int EFF_FUKI_MINIGAME = 012;
		public const int EFF_BONUSICON = 013;
		public const int EFF_KIRAKIRA = 014;
		public const int EFF_MONEY = 015;
		public const int EFF_DORON1 = 016;
		public const int EFF_DORON2 = 017;
		public const int EFF_FS = 016;
		public const int EFF_FS_TRESURE = 017;
		public const int EFF_MDEVFINISH = 018;
		public const int EFF_MDEVFINISH_ENMONEY = 019;
		public const int EFF_MAX = 020;

		public const int EFF_FLG_GAME = 245887;
		/// <summary>
		/// This mask is 1024 + 2048 + 512 + 384 = 3968. Because 384 is 128 + 256, the mask sets
		/// bits 7 through 11.
		/// </summary>
		public const int EFF_FLG_GAME_MAPALL = 1024 + 2048 + 512 + 384;
		/// <summary>
		/// This mask is 4096 + 8192 = 12288, bits 12 and 13. It shares no bits with
		/// EFF_FLG_GAME_MAPALL, so OR-ing the two gives 3968 + 12288 = 16256.
		/// </summary>
		public const int EFF_FLG_MINIGAME = 4096 + 8192;


		/// <summary>
		/// The event ids are sparse: 0 to 74, 77, 78, 80 to 85, 125, 129 to 141, 170 to 212 and 220
		/// to 240. A loop over every event cannot assume consecutive numbers.
		/// </summary>
		public const int EVENT_NEWGAME = 000;
		public const int EVENT_MINIGAME_WIN = 001;
		public const int EVENT_MINIGAME_LOSE = 002;
		public const int EVENT_MINIGAME_GIVEUP = 003;
		public const int EVENT_TABLE_BUY = 004;
		public const int EVENT_MDEV_START = 005;
		public const int EVENT_MDEV_FINISH = 006;
		public const int EVENT_MDEV_ING = 007;
		public const int EVENT_JOBCHANGE = 008;
		public const int EVENT_FS_START = 009;
		public const int EVENT_FS_GO = 010;
		public const int EVENT_FS_RETURN = 011;
		public const int EVENT_FS_CANCELYES = 012;
		public const int EVENT_SALARY_PAY = 013;
		public const int EVENT_SALARY_PAY2 = 014;
		public const int EVENT_LEADERINSTRUCT_START = 015;
		public const int EVENT_LEADERINSTRUCT_END = 016;
		public const int EVENT_TEST_EVENTMSG1 = 017;
		public const int EVENT_TEST_EVENTMSG2 = 018;
		public const int EVENT_ED_1 = 019;
		public const int EVENT_ED_HIGHSCORE_1 = 020;
		public const int EVENT_ED_HIGHSCORE_2 = 021;
		public const int EVENT_ED_2 = 022;
		public const int EVENT_LEADER_APPLY = 023;
		public const int EVENT_LEADER_ADVERTISE = 024;
		public const int EVENT_LEADER_REFORM_BEFOR = 025;
		public const int EVENT_LEADER_REFORM_AFTER = 026;
		public const int EVENT_LEADER_NEWOPEN = 027;
		public const int EVENT_TERMJOBCHANGE = 028;
		public const int EVENT_TERMJOBCHANGE2 = 029;
		public const int EVENT_JOBOFFER_NONE = 030;
		public const int EVENT_JOBOFFER = 031;
		public const int EVENT_JOBOFFER_START = 032;
		public const int EVENT_MINIGAME_GET = 033;
		public const int EVENT_ADVERTISE = 034;
		public const int EVENT_NEWOPEN_CLERK = 035;
		public const int EVENT_NEWOPEN_MENU = 036;
		public const int EVENT_NEWOPEN_END = 037;
		public const int EVENT_CLERKGET = 038;
		public const int EVENT_NEWRECIPE = 039;
		public const int EVENT_SET_LAYOUT = 040;
		public const int EVENT_JOBCHANGE_SETSKILL = 041;
		public const int EVENT_LEADER_MOVE = 042;
		public const int EVENT_MOVE_CLERK = 043;
		public const int EVENT_MOVE_END = 044;
		public const int EVENT_NONE_CLERKSTOCK = 045;
		public const int EVENT_NONE_EQUIPSKILL = 046;
		public const int EVENT_NONE_ADDMENU = 047;
		public const int EVENT_PRIPARE_LINSTRUCT = 048;
		public const int EVENT_NONE_TABLE = 049;
		public const int EVENT_NONE_CLERKFS = 050;
		public const int EVENT_NOTCHANGE_FIXSKILL = 051;
		public const int EVENT_BUSINESS_STORE = 052;
		public const int EVENT_JOBCHANGE_NOTFIT = 053;
		public const int EVENT_JOBCHANGE_NOT = 054;
		public const int EVENT_LACK_STUDY = 055;
		public const int EVENT_LEADER_GUEST = 056;
		public const int EVENT_GUEST_ACTING = 057;
		public const int EVENT_GUEST_APPEAR = 058;
		public const int EVENT_GUEST_OLDER1 = 059;
		public const int EVENT_GUEST_OLDER2 = 060;
		public const int EVENT_GUEST_MENUSTOCK0 = 061;
		public const int EVENT_SAME_REFORM = 062;
		public const int EVENT_LETSGO_NEWSTORE = 063;
		public const int EVENT_PLAN0 = 064;
		public const int EVENT_SELECT_STREN = 065;
		public const int EVENT_GUEST_SATISFY = 066;
		public const int EVENT_GUEST_SATISFY_NOT = 067;
		public const int EVENT_ALLSTORE_ACTMPLAN = 068;
		public const int EVENT_GUESTINFO_NONE = 069;
		//pumpkin store
		public const int EVENT_PUMPKIN_WELCOME = 070;
		public const int EVENT_PUMPKIN_BUY = 071;
		public const int EVENT_PUMPKIN_ITEM0 = 072;
		public const int EVENT_PUMPKIN_ITEM0_2 = 073;
		public const int EVENT_RECIPEDICTIONARY0 = 074;
		//pumpkin store
		public const int EVENT_GET_TRESURE = 077;
		public const int EVENT_SALARY_PAY_REST = 078;
		public const int EVENT_TESTEVENT = 080;
		public const int EVENT_EXTEND_STORENONE = 081;
		public const int EVENT_LEADER_EXTEND = 082;
		public const int EVENT_EXTEND_END = 083;
		public const int EVENT_EXTEND_MAX = 084;
		public const int EVENT_MOVE_PROHIBITION = 085;

		/// <summary>
		/// EVENT_INIT_PUMPKIN stands alone at 125, between the block ending at 85 and the one
		/// starting at 129.
		/// </summary>
		public const int EVENT_INIT_PUMPKIN = 125;

		//最初に入る時
		public const int EVENT_KITNONE_NOMDEV = 129;
		public const int EVENT_FIRST_MDEV = 130;
		public const int EVENT_FIRST_MSET = 131;
		public const int EVENT_FIRST_MPLAN = 132;
		public const int EVENT_FIRST_CM = 133;
		public const int EVENT_FIRST_STOREINFO = 134;
		public const int EVENT_FIRST_AREA = 135;
		public const int EVENT_FIRST_RECIPE = 136;
		public const int EVENT_FIRST_GUESTINFO = 137;
		public const int EVENT_FIRST_CLERKALL = 138;
		public const int EVENT_FIRST_SELECTMATH = 139;
		public const int EVENT_FIRST_FRETURN_12 = 140;
		//公認1勝利
		public const int EVENT_FIRST_MINIGAME = 141;

		/// <summary>
		/// A new block starts here at 170 and runs without gaps up to EVENT_TABLESITNUM_OVER (212).
		/// </summary>
		public const int EVENT_MISMATCH_JINFO = 170;
		public const int EVENT_NOT_COOK = 171;
		//FIRST_CLERKのFOOD版
		public const int EVENT_FOOD_NONE = 172;
		public const int EVENT_RETURN_PUMPKI = 173;
		public const int EVENT_INIT_RESTROOM = 174;
		public const int EVENT_2STORES_MPLAN = 175;
		public const int EVENT_CHANGE_JOB = 176;
		public const int EVENT_SELECT_EXTEND = 177;
		//FIRST_GUESTINFO
		public const int EVENT_NEW_FS = 178;
		//FIRST_MPLANと同じ
		public const int EVENT_MPLANFINISH_DAY = 179;

		//pumpkin付き
		public const int EVENT_MENUDEV_COMBI_NO1 = 180;
		//pumpical付き
		public const int EVENT_MENUDEV_COMBI_NO2 = 181;
		//pumpical付き_豚汁
		public const int EVENT_MENUDEV_COMBI_YES1 = 182;
		//pumpkin付き_ガチャ
		public const int EVENT_MENUDEV_COMBI_YES2 = 183;

		//変なクレーム投資失敗イベント
		public const int EVENT_INIT_INVESTFAIL = 184;
		//市場しようを設定した時
		public const int EVENT_INIT_FINISH_JOBOFFER = 185;
		//MPと必須能力の合計が5に達した時
		public const int EVENT_INIT_MSTREN = 186;
		//お客様からicなし
		public const int EVENT_INIT_END_FS = 187;
		//投資成功　50さ様　１回目
		public const int EVENT_GENE_POPULAR_OVER50_1 = 188;
		//50さまwait 2以降
		public const int EVENT_GENE_POPULAR_OVER50_2 = 189;
		//クラーク移動出来る状態
		public const int EVENT_CLERK_GO = 190;
		//提供文化（お届け用プレートを選択できる）
		public const int EVENT_INIT_MENUPROVIDE = 191;
		//提供文化プレート選択した後
		public const int EVENT_MENUPROVIDE_MENU0 = 192;
		public const int EVENT_INIT_MENUPRICE_MAX = 193;
		public const int EVENT_INIT_STOCK0 = 194;
		//料理評価が100に達したときイベント
		public const int EVENT_INIT_GUESTEVA100 = 195;
		//新しく開発可能にさディプロマが入手された時
		public const int EVENT_NEXT_MDEV = 196;
		public const int EVENT_5SHEF_MASTER = 197;
		//新規開発可能
		public const int EVENT_DEVELOP_ABLE = 198;
		public const int EVENT_INIT_NONE_HALL = 199;
		public const int EVENT_INIT_NONE_KITCHEN = 200;
		public const int EVENT_INIT_NONE_MENU = 201;
		public const int EVENT_INIT_JOBAUTO_MISS = 202;
		public const int EVENT_INIT_PROCESSION = 203;
		public const int EVENT_INIT_REOLDER = 204;
		public const int EVENT_INIT_LVUP = 205;
		public const int EVENT_INIT_LOSS = 206;
		public const int EVENT_ONESEAT_NONE = 207;
		public const int EVENT_INIT_MENUCOST_HIGH = 208;
		public const int EVENT_INIT_MOVESTORE_REDUCE = 209;
		public const int EVENT_INIT_HOUSE_PLAN = 210;
		public const int EVENT_MENUDEV_EFNONE = 211;
		public const int EVENT_TABLESITNUM_OVER = 212;



		//カードボード5枚達成イベント
		public const int EVENT_PROPERTY01 = 220;

		/// <summary>
		/// EVENT_COLLECTn equals 220 + n, so COLLECT01 is 221 and COLLECT20 is 240, directly after
		/// EVENT_PROPERTY01 (220).
		/// </summary>
		public const int EVENT_COLLECT01 = 221;
		public const int EVENT_COLLECT02 = 222;
		public const int EVENT_COLLECT03 = 223;
		public const int EVENT_COLLECT04 = 224;
		public const int EVENT_COLLECT05 = 225;
		public const int EVENT_COLLECT06 = 226;
		public const int EVENT_COLLECT07 = 227;
		public const int EVENT_COLLECT08 = 228;
		public const int EVENT_COLLECT09 = 229;
		public const int EVENT_COLLECT10 = 230;
		public const int EVENT_COLLECT11 = 231;
		public const int EVENT_COLLECT12 = 232;
		public const int EVENT_COLLECT13 = 233;
		public const int EVENT_COLLECT14 = 234;
		public const int EVENT_COLLECT15 = 235;
		public const int EVENT_COLLECT16 = 236;
		public const int EVENT_COLLECT17 = 237;
		public const int EVENT_COLLECT18 = 238;
		public const int EVENT_COLLECT19 = 239;
		public const int EVENT_COLLECT20 = 240;
		//「登録者」追加する時はここと、kitchen,hallにセット&テーブルに追加&ClearPointMessage.cs点数表追加

		//CTASK_EVENT
		public const int CTASK_CHARA = 000;
		/// <summary>
		/// The CTASK_ values run from 0 to 2, and CTASK_END (3) counts them.
		/// </summary>
		public const int CTASK_REPEATER = 001;
		public const int CTASK_WAIT = 002;
		public const int CTASK_END = 003;

		//CTASK_CHARA
		public const int CHARA_MINAKO = 000;
		/// <summary>
		/// The four named CHARA_ values take 0 to 3. CHARA_CUSTOMER_START (4) is the first value
		/// after them.
		/// </summary>
		public const int CHARA_REPORTER = 001;
		public const int CHARA_WAITRESS = 002;
		public const int CHARA_ARCHITECT = 003;
		public const int CHARA_CUSTOMER_START = 004;

		//pathfindingの#define
		public const int NODE_COST = 000;
		/// <summary>
		/// The NODE_ indices 0 to 7 cover eight fields, and NODE_END (8) equals that count.
		/// </summary>
		public const int NODE_HCOST = 001;
		public const int NODE_X = 002;
		public const int NODE_Y = 003;
		public const int NODE_FROM_X = 004;
		public const int NODE_FROM_Y = 005;
		public const int NODE_FIX = 006;
		public const int NODE_QUEUE = 007;
		public const int NODE_END = 008;

		/// <summary>
		/// ENDING_YEAR (15) and STAY_WEEK (2) are plain counts without a prefix family.
		/// </summary>
		public const int ENDING_YEAR = 15;
		public const int STAY_WEEK = 2;
		/// <summary>
		/// EVA_MAX (1000) is ten times GAMEEVA_MAX (100).
		/// </summary>
		public const int EVA_MAX = 1000;
		public const int GAMEEVA_MAX = 100;

		//GameObjectのID
		public const int GOBJTYPE_FUKIDASHI = 000;
		/// <summary>
		/// The game object types run from 0 to 12 without gaps.
		/// </summary>
		public const int GOBJTYPE_HUMAN = 001;
		public const int GOBJTYPE_CLERK = 002;
		public const int GOBJTYPE_MAPCHIP = 003;
		public const int GOBJTYPE_GAME = 004;
		public const int GOBJTYPE_COM = 005;
		public const int GOBJTYPE_COM_IMG = 006;
		public const int GOBJTYPE_FURNITURE = 007;
		public const int GOBJTYPE_FURNITURE_IMG = 008;
		public const int GOBJTYPE_ARTICLE_IMG = 009;
		public const int GOBJTYPE_DISHICON = 010;
		public const int GOBJTYPE_COOKTOOL = 011;
		public const int GOBJTYPE_RUMP = 012;
		/// <summary>
		/// GOBJTYPEBITS_ALL is 0xffff = 65535, all 16 low bits set.
		/// </summary>
		public const int GOBJTYPEBITS_ALL = 0xffff;


		//Graphics描画用のパラメータ
		public const int GOBJP_TYPE = 000;
		/// <summary>
		/// The drawing parameter indices run from 0 to 9, and GOBJP_END (10) equals their count.
		/// </summary>
		public const int GOBJP_ID = 001;
		public const int GOBJP_DEPTH = 002;
		public const int GOBJP_IMG = 003;
		public const int GOBJP_SEB = 004;
		public const int GOBJP_FRAME = 005;
		public const int GOBJP_X = 006;
		public const int GOBJP_Y = 007;
		public const int GOBJP_DARK = 008;
		public const int GOBJP_LAYER = 009;
		public const int GOBJP_END = 010;

		//ソート用リストID
		public const int ZLIST_TMP = 0;
		/// <summary>
		/// ZLIST_END (1) counts the single list id ZLIST_TMP (0).
		/// </summary>
		public const int ZLIST_END = 1;



		//Graphicsの描画倍率
		public const int ZSCALE = 200;//100単位が割合掛け算0-100：一緒

		//ERROR MSG

		public const int ERRMSG_LICENSE_00 = 000;
		/// <summary>
		/// The ERRMSG_ ids run from 0 to 7: six numbered LICENSE entries, then CH and ERROR.
		/// </summary>
		public const int ERRMSG_LICENSE_01 = 001;
		public const int ERRMSG_LICENSE_02 = 002;
		public const int ERRMSG_LICENSE_03 = 003;
		public const int ERRMSG_LICENSE_04 = 004;
		public const int ERRMSG_LICENSE_05 = 005;
		public const int ERRMSG_LICENSE_CH = 006;
		public const int ERRMSG_LICENSE_ERROR = 007;



		/// <summary>
		/// These two states are private, so only code inside AppData, including its other partial
		/// declarations, can name them. The same holds for the sendState_ field.
		/// </summary>
		private const int SENDSTATE_WAIT = 0;//乱数でwait send
		private const int SENDSTATE_CONNECTING = 1;//connect 通信中


		//CLERK.CS で使う
		public const int STEP_X = 30;
		/// <summary>
		/// STEP_X (30) is exactly half of SIZE_W (60). STEP_Y (15) is SIZE_H (29) halved and
		/// rounded up, since 29 / 2 = 14.5.
		/// </summary>
		public const int STEP_Y = 15;
		public const int SIZE_W = 60;
		public const int SIZE_H = 29;


		//ポップアップ管理データ
		//1バイトしかないので255以下にしてください。
		public const int PUPID_GETSKILL = 000;
		/// <summary>
		/// The popup ids run from 0 to 19, well within the 255 limit in the comment above.
		/// </summary>
		public const int PUPID_LVUP = 001;
		public const int PUPID_GO_KITCHEN = 002;
		public const int PUPID_GO_HALL = 003;
		public const int PUPID_GO_RESTROOM = 004;
		public const int PUPID_ADD_MPLAN = 005;
		public const int PUPID_KEEPCOST = 006;
		public const int PUPID_ABLE_BUYFOOD = 007;
		public const int PUPID_NONE_KITCHEN = 008;
		public const int PUPID_NONE_HALL = 009;
		public const int PUPID_NONE_MENU = 010;
		public const int PUPID_ADD_FOOD = 011;
		public const int PUPID_ABLE_MENUDEV = 012;
		public const int PUPID_ADD_MONEY = 013;
		public const int PUPID_ADD_LAYOUT = 014;
		public const int PUPID_ADD_FOOD_MUL = 015;
		public const int PUPID_ADD_FOOD_1 = 016;
		public const int PUPID_ADD_FOOD_BUYROOTE = 017;
		public const int PUPID_ADD_BUILDPLUS = 018;
		public const int PUPID_ADD_MENUDEVEXP = 019;
		/// <summary>
		/// By the note on this line, n seconds come to 60 × n. For example, 3 seconds is 180.
		/// </summary>
		public const int POPUP_BASETIME = 60;//1秒

		/// <summary>
		/// Being static, apdat_ is one reference shared by all code rather than one per AppData
		/// object. It is null until something assigns it.
		/// </summary>
		public static AppData apdat_;

		/// <summary>
		/// The form references, like every reference field in this class, hold null until assigned.
		/// Numeric fields start at 0 and bool fields at false.
		/// </summary>
		public BootForm frmBoot_;
		public TitleForm frmTitle_;
		public GameForm frmGame_;
		public MiniGameForm frmMiniGame_;

		//リソース
		public ResourceManager resCom_;
		/// <summary>
		/// Each ResourceManager field is a separate reference, and nothing in this class ties them
		/// together or creates them.
		/// </summary>
		public ResourceManager resHuman_;
		public ResourceManager resGuestBody_;
		public ResourceManager resFurniture_;
		public ResourceManager resCommanMapChip_;
		public ResourceManager resChangeMapChip_;
		public ResourceManager resArticle_;
		public ResourceManager resMinigame_;
		public ResourceManager resArea_;
		public ResourceManager resSound_;

		/// <summary>
		/// sysSave_ and save_ are two separate Property objects. The SYSSAVE and SAVE constant
		/// families above are split the same way.
		/// </summary>
		public Property sysSave_;
		public Property save_;
		/// <summary>
		/// popupScriptBuffer_ is declared as a Vector and is null until assigned.
		/// </summary>
		public Vector popupScriptBuffer_;

		//EVT
		public static string[] talks_;//EVevent.csから発生したmsgを持っておいてEVworkに配るようにする
		/// <summary>
		/// NOWSTORE_INDEX is an instance field despite its constant-style name. It is private and
		/// starts at 0.
		/// </summary>
		private int NOWSTORE_INDEX;

		public Test test_;

		//ニュース関連
		public int[] newsTypes_;
		/// <summary>
		/// The three news arrays are declared side by side, but nothing here sizes them or keeps
		/// their lengths equal.
		/// </summary>
		public string[] newsTitles_;
		public string[] newsTexts_;

		//チップリソース
		public ResourceManager resChip_;
		//季節ゲーム開始26周
		public ResourceManager resChipSeason_;
		//読み込み済みチップリソースの季節
		public int loadedChipResourceSeason_;


		/// <summary>
		/// manualTexts_ is a string array that is null until assigned.
		/// </summary>
		public string[] manualTexts_;

		//オフスクリーン
		public Image imgOffScreen_;
		/// <summary>
		/// graOffScreen_ is declared next to imgOffScreen_. Both are null until set, and this class
		/// does not link them.
		/// </summary>
		public Graphics graOffScreen_;
		/// <summary>
		/// The off* fields are independent ints, each 0 until written.
		/// </summary>
		public int offSeason_;
		public int offYear_;
		public int offMonth_;
		public int offWeek_;
		public int offHour_;
		public int offSec_;
		public long offMoney_;//増減も＋数値で指定。
		/// <summary>
		/// offWeatherAlpha_ is an int with no range enforced here.
		/// </summary>
		public int offWeatherAlpha_;
		public int[] eventNum_;//エフェクトを発生させた時の累積対策
		public Vector delayEvents_;//焦げた物と失礼なイベントを繰り上げる
		public string[] eventMsgs_;//イベントで使う名前とか表示するテキスト

		public string[] systemMsgs_;//システム系で使う名前とか表示するテキスト
		/// <summary>
		/// hm holds a HumanManager reference and is null until assigned.
		/// </summary>
		public HumanManager hm;
		/// <summary>
		/// currentSaveSlot_ is static, so one value is shared by all code. It starts at 0.
		/// </summary>
		public static int currentSaveSlot_;
		/// <summary>
		/// characterSource_ is a string array that is null until assigned.
		/// </summary>
		public string[] characterSource_;

		/// <summary>
		/// platform_ is a string that is null until assigned.
		/// </summary>
		public string platform_;

		/// <summary>
		/// alphaRectPossible_ starts false until assigned.
		/// </summary>
		public bool alphaRectPossible_;
		/// <summary>
		/// camera is a Camera reference that is null until assigned.
		/// </summary>
		public Camera camera;

		/// <summary>
		/// resourceString is static, so one array is shared by all code.
		/// </summary>
		public static string[] resourceString;

		/// <summary>
		/// saveLine_ is an int that starts at 0.
		/// </summary>
		public int saveLine_;

		private int sendState_;

		//カーソル
		private Image imgOutline1_;
		/// <summary>
		/// The two outline image/graphics pairs sit under the cursor comment above. Each field is
		/// null until assigned.
		/// </summary>
		private Graphics graOutline1_;
		private Image imgOutline2_;
		private Graphics graOutline2_;

		/// <summary>
		/// settleX_ and settleY_ are public ints that start at 0 until written.
		/// </summary>
		public int settleX_;
		public int settleY_;
	}
}
