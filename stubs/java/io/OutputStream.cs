// Stand-in for the Java emulation layer's java.io.OutputStream and ByteArrayOutputStream.
using System;

namespace java.io
{
	/// <summary>Java byte output: Write(int) writes the low 8 bits.</summary>
	public abstract class OutputStream
	{
		public abstract void Write(int b);

		public virtual void Write(byte[] b)
		{
			Write(b, 0, b.Length);
		}

		public virtual void Write(byte[] b, int off, int len)
		{
			for (int i = 0; i < len; i++)
				Write(b[off + i]);
		}

		public virtual void Close()
		{
		}
	}

	public class ByteArrayOutputStream : OutputStream
	{
		private byte[] buf_ = new byte[32];
		private int count_;

		private void Ensure(int min)
		{
			if (min > buf_.Length)
				Array.Resize(ref buf_, Math.Max(min, buf_.Length * 2));
		}

		public override void Write(int b)
		{
			Ensure(count_ + 1);
			buf_[count_++] = (byte)b;
		}

		public override void Write(byte[] b, int off, int len)
		{
			Ensure(count_ + len);
			Array.Copy(b, off, buf_, count_, len);
			count_ += len;
		}

		/// <summary>A copy of the bytes written so far.</summary>
		public byte[] ToByteArray()
		{
			byte[] result = new byte[count_];
			Array.Copy(buf_, result, count_);
			return result;
		}
	}
}
