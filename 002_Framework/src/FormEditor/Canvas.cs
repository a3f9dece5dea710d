/*
 * Declares the editing surface that holds drawable elements. It paints them onto a DrawingBoard,
 * with or without marking overlays, and adds shapes and lines at given locations. It tells
 * CanvasChangeListener subscribers when the drawing changes. Being a UserListener and
 * SizeCalculatorProvider, it also takes user input and can hand size calculation on to a parent
 * provider.
 */
using System.Windows.Forms;
using System.Drawing;
using Framework.Parse;
using Framework.UI;

namespace Framework.FormEditor
{
	#region Interfaces
	public interface Canvas : UserListener,SizeCalculatorProvider
	{
		void Paint(DrawingBoard g, bool includeMarkingInformation);

		void AddCanvasChangeListener(CanvasChangeListener listener);
		void RemoveCanvasChangeListener(CanvasChangeListener listener);
		RectangularShape Add(SimpleDrawableElement element, PointF location);
		RectangularShape Add(SimpleDrawableElement element);
		Line AddLine(PointF location);
		void Remove(DrawableElement remove);
		SizeF SizeF
		{
			get;
			set;	
		}
		float Width
		{
			get;
			set;	
		}
		void ShowProperties(Area area);
		void SetSizeCalcualtorProvider(SizeCalculatorProvider parent);
		void ClearAllElements();
		bool RightToLeft
		{
			get;set;	
		}
		RectangularShape Find(SimpleDrawableElement table);
		/// <summary>
		/// Builds a canvas limited to the vertical band between the two offsets.
		/// </summary>
		Canvas CreatePartialCanvas(float fromYOffset,float toYOffset);
		void OffSetAllItems(PointF point);
		void SetMarkManager(MarkedElementsManager manager);
		void RemoveMarkManager(MarkedElementsManager manager);
		void Refresh();
		/// <summary>
		/// Reports matches through the command callback instead of returning a collection.
		/// </summary>
		void FindElementsIn(RectangleF rect, DrawableElementCommand andCallThis);
	}

	public interface CanvasChangeListener
	{
		void DrawingChanged();
	}
	#endregion Interfaces
}
