namespace Framework.FormEditor
{
	#region ResizeCommand Class
	/// <summary>
	/// Holds the position and size changes of a move or resize as four plain settable deltas.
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
	#endregion ResizeCommand Interface

	#region DrawableElement Mark interfaces
	#region MarkState Classes
	#region UnMare State
	/// <summary>
	/// State for an element that is not marked: it paints nothing and never takes the user's input.
	/// </summary>
	public class UnMarked : MarkState
	{
		#region MarkState Members

		public void Paint(DrawingBoard g)
		{
		}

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
