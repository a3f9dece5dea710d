/*
 * Tells whether a value equals any of the listed values, compared with that value's own Equals; an
 * empty list gives false.
 */
namespace Framework
{
	public class Conditions
	{
		public static bool In(object a, params object[] objectListForOr)
		{
			foreach (object b in objectListForOr)
			{
				if(a.Equals(b))
					return true;
			}
			return false;
		}

	}
}
