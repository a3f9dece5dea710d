/*
 * Wraps a Windows Forms Label so it can be driven through the Label and Control types it
 * implements. SetLabel ignores unchanged text, and only resizes the label and asks the parent to
 * relayout when the new text changes the computed size. SetReadOnly accepts only false.
 */
using System;
using System.Windows.Forms;
 
 

namespace Framework.UI.WindowsForms
{ 

	class ControlBridgeToLabel : Label, Control
	{
		private System.Windows.Forms.Label _control;
		private WFControlFactoryParent _parent;

		public ControlBridgeToLabel (System.Windows.Forms.Label control, WFControlFactoryParent parent)
		{
			_control = control;
			_parent = parent;
		}

		public void SetLabel(string label)
		{
			if (label == _control.Text)
				return;

			_control.Text = label;
			System.Drawing.Size newSize = ControlHelper.GetSizeAcordingToText(_control);
			if (newSize != _control.Size)
			{
				_control.Size = newSize;
				_parent.RefreshLayout();
			}
		}

		 
		public void SetEnabled(bool v)
		{
			_control.Enabled = v;
		}
		public void SetVisible(bool v)
		{
			_control.Visible = v;
		}
		 
		public void SetReadOnly(bool v)
		{
			if(v)
				throw new Exception ("The method or operation is not implemented.") ;
		}

	}

 
}
