/*
 * Describes one node of the movement graph used for route search. The node holds a fixed-size int
 * record (map id, property, chip coordinates and sub-cell) and outgoing edges with per-edge
 * parameters. It also has cost, done and from fields that RouteSearch fills in while it searches.
 * The property codes are sequential values, but the OPT_CK constants are separate bit flags.
 * GetMoveNodeDis measures grid distance between two nodes at sub-cell resolution.
 */
namespace game
{

	using java = java;
	using kairo = kairo;

public class MoveNode
{
		  public const int OLDER_FIRST = 0;
		  public const int OLDER_SECOND = 1;
		  /// <summary>
		  /// Sized by INFO_END and indexed by the INFO_* constants.
		  /// </summary>
		  public int[] data = new int[INFO_END];
	  
		  public static int DIV_NUM = 4; // ノードを何分割して１チップのデータとするか？
		  
		  public static int INFO_ID = 0;       // マップ上の座標
		  public static int INFO_PROPERTY = 1; // ノードの属性
		  public static int INFO_X = 2;        // チップ上の座標のX
		  public static int INFO_Y = 3;         // チップ上の座標のY
		  /// <summary>
		  /// The cell number is read row by row: column = cell % DIV_NUM and row = cell / DIV_NUM,
		  /// as GetMoveNodeDis does.
		  /// </summary>
		  public static int INFO_CELL = 4;     // 座標が分割された場合、どこに属しているのか？（左上を0とする）
		  public static int INFO_END = 5;
		  
		  // INFO_PROPERTY内容
	  	/***
		   * ノードの属性
		   * 料理受取り、テーブル、キッチンなど特別な処理が必要な場所は属性をつける
		   */
		   public const int OPT_CK_MOVE1 = 1;
		   public const int OPT_CK_MOVE2 = 2;
		   public const int OPT_CK_MOVE3 = 4;
		   
		   public const int OPT_CK_ACT1 = 8;
		   public const int OPT_CK_ACT2 = 16;
		   public const int OPT_CK_ACT3 = 32;
		   
		  /// <summary>
		  /// Property codes are plain sequential values, not bits. PROPERTY_STR holds one label per
		  /// code, in order from 0 to 0x000c.
		  /// </summary>
		  public static int PROPERTY_NORMAL = 0x0000;    // 普通のノードです
		  public static int PROPERTY_ENTRANCE_CUSTOMER = 0x0001; // 入り口(お客)
		  public static int PROPERTY_DISH_GET = 0x0002; // 料理の受け取り
		  public static int PROPERTY_REGI_CUSTOMER = 0x0003; // レジ前(お客)
		  public static int PROPERTY_REGI_CLERK = 0x0004; // レジ前(店員)
		  public static int PROPERTY_TABLE = 0x0005; // テーブル前
		  public static int PROPERTY_KITCHEN = 0x0006; // キッチン前
		  public static int PROPERTY_LINENODE_APPEAR = 0x0007; // line_nodeの出現地点
		  public static int PROPERTY_LINENODE_MOVE = 0x0008; // line_nodeの移動地点
		  public static int PROPERTY_RETURN = 0x0009; // お客の帰り道
		  public static int PROPERTY_RETURN_CLERK = 0x000a; // 店員の帰り道
		  public static int PROPERTY_CLERK_OPENAUTODOOR = 0x000b; // 自動ドアを開ける
		  public static int PROPERTY_LINENODE_APPEAR2 = 0x000c; // line_nodeの出現地点(通行人用)
		  
		  /// <summary>
		  /// The animation flags continue the bit sequence after OPT_CK_ACT3 (32), from 0x0040 up
		  /// to 0x0800. They can be OR-ed with the move and action flags without overlap.
		  /// </summary>
		  public const int OPT_CK_ANIME_FLYPAN = 0x0040;
		  public const int OPT_CK_ANIME_PAN = 0x0080;
		  public const int OPT_CK_ANIME_WATER = 0x0100;
		  public const int OPT_CK_ANIME_VEGETABLE = 0x0200;
		  public const int OPT_CK_ANIME_PACK = 0x0400;
		  public const int OPT_CK_ANIME_LAST = 0x0800;

		  /// <summary>
		  /// These are indices into each int[] in edges_toParam. Slot 0 is the line mask and slot 1
		  /// the edge cost, which RouteSearch reads as tmp[0] and tmp[1].
		  /// </summary>
		  public const int EDGEP_LINE = 0;
		  public const int EDGEP_COST = 1;
		  

		  public static readonly string[] PROPERTY_STR = new string[] {"移動ﾉｰﾄﾞ", 
		  "入口_お客", // 入り口(お客)
		  "料理受け取り", // 料理の受け取り
		  
		  "レジ_お客", // レジ前(お客)
		  "レジ_店員", // レジ前(店員)
		  
		  "ﾃｰﾌﾞﾙ", // テーブル前
		  "ｷｯﾁﾝ",		// キッチン前
		  "line_appear", // line_nodeの出現地点
		  "line_move", // line_nodeの移動地点
		  "return_お客", // お客の帰り道
		  "return_店員", // 店員の帰り道
		  
		  "自動ドア",		// 自動ドアを開ける
		  "line_appear_通行人"	// line_nodeの出現地点(通行人用)
			  };
		  public java.util.Vector edges_to; // このポイントから行くことができる場所
		  /// <summary>
		  /// Runs parallel to edges_to: entry i holds the int[] parameters of the edge to edges_to
		  /// entry i.
		  /// </summary>
		  public java.util.Vector edges_toParam; // 移動路の属性 
		  public int ln_older; // line世代番号
		  public int[] screen_pos; // drawするときに使用するマップ上での座標
		  public kairo.unity.m3d4.util3d.Vector3D global_pos; // 3dデータを加工したときに使用するマップ上での座標
		  
		  public MoveNode ln_pair;
		  public int option;
		  public bool done;
		  /// <summary>
		  /// cost, done and from are search state. RouteSearch resets cost and done before each
		  /// search, and follows from to rebuild the route.
		  /// </summary>
		  public int cost;
		  public MoveNode from;
		  public SetMath belong_setMath;
		  public int clerkMove_priority;
		/// <summary>
		/// LINE_MOVE (1) and the _ONLY values (2 and 4) are single bits, while LINE_PROCESSION is
		/// 1|2 and LINE_RETURN is 1|4. An edge is used when the mode ANDed with its mask is
		/// non-zero, so mode 3 accepts edges marked 1 or 2 but not 4.
		/// </summary>
		public static int LINE_MOVE = 1;
		public static int LINE_PROCESSION = 3;
		public static int LINE_RETURN = 5;
		  
		public static int LINE_PROCESSION_ONLY = 2;
		public static int LINE_RETURN_ONLY = 4;

		public MoveNode()
		{
			edges_to = new java.util.Vector();
			edges_toParam = new java.util.Vector();
			screen_pos = new int[2];
			global_pos = new kairo.unity.m3d4.util3d.Vector3D();
		}

		/// <summary>
		/// Each node is expanded to sub-cell units, x = INFO_X * DIV_NUM + cell % DIV_NUM and y =
		/// INFO_Y * DIV_NUM + cell / DIV_NUM, and the Manhattan distance is returned. Example with
		/// DIV_NUM 4: (2,1) cell 5 gives (9,5) and (3,1) cell 0 gives (12,4), so the distance is 3
		/// + 1 = 4.
		/// </summary>
		public static int GetMoveNodeDis(MoveNode p1, MoveNode p2)
		{
			return java.lang.JMath.Abs( 
				(	( p1.data[	INFO_X ] * DIV_NUM + p1.data[ INFO_CELL ] % DIV_NUM )
				- 	( p2.data[	INFO_X ] * DIV_NUM + p2.data[ INFO_CELL ] % DIV_NUM )	)

				)+ java.lang.JMath.Abs( 
					(	( p1.data[	INFO_Y ] * DIV_NUM + p1.data[ INFO_CELL ] / DIV_NUM )
					- 	( p2.data[	INFO_Y ] * DIV_NUM + p2.data[ INFO_CELL ] / DIV_NUM )	)

				);
		}
}

}
