/*
 * Defines two parser operators that take their arguments by popping them from OperatorParams.
 * FileExists checks whether the popped value, as a string, names an existing file. DaysBetween
 * returns the whole number of days between two popped dates.
 */
using System;
using System.IO;

namespace Framework.Parse.Functions.General
{
    [Serializable]
    public class FileExists : boolOperatorBase, iParseOperator
    {
        #region iParseOperator Members

        public string Operator
        {
            get {return "FileExists";}
        }

        public object Calc(OperatorParams val)
        {
            return File.Exists(val.Pop().ToString());
        }

        #endregion
    }
}

namespace Framework.Parse.Functions.Date
{

    [Serializable]
    public class DaysBetween : DecimalOperatorBase, iParseOperator
    {
        #region iParseOperator Members

        public string Operator
        {
            get {return "DaysBetween";}
        }

        public object Calc(OperatorParams val)
        {
            // The first value popped is the start date and the second is the end date.
            DateTime from=Convert.ToDateTime(val.Pop());
            DateTime to=Convert.ToDateTime(val.Pop());
            // TimeSpan.Days keeps only whole days, so a span of 1 day 18 hours gives 1, and the
            // result is negative when the end date is earlier.
            return (decimal)(to-from).Days;
        }

        #endregion
	}
}
