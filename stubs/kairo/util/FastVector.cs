// Stand-in for the kairo framework's FastVector: an unsynchronised java.util.Vector-like list.
using System.Collections.Generic;

namespace kairo.unity.util
{
	public class FastVector<T>
	{
		private readonly List<T> list_ = new List<T>();

		public void Add(T e)
		{
			list_.Add(e);
		}

		public int Size()
		{
			return list_.Count;
		}

		public T ElementAt(int index)
		{
			return list_[index];
		}

		public bool Contains(T e)
		{
			return list_.Contains(e);
		}

		public bool RemoveElement(T e)
		{
			return list_.Remove(e);
		}

		public void RemoveElementAt(int index)
		{
			list_.RemoveAt(index);
		}

		public void RemoveAllElements()
		{
			list_.Clear();
		}

		/// <summary>Empties the list but keeps its capacity for reuse.</summary>
		public void RemoveAllElementsKeep()
		{
			list_.Clear();
		}
	}

	public class FastVector : FastVector<object>
	{
	}
}
