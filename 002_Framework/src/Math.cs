/*
 * Static helpers inside Framework that round, take ceilings or take maxima of floats, decimals and
 * the components of PointF and SizeF values, mostly by passing on to System.Math. The private
 * constructor prevents instances.
 */
using System;
using System.Drawing ;

namespace Framework
{
	public class Math
	{
		private Math()
		{
		}
		public static PointF Round(PointF p,int numOfDigits){
			return new PointF (Round(p.X ,numOfDigits),Round(p.Y ,numOfDigits));
		}
		public static SizeF Round(SizeF s,int numOfDigits){
			return new SizeF (Round(s.Width,numOfDigits),Round(s.Height ,numOfDigits));	
		}
		/// <summary>
		/// Works in double and casts back to float. Digits are capped at 15 because the double
		/// overload accepts no more, and negative digits still throw. Halves round to even, so
		/// Round(1.25f, 1) gives 1.2.
		/// </summary>
		public static float Round(float f,int numOfDigits){
			double d = f ;
			d = System.Math.Round (d,System.Math.Min(15,numOfDigits));
			return (float)d;
		}

		/// <summary>
		/// The same cap of 15 applies here, below what decimal rounding allows.
		/// </summary>
		public static decimal Round(decimal f,int numOfDigits){
			decimal d = f ;
			d = System.Math.Round (d,System.Math.Min(15,numOfDigits));
			return d;
		}
		public static SizeF Ceiling(SizeF s){
			return new SizeF (Ceiling(s.Width),Ceiling(s.Height));	
		}
		public static float Ceiling(float f){
			double d = f ;
			d = System.Math.Ceiling (d);
			return (float)d;
		}
		public static decimal Ceiling(decimal f){
			decimal d = f ;
			d = System.Math.Ceiling (d);
			return d;
		}
		/// <summary>
		/// Compares each component separately: Max((3,1),(2,5)) is (3,5), which may match neither
		/// input.
		/// </summary>
		public static SizeF Max(SizeF a,SizeF b){
			return new SizeF (System.Math.Max(a.Width,b.Width),System.Math.Max(a.Height ,b.Height));
		}
		public static DateTime Max(DateTime a,DateTime b){
			if (a>b) return a;
			return b;
		}
		public static IComparable Max(IComparable a, IComparable b){
			if (a.CompareTo(b)>0)return a;
			return b;
		}
		// The overloads below pass on to System.Math, which this class hides inside Framework.
		public static int Max(int a,int b){
			return System.Math.Max(a,b);
		}
		public static float Max(float a,float b){
			return System.Math.Max(a,b);
		}
		public static decimal Floor(decimal d){
			return System.Math.Floor(d);
		}
		public static decimal Round(decimal d){
			return System.Math.Round(d);
		}
		public static decimal Abs(decimal d){
			return System.Math.Abs(d);
		}
		/// <summary>
		/// Returns the quotient and puts the remainder in result: DivRem(7, 2, out r) gives 3 with
		/// r = 1.
		/// </summary>
		public static int DivRem(int a,int b,out int result){
			return System.Math.DivRem(a,b,out result);
		}
		public static long DivRem(long a,long b,out long result){
			return System.Math.DivRem(a,b,out result);
		}
		public static float Min(float a,float b){
			return System.Math.Min(a,b);
		}
		public static float Abs(float f){
			return System.Math.Abs(f);
		}
	}
}
