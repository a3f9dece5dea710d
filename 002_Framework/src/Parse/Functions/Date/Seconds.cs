/*
 * Parser function giving the seconds part, 0 to 59, as a decimal. Without arguments it uses the
 * current time, otherwise its argument converted by Convert.ToDateTime; 12:34:56 gives 56.
 */
using System;
using Framework;
using Framework.Parse ;

namespace Framework.Parse.Functions.Date
{
	[Serializable()]
	public class Seconds : DecimalOperatorBase,iParseOperator
	{
		public Seconds()
		{
		}

		#region Parse Operator Members

		public string Operator
		{
			get
			{
				return "Seconds";
			}
		}

		public object Calc(OperatorParams val){
			if (val.Count == 0) return (decimal)DateTime.Now.Second ;
			DateTime d = Convert.ToDateTime (val.Pop());
			return (decimal)d.Second;
		}
		#endregion
	}
}
