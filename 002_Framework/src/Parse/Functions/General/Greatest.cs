/*
 * Parser function that passes all its arguments to FrameWorkTypes.Number.Greatest. As its return
 * type it reports the one the parameters give for argument 1.
 */
using System;
using System.Windows.Forms ;
using Framework;
using NUnit.Framework ;

namespace Framework.Parse.Functions.General
{
	[Serializable()]
	public class Greatest : iParseOperator 
	{
		public Greatest()
		{
		}

		#region Parse Operator Members

		public string Operator
		{
			get
			{
				return "Greatest";
			}
		}
		public object Calc(OperatorParams val)
		{
			return FrameWorkTypes.Number.Greatest (val);
		}
		public Type GetReturnType(OperatorParams param){
			return param.GetReturnTypeOf (1);
		}

		#endregion
	}
}
