/*
 * Pops a DateTime, then pops a day count converted to double, and returns the date shifted by that
 * many days.
 */
using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Summary description for AddDays.
	/// </summary>
	[Serializable]
	public class AddDays : dateOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "AddDays";
			}
		}

		public object Calc(OperatorParams val)
		{
			return ((DateTime)val.Pop()).AddDays(Convert.ToDouble(val.Pop()));
		}
	}
}
