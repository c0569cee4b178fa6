/*
 * Represents one customer generation. Load reads id, name, taste and charm weights, a comma list
 * of element weights and the flag word from a tab-separated row. state_ and new_ are per-save
 * progress: NewGame resets them, ChangeState updates them, and Serialize and Deserialize store
 * them as an int and a boolean.
 */
using System;
using java.io;
using kairo.unity.util;
using game;
using main;
namespace data
{
	public class Generation : BaseData
	{
		public const int FLAG_INIT = 1;
		
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		public const int MAX_NUM = 6;
		public const int MAX_HEART =6;//親密度の数
		
		public string name_;
		
		public int w_taste_;
		public int w_charm_=0;
		public int[] w_element_;
		
		public string explain_;
		
		public int state_;
		public bool new_;
		
		/// <summary>
		/// Six display names, matching MAX_NUM.
		/// </summary>
		public static readonly string[] NAME = new string[]{
			"学生","若者","ｻﾗﾘｰﾏﾝ","主婦","ご年配","外国人"
		};
		
		
		public Generation ()
		{			
		}
		
		public Generation (int no, string src)
		{
			Load (no, src);
		}
		
		
		
		public void Load(int no, string src)
		{//csv
			int index = 0;
			string[] tokens = kairo.unity.util.StringUtil.Split(src, "\t");

			id_             = java.lang.JInteger.ParseInt(tokens[index++]);
			name_           = tokens[index++];
			w_taste_        = java.lang.JInteger.ParseInt(tokens[index++]);
			w_charm_        = java.lang.JInteger.ParseInt(tokens[index++]);
			w_element_ = kairo.unity.util.StringUtil.SplitIntegers(tokens[index++], ",");
			
			flag_= java.lang.JInteger.ParseInt (tokens[index++]);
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
			// The New mark is raised only on the move from unfound to found; any other change just
			// stores the new state.
			if(state_ == STATE_UNFINDED && state == STATE_FINDED){
				new_ = true;
			}	
			
			state_ = state;
		}
		
		
		
		public void NewGame()
		{
			// Guest.NewGame can mark a generation found, so generations must be reset before
			// guests, or this Init would undo that.
			Init();
			
			//最初から見つかっている場所
			if(kairo.unity.util.BitUtil.Check(flag_, FLAG_INIT)){
				this.ChangeState(STATE_FINDED);
				
			}
		}
		
		//wk data only
		public void Init()
		{

			state_ = STATE_UNFINDED;
			new_ = false;
		}
	}
}
