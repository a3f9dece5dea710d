/*
 * Pops two operands, casts both to bool and returns their logical or, with a nested NUnit fixture
 * that checks it through a case-insensitive parse.
 */
using System;
using NUnit.Framework;

namespace Framework.Parse.BaseOperators {
	[Serializable]
	public class tOr : boolOperatorBase, iParseOperator {
		#region Helper Test Classes
		[TestFixture]
		public class TestOrOperator {
			parse _parse=parse.CreateCaseInSensativeParse();
			[SetUp]
			public void setup() {
			}
			[Test]
			public void test() {
				_parse.Assert(true,"1 = 1");
				_parse.Assert(true,"1 = 1 or 2 = 2");
				_parse.Assert(true,"1 = 1 or 1 = 0");
				_parse.Assert(false,"1 = 0 or 1 = 0");
				_parse.Assert(true,"1 = 0 or 1 = 1");
			}		
			/// <summary>
			/// Each expected result here holds both when and binds tighter than or and when the
			/// terms are simply read left to right.
			/// </summary>
			[Test] public void TestAndOrCombinations() {
				_parse.Assert(true, "1 = 1 and 1 = 0 or 1 = 1");
				_parse.Assert(true, "1 = 1 or 1 = 0 and 1 = 1");
				_parse.Assert(false, "1 = 1 and 1 = 0 or 1 = 1 and 1 = 0");
				_parse.Assert(true, "1 = 0 or 1 = 1 and 1 = 1");
			}

		}
		#endregion
		#region iParseOperator Members
		public string Operator {get {return "or";}}
		public object Calc(OperatorParams val) {System.Object i1=val.Pop();System.Object i2=val.Pop();return (bool)i1 || (bool)i2;}
		#endregion
	}
}
