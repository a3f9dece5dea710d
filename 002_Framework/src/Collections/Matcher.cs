/*
 * Two matchers decide whether a pair of objects counts as equal: one by Equals, the other by
 * runtime type only.
 */
using System;

namespace Framework.Collections
{
	public class CompareByValueMatcher: Matcher
	{
		public bool AreEqueal(object a , object b)
		{
			return a.Equals(b);
		}

		public CompareByValueMatcher() : base(){}
	}

	public class CompareByTypeMatcher: Matcher
	{
		public bool AreEqueal(object a , object b)
		{
			// Two nulls match, and a single null never does, so GetType is only called on non-null
			// objects.
			if(a == null && b == null) return true;
            if (a == null || b == null) return false; 
            return a.GetType().Equals(b.GetType());
		}

		public CompareByTypeMatcher() : base(){}

	}

}
