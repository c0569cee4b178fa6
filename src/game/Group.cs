/*
 * Keeps a party of one leader Human and its following members, plus a trail of recent leader
 * positions. It lowers the leader's speed rate as the party stretches. Update adds a trail point
 * whenever the leader has moved more than Human.CHASE_SPACE (x plus z distance) from the newest
 * one, then recomputes leader_speedRate from the widest gap. Members are saved as indexes into the
 * map's human list, and loading takes two calls: Deserialize reads the indexes, then Deserialize2
 * resolves them with the map id. Init picks a random formation from INIT_DIS, and SetPosV must
 * create the trail before Update runs.
 */
using System;
using java.lang;
using java.io;
using java.util;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;

using kairo.unity.util;

namespace game {
//************************************************************
/** 
 * <T>パーティークラス。</T>
 */
//************************************************************
public class Group {
	public const int PROCES_UPRATE = 5;

//============================================================
// <T>内部変数</T>
//============================================================

	/** appdat */
	internal main.AppData apdat_;

//============================================================
// <T>公開変数</T>
//============================================================

	/** leader */
	public Human leader;

	/** sub */
	public Human[] sub;

	/** formation */
	public int formation;

	/** 配列中でのdataIndex */
	public int dataIndex;

	/** speedRate */
	public float leader_speedRate;
//============================================================
// <T>private変数</T>
//============================================================

	/** ロード用leader_id */
	private int leader_id;

	/** ロード用sub_id */
	private int[] sub_id;

	/** 抑制のための座標 */
	public Vector3D[] pos_v;

	/** 画面に表示する座標 */
	internal int[] disp_pos = new int[2];

	/** base 短い方の半径 */
	internal int R_W = 8;

	//============================================================
	// <T>コンストラクタ。</T>
	//============================================================
	public Group() {
		// The shared AppData gives access to the per-map human lists and the save flags used when
		// loading.
		apdat_ = main.AppData.GetInstance();
	}

	//配列の１番目は何人目か、２番目はフォーメーション種類、３番目は数値でポインタを示す
	//（数値は人数のことで同じ人数が来た場合はランダムでフォーメーションを組む
	//説明⇒現在の人数が１人のときは「INIT_DIS[0][0～3]」を、
	//２人のときは「INIT_DIS[1][0～1]」、
	//３人のときは「INIT_DIS[2][0～1]」、
	//４人のときは「INIT_DIS[3][0]」がランダムでフォーメーションが組まれる
	public static readonly Vector3D[][][] INIT_DIS =
	{
		//１番目/２番目/３番目
		//１人目//フォーメーション設定//X,Y,Z
		new Vector3D[][] { new Vector3D[]{ new Vector3D(-600, 0, -800) },
		new Vector3D[]{ new Vector3D( 600, 0, -600) },
		new Vector3D[]{ new Vector3D(-600, 0, -200) },
		new Vector3D[]{ new Vector3D( 600, 0, -400) } },
		//２人目//フォーメーション設定
		//主人公
		new Vector3D[][] { new Vector3D[]{new Vector3D(-600, 0, -800), //左
		new Vector3D(600, 0, -800)}, //右
		//横
		new Vector3D[]{ new Vector3D(-600, 0, -800), //左
		new Vector3D(600, 0, -1200)} }, //右
		                               
		//３人目//フォーメーション設定
		//主人公
		new Vector3D[][]{ new Vector3D[]{new Vector3D(-600, 0, -800), //左後ろ
		new Vector3D( 600, 0, -1200),//主人公の右
		new Vector3D( 300, 0, -1600)},//一番後ろ
		//主人公
		new Vector3D[]{ new Vector3D(-600, 0, -200),//御者より　５人目マップ
		new Vector3D( 600, 0, -700),//馬より 
		new Vector3D(0, 0, -1200)}}, //御者

		//４人目//フォーメーション設定
		//主人公
		new Vector3D[][]{ new Vector3D[]{				  				new Vector3D(-600, 0, -800), new Vector3D(600, 0, -800),
		//主人公　2400
		new Vector3D(-600,0, 800), new Vector3D(600, 0, 800)			}},

		//５人目//フォーメーション設定
		//主人公
		new Vector3D[][]{ new Vector3D[]{new Vector3D(-400, 0, -600), new Vector3D(400, 0, -600),//主人公よりすぐ
		new Vector3D(-800, 0, -1200), new Vector3D(800, 0, -1200),//主人公より５番目
		//主人公
		new Vector3D( 0, 0, -1200)//	御者すぐ後ろ
		}}
	};
	
	/// <summary>
	/// This scratch vector is shared by every Group and is fully overwritten before each use, so it
	/// carries nothing between calls.
	/// </summary>
	private static Vector3D MOVE_DIS = new Vector3D();

//============================================================
// <T>入力出力</T>
//============================================================
	//============================================================
	// イントロ用 データを保存する
	//============================================================
	public void Serialize(OutputStream os, int map_id) {
		Vector humans = apdat_.hm.GetHumans_s(map_id);  // オブジェクトを排他制御する。

		// Leader and members are written as shorts giving their index in the map's human list, so
		// loading depends on that list having the same order.
		StreamUtil.WriteShort(os, (short)humans.IndexOf(leader));
		StreamUtil.WriteShort(os, (short)(sub.Length));
		for (int i = 0; i < sub.Length; i++) {
			StreamUtil.WriteShort(os, (short)humans.IndexOf(sub[i]));
		}
		StreamUtil.WriteShort(os, (short)formation);
		StreamUtil.WriteShort(os, (short)dataIndex);
		StreamUtil.WriteFloat(os, leader_speedRate);
		// The trail length is written as an int while the other counts are shorts; Deserialize
		// must read them back in exactly this order.
		StreamUtil.WriteInt(os, pos_v.Length);
		for (int i = 0; i < pos_v.Length; i++) {
			StreamUtil.WriteVector3D(os, pos_v[i]);
		}
	}

	//============================================================
	// イントロ用 データをロードする
	//============================================================
	public void Deserialize(InputStream stream) {
		leader_id = StreamUtil.ReadShort(stream);
		this.sub_id = new int[StreamUtil.ReadShort(stream)];
		for (int i = 0; i < this.sub_id.Length; i++) {
			this.sub_id[i] = StreamUtil.ReadShort(stream);
		}

		this.formation = StreamUtil.ReadShort(stream);
		this.dataIndex = StreamUtil.ReadShort(stream);

		// When the save's SAVEI_RESTORE_OLD_LOAD flag is 1, floats and vectors go through the
		// older iOS readers, so the flag must be set before this call.
		if (apdat_.save_.ints[main.AppData.SAVEI_RESTORE_OLD_LOAD] == 1) {
			this.leader_speedRate = StreamUtil.ReadFloat_iOS_OLD(stream);
		}
		else {
			this.leader_speedRate = StreamUtil.ReadFloat(stream);
		}

		this.pos_v = new Vector3D[StreamUtil.ReadInt(stream)];                       // 必ず全て読む
		for (int i = 0; i < this.pos_v.Length; i++) {
			// This placeholder is replaced by the vector that is read next.
			this.pos_v[i] = new Vector3D();
			if (apdat_.save_.ints[main.AppData.SAVEI_RESTORE_OLD_LOAD] == 1) {
				this.pos_v[i] = StreamUtil.ReadVector3D_iOS_OLD(stream);
			}
			else {
				this.pos_v[i] = StreamUtil.ReadVector3D(stream);
			}
		}
	}

	//============================================================
	// イントロ用 追加の読み込みをする
	//============================================================
	public void Deserialize2(int map_id) {
		Vector humans = apdat_.hm.GetHumans_s(map_id);  // オブジェクトを排他制御する。

		// Turns the indexes stored by Deserialize into Human objects, so it must follow
		// Deserialize and use the same map's list.
		this.leader = (Human)humans.ElementAt(leader_id);
		this.sub = new Human[this.sub_id.Length];
		for (int i = 0; i< this.sub.Length; i++) {
			this.sub[i] = (Human)humans.ElementAt(sub_id[i]);
		}
	}

	//============================================================
	// <T>初期化処理。</T>
	//============================================================
	public void Init(int num) {
		// dataIndex is num minus 2; for example, num 3 gives 1, and INIT_DIS[1] holds two
		// formations, so formation becomes 0 or 1.
		this.dataIndex = num - 1 - 1;
		this.formation = GameUtil.Random(INIT_DIS[this.dataIndex].Length);
	}

//============================================================
// <T>関数。</T>
//============================================================
	public void SetPosV(int member_num ,Vector3D leader_pos) {
		this.pos_v = new Vector3D[member_num];
		for(int i = 0; i<member_num; i++ ) {
			// Each trail point is its own copy of leader_pos, so the points can be shifted
			// independently.
			this.pos_v[i] = new Vector3D(leader_pos);
		}
		return;
	}

//============================================================
// <T>更新処理。</T>
//============================================================
	private void Update_pprocesPos(Vector3D leader_pos) {
		// The distance is measured in x and z only; y is ignored.
		MOVE_DIS.x_ = JMath.Abs(leader_pos.x_ - pos_v[0].x_);
		MOVE_DIS.z_ = JMath.Abs(leader_pos.z_ - pos_v[0].z_);
		if ((MOVE_DIS.x_ + MOVE_DIS.z_) > Human.CHASE_SPACE) { // 抑制距離を離れるに貯まっていく -15/4/21
			// Shifts from the back so each point moves one slot older and the oldest is dropped: a
			// trail [A,B,C] becomes [new,A,B].
			for(int i = pos_v.Length-1; i >= 1; i--) {
				pos_v[i].x_ = pos_v[i-1].x_;
				pos_v[i].z_ = pos_v[i-1].z_;
			}
			pos_v[0].x_ = leader_pos.x_;
			pos_v[0].z_ = leader_pos.z_;
		}
		this.leader_speedRate = 1.0f; /* デフォルトに戻す */
		float tmp_dis = 0.0f;
		// tmp_dis ends as the largest of the leader-to-first-member gap and every gap between
		// consecutive members, which needs at least one member.
		tmp_dis = JMath.Abs(leader_pos.x_ - this.sub[0].pos.x_);
		tmp_dis += JMath.Abs(leader_pos.z_ - this.sub[0].pos.z_);
		for (int j = 0; j< this.sub.Length - 1; j++) {
			float tmp_dis2 = JMath.Abs(this.sub[j].pos.x_ - this.sub[j+1].pos.x_);
			tmp_dis2 += JMath.Abs(this.sub[j].pos.z_ - this.sub[j+1].pos.z_);
			if (tmp_dis < tmp_dis2) {
				tmp_dis = tmp_dis2;
			}
		}
					 //呪文中
		if (this.sub[0].state == 11) {
			this.leader_speedRate = 1.0f;
		}
		else {
			// The float RateConvert with a reversed output range maps a gap of CHASE_SPACE or less
			// to 1.0, 1.5 times it to 0.75, and twice it or more to 0.5.
			this.leader_speedRate = GameUtil.RateConvert(tmp_dis, (float)(Human.CHASE_SPACE), (float)(Human.CHASE_SPACE * 2), 1.0f, 0.5f, true);
		}
	}

	//============================================================
	// <T>更新処理。</T>
	//============================================================
	public void Update() {
		//座標を貯める処理
		this.Update_pprocesPos(leader.pos);
	}


	//============================================================
	// <T>描画処理。</T>
	//============================================================
	public void Draw(Graphics g) {
	}
}
}
