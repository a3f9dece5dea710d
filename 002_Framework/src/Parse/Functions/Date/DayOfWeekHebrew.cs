/*
 * Parser function returning the Hebrew name of a date's weekday, using today's local date when no
 * parameter is given.
 */
using System;
using System.Web;
using Framework;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class  DayOfWeekHebrew : stringOperatorBase,iParseOperator
	{
		public DayOfWeekHebrew(){}

		#region iParseOperator Members

		public string Operator
		{
			get{return "DayOfWeekHebrew";}
		}

		public object Calc(OperatorParams val)
		{
			
			System.DayOfWeek d;
            if (val.Count == 0) { d = System.DateTime.Now.DayOfWeek; }
			else
				{  DateTime d1 =Convert.ToDateTime(val.Pop());
			       d = d1.DayOfWeek;}


			// Matches on the uppercased English enum name; every DayOfWeek value has a case, so
			// the final null is reached only if that name differs.
			switch(d.ToString().ToUpper())
				{
				case "SUNDAY": return "ראשון";
					
				case "MONDAY": return "שני";

				case "TUESDAY": return "שלישי";

				case "WEDNESDAY": return "רביעי";

				case "THURSDAY": return "חמישי";

				case "FRIDAY": return "שישי";

				case "SATURDAY": return "שבת";
				}
			return null;

		}
		
		#endregion

	}

}
