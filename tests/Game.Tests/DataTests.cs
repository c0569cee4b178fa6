/*
 * Boots a new game, checks a loaded menu record, then searches a route on the first map and
 * follows from-links back from a chair to the customer entrance.
 */
using game;
using main;
using Xunit;

namespace Game.Tests
{
	public class DataTests
	{
		[Fact]
		public void BootLoadsTablesAndTheStoreMapLeadsFromTheEntranceToAChair()
		{
			GameRun.NewGame();
			AppData apdat = AppData.GetInstance();
			Assert.Equal(1, apdat.menu_[1].id_);

			Map map = apdat.GetMaps()[0];
			MoveNode entrance = (MoveNode)map.GetMoveNodeFromProperty(MoveNode.PROPERTY_ENTRANCE_CUSTOMER, false).ElementAt(0);
			MoveNode chair = map.setmath_node[0].toTable_node[0];
			RouteSearch rs = RouteSearch.GetInstance();
			rs.ClearNodeData(map);
			entrance.cost = 0;
			Assert.True(rs.Search_main(map, chair, MoveNode.LINE_MOVE));
			MoveNode n = chair;
			for (int steps = 0; n != entrance; steps++)
			{
				// Bounding the walk by the node count makes a cycle in the from-links fail the
				// test instead of looping forever.
				Assert.True(steps < map.move_node.Length);
				n = n.from;
			}
		}
	}
}
