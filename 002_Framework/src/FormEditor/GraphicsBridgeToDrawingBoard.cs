/*
 * Implements the form editor's drawing and measuring calls over one Graphics. The constructor
 * scales the Graphics once, so every coordinate after that is in millimetres. Each call builds a
 * short-lived pen, brush or font and disposes it after that single draw. Text gets the
 * right-to-left flag when the bridge was made for right-to-left.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Framework.FormEditor
{
	/// <summary>
	/// Draws the canvas on a Graphics. Canvas units are millimetres: the Graphics is scaled to
	/// them, and fonts are given in millimetres so that the scale does not enlarge them.
	/// </summary>
	public class GraphicsBridgeToDrawingBoard : DrawingBoard, SizeCalcualtorHelper
	{
		private Graphics _g;
		private int _pageNumber;
		private bool _rightToLeft;
		private Font _font = new Font("Tahoma", 8);

		public GraphicsBridgeToDrawingBoard(Graphics g, int pageNumber, bool rightToLeft)
		{
			_g = g;
			// DpiX / 25.4 is pixels per millimetre: at 96 dpi, a 10 mm line spans about 37.8
			// pixels. Calling this on a Graphics that is already scaled would multiply the two
			// scales.
			_g.ScaleTransform(_g.DpiX / 25.4f, _g.DpiY / 25.4f);
			_pageNumber = pageNumber;
			_rightToLeft = rightToLeft;
		}

		private Font InCanvasUnits(Font f)
		{
			// Converts points to millimetres in World units, so that the transform is the only
			// scaling: 8 pt × 25.4 / 72 ≈ 2.82 mm.
			return new Font(f.FontFamily, f.SizeInPoints * 25.4f / 72, f.Style, GraphicsUnit.World);
		}

		private Pen Pen(Color c, float width, DashStyle style)
		{
			Pen p = new Pen(c, width);
			p.DashStyle = style;
			return p;
		}

		private void Rectangle(Pen p, RectangleF rect)
		{
			// The helper disposes the pen it is given, so every caller passes a freshly made pen.
			using (p)
				_g.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
		}

		private void Line(Pen p, PointF a, PointF b)
		{
			using (p)
				_g.DrawLine(p, a, b);
		}

		#region DrawingBoard
		public void DrawSelectRectangle(RectangleF rect)
		{
			// A width of 0 draws a line one device pixel wide, whatever the scale.
			Rectangle(Pen(Color.Black, 0, DashStyle.Dash), rect);
		}

		public void DrawSelectedElementBorder(RectangleF rect)
		{
			Rectangle(Pen(Color.Gray, 0, DashStyle.Dot), rect);
		}

		public void DrawSelectedLineBorder(PointF a, PointF b)
		{
			Line(Pen(Color.Gray, 0, DashStyle.Dot), a, b);
		}

		public void DrawResizePoint(RectangleF rect)
		{
			FillRectangle(Color.Black, rect);
		}

		public void DrawSimulatedRectangle(RectangleF rect)
		{
			Rectangle(Pen(Color.Black, 0, DashStyle.Dot), rect);
		}

		public void DrawSimulatedLine(PointF a, PointF b)
		{
			Line(Pen(Color.Black, 0, DashStyle.Dot), a, b);
		}

		public void DrawString(string text, RectangleF rect)
		{
			DrawString(text, _font, Color.Black, rect, new StringFormat());
		}

		public void DrawString(string s, Font font, Color color, RectangleF layoutRectangle, StringFormat format)
		{
			// The flag is OR-ed into the caller's StringFormat, so a format reused across calls
			// keeps it.
			if (_rightToLeft)
				format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			using (Brush b = new SolidBrush(color))
			using (Font f = InCanvasUnits(font))
				_g.DrawString(s, f, b, layoutRectangle, format);
		}

		public void DrawPageInfo(string pageNumFormat, Font font, Color color, RectangleF layoutRectangle, StringFormat format)
		{
			// The page number is argument {0} of the format.
			DrawString(string.Format(pageNumFormat, _pageNumber), font, color, layoutRectangle, format);
		}

		public void DrawLine(PointF a, PointF b)
		{
			Line(Pen(Color.Black, 0, DashStyle.Solid), a, b);
		}

		public void DrawLine(PointF a, PointF b, Color c, float width)
		{
			Line(Pen(c, width, DashStyle.Solid), a, b);
		}

		public void DrawRectangle(Color color, RectangleF rect, float lineWidth)
		{
			Rectangle(Pen(color, lineWidth, DashStyle.Solid), rect);
		}

		public void FillRectangle(Color c, RectangleF rect)
		{
			using (Brush b = new SolidBrush(c))
				_g.FillRectangle(b, rect);
		}

		public void DrawImage(Image image, RectangleF rect)
		{
			_g.DrawImage(image, rect);
		}
		#endregion

		#region SizeCalcualtorHelper
		public SizeF ConvertSizeToCanvasSizes(SizeF pixels)
		{
			// Inverse of the constructor's scale: 96 pixels at 96 dpi give 25.4 mm.
			return new SizeF(pixels.Width * 25.4f / _g.DpiX, pixels.Height * 25.4f / _g.DpiY);
		}

		public SizeF MeasureString(string text, Font font)
		{
			// Measures with the same converted font that DrawString uses, so sizes match what is
			// painted.
			using (Font f = InCanvasUnits(font))
				return _g.MeasureString(text, f);
		}
		#endregion
	}
}
