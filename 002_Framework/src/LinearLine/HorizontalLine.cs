/*
 * Tests whether a point lies on a horizontal segment of a given width, allowing an extra
 * tolerance. The constructor sorts the x ends and keeps only PointA's y.
 */
using System;
using System.Drawing;


namespace LinearLine
{
	/// <summary>
	/// Summary description for HorizontalLine.
	/// </summary>
	class HorizontalLine : IAlgebricShape
	{
		float _leftX ;
		float _rightX;
		float _coordY ;
		float _width ; 


		public HorizontalLine (PointF PointA , PointF PointB , float Width)
		{
			_leftX = Math.Min (PointA.X , PointB.X);
			_rightX = Math.Max (PointA.X , PointB.X);
			_coordY = PointA.Y ;
			_width = Width ;
		}

		#region Implementation of IAlgebricShape

		public bool Contains(PointF ChkPoint , float Surounding)
		{
			// Example: with y 10, width 2 and tolerance 1, the limit is 2 + 1 - 1 = 2, so y from 8
			// to 12 passes.
			return isInHorizontalArea (ChkPoint , Surounding) && Math.Abs(ChkPoint.Y -_coordY) <=(_width + Surounding - 1);
		}
		
		private bool isInHorizontalArea(PointF ChkPoint , float Surounding)
		{
			return ChkPoint.X >= _leftX - Surounding && ChkPoint.X <= _rightX + Surounding;
		}
			
		#endregion
	}
}
