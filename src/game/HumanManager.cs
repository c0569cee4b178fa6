/*
 * Runs the people side of up to three stores: customers, passersby, customer groups, clerks, the
 * dish queue and the job board that hands work to clerks. Each frame Update visits every open
 * store in turn: Task_main rebuilds a prioritised task list and gives tasks to the nearest idle
 * clerk, then new customers and passersby spawn on frame timers, dish counters tick, and humans,
 * clerks and groups update. Routing is shared: SetRouteStart searches a path from a human's
 * current segment, and SetRouteEnd trims straight runs and turns the path into move commands.
 * Saved state is written by Serialize and restored by Deserialize, then Deserialize2 once maps
 * exist.
 */
using System;
using java.lang;
using java.util;
using form;
using data;

namespace game
{
    /// <summary>
    /// Used as one shared instance through GetInstance. The static Draw_human and Draw_clerk
    /// helpers draw any Human passed to them and read no instance state.
    /// </summary>
    public class HumanManager
    {
        /// <summary>
        /// Frame counter that drives the spawn timers in Update through modulo tests.
        /// </summary>
        private int frame_;
        /// <summary>
        /// Milliseconds spent in each phase of the current Update, summed over all stores. They are
        /// zeroed at the start of Update, and PROCTIME_TEMP holds the start time of the phase being
        /// measured.
        /// </summary>
        public long PROCTIME_TEMP;
        public long PROCTIME_TASK;
        public long PROCTIME_HUMAN;
        public long PROCTIME_CLERK;
        public long PROCTIME_GROUP;

        public main.AppData apdat_;
        public kairo.unity.ui.Canvas canvas_;
        public data.PlayerData p_data;

        /// <summary>
        /// Single customers and passersby only spawn when their free id is below this value.
        /// </summary>
        public static int HUMAN_MAX           = 50;
        public static int APPEAR_RATE         = 250;
        /// <summary>
        /// Passerby spawn attempts happen once every this many frames.
        /// </summary>
        public static int APPEAR_RATE_PASSERBY= 25;
        /// <summary>
        /// Spawning of both customers and passersby happens only while this equals 1.
        /// </summary>
        public static int FLG_HUMAN_APPEAR       = 1;
        /// <summary>
        /// Used only when FLG_FIXGROUP_HUMANNUM is 1, which forces every customer spawn to be a
        /// group of this size.
        /// </summary>
        public static int APPEAR_HUMAN_MAX     = 4;
        /// <summary>
        /// Priority multipliers that Task_list divides by 10: an order task weighs its wait count
        /// times 1, a carry task times 15, the register task times 20.
        /// </summary>
        public static int PRIORITY_LEVEL_OLDER   = 10;
        public static int PRIORITY_LEVEL_CARRY   = 150;
        public static int PRIORITY_LEVEL_REGI    = 200;
        /// <summary>
        /// Occupancy ceiling in percent that GetAppearNum passes to ConvertSitRate, and that
        /// Draw_chUserTablePasent marks with a yellow line.
        /// </summary>
        public static int USERCH_LIMIT_PARSENT   = 80;
        public static int FLG_FIXGROUP_HUMANNUM  = 0;

        /// <summary>
        /// Per store, a list of int[3] records {task type, priority, target}, cleared and rebuilt
        /// on every Task_main call.
        /// </summary>
        public Vector[] tasks          = new Vector[3];
        /// <summary>
        /// Per store scratch list of clerks still free to take a task during one Task_main call;
        /// Task_sortTClerkGoalPos reorders it by distance.
        /// </summary>
        public Vector[] t_clerks       = new Vector[3];
        public Vector[] work_tasks     = new Vector[3];
        public Vector[] work_t_clerks  = new Vector[3];
        /// <summary>
        /// Per store list of int[4] dish records whose fields are read through the DISH_ index
        /// constants.
        /// </summary>
        public Vector[] dishs          = new Vector[3];
        /// <summary>
        /// Customers and passersby, clerks, and groups per store. All three arrays share the store
        /// index used by GetMaps() and p_data.now_store.
        /// </summary>
        public Vector[] humans_s = new Vector[3];
        public Vector[] clerks_s = new Vector[3];
        public Vector[] groups_s = new Vector[3];

        /// <summary>
        /// Clerk job_info values that AddClerk takes: 1 hall, 2 kitchen.
        /// </summary>
        public enum JOBINFO { HALL = Human.JOB_INFO_FLOOR, KITCHEN = Human.JOB_INFO_KITCHEN }

        /// <summary>
        /// Task type codes stored in task[0]. Task_list and Task_main write these as bare literals,
        /// so changing a value here means changing those literals too.
        /// </summary>
        private const int TASK_OLDER_YET        = 0;
        private const int TASK_DISH_SEASONING   = 1;
        private const int TASK_DISH_CARRY_INKITCHEN = 2;
        private const int TASK_DISH_CARRY_YET   = 3;
        private const int TASK_REGI             = 4;
        private const int TASK_PERFORMANCE      = 5;
        private const int TASK_OPEN_AUTODOOR    = 6;

        /// <summary>
        /// Field positions inside a dish record. Deserialize always allocates four ints per dish,
        /// the same as DISH_PARAMMAX.
        /// </summary>
        public const int DISH_TABLE_INDEX = 0;
        public const int DISH_STATE       = 1;
        public const int DISH_CNT         = 2;
        public const int DISH_MENUID      = 3;
        public const int DISH_PARAMMAX    = 4;

        /// <summary>
        /// A dish starts as cooking and moves to 1 when its counter runs out in Update. States 1
        /// and 2 produce seasoning tasks, 3 and 4 kitchen carry tasks, 5 and 6 carry-to-table
        /// tasks.
        /// </summary>
        public const int DISH_STATE_COOKING                   = 0;
        public const int DISH_STATE_COOKFINISH_INKITCHEN      = 1;
        public const int DISH_STATE_COOKFINISH_INKITCHEN_SEASONING1 = 2;
        public const int DISH_STATE_COOKFINISH_INKITCHEN_SEASONING2 = 3;
        public const int DISH_STATE_COOKFINISH_INKITCHEN_SEASONING3 = 4;
        public const int DISH_STATE_COOKFINISH_INFLOOR        = 5;
        public const int DISH_STATE_CARRY                     = 6;

        private const int DISPERSE_KITCHEN       = 80;
        private const int DISPERSE_KTICHEN_TRIAL = 80;

        /// <summary>
        /// Scratch position that every Task_main branch fills right before calling
        /// Task_sortTClerkGoalPos, so each sort must finish before the next conversion overwrites
        /// it.
        /// </summary>
        private kairo.unity.m3d4.util3d.Vector3D temp_globalPos = new kairo.unity.m3d4.util3d.Vector3D();
        /// <summary>
        /// GetToTableNodes returns this same Vector every time and clears it first, so a caller
        /// that keeps the result must copy it before the next call.
        /// </summary>
        private Vector toTable_nodes = new Vector();
        /// <summary>
        /// Scratch screen position for the teleport effect in SetRouteEnd.
        /// </summary>
        private int[] temp_screenPos = new int[2];
        /// <summary>
        /// Per seat-size category (0 single, 1 pair, 2 larger): seats available, seated customers,
        /// occupancy percent and spawn weight. userCh_parsentDisp keeps the last percentages per
        /// store for drawing.
        /// </summary>
        private int[] userCh_full         = new int[3];
        private int[] userCh_num          = new int[3];
        private int[] userCh_parsent      = new int[3];
        private int[] userCh_parsent2     = new int[3];
        private int[][] userCh_parsentDisp = JTool.MakeArray<int[][]>(new int[] { 3, 3 });
        /// <summary>
        /// Size in pixels of each occupancy bar drawn by Draw_chUserTablePasent.
        /// </summary>
        private const int BAR_W = 68;
        private const int BAR_H = 5;

        private static HumanManager instance;

        /// <summary>
        /// Fetches the shared singletons and gives every per-store slot an empty Vector, so no
        /// store index reads null before Init or Deserialize runs.
        /// </summary>
        public HumanManager()
        {
            this.apdat_   = main.AppData.GetInstance();
            this.canvas_  = kairo.unity.ui.Canvas.GetInstance();
            this.p_data   = PlayerData.GetInstance();
            for (int i = 0; i < 3; i++)
            {
                this.tasks[i] = new Vector();
                this.t_clerks[i] = new Vector();
                this.work_tasks[i] = new Vector();
                this.work_t_clerks[i] = new Vector();
                this.dishs[i] = new Vector();
            }
            for (int k = 0; k < 3; k++)
            {
                this.humans_s[k] = new Vector();
                this.clerks_s[k] = new Vector();
                this.groups_s[k] = new Vector();
            }
        }

        /// <summary>
        /// Creates the instance lazily on first use; later calls return the same object.
        /// </summary>
        public static HumanManager GetInstance()
        {
            if (HumanManager.instance == null)
            {
                HumanManager.instance = new HumanManager();
            }
            return HumanManager.instance;
        }

        /// <summary>
        /// Returns the live per-store Vector, so adding or removing entries here changes what
        /// Update processes.
        /// </summary>
        public Vector GetHumans_s(int map_id)
        {
            return this.humans_s[map_id];
        }

        public Vector GetClerks_s(int map_id)
        {
            return this.clerks_s[map_id];
        }

        public Vector GetGrooup_s(int map_id)
        {
            return this.groups_s[map_id];
        }

        /// <summary>
        /// Replaces every array with fresh ones and clears toTable_nodes, dropping all people,
        /// dishes and tasks. frame_ and the userCh_ arrays keep their values, and any Vector
        /// obtained earlier from a getter is no longer the live one.
        /// </summary>
        public void Init()
        {
            this.tasks          = new Vector[3];
            this.t_clerks       = new Vector[3];
            this.work_tasks     = new Vector[3];
            this.work_t_clerks  = new Vector[3];
            this.dishs          = new Vector[3];
            this.humans_s       = new Vector[3];
            this.clerks_s       = new Vector[3];
            this.groups_s       = new Vector[3];
            this.toTable_nodes  = new Vector();
            for (int i = 0; i < 3; i++)
            {
                this.tasks[i]          = new Vector();
                this.t_clerks[i]       = new Vector();
                this.work_tasks[i]     = new Vector();
                this.work_t_clerks[i]  = new Vector();
                this.dishs[i]          = new Vector();
            }
            for (int j = 0; j < 3; j++)
            {
                this.humans_s[j] = new Vector();
                this.clerks_s[j] = new Vector();
                this.groups_s[j] = new Vector();
            }
        }

        /// <summary>
        /// Writes, for each of the three stores in turn, dishes, then humans, then clerks, then
        /// groups, each as a count followed by the records. Deserialize reads back in exactly this
        /// order.
        /// </summary>
        public void Serialize(java.io.OutputStream os)
        {
            // Each dish's ints are written with no length prefix; the reader assumes four per
            // dish.
            for (int i = 0; i < this.dishs.Length; i++)
            {
                kairo.unity.util.StreamUtil.WriteInt(os, this.dishs[i].Size());
                for (int j = 0; j < this.dishs[i].Size(); j++)
                {
                    int[] dish = (int[])this.dishs[i].ElementAt(j);
                    for (int k = 0; k < dish.Length; k++)
                    {
                        kairo.unity.util.StreamUtil.WriteInt(os, dish[k]);
                    }
                }
            }
            for (int l = 0; l < this.humans_s.Length; l++)
            {
                kairo.unity.util.StreamUtil.WriteInt(os, this.humans_s[l].Size());
                for (int m = 0; m < this.humans_s[l].Size(); m++)
                {
                    Human human = (Human)this.humans_s[l].ElementAt(m);
                    human.Serialize(os);
                }
            }
            for (int n = 0; n < this.clerks_s.Length; n++)
            {
                kairo.unity.util.StreamUtil.WriteInt(os, this.clerks_s[n].Size());
                for (int c = 0; c < this.clerks_s[n].Size(); c++)
                {
                    Human clerk = (Human)this.clerks_s[n].ElementAt(c);
                    clerk.Serialize(os);
                }
            }
            // Groups receive their store index so Group.Serialize can store map-related data.
            for (int mapIndex = 0; mapIndex < this.groups_s.Length; mapIndex++)
            {
                kairo.unity.util.StreamUtil.WriteInt(os, this.groups_s[mapIndex].Size());
                for (int g = 0; g < this.groups_s[mapIndex].Size(); g++)
                {
                    Group group = (Group)this.groups_s[mapIndex].ElementAt(g);
                    group.Serialize(os, mapIndex);
                }
            }
        }

        /// <summary>
        /// Calls Init first, so loaded data replaces the current state instead of being added to
        /// it.
        /// </summary>
        public void Deserialize(java.io.InputStream stream)
        {
            this.Init();
            for (int i = 0; i < this.dishs.Length; i++)
            {
                int dishCount = kairo.unity.util.StreamUtil.ReadInt(stream);
                for (int j = 0; j < dishCount; j++)
                {
                    // Fixed length of four, matching DISH_PARAMMAX and the dish arrays that
                    // OlderDish creates.
                    int[] dish = new int[4];
                    for (int k = 0; k < dish.Length; k++)
                    {
                        dish[k] = kairo.unity.util.StreamUtil.ReadInt(stream);
                    }
                    this.dishs[i].AddElement(dish);
                }
            }
            for (int l = 0; l < this.humans_s.Length; l++)
            {
                int humanCount = kairo.unity.util.StreamUtil.ReadInt(stream);
                for (int m = 0; m < humanCount; m++)
                {
                    Human human = new Human();
                    human.Deserialize(stream);
                    this.humans_s[l].AddElement(human);
                }
            }
            // One flag per clerkData_ entry so that each clerk data index is loaded at most once.
            bool[] loaded = new bool[this.apdat_.clerkData_.Length];
            for (int n = 0; n < this.clerks_s.Length; n++)
            {
                int clerkCount = kairo.unity.util.StreamUtil.ReadInt(stream);
                for (int c = 0; c < clerkCount; c++)
                {
                    Human clerk = new Human();
                    clerk.Deserialize(stream);
                    // A clerk whose data_index is -1 is read and then dropped. A duplicate of an
                    // index already loaded is also dropped, keeping the first copy. Its bytes are
                    // still consumed, so the records after it stay aligned.
                    if (clerk.data_index != -1)
                    {
                        if (!loaded[clerk.data_index])
                        {
                            loaded[clerk.data_index] = true;
                            this.clerks_s[n].AddElement(clerk);
                        }
                        else if (kairo.common.cfg.Config.PRINT)
                        {
                            kairo.unity.util.Log.Info("■HumanManager.java deserialize() 重複エラー発生 clerk.data_index = " + clerk.data_index, null);
                        }
                    }
                }
            }
            // Group links to maps and members are resolved later in Deserialize2, not here.
            for (int groupIndex = 0; groupIndex < this.groups_s.Length; groupIndex++)
            {
                int groupCount = kairo.unity.util.StreamUtil.ReadInt(stream);
                for (int g = 0; g < groupCount; g++)
                {
                    Group group = new Group();
                    group.Deserialize(stream);
                    this.groups_s[groupIndex].AddElement(group);
                }
            }
        }

        /// <summary>
        /// Second load pass that must run after maps exist. Stores with no map lose all groups,
        /// humans and clerks; the others resolve links against their map.
        /// </summary>
        public void Deserialize2()
        {
            Map[] maps = this.apdat_.GetMaps();
            // Groups are resolved first because each human and clerk receives its store's group
            // list in its own Deserialize2.
            for (int i = 0; i < this.groups_s.Length; i++)
            {
                if (maps[i] == null)
                {
                    if (this.groups_s[i].Size() > 0)
                    {
                        this.groups_s[i].RemoveAllElements();
                    }
                }
                else
                {
                    for (int j = 0; j < this.groups_s[i].Size(); j++)
                    {
                        Group group = (Group)this.groups_s[i].ElementAt(j);
                        group.Deserialize2(i);
                    }
                }
            }
            for (int k = 0; k < this.humans_s.Length; k++)
            {
                if (maps[k] == null)
                {
                    if (this.humans_s[k].Size() > 0)
                    {
                        this.humans_s[k].RemoveAllElements();
                    }
                }
                else
                {
                    for (int l = 0; l < this.humans_s[k].Size(); l++)
                    {
                        Human human = (Human)this.humans_s[k].ElementAt(l);
                        human.Deserialize2(this.groups_s[k], maps[k]);
                    }
                }
            }
            for (int m = 0; m < this.clerks_s.Length; m++)
            {
                if (maps[m] == null)
                {
                    if (this.clerks_s[m].Size() > 0)
                    {
                        this.clerks_s[m].RemoveAllElements();
                    }
                }
                else
                {
                    for (int n = 0; n < this.clerks_s[m].Size(); n++)
                    {
                        Human clerk = (Human)this.clerks_s[m].ElementAt(n);
                        clerk.Deserialize2(this.groups_s[m], maps[m]);
                    }
                }
            }
        }

        public void Update()
        {
            // The modulo wraps the counter back to 0 before it overflows, keeping the spawn tests
            // below non-negative.
            this.frame_ = (this.frame_ + 1) % 2147483647;
            this.PROCTIME_TASK = 0L;
            this.PROCTIME_HUMAN = 0L;
            this.PROCTIME_CLERK = 0L;
            this.PROCTIME_GROUP = 0L;
            for (int i = 0; i < this.p_data.now_store.Length; i++)
            {
                // Stores whose now_store entry is null are skipped entirely: no tasks, no spawns,
                // no updates.
                if (this.p_data.now_store[i] != null)
                {
                    Vector dishList = this.dishs[i];
                    Vector groupList = this.groups_s[i];
                    Vector humanList = this.humans_s[i];
                    Vector clerkList = this.clerks_s[i];
                    Map map = this.apdat_.GetMaps()[i];
                    this.PROCTIME_TEMP = JSystem.CurrentTimeMillis();
                    // Tasks are assigned before spawning and updating, so assignment sees the
                    // states clerks reached in the previous frame.
                    this.Task_main(i);
                    this.PROCTIME_TASK += JSystem.CurrentTimeMillis() - this.PROCTIME_TEMP;
                    bool customerTime = this.apdat_.frmGame_.ChCustomerAppearTime();
                    bool passerTime = this.apdat_.frmGame_.ChPasserAppearTime();
                    int appearRate = this.p_data.APPEAR_RATE[i];
                    // A rate of zero or below is raised to 1 before ConvertAppearRate, so the
                    // store's conversion always starts from a positive value.
                    if (appearRate <= 0)
                    {
                        appearRate = 1;
                    }
                    appearRate = this.p_data.now_store[i].ConvertAppearRate(appearRate, this.apdat_.frmGame_.game_sec);
                    // A customer spawn fires on frames where frame_ % appearRate equals appearRate
                    // / 3. With a rate of 250 that is every frame whose remainder is 83, so once
                    // every 250 frames, and only while ChCustomerAppearTime is true.
                    if (customerTime && this.frame_ % appearRate == appearRate / 3 && HumanManager.FLG_HUMAN_APPEAR == 1)
                    {
                        data.Store store = this.p_data.now_store[i];
                        int guestId = Human.GetGuestId(store);
                        data.Guest guest = this.apdat_.guest_[guestId];
                        // GetAppearNum may return 0, which matches neither branch below, so nobody
                        // spawns this time.
                        int appearNum = this.GetAppearNum(i, guest);
                        if (HumanManager.FLG_FIXGROUP_HUMANNUM == 1)
                        {
                            appearNum = HumanManager.APPEAR_HUMAN_MAX;
                        }
                        if (appearNum > 1)
                        {
                            // The group is created only when appearNum free ids exist and the last
                            // one is below APPEAR_NUM for this store; otherwise no member spawns.
                            if (this.ChHumanIdCapacity(i, appearNum, this.p_data.APPEAR_NUM[i]))
                            {
                                Group group = new Group();
                                // The group goes into the list before Init, and sub gets room for
                                // every member except the leader.
                                groupList.AddElement(group);
                                group.Init(appearNum);
                                group.sub = new Human[appearNum - 1];
                                for (int j = 0; j < appearNum; j++)
                                {
                                    // Each member is added to humanList before the next GetHumanId
                                    // call, so the members get distinct ids.
                                    int humanId = this.GetHumanId(i);
                                    Human human = new Human();
                                    human.Init(humanId, i, 0, 0);
                                    humanList.AddElement(human);
                                    human.group = group;
                                    human.group_older = j;
                                    // The leader must come first: Appear_customer places and
                                    // routes it, SetPosV uses its position, and each later member
                                    // copies the leader's position in Appear_customerSub.
                                    if (j == 0)
                                    {
                                        group.leader = human;
                                        this.Appear_customer(map, human);
                                        group.SetPosV(appearNum, group.leader.pos);
                                    }
                                    else
                                    {
                                        group.sub[j - 1] = human;
                                        this.Appear_customerSub(map, human);
                                    }
                                }
                            }
                        }
                        else if (appearNum == 1)
                        {
                            int singleId = this.GetHumanId(i);
                            // A single customer spawns only when its id is below HUMAN_MAX.
                            if (singleId != -1 && singleId < HumanManager.HUMAN_MAX)
                            {
                                Human single = new Human();
                                single.Init(singleId, i, 0, 0);
                                humanList.AddElement(single);
                                this.Appear_customer(map, single);
                            }
                        }
                    }
                    // Passersby are attempted when frame_ % 25 equals 8, and then only during
                    // passer time or on a 10 percent roll.
                    if (this.frame_ % HumanManager.APPEAR_RATE_PASSERBY == HumanManager.APPEAR_RATE_PASSERBY / 3 && HumanManager.FLG_HUMAN_APPEAR == 1 && (passerTime || GameUtil.Random(100) < 10))
                    {
                        bool appear = true;
                        // Crowd damping: once the store holds more than half of APPEAR_NUM, three
                        // out of four attempts are cancelled. With APPEAR_NUM 20, that starts at
                        // 11 humans.
                        if (humanList.Size() > this.p_data.APPEAR_NUM[i] / 2 && GameUtil.Random(100) < 75)
                        {
                            appear = false;
                        }
                        if (appear)
                        {
                            int passerId = this.GetHumanId(i);
                            if (passerId != -1 && passerId < HumanManager.HUMAN_MAX)
                            {
                                Human passer = new Human();
                                passer.Init(passerId, i, 0, 0);
                                humanList.AddElement(passer);
                                this.Appear_passerby(map, passer);
                            }
                        }
                    }
                    // Every dish counter drops by one each frame whatever its state. A cooking
                    // dish that reaches zero becomes state 1 with its counter pinned at 0. Dishes
                    // in later states keep counting below zero after ChageDishState resets them,
                    // which Task_list turns into a growing carry priority.
                    for (int k = 0; k < dishList.Size(); k++)
                    {
                        int[] dish = (int[])dishList.ElementAt(k);
                        dish[2]--;
                        if (dish[1] == 0 && dish[2] <= 0)
                        {
                            dish[2] = 0;
                            dish[1] = HumanManager.DISH_STATE_COOKFINISH_INKITCHEN;
                        }
                    }
                    this.PROCTIME_TEMP = JSystem.CurrentTimeMillis();
                    // Walks backwards so that removing a human whose Update returned true does not
                    // skip the next entry.
                    for (int l = humanList.Size() - 1; l >= 0; l--)
                    {
                        Human visitor = (Human)humanList.ElementAt(l);
                        if (visitor.Update())
                        {
                            humanList.RemoveElementAt(l);
                        }
                    }
                    this.PROCTIME_HUMAN += JSystem.CurrentTimeMillis() - this.PROCTIME_TEMP;
                    this.PROCTIME_TEMP = JSystem.CurrentTimeMillis();
                    // Clerks and groups are only updated here; nothing in this loop removes them.
                    for (int m = 0; m < clerkList.Size(); m++)
                    {
                        Human clerk = (Human)clerkList.ElementAt(m);
                        clerk.Update();
                    }
                    this.PROCTIME_CLERK += JSystem.CurrentTimeMillis() - this.PROCTIME_TEMP;
                    this.PROCTIME_TEMP = JSystem.CurrentTimeMillis();
                    for (int n = 0; n < groupList.Size(); n++)
                    {
                        Group activeGroup = (Group)groupList.ElementAt(n);
                        activeGroup.Update();
                    }
                    this.PROCTIME_GROUP += JSystem.CurrentTimeMillis() - this.PROCTIME_TEMP;
                }
            }
        }

        /// <summary>
        /// Draws only the store being shown: customers first, then clerks over them, each with its
        /// list position.
        /// </summary>
        public void Draw(kairo.unity.ui.Graphics g)
        {
            int nowStoreIndex = this.apdat_.GetNowStoreIndex();
            Vector humans  = this.humans_s[nowStoreIndex];
            Vector clerks = this.clerks_s[nowStoreIndex];
            for (int i = 0; i < humans.Size(); i++)
            {
                Human human = (Human)humans.ElementAt(i);
                human.Draw(g, i);
            }
            for (int j = 0; j < clerks.Size(); j++)
            {
                Human clerk = (Human)clerks.ElementAt(j);
                clerk.Draw(g, j);
            }
        }

        /// <summary>
        /// Skips a human whose flag_ has mask 1 set; otherwise SetDrawParam turns the human's
        /// current seb into the animation id passed to Draw.
        /// </summary>
        public static void Draw_human(kairo.unity.ui.Graphics g, Human human, int dx, int dy)
        {
            if (kairo.unity.util.BitUtil.Check(human.flag_, 1))
            {
                return;
            }
            int anim_id = human.SetDrawParam(human.GetSeb());
            human.Draw(g, dx, dy, anim_id);
        }

        /// <summary>
        /// Draws a human as a customer: job and job_info are forced to 0, and mask 2 of flag_
        /// follows anime. Face and body come from the guest at data_index, or from guest 0 when
        /// data_index is -1.
        /// </summary>
        public static void Draw_human(kairo.unity.ui.Graphics g, Human human, int dx, int dy, int data_index, int seb, int direct, bool anime, Job job, int sex)
        {
            human.direct = direct;
            human.job = 0;
            human.job_info = 0;
            if (anime)
            {
                human.flag_ = kairo.unity.util.BitUtil.On(human.flag_, 2);
            }
            else
            {
                human.flag_ = kairo.unity.util.BitUtil.Off(human.flag_, 2);
            }
            int faceImg = 0;
            int bodyImg = 0;
            if (data_index != -1)
            {
                Guest guest = main.AppData.GetInstance().guest_[data_index];
                faceImg = guest.face_[0];
                bodyImg = guest.body_[0];
            }
            else
            {
                Guest defaultGuest = main.AppData.GetInstance().guest_[0];
                faceImg = defaultGuest.face_[0];
                bodyImg = defaultGuest.body_[0];
            }
            int anim_id = human.SetDrawParam(-1, faceImg, bodyImg, seb);
            human.Draw(g, dx, dy, anim_id);
        }

        /// <summary>
        /// Overload that uses sex 0 and head_img 0.
        /// </summary>
        public static void Draw_clerk(kairo.unity.ui.Graphics g, Human human, int dx, int dy, int clerkData_index, int seb, int direct, int job_info, bool anime, Job job)
        {
            HumanManager.Draw_clerk(g, human, dx, dy, clerkData_index, seb, direct, job_info, anime, job, 0, 0);
        }

        /// <summary>
        /// Overload that uses head_img 0.
        /// </summary>
        public static void Draw_clerk(kairo.unity.ui.Graphics g, Human human, int dx, int dy, int clerkData_index, int seb, int direct, int job_info, bool anime, Job job, int sex)
        {
            HumanManager.Draw_clerk(g, human, dx, dy, clerkData_index, seb, direct, job_info, anime, job, sex, 0);
        }

        /// <summary>
        /// Chooses base, face and body images for a clerk, from its clerk data when clerkData_index
        /// is not -1, otherwise from the given job and sex.
        /// </summary>
        public static void Draw_clerk(kairo.unity.ui.Graphics g, Human human, int dx, int dy, int clerkData_index, int seb, int direct, int job_info, bool anime, Job job, int sex, int head_img)
        {
            main.AppData instance= main.AppData.GetInstance();
            // seb 13 is kept only for job_info 1; any other job falls back to seb 0 with no
            // animation.
            if (seb == 13 && job_info != 1)
            {
                seb   = 0;
                anime = false;
            }
            human.direct   = direct;
            human.job      = 1;
            human.job_info = job_info;
            if (anime)
            {
                human.flag_ = kairo.unity.util.BitUtil.On(human.flag_, 2);
            }
            else
            {
                human.flag_ = kairo.unity.util.BitUtil.Off(human.flag_, 2);
            }
            int baseImg  = 0;
            int faceImg = 0;
            int bodyImg = 0;
            if (clerkData_index != -1)
            {
                data.ClerkData clerkData = main.AppData.GetInstance().clerkData_[clerkData_index];
                // A clerk wears its own body image when its job flag allows it for the current
                // post: mask 4 for job_info 1, mask 2 otherwise. Without that, the body comes from
                // the base hall or kitchen job for the clerk's sex.
                bool   ownCostume = false;
                if (job_info == 1)
                {
                    if (kairo.unity.util.BitUtil.Check(clerkData.job_.flag_, 4))
                    {
                        ownCostume = true;
                    }
                }
                else if (kairo.unity.util.BitUtil.Check(clerkData.job_.flag_, 2))
                {
                    ownCostume = true;
                }
                baseImg  = clerkData.human_img_[0];
                faceImg = clerkData.human_img_[1];
                if (ownCostume)
                {
                    bodyImg = clerkData.human_img_[2];
                }
                else if (job_info == 1)
                {
                    bodyImg = instance.job_[Job.BASE_JOB_HALL].human_img_[clerkData.sex_][2];
                }
                else
                {
                    bodyImg = instance.job_[Job.BASE_JOB_KITCHEN].human_img_[clerkData.sex_][2];
                }
                // When not in its own costume, a clerk whose job has flag mask 8 or 16 shows
                // faceImgId_ instead of its own face image.
                if (!ownCostume)
                {
                    if (kairo.unity.util.BitUtil.Check(clerkData.job_.flag_, 8) || kairo.unity.util.BitUtil.Check(clerkData.job_.flag_, 16))
                    {
                        faceImg = clerkData.faceImgId_;
                    }
                }
            }
            else
            {
                // Same costume rule as above, applied to the given job and sex.
                bool jobCostume = false;
                if (job_info == 1)
                {
                    if (kairo.unity.util.BitUtil.Check(job.flag_, 4))
                    {
                        jobCostume = true;
                    }
                }
                else if (kairo.unity.util.BitUtil.Check(job.flag_, 2))
                {
                    jobCostume = true;
                }
                baseImg  = job.human_img_[sex][0];
                faceImg = job.human_img_[sex][1];
                // A job face image of -1 means the caller's head_img is used.
                if (faceImg == (-1))
                {
                    faceImg = head_img;
                }
                if (jobCostume)
                {
                    bodyImg = job.human_img_[sex][2];
                }
                else if (job_info == 1)
                {
                    bodyImg = instance.job_[Job.BASE_JOB_HALL].human_img_[sex][2];
                }
                else
                {
                    bodyImg = instance.job_[Job.BASE_JOB_KITCHEN].human_img_[sex][2];
                }
            }
            int anim_id = human.SetDrawParam(baseImg, faceImg, bodyImg, seb);
            human.Draw(g, dx, dy, anim_id);
        }

        public void Draw_test(kairo.unity.ui.Graphics g)
        {
            int nowStoreIndex = this.apdat_.GetNowStoreIndex();
            Vector humans = this.humans_s[nowStoreIndex];
            for (int i = 0; i < humans.Size(); i++)
            {
                Human human = (Human)humans.ElementAt(i);
                human.Draw_test(g);
            }
        }

        public void Appear_customer(Map map, Human human)
        {
            // Sets state 0 and then advances it with ChangeNextState before the route is queued.
            human.state = 0;
            human.flag_ = kairo.unity.util.BitUtil.On(human.flag_, 2);
            human.business_form = 0;
            human.ChangeNextState();
            Vector appearNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, true);
            MoveNode startNode = null;
            // Picks the first appear node whose ln_older is not 1. If every node has ln_older 1,
            // the last node is used.
            for (int i = 0; i < appearNodes.Size(); i++)
            {
                startNode = (MoveNode)appearNodes.ElementAt(i);
                if (startNode.ln_older != 1)
                {
                    break;
                }
            }
            MoveNode ln_pair = startNode.ln_pair;
            human.moveNode_p1 = startNode;
            human.moveNode_p2 = startNode;
            // line_data is a percentage along the segment from startNode to its ln_pair;
            // RateConvert turns it into x and z. Both segment ends are recorded as moveNode_p1 and
            // moveNode_p2 for SetRouteStart.
            human.line_data = GameUtil.Random(60) + 20;
            human.pos.x_ = (float)GameUtil.RateConvert((float)human.line_data, 0f, 100f, startNode.global_pos.x_, ln_pair.global_pos.x_, true);
            human.pos.z_ = (float)GameUtil.RateConvert((float)human.line_data, 0f, 100f, startNode.global_pos.z_, ln_pair.global_pos.z_, true);
            // The route goes to the first customer entrance node, and the script ends with
            // AddCommandChangeNextState so arriving advances the customer's state.
            Vector entranceNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_ENTRANCE_CUSTOMER, false);
            MoveNode entrance = (MoveNode)entranceNodes.ElementAt(0);
            human.ClearScript();
            this.apdat_.hm.SetRouteStart(map, human, entrance, MoveNode.LINE_MOVE);
            this.apdat_.hm.SetRouteEnd(map, human);
            human.AddCommandChangeNextState();
        }

        public void Appear_customerSub(Map map, Human human)
        {
            // The state change is queued as a command rather than set directly. The position is
            // copied from the leader, so the leader must already be placed.
            human.AddCommandChangeState(11);
            human.flag_ = kairo.unity.util.BitUtil.On(human.flag_, 2);
            human.business_form = 0;
            Human leader = human.group.leader;
            human.pos.x_ = leader.pos.x_;
            human.pos.z_ = leader.pos.z_;
        }

        public void Appear_passerby(Map map, Human human)
        {
            // State 999 marks a passerby; GetAppearNum leaves such humans out of its occupancy
            // counts.
            human.state = 999;
            human.flag_ = kairo.unity.util.BitUtil.On(human.flag_, 2);
            human.business_form = 0;
            // Passersby may start on either kind of appear line, anywhere along it, since
            // line_data covers the whole segment here.
            Vector appearNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, MoveNode.PROPERTY_LINENODE_APPEAR2, true);
            MoveNode startNode = null;
            for (int i = 0; i < appearNodes.Size(); i++)
            {
                startNode = (MoveNode)appearNodes.ElementAt(i);
                if (startNode.ln_older != 1)
                {
                    break;
                }
            }
            MoveNode ln_pair = startNode.ln_pair;
            human.moveNode_p1 = startNode;
            human.moveNode_p2 = startNode;
            human.line_data = GameUtil.Random(101);
            human.pos.x_ = (float)GameUtil.RateConvert((float)human.line_data, 0f, 100f, startNode.global_pos.x_, ln_pair.global_pos.x_, true);
            human.pos.z_ = (float)GameUtil.RateConvert((float)human.line_data, 0f, 100f, startNode.global_pos.z_, ln_pair.global_pos.z_, true);
            // The goal is the first appear node that is not the start and whose ln_older is not 1,
            // so the passerby walks from one line to another and leaves through
            // AddCommandStoreOut.
            Vector goalNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_LINENODE_APPEAR, MoveNode.PROPERTY_LINENODE_APPEAR2, true);
            MoveNode goalNode = null;
            for (int j = 0; j < goalNodes.Size(); j++)
            {
                goalNode = (MoveNode)goalNodes.ElementAt(j);
                if (goalNode.ln_older != 1 && !goalNode.Equals(startNode))
                {
                    break;
                }
            }
            human.ClearScript();
            this.apdat_.hm.SetRouteStart(map, human, goalNode, MoveNode.LINE_MOVE);
            this.apdat_.hm.SetRouteEnd(map, human);
            human.AddCommandStoreOut();
        }

        /// <summary>
        /// Puts a human exactly on a node and computes its screen position. screen_oldPos is set to
        /// the same value, and both segment ends point at the node.
        /// </summary>
        public void SetInitPos(Human human, MoveNode node)
        {
            human.pos.x_ = node.global_pos.x_;
            human.pos.z_ = node.global_pos.z_;
            Camera.ConvertGlobalToScreen(human.pos, human.screen_pos);
            human.screen_oldPos[0] = human.screen_pos[0];
            human.screen_oldPos[1] = human.screen_pos[1];
            human.moveNode_p1 = node;
            human.moveNode_p2 = node;
        }

        /// <summary>
        /// Collects the approach nodes of every table that belongs to a furnished set. Job 1 uses
        /// slots 0 and 1 of toTable_node and job 0 uses slots 2 and 3; reverse_older, 0 or 1,
        /// decides which of each pair comes first. With job 1 and reverse_older 1 the order is slot
        /// 1, then slot 0.
        /// </summary>
        public Vector GetToTableNodes(Map map, int reverse_older, int job)
        {
            if (this.toTable_nodes.Size() > 0)
            {
                this.toTable_nodes.RemoveAllElements();
            }
            Vector tableNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_TABLE, true);
            if (tableNodes.Size() > 0)
            {
                for (int i = 0; i < tableNodes.Size(); i++)
                {
                    MoveNode moveNode = (MoveNode)tableNodes.ElementAt(i);
                    if (moveNode.belong_setMath != null && moveNode.belong_setMath.furniture_set != null)
                    {
                        SetMath belong_setMath = moveNode.belong_setMath;
                        MoveNode[] toTable_node = belong_setMath.toTable_node;
                        if (toTable_node != null)
                        {
                            if (belong_setMath.data[5] == 0)
                            {
                                if (job == 1)
                                {
                                    // A node is added only when it has outgoing edges, so
                                    // unconnected approach points are left out.
                                    if (toTable_node[0 + reverse_older].edges_to.Size() > 0)
                                    {
                                        this.toTable_nodes.AddElement(toTable_node[0 + reverse_older]);
                                    }
                                    if (toTable_node[0 + (1 - reverse_older)].edges_to.Size() > 0)
                                    {
                                        this.toTable_nodes.AddElement(toTable_node[0 + (1 - reverse_older)]);
                                    }
                                }
                                else if (job == 0)
                                {
                                    if (toTable_node[2 + reverse_older].edges_to.Size() > 0)
                                    {
                                        this.toTable_nodes.AddElement(toTable_node[2 + reverse_older]);
                                    }
                                    if (toTable_node[2 + (1 - reverse_older)].edges_to.Size() > 0)
                                    {
                                        this.toTable_nodes.AddElement(toTable_node[2 + (1 - reverse_older)]);
                                    }
                                }
                            }
                            else if (job == 1)
                            {
                                if (toTable_node[0 + reverse_older].edges_to.Size() > 0)
                                {
                                    this.toTable_nodes.AddElement(toTable_node[0 + reverse_older]);
                                }
                                if (toTable_node[0 + (1 - reverse_older)].edges_to.Size() > 0)
                                {
                                    this.toTable_nodes.AddElement(toTable_node[0 + (1 - reverse_older)]);
                                }
                            }
                            else if (job == 0)
                            {
                                if (toTable_node[2 + reverse_older].edges_to.Size() > 0)
                                {
                                    this.toTable_nodes.AddElement(toTable_node[2 + reverse_older]);
                                }
                                if (toTable_node[2 + (1 - reverse_older)].edges_to.Size() > 0)
                                {
                                    this.toTable_nodes.AddElement(toTable_node[2 + (1 - reverse_older)]);
                                }
                            }
                        }
                    }
                }
            }
            return this.toTable_nodes;
        }

        public void Temp_method()
        {
            int buttonPulseOne = -1;
            if (this.canvas_.CheckKeyPulse(1))
            {
                buttonPulseOne = 0;
            }
            else if (this.canvas_.CheckKeyPulse(2))
            {
                buttonPulseOne = 1;
            }
            else if (this.canvas_.CheckKeyPulse(4))
            {
                buttonPulseOne = 2;
            }
            else if (this.canvas_.CheckKeyPulse(8))
            {
                buttonPulseOne = 3;
            }
            else if (this.canvas_.CheckKeyPulse(16))
            {
                buttonPulseOne = 4;
            }
            else if (this.canvas_.CheckKeyPulse(32))
            {
                buttonPulseOne = 5;
            }
            else if (this.canvas_.CheckKeyPulse(64))
            {
                buttonPulseOne = 6;
            }
            else if (this.canvas_.CheckKeyPulse(128))
            {
                buttonPulseOne = 7;
            }
            else if (this.canvas_.CheckKeyPulse(256))
            {
                buttonPulseOne = 8;
            }
            else if (this.canvas_.CheckKeyPulse(512))
            {
                buttonPulseOne = 9;
            }
            if (buttonPulseOne == -1)
            {
                return;
            }
        }

        /// <summary>
        /// Finds a path from where the human stands. A temporary node, moveNode_my, is linked to
        /// both ends of the human's current segment (just one link when both ends are the same
        /// node). It is appended to map.node for the search and unlinked afterwards. The path
        /// indices go into human.route_data.
        /// </summary>
        public bool SetRouteStart(Map map, Human human, MoveNode goal_node, int moveLine_mode)
        {
            int step = 0;
            try
            {
                step = 1;
                if (human.route_data.Size() > 0)
                {
                    human.route_data.RemoveAllElements();
                }
                step = 2;
                step = 3;
                if (human.moveNode_p1.Equals(human.moveNode_p2))
                {
                    human.moveNode_my.edges_to.AddElement(human.moveNode_p1);
                    human.moveNode_my.edges_toParam.AddElement(new int[]
					{
						MoveNode.LINE_MOVE,
						MoveNode.GetMoveNodeDis(human.moveNode_my, human.moveNode_p1)
					});
                }
                else
                {
                    human.moveNode_my.edges_to.AddElement(human.moveNode_p1);
                    human.moveNode_my.edges_toParam.AddElement(new int[]
					{
						MoveNode.LINE_MOVE,
						MoveNode.GetMoveNodeDis(human.moveNode_my, human.moveNode_p1)
					});
                    human.moveNode_my.edges_to.AddElement(human.moveNode_p2);
                    human.moveNode_my.edges_toParam.AddElement(new int[]
					{
						MoveNode.LINE_MOVE,
						MoveNode.GetMoveNodeDis(human.moveNode_my, human.moveNode_p2)
					});
                }
                step = 4;
                RouteSearch routeSearch = RouteSearch.GetInstance();
                // The temporary node is removed from the end of map.node afterwards, so the search
                // must leave it as the last element.
                map.node.AddElement(human.moveNode_my);
                bool result;
                // A null goal gives false without searching, but the cleanup below still runs.
                if (goal_node == null)
                {
                    result = false;
                }
                else
                {
                    result = routeSearch.SetRouteMain(map, human.moveNode_my, goal_node, human.route_data, moveLine_mode, human);
                }
                // The temporary links are cleared so the next search starts from this human's new
                // segment only.
                human.moveNode_my.edges_to.RemoveAllElements();
                human.moveNode_my.edges_toParam.RemoveAllElements();
                map.node.RemoveElementAt(map.node.Size() - 1);
                return result;
            }
            catch (System.Exception ex)
            {
                kairo.unity.util.Log.Info(ex);
            }
            return false;
        }

        /// <summary>
        /// Uses speed_id 0.
        /// </summary>
        public void SetRouteEnd(Map map, Human human)
        {
            this.SetRouteEnd(map, human, 0);
        }

        /// <summary>
        /// Turns route_data into commands. Trimming first drops every node strictly between the
        /// ends of a straight run, so the human walks each straight stretch in one move. Afterwards
        /// the segment ends are reordered to match the first node.
        /// </summary>
        public void SetRouteEnd(Map map, Human human, int speed_id)
        {
            if (human.route_data.Size() > 0)
            {
                // A hall clerk that is not in state 17 or 30 has a one-in-four chance, when skill
                // 20 has an effect for its clerk data, to teleport instead: face direction 2, play
                // a vanish effect, hide with flag mask 1, jump to the last route node, play an
                // appear effect there, then show again.
                if (human.job == 1 && human.state != 17 && human.state != 30 && GameUtil.Random(100) < 25)
                {
                    data.ClerkData clerkData = this.apdat_.clerkData_[human.data_index];
                    if (data.Skill.GetSkillEffect(20, clerkData) != 0)
                    {
                        human.AddCommandChangeDirect(2);
                        human.AddCommandWaitStop(10);
                        human.AddCommandEffect(16, human.map_id, 0, 12, human.screen_pos[0], human.screen_pos[1]);
                        human.AddCommandWait(8);
                        human.AddCommandFlagOn(1);
                        human.AddCommandWait(5);
                        int goalIndex = ((JInteger)human.route_data.LastElement()).IntValue();
                        human.AddCommandMoveNinja(goalIndex);
                        MoveNode goalNode = map.move_node[goalIndex];
                        Camera.ConvertGlobalToScreen(goalNode.global_pos, this.temp_screenPos);
                        human.AddCommandEffect(17, human.map_id, 10, 8, this.temp_screenPos[0], this.temp_screenPos[1]);
                        human.AddCommandChangeDirect(2);
                        human.AddCommandWaitStop(10);
                        human.AddCommandFlagOff(1);
                        human.AddCommandWait(5);
                        // The teleport path returns here, so no move commands are queued and
                        // moveNode_p1 and moveNode_p2 stay as they are.
                        return;
                    }
                }
            }
            else if (kairo.common.cfg.Config.PRINT)
            {
                kairo.unity.util.Log.Info("■HumanManager.java setRouteEnd() human.route_data.size() == 0", null);
            }
            // First pass merges runs sharing INFO_X and the same cell % 4. For a route a,b,c,d
            // where a, b and c match but d does not, the scan reaches d, removes b, and leaves
            // a,c,d; c stays as the last matching node before the turn.
            for (int i = 0; i < human.route_data.Size() - 1; i++)
            {
                int index = ((JInteger)human.route_data.ElementAt(i)).IntValue();
                MoveNode fromNode = map.move_node[index];
                int toIndex = ((JInteger)human.route_data.ElementAt(i + 1)).IntValue();
                MoveNode toNode = map.move_node[toIndex];
                if (fromNode.data[MoveNode.INFO_X] == toNode.data[MoveNode.INFO_X] && fromNode.data[MoveNode.INFO_CELL] % 4 == toNode.data[MoveNode.INFO_CELL] % 4)
                {
                    for (int j = i + 2; j < human.route_data.Size(); j++)
                    {
                        toIndex = ((JInteger)human.route_data.ElementAt(j)).IntValue();
                        toNode = map.move_node[toIndex];
                        if (fromNode.data[MoveNode.INFO_X] != toNode.data[MoveNode.INFO_X] || fromNode.data[MoveNode.INFO_CELL] % 4 != toNode.data[MoveNode.INFO_CELL] % 4)
                        {
                            for (int k = j - 2; k > i; k--)
                            {
                                human.route_data.RemoveElementAt(k);
                            }
                            break;
                        }
                        // When the matching run reaches the end of the route, every node between
                        // the start and the last one is removed.
                        if (j == human.route_data.Size() - 1)
                        {
                            for (int l = j - 1; l > i; l--)
                            {
                                human.route_data.RemoveElementAt(l);
                            }
                            break;
                        }
                    }
                }
            }
            // Second pass does the same for runs sharing INFO_Y and the same cell / 4, working on
            // the route the first pass already shortened.
            for (int m = 0; m < human.route_data.Size() - 1; m++)
            {
                int index = ((JInteger)human.route_data.ElementAt(m)).IntValue();
                MoveNode fromNode = map.move_node[index];
                int toIndex = ((JInteger)human.route_data.ElementAt(m + 1)).IntValue();
                MoveNode toNode = map.move_node[toIndex];
                if (fromNode.data[MoveNode.INFO_Y] == toNode.data[MoveNode.INFO_Y] && fromNode.data[MoveNode.INFO_CELL] / 4 == toNode.data[MoveNode.INFO_CELL] / 4)
                {
                    for (int n = m + 2; n < human.route_data.Size(); n++)
                    {
                        toIndex = ((JInteger)human.route_data.ElementAt(n)).IntValue();
                        toNode = map.move_node[toIndex];
                        if (fromNode.data[MoveNode.INFO_Y] != toNode.data[MoveNode.INFO_Y] || fromNode.data[MoveNode.INFO_CELL] / 4 != toNode.data[MoveNode.INFO_CELL] / 4)
                        {
                            for (int k = n - 2; k > m; k--)
                            {
                                human.route_data.RemoveElementAt(k);
                            }
                            break;
                        }
                        if (n == human.route_data.Size() - 1)
                        {
                            for (int l = n - 1; l > m; l--)
                            {
                                human.route_data.RemoveElementAt(l);
                            }
                            break;
                        }
                    }
                }
            }
            // One move command per remaining node, all at the given speed.
            for (int r = 0; r < human.route_data.Size(); r++)
            {
                int nodeIndex = ((JInteger)human.route_data.ElementAt(r)).IntValue();
                human.AddCommandMoveOnSpeed(nodeIndex, speed_id);
            }
            // If the first route node is not moveNode_p2, the two ends are swapped.
            if (human.route_data.Size() > 0)
            {
                int firstIndex = ((JInteger)human.route_data.ElementAt(0)).IntValue();
                if (!human.moveNode_p2.Equals(map.move_node[firstIndex]))
                {
                    MoveNode swap = human.moveNode_p1;
                    human.moveNode_p1 = human.moveNode_p2;
                    human.moveNode_p2 = swap;
                }
            }
        }

        /// <summary>
        /// Returns the lowest id not used by any human in the store, restarting the scan after each
        /// hit. With ids 0, 1 and 3 in use it returns 2. The result is never negative.
        /// </summary>
        public int GetHumanId(int nowStore_index)
        {
            Vector humans = this.humans_s[nowStore_index];
            int id = 0;
            while (true)
            {
                bool free = true;
                for (int i = 0; i < humans.Size(); i++)
                {
                    Human human = (Human)humans.ElementAt(i);
                    if (human.id == id)
                    {
                        id++;
                        free = false;
                        break;
                    }
                }
                if (free)
                {
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// Walks free ids upward, counting down num at each one, and returns whether the num-th
        /// free id is below max. With ids 0 and 2 used, num 3 and max 5, the free ids are 1, 3 and
        /// 4, and 4 &lt; 5 gives true.
        /// </summary>
        public bool ChHumanIdCapacity(int nowStore_index, int num, int max)
        {
            Vector humans = this.humans_s[nowStore_index];
            int id = 0;
            while (true)
            {
                bool free = true;
                for (int i = 0; i < humans.Size(); i++)
                {
                    Human human = (Human)humans.ElementAt(i);
                    if (human.id == id)
                    {
                        id++;
                        free = false;
                        break;
                    }
                }
                if (free)
                {
                    num--;
                    if (num <= 0)
                    {
                        if (id < max)
                        {
                            return true;
                        }
                        return false;
                    }
                    id++;
                }
            }
        }

        /// <summary>
        /// Same lowest-free-id search as GetHumanId, over the store's clerks.
        /// </summary>
        public int GetClerkId(int nowStore_index)
        {
            Vector clerks = this.clerks_s[nowStore_index];
            int id = 0;
            while (true)
            {
                bool free = true;
                for (int i = 0; i < clerks.Size(); i++)
                {
                    Human human = (Human)clerks.ElementAt(i);
                    if (human.id == id)
                    {
                        id++;
                        free = false;
                        break;
                    }
                }
                if (free)
                {
                    break;
                }
            }
            return id;
        }

        /// <summary>
        /// Linear search by id; returns null when no human in the store has it.
        /// </summary>
        public Human GetHumanFromId(int nowStore_index, int human_id)
        {
            Vector humans = this.humans_s[nowStore_index];
            for (int i = 0; i < humans.Size(); i++)
            {
                Human human = (Human)humans.ElementAt(i);
                if (human.id == human_id)
                {
                    return human;
                }
            }
            return null;
        }

        public Human GetClerkFromId(int nowStore_index, int human_id)
        {
            Vector clerks = this.clerks_s[nowStore_index];
            for (int i = 0; i < clerks.Size(); i++)
            {
                Human human = (Human)clerks.ElementAt(i);
                if (human.id == human_id)
                {
                    return human;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on data_index rather than id; returns the first match or null.
        /// </summary>
        public Human GetClerkFromClerkId(int nowStore_index, int clerkData_id)
        {
            Vector clerks = this.clerks_s[nowStore_index];
            for (int i = 0; i < clerks.Size(); i++)
            {
                Human human = (Human)clerks.ElementAt(i);
                if (human.data_index == clerkData_id)
                {
                    return human;
                }
            }
            return null;
        }

        /// <summary>
        /// Queues a cooking dish for a table. Its counter is the base cook time scaled down by
        /// kitchen staffing.
        /// </summary>
        public void OlderDish(int nowStore_index, int table_index, int menu_id)
        {
            Vector dishList = this.dishs[nowStore_index];
            int cookTime = Human.COOK_TIME_BASE;
            data.Store store = this.p_data.now_store[nowStore_index];
            int kitchenCount = 0;
            // Counts the occupied kitchen slots of the store; -1 marks an empty slot.
            for (int i = 0; i < store.clerk_kitchen.Length; i++)
            {
                if (store.clerk_kitchen[i] != -1)
                {
                    kitchenCount++;
                }
            }
            int speedRate = GameUtil.RateConvert(kitchenCount, 1, 5, 100, 300, true);
            // cookTime = cookTime * 100 / speedRate in integer math. A speedRate of 200 halves the
            // base time, and 300 cuts it to a third, rounded down.
            cookTime = cookTime * 100 / speedRate;
            dishList.AddElement(new int[]
			{
				table_index,
				0,
				cookTime,
				menu_id
			});
        }

        /// <summary>
        /// Removes every dish for the table, walking backwards so that removals do not skip
        /// entries.
        /// </summary>
        public void FinishDish(int nowStore_index, int table_index)
        {
            Vector dishList = this.dishs[nowStore_index];
            for (int i = dishList.Size() - 1; i >= 0; i--)
            {
                int[] dish = (int[])dishList.ElementAt(i);
                if (dish[0] == table_index)
                {
                    dishList.RemoveElementAt(i);
                }
            }
        }

        /// <summary>
        /// Changes only the first dish for the table and resets its counter to 0, from which Update
        /// counts down to measure the wait in the new state. Nothing happens when no dish matches.
        /// </summary>
        public void ChageDishState(int nowStore_index, int table_id, int next_state)
        {
            Vector dishList = this.dishs[nowStore_index];
            int[] dish = null;
            for (int i = 0; i < dishList.Size(); i++)
            {
                int[] candidate = (int[])dishList.ElementAt(i);
                if (candidate[0] == table_id)
                {
                    dish = candidate;
                    break;
                }
            }
            if (dish == null)
            {
                return;
            }
            dish[1] = next_state;
            dish[2] = 0;
        }

        /// <summary>
        /// Appends this frame's tasks for one store. Task_main clears the list first, so no task is
        /// carried over between frames.
        /// </summary>
        private void Task_list(int nowStore_index, Map map)
        {
            Vector taskList = this.tasks[nowStore_index];
            Vector dishList = this.dishs[nowStore_index];
            // Caps per frame: at most three seasoning tasks, three kitchen carry tasks and seven
            // carry-to-table tasks, taken in dish list order.
            int seasoningLeft = 3;
            int carryInKitchenLeft = 3;
            int carryLeft = 7;
            for (int i = 0; i < dishList.Size(); i++)
            {
                int[] dish = (int[])dishList.ElementAt(i);
                // The seasoning and kitchen carry tasks get priority 0; their target is the dish's
                // table index.
                if (dish[1] == 1 || dish[1] == 2)
                {
                    if (seasoningLeft > 0)
                    {
                        seasoningLeft--;
                        taskList.AddElement(new int[]
						{
							1,
							0,
							dish[0]
						});
                    }
                }
                else if (dish[1] == 3 || dish[1] == 4)
                {
                    if (carryInKitchenLeft > 0)
                    {
                        carryInKitchenLeft--;
                        taskList.AddElement(new int[]
						{
							2,
							0,
							dish[0]
						});
                    }
                }
                else if ((dish[1] == 5 || dish[1] == 6) && carryLeft > 0)
                {
                    carryLeft--;
                    // Carry priority grows with waiting time. A dish whose counter was reset to 0
                    // and has since ticked 30 frames holds -30, giving 30 * 150 / 10 = 450.
                    taskList.AddElement(new int[]
					{
						3,
						-dish[2] * HumanManager.PRIORITY_LEVEL_CARRY / 10,
						dish[0]
					});
                }
            }
            // Order tasks cover at most five set cells in state 2, in cell order. Priority is
            // state_cnt * 10 / 10, so it equals the wait count, and the target is the cell index.
            int olderLeft = 5;
            for (int j = 0; j < map.setmath_node.Length; j++)
            {
                SetMath setMath = map.setmath_node[j];
                if (setMath.state == 2)
                {
                    taskList.AddElement(new int[]
					{
						0,
						setMath.state_cnt * HumanManager.PRIORITY_LEVEL_OLDER / 10,
						setMath.index
					});
                    olderLeft--;
                    if (olderLeft <= 0)
                    {
                        break;
                    }
                }
            }
            // Only one register task is made, weighted by the longest state_cnt among cells in
            // state 10. A wait of 12 gives 12 * 200 / 10 = 240.
            int regiWait = 0;
            for (int k = 0; k < map.setmath_node.Length; k++)
            {
                SetMath regiMath = map.setmath_node[k];
                if (regiMath.state == 10 && regiWait < regiMath.state_cnt)
                {
                    regiWait = regiMath.state_cnt;
                }
            }
            if (regiWait > 0)
            {
                taskList.AddElement(new int[]
				{
					4,
					regiWait * HumanManager.PRIORITY_LEVEL_REGI / 10,
					0
				});
            }
            // A door task is made only while map flag mask 4 is set, GetGameSec() / 6 is from
            // OPEN_TIME - 1 up to CLOSE_TIME, and no clerk is already in state 29.
            if (kairo.unity.util.BitUtil.Check(map.flag_, 4))
            {
                int hour = this.apdat_.frmGame_.GetGameSec() / 6;
                if (hour >= GameForm.OPEN_TIME - 1 && hour < GameForm.CLOSE_TIME)
                {
                    bool opening = false;
                    Vector clerks_s = this.GetClerks_s(map.nowStoreIndex);
                    for (int l = 0; l < clerks_s.Size(); l++)
                    {
                        Human human = (Human)clerks_s.ElementAt(l);
                        if (human.state == 29)
                        {
                            opening = true;
                            break;
                        }
                    }
                    if (!opening)
                    {
                        taskList.AddElement(new int[]
						{
							6,
							0,
							0
						});
                    }
                }
            }
        }

        /// <summary>
        /// Removes tasks that clerks are already working on, and drops those clerks from the free
        /// list, so Task_main does not hand the same work out twice.
        /// </summary>
        private void Task_deleteInMoveSolution(int nowStore_index, Map map)
        {
            Vector taskList = this.tasks[nowStore_index];
            Vector dishList = this.dishs[nowStore_index];
            Vector clerkList = this.t_clerks[nowStore_index];
            for (int i = clerkList.Size() - 1; i >= 0; i--)
            {
                Human human = (Human)clerkList.ElementAt(i);
                if (human.job_info == 1)
                {
                    if (human.state == 18)
                    {
                        // Clerks for which ChClerkTargetSmIndexSize returns true are skipped and
                        // keep their place in the free list.
                        if (human.ChClerkTargetSmIndexSize())
                        {
                            continue;
                        }
                        int smIndex = ((JInteger)human.clerk_targetSmIndex.ElementAt(0)).IntValue();
                        SetMath setMath = map.GetSetMathObj(smIndex);
                        for (int j = taskList.Size() - 1; j >= 0; j--)
                        {
                            int[] task = (int[])taskList.ElementAt(j);
                            // A clerk in state 18 cancels the order task for its first target
                            // cell. It leaves the free list only when such a task exists.
                            if (task[0] == 0 && task[2] == setMath.index)
                            {
                                taskList.RemoveElementAt(j);
                                clerkList.RemoveElementAt(i);
                                break;
                            }
                        }
                    }
                    else if (human.state == 20 || human.state == 21 || human.state == 22)
                    {
                        int[] dish = null;
                        // State 22 only needs at least one target; states 20 and 21 go through
                        // ChClerkTargetSmIndexSize.
                        if (human.state == 22)
                        {
                            if (human.clerk_targetSmIndex.Size() == 0)
                            {
                                continue;
                            }
                        }
                        else if (human.ChClerkTargetSmIndexSize())
                        {
                            continue;
                        }
                        Human fullClerk = null;
                        for (int k = 0; k < human.clerk_targetSmIndex.Size(); k++)
                        {
                            int targetIndex = ((JInteger)human.clerk_targetSmIndex.ElementAt(k)).IntValue();
                            for (int l = 0; l < dishList.Size(); l++)
                            {
                                dish = (int[])dishList.ElementAt(l);
                                if (targetIndex == dish[0])
                                {
                                    for (int m = taskList.Size() - 1; m >= 0; m--)
                                    {
                                        int[] task = (int[])taskList.ElementAt(m);
                                        if (task[0] == 3 && task[2] == dish[0])
                                        {
                                            taskList.RemoveElementAt(m);
                                            data.ClerkData clerkData = this.apdat_.clerkData_[human.data_index];
                                            // A carrying clerk leaves the free list only once its
                                            // targets reach its GetDishCarryNum limit. Below that
                                            // it stays free and can take more carry tasks.
                                            if (human.clerk_targetSmIndex.Size() >= clerkData.GetDishCarryNum())
                                            {
                                                fullClerk = human;
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        if (fullClerk != null)
                        {
                            clerkList.RemoveElement(fullClerk);
                        }
                    }
                    else if (human.state == 26 || human.state == 27 || human.state == 28)
                    {
                        // A clerk in a register state cancels the single register task.
                        for (int n = taskList.Size() - 1; n >= 0; n--)
                        {
                            int[] task = (int[])taskList.ElementAt(n);
                            if (task[0] == 4)
                            {
                                taskList.RemoveElementAt(n);
                                clerkList.RemoveElementAt(i);
                                break;
                            }
                        }
                    }
                    else if (human.state == 29)
                    {
                        // A clerk in state 29 cancels the door task.
                        for (int n = taskList.Size() - 1; n >= 0; n--)
                        {
                            int[] task = (int[])taskList.ElementAt(n);
                            if (task[0] == 6)
                            {
                                taskList.RemoveElementAt(n);
                                clerkList.RemoveElementAt(i);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Kitchen clerks: state 32 cancels the seasoning task and state 31 the kitchen
                    // carry task for their first target.
                    if (human.state == 32)
                    {
                        if (human.ChClerkTargetSmIndexSize())
                        {
                            continue;
                        }
                        int targetIndex = ((JInteger)human.clerk_targetSmIndex.ElementAt(0)).IntValue();
                        for (int j = taskList.Size() - 1; j >= 0; j--)
                        {
                            int[] task = (int[])taskList.ElementAt(j);
                            if (task[0] == 1 && task[2] == targetIndex)
                            {
                                taskList.RemoveElementAt(j);
                                clerkList.RemoveElementAt(i);
                                break;
                            }
                        }
                    }
                    if (human.state == 31)
                    {
                        if (human.ChClerkTargetSmIndexSize())
                        {
                            continue;
                        }
                        int targetIndex = ((JInteger)human.clerk_targetSmIndex.ElementAt(0)).IntValue();
                        for (int j = taskList.Size() - 1; j >= 0; j--)
                        {
                            int[] task = (int[])taskList.ElementAt(j);
                            if (task[0] == 2 && task[2] == targetIndex)
                            {
                                taskList.RemoveElementAt(j);
                                clerkList.RemoveElementAt(i);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores each free clerk's squared x and z distance to goal_pos as an int, then sorts from
        /// farthest to nearest. Task_main scans the list from the end, so the nearest eligible
        /// clerk is tried first.
        /// </summary>
        private void Task_sortTClerkGoalPos(int nowStore_index, kairo.unity.m3d4.util3d.Vector3D goal_pos)
        {
            Vector clerkList = this.t_clerks[nowStore_index];
            for (int i = 0; i < clerkList.Size(); i++)
            {
                Human human = (Human)clerkList.ElementAt(i);
                human.clerk_tempDis = (int)((goal_pos.x_ - human.pos.x_) * (goal_pos.x_ - human.pos.x_) + (goal_pos.z_ - human.pos.z_) * (goal_pos.z_ - human.pos.z_));
            }
            for (int j = 0; j < clerkList.Size() - 1; j++)
            {
                for (int k = clerkList.Size() - 1; k > j; k--)
                {
                    Human front = (Human)clerkList.ElementAt(j);
                    Human back = (Human)clerkList.ElementAt(k);
                    if (back.clerk_tempDis > front.clerk_tempDis)
                    {
                        clerkList.SetElementAt(back, j);
                        clerkList.SetElementAt(front, k);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the task list, gathers all clerks, drops those already busy or not idle, sorts
        /// the tasks, and assigns each in turn to the nearest suitable free clerk. Assigned tasks
        /// stay in the list but are rebuilt from scratch next frame.
        /// </summary>
        private void Task_main(int nowStore_index)
        {
            Vector taskList = this.tasks[nowStore_index];
            Vector freeClerks = this.t_clerks[nowStore_index];
            Vector clerkList = this.clerks_s[nowStore_index];
            Map map = this.apdat_.GetMaps()[nowStore_index];
            if (taskList.Size() > 0)
            {
                taskList.RemoveAllElements();
            }
            if (freeClerks.Size() > 0)
            {
                freeClerks.RemoveAllElements();
            }
            this.Task_list(nowStore_index, map);
            if (taskList.Size() == 0)
            {
                return;
            }
            // Every clerk starts as a candidate; the filtering steps below narrow the list.
            for (int i = 0; i < clerkList.Size(); i++)
            {
                Human clerk = (Human)clerkList.ElementAt(i);
                freeClerks.AddElement(clerk);
            }
            this.Task_deleteInMoveSolution(nowStore_index, map);
            // Only idle clerks stay: hall clerks in state 17 or 20 (20 can still take more
            // dishes), and kitchen clerks with job_info 2 or 3 in state 30.
            for (int j = freeClerks.Size() - 1; j >= 0; j--)
            {
                Human clerk = (Human)freeClerks.ElementAt(j);
                if (clerk.job_info == 1)
                {
                    if (clerk.state != 17 && clerk.state != 20)
                    {
                        freeClerks.RemoveElement(clerk);
                    }
                }
                else if (clerk.job_info == 2)
                {
                    if (clerk.state != 30)
                    {
                        freeClerks.RemoveElement(clerk);
                    }
                }
                else if (clerk.job_info == 3 && clerk.state != 30)
                {
                    freeClerks.RemoveElement(clerk);
                }
            }
            if (taskList.Size() == 0)
            {
                return;
            }
            if (freeClerks.Size() == 0)
            {
                return;
            }
            // Exchange sort by task[1], highest priority first; tasks are handed out from the head,
            // so equal priorities go oldest dish first.
            for (int k = 0; k < taskList.Size() - 1; k++)
            {
                for (int l = taskList.Size() - 1; l > k; l--)
                {
                    int[] front = (int[])taskList.ElementAt(k);
                    int[] back = (int[])taskList.ElementAt(l);
                    if (back[1] > front[1])
                    {
                        taskList.SetElementAt(back, k);
                        taskList.SetElementAt(front, l);
                    }
                }
            }
            // Stops as soon as no free clerk is left; tasks not assigned this frame come back next
            // frame.
            for (int m = 0; m < taskList.Size(); m++)
            {
                if (freeClerks.Size() == 0 || taskList.Size() == 0)
                {
                    break;
                }
                int[] task = (int[])taskList.ElementAt(m);
                int nodeIndex;
                Human candidate;
                if (task[0] == 0)
                {
                    SetMath setMath = map.setmath_node[task[2]];
                    // The cell is checked again because its state may have changed since Task_list
                    // ran.
                    if (setMath.state == 2)
                    {
                        Camera.ConvertAddressAndCellToGlobal(nowStore_index, setMath.data[2], setMath.data[3], setMath.data[4], this.temp_globalPos);
                        this.Task_sortTClerkGoalPos(nowStore_index, this.temp_globalPos);
                        for (int n = freeClerks.Size() - 1; n >= 0; n--)
                        {
                            candidate = (Human)freeClerks.ElementAt(n);
                            // Only a hall clerk with no targets takes an order; it moves to state
                            // 18 with the cell as its target.
                            if (candidate.job_info == 1)
                            {
                                if (candidate.clerk_targetSmIndex.Size() <= 0)
                                {
                                    candidate.ClearScript();
                                    candidate.AddCommandChangeSeb(0);
                                    candidate.clerk_targetSmIndex.AddElement(new JInteger(setMath.index));
                                    candidate.ChangeState(18);
                                    freeClerks.RemoveElementAt(n);
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (task[0] == 3)
                {
                    // Distances are measured to the first dish pickup node.
                    Vector dishGetNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
                    MoveNode dishGetNode = (MoveNode)dishGetNodes.ElementAt(0);
                    Camera.ConvertAddressAndCellToGlobal(nowStore_index, dishGetNode.data[2], dishGetNode.data[3], dishGetNode.data[4], this.temp_globalPos);
                    this.Task_sortTClerkGoalPos(nowStore_index, this.temp_globalPos);
                    for (int n = freeClerks.Size() - 1; n >= 0; n--)
                    {
                        candidate = (Human)freeClerks.ElementAt(n);
                        if (candidate.job_info == 1)
                        {
                            // The nearest hall clerk always takes the dish: an empty-handed one
                            // starts state 20, while one already carrying just adds this table to
                            // its targets.
                            if (candidate.clerk_targetSmIndex.Size() == 0)
                            {
                                candidate.ClearScript();
                                candidate.AddCommandChangeSeb(0);
                                candidate.clerk_targetSmIndex.AddElement(new JInteger(task[2]));
                                candidate.ChangeState(20);
                            }
                            else
                            {
                                candidate.clerk_targetSmIndex.AddElement(new JInteger(task[2]));
                            }
                            data.ClerkData clerkData = this.apdat_.clerkData_[candidate.data_index];
                            // The clerk stays free until its targets reach the carry limit, so
                            // later carry tasks can go to the same clerk.
                            if (candidate.clerk_targetSmIndex.Size() >= clerkData.GetDishCarryNum())
                            {
                                freeClerks.RemoveElementAt(n);
                            }
                            break;
                        }
                    }
                }
                else if (task[0] == 1)
                {
                    Vector kitchenNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, false);
                    MoveNode kitchenNode = null;
                    // Uses the kitchen node with option mask 2048. If none has it, the loop ends
                    // on the last kitchen node, and kitchenNode is null only when there are no
                    // kitchen nodes.
                    for (nodeIndex = 0; nodeIndex < kitchenNodes.Size(); nodeIndex++)
                    {
                        kitchenNode = (MoveNode)kitchenNodes.ElementAt(nodeIndex);
                        if (kairo.unity.util.BitUtil.Check(kitchenNode.option, 2048))
                        {
                            break;
                        }
                    }
                    if (kitchenNode == null)
                    {
                        continue;
                    }
                    Camera.ConvertAddressAndCellToGlobal(nowStore_index, kitchenNode.data[2], kitchenNode.data[3], kitchenNode.data[4], this.temp_globalPos);
                    this.Task_sortTClerkGoalPos(nowStore_index, this.temp_globalPos);
                    bool assigned = false;
                    for (int n = freeClerks.Size() - 1; n >= 0; n--)
                    {
                        // Each candidate is considered on an 80 percent roll, so a task can go to
                        // a farther cook or to nobody this frame.
                        if (GameUtil.Random(100) < 80)
                        {
                            candidate = (Human)freeClerks.ElementAt(n);
                            if (candidate.job_info == 2)
                            {
                                if (candidate.clerk_targetSmIndex.Size() <= 0)
                                {
                                    assigned = true;
                                    candidate.ClearScript();
                                    candidate.AddCommandChangeState(32);
                                    candidate.clerk_targetSmIndex.AddElement(new JInteger(task[2]));
                                    freeClerks.RemoveElementAt(n);
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (task[0] == 2)
                {
                    Vector kitchenNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, false);
                    MoveNode kitchenNode = null;
                    for (nodeIndex = 0; nodeIndex < kitchenNodes.Size(); nodeIndex++)
                    {
                        kitchenNode = (MoveNode)kitchenNodes.ElementAt(nodeIndex);
                        // Kitchen carrying measures distance to the kitchen node with option mask
                        // 16, found the same way as above.
                        if (kairo.unity.util.BitUtil.Check(kitchenNode.option, 16))
                        {
                            break;
                        }
                    }
                    if (kitchenNode == null)
                    {
                        continue;
                    }
                    Camera.ConvertAddressAndCellToGlobal(nowStore_index, kitchenNode.data[2], kitchenNode.data[3], kitchenNode.data[4], this.temp_globalPos);
                    this.Task_sortTClerkGoalPos(nowStore_index, this.temp_globalPos);
                    bool useTrial = false;
                    // When the store has a trial kitchen clerk, only job_info 3 clerks take this
                    // task; otherwise only job_info 2 clerks do.
                    if (this.p_data.now_store[nowStore_index].ChExistKitTrial())
                    {
                        useTrial = true;
                    }
                    bool assigned = false;
                    for (int n = freeClerks.Size() - 1; n >= 0; n--)
                    {
                        if (GameUtil.Random(100) < 80)
                        {
                            candidate = (Human)freeClerks.ElementAt(n);
                            if (useTrial)
                            {
                                if (candidate.job_info != 3)
                                {
                                    continue;
                                }
                            }
                            else if (candidate.job_info != 2)
                            {
                                continue;
                            }
                            if (candidate.clerk_targetSmIndex.Size() <= 0)
                            {
                                assigned = true;
                                candidate.ClearScript();
                                candidate.AddCommandChangeState(31);
                                candidate.clerk_targetSmIndex.AddElement(new JInteger(task[2]));
                                freeClerks.RemoveElementAt(n);
                                break;
                            }
                        }
                    }
                }
                else if (task[0] == 4)
                {
                    // The nearest empty-handed hall clerk is sent to the register through state
                    // 26.
                    Vector regiNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_REGI_CLERK, false);
                    MoveNode regiNode = (MoveNode)regiNodes.ElementAt(0);
                    Camera.ConvertAddressAndCellToGlobal(nowStore_index, regiNode.data[2], regiNode.data[3], regiNode.data[4], this.temp_globalPos);
                    this.Task_sortTClerkGoalPos(nowStore_index, this.temp_globalPos);
                    for (int n = freeClerks.Size() - 1; n >= 0; n--)
                    {
                        candidate = (Human)freeClerks.ElementAt(n);
                        if (candidate.job_info == 1)
                        {
                            if (candidate.clerk_targetSmIndex.Size() <= 0)
                            {
                                candidate.ClearScript();
                                candidate.AddCommandChangeSeb(0);
                                candidate.ChangeState(26);
                                freeClerks.RemoveElementAt(n);
                                break;
                            }
                        }
                    }
                }
                else if (task[0] == 5)
                {
                    // A stage cell in state 6 gets one performer. The cell moves to state 7 and
                    // records the clerk's data id, so it is not offered again.
                    SetMath stageMath = map.setmath_node[task[2]];
                    if (stageMath.state == 6)
                    {
                        Camera.ConvertAddressAndCellToGlobal(nowStore_index, stageMath.data[2], stageMath.data[3], stageMath.data[4], this.temp_globalPos);
                        this.Task_sortTClerkGoalPos(nowStore_index, this.temp_globalPos);
                        for (int n = freeClerks.Size() - 1; n >= 0; n--)
                        {
                            candidate = (Human)freeClerks.ElementAt(n);
                            if (candidate.job_info == 1)
                            {
                                if (candidate.clerk_targetSmIndex.Size() <= 0)
                                {
                                    candidate.ClearScript();
                                    candidate.AddCommandChangeSeb(0);
                                    stageMath.ChangeState(7);
                                    data.ClerkData performer = this.apdat_.clerkData_[candidate.data_index];
                                    stageMath.performerClerkId_ = performer.id_;
                                    candidate.clerk_targetSmIndex.AddElement(new JInteger(stageMath.index));
                                    candidate.ChangeState(23);
                                    freeClerks.RemoveElementAt(n);
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (task[0] == 6)
                {
                    // The door job is a full script: walk to the door node, wait until second
                    // OPEN_TIME * 6 - 1, clear map flag mask 4, make every clerk speak, face
                    // direction 2, run the register command, then go back to the dish pickup node
                    // in state 17.
                    Vector doorNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_CLERK_OPENAUTODOOR, false);
                    MoveNode doorNode = (MoveNode)doorNodes.ElementAt(0);
                    Camera.ConvertAddressAndCellToGlobal(nowStore_index, doorNode.data[MoveNode.INFO_X], doorNode.data[MoveNode.INFO_Y], doorNode.data[MoveNode.INFO_CELL], this.temp_globalPos);
                    this.Task_sortTClerkGoalPos(nowStore_index, this.temp_globalPos);
                    for (int n = freeClerks.Size() - 1; n >= 0; n--)
                    {
                        candidate = (Human)freeClerks.ElementAt(n);
                        if (candidate.job_info == 1)
                        {
                            if (candidate.clerk_targetSmIndex.Size() <= 0)
                            {
                                // The route is checked first; when none is found the next clerk is
                                // tried and nothing in this clerk's script changes.
                                bool routeFound = this.apdat_.hm.SetRouteStart(map, candidate, doorNode, MoveNode.LINE_RETURN);
                                if (routeFound)
                                {
                                    candidate.ClearScript();
                                    candidate.AddCommandChangeState(29);
                                    candidate.AddCommandChangeSeb(0);
                                    this.apdat_.hm.SetRouteEnd(map, candidate);
                                    candidate.AddCommandWaitUntilSec(GameForm.OPEN_TIME * 6 - 1);
                                    // Clearing map flag mask 4 also stops Task_list from making
                                    // new door tasks.
                                    candidate.AddCommandMapFlagOff(4);
                                    candidate.AddCommandClerkAllFukidashi(0, 27, GameUtil.Random(Human.ef_fukiMessage[27].Length), candidate.map_id, Human.ef_fukiRate[27]);
                                    candidate.AddCommandChangeDirect(2);
                                    candidate.AddCommandWait(4);
                                    candidate.AddCommandChangeSeb(9);
                                    candidate.AddCommandRegi(false);
                                    candidate.AddCommandChangeSeb(0);
                                    Vector dishGetNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
                                    if (dishGetNodes.Size() > 0)
                                    {
                                        MoveNode dishGetNode = (MoveNode)dishGetNodes.ElementAt(0);
                                        candidate.AddCommandMoveSearch(dishGetNode.data[MoveNode.INFO_ID], MoveNode.LINE_RETURN);
                                        candidate.AddCommandChangeState(17);
                                    }
                                    freeClerks.RemoveElementAt(n);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a clerk at the staff return node and routes it to its post. It joins the store
        /// only if a route is found.
        /// </summary>
        public void AddClerk(int nowStore_index, int job_info, int clerkData_index)
        {
            Map map = this.apdat_.GetMaps()[nowStore_index];
            Vector clerkList = this.clerks_s[nowStore_index];
            // A kitchen request becomes job_info 2 or 3 through JudgeKitchenJobInfo, keeping the
            // two kinds of kitchen clerk balanced.
            if (job_info == 2)
            {
                job_info = this.JudgeKitchenJobInfo(clerkList);
            }
            Human human  = new Human();
            human.Init(this.GetClerkId(nowStore_index), nowStore_index, 1, job_info, clerkData_index);
            human.state = 16;
            human.flag_ = kairo.unity.util.BitUtil.On(human.flag_, 34);
            human.business_form = 0;
            data.ClerkData clerkData = this.apdat_.clerkData_[human.data_index];
            // The bit 1 << save_.ints[2] in goWorkMonthNum_ records attendance. Its first setting
            // adds one salary_ to totalSalary_, and this happens before the route check, so it
            // applies even when the clerk is not added below.
            if (!kairo.unity.util.BitUtil.Check(clerkData.goWorkMonthNum_, 1 << this.apdat_.save_.ints[2]))
            {
                clerkData.goWorkMonthNum_ = kairo.unity.util.BitUtil.On(clerkData.goWorkMonthNum_, 1 << this.apdat_.save_.ints[2]);
                clerkData.totalSalary_ += clerkData.salary_;
            }
            Vector returnNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_RETURN_CLERK, false);
            MoveNode returnNode = (MoveNode)returnNodes.ElementAt(0);
            this.SetInitPos(human, returnNode);
            human.ClearScript();
            human.AddCommandChangeSeb(0);
            human.AddCommandFlagOff(1);
            bool b = false;
            // Hall clerks head for the dish pickup node and end in state 17.
            if (job_info == 1)
            {
                Vector dishGetNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_DISH_GET, false);
                MoveNode dishGetNode = (MoveNode)dishGetNodes.ElementAt(0);
                b = this.apdat_.hm.SetRouteStart(map, human, dishGetNode, MoveNode.LINE_MOVE);
                this.apdat_.hm.SetRouteEnd(map, human);
                human.AddCommandChangeState(17);
            }
            else
            {
                // Kitchen clerks try each kitchen node in order and take the first reachable one,
                // ending in state 30.
                Vector kitchenNodes = map.GetMoveNodeFromProperty(MoveNode.PROPERTY_KITCHEN, true);
                for (int i = 0; i < kitchenNodes.Size(); i++)
                {
                    MoveNode kitchenNode = (MoveNode)kitchenNodes.ElementAt(i);
                    b = this.apdat_.hm.SetRouteStart(map, human, kitchenNode, MoveNode.LINE_MOVE);
                    if (b)
                    {
                        this.apdat_.hm.SetRouteEnd(map, human);
                        human.AddCommandChangeState(30);
                        break;
                    }
                }
            }
            if (b)
            {
                clerkList.AddElement(human);
            }
        }

        /// <summary>
        /// Removes the first clerk whose clerk data id_ equals the given value; nothing happens
        /// when none matches.
        /// </summary>
        public void RemoveClerk(int nowStore_index, int clerkData_index)
        {
            Vector clerkList = this.clerks_s[nowStore_index];
            int removeIndex = -1;
            for (int i = 0; i < clerkList.Size(); i++)
            {
                Human human = (Human)clerkList.ElementAt(i);
                data.ClerkData clerkData = this.apdat_.clerkData_[human.data_index];
                if (clerkData.id_ == clerkData_index)
                {
                    removeIndex = i;
                    break;
                }
            }
            if (removeIndex != -1)
            {
                clerkList.RemoveElementAt(removeIndex);
            }
        }

        /// <summary>
        /// Returns 2 when there are no kitchen clerks or fewer job_info 2 than job_info 3 clerks,
        /// otherwise 3. One 2 and no 3 gives 3, one of each gives 3, and one 2 with two 3s gives 2.
        /// </summary>
        public int JudgeKitchenJobInfo(Vector current_clerks_)
        {
            int cookCount = 0;
            int trialCount = 0;
            for (int i = 0; i < current_clerks_.Size(); i++)
            {
                Human human = (Human)current_clerks_.ElementAt(i);
                if (human.job_info == 2)
                {
                    cookCount++;
                }
                else if (human.job_info == 3)
                {
                    trialCount++;
                }
            }
            if (cookCount == 0 && trialCount == 0)
            {
                return 2;
            }
            if (cookCount < trialCount)
            {
                return 2;
            }
            return 3;
        }

        public Vector GetDishs(int map_id)
        {
            return this.dishs[map_id];
        }

        /// <summary>
        /// Empties every per-store list for the given store, leaving the Vectors in place.
        /// </summary>
        public void RemoveHMObj(int removeStore_index)
        {
            if (this.tasks[removeStore_index].Size() > 0)
            {
                this.tasks[removeStore_index].RemoveAllElements();
            }
            if (this.t_clerks[removeStore_index].Size() > 0)
            {
                this.t_clerks[removeStore_index].RemoveAllElements();
            }
            if (this.work_tasks[removeStore_index].Size() > 0)
            {
                this.work_tasks[removeStore_index].RemoveAllElements();
            }
            if (this.work_t_clerks[removeStore_index].Size() > 0)
            {
                this.work_t_clerks[removeStore_index].RemoveAllElements();
            }
            if (this.dishs[removeStore_index].Size() > 0)
            {
                this.dishs[removeStore_index].RemoveAllElements();
            }
            if (this.humans_s[removeStore_index].Size() > 0)
            {
                this.humans_s[removeStore_index].RemoveAllElements();
            }
            if (this.clerks_s[removeStore_index].Size() > 0)
            {
                this.clerks_s[removeStore_index].RemoveAllElements();
            }
            if (this.groups_s[removeStore_index].Size() > 0)
            {
                this.groups_s[removeStore_index].RemoveAllElements();
            }
        }

        /// <summary>
        /// Chooses a group size from how full each table category is, weighted by free room.
        /// Returns 0 (nobody), 1, 2, or 2 plus GameUtil.Random(3) for larger groups.
        /// </summary>
        public int GetAppearNum(int nowStore_index, Guest guest)
        {
            Map map = this.apdat_.GetMaps()[nowStore_index];
            Vector humans = this.humans_s[nowStore_index];
            // RateConvert maps guest.flag_ from the 0 to 100 range onto a threshold between 90 and
            // 50; a storeEva_highScore at or above it unlocks the larger-table category.
            int threshold = GameUtil.RateConvert(guest.flag_, 0, 100, 90, 50, true);
            bool highScore = false;
            if (guest.storeEva_highScore >= threshold)
            {
                highScore = true;
            }
            for (int i = 0; i < this.userCh_full.Length; i++)
            {
                this.userCh_full[i] = 0;
                this.userCh_num[i] = 0;
                this.userCh_parsent[i] = 0;
            }
            // With a high score, seats are counted as single, pair, or more than two. Without one,
            // every table of two or more counts as a pair, so category 2 stays empty and gets
            // weight 0.
            if (highScore)
            {
                for (int j = 0; j < map.setmath_node.Length; j++)
                {
                    if (map.setmath_node[j].furniture_set != null)
                    {
                        data.FurnitureSet furniture_set = map.setmath_node[j].furniture_set;
                        if (furniture_set.capacity_ == 1)
                        {
                            this.userCh_full[0] += 1;
                        }
                        else if (furniture_set.capacity_ == 2)
                        {
                            this.userCh_full[1] += 1;
                        }
                        else if (furniture_set.capacity_ > 2)
                        {
                            this.userCh_full[2]++;
                        }
                    }
                }
            }
            else if (!highScore)
            {
                for (int k = 0; k < map.setmath_node.Length; k++)
                {
                    if (map.setmath_node[k].furniture_set != null)
                    {
                        data.FurnitureSet furniture_set2 = map.setmath_node[k].furniture_set;
                        if (furniture_set2.capacity_ == 1)
                        {
                            this.userCh_full[0] += 1;
                        }
                        else if (furniture_set2.capacity_ >= 2)
                        {
                            this.userCh_full[1] += 1;
                        }
                    }
                }
            }
            int sizeType = 0;
            // Counts seated parties: passersby (state 999), state 9 humans and non-leaders are
            // skipped. A single counts in category 0, a group with one sub in category 1, any
            // larger group in category 2.
            for (int l = 0; l < humans.Size(); l++)
            {
                Human human = (Human)humans.ElementAt(l);
                if (human.state == 999)
                {
                    continue;
                }
                if (human.state == 9)
                {
                    continue;
                }
                if (human.group != null)
                {
                    if (human.id != human.group.leader.id)
                    {
                        continue;
                    }
                    if (human.group.sub.Length == 1)
                    {
                        sizeType = 1;
                    }
                    else
                    {
                        sizeType = 2;
                    }
                }
                else
                {
                    sizeType = 0;
                }
                this.userCh_num[sizeType]++;
            }
            // Occupancy is seated * 100 / seats, or -1 when the category has no seats. The values
            // are kept per store for drawing.
            for (int m = 0; m < 3; m++)
            {
                if (this.userCh_full[m] == 0)
                {
                    this.userCh_parsent[m] = -1;
                }
                else
                {
                    this.userCh_parsent[m] = this.userCh_num[m] * 100 / this.userCh_full[m];
                }
                this.userCh_parsentDisp[nowStore_index][m] = this.userCh_parsent[m];
            }
            // Weight is the store's converted sit rate minus occupancy, floored at 0; a category
            // without seats gets 0.
            for (int n = 0; n < 3; n++)
            {
                if (this.userCh_full[n] == 0)
                {
                    this.userCh_parsent2[n] = 0;
                }
                else
                {
                    int sitRate = this.p_data.now_store[nowStore_index].ConvertSitRate(HumanManager.USERCH_LIMIT_PARSENT, this.apdat_.frmGame_.game_sec);
                    this.userCh_parsent2[n] = main.AppData.ClampMin(sitRate - this.userCh_parsent[n], 0);
                }
            }
            int total = this.userCh_parsent2[0] + this.userCh_parsent2[1] + this.userCh_parsent2[2];
            if (total == 0)
            {
                return 0;
            }
            // With seats 4, 2, 0, seated 2, 1, 0 and a sit rate of 80, occupancy is 50, 50, -1 and
            // the weights are 30, 30, 0. A pick below 30 gives a single, and a pick from 30 to 59
            // gives a pair.
            int pick = GameUtil.Random(total);
            if (pick < this.userCh_parsent2[0])
            {
                return 1;
            }
            if (pick < this.userCh_parsent2[0] + this.userCh_parsent2[1])
            {
                return 2;
            }
            return 2 + GameUtil.Random(3);
        }

        /// <summary>
        /// Draws three stacked bars, one per category, at x 171 starting at y 26 and 5 pixels
        /// apart. The red part is proportional to the last occupancy, the rest is green, and each
        /// bar has a white outline.
        /// </summary>
        public void Draw_chUserTablePasent(kairo.unity.ui.Graphics g, int nowStore_index)
        {
            int x  = 171;
            int y  = 26;
            for (int i = 0; i < 3; i++)
            {
                int barY = y + 5 * i;
                int w = GameUtil.RateConvert(this.userCh_parsentDisp[nowStore_index][i], 0, 100, 0, HumanManager.BAR_W, false);
                g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(242, 17, 13));
                g.FillRect((float)x,  (float)barY, (float)w, 5f);
                g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(6, 85, 5));
                g.FillRect((float)(x + w), (float)barY, (float)(HumanManager.BAR_W - w), 5f);
                g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
                g.DrawRect((float)x,  (float)barY, 67f, 4f);
            }
            // A yellow vertical line across all three bars marks USERCH_LIMIT_PARSENT.
            int limitW = GameUtil.RateConvert(HumanManager.USERCH_LIMIT_PARSENT, 0, 100, 0, HumanManager.BAR_W, false);
            g.SetColor(kairo.unity.ui.Graphics.GetColorOfRGB(255, 255, 0));
            g.DrawLine((float)(x + limitW), (float)y, (float)(x + limitW), (float)(y + 15 - 1), 1f);
        }
    }
}
