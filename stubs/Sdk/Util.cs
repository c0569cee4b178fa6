// Stand-in for the publisher framework's small helpers: StrParser, HashUtilities (Cryptography),
// DataHelper and CompressioManager.
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

public static class StrParser
{
	/// <summary>Decimal int, or def when the text is not one.</summary>
	public static int ParseDecInt(string s, int def)
	{
		int v;
		return int.TryParse(s, out v) ? v : def;
	}
}

public static class DataHelper
{
	/// <summary>Lower-case hex MD5 of the bytes.</summary>
	public static string GetMD5HashFromByteArry(byte[] data)
	{
		return Convert.ToHexString(MD5.HashData(data)).ToLowerInvariant();
	}
}

public class CompressioManager
{
	public static readonly CompressioManager Instance = new CompressioManager();

	/// <summary>Compresses a buffer (deflate).</summary>
	public byte[] CompressionMemoryData(byte[] data)
	{
		MemoryStream ms = new MemoryStream();
		using (DeflateStream z = new DeflateStream(ms, CompressionLevel.Optimal, true))
			z.Write(data, 0, data.Length);
		return ms.ToArray();
	}
}

namespace Cryptography
{
	public static class HashUtilities
	{
		/// <summary>Lower-case 32-digit hex MD5 of the UTF-8 text.</summary>
		public static string CalculateMD5Hash(string input)
		{
			return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
		}
	}
}
