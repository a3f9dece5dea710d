/*
 * Static sizing helpers for Windows Forms controls. The text overloads measure the control's text
 * in its font, add a width margin that depends on the kind of control, and turn that client size
 * into an outer size; the button overload also keeps a minimum size. EnlargeToIncludeInnerControls
 * works out how far the child controls reach past the client area and grows the first ancestor
 * that is not Fill-docked by that amount.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Framework.UI.WindowsForms
{
	using Control = System.Windows.Forms.Control;
	using Label = System.Windows.Forms.Label;
	public class ControlHelper
	{
		private ControlHelper()
		{
		}

		public static Size GetSizeAcordingToText(Control c, int extraWidth)
		{
			Graphics g = c.CreateGraphics();
			SizeF size = g.MeasureString(c.Text, c.Font);
			g.Dispose();
			// Example: text measuring 40.2 by 13.1 with an extra width of 15 needs a client area
			// of 56 by 14; a 100 by 20 control with a 96 by 16 client area then becomes 60 by 18.
			Size neededSize = new Size((int)(Math.Ceiling(size.Width)) + extraWidth, (int)(Math.Ceiling(size.Height)));
			Size currentClient = c.ClientRectangle.Size;
			neededSize = new Size(c.Width + neededSize.Width - currentClient.Width,  c.Height+ neededSize.Height - currentClient.Height);
			return neededSize;
		}
		public static Size GetSizeAcordingToText(Control c)
		{
			return GetSizeAcordingToText(c, 0);
		}
		public static Size GetSizeAcordingToText(CheckBox c)
		{
			return GetSizeAcordingToText(c, 35);
		}
		public static Size GetSizeAcordingToText(Label c)
		{
			return GetSizeAcordingToText(c, 15);
		}
		/// <summary>
		/// A button is never smaller than the usual 75 by 23, so a short caption shows whole.
		/// </summary>
		public static Size GetSizeAcordingToText(Button c)
		{
			Size size = GetSizeAcordingToText(c, 20);
			return new Size(System.Math.Max(size.Width, 75), System.Math.Max(size.Height, 23));
		}
		public static void EnlargeToIncludeInnerControls(Control control)
		{
			int maxWidth = 0;
			int maxHeight = 0;
			
			foreach (Control c in control.Controls)
			{
				// This leaves one pixel of room past each child's right and bottom edge.
				maxWidth = System.Math.Max(c.Left + c.Width + 1, maxWidth);
				maxHeight = System.Math.Max(c.Top + c.Height + 1, maxHeight);
			}

			// Shortfalls below zero are clamped to zero, so this only grows the control and never
			// shrinks it.
			EnlargeControlAndParents(control, System.Math.Max(maxWidth - control.ClientRectangle.Width, 0), System.Math.Max(maxHeight - control.ClientRectangle.Height, 0));
		}


		public static void EnlargeControlAndParents(Control c, int width, int height)
		{
			Control p = c;
			while (p.Dock == DockStyle.Fill) p = p.Parent;
			p.Width += width;
			p.Height += height;
		}
	}
}
