/*
 * Parses one event row of tab-separated columns: ID, name, type, start-condition script and
 * execution script. Each script is made of '&'-separated commands of comma-separated integers.
 * CheckScript treats a command's first integer as its kind, to compare against the TERM_ or SCR_
 * codes. stringTable_ is a static, newline-split table shared by every event and loaded through
 * LoadStringTable.
 */
using java.io;
using java.lang;
using java.util;
using kairo.unity.util;

using main;

namespace data
{
	//
	//   イベントマスタデータ
	//
	public class EventData : BaseData {
		/// 開始条件用
		
		/** イベントタイプ - 強制 */
		public const int TYPE_SYSTEM = 0;
		
		
		/** 開始条件 - 指定なし */
		public const int TERM_NG = 0;
		/** 開始条件 - 貯めている所持金 */
		public const int TERM_MONEY = 1;
		/** 開始条件 - 発生したイベント */
		public const int TERM_EVENT = 2;
		public const int TERM_YEAR = 3;
		public const int TERM_MONTH = 4;
		public const int TERM_WEEK = 5;
		public const int TERM_HOUR = 6;
		public const int TERM_STORESCORE = 7;
        /** イベント条件 出会いイベント 出た番号が入る　１～**/
        public const int TERM_MEET = 8;
		/** 雇っている従業員数 */
		public const int TERM_CLERK_NUM = 9;
		/** 店で置いている料理の数 */
		public const int TERM_MENU_NUM = 10;
		/** イベント条件 店舗 保有店舗数 */
		public const int TERM_STORE_NUM = 11;
		/** イベント条件 街の老朽化 */
		public const int TERM_TOWN_OLDER = 12;
		
		/** シナリオ命令種別 */
		public const int SCR_MONEY = 0;
		public const int SCR_EVENT = 1;
		public const int SCR_TALK = 2;
		public const int SCR_NEWS = 3;
		public const int SCR_EVTMSG = 4;
		public const int SCR_DELAY = 5;
		public const int SCR_WAIT = 6;
		public const int SCR_FLAG_ON = 7;
		public const int SCR_FLAG_OFF = 8;
		public const int SCR_TABLE = 9;
		public const int SCR_LAYOUT = 10;
		public const int SCR_JOBOFFER = 11;
		public const int SCR_JOBOFFER2 = 12;
		public const int SCR_ADVERTISE = 13;
		public const int SCR_REFORM = 14;
		public const int SCR_NEWOPEN = 15;
		public const int SCR_MOVE = 16;
		public const int SCR_GUEST = 17;
		public const int SCR_MPLAN_NEWGUEST = 18;
		public const int SCR_STORE_POPULAR = 19;
		public const int SCR_RECIPE = 20;
		public const int SCR_FOOD = 21;
        public const int SCR_PUMPKIN = 22;        // ハロウィンイベント新聞記事
        public const int SCR_FSTRESURE_KEY = 23;  // クリスマスイベント新聞記事

        public const int SCR_STORE_EXTEND = 24;
        public const int SCR_STORE_MOVE = 25;
        public const int SCR_MENU = 26;
        public const int SCR_STOREATTRACT = 27;
        public const int SCR_STOREATTRACT_ALL = 28;
        public const int SCR_SYSMSG = 29;
        public const int SCR_MAP = 30;

        public string	name_;
		public int	type_;
		public int	[][]	termsScript_;
		public int	[][]	execsScript_;

		/// <summary>
		/// Static, so LoadStringTable replaces the table for all EventData at once.
		/// </summary>
		public static string[]  stringTable_;

		public EventData()
		{
		}

		public EventData(string src)
		{
			Load(src);
		}
		
		public void Load(string src)
		{
			int	a = 0;
			string[] analyzeArg = StringUtil.Split(src, "\t");
			
			id_ = JInteger.ParseInt(analyzeArg[a++]);
			name_ = analyzeArg[a++];
			type_ = JInteger.ParseInt(analyzeArg[a++]);
			termsScript_ = ReadScript(analyzeArg[a++]);
			execsScript_ = ReadScript(analyzeArg[a++]);
		}
		
		public static int[][]	ReadScript(string source)
		{
			// Null or empty input gives zero commands, such as for an event with no start
			// conditions.
			if (source == null || StringEx.Length(source) == 0)
				return new int[0][];

			// '1,500&7,2' becomes {{1,500},{7,2}}. Commands may differ in length, so each row is
			// allocated separately.
			string[]	ary = StringUtil.Split(source, "&");
			int[][]	retAry = new int[ary.Length][];

			for(int i = 0; i < ary.Length; i++) {
				string[]	contents = StringUtil.Split(ary[i], ",");
				retAry[i] = new int[contents.Length];
				
				for(int j = 0; j < contents.Length; j++)
					retAry[i][j] = JInteger.ParseInt(contents[j]);
			}
			return retAry;
		}

		public static bool CheckScript(int[][] script, int scrId)
		{
			for (int i = 0; i < script.Length; ++i) {
				// Reads index 0 of each command, so every command needs at least one integer. An
				// empty script returns false.
				if (script[i][0] == scrId) {
					return true;
				}
			}
			return false;
		}

		public static int Search(EventData[] events, int id)
		{
			// Linear search that returns the array position of the first event with that ID, or
			// -1.
			for (int i = 0; i < events.Length; ++i) {
				if (events[i].id_ == id) {
					return i;
				}
			}
			return -1;
		}

		public static void	 LoadStringTable(string src)
		{
			// Line i of src becomes entry i.
			stringTable_= StringUtil.Split(src, "\n");
		}
	}
}
