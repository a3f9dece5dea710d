/*
 * Declares an element drawn on a canvas that can be marked, painted, moved and resized. A resize
 * can be previewed: SimulateMoveAndResize applies a ResizeCommand tentatively, then
 * CommitSimulation keeps it or CancelSimulation drops it. Change listeners hear about edits and
 * deletion, and Duplicate produces a copy.
 */
using System.Windows.Forms;
using Framework.Printing;
using Framework.UI;
using Framework.UI.Positioning;
using System.Drawing;

namespace Framework.FormEditor
{
	#region DrawableElement Interface
	public interface DrawableElement:MarkedElement, ResizablePositionElement,PositionalElement
	{
		void Paint(DrawingBoard g,bool includeMarkingInformation);

		/// <summary>
		/// Returns whether this element takes over handling for the given user.
		/// </summary>
		bool DetermineUserListener(User user);
		void MoveAndResize(float xDelta, float yDelta, float wDelta, float hDelta);

		void SimulateMoveAndResize(ResizeCommand c);
		void CancelSimulation();
		void CommitSimulation();

		void FixResizeCommand(ResizeCommand c);
		void AddChangeListener(DrawableElementChangeListener listener);
		void RemoveChangeListener(DrawableElementChangeListener listener);

		void ShowProperties(Area area);
		bool IntersectsWith(RectangleF rect);
		/// <summary>
		/// This return true id the given element 
		/// is contained by the method reciever
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		bool Contains(SimpleDrawableElement e);
		SizeF PreferedSize
		{
			get;
		}
		DrawableElement Duplicate();
	}

	public interface DrawableElementChangeListener
	{
		void ElementChanged();
		void ElementDeleted();
	}

	/// <summary>
	/// Callback applied to an element, used by Canvas.FindElementsIn to report the elements it
	/// finds.
	/// </summary>
	public interface DrawableElementCommand
	{
		void Excecute(DrawableElement e);
	}
	#endregion
}
