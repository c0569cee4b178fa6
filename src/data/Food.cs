/*
 * Holds one food's master row together with its per-game count and discovery state. Load parses 13
 * tab-separated columns. NewGame resets through Init and marks foods that start with stock as
 * found. Serialize and Deserialize save only the count, the state and the two NEW flags, in the
 * same order. FindFood marks a food as found and adds one to its count.
 */
using java.io;
using java.lang;
using java.util;

using kairo.unity.util;

using main;

namespace data
{
	//
	//   料理情報のマスタデータ
	//
	public class Food : BaseData {
		// フラグの状態
		
		/// <summary>フラグ - 初期状態なら１</summary>
		public const int FLAG_INIT			= 0x01;
		
		/// <summary>フラグ 販売アイテムにドアノブがのっていたらこれが立ち、料理を閲覧できなくする</summary>
		public const int FLAG_SELLITEM_OFF		= 0x01;
		
		/// <summary>料理を見るコマンドの中でドアノブの数による表示数の最大</summary>
		public const int SELLITME_MAX = 8;
		
		/// <summary>フラグ - 初期状態なら１ ただし販売上限拡張用</summary>
		public const int FLAG_INIT_SELL			= 0x200;
		
		/// <summary>アイテムの状態 - 未発見</summary>
		public const int	STATE_UNFINDED = 0;
		/// <summary>アイテムの状態 - 発見済み</summary>
		public const int	STATE_FINDED = 1;
		
		/** 在庫上限 99個 */
		public const int	FOOD_HAVEMAX = 99;
		
		public string	name_;
		public int	icon_;	// アイコン
		public int	category_;	// 食材カテゴリ
		public int	star_;	// ランク
		public int	taste_;	// 味
		public int	charm_;	// 魅力
		public	int[]	v_element_;
		public int	init_haveNum_;	// 初期の所持数
		public int	price_;	// 価格
		public int	season_;	// 季節情報
		public string	en_explain_;	// 説明文
		public int	state_;	// 未発見／新発見／発見済み状態
		public bool	new_;	// NEW表示するか
		/// <summary>
		/// Cleared by Init and NewGame and saved next to new_; nothing in this class sets it.
		/// </summary>
		public bool	sellNew_;
		public int	haveNum_;	// 現在の所持数

		public Food()
		{
		}

		public Food(int no, string src)
		{
			Load(no, src);
		}
		
		public static readonly string[] CATEGORY_NAME = 
		{
			// ※食材カテゴリにOOを指定する予定のためリストの先頭にダミーが必要
			"全カテゴリー", "薬味・調味料", "野菜", "穀類・既製品", "肉・乳製品", "ﾌﾙｰﾂ", "魚介", "高級品"
		};

		public void Load(int no, string src)
		{
			int	a = 0;
			string[] analyzeArg = StringUtil.Split(src, "\t");
			
			id_ = JInteger.ParseInt(analyzeArg[a++]);
			name_ = analyzeArg[a++];
			icon_ = JInteger.ParseInt(analyzeArg[a++]);
			category_ = JInteger.ParseInt(analyzeArg[a++]);
			star_ = JInteger.ParseInt(analyzeArg[a++]);
			taste_ = JInteger.ParseInt(analyzeArg[a++]);
			charm_ = JInteger.ParseInt(analyzeArg[a++]);
			// Parsed with SplitIntegers on ','; the number of elements is whatever the column
			// holds.
			v_element_ = StringUtil.SplitIntegers(analyzeArg[a++],",");
			
			init_haveNum_ = JInteger.ParseInt(analyzeArg[a++]);
			price_ = JInteger.ParseInt(analyzeArg[a++]);
			season_ = JInteger.ParseInt(analyzeArg[a++]);
			en_explain_ = analyzeArg[a++];
			
			flag_ = JInteger.ParseInt(analyzeArg[a++]);
		}
		
		public void NewGame()
		{
			// Init copies init_haveNum_ into haveNum_, so foods with a starting stock are marked
			// found. ChangeState raises new_ on that change, and it is cleared right after.
			Init();
			if (haveNum_ > 0) {
				ChangeState(STATE_FINDED);
				new_ = false;
				sellNew_ = false;
			}
		}
		
		public void Init()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
			sellNew_ = false;
			haveNum_ = init_haveNum_;
			
			// The bit is cleared in flag_ itself, which Load filled from master data. Once Init
			// runs, the bit stays off for this object until Load runs again.
			if(BitUtil.Check( flag_, FLAG_INIT_SELL )) {
				flag_ = BitUtil.Off(flag_, FLAG_INIT_SELL);
			}
		}
		
		public void Serialize(OutputStream os)
		{
			// Must match Deserialize's order: count and state as shorts, then new_ and sellNew_ as
			// booleans.
			StreamUtil.WriteShort(os,(short)haveNum_);//	all
			StreamUtil.WriteShort(os,(short)state_);
			
			StreamUtil.WriteBoolean(os,new_);
			StreamUtil.WriteBoolean(os,sellNew_);
		}
		
		public void Deserialize(InputStream stream)
		{
			haveNum_ = StreamUtil.ReadShort(stream);
			state_ = StreamUtil.ReadShort(stream);
			
			new_ = StreamUtil.ReadBoolean(stream);
			sellNew_ = StreamUtil.ReadBoolean(stream);
		}
		
		/// <summary>
		/// 料理の状態を進める
		/// </summary>
		/// <param name="state"></param>
		public void ChangeState(int state)
		{
			// new_ is raised only on the first move from unfound to found.
			if (state_ == STATE_UNFINDED && state == STATE_FINDED) {
				new_ = true;
			}
			
			state_ = state;
		}
		
		/// <summary>
		/// 料理を発見して所持数を増やす
		/// </summary>
		/// <param name="find_food"></param>
		public static void FindFood(Food find_food)
		{
			// 未発見なら発見済みにする
			if (find_food.state_ == Food.STATE_UNFINDED) {
				// Only unfound foods change state, so finding a known food again does not raise
				// new_. The count then goes through AppData.ClampMax with FOOD_HAVEMAX; for
				// example, a count of 5 becomes 6.
				find_food.ChangeState(Food.STATE_FINDED);
			}
			
			// 所持数を一つ増やす
			find_food.haveNum_ = AppData.ClampMax(find_food.haveNum_ + 1, FOOD_HAVEMAX);
		}
	}
}
