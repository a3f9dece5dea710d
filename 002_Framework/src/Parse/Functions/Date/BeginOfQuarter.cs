/*
 * Parse operator "BeginOfQuarter": pops one value, converts it with Convert.ToDateTime and returns
 * the quarter start from FrameWorkTypes.Date.
 */
using System;
using Framework.Parse;



namespace Framework.Parse.Functions.Date
{
	/// <summary>
	/// Summary description for BeginOfQuarter.
	/// </summary>
	[Serializable]
	public class BeginOfQuarter : dateOperatorBase, iParseOperator
	{
		public BeginOfQuarter()
		{
		}
		#region iParseOperator Members

		public string Operator
		{
			get
			{
				return "BeginOfQuarter";
			}
		}

		public object Calc(OperatorParams val)
		{
			// The conversion accepts a DateTime or a parsable string; anything else throws here.
			DateTime dt=Convert.ToDateTime(val.Pop());
			return FrameWorkTypes.Date.BeginOfQuater(dt);
			
		}

		#endregion
	}
}
