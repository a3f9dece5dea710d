/*
 * Parse operator "Right" that returns the last n characters of a string, with an NUnit test in the
 * same class.
 */
using System;
using Framework.Parse;
using NUnit.Framework;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Summary description for Right
	/// </summary>
	[Serializable]
	[TestFixture]
	public class Right : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get{return "Right";}
		}

		public object Calc(OperatorParams val)
		{
			string s = val.Pop().ToString();
			int n = Convert.ToInt32(val.Pop());
			// The start is the length minus n: for 'rita' and 2 that is Mid from 2 for 2, giving
			// "ta".
			return FrameWorkTypes.String.Mid(s, s.Length-n, n); 
		}
	
		[Test]
		public void Test1()
		{
			parse.Standard().Assert("ta", "Right ('rita',2)");
		}
		

	}
}
