using System;

namespace Framework.Parse.Functions.Numeric
{
	/// <summary>
	/// ToNumber (text): the number the text holds, read with '.' as the decimal point; text
	/// that is not a plain number is read leniently by FrameWorkTypes.Double.Parce (0 when nothing
	/// is left).
	/// </summary>
	[Serializable]
	public class ToNumber : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "ToNumber";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s = val.Pop().ToString().Trim();
			decimal d;
			if (decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d))
				return d;
			return Convert.ToDecimal(FrameWorkTypes.Double.Parce(s));
		}
	}
}
