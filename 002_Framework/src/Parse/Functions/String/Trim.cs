using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Trim (text): the text without leading and trailing white space.
	/// </summary>
	[Serializable]
	public class Trim : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Trim";
			}
		}

		public object Calc(OperatorParams val)
		{
			return val.Pop().ToString().Trim();
		}
	}
}
