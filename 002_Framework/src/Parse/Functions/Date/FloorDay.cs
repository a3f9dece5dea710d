/*
 * Parser function that takes one value and delegates to FrameWorkTypes.Date.FloorDay on it.
 */
using System;
using System.Web;
using Framework;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class FloorDay : dateOperatorBase,iParseOperator
	{

		#region iParseOperator Members

		public string Operator
		{
			get{return "FloorDay";}
		}

		public object Calc(OperatorParams val)
		{
			return FrameWorkTypes.Date.FloorDay(val.Pop());
		}

		#endregion
	}
}
