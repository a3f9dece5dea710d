using System;
using System.Runtime.InteropServices;
using System.Text;

namespace com.torrimex.win32
{
	public static class NativeWindowCommon
	{
		[DllImport("imm32.dll")]
		public static extern int ImmGetContext(IntPtr hWnd);
		// Unicode (W) entry point: the size is in bytes of UTF-16 text.
		[DllImport("imm32.dll", CharSet = CharSet.Unicode, EntryPoint = "ImmGetCompositionStringW")]
		public static extern int ImmGetCompositionString(int hIMC, uint dwIndex, StringBuilder lpBuf, uint dwBufLen);
		[DllImport("imm32.dll")]
		public static extern bool ImmReleaseContext(IntPtr hWnd, int hIMC);
	}
}
