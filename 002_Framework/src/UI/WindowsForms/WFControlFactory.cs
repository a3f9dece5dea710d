/*
 * Turns each variable's request for a control into WinForms controls and the bridges that connect
 * them to the variable's listener. Text, expression and number fields ask the parent for a label
 * first and then add their box, so both share a row; check boxes and buttons take no label and
 * carry the caption as their own text. Each bridge hands itself to the listener through
 * AddControl, which lets the variable push its current value to it.
 */
using System;
using System.Windows.Forms;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// Where a WinForms control factory places what it makes: a label, then the variable's
	/// controls on the label's row.
	/// </summary>
	public interface WFControlFactoryParent
	{
		Framework.UI.Label AddLabel();
		void AddControl(System.Windows.Forms.Control c);
		void AddActionControl(System.Windows.Forms.Control c);
		/// <summary>
		/// Called after a control resizes to a new caption, so the parent can lay its rows out
		/// again.
		/// </summary>
		void RefreshLayout();
	}

	/// <summary>
	/// Shows each variable as WinForms controls on its parent.
	/// </summary>
	internal class WFControlFactory : ControlFactory
	{
		private WFControlFactoryParent _parent;

		public WFControlFactory(WFControlFactoryParent parent)
		{
			_parent = parent;
		}

		public void AddStringControl(StringControlListener listener)
		{
			TextBox tb = new TextBox();
			tb.Width = 200;
			AddTextBox(tb, listener);
		}

		public void AddLargeStringControl(StringControlListener listener)
		{
			TextBox tb = new TextBox();
			tb.Multiline = true;
			tb.AcceptsReturn = true;
			tb.ScrollBars = ScrollBars.Vertical;
			tb.Size = new System.Drawing.Size(200, 80);
			AddTextBox(tb, listener);
		}

		private void AddTextBox(TextBox tb, StringControlListener listener)
		{
			// The bridge is kept only by the Leave handler it subscribes on the box; the label
			// must be made before the box is added.
			new TextBoxBridgeToStringControl(tb, listener, _parent.AddLabel());
			_parent.AddControl(tb);
		}

		public void AddExpressionControl(ExpressionControlListener listener)
		{
			TextBox tb = new TextBox();
			tb.Width = 200;
			new TextBoxBridgeToExpressionControl(tb, listener, _parent.AddLabel());
			_parent.AddControl(tb);
		}

		public void AddDateControl(DateControlListener listener)
		{
			new WFDateControl(_parent, listener);
		}

		public void AddBoolControl(BoolControlListener listener)
		{
			new CheckBoxBridgeToBoolControl(_parent, listener);
		}

		public void AddActionControl(ActionControlListener listener)
		{
			new ButtonBridgeToActionControl(_parent, listener);
		}

		public void AddDecimalControl(DecimalControlListener listener)
		{
			new TextBoxBridgeToDecimalControl(_parent, listener);
		}

		public void AddColorControl(Gui.ColorControlListener listener)
		{
			new WFColorControl(_parent, listener);
		}

		public void AddSelectFromListControl(SelectFromListControlListener listener)
		{
			new ComboBoxBridgeToListControl(_parent, listener);
		}

		/// <summary>
		/// A check box that carries the variable's label as its own text.
		/// </summary>
		private class CheckBoxBridgeToBoolControl : BoolControl
		{
			private CheckBox _control = new CheckBox();
			private BoolControlListener _listener;
			private WFControlFactoryParent _parent;

			public CheckBoxBridgeToBoolControl(WFControlFactoryParent parent, BoolControlListener listener)
			{
				_parent = parent;
				_listener = listener;
				parent.AddControl(_control);
				_control.CheckedChanged += new EventHandler(_control_CheckedChanged);
				listener.AddControl(this);
			}

			private void _control_CheckedChanged(object sender, EventArgs e)
			{
				// CheckedChanged also fires when SetValue changes the box, so the listener hears
				// those changes as well as clicks.
				_listener.ValueChanged(_control.Checked);
			}

			public void SetValue(bool val)
			{
				_control.Checked = val;
			}

			public void SetLabel(string label)
			{
				_control.Text = label;
				// Sizing to the text before RefreshLayout lets the parent place the box with its
				// new width.
				_control.Size = ControlHelper.GetSizeAcordingToText(_control);
				_parent.RefreshLayout();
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
				// Turning off AutoCheck stops clicks from toggling the box while SetValue can
				// still set it.
				_control.AutoCheck = !v;
			}
		}

		/// <summary>
		/// A button that asks its listener for the action when clicked.
		/// </summary>
		private class ButtonBridgeToActionControl : ActionControl
		{
			private Button _control = new Button();
			private ActionControlListener _listener;
			private WFControlFactoryParent _parent;

			public ButtonBridgeToActionControl(WFControlFactoryParent parent, ActionControlListener listener)
			{
				_parent = parent;
				_listener = listener;
				// Goes through AddActionControl so that buttons added one after another share a
				// row.
				parent.AddActionControl(_control);
				_control.Click += new EventHandler(_control_Click);
				listener.AddControl(this);
			}

			private void _control_Click(object sender, EventArgs e)
			{
				_listener.ActionRequested();
			}

			public void SetLabel(string label)
			{
				_control.Text = label;
				_control.Size = ControlHelper.GetSizeAcordingToText(_control);
				_parent.RefreshLayout();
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
			}
		}

		/// <summary>
		/// A number field. Text that is not a number is put back to the value; after a change the
		/// field shows the value the listener kept (rounded, for example).
		/// </summary>
		private class TextBoxBridgeToDecimalControl : DecimalControl, StringControlListener
		{
			private TextBoxBridgeToStringControl _control;
			private DecimalControlListener _listener;
			/// <summary>
			/// The last value set from the listener side; edits are compared with it and the box
			/// falls back to it.
			/// </summary>
			private decimal _val;

			public TextBoxBridgeToDecimalControl(WFControlFactoryParent parent, DecimalControlListener listener)
			{
				_listener = listener;
				TextBox tb = new TextBox();
				tb.Width = 100;
				_control = new TextBoxBridgeToStringControl(tb, this, parent.AddLabel());
				parent.AddControl(tb);
				listener.AddControl(this);
			}

			public void ValueChanged(string newValue)
			{
				decimal d;
				if (decimal.TryParse(newValue, out d) && d != _val)
					_listener.ValueChanged(d);
				// Runs for every edit: text that is not a number, such as "abc", is replaced by
				// _val, and "1.50" with _val 1.5 tells nobody and is rewritten as "1.5" in a
				// culture with a point separator. If the listener set a new value through SetValue
				// during the call, _val already holds it and this shows it.
				SetValue(_val);
			}

			public void AddControl(StringControl c)
			{
			}

			public void SetValue(decimal val)
			{
				_val = val;
				// ToString and TryParse both use the current culture, so the shown text parses
				// back.
				_control.SetValue(val.ToString());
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
}
