
/*
 * Holds one manager-plan definition and its runtime progress. Load fills the fixed fields from one
 * tab-separated resource row. NewGame and Init reset the runtime fields, and Serialize/Deserialize
 * save and restore only those runtime fields. A plan starts with SelectLeaderInstruct and
 * DecideLeaderInstruct, and DecideLeaderInstruct calls SetLeaderInstruct to link it to a store and
 * start its countdown. Update counts that down, and EndLeaderInstruct then unlinks the store and
 * runs the task's completion effect and state change. Task-specific behaviour is chosen everywhere
 * by switching on task_.
 */
using System;

using java.lang;
using java.io;
using java.util;
using kairo.unity.util;
using main;
using game;

using kairo.unity.util;
using form;


namespace data
{
	/// <summary>
	/// データ
	/// </summary>
	public class ManagePlan : BaseData {

		/// <summary>
		/// 開始判定をした
		/// </summary>
		public const int FLAG_INIT = 1;

		/// <summary>
		/// 未発見
		/// </summary>
		public const int STATE_UNFINDED = 0;

		/// <summary>
		/// 未実施
		/// </summary>
		public const int STATE_FREE = 1;

		/// <summary>
		/// 終了
		/// </summary>
		public const int STATE_FINISH = 2;

		/// <summary>
		/// 実行待ち
		/// </summary>
		public const int STATE_STANDBY = 3;

		/// <summary>
		/// 実施中
		/// </summary>
		public const int STATE_ACTING = 4;

		/// <summary>
		/// 準備中
		/// </summary>
		public const int STATE_PRIPARE = 5;

		/// <summary>
		/// 求人
		/// </summary>
		public const int TASK_JOBOFFER = 0;

		/// <summary>
		/// 宣伝
		/// </summary>
		public const int TASK_ADVERTISE = 1;

		/// <summary>
		/// リフォーム
		/// </summary>
		public const int TASK_REFORM = 2;

		/// <summary>
		/// 独立開店
		/// </summary>
		public const int TASK_NEWOPEN = 3;

		/// <summary>
		/// 店舗移転
		/// </summary>
		public const int TASK_MOVE = 4;

		/// <summary>
		/// 招待客
		/// </summary>
		public const int TASK_GUEST = 5;

		/// <summary>
		/// 食材
		/// </summary>
		public const int TASK_FS = 6;

		/// <summary>
		/// テーブル
		/// </summary>
		public const int TASK_TABLE = 7;

		/// <summary>
		/// 店員
		/// </summary>
		public const int TASK_CLERKGET = 8;

		/// <summary>
		/// その他
		/// </summary>
		public const int TASK_ELSE = 9;

		// 新規客
		public const int TASK_NEWGUEST = 10;

		// パンプキン
		public const int TASK_PUMPKIN = 11;

		// 増築する
		public const int TASK_EXTEND = 12;

		/// <summary>
		/// Marks "none" in both acting_storeIndex_ and a store's acting_leaderInstructId_.
		/// </summary>
		public const int MANAGEPLAN_NONE = (-1);

		/// <summary>
		/// Indexed by the TASK_ constants: its 13 entries line up with task numbers 0 to 12.
		/// </summary>
		public static readonly String[] TASK_NAME = {"求人募集", "宣伝活動",
				"ﾘﾌｫｰﾑ", "新規出店", "店舗の移転", "招待客", "食材探索", "ﾃｰﾌﾞﾙ購入", "店員獲得",
				"その他", "ｻｰﾋﾞｽ拡充", "ﾊﾟﾝﾌﾟｷﾝ商会", "増築する" };

		// 名称（店長命令）
		public String name_;

		// アイコン識別名
		public int icon_;

		// タスク番号
		public int task_;

		// タスク詳細（求人枠数）
		public int taskOpt_storeNumber_;

		// タスク詳細（対象番号）
		public int taskOpt_obj_;

		// タスク詳細（店舗評価点上限）
		public int taskOpt_storeEvaMax_;

		// 実施後スクリプト（命令）
		public int[][] execsScript_;

		// ランク
		public int rank_;

		// 掛かる日数
		public int term_;

		/// <summary>
		/// 掛かる経費
		/// </summary>
		public int cost_;

		/// <summary>
		/// 説明文
		/// </summary>
		public String explain_;

		/// <summary>
		/// 成功時に遷移する状態
		/// </summary>
		public int nextState_success_;

		/// <summary>
		/// 失敗時に遷移する状態
		/// </summary>
		public int nextState_fail_;

		/// <summary>
		/// 実施可能周期
		/// </summary>
		public int[] standby_cycle_;

		/// <summary>
		/// 実施中の店舗
		/// </summary>
		public int acting_storeIndex_;

		/// <summary>
		/// 実施中カウント
		/// </summary>
		public int acting_cnt;

		/// <summary>
		/// 実施中データ
		/// </summary>
		public int[] acting_dataAry;

		/// <summary>
		/// 状態
		/// </summary>
		public int state_;

		/// <summary>
		/// 新規トラブルを発見してから最初の実施
		/// </summary>
		public bool new_;

		/// <summary>
		/// 　発見時の処理リストの中で、初期コストが最も低い処理のコスト
		/// </summary>
		public int temp_minCost_;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ManagePlan()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ManagePlan(int no, String src)
			: base()
		{
			// The no argument is passed to Load, but Load takes the ID from the row itself.
			Load(no, src);
		}

		/// <summary>
		/// リソースをロードする
		/// </summary>
		public void Load(int no, String src)
		{
			// 最初の要素が名前
			int ptr = 0;
			// Sixteen fields are read strictly in order, so a row with fewer columns throws on
			// indexing. The cost column is in units of 10000, so a value of 3 becomes a cost_ of
			// 30000.
			String[] r = StringUtil.Split(src, "\t");

			// ID
			this.id_ = JInteger.ParseInt(r[ptr++]);

			// 名称（店長命令）
			this.name_ = r[ptr++];

			// アイコン識別名
			this.icon_ = JInteger.ParseInt(r[ptr++]);

			// タスク番号
			this.task_ = JInteger.ParseInt(r[ptr++]);

			// タスク詳細（求人枠数）
			this.taskOpt_storeNumber_ = JInteger.ParseInt(r[ptr++]);

			// タスク詳細（対象番号）
			this.taskOpt_obj_ = JInteger.ParseInt(r[ptr++]);

			// タスク詳細（店舗評価点上限）
			this.taskOpt_storeEvaMax_ = JInteger.ParseInt(r[ptr++]);

			// 実施後スクリプト
			this.execsScript_ = EventData.ReadScript(r[ptr++]);

			// ランク
			rank_ = JInteger.ParseInt(r[ptr++]);

			// 掛かる日数
			term_ = JInteger.ParseInt(r[ptr++]);

			// 掛かる経費
			cost_ = JInteger.ParseInt(r[ptr++]) * 10000;

			// 説明文
			explain_ = r[ptr++];

			// 成功時に遷移する状態
			nextState_success_ = JInteger.ParseInt(r[ptr++]);

			// 失敗時に遷移する状態
			nextState_fail_ = JInteger.ParseInt(r[ptr++]);

			// 実施可能周期
			standby_cycle_ = StringUtil.SplitIntegers(r[ptr++], ",");
			// 識別フラグ
			flag_ = JInteger.ParseInt(r[ptr++]);

			// In English builds, the explanation gets a "<po=cm>" prefix unless it already
			// contains a "<po=" tag, so an existing tag is never doubled.
			if (Language.English() && explain_.IndexOf("<po=") == (-1))
				explain_ = "<po=cm>" + explain_;
		}

		/// <summary>
		/// セーブ
		/// </summary>
		public void Serialize(OutputStream os)
		{
			// 実施中の店舗
			StreamUtil.WriteInt(os, acting_storeIndex_);
			// 実施中カウント
			StreamUtil.WriteInt(os, acting_cnt);
			// 実施中データ
			if (acting_dataAry == null)
			{
				// A length of -1 stands for a null array, which keeps it distinct from an empty
				// array (written as length 0 with no elements).
				StreamUtil.WriteInt(os, (-1));
			}
			else
			{
				// Writes the length first so Deserialize knows how many ints to read back.
				StreamUtil.WriteInt(os, acting_dataAry.Length);
				for (int i = 0; i < acting_dataAry.Length; ++i)
				{
					StreamUtil.WriteInt(os, acting_dataAry[i]);
				}
			}
			// Saved with the runtime data because EndLeaderInstruct overwrites it for guest tasks,
			// so it is no longer just the loaded value.
			StreamUtil.WriteInt(os, taskOpt_storeNumber_);

			// 状態
			StreamUtil.WriteInt(os, state_);

			// 新規フラグ
			StreamUtil.WriteBoolean(os, new_);
		}

		/// <summary>
		/// ロード実装
		/// </summary>
		public void Deserialize(InputStream stream)
		{
			// 実施中の店舗
			acting_storeIndex_ = StreamUtil.ReadInt(stream);
			// 実施中カウント
			acting_cnt = StreamUtil.ReadInt(stream);
			// 実施中データ
			int len;
			// Fields must be read in exactly the order Serialize wrote them; any mismatch shifts
			// every later value.
			len = StreamUtil.ReadInt(stream);
			if (len == (-1))
			{
				acting_dataAry = null;
			}
			else
			{
				// A saved length of 0 restores an empty array, not null.
				acting_dataAry = new int[len];
				for (int i = 0; i < acting_dataAry.Length; ++i)
				{
					acting_dataAry[i] = StreamUtil.ReadInt(stream);
				}
			}
			taskOpt_storeNumber_ = StreamUtil.ReadInt(stream);

			// 状態
			state_ = StreamUtil.ReadInt(stream);

			// 新規フラグ
			new_ = StreamUtil.ReadBoolean(stream);
		}

		/// <summary>
		/// 変更
		/// </summary>
		/// <param name="state">状態</param>
		public void ChangeState(int state)
		{
			// new_ turns on only for the move from undiscovered to free. Other transitions,
			// including later ones, leave it as it is.
			if ((state_ == STATE_UNFINDED) && (state == STATE_FREE))
				new_ = true;
			state_ = state;
		}

		/// <summary>
		/// ニューゲーム実装
		/// </summary>
		public void NewGame()
		{
			// Resetting to undiscovered first makes the next ChangeState(STATE_FREE) count as a
			// discovery, so plans marked with FLAG_INIT start as new.
			Init();

			if (BitUtil.Check(flag_, FLAG_INIT)) {
				ChangeState(STATE_FREE);
			}
		}

		/// <summary>
		/// 初期値に戻す
		/// </summary>
		public void Init()
		{
			// 実行下店舗
			acting_storeIndex_ = MANAGEPLAN_NONE;
			// Only runtime fields are reset here; the loaded definition fields stay untouched.
			acting_cnt = 0;
			acting_dataAry = null;
			// 状態
			state_ = STATE_UNFINDED;
			// 新規フラグ
			new_ = false;
			temp_minCost_ = 0;
		}

		/// <summary>
		/// 店長の方針選択（経費として支払う場合、必要なら残高不足の処理）
		/// </summary>
		public SubForm SelectLeaderInstruct()
		{
			// Returns null for tasks that need no sub-form. Reform, new opening, move, extension
			// and pumpkin tasks return one, and some of them also run an event first.
			SubForm fp = null;
			switch (task_)
			{
				case TASK_JOBOFFER:
					break;
				case TASK_ADVERTISE:
					break;
				case TASK_REFORM:
					// Passes the store number as 1-based text, so taskOpt_storeNumber_ 0 becomes
					// "1".
					AppData.GetInstance().ExecEvent(40, (taskOpt_storeNumber_ + 1) + String.Empty, null);
					fp = new SubForm(62);
					break;
				case TASK_NEWOPEN:
					AppData.GetInstance().ExecEvent(63, null, null);
					fp = new SubForm(52);
					break;
				case TASK_MOVE:
					fp = new SubForm(52);
					break;
				case TASK_EXTEND:
					AppData.GetInstance().ExecEvent(177, null, null);
					fp = new SubForm(52);
					break;
				case TASK_GUEST:
					break;
				case TASK_FS:
					break;
				case TASK_TABLE:
					break;
				case TASK_CLERKGET:
					break;
				case TASK_ELSE:
					break;
				case TASK_NEWGUEST:
					break;
				case TASK_PUMPKIN:
					fp = new SubForm(80);
					break;
			}			
			return fp;
		}

		/// <summary>
		/// 店長の方針選択結果
		/// </summary>
		public int DecideLeaderInstruct(int storeIndex_)
		{
			// Returns 0 when nothing starts, 1 when the plan is set running, and 2 when cost_
			// exceeds ad.save_.lngs[0].
			PlayerData pd = PlayerData.GetInstance();
			AppData ad = AppData.GetInstance();
			int res = 0;
			switch (task_)
			{
				case TASK_JOBOFFER:
					// The check is strict, so a cost equal to the stored value still goes through
					// and is subtracted.
					if (cost_ > ad.save_.lngs[0])
					{
						res = 2;
					}
					else
					{
						ad.SubMoney(cost_, 3);
						SetLeaderInstruct(storeIndex_);
						res = 1;
					}
					break;
				case TASK_ADVERTISE:
					if (cost_ > ad.save_.lngs[0])
					{
						res = 2;
					}
					else
					{
						ad.SubMoney(cost_, 3);
						SetLeaderInstruct(storeIndex_);
						res = 1;
					}
					break;
				case TASK_REFORM:
					// Reform, new opening, move and extension start here without a charge.
					SetLeaderInstruct(storeIndex_);
					res = 1;
					break;
				case TASK_NEWOPEN:
					SetLeaderInstruct(storeIndex_);
					res = 1;
					break;
				case TASK_MOVE:
					SetLeaderInstruct(storeIndex_);
					res = 1;
					break;
				case TASK_EXTEND:
					SetLeaderInstruct(storeIndex_);
					res = 1;
					break;
				case TASK_GUEST:
					// 対象のお客さんは、既に別の募集に応募しているの
					if (pd.guest_state != 0)
					{
						// guest_task holds a plan id_ (see below) that is used as an index into
						// ad.mplan_, so plan IDs must match their positions. res stays 0 in this
						// branch.
						ManagePlan mp = ad.mplan_[pd.guest_task];
						Guest guest = ad.guest_[mp.taskOpt_obj_];
						AppData.GetInstance().ExecEvent(57, guest.name_, null);
					}
					// 経費不足
					else if (cost_ > ad.save_.lngs[0])
					{
						res = 2;
					}
					else
					{
						ad.SubMoney(cost_, 3);
						SetLeaderInstruct(storeIndex_);
						// Records which plan owns the guest, and sets guest state 1;
						// EndLeaderInstruct later advances it to 2.
						pd.guest_task = id_;
						pd.ChangeGuestState(1);
						res = 1;
					}
					break;
				case TASK_FS:
					// Food, table and other tasks fall through with res 0 and never start.
					break;
				case TASK_TABLE:
					break;
				case TASK_CLERKGET:
                    if (cost_ > ad.save_.lngs[0])
                    {
						res = 2;
					}
					else
					{
						ad.SubMoney(cost_, 3);
						SetLeaderInstruct(storeIndex_);
						res = 1;
					}
					break;
				case TASK_ELSE:
					break;
				case TASK_NEWGUEST:
					if (cost_ > ad.save_.lngs[0]) {
						res = 2;
					} else {
						ad.SubMoney(cost_, 3);
						SetLeaderInstruct(storeIndex_);
						res = 1;
					}
					break;
			}
			return res;
		}

		/// <summary>
		/// 終了時の処理
		/// </summary>
		public void EndLeaderInstruct()
		{
			AppData ad = AppData.GetInstance();
			PlayerData pd = PlayerData.GetInstance();
			// Every end first goes to STATE_FINISH, and most cases then overwrite it. Guest, food,
			// table and other tasks stay finished. Because the state is no longer undiscovered,
			// these calls never set new_.
			ChangeState(STATE_FINISH);
			// 店長の方針を一つ開放
			pd.now_store[acting_storeIndex_].acting_leaderInstructId_ = MANAGEPLAN_NONE;
			// 実行中のインデックスを無しにしておく
			acting_storeIndex_ = MANAGEPLAN_NONE;
			switch (task_)
			{
				case TASK_JOBOFFER:
				{
					// The sub-form gets this plan's id so it can look the plan up.
					SubForm fp = new SubForm(78);
					fp.mplan_index = id_;
					ad.Push(fp);
					ChangeState(nextState_success_);
					break;
				}
				case TASK_ADVERTISE:
				{
					ad.ExecEvent(34, null, null);
					ChangeState(nextState_success_);
					break;
				}
				case TASK_REFORM:
				{
					// xxを更新。本日よりご利用いただけます。
					AppData.GetInstance().ExecEvent(179, name_, null);
					// Reform, move and extension go to STATE_PRIPARE instead of
					// nextState_success_.
					ChangeState(STATE_PRIPARE);
					break;
				}
				case TASK_NEWOPEN:
				{
					// ここで独立開店通知
					ad.ExecEvent(27, null, null);
					SubForm fp = new SubForm(73);
					fp.mplan_index = id_;
					ad.Push(fp);
					ChangeState(nextState_success_);
					break;
				}
				case TASK_MOVE:
				{
					// xxを更新。本日よりご利用いただけます。
					AppData.GetInstance().ExecEvent(179, name_, null);
					ChangeState(STATE_PRIPARE);
					break;
				}
				case TASK_EXTEND:
				{
					AppData.GetInstance().ExecEvent(179, name_, null);
					ChangeState(STATE_PRIPARE);
					break;
				}
				case TASK_GUEST:
				{
					// XXXさんが来店します。
					Guest guest = ad.guest_[taskOpt_obj_];
					ad.ExecEvent(56, guest.name_, null);
					pd.ChangeGuestState(2);
					// Picks the guest's store at random from pd.nowStoreNum, replacing the loaded
					// value; this is why the field is saved.
					taskOpt_storeNumber_ =GameUtil.Random(pd.nowStoreNum);
					break;
				}
				case TASK_FS:
				{
					break;
				}
				case TASK_TABLE:
				{
					break;
				}
				case TASK_CLERKGET:
				{
					// X人分の求人が完了しました。
					SubForm fp = new SubForm(78);
					fp.mplan_index = id_;
					ad.Push(fp);
					ChangeState(nextState_success_);
					break;
				}
				case TASK_ELSE:
				{
					break;
				}
				case TASK_NEWGUEST:
				{
					// Runs the plan's loaded script, passing taskOpt_obj_ as its last argument.
					ad.ExecuteScript(execsScript_, true, null, null, 0, taskOpt_obj_);
					ChangeState(nextState_success_);
					break;
				}
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		public bool Update(int progress_time)
		{
				// Counts down by the elapsed amount and only reports expiry; the caller must then
				// call EndLeaderInstruct. With term_ 2 (900) and 300 per call, it returns true on
				// the third call.
				acting_cnt -= progress_time;
				if (acting_cnt <= 0)
				{
					return true;
				}
			return false;
		}

		/// <summary>
		/// 店長の方針の指令をする
		/// </summary>
		public void SetLeaderInstruct(int storeIndex_)
		{
			state_ = STATE_ACTING;
			// Each day of term_ counts as 450 units of progress time.
			acting_cnt = term_ * 450;
			acting_storeIndex_ = storeIndex_;
			// Links the store to this plan. EndLeaderInstruct reads acting_storeIndex_ to clear
			// this link, so the two fields must stay in step.
			PlayerData.GetInstance().now_store[storeIndex_].acting_leaderInstructId_ = id_;
		}
	}
}
