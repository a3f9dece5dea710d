/*
 * Keeps the rectangle as a location variable and a size variable. Every change, whether to either
 * variable, to the inner element, to the simulation or to the mark state, goes out through one
 * list of change listeners. A move or resize is first simulated: an outline is drawn around the
 * proposed rectangle while the real one stays put, and only CommitSimulation writes it into the
 * variables. Marking swaps the mark state for one with eight resize handles, and that state then
 * decides who takes the pointer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using Framework.UI;
using Framework.Variables;

namespace Framework.FormEditor
{
	/// <summary>
	/// Holds a simple element in a rectangle on the canvas: the rectangle moves, resizes and is
	/// marked, and the element paints itself into it.
	/// </summary>
	[Serializable]
	public class RectangleDrawableElement : RectangularShape, ISerializable
	{
		private SimpleDrawableElement _element;
		private SizeF _preferedSize;
		private PointFVar _location;
		private SizeFVar _size;
		/// <summary>
		/// The proposed rectangle during a drag; it is valid and drawn only while _simulating is
		/// true.
		/// </summary>
		private RectangleF _simulated;
		private bool _simulating;
		private ArrayList _changeListeners = new ArrayList();
		private MarkState _markState = new UnMarked();

		/// <summary>
		/// The rectangle starts at the element's preferred size on that canvas.
		/// </summary>
		public RectangleDrawableElement(SimpleDrawableElement element, SizeCalculatorProvider canvas)
		{
			init(element, PointF.Empty, element.GetPreferredSize(canvas.GetSizeCalcualtorHelper()));
		}

		private RectangleDrawableElement(SimpleDrawableElement element, PointF location, SizeF size)
		{
			init(element, location, size);
		}

		private void init(SimpleDrawableElement element, PointF location, SizeF size)
		{
			_element = element;
			_preferedSize = size;
			_location = new PointFVar("Location", location, VariableCapabilities.NotSearchable);
			_size = new SizeFVar("Size", size);
			// One listener forwards changes of the location, the size and the inner element to
			// this element's listeners, so editing a property repaints just as a drag does.
			Change change = new Change(this);
			_location.AddChangeListener(change);
			_size.AddChangeListener(change);
			_element.AddChangeListener(change);
		}

		private RectangleF Rect
		{
			get { return new RectangleF(_location.Val, _size.Val); }
		}

		public void Paint(DrawingBoard g, bool includeMarkingInformation)
		{
			// The element paints into the real rectangle; during a simulation the proposed one is
			// only outlined over it.
			_element.Paint(g, Rect);
			if (_simulating)
				g.DrawSimulatedRectangle(_simulated);
			if (includeMarkingInformation)
				_markState.Paint(g);
		}

		public bool DetermineUserListener(User user)
		{
			return _markState.DetermineUserListener(user);
		}

		public void MoveAndResize(float xDelta, float yDelta, float wDelta, float hDelta)
		{
			// Applies the deltas at once to both variables, without the clamping that
			// FixResizeCommand gives to simulated moves.
			_location.Val = new PointF(Left + xDelta, Top + yDelta);
			_size.Val = new SizeF(Width + wDelta, Height + hDelta);
		}

		public void SimulateMoveAndResize(ResizeCommand c)
		{
			// Deltas count from the committed rectangle, not from the last simulation: calls with
			// xDelta 5 and then 8 end at Left + 8, not Left + 13.
			_simulated = new RectangleF(Left + c.xDelta, Top + c.yDelta, Width + c.wDelta, Height + c.hDelta);
			_simulating = true;
			IChanged();
		}

		public void CancelSimulation()
		{
			_simulating = false;
			IChanged();
		}

		public void CommitSimulation()
		{
			// Without a simulation there is nothing to commit, so the rectangle is left unchanged.
			if (!_simulating)
				return;
			_simulating = false;
			_location.Val = _simulated.Location;
			_size.Val = _simulated.Size;
			IChanged();
		}

		/// <summary>
		/// Keeps the rectangle inside the canvas and its size from going below zero; an element
		/// that cannot resize only moves.
		/// </summary>
		public void FixResizeCommand(ResizeCommand c)
		{
			// Example: Left 3 with xDelta -5 becomes xDelta -3, so the element stops at 0. The
			// manager fixes one shared command against every marked element before simulating any,
			// so the most constrained element limits the whole group.
			if (!_element.CanResize)
				c.wDelta = c.hDelta = 0;
			if (Left + c.xDelta < 0)
				c.xDelta = -Left;
			if (Top + c.yDelta < 0)
				c.yDelta = -Top;
			if (Width + c.wDelta < 0)
				c.wDelta = -Width;
			if (Height + c.hDelta < 0)
				c.hDelta = -Height;
		}

		public void AddChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Add(listener);
		}

		public void RemoveChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Remove(listener);
		}

		private void IChanged()
		{
			// Iterates over a copy, so a listener may add or remove listeners while it is being
			// told.
			foreach (DrawableElementChangeListener l in _changeListeners.ToArray())
				l.ElementChanged();
		}

		private class Change : VariableChangeListener, DrawableElementChangeListener
		{
			private RectangleDrawableElement _parent;
			public Change(RectangleDrawableElement parent)
			{
				_parent = parent;
			}

			public void ValueChanged()
			{
				_parent.IChanged();
			}

			public void ElementChanged()
			{
				_parent.IChanged();
			}

			/// <summary>
			/// A deletion of the inner element is reported as this element's deletion.
			/// </summary>
			public void ElementDeleted()
			{
				foreach (DrawableElementChangeListener l in _parent._changeListeners.ToArray())
					l.ElementDeleted();
			}
		}

		public void ShowProperties(Area area)
		{
			_element.ShowProperties(area);
			area.Add(_location, _size);
		}

		public bool IntersectsWith(RectangleF rect)
		{
			return Rect.IntersectsWith(rect);
		}

		public bool Contains(PointF p)
		{
			return Rect.Contains(p);
		}

		public bool Contains(SimpleDrawableElement e)
		{
			// A reference comparison: true only for the very instance held.
			return e == _element;
		}

		public SizeF PreferedSize
		{
			get { return _preferedSize; }
		}

		/// <summary>
		/// The copy shares the simple element.
		/// </summary>
		public DrawableElement Duplicate()
		{
			// _preferedSize is copied afterwards because the private constructor sets it to the
			// current size.
			RectangleDrawableElement d = new RectangleDrawableElement(_element, Location, _size.Val);
			d._preferedSize = _preferedSize;
			return d;
		}

		#region Marking
		public void Mark(MarkedParent markedParent, User user)
		{
			// Marking again would build a new state and, given a user, start a second drag, so an
			// element that is already marked is left as it is.
			if (_markState is Marked)
				return;
			_markState = new Marked(this, markedParent, user);
			IChanged();
		}

		public void UnMark()
		{
			_markState = new UnMarked();
			IChanged();
		}

		private class Marked : MarkedBase, MarkState
		{
			private RectangleDrawableElement _parent;

			public Marked(RectangleDrawableElement parent, MarkedParent markedParent, User user) : base(markedParent, parent, user)
			{
				_parent = parent;
				// Eight handles at the corners and the middles of the edges, each parented to this
				// state so that its drags reach the marked parent.
				SetResizePoints(new ResizePoint[]{new AResizePoint.TopLeft(), new AResizePoint.Top(), new AResizePoint.TopRight(), new AResizePoint.Left(),
					new AResizePoint.Right(), new AResizePoint.BottomLeft(), new AResizePoint.Bottom(), new AResizePoint.BottomRight()});
			}

			protected override RectangleF GetRectabgleForResizePointsPaint()
			{
				// Uses the committed rectangle, not the simulated one, so the handles stay put
				// during a drag.
				return _parent.Rect;
			}
		}
		#endregion

		#region Position and size
		public PointF Location
		{
			get { return _location.Val; }
			set { _location.Val = value; }
		}

		public float Left
		{
			get { return _location.Val.X; }
			set { _location.X = value; }
		}

		public float Top
		{
			get { return _location.Val.Y; }
			set { _location.Y = value; }
		}

		public float Right
		{
			get { return Left + Width; }
			// Moves rather than resizes: with Width 20, setting Right to 50 sets Left to 30.
			set { Left = value - Width; }
		}

		public float Bottom
		{
			get { return Top + Height; }
			set { Top = value - Height; }
		}

		/// <summary>
		/// Width and Height have no setters; SetWidth and SetHeight change the size while the
		/// top-left corner stays.
		/// </summary>
		public float Width
		{
			get { return _size.Width; }
		}

		public float Height
		{
			get { return _size.Height; }
		}

		public void SetWidth(float value)
		{
			_size.Width = value;
		}

		public void SetHeight(float value)
		{
			_size.Height = value;
		}
		#endregion

		#region Serialization
		public RectangleDrawableElement(SerializationInfo info, StreamingContext context)
		{
			// init needs an element and creates the variables; the empty location and size are
			// then replaced by the stored values. _preferedSize is read afterwards, since init
			// sets it to the size passed.
			init((SimpleDrawableElement)info.GetValue("element", typeof(SimpleDrawableElement)), PointF.Empty, SizeF.Empty);
			_preferedSize = (SizeF)info.GetValue("preferedSize", typeof(SizeF));
			_location.DeSerialize(info, "location");
			_size.DeSerialize(info, "size");
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The inner element is stored as an object, so it must be serializable itself. These
			// keys must match the ones read by the serialization constructor.
			info.AddValue("element", _element);
			info.AddValue("preferedSize", _preferedSize);
			_location.Serialize(info, "location");
			_size.Serialize(info, "size");
		}
		#endregion
	}
}
