/*
 * Windows Forms color picker made of a text box holding a color name, a preview swatch, and a
 * "..." button that opens a ColorDialog. Changes from the dialog or from typing are reported to
 * the ColorControlListener. The shown value changes only through SetValue. The text box is wired
 * through TextBoxBridgeToStringControl, which calls back into ValueChanged.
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
	class WFColorControl : ColorControl, StringControlListener
	{
		ColorControlListener _listener;
		TextBoxBridgeToStringControl _control;
		Color _val;
		System.Windows.Forms.Label _colorPreview;
		System.Windows.Forms.Button _button;

		public WFColorControl(WFControlFactoryParent area, ColorControlListener listener)
		{
			this._listener = listener;
			System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox(); 
			this._control = new TextBoxBridgeToStringControl(tb, this, area.AddLabel() );
			tb.Width = 200;
			area.AddControl(tb);

			this._colorPreview = new System.Windows.Forms.Label();
			this._colorPreview.Width = 20;
			this._colorPreview.BorderStyle = BorderStyle.FixedSingle;
			area.AddControl(this._colorPreview);

			this._button = new System.Windows.Forms.Button();
			this._button.Text ="..." ;
			this._button.Width = 25;
			area.AddControl(_button);
			
			this._button.Click += new EventHandler(b_Click);
			// Clicking the swatch opens the same dialog as the button.
			this._colorPreview.Click += new EventHandler(b_Click);

			this._listener.AddControl(this);
		}

		private void b_Click(object sender, EventArgs e)
		{
			// The dialog starts at the current color; OK only reports the choice, and the display
			// waits for SetValue.
			ColorDialog d = new ColorDialog();
			d.Color = _val;
			if( d.ShowDialog() == DialogResult.OK )
					_listener.ValueChanged(d.Color);
		}


		#region ColorControl Members

		public void SetValue(Color val)
		{
			this._val = val;
            this._control.SetValue(val.Name);
			this._colorPreview.BackColor = this._val;
		}

		#endregion

		#region Control Members

		public void SetLabel(string l)
		{
			this._control.SetLabel(l);
		}

		#endregion

		#region Control Members

        public void ValueChanged(string newValue)
        {
            Color c = Color.FromName(newValue);
            // Only known color names are accepted, and an unchanged color is not reported. For an
            // unknown name, SetValue rewrites the text with the last valid color's name.
            if (c.IsKnownColor)
            {
                if (_val != c)
                {
                    _listener.ValueChanged(c);
                }
                return;
            }
            SetValue( _val);
        }

		public void SetEnabled(bool v)
		{
			this._control.SetEnabled(v);
			this._button.Enabled = v;
			this._colorPreview.Enabled = v;
		}

		public void SetVisible(bool v)
		{
			this._control.SetVisible(v);
			this._button.Visible = v;
			this._colorPreview.Visible = v;
		}

		/// <summary>
		/// Only disabling read-only is accepted, as a no-op; asking for read-only throws.
		/// </summary>
		public void SetReadOnly(bool v)
		{
			if(v)
				throw new Exception("The method or operation is not implemented.");
		
		}

		#endregion

		#region StringControlListener Members


		/// <summary>
		/// Required by StringControlListener; the bridge needs no registration here.
		/// </summary>
		public void AddControl(StringControl c)
		{
		}

		#endregion
	}
}
