namespace data
{
	/// <summary>
	/// Base of the master-table rows: the row id (its index after AdjustDataList) and the row's
	/// flag bits.
	/// </summary>
	public class BaseData
	{
		public int id_;
		public int flag_;

		public BaseData()
		{
		}

		/// <summary>True when a bit of the mask bit is set in flag_.</summary>
		public bool Check(int bit)
		{
			return kairo.unity.util.BitUtil.Check(flag_, bit);
		}
	}
}
