using System;

namespace Framework.Parse.Functions.Conditions
{
	/// <summary>
	/// True: always true; the sibling of False.
	/// </summary>
	[Serializable]
	public class True : boolOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "True";
			}
		}

		public object Calc(OperatorParams val)
		{
			return true;
		}
	}
}
