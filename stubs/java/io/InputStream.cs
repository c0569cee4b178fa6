// Stand-in for the Java emulation layer's java.io.InputStream, ByteArrayInputStream and DataInputStream.
using System;
using System.IO;

namespace java.io
{
	/// <summary>Java byte input: Read() gives 0..255, or -1 at the end.</summary>
	public abstract class InputStream
	{
		public abstract int Read();

		public virtual int Read(byte[] b)
		{
			return Read(b, 0, b.Length);
		}

		/// <summary>Reads up to len bytes; -1 if the stream was already at its end (and len > 0).</summary>
		public virtual int Read(byte[] b, int off, int len)
		{
			if (len == 0) return 0;
			int c = Read();
			if (c == -1) return -1;
			b[off] = (byte)c;
			int i = 1;
			for (; i < len; i++)
			{
				c = Read();
				if (c == -1) break;
				b[off + i] = (byte)c;
			}
			return i;
		}

		public virtual int Available()
		{
			return 0;
		}

		public virtual void Close()
		{
		}
	}

	public class ByteArrayInputStream : InputStream
	{
		protected byte[] buf_;
		protected int pos_;
		protected int count_;

		public ByteArrayInputStream(byte[] buf)
		{
			buf_ = buf;
			pos_ = 0;
			count_ = buf.Length;
		}

		public override int Read()
		{
			return pos_ < count_ ? buf_[pos_++] : -1;
		}

		public override int Read(byte[] b, int off, int len)
		{
			if (pos_ >= count_) return len == 0 ? 0 : -1;
			int n = Math.Min(len, count_ - pos_);
			Array.Copy(buf_, pos_, b, off, n);
			pos_ += n;
			return n;
		}

		public override int Available()
		{
			return count_ - pos_;
		}
	}

	/// <summary>Reads Java's big-endian primitives from another stream.</summary>
	public class DataInputStream : InputStream
	{
		private readonly InputStream in_;

		public DataInputStream(InputStream input)
		{
			in_ = input;
		}

		public override int Read()
		{
			return in_.Read();
		}

		public override int Read(byte[] b, int off, int len)
		{
			return in_.Read(b, off, len);
		}

		public override int Available()
		{
			return in_.Available();
		}

		public override void Close()
		{
			in_.Close();
		}

		public int ReadInt()
		{
			int b1 = in_.Read(), b2 = in_.Read(), b3 = in_.Read(), b4 = in_.Read();
			if ((b1 | b2 | b3 | b4) < 0)
				throw new EndOfStreamException();
			return (b1 << 24) | (b2 << 16) | (b3 << 8) | b4;
		}
	}
}
