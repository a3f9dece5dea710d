/*
 * Parser function turning text into a DateTime. One argument is parsed with DateTime.Parse under
 * the current culture. Otherwise the value, a format pattern and an optional default go to
 * FrameWorkTypes.Date.Parce. The nested NUnit fixture checks the result by running expressions
 * through the standard parser.
 */
using System;
using System.Web;
using Framework.FrameWorkTypes;
using NUnit.Framework;

namespace Framework.Parse.Functions.Date
{
	[Serializable]
	public class ToDate : dateOperatorBase,iParseOperator
	{
        #region iParseOperator Members

        public string Operator
        {
            get { return "ToDate"; }
        }

        public object Calc(OperatorParams val)
        {
            if(val.Count == 1)
                return DateTime.Parse(val.Pop().ToString());
//				(param value, param pattern, param defult) 
            object value = val.Pop();
            string pattern = val.Pop().ToString();
            // With no third argument the default is an empty string.
            object defult = "";
            if (val.Count > 0) defult = val.Pop();
            return FrameWorkTypes.Date.Parce(value, pattern, defult);
                            
        }

	#endregion

        #region Nested type: TestDate

        [TestFixture]
        public class TestDate
        {
            [Test]
            public void Test1()
            {
                Assert.AreEqual(new System.DateTime(1976, 6, 16),
                                parse.Standard().calc("ToDate('19760616','yyyyMMdd')"));
            }

            [Test]
            public void Test4()
            {
                Assert.AreEqual(new System.DateTime(1976, 6, 16),
                                parse.Standard().calc("ToDate('16/06/1976','dd/MM/yyyy')"));
            }

            [Test]
            public void Test5()
            {
                Assert.AreEqual(new System.DateTime(1976, 6, 16),
                                parse.Standard().calc("ToDate('16/06/1976','dd/MM/yyyy')"));
            }

            [Test]
            public void Test6()
            {
                // A single-digit day still parses under the "dd" pattern, giving June 1.
                Assert.AreEqual(new System.DateTime(1976, 6, 1),
                                parse.Standard().calc("ToDate('1/06/1976','dd/MM/yyyy')"));
            }

            [Test]
            public void Test7()
            {
                // An empty value falls back to the default, which is parsed with the same pattern.
                Assert.AreEqual(new System.DateTime(1976, 6, 1),
                                parse.Standard().calc("ToDate('','dd/MM/yyyy','1/06/1976')"));
            }
        }

        #endregion
    }
}
