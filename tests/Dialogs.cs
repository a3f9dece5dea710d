using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Framework.Tests
{
	/// <summary>
	/// Drives modal dialogs from code: a timer finds the open form with the title and acts on it.
	/// </summary>
	static class Dialogs
	{
		public static Timer Act(Func<Form, bool> act)
		{
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					if (f.Visible && f.Modal && act(f))
						return;
			};
			timer.Start();
			return timer;
		}

		public static IEnumerable<Control> All(Control c)
		{
			foreach (Control child in c.Controls)
			{
				yield return child;
				foreach (Control inner in All(child))
					yield return inner;
			}
		}

		public static T Find<T>(Control c) where T : Control
		{
			return All(c).OfType<T>().First();
		}

		public static void Click(Form f, string caption)
		{
			All(f).OfType<Button>().First(b => b.Text == caption).PerformClick();
		}
	}
}
