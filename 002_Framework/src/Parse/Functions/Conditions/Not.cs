using System;

namespace Framework.Parse.Functions.Conditions
{
	/// <summary>
	/// Not (condition): the opposite of a bool.
	/// </summary>
	[Serializable]
	public class Not : boolOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "Not";
			}
		}

		public object Calc(OperatorParams val)
		{
			return !(bool)val.Pop();
		}
	}
}
