/*
 * Describes one layout item. Load reads id, name, category, root_index_, cost (used as is, without
 * the ×10000 scaling of the other tables), a popular_ list and flags. state_ and new_ are per-save
 * progress handled by NewGame, Init and the stream methods. The static helpers look up a layout by
 * flag bit and root index, or list its usable generations.
 */
using System;
using java.io;
using game;

using main;
namespace data
{
	public class Layout : BaseData
	{
		public const int FLAG_INIT = 1;
		/// <summary>
		/// FLAG_CHROOT_OFF has the same value as FLAG_INIT, so both name bit 1; the root flags use
		/// bits 2, 4 and 8.
		/// </summary>
		public const int FLAG_CHROOT_OFF = 1;
		public const int FLAG_ROOT_FLOOR = 2;
		public const int FLAG_ROOT_WALL = 4;
		public const int FLAG_ROOT_REGI = 8;
		
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		
		public string name_;
		
		public int category_;
		
		public int root_index_;
		
		public int cost_;
		
		public int[] popular_;
		
		public int state_;
		public bool	new_;
		
		
		//---
		
		
		public Layout ()
		{			
		}
		
		public Layout (int no, string src)
		{
			Load (no, src);
		}


		public void Load(int no, string src)
		{//csv
			int index = 0;
			string[] tokens = kairo.unity.util.StringUtil.Split(src, "\t");

			id_             = java.lang.JInteger.ParseInt(tokens[index++]);
			name_           = tokens[index++];
			category_              = java.lang.JInteger.ParseInt(tokens[index++]);
			root_index_ = java.lang.JInteger.ParseInt(tokens[index++]);
			cost_           = java.lang.JInteger.ParseInt(tokens[index++]);
			
			string work;
			work = tokens[index++];
			string[] string_popular_ = kairo.unity.util.StringUtil.Split(work, ",");
			popular_ = new int[string_popular_.Length];
			for(int i=0;i<string_popular_.Length;i++){
				popular_[i] = java.lang.JInteger.ParseInt(string_popular_[i]);
			}
			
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
			new_	= kairo.unity.util.StreamUtil.ReadBoolean(stream);
		}
		
		
		
			
		
		/*状態を見つかったものに変更*/
		public void ChangeState(int state)
		{
			if(state_ == STATE_UNFINDED && state == STATE_FINDED){
				new_ = true;
			}	
			
			state_ = state;
		}
		
		public void NewGame()
		{
			this.Init();
			if(kairo.unity.util.BitUtil.Check(flag_, FLAG_INIT)){
				this.ChangeState(STATE_FINDED);
			}
			
		}	
		//wk data
		public void Init()
		{
			state_ = STATE_UNFINDED;
			
			new_		= false;
		}
		/// <summary>
		/// Separate from FurnitureSet's buffer, but likewise shared by every call here, so the
		/// returned array changes on the next call. It holds up to three positive popular_ indexes
		/// in order, with -1 elsewhere.
		/// </summary>
		private static int[] temp_generationAry=new int[3];
		public static int[] GetGenerationAry(Layout layout){
			int i;
			for(i=0;i<(int)(temp_generationAry.Length);i++){
				temp_generationAry[i]=-1;
			}
			
			int gene_indecs=0;
			for(i=0;i<(int)layout.popular_.Length;i++){
				if(layout.popular_[i]>0){
					temp_generationAry[gene_indecs]=i;
					gene_indecs++;
					if(gene_indecs==3){break;}
				}
			}
			//テーブルの可能ゲネを返すだけ
			//temp_generationAryに格納、-1はパス
			return temp_generationAry;//セットされた配列を返す
			
		}

		/// <summary>
		/// Returns the first layout whose flag_ has the given bit and whose root_index_ equals the
		/// argument. It returns null when none match, so callers must handle null.
		/// </summary>
		public static Layout GetLayout( int flag_layout, int root_index){
			Layout[] appLayout = AppData.GetInstance().layout_;
			for(int i=0;i<appLayout.Length;i++){
				if(kairo.unity.util.BitUtil.Check(appLayout[i].flag_, flag_layout) &&
					appLayout[i].root_index_==root_index){
					return appLayout[i];
				}
			}
			return null;
		}


	}
}
