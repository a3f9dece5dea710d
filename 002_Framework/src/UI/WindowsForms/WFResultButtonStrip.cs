using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Framework.UI.Positioning;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// The row of buttons that closes a form: one button for each object, captioned with its text,
	/// in the order added, then the accept and the cancel button. The clicked object is the result.
	/// </summary>
	internal class WFResultButtonStrip
	{
		private ArrayList _buttons = new ArrayList();
		private object _accept;
		private object _cancel;
		private object _result;

		public void AddButton(params object[] button)
		{
			_buttons.AddRange(button);
		}

		public void SetAcceptButton(object b)
		{
			_accept = b;
		}

		public void SetCancelButton(object b)
		{
			_cancel = b;
		}

		/// <summary>
		/// The object of the button that closed the form, or null when it was closed otherwise.
		/// </summary>
		public object GetResult()
		{
			return _result;
		}

		public PositionalElement AddButtonsToControl(System.Windows.Forms.Control container, Form form)
		{
			ArrayList all = new ArrayList(_buttons);
			if (_accept != null) all.Add(_accept);
			if (_cancel != null && _cancel != _accept) all.Add(_cancel);
			_result = null;
			PositionalElementsGroupClass group = new PositionalElementsGroupClass();
			int left = 0;
			foreach (object o in all)
			{
				Button b = new ResultButton(this, o, form);
				b.Left = left;
				left = b.Right + 6;
				container.Controls.Add(b);
				group.Add(new ControlBridgeToPositionalElement(b));
				if (o == _accept) form.AcceptButton = b;
				if (o == _cancel) form.CancelButton = b;
			}
			return group;
		}

		private class ResultButton : Button
		{
			private WFResultButtonStrip _parent;
			private object _value;
			private Form _form;

			public ResultButton(WFResultButtonStrip parent, object value, Form form)
			{
				_parent = parent;
				_value = value;
				_form = form;
				Text = value.ToString();
				Size = ControlHelper.GetSizeAcordingToText(this);
				Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			}

			/// <summary>
			/// Takes the focus first, so that an editor that reports its value on leaving does so
			/// before the form closes.
			/// </summary>
			protected override void OnClick(EventArgs e)
			{
				Focus();
				base.OnClick(e);
				_parent._result = _value;
				_form.DialogResult = DialogResult.OK;
			}
		}
	}
}
