/*
 * Tests the form editor's canvas through its real classes. Elements are added, painted into a
 * bitmap and checked pixel by pixel at millimetre positions, found by region search, saved and
 * reloaded, and edited with a scripted mouse. TestUser stands in for the window, keeping a stack
 * of listeners so that one can take over the mouse during a drag and give it back. Dialogs.Act
 * answers the open-file, message and properties dialogs from a timer while the code under test
 * blocks in ShowDialog. SetUp clears the undo history before each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Framework.FormEditor;
using Framework.UI;
using Framework.UI.WindowsForms;
using NUnit.Framework;
using Rect = Framework.FormEditor.DrawableElements.Elements.Rectangle;

namespace Framework.Tests
{
	[TestFixture]
	public class CanvasTests
	{
		/// <summary>
		/// The window that forwards the mouse, in canvas units. Like a real pointer, a move goes on
		/// to each listener that a move hands over to.
		/// </summary>
		class TestUser : User
		{
			/// <summary>
			/// The canvas stays at the bottom; SetListener pushes a temporary listener and
			/// ReleaseListener pops back to the one before it.
			/// </summary>
			Stack<UserListener> _listeners = new Stack<UserListener>();
			public TestUser(UserListener canvas) { _listeners.Push(canvas); }
			public PointF Position { get; private set; }
			public bool SingleAxelMovement { get { return false; } }
			public void SetListener(UserListener l) { _listeners.Push(l); }
			public void ReleaseListener() { _listeners.Pop(); }
			public void CursorMove() { }
			public void CursorResizeTopLefBottomRight() { }
			public void CursorResizeBottmLeftTopRight() { }
			public void CursorResizeTopBottom() { }
			public void CursorResizeLeftRight() { }

			public void Move(float x, float y)
			{
				Position = new PointF(x, y);
				UserListener l;
				do
				{
					l = _listeners.Peek();
					l.MouseMoved(this);
				} while (_listeners.Peek() != l);
			}

			/// <summary>
			/// Down goes to the top listener after the first move and up after the second, so a
			/// drag begun on an element is finished by whichever listener took over; a drag to the
			/// same point acts as a click.
			/// </summary>
			public void Drag(float x, float y, float toX, float toY)
			{
				Move(x, y);
				_listeners.Peek().MouseDown(this);
				Move(toX, toY);
				_listeners.Peek().MouseUp(this);
			}
		}

		class Found : DrawableElementCommand
		{
			public List<DrawableElement> Elements = new List<DrawableElement>();
			public void Excecute(DrawableElement e) { Elements.Add(e); }
		}

		/// <summary>
		/// Collects every element FindElementsIn reports for the rectangle, through the Found
		/// command.
		/// </summary>
		static List<DrawableElement> FindIn(Canvas c, float x, float y, float w, float h)
		{
			Found f = new Found();
			c.FindElementsIn(new RectangleF(x, y, w, h), f);
			return f.Elements;
		}

		static Bitmap Paint(Canvas c, bool marking)
		{
			Bitmap b = new Bitmap(300, 200);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.White);
				c.Paint(new GraphicsBridgeToDrawingBoard(g, 0, false), marking);
			}
			return b;
		}

		/// <summary>
		/// True when a pixel inside the rectangle, given in millimetres, passes the test.
		/// </summary>
		static bool Any(Bitmap b, RectangleF mm, Func<Color, bool> test)
		{
			// Pixels per millimetre from the bitmap's resolution: at 96 dpi k is about 3.78, so 10
			// mm maps to pixel 37. Both edges of the rectangle are sampled.
			float k;
			using (Graphics g = Graphics.FromImage(b))
				k = g.DpiX / 25.4f;
			for (int x = (int)(mm.Left * k); x <= (int)(mm.Right * k); x++)
				for (int y = (int)(mm.Top * k); y <= (int)(mm.Bottom * k); y++)
					if (test(b.GetPixel(x, y)))
						return true;
			return false;
		}

		static bool Dark(Color c) { return c.R < 100 && c.G < 100 && c.B < 100; }
		static bool Red(Color c) { return c.R > 200 && c.G < 50 && c.B < 50; }

		// Picks the file in the open dialog; a message box shown after it is closed and counted.
		static SimpleDrawableElement OpenImage(SimpleDrawableElementFactory imageFactory, string file, ref int reported)
		{
			int shown = 0;
			using (Dialogs.Act(f =>
			{
				// A modal window with no combo box is taken as the error message: it is counted
				// and closed.
				if (!Dialogs.All(f).OfType<ComboBox>().Any())
				{
					shown++;
					f.Close();
					return true;
				}
				// The file-name box is taken to be the first combo box not showing the Images
				// filter.
				Dialogs.All(f).OfType<ComboBox>().First(c => c.Text != "Images").Text = file;
				Dialogs.Click(f, "Open");
				return true;
			}))
			{
				SimpleDrawableElement element = imageFactory.CreateDrawableElement();
				// The count is read inside the using, while the timer still answers dialogs raised
				// by CreateDrawableElement.
				reported += shown;
				return element;
			}
		}

		static SimpleDrawableElement OpenImage(SimpleDrawableElementFactory imageFactory)
		{
			// A solid red 40 × 40 bitmap is written each time, so the image element paints red
			// wherever it is placed.
			string file = Path.Combine(Path.GetTempPath(), "canvas-red.bmp");
			using (Bitmap red = new Bitmap(40, 40))
			{
				using (Graphics g = Graphics.FromImage(red))
					g.Clear(Color.Red);
				red.Save(file);
			}
			int reported = 0;
			return OpenImage(imageFactory, file, ref reported);
		}

		[Test]
		public void AFileThatIsNoImageIsReportedAndGivesNoElement()
		{
			string file = Path.Combine(Path.GetTempPath(), "x.bmp");
			File.WriteAllText(file, "not an image");
			int reported = 0;
			Assert.IsNull(OpenImage((SimpleDrawableElementFactory)new ElementListClass().Items[1], file, ref reported));
			// The unreadable file gives a null element and exactly one message box.
			Assert.AreEqual(1, reported);
		}

		[SetUp]
		public void SetUp()
		{
			// The undo history is shared, so it is cleared so that one test's steps cannot be
			// undone by another.
			UndoClass.Reset();
		}

		[Test]
		public void CanvasPaintsItsElementsAndKeepsThemInPartsSearchesAndFiles()
		{
			CanvasClass canvas = new CanvasClass();
			canvas.Add(new Rect(), new PointF(10, 10));
			canvas.Add(OpenImage((SimpleDrawableElementFactory)new ElementListClass().Items[1]), new PointF(40, 10));
			canvas.AddLine(new PointF(10, 30));

			Bitmap b = Paint(canvas, false);
			// The rectangle placed at (10, 10) has its left border in the strip from 9.5 to 10.5
			// mm.
			Assert.IsTrue(Any(b, new RectangleF(9.5f, 9.5f, 1, 6), Dark), "rectangle's left border");
			Assert.IsTrue(Any(b, new RectangleF(45, 15, 1, 1), Red), "image");
			Assert.IsTrue(Any(b, new RectangleF(35, 29.5f, 1, 1), Dark), "line");
			// The band between the rectangle and the line must be pure white, so no element paints
			// outside itself.
			Assert.IsFalse(Any(b, new RectangleF(15, 20, 20, 5), c => c.ToArgb() != Color.White.ToArgb()), "blank between them");

			// The part made with 25 and 35 holds only the line started at (10, 30).
			Assert.AreEqual(new PointF(10, 30), FindIn(canvas.CreatePartialCanvas(25, 35), 0, 0, 100, 100).Cast<Line>().Single().A);
			Assert.AreEqual(new PointF(10, 10), FindIn(canvas, 15, 11, 1, 1).Single().Location);
			Assert.IsInstanceOf<Line>(FindIn(canvas, 30, 25, 5, 10).Single(), "a rectangle across the middle of the line");

			string file = Path.GetTempFileName();
			Serialization.Serialization.Serialize(canvas, file);
			Canvas loaded = (Canvas)Serialization.Serialization.DeSerialize(file);
			// The reload must keep all three elements in their order, and the image must still
			// paint red.
			CollectionAssert.AreEqual(new PointF[] { new PointF(10, 10), new PointF(40, 10), new PointF(10, 30) },
				FindIn(loaded, 0, 0, 100, 100).Select(e => e.Location));
			Assert.IsTrue(Any(Paint(loaded, false), new RectangleF(45, 15, 1, 1), Red));
		}

		[Test]
		public void PressesMarkDragsMoveAndResizeAndUndoBringsTheMoveBack()
		{
			CanvasClass canvas = new CanvasClass();
			MarkedElementsManagerClass marks = new MarkedElementsManagerClass(canvas);
			canvas.SetMarkManager(marks);
			RectangularShape rect = canvas.Add(new Rect(), new PointF(10, 10));
			Line line = canvas.AddLine(new PointF(10, 30));
			TestUser user = new TestUser(canvas);
			// Cleared after the elements are added, so the two Undo calls at the end revert only
			// the drags.
			UndoClass.Reset();

			user.Drag(15, 12, 15, 12);
			CollectionAssert.AreEqual(new object[] { rect }, marks.Marked);
			// Dragging the marked rectangle by (5, 2) moves it from (10, 10) to (15, 12).
			user.Drag(15, 12, 20, 14);
			Assert.AreEqual(new PointF(15, 12), rect.Location);

			Paint(canvas, true);
			// (35, 17) is the far corner of the moved rectangle, 15 + 20 by 12 + 5, so dragging it
			// by (5, 3) resizes it from 20 × 5 to 25 × 8.
			user.Drag(35, 17, 40, 20);
			Assert.AreEqual(new SizeF(25, 8), new SizeF(rect.Width, rect.Height));

			// A click on empty space clears the marks.
			user.Drag(80, 80, 80, 80);
			CollectionAssert.IsEmpty(marks.Marked);
			user.Drag(30, 25, 40, 35);
			CollectionAssert.AreEqual(new object[] { line }, marks.Marked, "a band across the middle of the line");

			// The first Undo reverts the resize and the second the move; the marking drags leave
			// nothing to undo.
			UndoClass.UndoManager.Undo();
			Assert.AreEqual(new SizeF(20, 5), new SizeF(rect.Width, rect.Height));
			UndoClass.UndoManager.Undo();
			Assert.AreEqual(new PointF(10, 10), rect.Location);
		}

		[Test]
		public void LineMovedOntoTheOriginMoves()
		{
			CanvasClass canvas = new CanvasClass();
			Line line = canvas.AddLine(new PointF(10, 30));
			// Offsetting by (−10, −30) must bring the line's start exactly to the origin.
			canvas.OffSetAllItems(new PointF(-10, -30));
			Assert.AreEqual(new PointF(0, 0), line.A);
		}

		[Test]
		public void PropertiesShowTheVariablesAndAColourChangedThereIsPainted()
		{
			CanvasClass canvas = new CanvasClass();
			RectangularShape rect = canvas.Add(new Rect(), new PointF(10, 10));
			DrawableElement line = (DrawableElement)canvas.AddLine(new PointF(10, 30));
			((Line)line).B = new PointF(110, 40);
			string[] labels = null;
			using (Dialogs.Act(f =>
			{
				List<System.Windows.Forms.Control> all = Dialogs.All(f).ToList();
				labels = all.Select(c => c.Text).ToArray();
				// The text box that follows the label in control order is taken as that label's
				// editor; it is focused before its text is set.
				TextBox back = all.Skip(all.FindIndex(c => c.Text == "Back Color")).OfType<TextBox>().First();
				back.Focus();
				back.Text = "Red";
				TextBox width = all.Skip(all.FindIndex(c => c.Text == "Width")).OfType<TextBox>().First();
				width.Focus();
				width.Text = "9";
				f.AcceptButton.PerformClick();
				return true;
			}))
			{
				DialogOkCancelForm form = Forms.GetOkCancelForm("Properties");
				rect.ShowProperties(form);
				line.ShowProperties(form);
				Assert.IsTrue(form.ShowDialog());
			}
			CollectionAssert.IsSubsetOf(new string[] { "Back Color", "Show Border", "Border Color", "Border Width", "Location X", "Size Y", "PointF A X", "PointF B Y", "Color", "Width" }, labels);
			Assert.IsTrue(Any(Paint(canvas, false), new RectangleF(20, 12, 1, 1), Red));
			// A width of 9 reaches 4.5 from the line, so (60, 39), 4 above the middle, is inside
			// and (60, 45), 10 below, is not.
			Assert.IsTrue(line.Contains(new PointF(60, 39)), "4 above the middle of the line 9 wide");
			Assert.IsFalse(line.Contains(new PointF(60, 45)));
		}

		[Test]
		public void TextFromTheElementListPaints()
		{
			ElementListClass list = new ElementListClass();
			CanvasClass canvas = new CanvasClass();
			// Items[3] of the element list is used as the text factory; some dark pixel must
			// appear within the element's bounds.
			RectangularShape text = canvas.Add(((SimpleDrawableElementFactory)list.Items[3]).CreateDrawableElement(), new PointF(10, 10));
			Assert.IsTrue(Any(Paint(canvas, false), new RectangleF(10, 10, text.Width, text.Height), Dark));
		}
	}
}
