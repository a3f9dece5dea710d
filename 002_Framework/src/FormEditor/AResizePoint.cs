/*
 * Provides the eight resize handles drawn around a selected rectangle and the mouse protocol that
 * drives a resize. Each handle draws itself in Paint, and Paint also records the small hit
 * rectangle used later. When the pointer is over a handle, DetermineUserListener installs a
 * waiting listener. A mouse-down then records the press point and makes the handle the active
 * listener. Each move passes the total offset since the press to the parent's
 * SimulateMoveAndResize, and mouse-up or cancel commits or cancels that simulation on the parent.
 * SetParent must be called before any resize.
 */
using System;

namespace Framework.FormEditor
{	
	public abstract class AResizePoint : AUserListener, ResizePoint 
	{
		private System.Drawing.RectangleF _rect = new System.Drawing.RectangleF();
		private System.Drawing.PointF _location = new System.Drawing.PointF();
		/// <summary>
		/// Width and height of every handle's hit and draw rectangle.
		/// </summary>
		private const float h = 2;
		private const float w = 2;
		/// <summary>
		/// Pointer position at mouse-down; moves are measured from here, not from the previous
		/// move, so each call passes the whole offset since the press.
		/// </summary>
		private float _mouseOriginalX;
		private float _mouseOriginalY;
		private ResizePointParent _parent;

		#region ResizePoint Members

		public  abstract void Paint(DrawingBoard g,System.Drawing.RectangleF rect);

		public abstract void MouseMoved(System.Drawing.PointF newPosition);
		

		protected abstract void SetCursor(User user);
		
		public void SetParent(ResizePointParent parent)
		{
			_parent = parent; 
		}

		/// <summary>
		/// The offset is scaled by a tenth and the box is shifted by one unit. For example, TopLeft
		/// at (100,50) with offsets -2,-2 gives a 2x2 box at (98.8,48.8).
		/// </summary>
		private void DrawResizePoint(DrawingBoard g, float x, float y, float xOffSet, float yOffSet)
		{
			_location = new System.Drawing.PointF(x,y);
			_rect = new System.Drawing.RectangleF(x + xOffSet / 10 - 1, y + yOffSet / 10 - 1,w,h);
            g.DrawResizePoint(_rect);
			
		}

		/// <summary>
		/// _rect is empty until Paint has run, so hit testing only works on a handle that has been
		/// painted.
		/// </summary>
		public bool DetermineUserListener(User user)
		{
			if(_rect.Contains(user.Position))
			{
				user.SetListener(new WaitForResizeToStart(this));
				this.SetCursor(user);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The parent's simulated change is committed only here; UserCanceled discards it instead.
		/// Both then hand the pointer back.
		/// </summary>
		public override void MouseUp(User user)
		{
			_parent.CommitSimulation();
			user.ReleaseListener();
		}

		public override void MouseMoved(User user)
		{
			MouseMoved(user.Position);
		}

		public override void UserCanceled(User user)
		{
			_parent.CancelSimulation();
			user.ReleaseListener();
		}

		/// <summary>
		/// Listener used between hovering and pressing: pressing starts the resize, and leaving the
		/// handle first gives up without changing anything.
		/// </summary>
		private class  WaitForResizeToStart: AUserListener
		{
			AResizePoint _parent;
			public WaitForResizeToStart(AResizePoint parent)
			{
				_parent = parent;
			}
			public override void MouseDown(User user)
			{
				_parent._mouseOriginalX = user.Position.X ;
				_parent._mouseOriginalY = user.Position.Y ;
				user.SetListener(_parent);
			}
			public override void MouseMoved(User user)
			{
				if(!_parent._rect.Contains(user.Position))
					user.ReleaseListener();
			}
		}
		#endregion
		
		public class TopLeft: AResizePoint
		{
			#region ResizePoint Members

			public override void Paint(DrawingBoard g,System.Drawing.RectangleF rect)
			{
				DrawResizePoint(g, rect.X, rect.Y , -2, -2);
			}

			protected override void SetCursor(User designer)
			{
				designer.CursorResizeTopLefBottomRight();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				// Drags the top-left corner. From a press at (100,50) to the pointer at (90,45),
				// this passes (-10,-5,10,5): the edge moves up-left and the size grows by the same
				// amounts.
				_parent.SimulateMoveAndResize(Position.X -_mouseOriginalX, Position.Y - _mouseOriginalY, - Position.X + _mouseOriginalX, -Position.Y + _mouseOriginalY );
			}

			#endregion
		}
		public class Top :AResizePoint  
		{

			#region ResizePoint Members

			public override void Paint(DrawingBoard g,System.Drawing.RectangleF rect)
			{
				this.DrawResizePoint(g, rect.X + rect.Width / 2, rect.Y, 0, -2);
			}

			protected override void  SetCursor(User designer)
			{
				designer.CursorResizeTopBottom();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				// Only vertical: the top edge shifts by dy and the height changes by -dy, so the
				// bottom edge stays where it is.
				this._parent.SimulateMoveAndResize(0, Position.Y - this._mouseOriginalY, 0, -Position.Y + this._mouseOriginalY );
			}

			#endregion
		}

		public class TopRight: AResizePoint  
		{
			#region ResizePoint Members

			public override void Paint(DrawingBoard g, System.Drawing.RectangleF rect)
			{
				this.DrawResizePoint(g, rect.X + rect.Width, rect.Y, 0, -2);
			}

			protected override void SetCursor(User designer)
			{
				designer.CursorResizeBottmLeftTopRight();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				// Horizontal offset goes only into the third argument, and vertical offset into
				// the second and fourth with opposite signs, so the left and bottom edges stay
				// fixed.
				this._parent.SimulateMoveAndResize(0, Position.Y - this._mouseOriginalY, Position.X -_mouseOriginalX, - Position.Y + this._mouseOriginalY );
			}
			#endregion
		}

		public class Left :AResizePoint  
		{
			#region ResizePoint Members

			public override void Paint(DrawingBoard g, System.Drawing.RectangleF rect)
			{
				this.DrawResizePoint(g, rect.X, rect.Y + rect.Height/2, -2, 0);
			}

			protected override void SetCursor(User designer)
			{
				designer.CursorResizeLeftRight();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				// Mirror of Right: the left edge shifts and the width shrinks by the same amount.
				this._parent.SimulateMoveAndResize(Position.X -_mouseOriginalX , 0, _mouseOriginalX -  Position.X , 0);
			}

			#endregion
		}
		public class Right : AResizePoint  
		{
			#region ResizePoint Members

			public override void Paint(DrawingBoard g, System.Drawing.RectangleF rect)
			{
				this.DrawResizePoint(g, rect.X + rect.Width, rect.Y + rect.Height/2 , 0, 0);
			}

			protected override void SetCursor(User designer)
			{
				designer.CursorResizeLeftRight();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				 // Right edge only: the horizontal offset goes straight into the third argument.
				 this._parent.SimulateMoveAndResize(0, 0, Position.X -_mouseOriginalX  ,0);
			}
			#endregion
		}
		public class BottomLeft: AResizePoint  
		{
			#region ResizePoint Members

			public override void Paint(DrawingBoard g, System.Drawing.RectangleF rect)
			{
				this.DrawResizePoint(g, rect.X, rect.Y + rect.Height , -2, 0);
			}

			protected override void SetCursor(User designer)
			{
				designer.CursorResizeBottmLeftTopRight();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				// Left edge moves with the pointer, and the vertical offset goes only into the
				// fourth argument.
				this._parent.SimulateMoveAndResize(Position.X -_mouseOriginalX , 0 , -Position.X + _mouseOriginalX, Position.Y - _mouseOriginalY);
			}
			#endregion
		}

		public class Bottom: AResizePoint  
		{
			#region ResizePoint Members

			public override void Paint(DrawingBoard g, System.Drawing.RectangleF rect)
			{
				this.DrawResizePoint(g, rect.X + rect.Width/2, rect.Y + rect.Height , 0,0);
			}

			protected override void SetCursor(User designer)
			{
				designer.CursorResizeTopBottom();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				 this._parent.SimulateMoveAndResize(0, 0 , 0 ,  Position.Y - _mouseOriginalY);
			}
			#endregion
		}
		public class BottomRight: AResizePoint  
		{
			#region ResizePoint Members

			public override void Paint(DrawingBoard g, System.Drawing.RectangleF rect)
			{
				this.DrawResizePoint(g, rect.X + rect.Width, rect.Y + rect.Height, 0, 0);
			}

			protected override void SetCursor(User designer)
			{
				designer.CursorResizeTopLefBottomRight();
			}

			public override void MouseMoved(System.Drawing.PointF Position)
			{
				 // Both offsets go into the last two arguments, so the top-left corner stays
				 // fixed.
				 this._parent.SimulateMoveAndResize(0, 0 , Position.X -_mouseOriginalX  , Position.Y - _mouseOriginalY);
			}
			#endregion
		}
	}
}
