/*
 * Returns a new point shifted by x and y, leaving the given point unchanged.
 */
using System.Drawing;
namespace Framework.FrameWorkTypes
{
	public class PointF
	{
		public static System.Drawing.PointF OffSet(System.Drawing.PointF p, float x, float y)
		{
			return new System.Drawing.PointF(p.X+x,p.Y+y);
		}
	}
}
