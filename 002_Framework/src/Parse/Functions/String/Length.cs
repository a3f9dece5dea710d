using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Length (text): the number of characters in the text.
	/// </summary>
	[Serializable]
	public class Length : DecimalOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Length";
			}
		}

		public object Calc(OperatorParams val)
		{
			return (decimal)val.Pop().ToString().Length;
		}
	}
}
