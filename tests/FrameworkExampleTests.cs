using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace Framework.Tests
{
	[TestFixture]
	public class FrameworkExampleTests
	{
		[Test]
		public void ExamplePrintsTheValuesEntered()
		{
			MethodInfo main = Type.GetType("FrameworkExample.Program, FrameworkExample").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try
			{
				using (Dialogs.Act(f =>
				{
					Dialogs.Find<TextBox>(f).Text = "Bob";
					Dialogs.Find<CheckBox>(f).Checked = true;
					((Button)f.AcceptButton).PerformClick();
					return true;
				}))
					main.Invoke(null, null);
			}
			finally
			{
				Console.SetOut(console);
			}
			StringAssert.StartsWith("Name: Bob", output.ToString());
			StringAssert.Contains("Paid: True", output.ToString());
		}
	}
}
