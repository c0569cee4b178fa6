// Stand-in for the kairo framework's Storage: named files bundled with the app, read from the
// resource folder. A missing file reads as a blank placeholder (no bytes).
using System.IO;

namespace kairo.unity.io
{
	public static class Storage
	{
		/// <summary>The bytes of the named file (type and external only pick the storage area on a device).</summary>
		public static byte[] Read(int type, bool external, string name)
		{
			string path = Path.Combine(Folders.Res, name);
			if (!File.Exists(path))
			{
				kairo.unity.util.Log.Info("Storage.Read: no " + path + "; read as empty");
				return new byte[0];
			}
			return File.ReadAllBytes(path);
		}
	}
}
