/*
 * NUnit checks of PositionalElementsGroupClass using two stub rectangles: the group's bounds,
 * moving the group by an edge, and aligning its members. SetUp puts a at (5,5) and b at (10,2),
 * both 10 by 10, so the group spans Left 5 to Right 20 and Top 2 to Bottom 15.
 * TestPositionalElement is a plain settable rectangle whose Right and Bottom throw whenever they
 * are used.
 */
using NUnit.Framework;


namespace Framework.UI.Positioning
{
	[TestFixture]
	public class TestPositionalElementsGroupClass
	{
		private TestPositionalElement a;
		private TestPositionalElement b;
		private PositionalElementsGroup g;
		[SetUp]
		public void SetUp()
		{
			a = new TestPositionalElement(5,5,10,10);
			b = new TestPositionalElement(10,2,10,10);
			g = new PositionalElementsGroupClass(new PositionalElement[] { a, b });
		}

		[Test]
		public void TestGetters()
		{
			Assert.AreEqual(a.Left, g.Left);
			Assert.AreEqual(b.Top, g.Top);
			// Width is 10+10-5 = 15, and Height is 5+10-2 = 13.
			Assert.AreEqual(b.Left + b.Width - a.Left, g.Width);
			Assert.AreEqual(a.Top + a.Height - b.Top, g.Height);

		}

		[Test]
		public void TestNormalSetters()
		{
			// Setting the group's Left to 15 shifts every member by +10, and setting Top to 30
			// shifts every member by +28, so the members keep their offsets.
			g.Left = 15;
			g.Top = 30;

			Assert.AreEqual(15,a.Left,"ax");
			Assert.AreEqual(15,g.Left,"gx");
			Assert.AreEqual(20,b.Left,"bx");

			Assert.AreEqual(30,g.Top);
			Assert.AreEqual(30,b.Top);
			Assert.AreEqual(33,a.Top);

			// With width 15, Right 50 puts Left at 35 (a shift of +20). With height 13, Bottom 70
			// puts Top at 57, so a moves from 33 to 60.
			g.Right = 50;
			g.Bottom = 70;
			
			Assert.AreEqual(35,a.Left);
			Assert.AreEqual(35,g.Left);
			Assert.AreEqual(40,b.Left);

			Assert.AreEqual(60,a.Top);
			Assert.AreEqual(57,g.Top);
			Assert.AreEqual(57,b.Top);
		}
		
		[Test]
		public void TestTopBottomAlignment()
		{
			

			// Top-aligning to 2 sets each member's Top to 2.
			g.TopAlign(g.Top);
			Assert.AreEqual(2,g.Top);
			Assert.AreEqual(2,a.Top);
			Assert.AreEqual(2,b.Top);
			


			// Both members are now 10 high with bottoms at 12, so bottom-aligning to 12 leaves
			// every Top at 2.
			g.BottomAlign(g.Top+g.Height);
			Assert.AreEqual(2,g.Top);
			Assert.AreEqual(2,a.Top);
			Assert.AreEqual(2,b.Top);

			b.Height = 15;

			// With b 15 high, the group's bottom is 17, so a, which is 10 high, gets Top 17-10 =
			// 7.
			g.BottomAlign(g.Top+g.Height);
			Assert.AreEqual(7,a.Top);
		}
		[Test]
		public void TestLeftRightAlignment()
		{
			

			g.LeftAlign(g.Left);
			Assert.AreEqual(5,g.Left);
			Assert.AreEqual(5,a.Left);
			Assert.AreEqual(5,b.Left);
			


			g.RightAlign(g.Left+g.Width);
			Assert.AreEqual(5,g.Left);
			Assert.AreEqual(5,a.Left);
			Assert.AreEqual(5,b.Left);

			a.Width = 20;

			// With a 20 wide, the group's right edge is 25, so b, which is 10 wide, moves to Left
			// 15 and a stays at 5.
			g.RightAlign(g.Left+g.Width);
			Assert.AreEqual(5,g.Left);
			Assert.AreEqual(5,a.Left);
			Assert.AreEqual(15,b.Left);
		}

	}
	

	/// <summary>
	/// Stands in for a real element so the group's arithmetic can be checked on plain numbers.
	/// </summary>
	public class TestPositionalElement:PositionalElement
	{
		float _x;
		float _y;
		float _width;
		float _height;

		public TestPositionalElement(float x, float y, float width, float height)
		{
			_x = x;
			_y = y;
			_height = height;
			_width = width;
		}
		public float Left	
		{
			get
			{ 
				return _x;
			}
			set
			{
				_x = value;
			}
		}

		public float Top
		{
			get
			{
				return _y;
			}
			set
			{
				_y = value;
			}
		}

		public float Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

		public float Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}

		public float Bottom
		{
			get
			{
				throw new System.Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new System.Exception("The method or operation is not implemented.");
			}
		}

		public float Right
		{
			get
			{
				throw new System.Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new System.Exception("The method or operation is not implemented.");
			}
		}
	}
}
