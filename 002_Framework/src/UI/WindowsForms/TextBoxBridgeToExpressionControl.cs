using System;
using System.Windows.Forms;
using Framework.Parse;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// Shows an expression in a text box by its text. When the user leaves the box with another
	/// text, the text is parsed with the calculator and the listener gets the parsed value; a text
	/// that does not parse is reported, the value stays as it was and the box shows it again.
	/// </summary>
	internal class TextBoxBridgeToExpressionControl : ExpressionControl
	{
		private TextBox _control;
		private ExpressionControlListener _listener;
		private Framework.UI.Label _label;
		private parse _calculator;
		private string _text = string.Empty;

		public TextBoxBridgeToExpressionControl(TextBox control, ExpressionControlListener listener, Framework.UI.Label label)
		{
			_control = control;
			_listener = listener;
			_label = label;
			_control.Leave += new EventHandler(_control_Leave);
			_listener.AddControl(this);
		}

		private void _control_Leave(object sender, EventArgs e)
		{
			string text = _control.Text.Trim();
			if (text == _text)
				return;
			Value v = null;
			if (text != string.Empty)
			{
				try
				{
					if (_calculator == null)
						_calculator = parse.Standard();
					v = _calculator.Parce(text);
				}
				catch (System.Exception ex)
				{
					_control.Text = _text;
					Msg.ShowError(ex);
					return;
				}
			}
			_text = text;
			_listener.ValueChanged(v);
		}

		public void SetValue(Value val)
		{
			_text = val == null ? string.Empty : val.GetExpression();
			_control.Text = _text;
		}

		public void SetExpressionCalculator(parse calculator)
		{
			_calculator = calculator;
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
