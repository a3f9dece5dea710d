using System;

namespace Framework.Parse.Functions.Numeric
{
	/// <summary>
	/// This method returns the smallest Integer (for Int Dataype) greater or equal than val,
	/// if invoked for a FLOAT datatype the return will FLOAT rather than INT.
	/// </summary>
	[Serializable]
	public class RoundUp : DecimalOperatorBase, iParseOperator
	{
		/// <summary>
		/// returns the function name = RoundUp
		/// </summary>
		public string Operator
		{
			get
			{
				return "RoundUp";
			}
		}

		/// <summary>
		/// calculates the decimal - round up
		/// </summary>
		/// <param name="val">input parameter</param>
		/// <returns>round up of the input</returns>
		public object Calc(OperatorParams val)
		{
			// The argument is converted to decimal first, so integer input gives a decimal result,
			// as GetReturnType declares.
			return FrameWorkTypes.Number.RoundUp(System.Convert.ToDecimal(val.Pop() )) ; 
		}

	}

}
