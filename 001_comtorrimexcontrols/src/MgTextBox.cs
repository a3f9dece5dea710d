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
			string strTrace;

			strTrace = "[RALSALIA]RC_ZIMERead: GetCompositionString()";
			System.Diagnostics.Trace.WriteLine(strTrace);
			return ImeReadStrBuilder.ToString();
		}
		public void ClearCompositionString()
		{
			ImeReadStrBuilder.Length = 0;
			string m_strTrace;
			m_strTrace = "[RALSALIA]RC_ZIMERead: ClearCompositionString()";
			System.Diagnostics.Trace.WriteLine(m_strTrace);

		}
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			string strTrace;

			// 0x10f is WM_IME_COMPOSITION. Only messages whose lParam carries the result-reading
			// flag 0x200 are read, so in-progress compositions add nothing.
			if(m.Msg == 0x10f && ((int)m.LParam & 0x200) > 0)
			{
				int hIMC = com.torrimex.win32.NativeWindowCommon.ImmGetContext(this.Handle);
				try
				{
					// A null buffer with length 0 asks only for the size needed.
					int nSize = com.torrimex.win32.NativeWindowCommon.ImmGetCompositionString(hIMC, 
						0x200 /* GCS_RESULTREADSTR */, null, 0);
					StringBuilder strBuilder = new StringBuilder(nSize);
					com.torrimex.win32.NativeWindowCommon.ImmGetCompositionString(hIMC,
						0x200 /* GCS_RESULTREADSTR */, strBuilder, (uint)nSize);
					string strBuilderContent = strBuilder.ToString();
					// The size comes back in bytes, so halving gives UTF-16 characters; 10 bytes
					// yields 5 characters.
					string strRead = strBuilderContent.Substring(0, nSize / 2); 
					ImeReadStrBuilder.Append(strRead);
					strTrace = "[RALSALIA]RC_ZIMERead: ("+nSize.ToString()+":"+strRead+") "+ImeReadStrBuilder;
					System.Diagnostics.Trace.WriteLine(strTrace);
				}
				finally
				{
					// Released in finally so the context is returned even if reading throws.
					com.torrimex.win32.NativeWindowCommon.ImmReleaseContext(this.Handle, hIMC);
				}
			}
			// Always passed on, so the box still receives the composed text.
			base.WndProc(ref m);
		}	
	}
}
