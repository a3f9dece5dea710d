namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// A WinForms control seen as a positional element: moving it moves the control, and Right and
	/// Bottom move it so that the edge lands on the value.
	/// </summary>
	internal class ControlBridgeToPositionalElement : Framework.UI.Positioning.ResizablePositionElement
	{
		private System.Windows.Forms.Control _control;

		public ControlBridgeToPositionalElement(System.Windows.Forms.Control control)
		{
			_control = control;
		}

		public float Left
		{
			get { return _control.Left; }
			set { _control.Left = (int)value; }
		}

		public float Top
		{
			get { return _control.Top; }
			set { _control.Top = (int)value; }
		}

		public float Right
		{
			get { return _control.Right; }
			set { _control.Left = (int)value - _control.Width; }
		}

		public float Bottom
		{
			get { return _control.Bottom; }
			set { _control.Top = (int)value - _control.Height; }
		}

		public float Width
		{
			get { return _control.Width; }
		}

		public float Height
		{
			get { return _control.Height; }
		}

		public void SetWidth(float width)
		{
			_control.Width = (int)width;
		}

		public void SetHeight(float height)
		{
			_control.Height = (int)height;
		}
	}
}
