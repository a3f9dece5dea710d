using System;
using System.Windows.Forms;
using Framework.Parse;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// Shows an expression in a text box by its text. When the user leaves the box with another
	/// text, the text is parsed with the calculator and the listener gets the parsed value; a text
	/// that does not parse, or parses to a formula that can not be shown, is reported, the value stays as it was and the box shows it again.
	/// </summary>
	internal class TextBoxBridgeToExpressionControl : ExpressionControl, StringControlListener
	{
		private TextBoxBridgeToStringControl _control;
		private ExpressionControlListener _listener;
		private parse _calculator;
		private string _text = string.Empty;

		public TextBoxBridgeToExpressionControl(TextBox control, ExpressionControlListener listener, Framework.UI.Label label)
		{
			_listener = listener;
			_control = new TextBoxBridgeToStringControl(control, this, label);
			_listener.AddControl(this);
		}

		public void ValueChanged(string newValue)
		{
			string text = newValue.Trim();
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
					text = v.GetExpression();
				}
				catch (System.Exception ex)
				{
					_control.SetValue(_text);
					Msg.ShowError(ex);
					return;
				}
			}
			_text = text;
			_listener.ValueChanged(v);
		}

		public void AddControl(StringControl c)
		{
		}

		public void SetValue(Value val)
		{
			_text = val == null ? string.Empty : val.GetExpression();
			_control.SetValue(_text);
		}

		public void SetExpressionCalculator(parse calculator)
		{
			_calculator = calculator;
		}

		public void SetLabel(string label)
		{
			_control.SetLabel(label);
		}

		public void SetEnabled(bool v)
		{
			_control.SetEnabled(v);
		}

		public void SetVisible(bool v)
		{
			_control.SetVisible(v);
		}

		public void SetReadOnly(bool v)
		{
			_control.SetReadOnly(v);
		}
	}
}
