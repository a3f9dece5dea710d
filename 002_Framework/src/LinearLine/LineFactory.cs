using System.Drawing;

namespace LinearLine
{
	public class LineFactory
	{
		private LineFactory()
		{
		}

		/// <summary>
		/// NonVerticalLine divides by the slope, so only slanted lines go to it.
		/// </summary>
		public static IAlgebricShape CreateNewLine(PointF a, PointF b, float width)
		{
			if (a.X == b.X)
				return new VerticalLine(a, b, width);
			if (a.Y == b.Y)
				return new HorizontalLine(a, b, width);
			return new NonVerticalLine(a, b, width);
		}
	}
}
