// Stand-in for the Java emulation layer's java.util.Vector (synchronized growable list, Java method names).
using System;
using System.Collections.Generic;

namespace java.util
{
	public class Vector<T>
	{
		private readonly List<T> list_ = new List<T>();

		public int Size()
		{
			lock (list_) return list_.Count;
		}

		public void AddElement(T obj)
		{
			lock (list_) list_.Add(obj);
		}

		/// <summary>Java add(E): appends and returns true.</summary>
		public bool Add(T obj)
		{
			lock (list_) list_.Add(obj);
			return true;
		}

		public T ElementAt(int index)
		{
			lock (list_) return list_[index];
		}

		public T FirstElement()
		{
			lock (list_)
			{
				if (list_.Count == 0) throw new InvalidOperationException("Vector is empty");
				return list_[0];
			}
		}

		public T LastElement()
		{
			lock (list_)
			{
				if (list_.Count == 0) throw new InvalidOperationException("Vector is empty");
				return list_[list_.Count - 1];
			}
		}

		public void SetElementAt(T obj, int index)
		{
			lock (list_) list_[index] = obj;
		}

		public void InsertElementAt(T obj, int index)
		{
			lock (list_) list_.Insert(index, obj);
		}

		public void RemoveElementAt(int index)
		{
			lock (list_) list_.RemoveAt(index);
		}

		/// <summary>Removes the first element equal to obj (by Equals); false if there is none.</summary>
		public bool RemoveElement(T obj)
		{
			lock (list_)
			{
				int i = IndexOf(obj);
				if (i < 0) return false;
				list_.RemoveAt(i);
				return true;
			}
		}

		public void RemoveAllElements()
		{
			lock (list_) list_.Clear();
		}

		/// <summary>Index of the first element equal to obj (by Equals, so JInteger matches by value), or -1.</summary>
		public int IndexOf(T obj)
		{
			lock (list_)
			{
				for (int i = 0; i < list_.Count; i++)
				{
					if (Equals(obj, list_[i])) return i;
				}
				return -1;
			}
		}
	}

	/// <summary>The raw (non-generic) Vector; a Vector&lt;object&gt;, so the code's casts between them hold.</summary>
	public class Vector : Vector<object>
	{
	}
}
