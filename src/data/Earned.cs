namespace data
{
	/// <summary>
	/// Earned state of a clerk or furniture set: CLEAR is not yet found, FIND is found (the
	/// STATE_UNFINDED / STATE_FINDED values of those tables).
	/// </summary>
	public class Earned
	{
		public const int CLEAR = 0;
		public const int FIND = 1;
	}
}
