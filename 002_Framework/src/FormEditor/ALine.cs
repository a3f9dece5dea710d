/*
 * Models a straight line element for the form editor. It keeps two end points, a colour and a
 * width in observable variables. Changes to those variables, to the marked state and to the resize
 * preview all reach the element's change listeners through IChanged. Resizing happens in two
 * steps: SimulateMoveAndResize computes preview end points, which are drawn beside the real line,
 * and then CommitSimulation copies them into A and B or CancelSimulation drops them. Left, Width,
 * Location and the other bounds are derived from the two end points.
 */
using System;
using Framework.Variables;
using Framework.UI.Positioning;
using System.Drawing;
using System.Collections;
using Framework;
using System.Runtime.Serialization;
using Framework.Storage;
using Rectangle = System.Drawing.Rectangle;
using Framework.UI;
using LinearLine;
using Framework.    FormEditor;
using System.Windows.Forms;


namespace Framework.FormEditor
{
	/// <summary>
	/// Summary description for Line.
	/// </summary>
	[Serializable]
	public class ALine : DrawableElement, MarkedElement, ResizablePositionElement,ISerializable, Line
	{
		/// <summary>
		/// The end points are not normalized, so A may lie right of B or below it.
		/// </summary>
		private PointFVar _a;
		private PointFVar _b;
		private ColorVar _color;
		private FloatVar _width;

		/// <summary>
		/// These preview end points mean something only while _simulating is true.
		/// </summary>
		private PointF _sa = PointF.Empty; //simulated a
		private PointF _sb; //simulated b
		private bool _simulating;

		/// <summary>
		/// Listeners are notified in the order they were added, and one added twice is notified
		/// twice.
		/// </summary>
		private ArrayList _changeListeners = new ArrayList();
		/// <summary>
		/// Mark and UnMark replace this state object, which paints the selection and answers
		/// DetermineUserListener.
		/// </summary>
		private MarkState _markState = new UnMarked();
		
		#region Init
		public ALine(PointF a, PointF b)
		{
			init(a,b);
		}
		
		public ALine()
		{
			// The default line is horizontal and 50 units long, starting at the origin.
			init(new PointF(0,0), new PointF(50,0));
		}
		
		private void init (PointF a, PointF b)
		{
			_a = new PointFVar("PointF A",a,VariableCapabilities.NotSearchable);
			_b = new PointFVar("PointF B",b,VariableCapabilities.NotSearchable);
			_color = new ColorVar();
			_width = new FloatVar("Width",1,VariableCapabilities.NotSearchable);
			
			// One shared listener forwards a change in any of the four variables to IChanged, so
			// assignments through these variables reach the element's listeners.
			VarChange vc = new VarChange(this);
			_a.AddChangeListener(vc);
			_b.AddChangeListener(vc);
			_color.AddChangeListener(vc);
			_width.AddChangeListener(vc);
		}
		#endregion
		
		#region Drawable Implementation
		public void Paint(DrawingBoard g, bool includeMarkingInformation)
		{
			// The committed line is always drawn, and during a resize preview the preview is drawn
			// on top of it.
			g.DrawLine(_a.Val,_b.Val,_color.Val,_width.Val);
			if (_simulating)
				g.DrawSimulatedLine(_sa,_sb);

			if (includeMarkingInformation) _markState.Paint(g);
		}
		 
		public bool DetermineUserListener(User user)
		{
			return _markState.DetermineUserListener(user);
		}
		#endregion

		#region ResizablePositionElement

		/// <summary>
		/// A moves by the position delta and B by the position delta plus the size delta, so B
		/// plays the bottom-right role whatever the line's orientation. For example, A(10,10),
		/// B(60,10) with deltas (5,0,20,0) give A(15,10) and B(85,10).
		/// </summary>
		public void MoveAndResize(float xDelta, float yDelta, float wDelta, float hDelta)
		{
			_a.Val = Offset(_a.Val,xDelta,yDelta);
			_b.Val = Offset(_b.Val,xDelta + wDelta,yDelta + hDelta);
		}

        private PointF Offset(PointF p, float x, float y)
		{
			return new PointF(p.X + x, p.Y + y);
		}

		public void SimulateMoveAndResize(ResizeCommand c)
		{
			// The preview always starts again from the committed points, so repeated simulations
			// do not add up.
			_sa = _a.Val;
			_sb = _b.Val;

			_sa = FrameWorkTypes.PointF.OffSet(_sa,c.xDelta,c.yDelta);
			_sb = FrameWorkTypes.PointF.OffSet(_sb,c.xDelta + c.wDelta,c.yDelta + c.hDelta);
			_simulating = true;

			IChanged();
		}

		// when the user decides not to resize
		public void CancelSimulation()
		{
			_simulating = false;
			IChanged();
		}
		
		// when the user commits to a new size
		public void CommitSimulation()
		{
			// Without this check a commit would copy stale or empty preview points into A and B.
			if (!_simulating) //we nothing to commit
				return;
			// These assignments notify through the variable listener, and IChanged fires once more
			// after _simulating is cleared so listeners see the state without the preview.
			_a.Val = _sa;
			_b.Val = _sb;
			_simulating = false;
			
			IChanged();
		}
		#endregion

		#region Properties
		public void ShowProperties(Area area)
		{
			//update properties Area
			area.Add(_a,
				_b,
				_color,
				_width);
		}
		#endregion

		#region handles change
		public void AddChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Add(listener);
		}
		
		public void RemoveChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Remove(listener);
		}
		
		class VarChange : VariableChangeListener
		{
			private ALine _parent;
			public VarChange(ALine parent)
			{
				_parent = parent;
			}

			public void ValueChanged()
			{
				_parent.IChanged();
			}
		}

		/// <summary>
		/// A listener must not add or remove listeners from ElementChanged, because changing the
		/// ArrayList during the foreach throws InvalidOperationException.
		/// </summary>
		private void IChanged()
		{
			foreach (DrawableElementChangeListener i in _changeListeners)
                i.ElementChanged();
		}

		#endregion
		
		#region Logic Helper Methods
		public bool Contains(PointF p)
		{
            // Each call builds a new line object from the current end points and width and asks it
            // whether p lies on it.
            return LinearLine.LineFactory.CreateNewLine(_a.Val, _b.Val, _width.Val).Contains(p, 0.5f);
		}
		#endregion
		
		#region Overridden
		public bool IntersectsWith(RectangleF rect)
		{
			// Clips A + t(B - A), 0 <= t <= 1, to the rectangle, edges included.
			float t0 = 0, t1 = 1, dx = _b.Val.X - _a.Val.X, dy = _b.Val.Y - _a.Val.Y;
			// Each index tests one edge: left, right, top, bottom. A non-negative q means A is
			// inside that edge. When p is zero the segment is parallel to the edge and misses if
			// it lies outside. Otherwise a negative p raises the entry value t0 and a positive p
			// lowers the exit value t1.
			float[] p = {-dx, dx, -dy, dy};
			float[] q = {_a.Val.X - rect.Left, rect.Right - _a.Val.X, _a.Val.Y - rect.Top, rect.Bottom - _a.Val.Y};
			for (int i = 0; i < 4; i++)
			{
				if (p[i] == 0 && q[i] < 0)
					return false;
				if (p[i] < 0)
					t0 = Math.Max(t0, q[i] / p[i]);
				else if (p[i] > 0)
					t1 = Math.Min(t1, q[i] / p[i]);
			}
			// Example: A(0,0), B(10,0) against a rectangle spanning 5..20 in x and -1..1 in y. The
			// left edge gives t0 = 0.5, the right edge leaves t1 = 1, and the top and bottom edges
			// have p = 0 with q >= 0, so the result is true. A zero-length line hits only when A
			// is inside.
			return t0 <= t1;
		}
		#endregion

		/// <summary>
		/// Clamps the position delta so that A never moves to a negative coordinate; for example,
		/// A.X = 3 with xDelta = -10 becomes -3. B and the size deltas are not checked.
		/// </summary>
		public void FixResizeCommand (ResizeCommand c)
		{
			if (_a.Val.X + c.xDelta < 0)
				c.xDelta = -_a.Val.X;
			if (_a.Val.Y + c.yDelta < 0)
				c.yDelta = -_a.Val.Y;
		}
		
		#region Marking Predator
		public void Mark(MarkedParent markedParent, User user)
		{
			// Marking a line that is already marked is ignored, so the first marker's parent and
			// user are kept.
			if (_markState is Marked)
				return;
			
			_markState = new Marked(this,markedParent,user);
			IChanged();
		}

		/// <summary>
		/// Always replaces the state and notifies, even when the line was not marked.
		/// </summary>
		public void UnMark()
		{
			_markState = new UnMarked();
			IChanged();
		}
		
		private class Marked : MarkedBase, MarkState
		{
			private ALine _parent;

			public Marked(ALine parent,MarkedParent markedParent,User user) : base(markedParent,parent,user)
			{
				_parent = parent;

				// The rectangle below runs from A to B, so these two handles sit on A and B.
				SetResizePoints(new ResizePoint[]{new AResizePoint.TopLeft(),new AResizePoint.BottomRight()});
			}

			public override void PaintSelectedIndicatorAndResizePoints(DrawingBoard g)
			{
				g.DrawSelectedLineBorder(_parent._a.Val,_parent._b.Val);
			}

			protected override RectangleF GetRectabgleForResizePointsPaint()
			{
				// The size is B minus A, so it is negative when B lies left of A or above it.
				return new RectangleF(_parent._a.Val, new SizeF(_parent._b.Val.X - _parent._a.Val.X, _parent._b.Val.Y - _parent._a.Val.Y));
			}
		}
		#endregion

		#region PositioningElement Location Property
		public PointF Location
		{
			get
			{
				return _a.Val;
			}
			set
			{
				// The size delta is zero, so both ends shift by the same amount and the line keeps
				// its length and direction.
				MoveAndResize(value.X - _a.Val.X,value.Y - _a.Val.Y,0,0);
			}
		}
		#endregion

		#region Serialization
		public ALine(SerializationInfo info, StreamingContext context)
		{
			// init runs first so the variables exist and carry the change listener. DeSerialize
			// then overwrites their values under the same names that GetObjectData writes.
			init(new PointF(),new PointF());

			_a.DeSerialize(info,"a");
			_b.DeSerialize(info,"b");
			_color.DeSerialize(info,"color");
			_width.DeSerialize(info,"width");
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			_a.Serialize(info,"a");
			_b.Serialize(info,"b");
			_color.Serialize(info,"color");
			_width.Serialize(info,"width");
		}
		#endregion

		public PointF A
		{
			get{return _a.Val;}
			set{_a.Val = value;}
		}
		public PointF B
		{
			get{return _b.Val;}
			set{_b.Val = value;}
		}

		
		#region SimpleDrawableElement & SimpleDrawableElementFactory
		public class lineAsSimpleDrawableElement : SimpleDrawableElement, SimpleDrawableElementFactory
		{
			public void Paint(DrawingBoard g, RectangleF rect)
			{
				throw new Exception("The method or operation is not implemented.");
			}

            public void AddChangeListener(DrawableElementChangeListener listener)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            public void RemoveChangeListener(DrawableElementChangeListener listener)
            {
                throw new Exception("The method or operation is not implemented.");
            }

			public void ShowProperties(Area area)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			public SimpleDrawableElement CreateDrawableElement ()
			{
				return this;
			}

			public System.Drawing.SizeF GetPreferredSize(SizeCalcualtorHelper helper)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			public override string ToString ()
			{
				return MultiLengualSupport.Translate("Line");
			}

			public bool CanResize
			{
				get
				{
					throw new Exception("The method or operation is not implemented.");
				}
			}
        }
		#endregion

        #region DrawableElement Members


        public bool Contains(SimpleDrawableElement e)
		{
			return false;
		}

		/// <summary>
		/// The copy starts as a default line and then takes each value. It has its own listener
		/// list, starts empty of listeners, is unmarked and is not simulating.
		/// </summary>
		public DrawableElement Duplicate()
		{
			ALine l = new ALine();
			l._a.Val = _a.Val;
			l._b.Val = _b.Val;
			l._color.Val = _color.Val;
			l._width.Val = _width.Val;

			return l;
		}
		/// <summary>
		/// Moves the left end so the horizontal extent becomes value while the right end stays put.
		/// For example, A.X = 10, B.X = 60 with SetWidth(80) gives A.X = 10 + 50 - 80 = -20. When
		/// both X values are equal, A is moved.
		/// </summary>
		public void SetWidth(float value)
		{
			PointFVar leftmost = _a.X > _b.X ? _b : _a;
			leftmost.X += Width - value;
		}

		/// <summary>
		/// Works like SetWidth vertically: the top end moves and the bottom end stays fixed.
		/// </summary>
		public void SetHeight(float value)
		{
			PointFVar topmost = _a.Y > _b.Y ? _b : _a;
			topmost.Y += Height - value;
		}

		/// <summary>
		/// These setters shift both ends by the same delta, so they move the line without resizing
		/// it; Top, Bottom and Right work the same way.
		/// </summary>
		public float Left
		{
			get
			{
				return Math.Min(_a.X,_b.X);
			}
			set
			{
				float delta = value - Left;
				_a.X += delta;
				_b.X += delta;
			}
		}

		public float Top
		{
			get
			{
				return Math.Min(_a.Y,_b.Y);
			}
			set
			{
				float delta = value - Top;
				_a.Y += delta;
				_b.Y += delta;
			}
		}

		public float Bottom
		{
			get
			{
				return Math.Max(_a.Y,_b.Y);
			}
			set
			{
				float delta = value - Bottom;
				_a.Y += delta;
				_b.Y += delta;
			}
		}

		public float Right
		{
			get
			{
				return Math.Max(_a.X,_b.X);
			}
			set
			{
				float delta = value - Right;
				_a.X += delta;
				_b.X += delta;
			}
		}

		public float Height
		{
			get
			{
				return Math.Abs(_a.Y - _b.Y);
			}
		}
		public float Width
		{
			get
			{
				return Math.Abs(_a.X - _b.X);
			}
		}

		public SizeF PreferedSize
		{
			get
			{
				return new SizeF(Width,Height);
			}
		}
        #endregion
    }
}
