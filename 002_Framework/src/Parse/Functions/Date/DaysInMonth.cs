/*
 * Parser function giving the number of days in a month, either from one date-like value or from
 * two integers.
 */
using System;
using System.Web;
using Framework;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class DaysInMonth : DecimalOperatorBase,iParseOperator
	{
		public DaysInMonth(){}

		#region iParseOperator Members

		public string Operator
		{
			get{return "DaysInMonth";}
		}

		public object Calc(OperatorParams val)
		{
			if(val.Count==1)
			    return FrameWorkTypes.Date.DaysInMonth(val.Pop());
            // The first popped value is passed as the first integer argument.
            return FrameWorkTypes.Date.DaysInMonth(Convert.ToInt32(val.Pop()), Convert.ToInt32(val.Pop()));
			
		}
		#endregion
	}
}
