using System;
using System.Windows.Forms;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// Shows a string in a text box and reports the text to its listener when the user leaves the
	/// box with another text than the last one set or reported.
	/// </summary>
	internal class TextBoxBridgeToStringControl : StringControl
	{
		private TextBox _control;
		private StringControlListener _listener;
		private Framework.UI.Label _label;
		private string _val = string.Empty;

		public TextBoxBridgeToStringControl(TextBox control, StringControlListener listener, Framework.UI.Label label)
		{
			_control = control;
			_listener = listener;
			_label = label;
			_control.Leave += new EventHandler(_control_Leave);
			_listener.AddControl(this);
		}

		private void _control_Leave(object sender, EventArgs e)
		{
			if (_control.Text == _val)
				return;
			_val = _control.Text;
			_listener.ValueChanged(_val);
		}

		public void SetValue(string val)
		{
			_val = val == null ? string.Empty : val;
			_control.Text = _val;
		}

		public void SetLabel(string label)
		{
			_label.SetLabel(label);
		}

		public void SetEnabled(bool v)
		{
			_control.Enabled = v;
			_label.SetEnabled(v);
		}

		public void SetVisible(bool v)
		{
			_control.Visible = v;
			_label.SetVisible(v);
		}

		public void SetReadOnly(bool v)
		{
			_control.ReadOnly = v;
		}
	}
}
