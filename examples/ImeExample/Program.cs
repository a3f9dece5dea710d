using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.torrimex.controls;

namespace ImeExample
{
	static class Program
	{
		// Only the stand-in (stubs/imm32) has this call: it plays the input method.
		[DllImport("imm32.dll", CharSet = CharSet.Unicode)]
		static extern void ImmSetResultReading(string reading);

		static void Main()
		{
			Form form = new Form();
			MgTextBox box = new MgTextBox();
			form.Controls.Add(box);
			ImmSetResultReading("かんじ");
			// WM_IME_COMPOSITION carrying the result reading (GCS_RESULTREADSTR), delivered to the box's window.
			Message m = Message.Create(box.Handle, 0x10F, IntPtr.Zero, (IntPtr)0x200);
			try
			{
				box.WindowTarget.OnMessage(ref m);
			}
			catch(NullReferenceException)
			{
				// Mono's default window procedure, reached after the box has read the reading, fails on a
				// composition its own keyboard code did not make.
			}
			Console.WriteLine("reading: " + box.GetCompositionString());
			box.ClearCompositionString();
			Console.WriteLine("after clear: \"" + box.GetCompositionString() + "\"");
		}
	}
}
