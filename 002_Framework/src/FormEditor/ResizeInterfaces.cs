/*
 * Contracts for marking, moving and resizing elements. A ResizeCommand carries x, y, width and
 * height deltas. A ResizePoint handle passes mouse moves to its ResizePointParent, which previews
 * the change and later commits or cancels it. MarkedParent extends that parent so a change applies
 * to the marked elements and can unmark one of them. MarkState lets an element paint and handle
 * input differently depending on whether it is marked.
 */
namespace Framework.FormEditor
{
	#region ResizeCommand Interface
	public interface ResizeCommand
	{
		float xDelta { get; set; }
		float yDelta { get; set; }
		float wDelta { get; set; }
		float hDelta { get; set; }
	}

	/// <summary>
	/// Takes the move and resize a handle or a drag asks for.
	/// </summary>
	public interface ResizePointParent
	{
		void SimulateMoveAndResize(float xDelta, float yDelta, float wDelta, float hDelta);
		void CommitSimulation();
		void CancelSimulation();
	}

	/// <summary>
	/// A handle painted on a side or corner of a marked element's rectangle.
	/// </summary>
	public interface ResizePoint
	{
		void Paint(DrawingBoard g, System.Drawing.RectangleF rect);
		void MouseMoved(System.Drawing.PointF newPosition);
		void SetParent(ResizePointParent parent);
		bool DetermineUserListener(User user);
	}

	#region ResizeCommand Class
	/// <summary>
	/// Plain mutable holder; the constructor takes the x, y, width and height deltas in the same
	/// order as MoveAndResize.
	/// </summary>
	public class ResizeCommandClass : ResizeCommand
	{
		float _x;
		float _y;
		float _w;
		float _h;

		public ResizeCommandClass(float x,float y,float w,float h)
		{
			_x=x;
			_y=y;
			_w=w;
			_h=h;
		}

		#region ResizeCommand Members

		/// <summary>
		/// The setters let a receiver adjust the deltas after the command is built.
		/// </summary>
		public float xDelta
		{
			get
			{
				return _x;
			}
			set
			{
				_x=value;
			}
		}

		public float yDelta
		{
			get
			{
				return _y;
			}
			set
			{
				_y=value;
			}
		}

		public float wDelta
		{
			get
			{
				return _w;
			}
			set
			{
				_w=value;
			}
		}

		public float hDelta
		{
			get
			{
				return _h;
			}
			set
			{
				_h=value;
			}
		}

		#endregion
	}
	#endregion ResizeCommand Class
	#endregion ResizeCommand Interface

	#region DrawableElement Mark interfaces
	public interface MarkState
	{
		void Paint(DrawingBoard g);
		bool DetermineUserListener(User user);
	}

	public interface MarkedElement
	{
		void Mark(MarkedParent markedParent, User user);
		void UnMark();
		System.Drawing.PointF Location { get; }
		bool Contains(System.Drawing.PointF p);
	}

	/// <summary>
	/// Applies a move or resize to every marked element.
	/// </summary>
	public interface MarkedParent : ResizePointParent
	{
		void UnMark(MarkedElement e);
	}

	#region MarkState Classes
	#region UnMare State
	/// <summary>
	/// State of an element that is not marked: it paints no marking overlay.
	/// </summary>
	public class UnMarked : MarkState
	{
		#region MarkState Members

		public void Paint(DrawingBoard g)
		{
		}

		/// <summary>
		/// Returns false on every call, so an unmarked element claims no user input.
		/// </summary>
		public bool DetermineUserListener(User user)
		{
			return false;
		}

		#endregion
	}
	#endregion UnMare State
	#endregion MarkState Classes
	#endregion DrawableElement Mark interfaces
}
