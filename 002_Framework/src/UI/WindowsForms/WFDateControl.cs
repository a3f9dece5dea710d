/*
 * Shows a DateTimePicker with a label in an area. It tells its listener about a new date only when
 * focus leaves the picker and the value differs from the last one set or reported.
 */
using System;
using System.Windows.Forms;

namespace Framework.UI.WindowsForms
{
	internal class WFDateControl : DateControl, Control
	{
		private DateTimePicker _control;
		private DateControlListener _listener ;
		private Label _label ;
		private DateTime _val ;

		public WFDateControl(WFControlFactoryParent area,DateControlListener listener)
		{
			_listener = listener;
			_label = area.AddLabel ();
            _control = new System.Windows.Forms.DateTimePicker();
			_control.Format  = DateTimePickerFormat.Short ;
			area.AddControl (_control);
			_control.Leave +=new EventHandler(_control_Leave);
			_listener.AddControl (this);
		}

		private void _control_Leave(object sender, EventArgs e)
		{
			// SetValue also stores _val, so a value set from code is not echoed back to the
			// listener.
			if (_val != _control.Value ){
				_val = _control.Value ;
				_listener.ValueChanged (_val);
			}
		}
		public void SetValue(DateTime val)
		{
			_val = val ;
			// Dates before the picker's MinDate are raised to it through the DateTime Max
			// overload, because the picker rejects earlier values.
			if(_control.Value != val)
				_control.Value = Math.Max (val,_control.MinDate );
		}

		public void SetLabel(string label)
		{
			_label.SetLabel(label);
		}

		public void SetEnabled(bool v)
		{
			_control.Enabled = v;
			_label.SetEnabled (v);
		}

		public void SetVisible(bool v)
		{
			_control.Visible = v ;
			_label.SetVisible (v);
		}

		public void SetReadOnly(bool v)
		{
			if (v){
                throw new Exception("Do Not support readonly");
			}
		}

	}
}
