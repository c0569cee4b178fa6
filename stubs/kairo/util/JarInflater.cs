// Stand-in for the kairo framework's JarInflater: a zip (jar) archive held in a byte[]. Blank or
// unreadable data is taken as an empty archive (missing resources are blank placeholders).
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace kairo.unity.util
{
	public class JarInflater
	{
		private readonly Dictionary<string, byte[]> entries_ = new Dictionary<string, byte[]>();

		public JarInflater(byte[] data)
		{
			if (data == null || data.Length == 0)
				return;
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.FullName.EndsWith("/"))
							continue;
						using (Stream s = e.Open())
						{
							MemoryStream ms = new MemoryStream();
							s.CopyTo(ms);
							entries_[e.FullName] = ms.ToArray();
						}
					}
				}
			}
			catch (InvalidDataException)
			{
				Log.Info("JarInflater: data is not a zip archive (" + data.Length + " bytes); read as empty");
			}
		}

		/// <summary>The entry's bytes, or null when the archive has no such entry.</summary>
		public byte[] GetData(string name)
		{
			byte[] b;
			return entries_.TryGetValue(name, out b) ? b : null;
		}

		/// <summary>The entry's size in bytes, or -1 when the archive has no such entry.</summary>
		public int GetSize(string name)
		{
			byte[] b = GetData(name);
			return b == null ? -1 : b.Length;
		}

		/// <summary>A stream over the entry; a missing entry reads as empty.</summary>
		public global::java.io.InputStream GetInputStream(string name)
		{
			byte[] b = GetData(name);
			if (b == null)
			{
				Log.Info("JarInflater: no " + name + " in the archive; read as empty");
				b = new byte[0];
			}
			return new global::java.io.ByteArrayInputStream(b);
		}

		public string[] GetNames()
		{
			return new List<string>(entries_.Keys).ToArray();
		}

		public void Close()
		{
			entries_.Clear();
		}
	}
}
