/*
 * Tests whether a point lies on a vertical segment of a given width plus a tolerance. The
 * constructor sorts the y ends and keeps only PointA's x, and both axis checks must pass.
 */
using System;
using System.Drawing;

namespace LinearLine
{
	/// <summary>
	/// Summary description for VerticalLine.
	/// </summary>
	public class VerticalLine: IAlgebricShape
	{
		float _xCoord ;
		float _topY ;
		float _bottomY;
		float _width ;

		public VerticalLine (PointF PointA , PointF PointB , float Width)
		{
			_xCoord = PointA.X ;
			_topY = Math.Min (PointA.Y , PointB.Y);
			_bottomY = Math.Max (PointA.Y , PointB.Y);
			// One is subtracted here, so the x check becomes |dx| <= Width - 1 + tolerance; width
			// 3 with tolerance 1 accepts |dx| up to 3.
			_width = Width -1 ;
		}

		#region IAlgebricShape Members

		public bool Contains(PointF ChkPoint , float Surounding)
		{
			return isInVerticalArea (ref ChkPoint , Surounding) && isInHorizontalArea (ref ChkPoint , Surounding);
		}

		private bool isInHorizontalArea(ref PointF ChkPoint, float Surounding)
		{
			return Math.Abs(ChkPoint.X -_xCoord) <=(_width + Surounding);
		}

		private bool isInVerticalArea(ref PointF ChkPoint, float Surounding)
		{	
			return ChkPoint.Y >= _topY - Surounding && ChkPoint.Y <= _bottomY + Surounding;
		}

		#endregion
	}
}
