/*
 * NUnit fixtures check ALine.Contains and ALine.IntersectsWith on a horizontal and a diagonal
 * segment, each built in both endpoint orders, so the results must not depend on which end is A.
 * SetUp builds a fresh line before every test. Contains must accept both endpoints and interior
 * points and reject points past either end or off the line. Rectangles are RectangleF(x, y, width,
 * height), so (2,2,4,4) spans x and y from 2 to 6.
 */
using System.Drawing;
using NUnit.Framework;

namespace Framework.FormEditor
{
    [TestFixture]
    public class TestLine
    {
        ALine l;
        [SetUp]
        public void SetUp()
        {
            // A horizontal segment at y=1 running from x=1 to x=3.
            l = new ALine(new PointF(1, 1), new PointF(3, 1));

        }

        [Test]
        public void Test1()
        {
            Assert.IsTrue(l.Contains(new PointF(1, 1)));
        }

        [Test]
        public void Test2()
        {
            Assert.IsTrue(l.Contains(new PointF(2, 1)));
        }

        [Test]
        public void Test3()
        {
            Assert.IsTrue(l.Contains(new PointF(3, 1)));
        }

        [Test]
        public void Test4()
        {
            // (4,1) lies on the same infinite line but past the end at x=3, so containment must
            // stop at the segment's ends.
            Assert.IsFalse(l.Contains(new PointF(4, 1)));
        }

        [Test]
        public void Test5()
        {
            // (0,1) lies on the same line but before the start at x=1.
            Assert.IsFalse(l.Contains(new PointF(0, 1)));
        }

        [Test]
        public void Test6()
        {
            // (1,2) has the right x but the wrong y.
            Assert.IsFalse(l.Contains(new PointF(1, 2)));
        }

        [Test]
        public void Test7()
        {
            Assert.IsFalse(l.Contains(new PointF(2, 2)));
        }

        [Test]
        public void test8()
        {
            // The rectangle covers x 0 to 2 and y 0 to 2, so it holds the part of the segment from
            // (1,1) to (2,1).
            Assert.IsTrue(l.IntersectsWith(new RectangleF(0,0,2,2)));
        }
        [Test]
        public void test9()
        {
            // This rectangle covers y 2 to 6 and never reaches y=1.
            Assert.IsFalse(l.IntersectsWith(new RectangleF(2,2,4,4)));
        }
        [Test]
        public void test10()
        {
            // The rectangle covers x 2 to 4 and y 0 to 2, so it holds the part of the segment from
            // (2,1) to (3,1).
            Assert.IsTrue(l.IntersectsWith(new RectangleF(2,0,2,2)));
        }
    }
    [TestFixture]
    public class TestLine2
    {
        ALine l;
        [SetUp]
        public void SetUp()
        {
            // The same segment with its endpoints swapped, so every result must match TestLine.
            l = new ALine(new PointF(3, 1), new PointF(1, 1));

        }

        [Test]
        public void Test1()
        {
            Assert.IsTrue(l.Contains(new PointF(1, 1)));
        }

        [Test]
        public void Test2()
        {
            Assert.IsTrue(l.Contains(new PointF(2, 1)));
        }

        [Test]
        public void Test3()
        {
            Assert.IsTrue(l.Contains(new PointF(3, 1)));
        }

        [Test]
        public void Test4()
        {
            Assert.IsFalse(l.Contains(new PointF(4, 1)));
        }

        [Test]
        public void Test5()
        {
            Assert.IsFalse(l.Contains(new PointF(0, 1)));
        }

        [Test]
        public void Test6()
        {
            Assert.IsFalse(l.Contains(new PointF(1, 2)));
        }

        [Test]
        public void Test7()
        {
            Assert.IsFalse(l.Contains(new PointF(2, 2)));
        }

        [Test]
        public void test8()
        {
            Assert.IsTrue(l.IntersectsWith(new RectangleF(0,0,2,2)));
        }
        [Test]
        public void test9()
        {
            Assert.IsFalse(l.IntersectsWith(new RectangleF(2,2,4,4)));
        }
        [Test]
        public void test10()
        {
            Assert.IsTrue(l.IntersectsWith(new RectangleF(2,0,2,2)));
        }
    }

    [TestFixture]
    public class TestLine3
    {
        ALine l;
        [SetUp]
        public void SetUp()
        {
            // A diagonal segment from (1,1) to (4,4).
            l = new ALine(new PointF(1, 1), new PointF(4,4));

        }

        [Test]
        public void Test1()
        {
            Assert.IsTrue(l.Contains(new PointF(1, 1)));
        }

        [Test]
        public void Test2()
        {
            Assert.IsTrue(l.Contains(new PointF(2, 2)));
        }

        [Test]
        public void Test3()
        {
            Assert.IsTrue(l.Contains(new PointF(3, 3)));
        }

        [Test]
        public void Test4()
        {
            Assert.IsTrue(l.Contains(new PointF(4, 4)));
        }

        [Test]
        public void Test5()
        {
            Assert.IsFalse(l.Contains(new PointF(0, 0)));
        }

        [Test]
        public void Test6()
        {
            // (1,3) lies between the ends in x and y but is not on the diagonal.
            Assert.IsFalse(l.Contains(new PointF(1, 3)));
        }

        [Test]
        public void Test7()
        {
            Assert.IsFalse(l.Contains(new PointF(5, 5)));
        }

        [Test]
        public void test8()
        {
            Assert.IsTrue(l.IntersectsWith(new RectangleF(0,0,2,2)));
        }
        [Test]
        public void test9()
        {
            // The rectangle starting at 2,2 holds the part of the diagonal from 2,2 to 4,4, so
            // they intersect.
            Assert.IsTrue(l.IntersectsWith(new RectangleF(2,2,4,4)));
        }
        [Test]
        public void test10()
        {
            // This rectangle covers x 2 to 4 and y 0 to 2, and it meets the diagonal only at its
            // corner (2,2), so a single touching point must count as intersecting.
            Assert.IsTrue(l.IntersectsWith(new RectangleF(2,0,2,2)));
        }
    }
    [TestFixture]
    public class TestLine4
    {
        ALine l;
        [SetUp]
        public void SetUp()
        {
            // A shorter diagonal, from (3,3) back to (1,1), with its endpoints in reverse order.
            l = new ALine(new PointF(3, 3), new PointF(1,1));

        }

        [Test]
        public void Test1()
        {
            Assert.IsTrue(l.Contains(new PointF(1, 1)));
        }

        [Test]
        public void Test2()
        {
            Assert.IsTrue(l.Contains(new PointF(2, 2)));
        }

        [Test]
        public void Test3()
        {
            Assert.IsTrue(l.Contains(new PointF(3, 3)));
        }

        [Test]
        public void Test4()
        {
            // Unlike TestLine3, (4,4) is now past the end at (3,3).
            Assert.IsFalse(l.Contains(new PointF(4, 4)));
        }

        [Test]
        public void Test5()
        {
            Assert.IsFalse(l.Contains(new PointF(0, 0)));
        }

        [Test]
        public void Test6()
        {
            Assert.IsFalse(l.Contains(new PointF(1, 3)));
        }

        [Test]
        public void Test7()
        {
            // (4,2) is neither on the diagonal nor inside its span.
            Assert.IsFalse(l.Contains(new PointF(4, 2)));
        }

        [Test]
        public void test8()
        {
            Assert.IsTrue(l.IntersectsWith(new RectangleF(0,0,2,2)));
        }
        [Test]
        public void test9()
        {
            // The rectangle at (2,2) holds the part of the diagonal from (2,2) to (3,3).
            Assert.IsTrue(l.IntersectsWith(new RectangleF(2,2,4,4)));
        }
        [Test]
        public void test10()
        {
            // Here too the only shared point is the rectangle's corner (2,2).
            Assert.IsTrue(l.IntersectsWith(new RectangleF(2,0,2,2)));
        }
    }

}
