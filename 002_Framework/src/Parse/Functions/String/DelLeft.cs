/*
 * Removes the first Cut characters: it pops the string, then the count, and returns the rest
 * through Mid. For example, 'ziam' with 2 gives 'am'.
 */
using System;
using NUnit.Framework;
using Framework.FrameWorkTypes;

namespace Framework.Parse.Functions.String
{
	/// <summary>
	/// Summary description for DelLeft.
	/// </summary>
	[Serializable]
	[TestFixture]
	public class DelLeft : stringOperatorBase, iParseOperator
	{
		public string Operator
		{
			get
			{
				return "DelLeft";
			}
		}

		public object Calc(OperatorParams val)
		{
			string s1 = val.Pop().ToString();
			int Cut = Convert.ToInt32(val.Pop());
			return FrameWorkTypes.String.Mid(s1, Cut, s1.Length - Cut);
		}

		[Test]
		public void Test1()
		{
			parse.Standard().Assert("am", "DelLeft ('ziam',2)");
		}
	}
}
