/*
 * Runs a debug screen: after Init prepares its data, each Update nudges two shared test values by
 * key repeat, cycles among three modes on a key pulse, and hands the rest of the frame to the
 * current mode's update method. Init must run before Update. It caches the player data, builds a
 * furniture-set choice list headed by -1, and creates three Human instances. It also copies the
 * active store's root_floor_, root_wall_ and root_regi_ into CH_ID_LAYOUT, and groups layout
 * entries by flag bit into ary1. Switching modes resets state_ and select_, so each mode starts
 * from its first entry.
 */
namespace form
{
    using data;
    using game;
    using java.lang;
    using java.util;
    using kairo.unity;
    using kairo.unity.m3d4.util3d;
    using kairo.unity.util;
    using main;

    public partial class DebugForm : MyFormBase
    {
        private int CH_ID_ANIME = 1;
        private int CH_ID_OBJECT_C = 1;
        private int CH_ID_TRAYUPDOWN = 1;
        /// <summary>
        /// The three MODE_ values match the values Update cycles mode through: 0 runs Update_param,
        /// 1 runs Update_gameParam and 2 runs Update_window.
        /// </summary>
        private const int MODE_PARAM = 0;
        private const int MODE_GAMEPARAM = 1;
        private const int MODE_WINDOW = 2;
        private const int PAGEOFF_PARAM = 3;
        private const int PAGEOFF_ANIME = 14;
        private const int ELEMENT_MAX = 0x19;
        private PlayerData p_data;
        private int select_;
        private int state_;
        public int mode;
        private int CH_ID_CUSTOMER;
        private int CH_ID_CLERK;
        private int CH_ID_CLERK_JOB;
        private int CH_ID_CLERK_JOBINFO;
        private int CH_ID_MOTION;
        private int CH_ID_BACK;
        private int CH_ID_OBJECT;
        private int CH_ID_CHIPMODEL_DEPATH;
        private int CH_ID_MOTION_C;
        private int CH_ID_MOTION_CK;
        private int CH_ID_OBJECT_CK;
        private int CH_ID_MAPCHIP_CHA_OFF;
        private int CH_ID_ADVERTISE;
        private Vector furnitureSet_v;
        private int FUNITURESET_SELECT;
        private int IDLE_MODE;
        /// <summary>
        /// Sized from the length of the first row of Human.IDLE_PARAM, so it holds one slot per
        /// entry of that row.
        /// </summary>
        private int[] idle_p = new int[Human.IDLE_PARAM[0].Length];
        private int CH_ID_VIRTUALTIME;
        private int CH_ID_SELECTMAP;
        /// <summary>
        /// Init fills this with the active store's root_floor_, root_wall_ and root_regi_, in that
        /// order.
        /// </summary>
        private int[] CH_ID_LAYOUT = new int[3];
        private int ch_bgmIndex;
        private int ch_seIndex;
        /// <summary>
        /// Labels for a setting value of 0, 1 or 2, so an index above 2 is out of range.
        /// </summary>
        internal string[] on_off = new string[] { "off", "on", "on2" };
        private int guest_index;
        private int guest_script_index;
        /// <summary>
        /// After Init this holds exactly three Vectors of layout entries, one per flag bit tested
        /// there.
        /// </summary>
        private Vector ary1;
        private int CH_ID_ALLFIND_CLERK;
        private int CH_ID_ALLFIND_FSET;
        private int CH_ID_ALLFIND_FS;
        private int CH_ID_ALLFIND_FS_TRESURE;
        private int CH_ID_ALLFIND_MENU;
        private int CH_ID_ALLFIND_FOOD;
        private int CH_ID_ALLFIND_JOB;
        private int CH_ID_ALLFIND_GUEST;
        private int CH_ID_MPLAN;
        private int CH_ID_RECIPE;
        private int CH_ID_GUESTALL100;
        private int CH_ID_CLERK_STRENGTH;
        private int CH_ID_ALLMENUSET_STOCK0;
        private int CH_ID_CHMAPCHIP;
        private int CH_ID_STOREINDEX;
        private int CH_ID_STOREINDEX_EXTEND;
        private int CH_ID_STOREINDEX_REMOVE;
        private int CH_ID_STORE_TABLECLERK_FULL;
        /// <summary>
        /// Four direction suffixes, indexed 0 to 3.
        /// </summary>
        private string[] direct_name = new string[] { ":右上", ":右下", ":左下", ":左上" };
        private string temp_directName = "";
        private int WIN_CLERKINDEX;
        private int WIN_MENUINDEX;
        private int WIN_TABLE_INDEX;
        private int WIN_GUEST_INDEX;
        private Human human;
        private Human clerk;
        private Human kitchen;
        public static int ch_news;
        public static int ch_talks;
        public static int ch_eventMsgs;
        public static int ch_elements;
        public static int ch_menuExplain;
        public static int ch_foodExplain;
        public static int ch_menuParamMax;
        public static int ch_popUp;
        public static int flg_loadCheck;
        private float CH_ID_SPEED = 200f;
        private Vector3D temp_gPos = new Vector3D();
        private Vector3D temp_sPos = new Vector3D();
        private int[] temp_dispSPos = new int[2];
        public int fukiIndex_;

        static DebugForm()
        {
        }

        public DebugForm()
            : base(5)
        {
        }

        public override bool Finish()
        {
            return true;
        }

        public override bool Init()
        {
            base.Init();
            this.p_data = PlayerData.GetInstance();
            this.canvas_.DecideKeyState();
            base.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
            this.state_ = 0;
            this.mode = 0;
            this.furnitureSet_v = new Vector();
            // The -1 entry comes first, so list position k holds furniture-set index k-1. With
            // three furniture sets, the list is -1, 0, 1, 2.
            this.furnitureSet_v.AddElement(new JInteger(-1));
            int num = 0;
            while (num < this.apdat_.furnitureSet_.Length)
            {
                this.furnitureSet_v.AddElement(new JInteger(num));
                num++;
            }
            this.human = new Human();
            this.clerk = new Human();
            this.kitchen = new Human();
            this.human.Init(0x3e8, 0, 0, 0, 0);
            this.clerk.Init(0x3e9, 0, 1, 1, 0);
            this.kitchen.Init(0x3ea, 0, 1, 2, 0);
            // The store is picked by the app data's current store index, so the layout roots
            // copied next belong to whichever store is active.
            Store store = this.p_data.now_store[this.apdat_.GetNowStoreIndex()];
            this.CH_ID_LAYOUT[0] = store.root_floor_;
            this.CH_ID_LAYOUT[1] = store.root_wall_;
            this.CH_ID_LAYOUT[2] = store.root_regi_;
            this.ary1 = new Vector();
            for (int i = 0; i < 3; i++)
            {
                Vector ary = new Vector();
                for (int j = 0; j < this.apdat_.layout_.Length; j++)
                {
                    // Layout j goes into group i when bit i+1 of its flag is set: group 0 tests 2,
                    // group 1 tests 4 and group 2 tests 8. Bit 0 is never tested, and an entry
                    // with several of these bits lands in several groups.
                    if (BitUtil.Check(this.apdat_.layout_[j].flag_, 1 << (i + 1)))
                    {
                        ary.AddElement(this.apdat_.layout_[j]);
                    }
                }
                this.ary1.AddElement(ary);
            }
            this.state_ = 0x17;
            this.mode = 0;
            this.state_ = 0x17;
            this.select_ = 0;
            return true;
        }

        public override bool Update()
        {
            // Each key repeat moves a Test value by one: 0x80 and 0x100 lower and raise
            // TEST_VALUE1, and 0x10 and 0x20 lower and raise TEST_VALUE2. These checks run in
            // every mode, before the mode dispatch.
            if (this.canvas_.CheckKeyRepeat(0x80))
            {
                Test.TEST_VALUE1--;
            }
            if (this.canvas_.CheckKeyRepeat(0x100))
            {
                Test.TEST_VALUE1++;
            }
            if (this.canvas_.CheckKeyRepeat(0x10))
            {
                Test.TEST_VALUE2--;
            }
            if (this.canvas_.CheckKeyRepeat(0x20))
            {
                Test.TEST_VALUE2++;
            }
            if (this.canvas_.CheckKeyPulse(1))
            {
                // Modulo 3 wraps mode 2 back to 0. Resetting state_ and select_ keeps the new mode
                // from inheriting the old mode's position.
                this.mode = (this.mode + 1) % 3;
                this.state_ = 0;
                this.select_ = 0;
            }
            if (this.mode == 0)
            {
                this.Update_param();
            }
            else if (this.mode == 1)
            {
                this.Update_gameParam();
            }
            else if (this.mode == 2)
            {
                this.Update_window();
            }
            return true;
        }
    }
}
