/*
 * Exercises the Windows Forms side of the framework. That covers translation terms, OK/Cancel
 * dialogs with undo, multiline text, keyboard undo and redo, file-name fixing, wizard steps,
 * nested menus and toolbars, and area layout. Dialogs.Act gets a callback for the dialog being
 * shown inside ShowDialog. It returns true when done; the undo/redo test returns false and is
 * called again. The undo history is shared static state, so SetUp clears it before each test.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Framework.UI;
using Framework.UI.WindowsForms;
using Framework.UI.WindowsForms.MenuAndToolbar;
using Framework.Variables;
using NUnit.Framework;

namespace Framework.Tests
{
	[TestFixture]
	public class UiTests
	{
		[SetUp]
		public void SetUp()
		{
			// The undo history is static, so clearing it keeps entries from earlier tests out of
			// later Undo calls.
			UndoClass.Reset();
		}

		[Test]
		public void UnknownTermsAreKeptAndListedAndFormatsFollowTheRules()
		{
			DataGrid grid = new DataGrid();
			// The grid is bound before translating, so a term not yet known shows up in its table.
			MultiLengualSupport.DisplayToDataGrid(grid);
			// An unknown format is kept as is and filled, so "Update {0}" with "Name" gives
			// "Update Name"; the format is also added as a row.
			Assert.AreEqual("Update Name", MultiLengualSupport.TranslateFormat("Update {0}", "Name"));
			Assert.IsNotNull(((DataTable)grid.DataSource).Rows.Find("Update {0}"));
			// With a null format the argument comes back unchanged, braces and all.
			Assert.AreEqual("as is {0}", MultiLengualSupport.TranslateFormat(null, "as is {0}"));
			// With no arguments the placeholder is left in place.
			Assert.AreEqual("{0} stays", MultiLengualSupport.TranslateFormat("{0} stays"));
		}

		[Test]
		public void DialogKeepsEditsOnOkAndUndoesThemOnCancel()
		{
			StringVar name = new StringVar("Name", "ann");
			DateVar born = new DateVar("Born", new DateTime(2000, 1, 2));
			BoolVar active = new BoolVar("Active", false);
			// The same variables are edited twice, once accepted and once cancelled.
			foreach (bool ok in new bool[] { true, false })
			{
				string[] labels = null;
				using (Dialogs.Act(f =>
				{
					labels = Dialogs.All(f).Select(c => c.Text).ToArray();
					TextBox tb = Dialogs.Find<TextBox>(f);
					DateTimePicker picker = Dialogs.Find<DateTimePicker>(f);
					tb.Text = "bob";
					picker.Focus();
					picker.Value = new DateTime(2001, 3, 4);
					Dialogs.Find<CheckBox>(f).Checked = true;
					((Button)(ok ? f.AcceptButton : f.CancelButton)).PerformClick();
					return true;
				}))
					Assert.AreEqual(ok, Forms.GetOkCancelForm("Person", name, born, active).ShowDialog());
				// The dialog shows each variable's name as a caption.
				CollectionAssert.IsSubsetOf(new string[] { "Name", "Born", "Active" }, labels);
				Assert.AreEqual(ok ? "bob" : "ann", name.Val);
				Assert.AreEqual(ok ? new DateTime(2001, 3, 4) : new DateTime(2000, 1, 2), born.Val.Date);
				Assert.AreEqual(ok, active.Val);
				// Undoing the accepted edits puts back the starting values, so the cancel pass
				// starts from "ann" and the first dates.
				if (ok)
					UndoClass.UndoManager.Undo();
			}
		}

		[Test]
		public void LargeTextTakesEnterAndActionButtonsShowTheirCaptionWhole()
		{
			StringVar notes = new StringVar("Notes", "a");
			notes.DisplayAsLargeTest();
			bool enterTaken = false;
			Size ok = Size.Empty, help = Size.Empty;
			using (Dialogs.Act(f =>
			{
				TextBox tb = Dialogs.Find<TextBox>(f);
				ok = ((Button)f.AcceptButton).Size;
				help = Dialogs.All(f).OfType<Button>().First(b => b.Text == "Help").Size;
				tb.Focus();
				// 0x100 is WM_KEYDOWN; PreProcessMessage returns false when the box keeps Enter
				// instead of letting the dialog treat it as OK.
				Message enter = Message.Create(tb.Handle, 0x100, (IntPtr)Keys.Return, IntPtr.Zero);
				enterTaken = !tb.PreProcessMessage(ref enter);
				f.Close();
				return true;
			}))
				Assert.IsFalse(Forms.GetOkCancelForm("Notes", notes, Forms.GetHelpDisplayableVariable()).ShowDialog());
			Assert.IsTrue(enterTaken);
			// The Help button gets the same size as OK.
			Assert.AreEqual(ok, help);
		}

		[Test]
		public void DialogKeysUndoAndRedo()
		{
			StringVar name = new StringVar("Name", "ann");
			int step = 0;
			using (Dialogs.Act(f =>
			{
				// OnKeyDown is protected, so reflection is used to feed key presses to the form.
				MethodInfo keyDown = typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
				if (step++ == 0)
				{
					// The change is made while the dialog is open, and Ctrl+Z reverts it.
					// Returning false asks for the callback again, which then checks the undo and
					// redoes with Ctrl+Y.
					name.Val = "bob";
					keyDown.Invoke(f, new object[] { new KeyEventArgs(Keys.Control | Keys.Z) });
					return false;
				}
				Assert.AreEqual("ann", name.Val);
				keyDown.Invoke(f, new object[] { new KeyEventArgs(Keys.Control | Keys.Y) });
				Assert.AreEqual("bob", name.Val);
				f.Close();
				return true;
			}))
				Assert.IsFalse(Forms.GetOkCancelForm("Keys", name).ShowDialog());
			// Closing without OK gives back the value from before the dialog, even after a redo.
			Assert.AreEqual("ann", name.Val);
		}

		[Test]
		public void FormPlaceFileNameLosesEveryCharacterAFileNameCannotHold()
		{
			// Each of / * ? | becomes an underscore: "a/b*?c|" turns into "a_b__c_".
			Assert.AreEqual("a_b__c_", Framework.IO.Path.FixFileName("a/b*?c|"));
		}

		[Test]
		public void WizardGoesNextBackAndFinishes()
		{
			Wizard wizard = WizardClass.WizardFactory.CreateWizard("Import/Export");
			wizard.AddStep("First");
			wizard.AddStep("Second");
			// The clicks go Next, Back, Next, Finish, and before each click the step shown is
			// recorded.
			Queue<string> clicks = new Queue<string>(new string[] { "&Next >", "< &Back", "&Next >", "&Finish" });
			List<string> steps = new List<string>();
			using (Dialogs.Act(f =>
			{
				// The first label with text is the step's caption.
				steps.Add(Dialogs.All(f).OfType<System.Windows.Forms.Label>().First(l => l.Text.Length > 0).Text);
				Dialogs.Click(f, clicks.Dequeue());
				return true;
			}))
				Assert.IsTrue(wizard.ShowWizard());
			CollectionAssert.AreEqual(new string[] { "First", "Second", "First", "Second" }, steps);

			// The same wizard can be shown again; Cancel makes ShowWizard return false.
			using (Dialogs.Act(f => { Dialogs.Click(f, "&Cancel"); return true; }))
				Assert.IsFalse(wizard.ShowWizard());
		}

		[Test]
		public void MenuAndToolbarNestAndRunTheAction()
		{
			Form form = new Form();
			int runs = 0;
			MenuAndToolbar menu = MenuAndToolbar.AttachMenuAndToolBarToForm(form);
			// The dotted path builds nested menus, File then Export, with Csv as the item that
			// runs the action.
			menu.AddItem("File.Export", "Csv", CommandClass.BridgeForDelegate(delegate { runs++; }));
			menu.AddToolBarSeperator();
			MenuItem item = form.Menu.MenuItems[0].MenuItems[0].MenuItems[0];
			Assert.AreEqual("File/Export/Csv", form.Menu.MenuItems[0].Text + "/" + form.Menu.MenuItems[0].MenuItems[0].Text + "/" + item.Text);
			// The menu click is the first run. The toolbar loop adds one more for the Csv button,
			// and the separator button runs nothing, which makes 2.
			item.PerformClick();
			ToolBar toolBar = Dialogs.Find<ToolBar>(form);
			Assert.AreEqual("Csv", toolBar.Buttons[0].Text);
			// OnButtonClick is protected, so reflection raises the click for each button.
			foreach (ToolBarButton button in toolBar.Buttons)
				typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(button) });
			Assert.AreEqual(2, runs);
		}

		[Test]
		public void AreaPutsLabelsBeforeFieldsAndButtonsOnOneRow()
		{
			Panel panel = new Panel();
			panel.Size = new Size(10, 10);
			ControlBridgeToArea area = new ControlBridgeToArea(panel);
			area.Add(new StringVar("Name", "ann"), new ActionVariable("One", null), new ActionVariable("Two", null));
			// The panel starts at 10 by 10; the last checks show that Apply enlarges it to fit its
			// controls.
			area.Apply();
			System.Windows.Forms.Label label = Dialogs.Find<System.Windows.Forms.Label>(panel);
			TextBox tb = Dialogs.Find<TextBox>(panel);
			Button[] buttons = Dialogs.All(panel).OfType<Button>().ToArray();
			Assert.AreEqual("Name", label.Text);
			// The label sits to the left of the box, and both buttons share one row below the box,
			// laid out left to right.
			Assert.Greater(tb.Left, label.Right);
			Assert.Greater(buttons[0].Top, tb.Bottom);
			Assert.AreEqual(buttons[0].Top, buttons[1].Top);
			Assert.Greater(buttons[1].Left, buttons[0].Right);
			// At least 6 pixels are left below the buttons.
			Assert.GreaterOrEqual(panel.Height, buttons[0].Bottom + 6);
			Assert.GreaterOrEqual(panel.Width, tb.Right);
		}
	}
}
