using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Split (text,separator,index): the piece at the 0-based index of the text cut at every
	/// separator, or an empty text when there are fewer pieces.
	/// </summary>
	[Serializable]
	public class Split : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Split";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s = val.Pop().ToString();
			string separator = val.Pop().ToString();
			int index = Convert.ToInt32(val.Pop());
			string[] pieces = s.Split(new string[] { separator }, StringSplitOptions.None);
			return index >= 0 && index < pieces.Length ? pieces[index] : string.Empty;
		}
	}
}
