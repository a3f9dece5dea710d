using System.Drawing;
using Framework.UI;

namespace Framework.FormEditor
{
	/// <summary>
	/// Told of the pointer by the User while it is the User's current listener.
	/// </summary>
	public interface UserListener
	{
		void MouseMoved(User user);
		void MouseDown(User user);
		void MouseUp(User user);
		void UserCanceled(User user);
	}

	/// <summary>
	/// The window that forwards the mouse, in canvas units, to its current listener. SetListener
	/// puts a listener over the current one and ReleaseListener goes back to the one below.
	/// </summary>
	public interface User
	{
		PointF Position { get; }
		bool SingleAxelMovement { get; }
		void SetListener(UserListener listener);
		void ReleaseListener();
		void CursorMove();
		void CursorResizeTopLefBottomRight();
		void CursorResizeBottmLeftTopRight();
		void CursorResizeTopBottom();
		void CursorResizeLeftRight();
	}

	public interface SizeCalculatorProvider
	{
		SizeCalcualtorHelper GetSizeCalcualtorHelper();
	}

	public interface SizeCalcualtorHelper
	{
		SizeF ConvertSizeToCanvasSizes(SizeF pixels);
		SizeF MeasureString(string text, Font font);
	}

	/// <summary>
	/// Content painted into whatever rectangle the canvas gives it.
	/// </summary>
	public interface SimpleDrawableElement
	{
		void Paint(DrawingBoard g, RectangleF rect);
		void AddChangeListener(DrawableElementChangeListener listener);
		void RemoveChangeListener(DrawableElementChangeListener listener);
		void ShowProperties(Area area);
		SizeF GetPreferredSize(SizeCalcualtorHelper helper);
		bool CanResize { get; }
	}

	public interface SimpleDrawableElementFactory
	{
		SimpleDrawableElement CreateDrawableElement();
	}

	/// <summary>
	/// The rectangle on the canvas that holds a simple element.
	/// </summary>
	public interface RectangularShape : DrawableElement
	{
	}

	/// <summary>
	/// Keeps the marked elements of a canvas and takes the presses that mark and unmark them.
	/// </summary>
	public interface MarkedElementsManager
	{
		void Paint(DrawingBoard g);
		UserListener CreateUnmarkedElementUserListener(DrawableElement e);
		void MouseDownInBlankArea(User user);
		void MouseUpInBlankArea(User user);
	}
}
