/*
 * Tests the expression parser. A table of expressions is evaluated directly and again after each
 * parsed tree is printed back to text, and return types and Number.Mod's sign rule are checked. X
 * plugs an extra function into the standard parser and also collects the operator names the parser
 * lists. The ExpressionVar tests open its OK/Cancel dialog and drive it from WinForms timers,
 * which tick inside the modal loop of ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Framework.Parse;
using Framework.UI.WindowsForms;
using Framework.Variables;
using NUnit.Framework;

namespace Framework.Tests
{
	[TestFixture]
	public class ParseTests
	{
		/// <summary>
		/// Each case pairs an expression with its expected value; arithmetic gives decimal and
		/// comparisons give bool. Precedence shows in the first case, 4 + 16 = 20; "7 % 3 + 1" is 1
		/// + 1 = 2; "1 - (2 - 3)" is 1 - (-1) = 2; the DaysBetween case is 10 days plus 1 = 11.
		/// </summary>
		static readonly object[][] Cases =
		{
			new object[] { "2 * 2 + 4 * 4", 20m },
			new object[] { "If (1 = 2,'a','b')", "b" },
			new object[] { "Decode (2,1,'one',2,'two','other')", "two" },
			new object[] { "2 ^ 3", 8m },
			new object[] { "7 % 3 + 1", 2m },
			new object[] { "7.5 % 2", 1.5m },
			new object[] { "DaysBetween (ToDate('20240101','yyyyMMdd'),ToDate('20240111','yyyyMMdd')) + 1", 11m },
			new object[] { "1 = 1 and 1 + 1 = 2", true },
			new object[] { "1 - (2 - 3)", 2m },
			new object[] { "(1 + 2) * 3", 9m },
			new object[] { "DayOfWeekHebrew (ToDate('20240104','yyyyMMdd'))", "חמישי" },
			new object[] { "SubString ('abcd',1,2) + Trim (' x ')", "bcx" },
			new object[] { "'אב' + 'c'", "אבc" },
			new object[] { "RepNull (If (),'x')", "x" },
		};

		[Test]
		public void CalcGivesTheValues()
		{
			parse p = parse.Standard();
			foreach (object[] c in Cases)
				Assert.AreEqual(c[1], p.calc((string)c[0]), (string)c[0]);
			// Function names match in any case, so LEFT resolves like Left.
			Assert.AreEqual("ri", p.calc("LEFT ('rita',2)"));
			// An unclosed call throws, and the message names the missing right parenthesis.
			System.Exception e = Assert.Catch(() => p.calc("Left ('a'"));
			StringAssert.Contains("Missing Right Parenthesis", e.Message);
		}

		[Test]
		public void NumberModGivesTheRemainderWithTheSignOfTheNumber()
		{
			Assert.AreEqual(2m, Framework.FrameWorkTypes.Number.Mod(10m, 4m));
			// The remainder takes the sign of the number: -7.5 mod 2 gives -1.5, not 0.5.
			Assert.AreEqual(-1.5m, Framework.FrameWorkTypes.Number.Mod(-7.5m, 2m));
		}

		[Test]
		public void PrintedExpressionReadsBackToTheSameValue()
		{
			parse p = parse.Standard();
			foreach (object[] c in Cases)
			{
				// Each case goes through a round trip: parse, print, then evaluate the printed
				// text. The printed text must give the same value.
				string text = p.Parce((string)c[0]).GetExpression();
				Assert.AreEqual(c[1], p.calc(text), (string)c[0] + " printed as " + text);
			}
			// Parentheses that change the grouping survive printing word for word.
			Assert.AreEqual("1 - (2 - 3)", p.Parce("1 - (2 - 3)").GetExpression());
			Assert.AreEqual("(1 + 2) * 3", p.Parce("(1 + 2) * 3").GetExpression());
			Assert.AreEqual(typeof(decimal), p.Parce("1 + 2").GetReturnType());
			Assert.AreEqual(typeof(string), p.Parce("Left ('a',1)").GetReturnType());
		}

		[Serializable]
		class X : internalOperator, OperatorFactory, OperatorsCollector
		{
			public List<string> Names = new List<string>();
			public tokEnum tokType { get { return tokEnum.tFunction; } }
			public string Name { get { return "x"; } }
			public object calc(OperatorParams val) { return 5m; }
			public Type GetReturnType(OperatorParams param) { return typeof(decimal); }
			/// <summary>
			/// X matches "x" in any case; null for any other name leaves it to the standard
			/// operators.
			/// </summary>
			public internalOperator GetOperatorFor(string name) { return name.ToUpper() == "X" ? this : null; }
			public void AddYourOperatorsTo(OperatorsCollector collector) { collector.AddOperator(Name); }
			public void AddOperator(string name) { Names.Add(name); }
		}

		[Test]
		public void ExternalOperatorsGiveVariables()
		{
			parse p = parse.CreateStandartParseWithExternalOperators(new X());
			// x evaluates to 5, so x + 1 is 6; unary minus applied to the upper-case X gives -5.
			Assert.AreEqual(6m, p.calc("x + 1"));
			Assert.AreEqual(-5m, p.calc("- X"));
		}

		[Test]
		public void ExternalOperatorsAreNamedFirst()
		{
			X x = new X();
			// The parser reports every operator name to the collector, and the external operator
			// comes first, ahead of the standard ones.
			parse.CreateStandartParseWithExternalOperators(x).AddYourOperatorsTo(x);
			Assert.AreEqual("x", x.Names[0]);
			CollectionAssert.IsSubsetOf(new[] { "+", "Left", "SubString", "EndOfQuarter", "and" }, x.Names);
		}

		// Shows the variable in an OK/Cancel dialog and drives the dialog from a timer once it is open.
		static bool ShowAndDrive(ExpressionVar v, Action<Form, TextBox> drive)
		{
			// A Windows Forms timer ticks on the UI thread, so its handler runs inside
			// ShowDialog's message loop and can work on the open dialog.
			Timer t = new Timer();
			t.Interval = 100;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					TextBox box = Find<TextBox>(f);
					// A form with no TextBox is skipped; the dialog under test is the one holding
					// the expression box.
					if (box == null)
						continue;
					// The timer is stopped before drive runs, so drive runs only once.
					t.Stop();
					box.Focus();
					drive(f, box);
					return;
				}
			};
			t.Start();
			try
			{
				return Forms.GetOkCancelForm("Expression", v).ShowDialog();
			}
			finally
			{
				// The timer is disposed even when ShowDialog throws, so it cannot tick into later
				// tests.
				t.Dispose();
			}
		}

		[Test]
		public void ExpressionVarTakesTheTextOfItsDialog()
		{
			ExpressionVar v = new ExpressionVar("Sum");
			Assert.IsTrue(ShowAndDrive(v, delegate(Form f, TextBox box)
			{
				box.Text = "1 + 2";
				// Clicking the accept button is OK; the variable then holds the evaluated text, 1
				// + 2 = 3.
				f.AcceptButton.PerformClick();
			}));
			Assert.AreEqual(3m, v.Val);
		}

		[Test]
		public void ExpressionVarReportsATextThatDoesNotParseOrCanNotBeShownAndKeepsItsValue()
		{
			ExpressionVar v = new ExpressionVar("Sum");
			int reported = 0;
			List<string> shown = new List<string>();
			// The error is shown in a message box: close it.
			Timer closer = new Timer();
			closer.Interval = 100;
			closer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
					if (Find<TextBox>(f) == null)
					{
						reported++;
						f.Close();
						return;
					}
			};
			Assert.IsTrue(ShowAndDrive(v, delegate(Form f, TextBox box)
			{
				// A valid text is entered first. Moving focus to OK then takes the text, and later
				// bad text can be checked against it.
				box.Text = "1 + 2";
				((Button)f.AcceptButton).Focus();
				closer.Start();
				foreach (string bad in new[] { "Left ('a'", "1 +" })
				{
					box.Focus();
					box.Text = bad;
					((Button)f.AcceptButton).Focus();
					// The text is recorded after focus has left the box; a rejected text has
					// already been put back to the last good one.
					shown.Add(box.Text);
				}
				f.AcceptButton.PerformClick();
			}));
			closer.Dispose();
			// Both bad texts were reported once each, and the value stays 3 from "1 + 2".
			Assert.AreEqual(2, reported);
			Assert.AreEqual(new[] { "1 + 2", "1 + 2" }, shown);
			Assert.AreEqual(3m, v.Val);
		}

		static T Find<T>(Control c) where T : Control
		{
			if (c is T)
				return (T)c;
			foreach (Control child in c.Controls)
			{
				T found = Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
