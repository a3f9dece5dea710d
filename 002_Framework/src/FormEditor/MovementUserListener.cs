/*
 * Handles dragging of marked elements. The constructor records where the press happened, and each
 * mouse move asks the parent to simulate a move by the offset from that point. Release commits the
 * simulation and cancel discards it; both give the user's listener slot back.
 */
using System.Windows.Forms;

namespace Framework.FormEditor{
	
	class MovementUserListener : AUserListener
	{
		private MarkedParent _parent;
		private MarkedElement _element;
		private bool _moved;
		private System.Drawing.PointF _startLocation;

		public MovementUserListener(MarkedParent parent, MarkedElement elememt, User user, bool MarkedAcordingToClickWhenUnMarked)
		{
			_element = elememt;
			_startLocation = user.Position;
			_parent = parent;
			// True when the press itself has just marked the element, so the release will not
			// unmark it again.
			_moved = MarkedAcordingToClickWhenUnMarked;
			user.CursorMove();
		}
		
		
		public override void MouseMoved(User user)
		{
			// Without movement nothing is simulated, so a plain click can still unmark on release,
			// and a drag brought back to the start point moves nothing.
			if(user.Position == _startLocation) { _parent.CancelSimulation(); return; }

			_moved = true;
			System.Drawing.PointF current = user.Position;

			if(user.SingleAxelMovement)
			{
				// Only the larger offset is kept: from (10,10) to (25,14), X moves by 15 and Y by
				// 0; equal offsets move along Y.
				if(System.Math.Abs(current.X - _startLocation.X) > System.Math.Abs(current.Y - _startLocation.Y))
				{
					_parent.SimulateMoveAndResize(current.X - _startLocation.X, 0, 0, 0);
				}
				else
				{
					_parent.SimulateMoveAndResize(0, current.Y - _startLocation.Y, 0, 0);
				}
			}
			else
			{
				_parent.SimulateMoveAndResize(current.X - _startLocation.X, current.Y - _startLocation.Y, 0, 0);
			}
		}

		public override void MouseUp(User user) 
		{
			// A click without any drag on an already marked element unmarks it, and the commit
			// still runs.
			if(!_moved) _parent.UnMark(_element);
			_parent.CommitSimulation();
			user.ReleaseListener();
		}
		public override void UserCanceled(User user)
		{
			_parent.CancelSimulation();
			user.ReleaseListener();
		}

	}
}
