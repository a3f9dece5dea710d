using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// StartsWith (text,prefix): whether the text begins with the prefix; the sibling of EndsWith.
	/// </summary>
	[Serializable]
	public class StartsWith : boolOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "StartsWith";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s1 = val.Pop().ToString();
			string s2 = val.Pop().ToString();
			return s1.StartsWith(s2);
		}
	}
}
