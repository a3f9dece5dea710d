/*
 * Checks how PagePrinterClass splits printed commands into pages of a set height. It adds page and
 * data headers and footers to each page. Cmd is a command whose height is given, and its name is
 * what Pages prints. Pages reads each page from GetPages as one line of those names.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Framework.Printing;
using NUnit.Framework;

namespace Framework.Tests
{
	[TestFixture]
	public class PrintingTests
	{
		/// <summary>
		/// Cmd reports the same height as Height and as HeightRequiredForPrinting, so page breaks
		/// depend only on the number given.
		/// </summary>
		class Cmd : PrintCommand, PrintingCommand
		{
			string _name;
			float _height;
			public Cmd(string name, float height) { _name = name; _height = height; }
			public float Height { get { return _height; } }
			public float HeightRequiredForPrinting { get { return _height; } }
			public void Print(Printer p) { p.Print(this); }
			public override string ToString() { return _name; }
		}

		static string[] Pages(PagePrinterClass p)
		{
			List<string> pages = new List<string>();
			IEnumerator e = p.GetPages();
			while (e.MoveNext())
				pages.Add(string.Join(" ", ((ArrayList)e.Current).Cast<object>()));
			return pages.ToArray();
		}

		[Test]
		public void EachPageIsHeadedAndFootedOnce()
		{
			PagePrinterClass p = new PagePrinterClass();
			p.SetPageHeight(100);
			p.AddPageHeaderCommand(new Cmd("HEAD", 10));
			p.AddPageFooterCommand(new Cmd("FOOT", 10));
			for (int i = 1; i <= 4; i++)
				p.Print(new Cmd("c" + i, 25));
			// The page is 100 high and header and footer take 10 each, which leaves 80: three
			// commands of 25 fit in 75, and the fourth starts a second page.
			string[] expected = { "HEAD c1 c2 c3 FOOT", "HEAD c4 FOOT" };
			CollectionAssert.AreEqual(expected, Pages(p));
			p.Close();
			// Closing does not change the pages already laid out.
			CollectionAssert.AreEqual(expected, Pages(p));
		}

		[Test]
		public void DataRunBrokenByThePageGetsItsHeaderAndFooterOnBothPages()
		{
			PagePrinterClass p = new PagePrinterClass();
			p.SetPageHeight(50);
			p.AddPageFooterCommand(new Cmd("PF", 5));
			p.AddDataHeaderCommand(new Cmd("DH", 5));
			p.AddDataFooterCommand(new Cmd("DF", 5));
			for (int i = 1; i <= 5; i++)
				p.PrintData(new Cmd("r" + i, 10));
			p.Print(new Cmd("total", 10));
			// The page is 50 high. With the page footer and data header and footer at 5 each,
			// three rows of 10 fit on a page. The run of rows breaks there, and each part gets its
			// own DH and DF. The non-data "total" follows DF on the second page.
			CollectionAssert.AreEqual(new string[] { "DH r1 r2 r3 DF PF", "DH r4 r5 DF total PF" }, Pages(p));
		}
	}
}
