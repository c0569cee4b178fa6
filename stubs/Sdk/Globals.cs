// Stand-in for the publisher client framework's root objects: Singleton<T> and Globals (net
// manager, player data, cloud-save and mail managers, word table, the platform SDK and the SDK
// receiver component).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Assets.Scripts.data;

public class Singleton<T> where T : class, new()
{
	private static T instance_;

	public static T Instance
	{
		get
		{
			if (instance_ == null)
				instance_ = new T();
			return instance_;
		}
	}
}

/// <summary>The pay-order calls the game makes on its SDK receiver component (CYReceiver).</summary>
public interface ICYReceiver
{
	void GetPayOrderIDSucess(string orderID, string goods_id, string val);
	void FinishPayOrder(string orderID);
	bool IfGetOrderFinish(string goodsID, out string orderID);
	bool IfPayOrderFinish(string orderID);
}

/// <summary>
/// Publisher data tables; only the word (text) table is read, from the bundled file words.txt
/// (rows "id TAB text").
/// </summary>
public class DataTableManager
{
	private readonly Dictionary<int, string> words_ = new Dictionary<int, string>();

	public DataTableManager()
	{
		foreach (string row in Encoding.UTF8.GetString(kairo.unity.io.Storage.Read(0, false, "words.txt")).Split('\n'))
		{
			string[] f = row.TrimEnd('\r').Split('\t');
			if (f.Length > 1)
				words_[int.Parse(f[0])] = f[1];
		}
	}

	/// <summary>The word with this id, or the id itself when the table lacks it.</summary>
	public string GetWordText(int id)
	{
		string s;
		return words_.TryGetValue(id, out s) ? s : id.ToString();
	}
}

public class GameDataManager
{
	public readonly MonkeyPlayerData MActorData = new MonkeyPlayerData();
}

public class Globals : Singleton<Globals>
{
	public readonly GSNetManager MGSNetManager = new GSNetManager();
	public readonly GameDataManager MGameDataManager = new GameDataManager();
	public readonly OssManager MOssManager = new OssManager();
	public readonly MailManager MMailManager = new MailManager();
	public readonly DataTableManager MDataTableManager = new DataTableManager();
	/// <summary>The native side of the platform SDK.</summary>
	public readonly PlatformSdk MPlatformSdk = new PlatformSdk();

	/// <summary>Set when the session ended (kick-out, logout, failed reconnect); the game restarts its login.</summary>
	public bool Is_NextFlagRestart;

	private ICYReceiver cyReceiver_;

	/// <summary>
	/// The game's SDK receiver component (the game type named CYReceiver), created on first use as
	/// Unity would find it on its GameObject.
	/// </summary>
	public ICYReceiver MCYReceiver
	{
		get
		{
			if (cyReceiver_ == null)
			{
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type t = asm.GetType("CYReceiver", false);
					if (t != null && typeof(ICYReceiver).IsAssignableFrom(t))
					{
						cyReceiver_ = (ICYReceiver)Activator.CreateInstance(t, true);
						break;
					}
				}
			}
			return cyReceiver_;
		}
		set { cyReceiver_ = value; }
	}
}
