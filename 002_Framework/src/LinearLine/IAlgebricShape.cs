/*
 * Declares a point test against a shape with a surrounding tolerance.
 */
using System.Drawing;

namespace LinearLine
{
	public interface IAlgebricShape
	{
		bool Contains(PointF ChkPoint, float Surounding);
	}
}
