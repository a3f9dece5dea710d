/*
 * Starts the language editor twice, each time in a fresh application domain, and checks that a
 * translation typed into its grid and saved from the File menu comes back on the next start, as
 * does the place the window was moved to. Start creates the domain, builds an Editor proxy inside
 * it and unloads the domain once Run has returned the captions it read. Translations.xml is
 * deleted before and after so the first start finds no saved translations.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace Framework.Tests
{
	/// <summary>
	/// Each start of the editor runs in an application domain of its own, as a new process would
	/// read the translations again.
	/// </summary>
	[TestFixture]
	public class LanguageEditorTests
	{
		[Test]
		public void EditorKeepsASavedTranslationAndItsPlace()
		{
			string terms = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations.xml");
			// Removing the file first means the first start shows the untranslated terms, such as
			// "Save".
			File.Delete(terms);
			try
			{
				// Take(5) leaves out the location, which is not set before the first start; "Save
				// 0 1" is the toolbar button's text, image index 0 and a list of one image.
				CollectionAssert.AreEqual(new string[] { "Framework Language Editor", "{Width=640, Height=480}", "Term Translation", "File Save", "Save 0 1" },
					Start("Sauver", new Point(37, 53)).Take(5).ToArray());
				// A null translation means nothing is edited; Skip(3) keeps the menu item, the
				// toolbar button and the location, which now show the first run's translation and
				// point.
				CollectionAssert.AreEqual(new string[] { "File Sauver", "Sauver 0 1", "{X=37,Y=53}" }, Start(null, Point.Empty).Skip(3).ToArray());
			}
			finally
			{
				File.Delete(terms);
			}
		}

		private static string[] Start(string translation, Point moveTo)
		{
			// Passing the current setup gives the new domain the same base directory, so it loads
			// the same assemblies and the same translations file.
			AppDomain domain = AppDomain.CreateDomain("editor", null, AppDomain.CurrentDomain.SetupInformation);
			try
			{
				// Editor derives from MarshalByRefObject, so this returns a proxy and Run executes
				// inside the new domain; only the string array crosses back.
				Editor editor = (Editor)domain.CreateInstanceAndUnwrap(typeof(Editor).Assembly.FullName, typeof(Editor).FullName);
				return editor.Run(translation, moveTo);
			}
			finally
			{
				// Unloading the domain drops whatever the editor loaded, so the next Start has to
				// read the file again.
				AppDomain.Unload(domain);
			}
		}

		public class Editor : MarshalByRefObject
		{
			public string[] Run(string translation, Point moveTo)
			{
				Type type = Type.GetType("Framework.LanguageEditor.LanguageEditor, FrameworkLanguageEditor");
				// CreateInstance with true also accepts a non-public constructor; Show takes no
				// arguments and returns the editor's form.
				Form form = (Form)type.GetMethod("Show").Invoke(Activator.CreateInstance(type, true), null);
				form.Show();
				DataTable table = (DataTable)Dialogs.Find<DataGrid>(form).DataSource;
				ToolBar toolBar = Dialogs.Find<ToolBar>(form);
				MenuItem file = form.Menu.MenuItems[0];
				// The captions are read before any edit, so they show what was loaded at start.
				string[] seen = { form.Text, form.Size.ToString(), table.Columns[0] + " " + table.Columns[1],
					file.Text + " " + file.MenuItems[0].Text,
					toolBar.Buttons[0].Text + " " + toolBar.Buttons[0].ImageIndex + " " + toolBar.ImageList.Images.Count, form.Location.ToString() };
				if (translation != null)
				{
					// Rows.Find looks up the "Save" row by primary key; column 1 of the grid holds
					// its translation.
					Dialogs.Find<DataGrid>(form)[table.Rows.IndexOf(table.Rows.Find("Save")), 1] = translation;
					file.MenuItems[0].PerformClick();
					// The location is set after saving, and the second start expects this point,
					// so it is kept when the form closes.
					form.Location = moveTo;
				}
				form.Close();
				return seen;
			}
		}
	}
}
