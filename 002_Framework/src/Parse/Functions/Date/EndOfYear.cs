/*
 * Parse operator "EndOfYear": pops one value and passes it unconverted to
 * FrameWorkTypes.Date.EndOfYear, returning that result.
 */
using System;
using Framework.Parse;



namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Summary description for EndOfYear.
	/// </summary>
	[Serializable]
	public class EndOfYear : dateOperatorBase, iParseOperator
	{
		public EndOfYear()
		{
		}
		#region iParseOperator Members

		public string Operator
		{
			get
			{
				return "EndOfYear";
			}
		}

		public object Calc(OperatorParams val)
		{
			return FrameWorkTypes.Date.EndOfYear(val.Pop());
		}

		#endregion
	}
}
