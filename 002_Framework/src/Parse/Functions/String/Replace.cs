using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Replace (text,find,replacement): the text with its first occurrence of find replaced;
	/// ReplaceAll replaces every occurrence.
	/// </summary>
	[Serializable]
	public class Replace : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Replace";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s = val.Pop().ToString();
			string find = val.Pop().ToString();
			string replacement = val.Pop().ToString();
			int i = find.Length == 0 ? -1 : s.IndexOf(find, StringComparison.Ordinal);
			if (i < 0)
				return s;
			return s.Substring(0, i) + replacement + s.Substring(i + find.Length);
		}
	}
}
