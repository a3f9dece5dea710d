/*
 * Windows Forms font picker: a read-only text box shows the current font's name rendered in that
 * font, and a "..." button opens a FontDialog. The dialog reports the chosen font to the
 * FontControlListener, and the display changes only through SetValue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Framework;
using Framework.UI;
using Framework.UI.Gui;
using Framework.UI.WindowsForms;

namespace Framework.UI.WindowsForms
{
	class WFFontControl : FontControl
	{
		FontControlListener _listener;
		
		System.Windows.Forms.TextBox _tb;
		Label _label;
		System.Windows.Forms.Button _button;
		Font _val;	

		public WFFontControl(WFControlFactoryParent area, FontControlListener listener)
		{
			this._listener = listener;
			this._label = area.AddLabel();

			this._tb = new System.Windows.Forms.TextBox();
			// Read-only because the font can be changed only through the dialog.
			this._tb.ReadOnly = true;
			this._tb.Width = 200;
			area.AddControl(this._tb);

			this._button = new System.Windows.Forms.Button();
			this._button.Text ="..." ;
			this._button.Width = 25;
			area.AddControl(_button);
			
			this._button.Click += new EventHandler(b_Click);

			this._listener.AddControl(this);

		}

		private void b_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.FontDialog d = new System.Windows.Forms.FontDialog();
			// The dialog opens on the current font; on OK the listener is told, and the box is not
			// updated here.
			d.Font = this._val;
			if( d.ShowDialog() == System.Windows.Forms.DialogResult.OK )
					_listener.ValueChanged(d.Font);

		}


		#region FontControl Members

		public void SetValue(Font val)
		{
			this._val = val;
			this._tb.Text = val.Name;
			this._tb.Font = _val;
		}

		#endregion

		#region Control Members

		public void SetLabel(string l)
		{
			this._label.SetLabel(l);
		}

		public void SetEnabled(bool v)
		{
			this._tb.Enabled = v;
			this._button.Enabled = v;
			this._label.SetEnabled(v);
		}

		public void SetVisible(bool v)
		{
			this._tb.Visible = v;
			this._button.Visible = v;
			this._label.SetVisible(v);
		}

		public void SetReadOnly(bool v)
		{
			// Passing false is a no-op; passing true throws.
			if(v)
				throw new Exception("The method or operation is not implemented.");
		}

		#endregion




		
	}

}
