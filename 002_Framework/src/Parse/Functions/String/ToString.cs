using System;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// ToString (value[,format]): the value as text, written with the .NET format when one is
	/// given, for example ToString (3.5,'0.00') gives "3.50".
	/// </summary>
	[Serializable]
	public class ToString : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "ToString";
			}
		}

		public object Calc(OperatorParams val)
		{
			object o = val.Pop();
			if (val.Count > 0 && o is IFormattable)
				return ((IFormattable)o).ToString(val.Pop().ToString(), null);
			return o.ToString();
		}
	}
}
