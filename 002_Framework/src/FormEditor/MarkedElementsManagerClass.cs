using System.Collections;
using System.Drawing;
using Framework.UI;

namespace Framework.FormEditor
{
	/// <summary>
	/// Keeps the marked elements of one canvas. A press on an element marks it alone, a press on
	/// blank canvas unmarks all and a drag from there marks what the dragged rectangle meets. A move
	/// or resize applies to every marked element and commits as one undo step.
	/// </summary>
	public class MarkedElementsManagerClass : MarkedElementsManager, MarkedParent
	{
		private Canvas _canvas;
		private ArrayList _marked = new ArrayList();
		private RectangleF _band = RectangleF.Empty;

		public MarkedElementsManagerClass(Canvas canvas)
		{
			_canvas = canvas;
		}

		public ICollection Marked
		{
			get { return _marked.ToArray(); }
		}

		private void Mark(DrawableElement e, User user)
		{
			if (!_marked.Contains(e))
				_marked.Add(e);
			e.Mark(this, user);
		}

		public void UnMarkAll()
		{
			foreach (MarkedElement e in _marked.ToArray())
				UnMark(e);
		}

		#region MarkedElementsManager
		public void Paint(DrawingBoard g)
		{
			if (!_band.IsEmpty)
				g.DrawSelectRectangle(_band);
		}

		public UserListener CreateUnmarkedElementUserListener(DrawableElement e)
		{
			return new UnmarkedElementListener(this, e);
		}

		public void MouseDownInBlankArea(User user)
		{
			UnMarkAll();
			user.SetListener(new SelectBand(this, user.Position));
		}

		/// <summary>
		/// The band started by the press takes the release.
		/// </summary>
		public void MouseUpInBlankArea(User user)
		{
		}
		#endregion

		#region MarkedParent
		public void SimulateMoveAndResize(float xDelta, float yDelta, float wDelta, float hDelta)
		{
			ResizeCommand c = new ResizeCommandClass(xDelta, yDelta, wDelta, hDelta);
			foreach (DrawableElement e in _marked)
				e.FixResizeCommand(c);
			foreach (DrawableElement e in _marked)
				e.SimulateMoveAndResize(c);
		}

		public void CommitSimulation()
		{
			UndoClass.UndoProvider.RegisterCommandThatAllConsequncesWillBeUndoable(new Commit(this), MultiLengualSupport.Translate("Move"));
		}

		public void CancelSimulation()
		{
			foreach (DrawableElement e in _marked)
				e.CancelSimulation();
		}

		public void UnMark(MarkedElement e)
		{
			_marked.Remove(e);
			e.UnMark();
		}
		#endregion

		private class Commit : Command
		{
			private MarkedElementsManagerClass _parent;
			public Commit(MarkedElementsManagerClass parent)
			{
				_parent = parent;
			}

			public void Run()
			{
				foreach (DrawableElement e in _parent._marked)
					e.CommitSimulation();
			}
		}

		/// <summary>
		/// Over an unmarked element: a press marks it alone and starts dragging it, leaving it lets
		/// go of the pointer.
		/// </summary>
		private class UnmarkedElementListener : AUserListener
		{
			private MarkedElementsManagerClass _parent;
			private DrawableElement _element;
			public UnmarkedElementListener(MarkedElementsManagerClass parent, DrawableElement element)
			{
				_parent = parent;
				_element = element;
			}

			public override void MouseMoved(User user)
			{
				if (!_element.Contains(user.Position))
					user.ReleaseListener();
			}

			public override void MouseDown(User user)
			{
				user.ReleaseListener();
				_parent.UnMarkAll();
				_parent.Mark(_element, user);
			}
		}

		/// <summary>
		/// The rectangle dragged from a press on blank canvas; on release it marks every element it
		/// meets.
		/// </summary>
		private class SelectBand : AUserListener, DrawableElementCommand
		{
			private MarkedElementsManagerClass _parent;
			private PointF _start;
			public SelectBand(MarkedElementsManagerClass parent, PointF start)
			{
				_parent = parent;
				_start = start;
			}

			public override void MouseMoved(User user)
			{
				PointF p = user.Position;
				_parent._band = RectangleF.FromLTRB(Math.Min(_start.X, p.X), Math.Min(_start.Y, p.Y), Math.Max(_start.X, p.X), Math.Max(_start.Y, p.Y));
				_parent._canvas.Refresh();
			}

			public override void MouseUp(User user)
			{
				RectangleF band = _parent._band;
				UserCanceled(user);
				if (!band.IsEmpty)
					_parent._canvas.FindElementsIn(band, this);
			}

			public override void UserCanceled(User user)
			{
				_parent._band = RectangleF.Empty;
				user.ReleaseListener();
				_parent._canvas.Refresh();
			}

			public void Excecute(DrawableElement e)
			{
				_parent.Mark(e, null);
			}
		}
	}
}
