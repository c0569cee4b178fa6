// Stand-in for the Java emulation layer's helper for Java's multi-dimensional "new T[a][b]...".
using System;

namespace java.util
{
	public static class JTool
	{
		/// <summary>
		/// T is the jagged array type (e.g. int[][]); one length per level. Levels without a length
		/// stay null, like Java's new int[3][].
		/// </summary>
		public static T MakeArray<T>(params int[] lengths)
		{
			return (T)(object)Make(typeof(T), lengths, 0);
		}

		private static Array Make(Type arrayType, int[] lengths, int level)
		{
			Type elem = arrayType.GetElementType();
			Array arr = Array.CreateInstance(elem, lengths[level]);
			if (level + 1 < lengths.Length && elem.IsArray)
			{
				for (int i = 0; i < arr.Length; i++)
					arr.SetValue(Make(elem, lengths, level + 1), i);
			}
			return arr;
		}
	}
}
