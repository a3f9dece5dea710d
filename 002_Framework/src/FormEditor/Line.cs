/*
 * Declares a line segment as two settable floating-point endpoints, A and B.
 */
using System.Drawing;

using Framework.UI;

namespace Framework.FormEditor
{
	#region Line Interface
	public interface Line
	{
		PointF A
		{
			get;
			set;
		}
		PointF B
		{
			get;
			set;
		}
	}
	#endregion Line Interface
}
