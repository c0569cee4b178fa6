/*
 * Holds one food-search area. Load parses a tab-separated row into fixed data: name, district,
 * background, cost, three food, menu and money ID lists, meter length, six treasure scripts and
 * flags. The remaining fields are per-save progress. NewGame resets that progress through Init,
 * then applies this area's flag bits and the district store's flag. Serialize and Deserialize copy
 * the progress in one fixed order. GetMeterIndex and GetMeterLength read the six-row [state,
 * meter] conquest table to find the current meter stage.
 */
using java.io;
using kairo.unity.util;

namespace data
{
	/*フードサーチ地域データ*/
	public class FoodSeach : BaseData
	{
		public const int DEPTH_MAX = 10;
		public const int CONQUEST_STATE = 0;
		public const int CONQUEST_METER = 1;
		public const int CONQUEST_STATE_UNFINED = 0;
		public const int CONQUEST_STATE_FINED = 1;
		public const int CONQUEST_STATE_OPEN = 2;
		
		public const int STATE_UNFINDED = 0;
		public const int STATE_FINDED = 1;
	
		public const int TRESURE_MAX = 6;
		
		public const int FLAG_INIT = 1;
		public const int FLAG_TRESURE_INITOPEN_OFF = 1;
		//bit 2~6 がお宝のinitも含めて設定可能




		//csv field----------------------

		public string		name_;
		public int			town_;			/*区域番号 : 0~8*/
		public int			backImgId_;		/*背景画像*/
		public int[][]		getFood_newVer;	/*新テーブル参照ID(左)、数(右)で運用*/
		public int[][] 		getMenu_newVer;	/*新テーブル参照ID(左)、数(右)で運用*/
		public	int[][]		getMoney_newVer;/*新テーブル参照ID(左)、数(右)で運用*/
		public int			cost_;			/*行くためにかかるお金*/
		public int			conquestMeterMax_;	/*制覇踏破メーターの長さ*/
		public int[][][]	getTresure_script_;	/*お宝画面script CLRD各1件*/
		
		//wkdata
		public int[][]	conquest;			/*制覇踏破状態保存配列*/
		public int state_;
		public bool new_;


		public FoodSeach()
		{
			
		}

		public FoodSeach(int no, string src)
		{
			Load(no, src);
		}
		
		/*csv読み込み*/
		public void Load(int no, string src)
		{
			int index = 0;
			string[] tokens = kairo.unity.util.StringUtil.Split(src, "\t");

			id_              = java.lang.JInteger.ParseInt(tokens[index++]);
			name_            = tokens[index++];
			town_            = java.lang.JInteger.ParseInt(tokens[index++]);
			backImgId_       = java.lang.JInteger.ParseInt(tokens[index++]);
			// The column holds units of 10000, so a value of 3 becomes a cost of 30000.
			cost_            = java.lang.JInteger.ParseInt(tokens[index++])*10000;	/*値段は10000掛け*/
			
			//新テーブル
			string get_newVer;

			//食材
			getFood_newVer = new int[3][];

			// Three consecutive tab columns each hold a comma list of integers. An empty column
			// becomes a zero-length array, so callers can loop without a null check; for example
			// "12,3" becomes {12, 3}.
			for(int i=0;i<3;i++){
				get_newVer = tokens[index++];
				if(java.lang.StringEx.Length(get_newVer) == 0){
					getFood_newVer[i] = new int[0];
				}
				else{
					string[] foodStr = kairo.unity.util.StringUtil.Split(get_newVer, ",");
					getFood_newVer[i] = new int[foodStr.Length];
					for(int j=0;j<foodStr.Length;j++){
						getFood_newVer[i][j] = java.lang.JInteger.ParseInt(foodStr[j]);
					}
				}			
			}

			//メニュー
			getMenu_newVer = new int[3][];
			
			for(int i=0;i<3;i++){
				get_newVer = tokens[index++];
				if(java.lang.StringEx.Length(get_newVer) == 0){
					getMenu_newVer[i] = new int[0];
				}
				else{
					string[] menuStr = kairo.unity.util.StringUtil.Split(get_newVer, ",");
					getMenu_newVer[i] = new int[menuStr.Length];
					for(int j=0;j<menuStr.Length;j++){
						getMenu_newVer[i][j] = java.lang.JInteger.ParseInt(menuStr[j]);
					}
				}			
			}

			//お宝なお金
			getMoney_newVer = new int[3][];
			
			for(int i=0;i<3;i++){
				get_newVer = tokens[index++];
				if(java.lang.StringEx.Length(get_newVer) == 0){
					getMoney_newVer[i] = new int[0];
				}
				else{
					string[] moneyStr = kairo.unity.util.StringUtil.Split(get_newVer, ",");
					getMoney_newVer[i] = new int[moneyStr.Length];
					for(int j=0;j<moneyStr.Length;j++){
						getMoney_newVer[i][j] = java.lang.JInteger.ParseInt(moneyStr[j]);
					}
				}			
			}


			conquestMeterMax_		= java.lang.JInteger.ParseInt(tokens[index++]);
			
			// The treasure column is split on colons and exactly six parts are read, one per
			// conquest row; a column with fewer than six parts throws on the index.
			getTresure_script_		= new int[6][][];
			get_newVer				= tokens[index++];
			string[] tabToksScript	= kairo.unity.util.StringUtil.Split(get_newVer, ":");
			for(int i=0;i<getTresure_script_.Length;i++){
				getTresure_script_[i]	= EventData.ReadScript(tabToksScript[i]);	
			}
			
			flag_ = java.lang.JInteger.ParseInt(tokens[index++]);
			// Allocates the six-by-two progress table here, so Deserialize, which writes into
			// existing rows, can run right after Load.
			conquest = java.util.JTool.MakeArray<int[][]>(new int [] {6,2});//制覇状態配列
		}
		
		/*流路への書き込み*/
		public void Serialize(java.io.OutputStream os)
		{
			// Writes six rows of two ints, then state_, then new_. Deserialize must read in this
			// same order, or every later value shifts.
			for(int i=0;i<conquest.Length;i++){
				kairo.unity.util.StreamUtil.WriteInt(os, conquest[i][0]);
				kairo.unity.util.StreamUtil.WriteInt(os, conquest[i][1]);
			}
			kairo.unity.util.StreamUtil.WriteInt(os, state_);
			kairo.unity.util.StreamUtil.WriteBoolean(os, new_);
		}
		
		/*流路の読み込み*/
		public void Deserialize(InputStream stream)
		{
			for(int i=0;i<conquest.Length;i++){
				conquest[i][0] = kairo.unity.util.StreamUtil.ReadInt(stream);
				conquest[i][1] = kairo.unity.util.StreamUtil.ReadInt(stream);
			}
			state_ = kairo.unity.util.StreamUtil.ReadInt(stream);
			new_ = kairo.unity.util.StreamUtil.ReadBoolean(stream);
		}
		public void NewGame()
		{
			Init();
			//最初から見つかっている場所
			if(kairo.unity.util.BitUtil.Check(flag_, FLAG_INIT)){
				this.ChangeState(STATE_FINDED);
			}

			//制覇状態初期化
			main.AppData app = main.AppData.GetInstance();
			Store store = app.store_[town_];
			//新規フラグ
			if(kairo.unity.util.BitUtil.Check(store.flag_, 2)){
				new_ = false;
			}

			for(int i=0;i<(int)(conquest.Length);i++){
				// The mask is 1 shifted by 1+i, so row 0 tests 2 and row 5 tests 64. This leaves
				// bit 1 to FLAG_INIT, although FLAG_TRESURE_INITOPEN_OFF shares its value.
				if(kairo.unity.util.BitUtil.Check(flag_, FLAG_TRESURE_INITOPEN_OFF<<(1+i))){//checkの順序注意。機能している。
					conquest[i][CONQUEST_STATE]=CONQUEST_STATE_FINED;
				}
				else{
					conquest[i][CONQUEST_STATE]=CONQUEST_STATE_UNFINED;
				}
			}
		}	
		
		//wkdata only
		public void Init()
		{
			//conquestは案内メーター状態ぬ渡し
			conquest = java.util.JTool.MakeArray<int[][]>(new int [] {6,2});//制覇状態配列
			
			for(int i=0;i<(int)(conquest.Length);i++){
				for(int j=0;j<(int)(conquest[i].Length);j++){
				conquest[i][j]=0;
				}
			}
			
			state_ = STATE_UNFINDED;
			new_ = false;
		}
		public void ChangeState(int state)
		{
			if(state_ == STATE_UNFINDED && state == STATE_FINDED){
				new_ = true;
			}	
			
			state_ = state;
		}
		/// <summary>
		/// Returns the meter value of the first row marked CONQUEST_STATE_FINED, or -1 when no row
		/// has that state.
		/// </summary>
		public int GetMeterLength(){
			for(int i=0;i<conquest.Length;i++){
				if(conquest[i][CONQUEST_STATE] == CONQUEST_STATE_FINED){
					return conquest[i][CONQUEST_METER];
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Skips rows in the open state and stops at the first other row: a FINED row returns its
		/// own index, and an UNFINED row returns the index before it. With states {2, 2, 0, ...}
		/// the result is 1; with row 0 unfined it is -1; with all six rows open it is 5.
		/// </summary>
		public int GetMeterIndex(){
			for(int i=0;i<conquest.Length;i++){
				if(conquest[i][CONQUEST_STATE] == CONQUEST_STATE_FINED){
					return i;
				}	
				else if(conquest[i][CONQUEST_STATE] == CONQUEST_STATE_UNFINED){
					return (i-1);
				}
			}
			return conquest.Length-1;
		}
	}
}
