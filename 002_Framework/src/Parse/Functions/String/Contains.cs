using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Contains (text,part), also written 'text' Contains 'part': whether the part occurs in the
	/// text, case-sensitive.
	/// </summary>
	[Serializable]
	public class Contains : boolOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Contains";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s1 = val.Pop().ToString();
			string s2 = val.Pop().ToString();
			return s1.IndexOf(s2) >= 0;
		}
	}
}
