/*
 * Pops two operands, casts both to bool and returns their logical and; both are popped before the
 * test, so no operand is left on the stack. The nested NUnit fixture checks it through a
 * case-insensitive parse on single and joined comparisons.
 */
using System;
using NUnit.Framework;

namespace Framework.Parse.BaseOperators
{
	[Serializable]
	public class tAnd : boolOperatorBase, iParseOperator {
		#region Helper Test Classes
		[TestFixture]
		public class TestAndOperator {
			parse _parse=parse.CreateCaseInSensativeParse();
			[SetUp]
			public void setup() {
			}
			[Test]
			public void test() {
				_parse.Assert(true,"1 = 1");
				_parse.Assert(true,"1 = 1 and 2 = 2");
				_parse.Assert(false,"1 = 2");
				_parse.Assert(false,"1 = 1 and 1 = 2");						
			}		
		}
		#endregion
		#region iParseOperator Members
		public string Operator {get {return "and";}}
		public object Calc(OperatorParams val) {System.Object i1=val.Pop();System.Object i2=val.Pop();return (bool)i1 && (bool)i2;}
		#endregion
	}	
}
