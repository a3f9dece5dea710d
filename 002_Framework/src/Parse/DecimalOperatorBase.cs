using System;

namespace Framework.Parse
{
	/// <summary>
	/// To speed up all decimal returning operators use this class
	/// as a base class.
	/// </summary>
	[Serializable]
	public abstract class DecimalOperatorBase
	{
		/// <summary>
		/// Returns the return value to be decimal always
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public System.Type GetReturnType(OperatorParams param) {
			// Every derived operator reports decimal whatever its parameter types are.
			return typeof(decimal);
		}
	}
}
