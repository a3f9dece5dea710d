using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// SubString (text,start[,length]): the part of the text from the 0-based start, to its end or of
	/// the given length; a part beyond the end of the text is padded with spaces, as Left pads.
	/// </summary>
	[Serializable]
	public class SubString : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "SubString";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s = val.Pop().ToString();
			int start = Convert.ToInt32(val.Pop());
			if (val.Count > 0)
				return FrameWorkTypes.String.Mid(s, start, Convert.ToInt32(val.Pop()));
			return start >= s.Length ? string.Empty : s.Substring(start);
		}
	}
}
