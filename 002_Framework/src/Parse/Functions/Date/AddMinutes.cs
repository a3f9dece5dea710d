/*
 * Parser function: adds minutes to a date. The first popped value is the date and the second the
 * count, which may be fractional.
 */
using System;
using System.Web;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class AddMinutes : dateOperatorBase,iParseOperator
	{		
		public AddMinutes(){}

		#region iParseOperator Members

		public string Operator
		{
			get{return "AddMinutes";}
		}

		public object Calc(OperatorParams val)
		{
            DateTime d = Convert.ToDateTime(val.Pop());
            return d.AddMinutes(Convert.ToDouble(val.Pop()));
		}
		
		#endregion

	}
}
