/*
 * Abstracts the painting target that canvases and elements draw through. Selection rectangles,
 * selected borders, resize handles and simulated previews each have their own call, kept apart
 * from plain content such as text, lines, rectangles, images and page information.
 */
using System;
using System.Drawing;

namespace Framework.FormEditor
{
	public interface DrawingBoard
	{
		void DrawSelectRectangle(RectangleF rect);
		void DrawSelectedElementBorder(RectangleF rect);
		void DrawSelectedLineBorder(PointF a, PointF b);
		void DrawResizePoint(RectangleF rect);
		void DrawSimulatedRectangle(RectangleF rect);
		void DrawSimulatedLine(PointF a, PointF b);
		void DrawString(String text, RectangleF rect);
		void DrawString(string s, Font font, Color color, RectangleF layoutRectangle, StringFormat format);
		void DrawPageInfo(String pageNumFormat, Font font, Color color, RectangleF layoutRectangle, StringFormat format);// Draw Page info
		void DrawLine(PointF a, PointF b);
		void DrawLine(PointF a, PointF b,Color c,float width);
		void DrawRectangle(Color color, RectangleF rect,float lineWidth);
		void FillRectangle(Color c, RectangleF rect);
		void DrawImage(Image image, RectangleF rect);
	}
}
