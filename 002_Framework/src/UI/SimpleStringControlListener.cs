/*
 * Shows a fixed string: each StringControl given to AddControl is made read-only and set to the
 * value passed to the constructor.
 */
using System;

namespace Framework.UI {
	public class SimpleStringControlListener : StringControlListener {

		string _value;
		public SimpleStringControlListener(string value) {
			this._value=value;
		}
		#region StringControlListener Members

		public void ValueChanged(string newValue) {
			throw new System.Exception("The method or operation is not implemented.");
		}

		public void AddControl(StringControl c) {
			c.SetReadOnly(true);
			c.SetValue(_value);			
		}

		#endregion
	}

}
