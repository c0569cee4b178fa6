/*
 * Finds routes over a map's move nodes with Dijkstra's algorithm, using a route cached by the map
 * when one exists. SetRouteMain first checks the map's cache through the start node's neighbors.
 * On a miss it resets every node with ClearNodeData, sets the start cost to zero and runs
 * Search_main. It then follows the from links back from the goal to build a list of node ids,
 * which it also stores in the map's cache. The search only scans map.node, which LoadNodeData
 * fills from move_node.
 */
namespace game
{

    using java = java;
    using kairo = kairo;
    using main = main;
    using data = data;

public class RouteSearch
{
	public const bool DEBUG_ROUTESEARCH_LOG = false;
	public static RouteSearch instance;
	public main.AppData apdat_;

	public kairo.unity.ui.Canvas canvas_;

  public java.util.Vector nodeList = new java.util.Vector();
  public RouteSearch()
  {
    apdat_ = main.AppData.GetInstance();
    
    canvas_ = kairo.unity.ui.Canvas.GetInstance();
  }
  /// <summary>
  /// Creates the shared instance on the first call and returns that same object afterwards.
  /// </summary>
  public static RouteSearch GetInstance()
  {
		if (instance == null)
		{
			instance = new RouteSearch();
		}
		return instance;
  }
  
  public void LoadNodeData(Map map)
  {
    // まず、初期化する
    if(map.node.Size() > 0)
    {
    	map.node.RemoveAllElements();
    }
    // 情報を登録していく
	for (int i=0;i<map.move_node.Length;i++) 
	{
    	map.node.AddElement(map.move_node[i]);
	}
  }
   public void ClearNodeData(Map map)
   {
     MoveNode m;
     for(int i=0,num=map.node.Size();i<num;i++)
     {
       m = (MoveNode)map.node.ElementAt(i);
       // int.MaxValue marks a node as unreached. The strict < test in the search never selects
       // such a node, so unreachable nodes are never expanded.
       m.cost = int.MaxValue;
       m.done = false;
    }
   }
   
   public bool Search_main(Map map, MoveNode goal_point, int moveLine_mode)
   {
     try
     {
          MoveNode target= null, mov;
          int moveCost, neighborNum, minCost;
          int idx = -1;
          int[] tmp;
          while(true)
          {
            target = null;
            minCost = int.MaxValue;
            idx = -1;
            MoveNode m;
            // A linear scan finds the cheapest node not yet done, taking the first on ties, so
            // each step costs time proportional to the node count.
            for(int i=0, num=map.node.Size(); i<num; i++)
            {
              m = (MoveNode)map.node.ElementAt(i);
                    if(m.done)
                    {
                      continue;
                    }
                    if(m.cost < minCost)
                    {
                          minCost = m.cost;
                          idx = i;
            }
                }
                if(idx != -1)
                {
                	target = (MoveNode)map.node.ElementAt(idx);
                }
		        
		          // With no reached node left, the goal is unreachable under this mode, so the
		          // loop ends and false is returned.
		          if(target == null)
		          {
		          	break;
		          }
                
                // 終了条件はこの２つのどちらか
                target.done = true;
                // The node is marked done before the goal test, so the goal's cost is final when
                // true is returned.
                if(target.Equals(goal_point))
                {
                	return true;
                }
                for(int i=0; i<target.edges_to.Size(); i++)
                {
                	tmp = (int[])target.edges_toParam.ElementAt(i);
                  // An edge whose line mask shares no bit with moveLine_mode is skipped.
                  if ((moveLine_mode & tmp[0]) == 0)
                  {
                    continue;
                  }
                  mov = (MoveNode)target.edges_to.ElementAt(i);
                  // Relaxation: a cheaper path lowers the neighbor's cost and points its from back
                  // to target, which SetRouteMain later follows.
                  moveCost = target.cost + tmp[1];
                  if(moveCost < mov.cost)
                  {
                    mov.cost = moveCost;
                    mov.from = target;
                  }
                }
              }
    }
    catch(System.Exception e)
    {
      kairo.unity.util.Log.Info(e);
    }
	return false;
   }
   
   /// <summary>
   /// Makes the same choice as the scan inside Search_main: the first node not yet done with the
   /// lowest cost below int.MaxValue, or null if there is none.
   /// </summary>
   public MoveNode GetMinNode(Map map)
   {
    int minCost = int.MaxValue;
    int idx = -1;
    int num = map.node.Size();
    MoveNode m = null;
    for(int i=0; i<num; i++)
    {
        m = (MoveNode)map.node.ElementAt(i);
        if(m.done)
        {
          continue;
        }
        if(m.cost < minCost)
        {
          minCost = m.cost;
          idx = i;
        }
    }
    if(idx == -1)
    {
      return null;
    }
    return (MoveNode)map.node.ElementAt(idx);
   }

	public bool SetRouteMain(Map map, MoveNode start_point, MoveNode goal_point, java.util.Vector out_ret, int moveLine_mode, Human human)
	{
		long startTime = 0;
		long endTime = 0;
		bool got = false;
		
		// The cache is asked for each neighbor of the start with the goal and the human's job. The
		// first hit is appended to out_ret and returned without a search.
		for (int i = 0; i < start_point.edges_to.Size(); i++)
		{
			MoveNode m = (MoveNode)start_point.edges_to.ElementAt(i);
			int[] ret = map.ChChasheRoute(m, goal_point, human.job);
			if (ret != null)
			{
				for (int j = 0; j < ret.Length; j++)
				{
					out_ret.AddElement(new java.lang.JInteger(ret[j]));
				}
				return true;
			}
		}

		startTime = java.lang.JSystem.CurrentTimeMillis();
		try
		{
			ClearNodeData(map);
			// Only the start has cost 0, so it is the first node Search_main takes.
			start_point.cost = 0;

			startTime = java.lang.JSystem.CurrentTimeMillis();
			got = Search_main(map, goal_point, moveLine_mode);
			endTime = java.lang.JSystem.CurrentTimeMillis();
			if (kairo.common.cfg.Config.DEBUG_CMD)
			{
				data.PlayerData.GetInstance().RouteSeachAdd(startTime, endTime, got, goal_point, map, start_point, human);
			}


			if (got == false)
			{
				return false;
			}

            // Walking from the goal back to the start and inserting each id at the front leaves
            // out_ret ordered from the first step to the goal. The start's own id is not added.
            MoveNode routePoint = goal_point;
			while (true) {
				if (routePoint.Equals(start_point))
				{
					break;
				}
				out_ret.InsertElementAt(new java.lang.JInteger(routePoint.data[MoveNode.INFO_ID]), 0);
				routePoint = routePoint.from;
			}
			// The cache entry is keyed by the property of the first node on the route, looked up
			// by its id in move_node.
			int startPoint_id = ((java.lang.JInteger)out_ret.FirstElement()).IntValue();
			MoveNode startPoint = map.move_node[startPoint_id];
			map.SetChasheRoute(startPoint.data[MoveNode.INFO_PROPERTY], out_ret, human.job);
		}
		catch(System.Exception e)
		{
			kairo.unity.util.Log.Info(e);
		}
		return true;
	}

	public void Debug_dispOut_movingData()
	{
	}
	
}
}
