using System;
using Framework;
using Framework.Parse;
using System.Windows.Forms ;
using NUnit.Framework;

namespace Framework.Parse.Functions.Conditions
{
	[Serializable()]
	public class RepNull : iParseOperator
	{
		#region Constructor
		public RepNull()
		{
		}
		#endregion
		#region Parse Operator Members

		public string Operator
		{
			get
			{
				return "RepNull";
			}
		}

		/// <summary>
		/// A missing second argument is caught, and the first is returned as is. A first value that
		/// is null, empty or whitespace is replaced by the second.
		/// </summary>
		public object Calc(OperatorParams val)
		{
			object val1 = val.Pop();
			object val2 ;
			 try {val2 = val.Pop();}catch{
				 return val1;
			 }
			if (val1 == null || val1.ToString().Trim() == ""){
				return val2;
			}
			return val1;
		}

		public Type GetReturnType (OperatorParams param){
			return param.GetReturnTypeOf(2);
		}
		#endregion
	}
}
