/*
 * Parse operator "Left" that returns the first n characters of a string, with an NUnit test in the
 * same class.
 */
using System;
using Framework.Parse;
using NUnit.Framework;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Summary description for Left
	/// </summary>
	[Serializable]
	[TestFixture]
	public class Left : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get{return "Left";}
		}

		public object Calc(OperatorParams val)
		{
			// The string is popped first, then the count; a count that is not convertible to int
			// throws.
			string s = val.Pop().ToString();
			int n = Convert.ToInt32(val.Pop());
			return FrameWorkTypes.String.Mid(s, 0, n); 
		}
	
		[Test]
		public void Test1()
		{
			// 'rita' with 2 gives Mid from 0 for 2, which is "ri".
			parse.Standard().Assert("ri", "Left ('rita',2)");
		}
		

	}
}
