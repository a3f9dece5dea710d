/*
 * Parser operator Floor: a DateTime argument goes to Date.FloorDay and any other value to
 * Number.Floor, and the declared return type is that of the first argument.
 */
using System;
using Framework;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.Numeric
{
	[Serializable]
	public class Floor : iParseOperator
	{
		public Floor(){}	
		public string Operator
		{
			get{return "Floor";}
		}
		public object Calc(OperatorParams val)
		{
			object o = val.Pop();
			if (o.GetType() == typeof(DateTime))
				return Framework.FrameWorkTypes.Date.FloorDay(o);
			return Framework.FrameWorkTypes.Number.Floor(o);
		}

		public System.Type GetReturnType(OperatorParams param)
		{
			return param.GetReturnTypeOf(1);
		}
	}
}
