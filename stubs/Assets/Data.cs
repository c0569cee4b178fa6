// Stand-in for the publisher client's data classes (Assets.Scripts.data): player data and shop
// list, notices, cloud-save (OSS) records, the mailbox and the banhao build flag.
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.data
{
	public class ShopListInfo
	{
		public string type;
		public string goods_register_id;
		public string goods_price;
		public string goods_number;
		public string goods_describe;
		public string goods_id;
		public string goods_icon;
		public string goods_name;
		public string goods_DanWei;
		public string game_firstPayReward;
		public string game_firstPayDesc;
		public int buyTimes;
	}

	public class ShopListManager
	{
		/// <summary>Goods by goods id.</summary>
		public readonly Dictionary<string, ShopListInfo> shopListDictionary = new Dictionary<string, ShopListInfo>();
	}

	public class NoticeInfo
	{
		public enum ELinkType
		{
		}

		public string title;
		public string content;
		public string strLink;
		public ELinkType eType;
	}

	public class PlayerBasicData
	{
		public string Name = string.Empty;
		public int LevelRole;
	}

	public class MonkeyPlayerData
	{
		public long PlayerID;
		public string PresentServerID = string.Empty;
		public int PortID;
		public int TotalBuyNum;
		public readonly PlayerBasicData BasicData = new PlayerBasicData();
		public readonly ShopListManager MShopListManager = new ShopListManager();
		public readonly Queue<NoticeInfo> NoticeStr = new Queue<NoticeInfo>();

		public void UpdateFromServerData(sg.Send_Player_Role role)
		{
			PlayerID = role.roleId;
			BasicData.Name = role.roleName ?? string.Empty;
			BasicData.LevelRole = role.roleLevel;
		}

		public void UpdatePlayerGoodsDataFromBilling(ShopListInfo goods)
		{
			MShopListManager.shopListDictionary[goods.goods_id ?? string.Empty] = goods;
		}

		private string PayKey()
		{
			return "PayTotal_" + PresentServerID + "_" + PlayerID;
		}

		/// <summary>The buy count last stored on this device for this player.</summary>
		public void LoadLocalPayData()
		{
			TotalBuyNum = PlayerPrefs.GetInt(PayKey(), 0);
		}

		public void UpdatePlayerTotalBuyNum(int total)
		{
			TotalBuyNum = total;
			PlayerPrefs.SetInt(PayKey(), total);
		}

		public void UpdatePlayerShopState(string goodRegId, int buyTimes, int totalBuyTimes)
		{
			foreach (ShopListInfo s in MShopListManager.shopListDictionary.Values)
			{
				if (s.goods_register_id == goodRegId)
					s.buyTimes = buyTimes;
			}
			UpdatePlayerTotalBuyNum(totalBuyTimes);
		}
	}

	/// <summary>Publisher's licence-number (banhao) build state: whether the save store was set up.</summary>
	public static class MonkeyForBanhao
	{
		public static bool IsCreateRecordStoreOK;
	}

	public static class MonkeyData
	{
		/// <summary>Saves being uploaded, by directory id.</summary>
		public static readonly Dictionary<int, sg.GS2C_OSS_Put_Bucket_Res> OssUpdateListDic = new Dictionary<int, sg.GS2C_OSS_Put_Bucket_Res>();

		/// <summary>The server accepted an upload: remember it until the SDK reports the write, and start it.</summary>
		public static void OnOssPutBucketRes(sg.GS2C_OSS_Put_Bucket_Res res)
		{
			OssUpdateListDic[res.bufIndex] = res;
			TalkingDataGA.CY_SaveScord(res.bucket, res.objKey, res.fname, res.operateId, res.bufIndex);
		}
	}

	public class OssManager
	{
		public enum OSS_TYPE
		{
			SAVE = 1,
		}

		public class ScordStru
		{
			public int operatId;
			public int _type;
			public string objKey;
			public string bucket;
			public long gold;
			public string fname;
			public string saveTime;
			public string md5;
		}

		public static bool FirstDownloadSys;
		public bool isDownLoadDataPrepared;
		private readonly Dictionary<int, ScordStru> scords_ = new Dictionary<int, ScordStru>();

		public void UpdateScordDic(int operateId, int type, string objKey, string bucket, long gold, string fname, string saveTime, string md5)
		{
			ScordStru s = new ScordStru();
			s.operatId = operateId;
			s._type = type;
			s.objKey = objKey;
			s.bucket = bucket;
			s.gold = gold;
			s.fname = fname;
			s.saveTime = saveTime;
			s.md5 = md5;
			scords_[operateId] = s;
		}

		public Dictionary<int, ScordStru> GetScordList()
		{
			return scords_;
		}

		public void DelOneScore(int operateId)
		{
			scords_.Remove(operateId);
		}
	}

	public class Mail
	{
		public class MailAwardItem
		{
			public int nLogicID;
			public int nItemAmount;
		}

		public readonly long MailID;
		public int MailType;
		public string Name;
		public string Avatar;
		public string Text;
		public long SendTime;
		public bool IsHaveItem;
		public bool IsRead;
		public readonly List<MailAwardItem> MailItemList = new List<MailAwardItem>();

		public Mail(long id)
		{
			MailID = id;
		}
	}

	public class MailManager
	{
		public class PlayerMailGoods
		{
			public int goodsID;
			public int goodsNum;
		}

		/// <summary>Attachments received; MailsDataGet is 1 after a success, 2 after a failure.</summary>
		public static readonly List<PlayerMailGoods> MailsData = new List<PlayerMailGoods>();
		public static int MailsDataGet;
		public static long GetMailID;

		public int NewMailCount;
		private readonly List<Mail> inBox_ = new List<Mail>();

		public void ClearBoxMail()
		{
			inBox_.Clear();
		}

		/// <summary>Adds a mail; pushed (new) mail goes to the front.</summary>
		public void AddInBoxMail(Mail mail, bool isNew)
		{
			if (isNew)
				inBox_.Insert(0, mail);
			else
				inBox_.Add(mail);
		}

		public void RemoveInBoxMail(long mailId)
		{
			inBox_.RemoveAll(m => m.MailID == mailId);
		}
	}
}
