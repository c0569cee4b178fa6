/*
 * Describes one customer. Load parses a tab-separated row holding generation, looks,
 * store-evaluation range, weights, appearance conditions and three pairs of term and exec scripts;
 * the other fields are per-save progress. NewGame resets progress through Init and, for FLAG_INIT
 * guests, marks both the guest and its generation found. ChTermAppear later reveals hidden guests
 * once a found guest named in their conditions has a high enough best score. Serialize and
 * Deserialize store the four save values as shorts.
 */
using System;
using java.io;
using kairo.unity.util;
using game;
using main;

namespace data
{
	public class Guest : BaseData
	{
		
		public const int FLAG_INIT = 1;
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
		
		public const int MAX_NUM = 8;//お客さんの完全な個人数
		public const int GUEST_NONE = -1;//お客さんがいない状態
		
		public string name_;
		
		public int generation_;//属するゲネ
		public int sex_;
		public int[] face_;//この値で人物データを検索する。同じ値で　
		public int[] body_;
		
		public int storeEva_min_;
		public int storeEva_max_;
		
		//払い優先目かのフラグ
		public int w_taste_;
		public int w_charm_;
		
		public int  []w_element_;//0ちゃんのフラグ
		
		public int[][] termGuestAppear_;
		//初期には0x0x0
		public int[][][] termsScript_;
		//HALLedit
		public int[][][] execsScript_;
		//HALLedit
		public int appetite_;//食欲0~9
		public int friend_;//知人タイプ0予あくはおかってきにやってくどうg
		
		//書き込みデータ
		public int storeEva_highScore;
		public int flg_satisfyBonus;
		
		public int state_;
		public bool new_;
		
		
		
		public Guest ()
		{			
		}
		
		public Guest (int no, string src)
		{
			Load (no, src);
		}
		
		
		public void Load(int no, string src)
		{//csv
			int index = 0;
			string[] tokens = kairo.unity.util.StringUtil.Split(src, "\t");

			id_ = java.lang.JInteger.ParseInt(tokens[index++]);
			name_ = tokens[index++];
			
			generation_ = java.lang.JInteger.ParseInt (tokens[index++]);
			sex_ = java.lang.JInteger.ParseInt(tokens[index++]);
			
			face_ = kairo.unity.util.StringUtil.SplitIntegers(tokens[index++], ",");
			body_ = kairo.unity.util.StringUtil.SplitIntegers(tokens[index++], ",");
			
			storeEva_min_= java.lang.JInteger.ParseInt(tokens[index++]);
			storeEva_max_= java.lang.JInteger.ParseInt(tokens[index++]);
			
			w_taste_  = java.lang.JInteger.ParseInt(tokens[index++]);
			w_charm_  = java.lang.JInteger.ParseInt(tokens[index++]);
			
			w_element_ = kairo.unity.util.StringUtil.SplitIntegers(tokens[index++], ",");
			
			string work;
			// The appearance column is a list of "guest,score" pairs joined by &, and each pair
			// must have both parts; for example "2,300&5,150" becomes {{2, 300}, {5, 150}}. An
			// empty column gives an empty table, which ChTermAppear skips.
			work = tokens[index++];
			if(java.lang.StringEx.Length(work) == 0){
				termGuestAppear_ = new int[][]{};
			}
			else{
				string[] appears = kairo.unity.util.StringUtil.Split(work, "&");
				termGuestAppear_ = java.util.JTool.MakeArray<int[][]>(new int[]{appears.Length, 2});
				for(int i=0;i<appears.Length;i++){
					string[] a = kairo.unity.util.StringUtil.Split(appears[i], ",");
					termGuestAppear_[i][0] = java.lang.JInteger.ParseInt(a[0]);
					termGuestAppear_[i][1] = java.lang.JInteger.ParseInt(a[1]);
				}
			}

			termsScript_ = new int[3][][];
			execsScript_ = new int[3][][];
			// Columns alternate term script and exec script for each of the three entries, so six
			// columns are consumed here.
			for(int i=0;i<3;i++){
				termsScript_[i] = EventData.ReadScript(tokens[index++]);
				execsScript_[i] = EventData.ReadScript(tokens[index++]);
			}
			
			appetite_ = java.lang.JInteger.ParseInt(tokens[index++]); 
			friend_  = java.lang.JInteger.ParseInt(tokens[index++]); 
			flag_ = java.lang.JInteger.ParseInt(tokens[index++]);
		}
		
		
		
		public void Serialize(java.io.OutputStream os)
		{//wk data
			// All four values are cut to shorts, so storeEva_highScore must stay within 16 bits to
			// survive a save; Deserialize reads them in the same order.
			kairo.unity.util.StreamUtil.WriteShort(os, (short)state_);
			kairo.unity.util.StreamUtil.WriteBoolean(os, new_);
			kairo.unity.util.StreamUtil.WriteShort(os,(short) storeEva_highScore);
			kairo.unity.util.StreamUtil.WriteShort(os, (short)flg_satisfyBonus);
		}
		
		public void Deserialize(java.io.InputStream stream)
		{//wk data
			state_ = kairo.unity.util.StreamUtil.ReadShort(stream);
			new_ = kairo.unity.util.StreamUtil.ReadBoolean(stream);
			storeEva_highScore = kairo.unity.util.StreamUtil.ReadShort(stream);
			flg_satisfyBonus = kairo.unity.util.StreamUtil.ReadShort(stream);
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
			Init();
			
			bool init_have = kairo.unity.util.BitUtil.Check(flag_, FLAG_INIT);
			
			// The generation is revealed here, so AppData's generations must have had their
			// NewGame before this runs, or their Init would reset it.
			if(init_have){
				this.ChangeState(STATE_FINDED);
				//ゲネを出現させておく
				Generation gene = AppData.GetInstance().generation_[generation_];
				if(gene.state_ == Generation.STATE_UNFINDED){
					gene.ChangeState(Generation.STATE_FINDED);
				}
						
			}
		}
	
		//wk data only
		public void Init()
		{
			storeEva_highScore	= 0;
			flg_satisfyBonus	= 0;
			state_ = STATE_UNFINDED;
			new_ = false;
		}
		
		
		public static void ChTermAppear(int nowStore_index)
		{
			AppData app_data = AppData.GetInstance();
			PlayerData player_data = PlayerData.GetInstance();
			
			//判定処理を
			for(int i=0;i < app_data.guest_.Length;i++){
				
				// Only still-hidden guests are checked. A guest appears when any one of its pairs
				// names an already found guest whose best score reaches that pair's threshold.
				if( app_data.guest_[i].state_ != data.Guest.STATE_UNFINDED )continue;
				
				data.Guest guest = app_data.guest_[i];
				if(guest.termGuestAppear_.Length == 0)continue;
				bool bool_put = false;
				for(int j= 0;j<guest.termGuestAppear_.Length;j++){
					
					data.Guest check_guest = app_data.guest_[guest.termGuestAppear_[j][0] ];
					if(check_guest.state_ == data.Guest.STATE_UNFINDED)continue;
					
					if(check_guest.storeEva_highScore>=guest.termGuestAppear_[j][1]){
						bool_put = true;
						break;
					}
					
				}
				if(bool_put == true ){
					guest.ChangeState(data.Guest.STATE_FINDED);
					
					// After a guest appears, the store's evaluation is recalculated when a store
					// is open at the given index.
					if(player_data.now_store[nowStore_index]!=null){
						player_data.now_store[nowStore_index].SetStoreEva(nowStore_index);
					}
				}
			}

		}//ChTermAppear end
		
		
		//親密度を返す　
		public int GetStoreEva(int value)
		{//
			// The guest's min and max are scaled by 100 and passed with target range 0–100 to
			// GameUtil.RateConvert; with min 1 and max 5 the source range is 100–500.
			int eva= GameUtil.RateConvert(value,storeEva_min_ *100, storeEva_max_*100 , 0,100,true);
			return eva ;
		}
	}//guest end
}
