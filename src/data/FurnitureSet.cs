/*
 * Describes a table set, a table plus back and front chair IDs, read from one tab-separated row.
 * It also keeps per-save state: found or not found, the New mark and how many the player has.
 * NewGame resets that state through Init and marks the set found when it starts owned or carries
 * FLAG_INIT. Serialize and Deserialize store the three save values as 16-bit shorts.
 * GetGenerationAry and the evaluation helpers derive values from popular_ and rank_.
 */
using System;
using java.io;
using kairo.unity.util;
using game;
using main;
namespace data
{
	//テーブルセット
	
	public class FurnitureSet : BaseData
	{
		/*オフセット値*/
		public const int SETOFF_TABLE_X=0;
		public const int SETOFF_TABLE_Y=1;
		public const int SETOFF_C1_X=2;
		public const int SETOFF_C1_Y=3;
		public const int SETOFF_C2_X=4;
		public const int SETOFF_C2_Y=5;
		public const int SETOFF_C1_H_X=6;
		public const int SETOFF_C1_H_Y=7;
		public const int SETOFF_C2_H_X=8;
		public const int SETOFF_C2_H_Y=9;
		
		public const int F_TABLE=0;
		public const int F_CHAIR_OKU=1;
		public const int F_CHAIR_MAE=2;
		
		/// <summary>
		/// Each flag is a distinct power of two from 1 to 512, so several can be combined in flag_
		/// and tested separately.
		/// </summary>
		public const int FLAG_INIT = 1;
		public const int FLAG_INITTABLE1 = 2;
		public const int FLAG_INITTABLE2 = 4;
		public const int FLAG_PULL_CHAIR = 8;
		public const int FLAG_PERFORMANCE = 16;//演出あるかどうか
		public const int FLAG_PUT2_TABLE = 32;
		public const int FLAG_PUT2_CHAIR = 64;
		public const int FLAG_SIT_CENTER = 128;
		public const int FLAG_SIT_SEPARATE = 256;
		public const int FLAG_CHAIR_REDRAW = 512;
		
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		
		
		////csv&根
		public string	name_;
		public int	setSize_;	//座席数
		public int	capacity_;	//収容人数
		public int	userNumMin_;	//必要人数
		public int	rank_; //テーブルランク
		public int[]	funiture_;	//0:机1:奥椅子2:手前椅子のｼｰﾄにあるidを読む
		public int	init_haveNum_;
		public	int	cost_;	//各10000倍
		public int[]	popular_;	//狙える人
		public string explain_;
		
		public int[] set_off_;
		public int[] set_offSize4_;
		
		////wk data
		public int state_;
		public bool	new_;
		
		public int	haveNum_;	//有効な数
		
		
		
		
		public FurnitureSet ()
		{
		}
		
		public FurnitureSet (int no, string src)
		{
			Load (no, src);
		}
	
		
		public void Load(int no, string src)
		{//csv
			int index = 0;
			string[] tokens = kairo.unity.util.StringUtil.Split(src, "\t");

			id_ = java.lang.JInteger.ParseInt(tokens[index++]);
			name_= tokens[index++];
			
			setSize_= java.lang.JInteger.ParseInt (tokens[index++]);
			capacity_= java.lang.JInteger.ParseInt (tokens[index++]);
			userNumMin_= java.lang.JInteger.ParseInt (tokens[index++]);
			rank_	= java.lang.JInteger.ParseInt (tokens[index++]);
			
			
			funiture_=new int[3];//0:机1:奥椅子2:手前椅子
			for(int i=0;i<funiture_.Length;i++){
				funiture_[i]=java.lang.JInteger.ParseInt (tokens[index++]);
			}
			
			init_haveNum_= java.lang.JInteger.ParseInt (tokens[index++]);
			// The cost column is in units of 10000, so a value of 5 becomes 50000.
			cost_=java.lang.JInteger.ParseInt (tokens[index++])*10000;
			
			string work; 
			work = tokens[index++];
			// popular_ keeps one value per comma part, in column order. GetGenerationAry treats
			// each position whose value is above 0 as a usable generation index.
			string[] string_popular_ = kairo.unity.util.StringUtil.Split(work, ",");
			popular_ = new int[string_popular_.Length];
			for(int i=0;i<string_popular_.Length;i++){
				popular_[i] = java.lang.JInteger.ParseInt(string_popular_[i]);
			}
			
			explain_ = tokens[index++];
			
			// Two comma-list columns give the two offset arrays, each sized by how many parts its
			// column holds.
			work = tokens[index++];string[] string_set_off_ = kairo.unity.util.StringUtil.Split(work, ",");
			set_off_ = new int[string_set_off_.Length];	for(int i=0;i<string_set_off_.Length;i++){set_off_[i] = java.lang.JInteger.ParseInt(string_set_off_[i]);}
			
			work = tokens[index++];string[] string_offSize4 = kairo.unity.util.StringUtil.Split(work, ",");
			set_offSize4_ = new int[string_offSize4.Length];	for(int i=0;i<string_offSize4.Length;i++){set_offSize4_[i] = java.lang.JInteger.ParseInt(string_offSize4[i]);}
			flag_= java.lang.JInteger.ParseInt (tokens[index++]);
			
		}
		
		
		
		public void NewGame()
		{
			// Init runs first so that haveNum_ already holds the starting count when the test
			// below reads it. The New mark is then cleared, because ChangeState sets it on the
			// move from unfound to found.
			Init();
			
			//最初に持っている数 or 初期状態フラグがたっている場合
			if(haveNum_ > 0 || kairo.unity.util.BitUtil.Check(flag_, FLAG_INIT)){
				
				this.ChangeState(STATE_FINDED);
				
				//New!をONにしない
				new_	= false;	
				
			}
	
		}
	
		//wk data
		public void Init()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
			haveNum_ = init_haveNum_;
		}
		
		
		
		public void Serialize(java.io.OutputStream os)
		{
			// Values are written as shorts, so state_ and haveNum_ must fit in 16 bits;
			// Deserialize reads them back in the same order.
			kairo.unity.util.StreamUtil.WriteShort(os, (short)state_);
			kairo.unity.util.StreamUtil.WriteBoolean(os, new_);
			kairo.unity.util.StreamUtil.WriteShort(os, (short)haveNum_);
		}
		
		
		
		public void Deserialize(java.io.InputStream stream)
		{
			state_			= kairo.unity.util.StreamUtil.ReadShort(stream);
			new_			= kairo.unity.util.StreamUtil.ReadBoolean(stream);
			haveNum_		= kairo.unity.util.StreamUtil.ReadShort(stream);
			
		}
		
		
		
			
		
		/*状態を見つかったものに変更*/
		public void ChangeState(int state)
		{
			if(state_ == STATE_UNFINDED && state == STATE_FINDED){
				new_ = true;
			}	
			
			state_ = state;
		}
		public int GetTableEva(){
			// Passes rank_ with source range 0–5 and target range 0–1500 to GameUtil.RateConvert;
			// GetTableEvaParsent does the same with target range 0–100.
			int value= GameUtil.RateConvert(rank_,0,5  , 0,1500,true);
			return value ;
		}
		public int GetTableEvaParsent(){
			int value= GameUtil.RateConvert(rank_,0,5 , 0,100,true);
			return value ;
		}

		/// <summary>
		/// Shared buffer returned by every GetGenerationAry call, so a caller holding the result
		/// sees it overwritten by the next call.
		/// </summary>
		private static int[] temp_generationAry=new int[3];
		public static int[] GetGenerationAry(FurnitureSet f_set){
			int i;
			for(i=0;i<(int)(temp_generationAry.Length);i++){
				temp_generationAry[i]=-1;
			}
			
			int gene_indecs=0;
			// Collects, in order, up to three indexes of popular_ whose value is above 0; unused
			// slots stay -1. For popular_ {0, 5, 0, 3, 2, 1} the result is {1, 3, 4}.
			for(i=0;i<(int)f_set.popular_.Length;i++){
				if(f_set.popular_[i]>0){
					temp_generationAry[gene_indecs]=i;
					gene_indecs++;
					if(gene_indecs==3){break;}
				}
			}
			//テーブルの可能ゲネを返すだけ
			//temp_generationAryに格納
			//-1は抽出しない。
			
			return temp_generationAry;//セットされた配列を返す
			
		}
	}
}
