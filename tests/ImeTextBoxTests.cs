using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using com.torrimex.controls;
using NUnit.Framework;

namespace Framework.Tests
{
	// Runs against the stand-in for imm32.dll (stubs/imm32), which holds the reading an input method would give.
	[TestFixture]
	public class ImeTextBoxTests
	{
		[DllImport("imm32.dll", CharSet = CharSet.Unicode)]
		static extern void ImmSetResultReading(string reading);

		static void Compose(MgTextBox box, string reading, int lParam)
		{
			ImmSetResultReading(reading);
			Message m = Message.Create(box.Handle, 0x10F /* WM_IME_COMPOSITION */, IntPtr.Zero, (IntPtr)lParam);
			try
			{
				box.WindowTarget.OnMessage(ref m);
			}
			catch(NullReferenceException)
			{
				// Mono's default window procedure, reached after the box has read, fails on a composition
				// its own keyboard code did not make.
			}
		}

		[Test]
		public void KeepsResultReadingsInOrderUntilCleared()
		{
			using(MgTextBox box = new MgTextBox())
			{
				Compose(box, "かんじ", 0x200);
				Compose(box, "よみ", 0x200);
				Assert.AreEqual("かんじよみ", box.GetCompositionString());
				box.ClearCompositionString();
				Assert.AreEqual("", box.GetCompositionString());
			}
		}

		[Test]
		public void IgnoresCompositionWithoutResultReading()
		{
			using(MgTextBox box = new MgTextBox())
			{
				Compose(box, "かな", 0x800);
				Assert.AreEqual("", box.GetCompositionString());
			}
		}
	}
}
