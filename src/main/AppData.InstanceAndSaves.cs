using System;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.util;
using java.io;
using java.util;
using game;
using data;
using form;

namespace main
{
	/// <summary>
	/// The singleton's creation, the master tables, the static tables, the system and game saves
	/// and the registration/download requests.
	/// </summary>
	public partial class AppData
	{
		public const int APPLI_VERSION = 100;
		/// <summary>Start money of a new game.</summary>
		public const long INIT_MONEY = 3000000L;
		/// <summary>Base URL of the CGIs (regist.php, dl.php, save.php), from the settings.</summary>
		public static string URL { get { return kairo.common.cfg.Config.URL_CGI; } }
		public static string CGI_COMMON_QUERY = "os=unity";
		/// <summary>CGI file per CGI_* kind.</summary>
		public static readonly string[] CGI_FILENAME = { "regist.php", "ranking.php", "regist_score.php", "get_score.php" };
		/// <summary>Resource files fetched into store 1, and the record count before each.</summary>
		public static string[] strDatFileName_ = { "resource.dat" };
		public static int[] dateFileHead_ = { 0, RSRES_END };
		/// <summary>[0] resource set names, [1] their file names, per RSRES_* index.</summary>
		public static readonly string[][] RSFILENAMESS = {
			new string[] { "test", "human", "xls", "com", "map", "guestbody", "title", "furniture", "commapchip", "article", "minigame", "area", "changemapchip", "sound" },
			new string[] { "test.dat", "human.dat", "xls.dat", "com.dat", "map.dat", "guestbody.dat", "title.dat", "furniture.dat", "commapchip.dat", "article.dat", "minigame.dat", "area.dat", "changemapchip.dat", "sound.dat" } };
		public static readonly int[] BGM = { 0, 1, 2, 3, 4 };
		public static readonly int[] SE = { 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16 };
		/// <summary>[0] BGM names, [1] SE names, in RESSOUND_* order.</summary>
		public static readonly string[][] SOUND_FILENAME = {
			new string[] { "bgm_title", "bgm_main1", "bgm_main2", "bgm_kakutoku", "bgm_ukiuki" },
			new string[] { "se_open", "se_kanashimi", "se_lvup", "se_money1", "se_money2", "se_yorokobi", "se_close", "se_fanfale", "00kiran1", "03miss", "06decide", "09bu" } };
		/// <summary>Soft-key label per SOFT_* id. Labels must differ: IsPushSoftLabel matches by text.</summary>
		public static string[] softLabels_ = { "", "終了", "戻る", "ｾｰﾌﾞ", "ﾒﾆｭｰ", "ｻｲﾄ", "ﾋﾝﾄ", "変更", "外す", "説明", "切替", "削除", "ｷﾞﾌﾞｱｯﾌﾟ", "ｷｬﾝｾﾙ", "能力", "予想", "購入", "転職", "評価", "ﾚｼﾋﾟ", "在庫" };
		/// <summary>Popup text per PUPID_*; &lt;n&gt; takes the n-th tab-separated argument.</summary>
		public static readonly string[] PUP_STR = {
			"<0>が<1>を覚えた", "<0>号店 <1>がLv<2>になった", "<0>が<1>号店のｷｯﾁﾝへ", "<0>が<1>号店のﾎｰﾙへ", "<0>が休憩室へ",
			"指示「<0>」が増えた", "維持費を支払った", "食材が買えるようになった", "ｷｯﾁﾝに人がいない", "ﾎｰﾙに人がいない",
			"ﾒﾆｭｰがない", "食材を手に入れた", "ﾒﾆｭｰ開発ができるようになった", "<0>を手に入れた", "「<0>」を手に入れた",
			"<0>を<1>個手に入れた", "<0>を手に入れた", "<0>が仕入れられるようになった", "増築できるようになった", "<0>の開発経験が<1>上がった" };
		public static readonly int[] PUP_WAIT = new int[20];
		public const int EFF_INCOME_TIME = 20;
		public const int EFF_BONUSICON_TIME2 = 20;
		public const int EFF_HUMANFUKIDASHI_INIY = -40;
		public const int EFF_INCOME_DIS_INIY = -30;
		/// <summary>Per effect kind, the offset {x, y} of each frame: a rise of one unit a frame.</summary>
		public static readonly int[][][] EFPOS_DATA = MakeEffectPositions();
		/// <summary>The four neighbour steps of a map node.</summary>
		public static readonly int[][] DIRECT1 = { new int[] { 0, -1 }, new int[] { 1, 0 }, new int[] { 0, 1 }, new int[] { -1, 0 } };
		/// <summary>Real seconds per part of the day, and the game time (of 10800) each 20 fps frame adds.</summary>
		public static int DAY_SECOND1 = 200, DAY_SECOND2 = 20, DAY_SECOND3 = 20, DAY_SECOND4 = 20;
		public static int FRAME_TIME1 = 10800 / (DAY_SECOND1 * 20), FRAME_TIME2 = 10800 / (DAY_SECOND2 * 20), FRAME_TIME3 = 10800 / (DAY_SECOND3 * 20), FRAME_TIME4 = 10800 / (DAY_SECOND4 * 20);
		/// <summary>Bubble texts per category are the humans' own table.</summary>
		public static string[][] fukiMessage { get { return Human.ef_fukiMessage; } }
		private static string[] fukiMessageDebug_;
		public static string[] fukiMessageDebug
		{
			get
			{
				if (fukiMessageDebug_ == null)
				{
					Vector v = new Vector();
					foreach (string[] row in Human.ef_fukiMessage) foreach (string s in row) v.AddElement(s);
					fukiMessageDebug_ = new string[v.Size()];
					for (int i = 0; i < fukiMessageDebug_.Length; i++) fukiMessageDebug_[i] = (string)v.ElementAt(i);
				}
				return fukiMessageDebug_;
			}
		}
		public static int FUKIDASHI_MAX { get { return fukiMessageDebug.Length; } }
		public static Map[] maps_ = new Map[MAP_MAX];
		public static bool b_isClickToPurchase;
		public static string BuyGameorderID;

		// master tables, filled by BootForm.Load
		public ClerkData[] clerkData_;
		public Job[] job_;
		public Skill[] skill_;
		public Furniture[] furniture_;
		public FurnitureSet[] furnitureSet_;
		public Guest[] guest_;
		public Generation[] generation_;
		public Store[] store_;
		public Layout[] layout_;
		public data.Menu[] menu_;
		public Recipe[] recipe_;
		public data.Food[] food_;
		public FoodSeach[] fs_;
		public ManagePlan[] mplan_;
		public EventData[] eventData_;
		public ChipModel[] commonChipModels_;
		public ChipModel[] changeChipModels_;

		// working state
		public Canvas canvas_;
		public Vector effect_;
		public Vector effect_subWin_;
		public Vector popupMessages_;
		public int[][][] gameObjects_;
		public int[] gameObjectSize_;
		public int[] drawPopupMessage_heights = new int[64];
		public int[] tmpInt4_ = new int[4];
		public int[] rotatePoint_tmp = new int[2];
		public int[] getEvenlyDivisionArea_tmp_ = new int[2];
		public int[] screen_pos = new int[2];
		public int[] camera_pos = new int[2];
		/// <summary>A colour tag, whose width Draw_helpMessage takes off once per tag.</summary>
		public string temp_str = "<co=000000></co>";
		public bool flg_bugIndex2on1;
		/// <summary>Field counts of the game save (P, I, L, S, B).</summary>
		public int defSaveP_ = SAVEP_END, defSaveI_ = SAVEI_END, defSaveL_ = SAVEL_END, defSaveS_ = SAVES_END, defSaveB_ = SAVEB_END;

		/// <summary>
		/// Creates the singleton on first use. apdat_ is set before the members are made, because
		/// HumanManager, Camera, PlayerData, Test and the forms ask for it while being built.
		/// </summary>
		public static AppData GetInstance()
		{
			if (apdat_ == null)
			{
				apdat_ = new AppData();
				apdat_.Create();
			}
			return apdat_;
		}

		private void Create()
		{
			canvas_ = Canvas.GetInstance();
			platform_ = "unity";
			if (resourceString == null)
			{
				resourceString = new string[] { "", "", "", "", "", "", "Authenticating", "Error" };
			}
			effect_ = new Vector();
			effect_subWin_ = new Vector();
			popupMessages_ = new Vector();
			popupScriptBuffer_ = new Vector();
			delayEvents_ = new Vector();
			eventNum_ = new int[0];
			gameObjects_ = new int[ZLIST_END][][];
			for (int i = 0; i < ZLIST_END; i++) gameObjects_[i] = new int[0][];
			gameObjectSize_ = new int[ZLIST_END];
			hm = HumanManager.GetInstance();
			camera = Camera.GetInstance();
			test_ = new Test();
			frmBoot_ = new BootForm();
			frmTitle_ = new TitleForm();
			frmGame_ = new GameForm();
			frmMiniGame_ = new MiniGameForm();
		}

		private static int[][][] MakeEffectPositions()
		{
			int[][][] pos = new int[EFF_MAX][][];
			for (int i = 0; i < pos.Length; i++)
			{
				pos[i] = new int[EFF_INCOME_TIME][];
				for (int f = 0; f < EFF_INCOME_TIME; f++) pos[i][f] = new int[] { 0, -f };
			}
			return pos;
		}

		public static int Clamp(int val, int min, int max) { return GameUtil.Clamp(val, min, max); }
		public static long Clamp(long val, long min, long max) { return GameUtil.Clamp(val, min, max); }
		public static int ClampMin(int val, int min) { return GameUtil.ClampMin(val, min); }
		public static long ClampMin(long val, long min) { return GameUtil.ClampMin(val, min); }
		public static int ClampMax(int val, int max) { return GameUtil.ClampMax(val, max); }
		public static long ClampMax(long val, long max) { return GameUtil.ClampMax(val, max); }

		public Map[] GetMaps() { return maps_; }
		public int GetNowStoreIndex() { return NOWSTORE_INDEX; }
		public void SetNowStoreIndex(int index) { NOWSTORE_INDEX = index; }

		public form.SubForm ExecEvent(int id) { return ExecEvent(id, null, null); }
		public form.SubForm ExecEvent(int id, string args) { return ExecEvent(id, args, null); }
		public SubForm ExecuteScript(int[] scr) { return ExecuteScript(scr, true, null, null); }

		/// <summary>True when the ad-removal purchase is recorded in the system save.</summary>
		public static bool Success_removeAD()
		{
			return apdat_ != null && apdat_.sysSave_ != null && apdat_.sysSave_.ints.Length > SYSSAVEI_REMOVEAD
				&& apdat_.sysSave_.ints[SYSSAVEI_REMOVEAD] == 1;
		}

		/// <summary>True when the soft key now labelled softLabels_[id] was pressed this frame.</summary>
		public bool IsPushSoftLabel(int id)
		{
			for (int i = 0; i < 4; i++)
			{
				if (softLabels_[id] == canvas_.GetSoftLabel(i) && canvas_.CheckKeyPulse(1 << (surface.GameView.KEYID_SOFT1 + i)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The soft keys sit at the sides (pad mode 2) and leave less than 240 units between them.</summary>
		public bool isSoftLabelSpaceShort()
		{
			surface.GameView view = surface.GameView.GetInstance();
			return view.GetSideSoftWidth() > 0 && view.GetGameWidth() - view.GetSideSoftWidth() * 2 < 240;
		}

		/// <summary>Scale that fits a 240-unit bar between the side soft keys; 1 when there is room.</summary>
		public float getSoftLabelSpaceScaleRate()
		{
			if (!isSoftLabelSpaceShort()) return 1f;
			surface.GameView view = surface.GameView.GetInstance();
			return (view.GetGameWidth() - view.GetSideSoftWidth() * 2) / 240f;
		}

		public void DrawMoney_en(Graphics g, int seb, long value, int x, int y, int padding, int comma_padding, int anchor)
		{
			DrawMoney_en(g, seb, value, x, y, padding, comma_padding, anchor, true);
		}

		/// <summary>Money with the currency mark (frame 11) before the comma-grouped digits;
		/// anchor 2 centres on x, 4 right-aligns, others start at x.</summary>
		public void DrawMoney_en(Graphics g, int seb, long value, int x, int y, int padding, int comma_padding, int anchor, bool mark)
		{
			string s = "" + value;
			int w = (mark ? 9 : 0) + s.Length * 8 + (s.Length - 1) / 3 * comma_padding;
			if (anchor == 2) x -= w / 2;
			else if (anchor == 4) x -= w;
			if (mark)
			{
				resCom_.seb[seb].DrawFrame(g, x, y, resCom_.img, 11, -1);
				x += 9;
			}
			DrawNumImageComma(g, seb, value, x, y, padding, comma_padding, 1);
		}

		/// <summary>Starts a fresh game in the given slot: a new game save and every table, the
		/// player, humans, camera and maps reset. The first stores are opened later by
		/// PlayerData.Setting once the new-game choices are made.</summary>
		public void NewGame(int slot, string name)
		{
			currentSaveSlot_ = slot;
			save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
			save_.strs[SAVES_NAME] = name;
			save_.ints[SAVEI_SAVEVER] = APPLI_VERSION;
			save_.ints[SAVEI_MONTH] = 3;
			save_.lngs[SAVEL_MONEY] = INIT_MONEY;
			eventNum_ = new int[eventData_.Length];
			delayEvents_ = new Vector();
			popupScriptBuffer_ = new Vector();
			effect_.RemoveAllElements();
			effect_subWin_.RemoveAllElements();
			ClearPopupMessages();
			ClearZSortObjects();
			maps_ = new Map[MAP_MAX];
			SetNowStoreIndex(0);
			flg_bugIndex2on1 = false;
			foreach (ClerkData o in clerkData_) o.NewGame();
			foreach (Job o in job_) o.NewGame();
			foreach (Skill o in skill_) o.NewGame();
			foreach (FurnitureSet o in furnitureSet_) if (o != null) o.NewGame();
			foreach (Guest o in guest_) o.NewGame();
			foreach (Generation o in generation_) o.NewGame();
			foreach (Layout o in layout_) o.NewGame();
			foreach (data.Menu o in menu_) o.NewGame();
			foreach (Recipe o in recipe_) o.NewGame();
			foreach (data.Food o in food_) o.NewGame();
			foreach (FoodSeach o in fs_) o.NewGame();
			foreach (ManagePlan o in mplan_) o.NewGame();
			PlayerData.GetInstance().NewGame();
			hm.Init();
			camera.Init();
		}

		/// <summary>Writes the game save to the slot (records 1-2, auto 3-4) in the layout LoadGame
		/// reads, then notes the slot's date, name and money in the system save.</summary>
		public void SaveGame(bool auto)
		{
			SaveGame(currentSaveSlot_, auto);
		}

		public void SaveGame(int slot, bool auto)
		{
			currentSaveSlot_ = slot;
			save_.pros[SAVEP_EVENT_NUM].ints = (int[])eventNum_.Clone();
			save_.bins[SAVEB_DELAY_EVENTS] = Block(os =>
			{
				StreamUtil.WriteInt(os, delayEvents_.Size());
				for (int i = 0; i < delayEvents_.Size(); i++) ((DelayEvent)delayEvents_.ElementAt(i)).Serialize(os);
			});
			save_.bins[SAVEB_PLAYERDATA] = Block(os => PlayerData.GetInstance().Serialize(os));
			save_.bins[SAVEB_CLERKDATA] = Block(os => { foreach (ClerkData o in clerkData_) o.Serialize(os); });
			save_.bins[SAVEB_STORE] = Block(os => { foreach (Store o in store_) o.Serialize(os); });
			save_.bins[SAVEB_FSET] = Block(os => { foreach (FurnitureSet o in furnitureSet_) o.Serialize(os); });
			save_.bins[SAVEB_LAYOUT] = Block(os => { foreach (Layout o in layout_) o.Serialize(os); });
			save_.bins[SAVEB_MENU] = Block(os => { foreach (data.Menu o in menu_) o.Serialize(os); });
			save_.bins[SAVEB_RECIPE] = Block(os => { foreach (Recipe o in recipe_) o.Serialize(os); });
			save_.bins[SAVEB_FOOD] = Block(os => { foreach (data.Food o in food_) o.Serialize(os); });
			save_.bins[SAVEB_JOB] = Block(os => { foreach (Job o in job_) o.Serialize(os); });
			save_.bins[SAVEB_LEADERINSTRUCT] = Block(os => { foreach (ManagePlan o in mplan_) o.Serialize(os); });
			save_.bins[SAVEB_GUEST] = Block(os => { foreach (Guest o in guest_) o.Serialize(os); });
			save_.bins[SAVEB_GENERATION] = Block(os => { foreach (Generation o in generation_) o.Serialize(os); });
			save_.bins[SAVEB_FS] = Block(os => { foreach (FoodSeach o in fs_) o.Serialize(os); });
			save_.bins[SAVEB_CAMERA] = Block(os => camera.Serialize(os));
			save_.bins[SAVEB_HMANAGER] = Block(os => hm.Serialize(os));
			// Per map slot: its index and the map, or -1 when the slot is empty.
			save_.bins[SAVEB_MAP] = Block(os =>
			{
				for (int k = 0; k < maps_.Length; k++)
				{
					StreamUtil.WriteInt(os, maps_[k] == null ? -1 : k);
					if (maps_[k] != null) maps_[k].Serialize(os);
				}
			});
			WriteRecord((auto ? RSSYS_AUTO1 : RSSYS_SAVE1) + slot, save_.Save());
			sysSave_.ints[(auto ? SYSSAVEI_AUTO1_DATE : SYSSAVEI_SAVE1_DATE) + slot] = save_.ints[SAVEI_YEAR] * 10000 + save_.ints[SAVEI_MONTH] * 100 + save_.ints[SAVEI_WEEK];
			sysSave_.strs[(auto ? SYSSAVES_AUTO1_NAME : SYSSAVES_SAVE1_NAME) + slot] = save_.strs[SAVES_NAME];
			sysSave_.strs[(auto ? SYSSAVES_AUTO1_MONEY : SYSSAVES_SAVE1_MONEY) + slot] = "" + save_.lngs[SAVEL_MONEY];
			sysSave_.ints[SYSSAVEI_CURRENT_SAVE] = slot;
			SaveSystem();
		}

		private static byte[] Block(Action<OutputStream> write)
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			write(os);
			return os.ToByteArray();
		}

		private static void WriteRecord(int rec, byte[] data)
		{
			RecordStore st = RecordStore.OpenRecordStore(RS_SYSTEM);
			try
			{
				st.SetRecord(rec, data);
			}
			finally
			{
				st.CloseRecordStore();
			}
		}

		/// <summary>A system save with every field at its start value: empty slots (date -1),
		/// money texts "0", volume 3, pad mode 1, registration due on the next boot.</summary>
		private static Property NewSystemSave()
		{
			// ints reach SYSSAVEI_REMOVEAD (18), one past SYSSAVEI_END.
			Property p = new Property(SYSSAVEP_END, SYSSAVEI_REMOVEAD + 1, SYSSAVEL_END, SYSSAVES_END, SYSSAVEB_END);
			p.ints[SYSSAVEI_VER] = APPLI_VERSION;
			p.ints[SYSSAVEI_BGM_LEVEL] = 3;
			p.ints[SYSSAVEI_SE_LEVEL] = 3;
			p.ints[SYSSAVEI_REGIST_WAIT] = 1;
			p.ints[SYSSAVEI_SAVE1_DATE] = p.ints[SYSSAVEI_SAVE2_DATE] = -1;
			p.ints[SYSSAVEI_AUTO1_DATE] = p.ints[SYSSAVEI_AUTO2_DATE] = -1;
			p.ints[SYSSAVEI_PADMODE] = 1;
			for (int i = 0; i < SYSSAVES_END; i++) p.strs[i] = "";
			p.strs[SYSSAVES_SAVE1_MONEY] = p.strs[SYSSAVES_SAVE2_MONEY] = p.strs[SYSSAVES_AUTO1_MONEY] = p.strs[SYSSAVES_AUTO2_MONEY] = "0";
			return p;
		}

		public void InitSystemSaveData()
		{
			sysSave_ = NewSystemSave();
		}

		public void SaveSystem()
		{
			WriteRecord(RSSYS_SYSSAVE, sysSave_.Save());
		}

		/// <summary>Reads record 0 of store 0; false when it is missing or not a system save.</summary>
		public bool LoadSystem()
		{
			try
			{
				byte[] data = RecordStore.ReadRecord(RS_SYSTEM, RSSYS_SYSSAVE);
				if (data == null || data.Length == 0) return false;
				Property p = NewSystemSave();
				p.Load(data);
				if (p.ints == null || p.ints.Length < SYSSAVEI_END) return false;
				sysSave_ = p;
				return true;
			}
			catch (Exception e)
			{
				Log.Info(e);
				return false;
			}
		}

		/// <summary>LoadSystem reads into a full-layout save, so fields an older record lacked hold
		/// their start values; the first boot with this layout writes it back and marks it restored.</summary>
		public void RestorationData()
		{
			if (sysSave_.ints[SYSSAVEI_RESTORATION_DATA] != 1)
			{
				sysSave_.ints[SYSSAVEI_RESTORATION_DATA] = 1;
				SaveSystem();
			}
		}

		/// <summary>Registration request; line [1] of the reply is the latest app version.</summary>
		public byte[] CgiRegist(string id, string score)
		{
			byte[] res = kairo.unity.io.Http.Connect(URL + CGI_FILENAME[CGI_REGIST] + "?" + CGI_COMMON_QUERY + "&pid=" + PID + "&ver=" + APPLI_VERSION
				+ "&id=" + id + "&score=" + score, null, false);
			// The service's version gate (KairoService.OnStart) compares with the version stored here.
			string[] lines = System.Text.Encoding.UTF8.GetString(res).Split('\n');
			if (lines.Length > 1 && int.TryParse(lines[1].Trim(), out int latest))
				global::system.KairoService.GetInstance().latestVersion_ = latest;
			return res;
		}

		/// <summary>Downloads a resource file and splits it into its records: the reply is a run
		/// of chunks, each a 4-byte big-endian length and that many bytes.</summary>
		public byte[][] PhpDlFile(string url, string file)
		{
			if (url == null) url = URL + "dl.php?" + CGI_COMMON_QUERY + "&pid=" + PID + "&file=";
			byte[] data = kairo.unity.io.Http.Connect(url + file, null, false);
			DataInputStream dis = new DataInputStream(new ByteArrayInputStream(data));
			Vector list = new Vector();
			while (dis.Available() >= 4)
			{
				byte[] b = new byte[dis.ReadInt()];
				dis.Read(b);
				list.AddElement(b);
			}
			dis.Close();
			byte[][] result = new byte[list.Size()][];
			for (int i = 0; i < result.Length; i++) result[i] = (byte[])list.ElementAt(i);
			return result;
		}
	}
}
