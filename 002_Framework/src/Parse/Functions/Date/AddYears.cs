using System;

namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// AddYears (date,years): the date that many years later; 29 February becomes 28 February
	/// in a year that has none.
	/// </summary>
	[Serializable]
	public class AddYears : dateOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "AddYears";
			}
		}

		public object Calc(OperatorParams val)
		{
			DateTime d = Convert.ToDateTime(val.Pop());
			return d.AddYears(Convert.ToInt32(val.Pop()));
		}
	}
}
