// Stand-in for the kairo framework's StreamUtil: Java DataInput/DataOutput style big-endian
// reads and writes of primitives, strings and vectors over java.io streams.
using System;
using System.IO;
using System.Text;
using java.io;
using kairo.unity.m3d4.util3d;

namespace kairo.unity.util
{
	public static class StreamUtil
	{
		private static int ReadUnsignedByte(InputStream s)
		{
			int b = s.Read();
			if (b < 0)
				throw new EndOfStreamException();
			return b;
		}

		/// <summary>The rest of the stream.</summary>
		public static byte[] Read(InputStream s)
		{
			ByteArrayOutputStream os = new ByteArrayOutputStream();
			byte[] buf = new byte[4096];
			int n;
			while ((n = s.Read(buf, 0, buf.Length)) > 0)
				os.Write(buf, 0, n);
			return os.ToByteArray();
		}

		public static sbyte ReadByte(InputStream s)
		{
			return (sbyte)ReadUnsignedByte(s);
		}

		public static void WriteByte(OutputStream os, int v)
		{
			os.Write(v & 0xff);
		}

		public static bool ReadBoolean(InputStream s)
		{
			return ReadUnsignedByte(s) != 0;
		}

		public static void WriteBoolean(OutputStream os, bool v)
		{
			os.Write(v ? 1 : 0);
		}

		public static short ReadShort(InputStream s)
		{
			int b1 = ReadUnsignedByte(s);
			return (short)((b1 << 8) | ReadUnsignedByte(s));
		}

		public static void WriteShort(OutputStream os, int v)
		{
			os.Write((v >> 8) & 0xff);
			os.Write(v & 0xff);
		}

		public static int ReadInt(InputStream s)
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
				v = (v << 8) | ReadUnsignedByte(s);
			return v;
		}

		public static void WriteInt(OutputStream os, int v)
		{
			for (int i = 24; i >= 0; i -= 8)
				os.Write((v >> i) & 0xff);
		}

		public static long ReadLong(InputStream s)
		{
			long v = 0;
			for (int i = 0; i < 8; i++)
				v = (v << 8) | (long)ReadUnsignedByte(s);
			return v;
		}

		public static void WriteLong(OutputStream os, long v)
		{
			for (int i = 56; i >= 0; i -= 8)
				os.Write((int)(v >> i) & 0xff);
		}

		public static float ReadFloat(InputStream s)
		{
			return BitConverter.Int32BitsToSingle(ReadInt(s));
		}

		public static void WriteFloat(OutputStream os, float v)
		{
			WriteInt(os, BitConverter.SingleToInt32Bits(v));
		}

		/// <summary>Old iOS saves wrote floats in the device's little-endian byte order.</summary>
		public static float ReadFloat_iOS_OLD(InputStream s)
		{
			int v = 0;
			for (int i = 0; i < 32; i += 8)
				v |= ReadUnsignedByte(s) << i;
			return BitConverter.Int32BitsToSingle(v);
		}

		/// <summary>Java writeUTF: an unsigned 16-bit byte count, then the UTF-8 bytes.</summary>
		public static string ReadString(InputStream s)
		{
			int len = (ReadUnsignedByte(s) << 8) | ReadUnsignedByte(s);
			byte[] b = new byte[len];
			for (int i = 0; i < len; i++)
				b[i] = (byte)ReadUnsignedByte(s);
			// This decodes standard UTF-8, not the modified UTF-8 that Java's writeUTF produces,
			// so a NUL character or a character outside the Basic Multilingual Plane is encoded
			// differently.
			return Encoding.UTF8.GetString(b);
		}

		public static void WriteString(OutputStream os, string v)
		{
			// A null string is written as an empty one here, whereas Java's writeUTF throws
			// NullPointerException for null.
			byte[] b = Encoding.UTF8.GetBytes(v ?? string.Empty);
			if (b.Length > 0xffff)
				throw new IOException("string too long: " + b.Length + " bytes");
			WriteShort(os, b.Length);
			os.Write(b, 0, b.Length);
		}

		public static Vector3D ReadVector3D(InputStream s)
		{
			float x = ReadFloat(s), y = ReadFloat(s), z = ReadFloat(s);
			return new Vector3D(x, y, z);
		}

		public static Vector3D ReadVector3D_iOS_OLD(InputStream s)
		{
			float x = ReadFloat_iOS_OLD(s), y = ReadFloat_iOS_OLD(s), z = ReadFloat_iOS_OLD(s);
			return new Vector3D(x, y, z);
		}

		public static void WriteVector3D(OutputStream os, Vector3D v)
		{
			WriteFloat(os, v.x_);
			WriteFloat(os, v.y_);
			WriteFloat(os, v.z_);
		}
	}
}
