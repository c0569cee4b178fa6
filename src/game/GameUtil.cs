/*
 * Static numeric helpers for game logic. They map values linearly between ranges with optional
 * clamping, add random jitter and test rectangle overlap. They also clamp integers, turn key codes
 * into table indexes and give closed-form speed and acceleration values for stepwise movement. The
 * only shared state is one JRandom, used by Random and through it by AddRand. The movement
 * formulas in the region fit a step model where the offset after step n is v0*n + acc*n*(n+1)/2,
 * the form Convert_return evaluates.
 */
using System;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;
using java.lang;
using java.util;
using kairo.unity.util;

namespace game
{
//============================================================
// <T>計算系</T>
//============================================================
public class GameUtil
{
	/// <summary>
	/// These direction values are used as row indexes into DRAW_DIRECT and DIRECT.
	/// </summary>
	public const int UP = 0;
	public const int DOWN = 1;
	public const int LEFT = 2;
	public const int RIGHT = 3;

	//距離と方向の呼び出し用に使用するため、絶対に変更しないこと
	public static readonly int[][] DRAW_DIRECT = new int[][] {new int[]{0, -1}, new int[]{0, 1}, new int[]{-1, 0}, new int[]{1, 0}, new int[]{0, 0}};
	/// <summary>
	/// DIRECT has the opposite y sign to DRAW_DIRECT for UP and DOWN. It has only four rows, so
	/// unlike DRAW_DIRECT it cannot be indexed with 4.
	/// </summary>
	public static readonly int[][] DIRECT = new int[][] {new int[]{0, 1}, new int[]{0, -1}, new int[]{-1, 0}, new int[]{1, 0}};

	/// <summary>
	/// This is the single generator behind Random and AddRand.
	/// </summary>
	private static JRandom random = new JRandom();

	//============================================================
	// レートから回避率変換
	public static int ConvertGameEva(int param)
	{
		// Maps in two linear pieces, 0..256 to 0..80 and 256..1000 to 80..100. For example, 128
		// gives 40, and 500 gives 80 + 244*20/744 = 86 after integer division; inputs past 1000
		// give 100 and negatives give 0.
		if (param < 256)
		{
			return RateConvert(param, 0, 256, 0, 80, true);
		}
		return RateConvert(param, 256, 1000, 80, 100, true);
	}

	//============================================================
	// 対象数値の指定した範囲内での割合を、結果数値の指定した範囲内での割合と同じ
	// 変数にして返します。
	//============================================================
	public static int RateConvert(int x, int c1min, int c1max, int c2min, int c2max, bool ch_limit)
	{
		//入力数値の割合だけ上限を抑える場合
		if (ch_limit)
		{
			// The clamping works for either direction of the input range: when c1min > c1max,
			// inputs beyond c1min still give c2min and inputs beyond c1max give c2max.
			if ((x < c1min) && (c1min < c1max) || ((x > c1min) && (c1min > c1max)))
				return c2min;
			if ((x > c1max) && (c1min < c1max) || ((x < c1max) && (c1min > c1max)))
				return c2max;
		}
		//==========================================================
		//出力範囲がなければ、最小値出力
		if ((c1max - c1min) == 0)
			return c2min;
		//==========================================================
		int ret_int = ((x - c1min) * (c2max - c2min) / (c1max - c1min)) + c2min;
		// The product is taken before the integer division, which truncates toward zero; for
		// example, RateConvert(5,0,10,0,3,true) gives 15/10 = 1.
		return ret_int;
	}

	public static long RateConvert(long x, long c1min, long c1max, long c2min, long c2max, bool ch_limit)
	{
		//入力数値の割合だけ上限を抑える場合
		if (ch_limit)
		{
			if ((x < c1min) && (c1min < c1max) || ((x > c1min) && (c1min > c1max)))
				return c2min;
			if ((x > c1max) && (c1min < c1max) || ((x < c1max) && (c1min > c1max)))
				return c2max;
		}
		//==========================================================
		//出力範囲がなければ、最小値出力
		if ((c1max - c1min) == 0)
			return c2min;
		//==========================================================
		long ret_int = ((x - c1min) * (c2max - c2min) / (c1max - c1min)) + c2min;
		// Same formula in long, so larger products fit before the division.
		return ret_int;
	}
	public static float RateConvert(float x, float c1min, float c1max, float c2min, float c2max, bool ch_limit)
		{
			//入力数値の割合だけ上限を抑える場合
			if (ch_limit)
			{
				if ((x < c1min) && (c1min < c1max) || ((x > c1min) && (c1min > c1max)))
					return c2min;
				if ((x > c1max) && (c1min < c1max) || ((x < c1max) && (c1min > c1max)))
					return c2max;
			}
			//==========================================================
			//出力範囲がなければ、最小値出力
			if ((c1max - c1min) == 0)
				return c2min;
			//==========================================================
			float ret_int = ((x - c1min) * (c2max - c2min) / (c1max - c1min)) + c2min;
			// The float version keeps the fraction, so outputs are not stepped. A reversed output
			// range (c2min > c2max) gives a decreasing mapping, which Group uses for its speed
			// rate.
			return ret_int;
		}
	//値が出力範囲を超えてしまう場合は、最大値をセットします。（エリア系計算用）
	public static int RateConvertArea(int x, int c1min, int c1max, int c2min, int c2max, bool ch_limit)
	{
		//入力数値の割合だけ上限を抑える場合
		if (ch_limit)
		{
			if ((x < c1min) && (c1min < c1max) || ((x > c1min) && (c1min > c1max)))
				return c2min;
			if ((x > c1max) && (c1min < c1max) || ((x < c1max) && (c1min > c1max)))
				return c2max;
		}
		//==========================================================
		//出力範囲がなければ、最小値出力
		if ((c1max - c1min) == 0)
			return c2min;
		//==========================================================
		int tmp_c2max = c2max;
		// Widening the output span by one gives each output value an equal share of the input
		// range, and the cap brings x == c1max back to c2max. For example, (50,0,100,0,9) gives
		// 50*10/100 = 5 where RateConvert gives 4, and x = 100 gives 10, which is capped to 9.
		c2max++;
		int ret_int = ((x - c1min) * (c2max - c2min) / (c1max - c1min)) + c2min;
		if (ret_int > tmp_c2max)
			ret_int = tmp_c2max;
		return ret_int;
	}

	//============================================================
	// 値をランダム範囲でふらつかせる
	//============================================================
	public static int AddRand(int value, int rand_min, int rand_max, int ret_min, int ret_max)
	{
		// Random(n) yields 0..n-1, so the offset lies in rand_min..rand_max inclusive; for
		// example, -2..3 calls Random(6). The sum is then clamped to ret_min..ret_max.
		value += (Random(rand_max - rand_min + 1) + rand_min);
		if (value < ret_min)
		{
			value = ret_min;
		}
		else if (value > ret_max)
		{
			value = ret_max;
		}
		return value;
	}

	//============================================================
	// 指定量を取得する割合(A)
	//============================================================
	public static float RateChA(float a, float b, float X)
	{
		float ret;
		// Returns 0 instead of dividing when the weights sum to zero. Otherwise it gives a's share
		// of X: a=1, b=3, X=100 gives 25.
		if ((a + b) == 0.0f)
		{
			return 0.0f;
		}
		//==========================================================

		ret = X * a / (a + b);
		//==========================================================

		return ret;
	}

	//============================================================
	// 指定量を取得する割合(B)
	//============================================================
	public static float RateChB(float a, float b, float X)
	{
		float ret;
		// This is the complementary share for b; the same inputs give 75, and the two shares add
		// up to X apart from float rounding.
		if ((a + b) == 0.0f)
		{
			return 0.0f;
		}
		//==========================================================

		ret = X * b / (a + b);
		//==========================================================

		return ret;
	}

	//============================================================
	//２次ベジェ、x,yそれぞれ
	// x+y:	21
	// a:	20
	// 123:	12
	// 4096:12
	//============================================================
	public int[] Bezier(long x1, long y1, long x2, long y2, long x3, long y3, int t, int[] result)
	{
		// The caller's array is reused when one is given, and a new one is allocated only when it
		// is null.
		if (result == null)
		{
			result = new int[2];
		}
		
		// t is fixed-point with 4096 standing for 1, and the three weights sum to 4096 squared, so
		// dividing by 16777216 returns to plain units. For example, points 0, 100, 0 at t=2048
		// give 2*100*2048*2048/16777216 = 50.
		long ret_x = (x1 * (4096 - t) * (4096 - t)) + (2*x2 * t * (4096 - t)) + (x3 * t * t);
		long ret_y = (y1 * (4096 - t) * (4096 - t)) + (2 * y2 * t * (4096 - t)) + (y3 * t * t);
		ret_x = (ret_x / 16777216); //4096*4096
		ret_y = (ret_y / 16777216); //4096*4096

		result[0] = (int)ret_x;
		result[1] = (int)ret_y;
		return result;
	}
	//指定エリア同士が当たり判定したかのチェック
	public static bool ChRectHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2, bool directUp)
	{
		//==========================================================
		//横範囲判定
		if (x1 + w1 < x2)
		{
			// The comparisons are strict, so rectangles whose edges just touch count as a hit.
			return false;
		}
		if (x1 > x2 + w2)
		{
			return false;
		}

		//==========================================================
		//縦範囲判定
		//上判定から見たとき
		if (directUp == true)
		{
			// With directUp each rectangle spans from y up to y - h; otherwise it spans from y
			// down to y + h.
			if (y1 < y2 - h2)
			{
				return false;
			}
			if (y1 - h1 > y2)
			{
				return false;
			}
		}
		//下判定から見たとき
		else
		{
			if (y1 + h1 < y2)
			{
				return false;
			}
			if (y1 > y2 + h2)
			{
				return false;
			}
		}

		return true;
	}

	//============================================================
	//累乗を求める。
	//============================================================
	public int Pow(int x, int y)
	{
		// A y of 0 or less returns 1; otherwise x is multiplied in y times, so Pow(3,4) = 81.
		int result = 1;
		if (y > 0)
		{
			result = x;
		}
		for (int i = 1; i < y; i++)
		{
			result = result * x;
		}
		return result;
	}

	//============================================================
	//乱数を返す
	//============================================================
	public static int Random(int n)
	{
		// The remainder is taken before Abs, so the result lies in 0..n-1 for positive n.
		return JMath.Abs(random.NextInt() % n);
	}

	//============================================================
	//val が min 以上 max 以下の値になるよう制限する
	//============================================================
	public static int Clamp(int val, int min, int max)
	{
		// max is applied before min, so if min > max the result is min.
		if (val > max)
		{
			val = max;
		}
		if (val < min)
		{
			val = min;
		}
		return val;
	}

	//============================================================
	//val が min 以上 max 以下の値になるよう制限する
	//============================================================
	public static long Clamp(long val, long min, long max)
	{
		if (val > max)
		{
			val = max;
		}
		if (val < min)
		{
			val = min;
		}
		return val;
	}

	//============================================================
	//val を min 以上にする。
	//============================================================
	public static int ClampMin(int val, int min)
	{
		if (val < min)
		{
			return min;
		}
		return val;
	}

	//============================================================
	//val を max 以下にする。
	//============================================================
	public static int ClampMax(int val, int max)
	{
		if (val > max)
		{
			return max;
		}
		return val;
	}

	//============================================================
	//val を min 以上にする。
	//============================================================
	public static long ClampMin(long val, long min)
	{
		if (val < min)
		{
			return min;
		}
		return val;
	}

	//============================================================
	//val を max 以下にする。
	//============================================================
	public static long ClampMax(long val, long max)
	{
		if (val > max)
		{
			return max;
		}
		return val;
	}

	//============================================================
	// キーの変換を行う
	//============================================================
	public static int ConvertKeyToGameKey(int input_key)
	{
		// Returns the position of input_key in this table, from 0 to 4, or -1 when the key is not
		// listed.
		int[] key_list = new int[]{131072, 524288,
								   65536, 262144,
								   1048576};
		int ret_key = -1;
		for (int i = 0; i < key_list.Length; i++)
		{
			if (input_key == key_list[i])
			{
				ret_key = i;
				break;
			}
		}

		if (ret_key == -1)
			return -1;
		return ret_key;
	} //ConvertKeyToGameKey

//*********************************************************************************
	#region 移動処理用計算式
	//距離を移動するための加速度
	//@Param
	//int t1 = TIME
	//int t2 = 等速処理
	public static float SetAMSet(float dis, int t1, int t2)
	{
		// Returns 0 when the denominator t1*(t1+t2) is zero.
		if (t1 * (t1 + t2) == 0)
			return 0;
		return (dis) / (t1 * (t1 + t2));
	}

	//0（v0=0）から終了時に静止するときの初速
	public static float SetVStop(float dis, int t)
	{
		// Paired with SetAStop, v0 = 2*dis/(t-1) and acc = -2*dis/(t*(t-1)) reach dis at step t
		// with speed v0 + acc*t = 0. For example, dis 30 and t 4 give v0 20 and acc -5, with
		// offsets 15, 25, 30, 30.
		if (t == 1)	return 0;
		return (2.0f * dis) / (t - 1);
	}

	//0（a=0）から終了時に静止するときの加速度
	public static float SetAStop(float dis, int t)
	{
		// A t of 0 or 1 returns 0, because the denominator t*(t-1) would be zero.
		if (t == 0 || t == 1)	return 0;
		return (-2.0f * dis) / (t*(t-1));
	}

	//静止状態(v=0)から静止状態(v=0)に戻ってくるときの初速。
	//(初速の勢いが強い)
	public static float SetVReturn(float dis, int t)
	{
		return (2.0f * dis)/(t + 2);
	}

	//静止状態(v=0)から静止状態(v=0)に戻ってくるときの加速度。
	//(初速の勢いが強い)
	public static float SetAReturn(float dis, int t)
	{
		return (-4.0f * dis) / (t * (t + 2));
	}

	//距離DISを一定の速さでTIM秒かけて移動するための初速と加速度を算出する
	public static float SetVVelocity(float dis, int t)
	{
		// Moves at a constant speed of dis/t per step; SetAVelocity supplies the matching
		// acceleration of 0.
		return (dis / t);
	}

	//距離DISを一定の速さでTIM秒かけて移動するための初速と加速度を算出する
	public static float SetAVelocity(float dis, int t)
	{
		return 0;
	}

	//静止している状態から始まり、移動して再度静止する
	public static float Convert_return(float time, int TIME, float DIS)
	{
		float acc, v0;
		// A time outside (0, TIME] returns 0.
		if (time <= 0)			return 0;
		else if (time > TIME)	return 0;

		// acc and v0 make the offset rise to DIS at TIME/2 and come back to 0 at TIME. For
		// example, TIME 4 gives acc = -DIS/2 and v0 = 5*DIS/4, so time 2 gives DIS and time 4
		// gives 0.
		acc = -(8 * DIS / (TIME*TIME));
		v0 = (2 * DIS/TIME) - (acc*(TIME+2)/4);//初速

		return v0 * time + time * (time + 1) * acc / 2;
	}

	//もう戻ってこないが初速が最も大きく後半は加速する動き
	//わかりにくいな。
	public static float SetVdecreV(float decre_rate, float DIS, int TIME)
	{
		// Solves for offset DIS at step TIME with acc = (decre_rate - 1)*v0/TIME, so the speed at
		// TIME is decre_rate*v0. A decre_rate of 1 gives DIS/TIME with no acceleration.
		float v0 = 2 * DIS / (2 * TIME + (TIME + 1) * (decre_rate - 1));
		return v0;
	}
	//もう戻ってこないが初速が最も大きく後半は加速する動きのときに必要な加速度
	public static float SetAdecreV(float decre_rate, float DIS, int TIME)
	{
		float v0, acc;
		v0 = 2 * DIS / (2 * TIME + (TIME + 1) * (decre_rate - 1));
		// Recomputes the same v0 as SetVdecreV, so the pair only match when given identical
		// arguments.
		acc = (decre_rate - 1) * v0 / TIME;
		return acc;
	}

	//一定の距離DISを一定のスピードで進む。　Convert_return用
	//初期位置0
	public static float SetV(float a, float DIS, int TIME)
	{
		// Picks v0 so that, for a given acceleration a, the step model lands exactly on DIS at
		// step TIME.
		return (DIS/TIME) - a * (TIME+1)/2;
	}

	//Convert_return用に初速と移動距離とかかる時間から加速度を返す。
	//初速が負の値だと戻ってくるスピードが速い。
	//最もたるんとなるべき移動量を考えてみる
	public static float GetA_fixV0DIS(float v0,float DIS,int TIME)
	{
		// This is the inverse of SetV: for a given v0 it gives the acceleration that still lands
		// on DIS at TIME. For example, v0 0, DIS 10 and TIME 4 give 2*10/20 = 1.
		float acc = 2*(DIS- v0 * TIME) / (TIME*(TIME +1));
		return acc;
	}
	#endregion	// 移動処理用計算式
}
}
