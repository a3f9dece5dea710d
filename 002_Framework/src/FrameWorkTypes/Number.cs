/*
 * Numeric helpers used by the parser functions: floor, remainder, and extremes over any sequence
 * of IComparable values. Also has a round-up that acts as a ceiling for decimals.
 */
using System;
using System.Collections;

namespace Framework.FrameWorkTypes
{
	public sealed class Number
	{
		public static decimal Floor(decimal thisNumber)
		{
			return Math.Floor(thisNumber);
		}

		public static decimal Floor(object thisNumber)
		{
			// Unboxes to decimal, so a boxed int or double throws InvalidCastException instead of
			// converting.
			return Math.Floor((decimal)thisNumber);
		}

		public static int Mod(int thisNumber, int inThis)
		{
			int Remainder;
			// DivRem's remainder takes the sign of thisNumber, and a zero divisor throws
			// DivideByZeroException.
			Math.DivRem(thisNumber, inThis, out Remainder);
			return Remainder;
		}

		public static long Mod(long thisNumber, long inThis)
		{
			long Remainder;
			Math.DivRem(thisNumber,inThis, out Remainder);
			return Remainder;
		}

		/// <summary>
		/// The remainder takes the sign of thisNumber: Mod(-7.5,2) is -1.5. Zero for inThis throws.
		/// </summary>
		public static decimal Mod(decimal thisNumber, decimal inThis)
		{

			return thisNumber % inThis;

		}

        public static object Greatest(IEnumerable arr)
        {
            IComparable maximus = null;
            // Each element is cast to IComparable, so a non-comparable element throws. An empty
            // sequence returns null. Among equal values the first one is kept.
            foreach (IComparable i in arr)
            {
                if (maximus == null) maximus = i;
                else if (maximus.CompareTo(i) < 0) maximus = i;
            }
            return maximus;
        }

        public static object Least(IEnumerable arr)
        {
            IComparable minimus = null;
            foreach (IComparable i in arr)
            {
                if (minimus == null) minimus = i;
                else if (minimus.CompareTo(i) > 0) minimus = i;
            }
            return minimus;
        }

		public static decimal RoundUp(decimal number)
		{
			if(number != 0)
			{
				// Goes through Int64, so results must fit in a long. 2.3 rounds to 2, which is
				// below 2.3, so the result is 3. For 2.5, Math.Round gives 2 (to even), which also
				// becomes 3. For -2.3 the result is -2.
				return (Math.Round(number) >= number) ? Convert.ToInt64(Math.Round(number)): Convert.ToInt64(Math.Round(number)+1);
			
			}
			return 0;
		}
	}
}
