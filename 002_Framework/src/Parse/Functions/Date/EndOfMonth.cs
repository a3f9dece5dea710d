/*
 * Parse operator "EndOfMonth": pops one value and passes it unconverted to
 * FrameWorkTypes.Date.EndOfMonth, returning that result.
 */
using System;
using Framework.Parse;



namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Summary description for EndOfMonth.
	/// </summary>
	[Serializable]
	public class EndOfMonth : dateOperatorBase, iParseOperator
	{
		public EndOfMonth()
		{
		}
		#region iParseOperator Members

		public string Operator
		{
			get
			{
				return "EndOfMonth";
			}
		}

		public object Calc(OperatorParams val)
		{
			return FrameWorkTypes.Date.EndOfMonth(val.Pop());
		}

		#endregion
	}
}
