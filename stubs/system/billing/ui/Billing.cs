// Stand-in for the kairo store billing (system.billing.ui): the item catalogue and the market
// purchase registration. No market exists here, so no item is ever bought.
namespace system.billing.ui
{
	public class BillingItem
	{
		/// <summary>Check flag: the item was bought and is to be provided.</summary>
		public const int FLAG_PURCHASED = 2;

		public readonly int id_;
		private readonly string name_;
		private readonly string productId_;
		private readonly string provisionType_;
		private readonly string provisionValue_;
		/// <summary>Check flags the market sets.</summary>
		public int flags_;

		public BillingItem(int id, string name, string productId, string provisionType, string provisionValue)
		{
			id_ = id;
			name_ = name;
			productId_ = productId;
			provisionType_ = provisionType;
			provisionValue_ = provisionValue;
		}

		public string GetName() { return name_; }
		public string GetProductId() { return productId_; }
		public string GetProvisionType() { return provisionType_; }
		public string GetProvisionValueText() { return provisionValue_; }

		/// <summary>"on" is 1, "off" 0, else the number (0 if none).</summary>
		public int GetProvisionValue()
		{
			if (provisionValue_ == "on")
				return 1;
			int v;
			return int.TryParse(provisionValue_, out v) ? v : 0;
		}

		public bool Check(int flag)
		{
			return (flags_ & flag) != 0;
		}
	}

	public class BillingManager
	{
		private static BillingManager instance_;
		private readonly BillingItem[] items_ = new BillingItem[0];

		public static BillingManager GetInstance()
		{
			if (instance_ == null)
				instance_ = new BillingManager();
			return instance_;
		}

		/// <summary>The store catalogue (empty: no market is connected).</summary>
		public BillingItem[] GetItems()
		{
			return items_;
		}

		/// <summary>Registers the bought items the market reports; the market here reports none.</summary>
		public void ConnectRegistMarketPurchase()
		{
			int registered = 0;
			foreach (BillingItem item in items_)
			{
				if (item.Check(BillingItem.FLAG_PURCHASED))
					registered++;
			}
			UnityEngine.Debug.Log("[billing] market purchases registered: " + registered + " of " + items_.Length + " items");
		}
	}
}
