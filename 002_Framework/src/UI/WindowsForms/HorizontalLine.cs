/*
 * Two-pixel separator control: a dark gray line over a white one across the full width, with the
 * height forced back to 2 whenever the size changes.
 */
using System;
using System.Drawing ;
using System.Windows.Forms ;

namespace Framework.UI.WindowsForms
{
	public class HorizontalLine : System.Windows.Forms.UserControl
	{
		public HorizontalLine()
		{
			Height = 2;
		}

		override protected void OnPaint (PaintEventArgs e)
		{
			e.Graphics.DrawLine (Pens.DarkGray ,0,0,ClientRectangle.Width ,0);
			e.Graphics.DrawLine (Pens.White ,0,1,ClientRectangle.Width ,1);
		}

		override protected void OnSizeChanged(EventArgs e)
		{
			Height = 2;
			base.OnSizeChanged(e);
		}
	}
}
