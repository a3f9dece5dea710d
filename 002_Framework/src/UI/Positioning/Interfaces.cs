/*
 * Describes something placed by its four edges in float coordinates, where Width and Height can
 * only be read. A resizable element adds setting the size, and a group adds aligning its edges to
 * a given position.
 */
using System.Collections;

namespace Framework.UI.Positioning
{
	public interface PositionalElement
	{
		float Left { get; set; }
		float Top { get; set; }
		float Right { get; set; }
		float Bottom { get; set; }
		float Width { get; }
		float Height { get; }
	}

	public interface ResizablePositionElement : PositionalElement
	{
		void SetWidth(float width);
		void SetHeight(float height);
	}

	public interface PositionalElementsGroup : PositionalElement, IEnumerable
	{
		void LeftAlign(float xPosition);
		void RightAlign(float xPosition);
		void TopAlign(float yPosition);
		void BottomAlign(float yPosition);
	}
}
