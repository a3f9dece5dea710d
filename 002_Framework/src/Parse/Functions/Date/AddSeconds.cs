using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// AddSeconds (date,seconds): the date that many seconds later; fractional and negative
	/// counts are accepted.
	/// </summary>
	[Serializable]
	public class AddSeconds : dateOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "AddSeconds";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = Convert.ToDateTime(val.Pop());
			return d.AddSeconds(Convert.ToDouble(val.Pop()));
		}
	}
}
