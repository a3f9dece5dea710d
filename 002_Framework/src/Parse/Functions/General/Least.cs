/*
 * Parser function returning the smallest of its parameters through Number.Least, or null when it
 * has none.
 */
using System;
using System.Web;
using Framework;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.General
{
	[Serializable]
	public class Least : DecimalOperatorBase,iParseOperator
	{
		
		public Least(){}

		#region iParseOperator Members

		public string Operator
		{
			get{return "Least";}
		}

		public object Calc(OperatorParams val)
		{
            return Number.Least(val);	

		}
		
		#endregion
	}
}
