// Stand-in for the kairo framework's MeshManager: the depth the next drawings are placed at.
namespace kairo.unity.graphics
{
	public class MeshManager
	{
		private int depth_;
		private bool sort_;

		public void SetDepth(int depth, bool sort)
		{
			depth_ = depth;
			sort_ = sort;
		}
	}
}
