/*
 * Tests whether a point lies near a segment between two points. The constructor orders the end
 * points by X and stores the slope; Contains then needs the point to fall both between two
 * perpendicular lines through the ends and between two slope-parallel lines above and below the
 * left end, each widened by Surounding.
 */
using System;
using System.Drawing;

namespace LinearLine {
	public class NonVerticalLine : IAlgebricShape {
		
		private double _tg;
		private PointF _leftPoint, _rightPoint;
		private float _width;

		/// <summary>
		/// The two points need different X values, since the slope divides by their X difference;
		/// swapping them gives the same slope.
		/// </summary>
		public NonVerticalLine(PointF PointA, PointF PointB, float Width) {
			_leftPoint = MinX(PointA, PointB);
			_rightPoint = MaxX(PointA, PointB);
			// Width is stored less one, so a width of 1 adds nothing and only Surounding widens
			// the band.
			_width = Width - 1;
			_tg = (PointB.Y-PointA.Y)/(PointB.X-PointA.X);}

		private PointF MinX(PointF PointA, PointF PointB) {
			if (PointA.X<PointB.X)
				return PointA;
			else return PointB;}

		/// <summary>
		/// When both X values match, MinX returns PointB, so this returns PointA and the two ends
		/// still differ.
		/// </summary>
		private PointF MaxX(PointF PointA, PointF PointB) {
			if (MinX(PointA, PointB) == PointA)
				return PointB;
			else return PointA;}

		public bool Contains(PointF ChkPoint, float Surounding) {
			return (isInHorizontalArea(ref ChkPoint, Surounding) 
				&& isInVerticalArea(ref ChkPoint,Surounding));}

		private bool isInHorizontalArea(ref PointF ChkPoint, float Surounding) {
			// Each end is pushed outward by ceil(|Surounding*tg|) pixels. For example, with tg=0.5
			// or -0.5 and Surounding=3 the push is 2.
			int XMove = (int)Math.Ceiling(Math.Abs(Surounding * _tg));
			BasicLinearLine leftLine = new BasicLinearLine(
				new PointF(_leftPoint.X - XMove, _leftPoint.Y),-1/_tg);
			BasicLinearLine rightLine = new BasicLinearLine(
				new PointF(_rightPoint.X  + XMove, _rightPoint.Y),-1/_tg);
			// The product is zero or negative when the two positions have opposite signs or either
			// is zero.
			return (leftLine.RelativePosition(ChkPoint) *
				rightLine.RelativePosition(ChkPoint) <= 0);}
		private bool isInVerticalArea(ref PointF ChkPoint, float Surounding) {
			// Band half-height is ceil(|w+s|*sqrt(tg²+1)), the vertical reach of a perpendicular
			// w+s. For example, with tg=1 and w+s=3 this is 4.24, so 5.
			int YMove = (int)Math.Ceiling(Math.Abs((_width + Surounding) * 
				Math.Sqrt(_tg * _tg + 1)));
			BasicLinearLine topLine = new BasicLinearLine(
				new PointF(_leftPoint.X, _leftPoint.Y + YMove), _tg);
			BasicLinearLine bottomLine = new BasicLinearLine(
				new PointF(_leftPoint.X, _leftPoint.Y  - YMove), _tg);
			topLine.RelativePosition(ChkPoint);
			bottomLine.RelativePosition(ChkPoint);
			return (topLine.RelativePosition(ChkPoint) *
				bottomLine.RelativePosition(ChkPoint) <= 0);

		}
	}
}
