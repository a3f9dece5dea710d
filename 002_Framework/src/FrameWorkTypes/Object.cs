/*
 * Compares objects that may not implement IComparable: non-comparable ones, null included, sort
 * before comparable ones and count as equal to each other.
 */
using System;

namespace Framework.FrameWorkTypes
{
	public class Object
	{
		public static int Compare(object a, object b)
		{
			System.IComparable ca = a as System.IComparable;
			System.IComparable cb = b as System.IComparable;
		
			if (ca == null && cb == null)
				return 0;

			if (ca == null && cb != null)
				return-1;

			if (ca != null && cb == null)
				return 1;

			return ca.CompareTo(cb);
		}
	}
}
