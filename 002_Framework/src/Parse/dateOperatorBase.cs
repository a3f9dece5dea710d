/*
 * Base for date operators; the result type is DateTime whatever the parameters.
 */
using System;

namespace Framework.Parse
{
	[Serializable]
	public abstract class dateOperatorBase
	{
		public Type GetReturnType(OperatorParams param)
		{
			return typeof(DateTime);
		} 
	}
}
