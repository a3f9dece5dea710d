/*
 * A small topmost window with no control box, hidden from the taskbar and holding one vertical
 * scroll bar. StartPosition is Manual, so whoever shows it sets its location.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms.ComboForm
{
	/// <summary>
	/// Summary description for formComboForm.
	/// </summary>
	class formComboForm : Form
	{
		public System.Windows.Forms.VScrollBar vScrollBar1;
		private System.ComponentModel.Container components = null;

		public formComboForm()
		{
			InitializeComponent();

            // Double buffering draws through an off-screen buffer, which reduces flicker when the
            // form is redrawn.
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.TabIndex = 0;
            // 
            // formComboForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(308, 78);
            this.ControlBox = false;
            this.Controls.Add(this.vScrollBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formComboForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
