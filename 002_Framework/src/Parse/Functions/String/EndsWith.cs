/*
 * Expression function that pops two values, converts both to strings, and returns whether the
 * first popped string ends with the second.
 */
using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Marked Serializable because the parser's serialization check rejects operators without the
	/// flag.
	/// </summary>
	[Serializable]
	public class EndsWith : boolOperatorBase,iParseOperator
	{
		public EndsWith():base()
		{
		}
	
		#region iParseOperator Members

		public string Operator
		{
			get
			{
				return "EndsWith";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s1=val.Pop().ToString();
			string s2=val.Pop().ToString();
			return s1.EndsWith(s2);
		}


		#endregion
	}
}
