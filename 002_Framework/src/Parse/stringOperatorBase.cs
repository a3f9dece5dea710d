using System;

namespace Framework.Parse
{
	/// <summary>
	/// To speed up all string returning operators use this class
	/// as a base class.
	/// </summary>
	[Serializable]
	public abstract class stringOperatorBase
    {
		/// <summary>
		/// Returns the return value to be string always
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public System.Type GetReturnType(OperatorParams param) {
			// Every derived operator reports string whatever its parameter types are.
			return typeof(string);
		}
    }
}
