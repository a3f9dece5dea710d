/*
 * Watches a control's mouse events and starts a drag-and-drop, with data from a strategy, once a
 * left-button press that the strategy accepted has moved far enough.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// Starts a drag from a control once the pointer, pressed where the strategy allows, has moved
	/// farther than the system drag size.
	/// </summary>
	public class DragNDrop
	{
		private DragNDrop()
		{
		}

		public interface DragStrategy
		{
			bool AllowStartDrag(Point location);
			object GetDragData(Point location, Point currentLocation);
		}

		public static void AddDragSupport(System.Windows.Forms.Control control, DragStrategy strategy)
		{
			// The subscribed handlers keep the DragSupport alive for as long as the control holds
			// them, so nothing needs to store it.
			new DragSupport(control, strategy);
		}

		private class DragSupport
		{
			private DragStrategy _strategy;
			private bool _pressed;
			private Point _start;

			public DragSupport(System.Windows.Forms.Control control, DragStrategy strategy)
			{
				_strategy = strategy;
				control.MouseDown += new MouseEventHandler(MouseDown);
				control.MouseMove += new MouseEventHandler(MouseMove);
				control.MouseUp += new MouseEventHandler(MouseUp);
			}

			private void MouseDown(object sender, MouseEventArgs e)
			{
				_start = new Point(e.X, e.Y);
				_pressed = e.Button == MouseButtons.Left && _strategy.AllowStartDrag(_start);
			}

			private void MouseMove(object sender, MouseEventArgs e)
			{
				if (!_pressed || e.Button != MouseButtons.Left)
					return;
				Size drag = SystemInformation.DragSize;
				// The threshold is half the system drag size on each axis: with a 4 by 4 size,
				// moving 3 pixels either way starts the drag and 2 does not.
				if (System.Math.Abs(e.X - _start.X) <= drag.Width / 2 && System.Math.Abs(e.Y - _start.Y) <= drag.Height / 2)
					return;
				// Cleared first so that one press starts at most one drag.
				_pressed = false;
				object data = _strategy.GetDragData(_start, new Point(e.X, e.Y));
				((System.Windows.Forms.Control)sender).DoDragDrop(new DragAndDropDataObject(data), DragDropEffects.Copy | DragDropEffects.Move);
			}

			private void MouseUp(object sender, MouseEventArgs e)
			{
				_pressed = false;
			}
		}
	}
}
