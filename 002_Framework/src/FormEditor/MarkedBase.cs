using System.Drawing;

namespace Framework.FormEditor
{
	/// <summary>
	/// The marked state of an element: paints its border and handles, hands a handle or the
	/// element itself the pointer, and passes every move and resize to the parent, which applies
	/// it to all marked elements.
	/// </summary>
	public abstract class MarkedBase : ResizePointParent
	{
		private MarkedParent _parent;
		private MarkedElement _element;
		private ResizePoint[] _resizePoints = new ResizePoint[0];

		/// <summary>
		/// The press that marks the element also starts dragging it.
		/// </summary>
		protected MarkedBase(MarkedParent parent, MarkedElement element, User user)
		{
			_parent = parent;
			_element = element;
			if (user != null)
				user.SetListener(new MovementUserListener(parent, element, user, true));
		}

		protected void SetResizePoints(ResizePoint[] points)
		{
			_resizePoints = points;
			foreach (ResizePoint rp in points)
				rp.SetParent(this);
		}

		/// <summary>
		/// Handles are painted after the indicator, whatever an override draws, since a handle
		/// that was never painted is never hit.
		/// </summary>
		public void Paint(DrawingBoard g)
		{
			PaintSelectedIndicatorAndResizePoints(g);
			foreach (ResizePoint rp in _resizePoints)
				rp.Paint(g, GetRectabgleForResizePointsPaint());
		}

		public virtual void PaintSelectedIndicatorAndResizePoints(DrawingBoard g)
		{
			g.DrawSelectedElementBorder(GetRectabgleForResizePointsPaint());
		}

		protected abstract RectangleF GetRectabgleForResizePointsPaint();

		public bool DetermineUserListener(User user)
		{
			foreach (ResizePoint rp in _resizePoints)
				if (rp.DetermineUserListener(user))
					return true;
			if (!_element.Contains(user.Position))
				return false;
			user.SetListener(new WaitForMoveToStart(this));
			return true;
		}

		public void SimulateMoveAndResize(float xDelta, float yDelta, float wDelta, float hDelta)
		{
			_parent.SimulateMoveAndResize(xDelta, yDelta, wDelta, hDelta);
		}

		public void CommitSimulation()
		{
			_parent.CommitSimulation();
		}

		public void CancelSimulation()
		{
			_parent.CancelSimulation();
		}

		/// <summary>
		/// Over a marked element: a press starts a drag, leaving it lets go of the pointer.
		/// </summary>
		private class WaitForMoveToStart : AUserListener
		{
			private MarkedBase _parent;
			public WaitForMoveToStart(MarkedBase parent)
			{
				_parent = parent;
			}

			public override void MouseMoved(User user)
			{
				if (!_parent._element.Contains(user.Position))
					user.ReleaseListener();
			}

			public override void MouseDown(User user)
			{
				user.ReleaseListener();
				user.SetListener(new MovementUserListener(_parent._parent, _parent._element, user, false));
			}
		}
	}
}
