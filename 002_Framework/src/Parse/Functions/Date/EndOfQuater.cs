using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// EndOfQuarter (date): the last day of the date's quarter; the sibling of BeginOfQuarter.
	/// </summary>
	[Serializable]
	public class EndOfQuater : dateOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "EndOfQuarter";
			}
		}

		public object Calc(OperatorParams val)
		{
			return FrameWorkTypes.Date.EndOfQuater(val.Pop());
		}
	}
}
