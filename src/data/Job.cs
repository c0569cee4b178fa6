/*
 * Describes one job. Load reads a tab-separated row with images, job-change conditions, total
 * experience, menu and skill IDs, parameter rates, level-up bonuses and experience rates, then
 * builds a level-to-experience table. Per-save state is only state_ and new_, reset by NewGame and
 * Init and stored by Serialize and Deserialize. The static helpers work over AppData's whole job_
 * array: SetBaseJobId records the base kitchen and hall job indexes, SetPossibleJobChange marks
 * which jobs a clerk qualifies for, and Ch5ShefMaster checks the kitchen job level.
 */
using System;
using java.io;
using kairo.unity.util;
using game;
using main;
namespace data
{
	public class Job : BaseData
	{
		public const int FLAG_INIT = 1;
		public const int FLAG_BASE_KITCHEN  = 2;
		public const int FLAG_BASE_HALL= 4;
		public const int FLAG_KAIRO=8;
		public const int FLAG_TINPAN=16;
		
		public const int STATE_UNFINDED =0;
		public const int STATE_FINDED = 1;
		
		public const int MAX_LV = 5;
		
		public string name_;
		public int[][] human_img_;
		
		
		//転職条件
		public int[][] termJobChange_;
		
		public int allExp_;
		
		public int getMenu_;
		//spring
		public int[] learn_skillId;
		
		public int[] clerkParam_rate_;//能力カーネル
		public int[] clerkLvUp_bonus_;//ボーナス能力値(テーブル)
		
		//get経験値
		public int expRate_kit_;
		public int expRate_hall_;

		
		public int state_;
		public bool new_;
		
		//wkdate only
		public static int LVUP_NUM;
		
		//これはgameでは使わない。
		//---------------------------------
		public int[] exp_lv_;	//経験値テーブル
		
		public static int BASE_JOB_KITCHEN;
		public static int BASE_JOB_HALL;
		
		public static bool JOBCHANGE_ALLOK = false;
		
		public bool temp_possibleJobChange;
		
		
		public Job ()
		{			
		}
		
		public Job (int no, string src)
		{
			Load (no, src);
		}
		public void Load (int no, string src)
		{//csv

			int index = 0;
			string[] tokens = kairo.unity.util.StringUtil.Split(src, "\t");

			id_             = java.lang.JInteger.ParseInt(tokens[index++]);
			name_           = tokens[index++];
			
			human_img_ =java.util.JTool.MakeArray<int[][]>(new int[]{2,3});
			string work;
			// One column of six comma values fills two rows of three: parts 0–2 go to row 0 and
			// parts 3–5 to row 1. A column with fewer than six parts throws.
			work = tokens[index++];
			string[] worktyps =  kairo.unity.util.StringUtil.Split(work, ",");
			for(int i=0;i<3;i++){
				human_img_[0][i] = java.lang.JInteger.ParseInt(worktyps[i]);
			}
			for(int i=0;i<3;i++){
				human_img_[1][i] = java.lang.JInteger.ParseInt(worktyps[i+3]);
			}
				
			
			// Conditions are "job,level" pairs joined by &; for example "0,3&2,1" gives {{0, 3},
			// {2, 1}}. An empty column means no condition.
			work = tokens[index++];
			if(java.lang.StringEx.Length(work) == 0){
				termJobChange_ = new int[][]{};
			}
			else{
				string[] appears = kairo.unity.util.StringUtil.Split(work, "&");
				termJobChange_ = java.util.JTool.MakeArray<int[][]>(new int[]{appears.Length, 2});
				for(int i=0;i<appears.Length;i++){
					string[] a = kairo.unity.util.StringUtil.Split(appears[i], ",");
					termJobChange_[i][0] = java.lang.JInteger.ParseInt(a[0]);
					termJobChange_[i][1] = java.lang.JInteger.ParseInt(a[1]);
				}
			}
			
			//転職条件終わり
			allExp_          = java.lang.JInteger.ParseInt(tokens[index++]);	
			getMenu_        = java.lang.JInteger.ParseInt(tokens[index++]);
			
			learn_skillId=new int[5];
			for(int i=0;i<learn_skillId.Length;i++){
				learn_skillId[i]=java.lang.JInteger.ParseInt(tokens[index++]);
			}
			
			
			//温度は読むだけ10スタートで10上がったら成長
			clerkParam_rate_=new int[4];
			for(int i=0;i<clerkParam_rate_.Length;i++){
				clerkParam_rate_[i]= java.lang.JInteger.ParseInt(tokens[index++]);
			}
			
			clerkLvUp_bonus_= new int[4];
			for(int i=0;i<clerkLvUp_bonus_.Length;i++){
				clerkLvUp_bonus_[i]= java.lang.JInteger.ParseInt(tokens[index++]);
			}
				
			
			
			expRate_kit_    = java.lang.JInteger.ParseInt(tokens[index++]);   	
			expRate_hall_   = java.lang.JInteger.ParseInt(tokens[index++]);				
			flag_= java.lang.JInteger.ParseInt (tokens[index++]);
			
			
			//要求Expテーブル
			int LVMAX = 10;//MAPLVMAX=10だけど10で良い
			// Each step is allExp_/10 with the integer division done first. So allExp_ 20000 gives
			// {0, 2000, 4000, 6000, 8000, 10000}, and allExp_ 25 gives steps of 2.
			exp_lv_ = new int[6];
			exp_lv_[0] = 0;
			for(int i=1;i<exp_lv_.Length;i++){
				exp_lv_[i] = ((allExp_/LVMAX)*i);//ランク5で10000etc
			}
		}
		
		public void NewGame()
		{
			Init();
			
			//最初から見つかっている場所
			if(kairo.unity.util.BitUtil.Check(flag_, FLAG_INIT)){
				this.ChangeState(STATE_FINDED);
				// Jobs found at the start do not show the New mark, so the mark set by ChangeState
				// is cleared.
				new_ = false;
			}
		}
		
		//wk data only
		public void Init()
		{
			state_ = STATE_UNFINDED;
			new_ = false;
			
			temp_possibleJobChange = false;
		}
		
		
		public void Serialize(java.io.OutputStream os)
		{
			kairo.unity.util.StreamUtil.WriteInt(os, state_);
			kairo.unity.util.StreamUtil.WriteBoolean(os, new_);
		}
	
		public void Deserialize(java.io.InputStream stream)
		{
			state_ = kairo.unity.util.StreamUtil.ReadInt(stream);
			new_ = kairo.unity.util.StreamUtil.ReadBoolean(stream);
		}
		
		
		
		
		/*状態を見つかったものに変更*/
		public void ChangeState(int state)
		{
			if(state_ == STATE_UNFINDED && state == STATE_FINDED){
				new_ = true;
			}	
			
			state_ = state;
		}
		
		//-------------
		
		
		
		public static void SetBaseJobId()
		{
			// Stores the index of the first job with each base flag, not its id_. If no job has
			// the flag, the static keeps its previous value.
			AppData app_data = AppData.GetInstance();
			for(int i=0;i<app_data.job_.Length;i++){
				if(kairo.unity.util.BitUtil.Check(app_data.job_[i].flag_,FLAG_BASE_KITCHEN)){
					BASE_JOB_KITCHEN = i;
					break;
				}
			}
			
			for(int i=0;i<app_data.job_.Length;i++){
				if(kairo.unity.util.BitUtil.Check(app_data.job_[i].flag_,FLAG_BASE_HALL)){
					BASE_JOB_HALL = i;
					break;
				}
			}
		}
		
		//各jobnameをこの条件で抽出
		public static void SetPossibleJobChange(ClerkData clerk_data)
		{
			
			
			AppData app_data = AppData.GetInstance();
			
			for(int i=0;i<app_data.job_.Length;i++){
				app_data.job_[i].temp_possibleJobChange = false;
			}
			// A job qualifies only when the clerk meets every pair, meaning job_lv_ at that job is
			// at least the level; a job with no pairs always qualifies. The temp flags are cleared
			// first so results from an earlier clerk do not linger.
			for(int j=0;j<app_data.job_.Length;j++){
				bool bool_put = true;
				for(int i=0;i<app_data.job_[j].termJobChange_.Length;i++){
					int[] work = app_data.job_[j].termJobChange_[i];
					if(clerk_data.job_lv_[ work[0] ] < work[1]){
						bool_put = false;
						break;
					}
				}
				if(bool_put == true){
					app_data.job_[j].temp_possibleJobChange = true;
				}
			}//for
			
			//statusがunfindだったら一応変なんでfindにする。
			for(int i=0;i<app_data.job_.Length;i++){
				// Qualifying jobs that are still hidden are marked found here, which also raises
				// their New mark.
				if(app_data.job_[i].temp_possibleJobChange == true && app_data.job_[i].state_ == STATE_UNFINDED){
					app_data.job_[i].ChangeState(STATE_FINDED);
				}
			}
		}
		
		
		public static bool Ch5ShefMaster(ClerkData clerk_data){
			//料理人レベル５以
			if(clerk_data == null)return false;
			
			AppData app_data = AppData.GetInstance();
			Job job = null;
			// The loop keeps the last job with the kitchen flag, unlike SetBaseJobId, which keeps
			// the first. That job's id_, not its array index, selects the clerk's level, and only
			// a level of exactly 5 returns true.
			for(int i=0;i<app_data.job_.Length;i++){
				if(kairo.unity.util.BitUtil.Check(app_data.job_[i].flag_,FLAG_BASE_KITCHEN)){
					job = app_data.job_[i];
				}
			}
			if(job == null)return false;
			
			if(clerk_data.job_lv_[job.id_]==5){
				return true;
			}
			return false;
		}
		
	}
}
