/*
 * Holds one employee. Load parses a tab-separated master row, and NewGame or Deserialize then
 * builds the per-game state, which later calls keep consistent. NewGame starts parameters at their
 * lower bounds and copies the starting job levels. It then adds growth through SetClerkJobData,
 * and SetJob picks the job, rebuilds skill learn states and equipped slots, and refreshes the
 * display values. LvUp raises the current job by one level and, like SetJob, calls
 * Update_equipSkill, which chooses equipped skills through GetSkillIdFromCategory. Serialize and
 * Deserialize must keep the same field order and widths, and both depend on the job and skill
 * counts in AppData.
 */
using java.io;
using java.lang;
using java.util;
using kairo.unity.util;
using game;
using main;

namespace data
{
	//
	//   従業員のマスタデータ
	//
	public class ClerkData : BaseData {
		/// <summary>装備スキルの最大数</summary>
		public const int MAX_EQUIP_SKILL = 3;
		/// <summary>従業員の状態 - 未募集</summary>
		public const int	STATE_UNFINDED = 0;
		/// <summary>従業員の状態 - 雇用済み</summary>
		public const int	STATE_FINDED = 1;
		/// <summary>フラグ - アニメーション用</summary>
		public const int	FLG_TEMP_ANIME = 1;
		/// <summary>従業員ID - 無し</summary>
		public const int CLERK_NONE = -1;
		/// <summary>データが設定されていない</summary>
		public const int DATA_NOTHING = -2;
		
		//
		//  フラグ用
		//  (flag_)
		
		/// <summary>初期フラグ</summary>
		public const int	FLG_INIT	= 0x01;
		/// <summary>名目 - キッチンチーフ</summary>
		public const int	FLG_KITCHEN	= 0x02;
		/// <summary>求人広告が見られなくなるフラグ</summary>
		public const int FLG_JOBOFFER_OFF	= 0x02;
		/// <summary>Kitchen-chief flag under the name Store.Setting uses.</summary>
		public const int FLAG_INSTRUCT = FLG_KITCHEN;
		/// <summary>jobInfo_ values (JOBINFO_STR order): 1 hall, 2 kitchen leader, 3 kitchen.</summary>
		public const int JOB_HALL = 1;
		public const int JOB_LEADER = 2;
		public const int JOB_VALET = 3;
		
		//
		//   従業員のパラメータ
		//
		
		/// <summary>移動速度</summary>
		public const int PARAM_SPEED = 0;
		/// <summary>魅力</summary>
		public const int PARAM_CHARM = 1;
		/// <summary>調理力</summary>
		public const int PARAM_COOK = 2;
		/// <summary>研究力</summary>
		public const int PARAM_STUDY = 3;
		
		/// <summary>最小値</summary>
		public const int PARAM_STUDY_MIN = 3;
		/// <summary>研究力の上限</summary>
		public const int PARAM_STUDY_MAX = 99;
		
		/// <summary>上限値</summary>
		public const int PARAM_ELSE_MAX = 999;
		
		//
		//   スキルの習得状態
		//
		
		/// <summary>スキルを持っていない状態</summary>
		public const int SKILL_LEARNSTATE_NONE = 0;
		/// <summary>スキルを取得している状態</summary>
		public const int SKILL_LEARNSTATE_GET = 1;
		/// <summary>現在の職業で習得しているスキルの状態</summary>
		public const int SKILL_LEARNSTATE_FIX = 2;
		
		/// <summary>ボーナスアップの最大数</summary>
		public const int BONUSUP_MAX = 4;
		
		/// <summary>
		/// Indexed by jobInfo_, which is 0 after Init and JOB_HALL..JOB_VALET otherwise. Entries 0
		/// and 1 share one label, and entries 2 and 3 share the other.
		/// </summary>
		public static readonly string[] JOBINFO_STR = {"ﾎｰﾙ", "ﾎｰﾙ", "ｷｯﾁﾝ", "ｷｯﾁﾝ"};
		/// <summary>
		/// Labels in PARAM_SPEED..PARAM_STUDY order, so index i names v_param_[i] and disp_v[i].
		/// </summary>
		public static readonly string[] PARAM_STR = {
			"速度", "魅力", "調理", "研究"
		};
		
		/// <summary>
		/// パラメーター上限値表示用ダミー
		/// </summary>
		private static int[] dummy_dispV = new int[4];
		
		/// <summary>
		/// マスターデーターアプリ
		/// </summary>
		public AppData	apdat_;
		
		public string	name_;
		public int	sex_;	// 性別
		public int	faceImgId_;	// 主人公を使用する時の顔画像ID
		public int job_id_;	// 現在の職業
		/// <summary>
		/// Filled by Load. NewGame writes each row's level into job_lv_ at the row's job ID, so
		/// every ID must be a valid job_lv_ index.
		/// </summary>
		public int	[][]	acquireJob_;	// 最初に習得している職業 [][職業ID , 職業レベル]
		
		public int	p_energy_;  // 体力
		
		/// <summary>
		/// Row i matches PARAM index i. NewGame starts v_param_[i] at column 0, and both columns
		/// bound the growth that SetClerkJobData and LvUp derive from the level count.
		/// </summary>
		public int	[][]	p_param_;	// [パラメーターID][下限,上限]
		
		public int	init_salary_;	// 給料
		public int	salary_;	// 現在の給料
		public int	now_energy_;
		public int	goWorkMonthNum_;	// 雇われてからの月数
		public int	exp_storage_;	// 貯めているEXP
		public int	totalSalary_;	// トータル給料
		public int	jobInfo_;	// 雇用している状態 （JOBINFO_ARY参照）
		public int	nowStoreIndex;	// 現在雇われている店 （固有EID）
		
		/// <summary>
		/// Set to the sum of all job levels by SetClerkJobData, then raised by one on each LvUp; it
		/// is the position used for parameter growth.
		/// </summary>
		public int	lvUp_num_;	// レベルアップした回数
		public int study_num_;	// 修行した回数
		
		/// <summary>
		/// パラメーター
		/// </summary>
		private int[] v_param_ = new int[4];
		
		/// <summary>
		/// 人間モードの画像
		/// </summary>
		public int[] human_img_ = new int[3];
		
		/// <summary>
		/// Added to v_param_ before the job rate in SetDispValue, but not in GetDispValue. Saved as
		/// BONUSUP_MAX shorts.
		/// </summary>
		public int[] bonus_up = new int[4];
		
		/// <summary>
		/// 現在の職業
		/// </summary>
		public Job job_;
		
		/// <summary>
		/// それぞれの職業のレベル
		/// </summary>
		public int[] job_lv_;
		
		/// <summary>
		/// それぞれの職業の経験値量
		/// </summary>
		public int[] job_exp_;
		
		/// <summary>装備しているスキルのID [スキル装備可能数]</summary>
		public int[] skill_equipId;
		
		/// <summary>それぞれのスキルの習得IDが編集されたものを含めて格納される配列 [Skillの数] 値はSKILL_LEARNSTATE_XXXXX</summary>
		public int[] skill_learnState;
		
		/// <summary>
		/// Holds STATE_UNFINDED or STATE_FINDED. Change it through ChangeState so that new_ is
		/// raised on the first hire.
		/// </summary>
		public int	state_;	// 状態
		public bool	new_;	// new ?
		
		/// <summary>アニメーション用フラグ</summary>
		public int temp_flag;

		/// <summary>
		/// 表示用パラメーター
		/// </summary>
		public int[] disp_v = new int[4];
		/// <summary>
		/// Copy of disp_v taken after the job rate and clamp, but before the cooking and study
		/// skill effects are added.
		/// </summary>
		public int[] disp_v_nonSkill = new int[4];
		
		/// <summary>
		/// 体力回復 - アニメ番号
		/// </summary>
		public int fs_barAni_index;
		
		/// <summary>
		/// 体力回復 - 配列番号
		/// </summary>
		public int fs_ary_index;
		
		/// <summary>
		/// 体力回復 - 回復後の体力
		/// </summary>
		public int fs_endEnergy;
		
		/// <summary>
		/// 判定したパラメータ
		/// </summary>
		public int[] eva_param = new int[4];
		
		/// <summary>
		/// Leaves apdat_ unset. Init, Update_equipSkill and GetSkillIdFromCategory read apdat_, so
		/// it has to be assigned before they run.
		/// </summary>
		public ClerkData()
		{
		}

		/// <summary>
		/// Takes apdat_ from AppData, then parses src. The per-game state is not set until NewGame
		/// or Deserialize runs.
		/// </summary>
		public ClerkData(int no, string src)
		{
			apdat_ = AppData.GetInstance();

			Load(no, src);
		}
		
		/// <summary>
		/// パラメータ配列を返す
		/// </summary>
		/// <returns></returns>
		public int[] GetVParam()
		{
			// Returns the live array, not a copy, so a caller that writes to it changes the
			// employee's parameters. Init, and so NewGame, replaces the array, and references
			// taken before then stop tracking it.
			return v_param_;
		}

		public void Load(int no, string src)
		{
			int	a = 0;
			// The running index a reads 17 columns in a fixed order: id, name, sex, face image,
			// job ID, starting jobs, energy, eight parameter bounds, starting salary, flags.
			string[] analyzeArg = StringUtil.Split(src, "\t");

			id_ = JInteger.ParseInt(analyzeArg[a++]);
			name_ = analyzeArg[a++];
			sex_ = JInteger.ParseInt(analyzeArg[a++]);
			faceImgId_ = JInteger.ParseInt(analyzeArg[a++]);

			job_id_ = JInteger.ParseInt(analyzeArg[a++]);

			// Starting jobs are '&'-separated 'jobId,level' pairs. For example, '0,2&3,1' gives
			// {{0,2},{3,1}}, and an empty column gives no rows.
			string strAcquireJob = analyzeArg[a++];
			if (StringEx.Length(strAcquireJob) == 0) {
				acquireJob_ = new int[0][];
			} else {
				string[] strEveryJobAcuqire = StringUtil.Split(strAcquireJob, "&");
				acquireJob_ = JTool.MakeArray<int[][]>(strEveryJobAcuqire.Length, 2);
				for (int i = 0; i < strEveryJobAcuqire.Length; ++i) {
					string[] strAcquireJobDetail = StringUtil.Split(strEveryJobAcuqire[i], ",");
					acquireJob_[i][0] = JInteger.ParseInt(strAcquireJobDetail[0]);
					acquireJob_[i][1] = JInteger.ParseInt(strAcquireJobDetail[1]);
				}
			}

			p_energy_ = JInteger.ParseInt(analyzeArg[a++]);

			// Four [lower, upper] pairs, read lower first: columns 8 and 9 fill PARAM_SPEED, and
			// so on through PARAM_STUDY at columns 14 and 15.
			p_param_ = JTool.MakeArray<int[][]>(4, 2);
			for (int i = 0; i < p_param_.Length; ++i) {
				p_param_[i][0] = JInteger.ParseInt(analyzeArg[a++]);
				p_param_[i][1] = JInteger.ParseInt(analyzeArg[a++]);
			}
			
			init_salary_ = JInteger.ParseInt(analyzeArg[a++]);
			
			flag_ = JInteger.ParseInt(analyzeArg[a++]);
		}
		
		public void NewGame()
		{
			AppData apDat = AppData.GetInstance();
			
			// Init allocates job_lv_, job_exp_, skill_equipId and skill_learnState from the
			// AppData counts, so it must run before the loops below index them.
			Init();

			// Init leaves the slots at 0, which would read as skill index 0. Every slot is
			// therefore marked empty with -1 before SetJob fills them.
			for (int i = 0; i < skill_equipId.Length; ++i) {
				skill_equipId[i] = -1;
			}
			
			// Each parameter starts at its lower bound; SetClerkJobData later adds the level
			// growth on top.
			for (int i = 0; i < v_param_.Length; ++i) {
				v_param_[i] = p_param_[i][0];
			}
			
			// Employees flagged FLG_INIT start hired. ChangeState raises new_ on that transition,
			// so new_ is cleared again right after.
			if (BitUtil.Check(flag_,FLG_INIT)) {
				ChangeState(STATE_FINDED);
				new_ = false;
			}

			// 最初に習得している職業を設定
			for (int i = 0; i < acquireJob_.Length; ++i) {
				// Indexes job_lv_ by each row's job ID; for example, row {3,1} sets job 3 to level
				// 1.
				job_lv_[acquireJob_[i][0]] = acquireJob_[i][1];
			}
			
			// Job 0 is never left at level 0; Deserialize applies the same rule.
			if (job_lv_[0] == 0)
				job_lv_[0] = 1;
			
			// Runs after the starting levels are in place, because it sums them into lvUp_num_ and
			// adds growth and skills from them.
			SetClerkJobData();
			
			// SetJob raises the chosen job to level 1 if it is still at 0, rebuilds learn states
			// and equipped slots, and itself calls SetDispValue.
			SetJob(job_id_);
			SetDispValue();
		}
		
		/// <summary>
		/// データの初期化
		/// </summary>
		public void Init()
		{
			// Resets the per-game fields and allocates the job and skill arrays at the current
			// AppData sizes. Master fields from Load are kept.
			salary_ = init_salary_;
			now_energy_ = 0;
			goWorkMonthNum_ = 0;
			exp_storage_ = 0;
			totalSalary_ = 0;
			jobInfo_ = 0;
			nowStoreIndex = 0;
			
			lvUp_num_ = 0;
			study_num_ = 0;
			
			v_param_ = new int[4];
			human_img_ = new int[3];

			bonus_up = new int[4];
			
			job_lv_ = new int[apdat_.job_.Length];
			job_exp_ = new int[apdat_.job_.Length];
			
			skill_equipId = new int[MAX_EQUIP_SKILL];
			skill_learnState = new int[apdat_.skill_.Length];
			
			
			state_ = STATE_UNFINDED;
			new_ = false;

			temp_flag = 0;
			
			//  全二択 - 体力回復 - アニメ番号
			fs_barAni_index = 0;
			
			//  全二択 - 体力回復 - 配列番号
			fs_ary_index = 0;
			
			//  全二択 - 体力回復 - 回復後の体力
			fs_endEnergy = 0;

			disp_v = new int[4];
			disp_v_nonSkill = new int[4];
		}
		
		public void Serialize(OutputStream os)
		{
			// This layout must match Deserialize field for field. Values written as shorts keep
			// only 16 bits, so they must stay within -32768..32767 to load back unchanged.
			StreamUtil.WriteShort(os,(short)jobInfo_);
			StreamUtil.WriteShort(os,(short)nowStoreIndex);
			
			StreamUtil.WriteInt(os,p_energy_);
			StreamUtil.WriteInt(os,salary_);
			StreamUtil.WriteInt(os,now_energy_);
			StreamUtil.WriteInt(os,exp_storage_);
			StreamUtil.WriteShort(os,(short)goWorkMonthNum_);
			StreamUtil.WriteInt(os,totalSalary_);

			for (int i = 0; i < v_param_.Length; ++i) {
				StreamUtil.WriteShort(os, (short) v_param_[i]);
			}
			
			StreamUtil.WriteShort(os,(short)lvUp_num_);
			StreamUtil.WriteShort(os,(short)study_num_);
			
			// Writes three entries, matching the fixed human_img_ length and Deserialize's three
			// reads.
			for (int i = 0; i < 3; ++i) {
				StreamUtil.WriteShort(os,(short) human_img_[i]);
			}
			
			for (int i = 0; i < BONUSUP_MAX; ++i) {
				StreamUtil.WriteShort(os,(short) bonus_up[i]);
			}

			// Saves the job ID rather than the Job, so job_ must already be set through SetJob.
			// The lengths of the arrays that follow come from AppData and are not stored.
			StreamUtil.WriteShort(os, (short) job_.id_);
			for (int i = 0; i < job_lv_.Length; ++i) {
				StreamUtil.WriteShort(os, (short) job_lv_[i]);
			}
			for (int i = 0; i < job_exp_.Length; ++i) {
				StreamUtil.WriteInt(os,job_exp_[i]);
			}

			for (int i = 0; i < skill_equipId.Length; ++i) {
				StreamUtil.WriteShort(os, (short) skill_equipId[i]);
			}
			for (int i = 0; i < skill_learnState.Length; ++i) {
				StreamUtil.WriteShort(os, (short) skill_learnState[i]);
			}
			
			StreamUtil.WriteShort(os,(short)state_);
			StreamUtil.WriteBoolean(os,new_);
		}
		
		public void Deserialize(InputStream stream)
		{
			AppData apDat = AppData.GetInstance();
			
			jobInfo_ = StreamUtil.ReadShort(stream);
			nowStoreIndex = StreamUtil.ReadShort(stream);
			
			p_energy_ = StreamUtil.ReadInt(stream);
			salary_ = StreamUtil.ReadInt(stream);
			now_energy_ = StreamUtil.ReadInt(stream);
			exp_storage_ = StreamUtil.ReadInt(stream);
			goWorkMonthNum_ = StreamUtil.ReadShort(stream);
			totalSalary_ = StreamUtil.ReadInt(stream);

			for (int i = 0; i < v_param_.Length; ++i) {
				v_param_[i] = StreamUtil.ReadShort(stream);
			}
			
			lvUp_num_ = StreamUtil.ReadShort(stream);
			study_num_ = StreamUtil.ReadShort(stream);
			
			for (int i = 0; i < 3; ++i) {
				human_img_[i] = StreamUtil.ReadShort(stream);
			}
			
			for (int i = 0; i < BONUSUP_MAX; ++i) {
				bonus_up[i] = StreamUtil.ReadShort(stream);
			}
			
			int jobId = StreamUtil.ReadShort(stream);
			job_ = apDat.job_[jobId];
			
			// These arrays are sized from the current AppData counts, not from the stream. A save
			// therefore reads back in step only while the job and skill counts match those used
			// when it was written.
			job_lv_ = new int[apDat.job_.Length];
			job_exp_ = new int[apDat.job_.Length];
			
			skill_equipId = new int[MAX_EQUIP_SKILL]; 
			skill_learnState = new int[apDat.skill_.Length]; 
			
			for (int i = 0; i < job_lv_.Length; ++i) {
				job_lv_[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < job_exp_.Length; ++i) {
				job_exp_[i] = StreamUtil.ReadInt(stream);
			}
			for (int i = 0; i < skill_equipId.Length; ++i) {
				skill_equipId[i] = StreamUtil.ReadShort(stream);
			}
			for (int i = 0; i < skill_learnState.Length; ++i) {
				skill_learnState[i] = StreamUtil.ReadShort(stream);
			}
			
			state_ = StreamUtil.ReadShort(stream);
			new_ = StreamUtil.ReadBoolean(stream);
			
			// SetJob rebuilds skill_learnState from the loaded job levels, so the learn states
			// just read are replaced. It also runs LvUp if the saved job is still at level 0.
			SetJob(jobId);
			SetDispValue();
			
			// Applied after SetJob and SetDispValue have already used job_lv_.
			if (job_lv_[0] == 0)
				job_lv_[0] = 1;
		}
		
		/// <summary>
		/// 従業員の状態を変更
		/// </summary>
		/// <param name="state"></param>
		public void ChangeState(int state)
		{
			// Only the first move from UNFINDED to FINDED raises new_. Other changes leave new_ as
			// it is, and no transition here clears it.
			if (state_ == STATE_UNFINDED && state == STATE_FINDED) {
				new_ = true;
			}
			
			state_ = state;
		}

		/// <summary>
		/// 職業を変更する
		/// </summary>
		/// <param name="job_index"></param>
		public void SetJob(int job_index)
		{
			// job_index indexes AppData.job_ and job_lv_ here, while LvUp writes
			// job_lv_[job_.id_]. The two agree only when each job's id_ equals its position.
			AppData appData = AppData.GetInstance();
			
			// A job still at level 0 then goes through LvUp(0): its parameters grow, lvUp_num_
			// rises and its level becomes 1. No skill is learned, since LvUp learns only from
			// level 1 up.
			job_ = appData.job_[job_index];
			
			// 到達レベルが0なら、修行してレベル1にする
			if (job_lv_[job_index] == 0)
				LvUp(job_lv_[job_index]);

			// All learn states are cleared and rebuilt from job_lv_, which also drops any FIX mark
			// left from the previous job.
			for (int i = 0; i < skill_learnState.Length; ++i) {
				skill_learnState[i] = SKILL_LEARNSTATE_NONE;
			}

			// 現在の職業と、他の職業の到達レベルで習得しているスキルの状態フラグをGETに設定
			for (int i = 0; i < job_lv_.Length; ++i) {
				// Level k of job i grants learn_skillId[k-1] for each k from 2, so a level-3 job
				// grants entries 1 and 2, and level 1 grants nothing. Reaching level 5 also grants
				// entry 0.
				if (job_lv_[i] <= 1)
					continue;
				
				for (int k = 2; k <= job_lv_[i]; ++k) {
					int skillId = appData.job_[i].learn_skillId[k-1];
					
					// 修行中
					if (skillId == -1)
						continue;
					
					skill_learnState[skillId] = SKILL_LEARNSTATE_GET;
					
					// If entry 4 is -1, the loop continues before this check, so entry 0 is not
					// granted here.
					if (k == 5) {
						int lastSkillId = appData.job_[i].learn_skillId[0];
						
						// 修行中
						if (lastSkillId == -1)
							continue;

						skill_learnState[lastSkillId] = SKILL_LEARNSTATE_GET;
					}
				}
			}

			// 現在の職業の装備スキルを在庫リストIDから探す
			if (job_.learn_skillId[0] != -1) {
				// Slot 0 takes the job's entry-0 skill, or a higher-numbered learned skill of the
				// same category. It is then marked FIX, which hides it from
				// GetSkillIdFromCategory, since that method looks only for GET. When the entry is
				// -1, slot 0 is left as it was.
				skill_equipId[0] = job_.learn_skillId[0];

				int replaceSkillId = GetSkillIdFromCategory(appData.skill_[job_.learn_skillId[0]].category_);

				if (replaceSkillId != -1 && replaceSkillId >= skill_equipId[0]) {
					skill_equipId[0] = replaceSkillId;
				}
				
				skill_learnState[skill_equipId[0]] = SKILL_LEARNSTATE_FIX;
			}

			// false upgrades and de-duplicates the filled slots without filling the empty ones.
			Update_equipSkill(false);

			for (int i = 0; i < human_img_.Length; ++i) {
				// Copies the job's three images for this employee's sex; sex_ indexes the job's
				// table directly.
				human_img_[i] = job_.human_img_[sex_][i];
			}
			
			// 職業のデフォルト顔画像を設定（性別のみ設定）
			if (human_img_[1] == -1) {
				human_img_[1] = faceImgId_;
			}
			
			SetDispValue();
		}

		/// <summary>
		/// 今回の料理販売数を取得
		/// </summary>
		/// <returns></returns>
		public int GetDishCarryNum()
		{
			// Takes effect type 1 from the equipped skills, floored at 1 so at least one dish is
			// carried.
			int effect = Skill.GetSkillEffect(1, this);

			if (effect < 1) {
				effect = 1;
			}
			
			return effect;
		}
		
		/// <summary>
		/// 表示する値をセット
		/// </summary>
		public void SetDispValue()
		{
			int	dispV = 0;
			
			// Each value is (v_param_ + bonus_up) * job rate / 100 with integer division, then
			// clamped: study to 3..99, the others to 0..999. For example, 200 + 10 at rate 120
			// gives 252.
			for(int i = 0; i < disp_v.Length; i++) {
				disp_v[i] = (v_param_[i] + bonus_up[i]) * job_.clerkParam_rate_[i] / 100;
				if (i == PARAM_STUDY) {
					disp_v[i] = AppData.Clamp(disp_v[i], PARAM_STUDY_MIN, PARAM_STUDY_MAX);
				}
				else {
					disp_v[i] = AppData.Clamp(disp_v[i], 0, PARAM_ELSE_MAX);
				}
				disp_v_nonSkill[i] = disp_v[i];
				
				// 調理力
				if(i == PARAM_COOK) {
					// Skill effects are added after disp_v_nonSkill is copied: type 12 goes to
					// cooking and type 11 to study, each re-clamped to its range.
					dispV = Skill.GetSkillEffect(12, this);
					disp_v[i] = AppData.Clamp(disp_v[i] + dispV, 0, PARAM_ELSE_MAX);
				}
				else if(i == PARAM_STUDY) {
					dispV = Skill.GetSkillEffect(11, this);
					disp_v[i] = AppData.Clamp(disp_v[i] + dispV, PARAM_STUDY_MIN, PARAM_STUDY_MAX);
				}
			}
		}

		/// <summary>
		/// 現在の職業で表示する値を取得
		/// </summary>
		/// <returns></returns>
		public int[] GetDispValue(Job select_job)
		{
			// Uses the given job's rate without bonus_up or skill effects. It writes into the
			// static dummy_dispV, which every instance shares, so the next call from any clerk
			// overwrites the returned array.
			for (int i = 0; i < dummy_dispV.Length; ++i) {
				dummy_dispV[i] = v_param_[i] * select_job.clerkParam_rate_[i] / 100;
				if (i == PARAM_STUDY) {
					dummy_dispV[i] = AppData.Clamp(dummy_dispV[i], PARAM_STUDY_MIN, PARAM_STUDY_MAX);
				}
				else {
					dummy_dispV[i] = AppData.Clamp(dummy_dispV[i], 0, PARAM_ELSE_MAX);
				}
			}

			return dummy_dispV;
		}

		/// <summary>
		/// v_param_等に基本的な値を設定し、レベルアップ数のボーナスを足す
		/// </summary>
		public void SetClerkJobData()
		{
			AppData appData = AppData.GetInstance();

			// lvUp_num_ becomes the sum of all job levels; for example, levels {2,0,3} give 5.
			int totalLvUp = 0;

			for (int i = 0; i < job_lv_.Length; ++i) {
				int lvUpNum = job_lv_[i];

				totalLvUp += lvUpNum;

			}

			lvUp_num_ = totalLvUp;

			// Adds the difference between RateConvert at that total and at zero, over
			// 0..Job.LVUP_NUM and the parameter's bounds. Because it adds rather than assigns,
			// v_param_ must already hold the lower bounds set in NewGame.
			for (int i = 0; i < v_param_.Length; ++i) {
				int orgNumV = GameUtil.RateConvert(0, 0, Job.LVUP_NUM, p_param_[i][0], p_param_[i][1], true);
				int numV = GameUtil.RateConvert(lvUp_num_, 0, Job.LVUP_NUM, p_param_[i][0], p_param_[i][1], true);

				v_param_[i] += (numV - orgNumV);
			}

			// Each job adds its clerkLvUp_bonus_ once per level above 1; the same loop also marks
			// that job's learned skills.
			for (int i = 0; i < job_lv_.Length; ++i) {
				var job = appData.job_[i];
				for (var n = 0; n < job_lv_[i]-1; ++n) {
					for (var j = 0; j < v_param_.Length; ++j) {
						v_param_[j] += job.clerkLvUp_bonus_[j];
					}
				}

				// Level 5 marks every entry that is not -1. Below that, entries 1..level-1 are
				// marked, matching SetJob, so entry 0 is learned only at level 5.
				if (job_lv_[i] == 5) {
					for (int j = 0; j < job.learn_skillId.Length; ++j) {
						if (job.learn_skillId[j] != -1) {
							int no = job.learn_skillId[j];
							Skill skill = appData.skill_[no];

							skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;
						}
					}
				}else {
					for (int j = 0; j < job_lv_[i]; ++j) {
						int no = job.learn_skillId[j];
						if (j == 0) {
							continue;
						}
						if (no == -1) {
							continue;
						}
						
						var skill = appData.skill_[no];
						skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;
					}
				}
			}
		}

		/// <summary>
		/// 現在の職業で一つレベルアップする
		/// </summary>
		/// <param name="job_lv"></param>
		public void LvUp(int job_lv)
		{
			// job_lv must be the current level of job_. The growth step uses lvUp_num_ before it
			// is incremented further down.
			AppData appData = AppData.GetInstance();

			// レベルアップした場合、基本的な値もレベルアップ
			for (int i = 0; i < v_param_.Length; ++i) {
				// Growth for one more level is RateConvert at lvUp_num_+1 minus RateConvert at
				// lvUp_num_, plus the current job's fixed bonus.
				int orgNumV = GameUtil.RateConvert(lvUp_num_, 0, Job.LVUP_NUM, p_param_[i][0], p_param_[i][1], true);
				int numV = GameUtil.RateConvert(lvUp_num_ + 1, 0, Job.LVUP_NUM, p_param_[i][0], p_param_[i][1], true);

				v_param_[i] += (numV - orgNumV);
				
				v_param_[i] += job_.clerkLvUp_bonus_[i];
			}
			
			// Going from level job_lv to job_lv+1 grants learn_skillId[job_lv]: LvUp(2) grants
			// entry 2 and sets level 3, and LvUp(0) grants nothing. LvUp(4) also grants entry 0.
			if (job_lv >= 1 && job_lv < job_.learn_skillId.Length) {
				if ( job_.learn_skillId[job_lv] != -1 ) {
					int no = job_.learn_skillId[job_lv];
					Skill skill = appData.skill_[no];

					skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;

					//レベルアップしたのでスキルリスト外のものを挿入
					Update_equipSkill(true);
				}
				
				// 最大レベル到達の奥義セット
				if (job_lv == 4 && job_.learn_skillId[0] != -1) {
					Skill skill = appData.skill_[job_.learn_skillId[0]];
					
					skill_learnState[skill.id_] = SKILL_LEARNSTATE_GET;
					
					//レベルアップしたのでスキルリスト外のものを挿入
					Update_equipSkill(true);
				}
			}
			
			// Incremented after the growth loop, so the next call starts from the new position.
			lvUp_num_++;
			
			// Sets the level from the argument rather than incrementing it, so a stale argument
			// overwrites job_lv_.
			job_lv_[job_.id_] = job_lv + 1;
			
			SetDispValue();
		}

		/// <summary>装備スキルを状態に適したものに更新 </summary>
		public void Update_equipSkill(bool flg_insert)
		{
			//固有スキルの除外と削除
			if (skill_equipId[0] != -1) {
				// Phase 1: when slot 0 holds a FIX skill, other slots of the same category are
				// emptied so that category is not equipped twice.
				Skill fixedSkill = apdat_.skill_[skill_equipId[0]];
				if (skill_learnState[fixedSkill.id_] == SKILL_LEARNSTATE_FIX) {
					for (int j = 1; j < skill_equipId.Length; j++) {
						if (skill_equipId[j] == -1) {
							continue;
						}
					
						Skill eSkill = apdat_.skill_[skill_equipId[j]];
						if (fixedSkill.category_ == eSkill.category_) {
							skill_equipId[j] = -1;
						}
					}
				}
			}

			// Phase 2: each filled slot moves to the best learned skill of its category, which is
			// the highest GET index from GetSkillIdFromCategory. A FIX skill in slot 0 stays where
			// it is.
			for (int i = 0; i < skill_equipId.Length; ++i) {
				if (skill_equipId[i] == -1)
					continue;
				
				Skill eSkill = apdat_.skill_[skill_equipId[i]];
				
				if (i == 0 && skill_learnState[eSkill.id_] == SKILL_LEARNSTATE_FIX)
					continue;
			
				int replaceSkillId = GetSkillIdFromCategory(eSkill.category_);

				if (replaceSkillId != -1) {
					skill_equipId[i] = replaceSkillId;
				}
			}
			
			if (!flg_insert)
				return;
				
			// Phase 3, only when inserting: each empty slot takes the best learned skill of the
			// first category, scanning 0 to 21, that no other slot already holds. Filled slots get
			// the same upgrade as in phase 2 again.
			for (int i = 0; i < skill_equipId.Length; ++i) {
				if (skill_equipId[i] == -1) {
					for (int j = 0; j < 22; ++j) {
						int replaceSkillId = GetSkillIdFromCategory(j);
						
						if (replaceSkillId == -1)
							continue;
						
						Skill skill = apdat_.skill_[replaceSkillId];
						
						// Compares categories, not IDs, so no two slots end up with skills of one
						// category; a FIX skill in slot 0 also blocks its category.
						bool isOverlap = false;
						for (int k = 0; k < skill_equipId.Length; ++k) {
							if (i == k)
								continue;
							
							if (skill_equipId[k] == -1)
								continue;
							
							Skill slotSkill = apdat_.skill_[skill_equipId[k]];
							
							if (skill.category_ == slotSkill.category_) {
								isOverlap = true;
								break;
							}
						}
						if (isOverlap)
							continue;
						
						skill_equipId[i] = replaceSkillId;
						break;
					}
				}	
				else {
					Skill eSkill = apdat_.skill_[skill_equipId[i]];

					if (i == 0 && skill_learnState[eSkill.id_] == SKILL_LEARNSTATE_FIX)
						continue;

					int replaceSkillId = GetSkillIdFromCategory(eSkill.category_);

					if (replaceSkillId != -1) {
						skill_equipId[i] = replaceSkillId;
					}
				}
			}
		}
		
		public int GetSkillIdFromCategory(int skill_category)
		{
			// Scans every skill and keeps the last match, so the result is the highest ID in the
			// category with state GET, or -1. FIX and NONE skills are never returned.
			var skillId = -1;
			
			for (int i = 0; i < skill_learnState.Length; ++i) {
				if (skill_learnState[i] != SKILL_LEARNSTATE_GET)
					continue;

				var skill = apdat_.skill_[i];
				if(skill.category_ != skill_category)
					continue;

				skillId = i;
			}

			return skillId;
		}
		
		public int[] GetEvaParam()
		{
			// Starts from disp_v, so SetDispValue must be current. The result is the instance's
			// eva_param array, overwritten on each call.
			for (int i = 0; i < eva_param.Length; ++i) {
				eva_param[i] = disp_v[i];
			}
			//パラメーター評価値
			for (int i = 0; i < eva_param.Length; ++i) {
				// Study is mapped from 3..30 onto 0..100. The other parameters map from 0..256
				// onto 0..80 when below 256, and from 256..999 onto 80..100 otherwise, all through
				// GameUtil.RateConvert.
				if (i == PARAM_STUDY) {
					eva_param[i] = GameUtil.RateConvert(eva_param[i],
						PARAM_STUDY_MIN, 30, 0, 100, true);
					
				}else {
					if (eva_param[i] < 256) {
						eva_param[i] = GameUtil.RateConvert(eva_param[i],
							0, 256, 0, 80, true);
					}
					else {
						eva_param[i] = GameUtil.RateConvert(eva_param[i],
							256, PARAM_ELSE_MAX, 80, 100, true);
					}
				}
			}
			return eva_param;
		}
		
	}
}
