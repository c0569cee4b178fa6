// Stand-in for the publisher's hot-update and game-log module (Assets.MonkeyScript): pay, redeem
// and price values the server sends, and the patch node of a hot update.
using System.Collections.Generic;

namespace Assets.MonkeyScript
{
	public static class MonkeyGameLog
	{
		public class PlayerPayGoods
		{
			public int goodsID;
			public int goodsNum;
		}

		public class PlayerDuihuanmaGoods
		{
			public int goodsID;
			public int goodsNum;
		}

		public class PlayerPayData
		{
			public int state;
			public long VipTime;
			public long AdTime;
			public long ServerTime;
			public readonly List<PlayerPayGoods> coinData = new List<PlayerPayGoods>();
			public PlayerPayGoods AddCoinData;
		}

		/// <summary>Price of the ad-free purchase as the server states it; "0.00" until it has.</summary>
		public static string OfflineGamePrice = "0.00";
		public static readonly PlayerPayData PlayerPayDataValue = new PlayerPayData();
		public static readonly List<PlayerDuihuanmaGoods> DuihuamaData = new List<PlayerDuihuanmaGoods>();
		/// <summary>Redeem result: 1 rewards added, 2 error 30031, 5 other failure.</summary>
		public static int DuihuanmaGet;

		public static void SetofflineDiscountPrice(string price)
		{
			OfflineGamePrice = string.IsNullOrEmpty(price) ? "0.00" : price;
		}

		/// <summary>Play-data event log (analytics); nothing collects it here.</summary>
		public static void SendPlayerPlayData(string eventName)
		{
			UnityEngine.Debug.Log("[play data] " + eventName);
		}
	}

	public static class MonkeyMC
	{
		public class PatchNode
		{
			public int index;
			public int len;
			public byte[] bytesPatch;
		}

		/// <summary>True while a sent hot-update waits for the server's answer.</summary>
		public static bool B_GameUpdateWaiting;
	}
}
