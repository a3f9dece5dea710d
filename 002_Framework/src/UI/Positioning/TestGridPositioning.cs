/*
 * Checks GridPositioning on two lines of two columns. After Apply, the second column starts at 31,
 * which is the larger first-column third argument (30) plus one. The second line starts at 6, the
 * fourth argument (5) plus one.
 */
namespace Framework.UI.Positioning
{
	[NUnit.Framework.TestFixture]
	public class TestGridPositioning
	{
		[NUnit.Framework.Test]
		public void Test()
		{
			TestPositionalElement m1 = new TestPositionalElement(0,0,15,5);
			TestPositionalElement m2 = new TestPositionalElement(0,0,20,5);

			TestPositionalElement m3 = new TestPositionalElement(0,0,30,5);
			TestPositionalElement m4 = new TestPositionalElement(0,0,35,5);

			GridPositioning grid = new GridPositioning();
			grid.AddLine().AddColumns(m1,m2);
			grid.AddLine().AddColumns(m3,m4);
			grid.Apply();
			NUnit.Framework.Assert.AreEqual(0,m1.Left);
			NUnit.Framework.Assert.AreEqual(0,m1.Top);
			NUnit.Framework.Assert.AreEqual(31,m2.Left);
			NUnit.Framework.Assert.AreEqual(0,m2.Top);

			NUnit.Framework.Assert.AreEqual(0,m3.Left);
			NUnit.Framework.Assert.AreEqual(6,m3.Top);
			NUnit.Framework.Assert.AreEqual(31,m4.Left);
			NUnit.Framework.Assert.AreEqual(6,m4.Top);

			// Right-aligning column 1 moves only m2, to 31 + 35 − 20 = 46: the column start plus
			// the wider third argument in that column minus m2's own. m4, the widest, stays at 31.
			grid.SetColumnAlignment(1,grid.RightColumnAlignment);
			grid.Apply();

			NUnit.Framework.Assert.AreEqual(0,m1.Left);
			NUnit.Framework.Assert.AreEqual(0,m1.Top);
			NUnit.Framework.Assert.AreEqual(46,m2.Left);
			NUnit.Framework.Assert.AreEqual(0,m2.Top);

			NUnit.Framework.Assert.AreEqual(0,m3.Left);
			NUnit.Framework.Assert.AreEqual(6,m3.Top);
			NUnit.Framework.Assert.AreEqual(31,m4.Left);
			NUnit.Framework.Assert.AreEqual(6,m4.Top);
		}
	}
}
