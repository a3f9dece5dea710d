/*
 * Parse operator "False" that returns a boxed false without popping anything from its parameters.
 */
using System;
using Framework.Parse;


namespace Framework.Parse.Functions.Conditions
{
	/// <summary>
	/// Summary description for False
	/// </summary>
	[Serializable]
	public class False : boolOperatorBase, iParseOperator
	{
		public False()
		{
		}


		#region iParseOperator Members

		public string Operator
		{
			get
			{
				return "False";
			}
		}

		public object Calc(OperatorParams val)
		{
			return false;
		}

		#endregion
	}
}
