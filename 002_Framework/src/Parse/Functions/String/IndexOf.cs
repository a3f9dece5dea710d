using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// IndexOf (text,part): the 0-based position of the first occurrence of the part, or -1.
	/// </summary>
	[Serializable]
	public class IndexOf : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "IndexOf";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s1 = val.Pop().ToString();
			string s2 = val.Pop().ToString();
			return (decimal)s1.IndexOf(s2);
		}
	}
}
