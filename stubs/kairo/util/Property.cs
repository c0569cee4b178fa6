// Stand-in for the kairo framework's Property: a save block of nested properties, ints, longs,
// strings and byte blobs, with a big-endian byte form (Save / Load).
using java.io;

namespace kairo.unity.util
{
	public class Property
	{
		public Property[] pros;
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;

		public Property(int p, int i, int l, int s, int b)
		{
			pros = new Property[p];
			for (int n = 0; n < p; n++)
				pros[n] = new Property(0, 0, 0, 0, 0);
			ints = new int[i];
			lngs = new long[l];
			strs = new string[s];
			for (int n = 0; n < s; n++)
				strs[n] = string.Empty;
			bins = new byte[b][];
			for (int n = 0; n < b; n++)
				bins[n] = new byte[0];
		}

		/// <summary>Each group: a count, then the values; a blob is a length then its bytes.</summary>
		public byte[] Save()
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			Write(os);
			return os.ToByteArray();
		}

		private void Write(OutputStream os)
		{
			StreamUtil.WriteInt(os, pros.Length);
			foreach (Property p in pros)
				p.Write(os);
			StreamUtil.WriteInt(os, ints.Length);
			foreach (int v in ints)
				StreamUtil.WriteInt(os, v);
			StreamUtil.WriteInt(os, lngs.Length);
			foreach (long v in lngs)
				StreamUtil.WriteLong(os, v);
			StreamUtil.WriteInt(os, strs.Length);
			foreach (string v in strs)
				StreamUtil.WriteString(os, v ?? string.Empty);
			StreamUtil.WriteInt(os, bins.Length);
			foreach (byte[] v in bins)
			{
				byte[] b = v ?? new byte[0];
				StreamUtil.WriteInt(os, b.Length);
				os.Write(b, 0, b.Length);
			}
		}

		/// <summary>
		/// Reads what Save wrote. A group saved with more entries than this block has grows to the
		/// saved count; a shorter saved group leaves the remaining entries as they are.
		/// </summary>
		public void Load(byte[] data)
		{
			Read(new ByteArrayInputStream(data));
		}

		private void Read(InputStream s)
		{
			int n = StreamUtil.ReadInt(s);
			pros = Grow(pros, n);
			for (int i = 0; i < n; i++)
			{
				if (pros[i] == null)
					pros[i] = new Property(0, 0, 0, 0, 0);
				pros[i].Read(s);
			}
			n = StreamUtil.ReadInt(s);
			ints = Grow(ints, n);
			for (int i = 0; i < n; i++)
				ints[i] = StreamUtil.ReadInt(s);
			n = StreamUtil.ReadInt(s);
			lngs = Grow(lngs, n);
			for (int i = 0; i < n; i++)
				lngs[i] = StreamUtil.ReadLong(s);
			n = StreamUtil.ReadInt(s);
			strs = Grow(strs, n);
			for (int i = 0; i < n; i++)
				strs[i] = StreamUtil.ReadString(s);
			n = StreamUtil.ReadInt(s);
			bins = Grow(bins, n);
			for (int i = 0; i < n; i++)
			{
				byte[] b = new byte[StreamUtil.ReadInt(s)];
				for (int off = 0, r; off < b.Length; off += r)
				{
					r = s.Read(b, off, b.Length - off);
					if (r <= 0)
						throw new System.IO.EndOfStreamException();
				}
				bins[i] = b;
			}
		}

		private static T[] Grow<T>(T[] a, int n)
		{
			if (a.Length < n)
				System.Array.Resize(ref a, n);
			return a;
		}
	}
}
