/*
 * Parser function taking text, search string and replacement, in that order, and replacing every
 * occurrence of the search string with String.Replace.
 */
using System;
using Framework;
using System.Windows.Forms ;
using NUnit.Framework;

namespace Framework.Parse.Functions.String
{
	[Serializable()]
	public class ReplaceAll : stringOperatorBase, iParseOperator
	{
		public ReplaceAll ()
		{}
		#region Parse Operator Members

		public string Operator
		{
			get
			{
				return "ReplaceAll";
			}
		}

		public object Calc(OperatorParams val)
		{
			string o1 = val.Pop().ToString() ;
			string o2 = val.Pop().ToString();
			string o3 = val.Pop().ToString();
			return o1.Replace(o2,o3);
		}
		#endregion
	}
}
