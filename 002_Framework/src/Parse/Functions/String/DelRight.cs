/*
 * Parser operator DelRight: drops the given number of characters from the right of a string, via
 * Mid(s, 0, length − count).
 */
using System;
using Framework.FrameWorkTypes;
namespace Framework.Parse.Functions.String
{
	[Serializable]
	[NUnit.Framework.TestFixture]
	public class DelRight : stringOperatorBase,iParseOperator
	{
		public string Operator
		{
			get
			{
				return "DelRight";
			}
		}
		public object Calc(OperatorParams val)
		{
			// The first Pop yields the string and the second the count: ('anna',2) gives
			// Mid('anna',0,2), which is "an".
			string s = val.Pop().ToString();
			int pos = Convert.ToInt32(val.Pop());
			return FrameWorkTypes.String.Mid(s,0,s.Length-pos);
		}

		[NUnit.Framework.Test]
		public void Test1()
		{
			parse.Standard().Assert("an","DelRight ('anna',2)");
		}
	}
}
