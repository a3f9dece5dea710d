/*
 * Collects the reading string of each finished IME composition into a buffer that callers read and
 * reset. WndProc appends to it before passing every message on to the base text box.
 */
using System.Text;

namespace com.torrimex.controls
{
	public class MgTextBox : System.Windows.Forms.TextBox
	{
		System.Text.StringBuilder ImeReadStrBuilder;	

		public MgTextBox()
			: base()
		{
			ImeReadStrBuilder = new System.Text.StringBuilder();
			ImeReadStrBuilder.Capacity = 128; // Arbitrary, we think 128 is large enough
		}
		public string GetCompositionString()
		{
			System.Diagnostics.Trace.WriteLine("[RALSALIA]RC_ZIMERead: GetCompositionString()");
			return ImeReadStrBuilder.ToString();
		}
		public void ClearCompositionString()
		{
			ImeReadStrBuilder.Length = 0;
			System.Diagnostics.Trace.WriteLine("[RALSALIA]RC_ZIMERead: ClearCompositionString()");

		}
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// 0x10f is WM_IME_COMPOSITION, and the 0x200 bit in lParam signals that a result
			// reading string is available.
			if(m.Msg == 0x10f && ((int)m.LParam & 0x200) > 0)
			{
				int hIMC = com.torrimex.win32.NativeWindowCommon.ImmGetContext(this.Handle);
				try
				{
					// With a null buffer and zero length, the call returns the required size in
					// bytes; for example, 8 bytes means four UTF-16 characters, hence nSize / 2
					// below.
					int nSize = com.torrimex.win32.NativeWindowCommon.ImmGetCompositionString(hIMC, 
						0x200 /* GCS_RESULTREADSTR */, null, 0);
					StringBuilder strBuilder = new StringBuilder(nSize);
					com.torrimex.win32.NativeWindowCommon.ImmGetCompositionString(hIMC,
						0x200 /* GCS_RESULTREADSTR */, strBuilder, (uint)nSize);
					string strRead = strBuilder.ToString().Substring(0, nSize / 2); 
					ImeReadStrBuilder.Append(strRead);
					System.Diagnostics.Trace.WriteLine("[RALSALIA]RC_ZIMERead: ("+nSize.ToString()+":"+strRead+") "+ImeReadStrBuilder);
				}
				finally
				{
					com.torrimex.win32.NativeWindowCommon.ImmReleaseContext(this.Handle, hIMC);
				}
			}
			base.WndProc(ref m);
		}	
	}
}
