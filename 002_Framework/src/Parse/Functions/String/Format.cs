/*
 * Parser function that applies System.String.Format: the first argument is the format string, and
 * the remaining ones, in order, fill {0}, {1} and so on.
 */
using System;
using Framework;
using NUnit.Framework;

namespace Framework.Parse.Functions.String
{
	[Serializable()]
	public class Format : stringOperatorBase, iParseOperator
	{
		public Format()
		{
		}

		#region Parse Operator Members

		public string Operator
		{
			get
			{
				return "Format";
			}
		}
		public object Calc (OperatorParams val){
			string o1 = val.Pop ().ToString();
			// A lone format string is returned unchanged, so braces in it are not processed.
			if (val.Count == 0) return o1;
			object[] pop = new object[val.Count];
			int counter =0;
			foreach (object o in val){
				pop[counter] = o;
				counter++;
			}
			return System.String.Format (o1 ,pop);
		}
		[TestFixture()]
		public class Test{
			parse _parse = parse.Standard();
			[NUnit.Framework.Test()]
			public void Test1(){
				_parse.Assert ("alex loves sam very much","Format ('alex {0} {1} {2}','loves','sam','very much')");
			}
			[NUnit.Framework.Test()]
			public void Test2(){
				_parse.Assert ("alex","Format ('alex')");
			}
		}
		#endregion
	}
}
