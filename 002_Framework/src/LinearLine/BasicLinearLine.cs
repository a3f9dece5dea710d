/*
 * Holds the line y = Tg·(x − base.X) + base.Y; RelativePosition returns the sign of a point's Y
 * minus the line's Y at that X, e.g. base (0,0), Tg 2, point (1,3) gives 1.
 */
using System;
using NUnit.Framework;
using Framework.Parse;
using Framework.FrameWorkTypes;

namespace LinearLine
{
	internal class BasicLinearLine
	{		
		private System.Drawing.PointF _basePoint;	
		private double _tg;

		public BasicLinearLine(System.Drawing.PointF BasePoint,double Tg)
		{
			_basePoint = BasePoint;
			_tg = Tg;				
		}

		public int RelativePosition(System.Drawing.PointF ChkPoint)
		{		
			return Math.Sign(ChkPoint.Y-(_tg*(ChkPoint.X-_basePoint.X)+_basePoint.Y));
		}
	}
}
