// Stand-in for the kairo framework's ScratchPad (the DoJa-era persistent byte area), kept as the
// files sp<n>.bin in the save folder.
using System;
using System.IO;

namespace kairo.unity.io
{
	public static class ScratchPad
	{
		private static string PathOf(int pad)
		{
			return Path.Combine(Folders.Save, "sp" + pad + ".bin");
		}

		/// <summary>The pad's size in bytes (0 when it was never written).</summary>
		public static int GetSPSize(int pad)
		{
			FileInfo f = new FileInfo(PathOf(pad));
			return f.Exists ? (int)f.Length : 0;
		}

		/// <summary>length bytes from offset; bytes past the end of the pad read as 0.</summary>
		public static byte[] ReadByteArray(int pad, int offset, int length)
		{
			byte[] result = new byte[length];
			string path = PathOf(pad);
			if (File.Exists(path))
			{
				byte[] all = File.ReadAllBytes(path);
				if (offset < all.Length)
					Array.Copy(all, offset, result, 0, Math.Min(length, all.Length - offset));
			}
			return result;
		}
	}
}
