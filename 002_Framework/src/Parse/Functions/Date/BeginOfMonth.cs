/*
 * Parser function returning the first day of the month of the popped date, delegating to
 * FrameWorkTypes.Date.BeginOfMonth.
 */
using System;
using System.Web;
using Framework;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class BeginOfMonth : dateOperatorBase,iParseOperator
	{
		public BeginOfMonth(){}

		#region iParseOperator Members

		public string Operator
		{
			get{return "BeginOfMonth";}
		}

		public object Calc(OperatorParams val)
		{
            return FrameWorkTypes.Date.BeginOfMonth(val.Pop());
		}
		
		#endregion

	}
}
