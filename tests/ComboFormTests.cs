/*
 * Tests the old framework's pop-up completion lists on real WinForms controls, and a few text
 * helpers. Host shows a form holding the control with an accept button and focuses the control.
 * Raise calls Control's protected handlers by reflection and then pumps messages, so key handling
 * runs as it would for typed keys. ListOpen looks for a visible pop-up form by type name. TearDown
 * disposes every open form so a list from one test cannot answer in the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Framework.OldFramework.Windows.Forms;
using Framework.OldFramework.Windows.Forms.ComboForm;
using NUnit.Framework;

namespace Framework.Tests
{
	[TestFixture]
	public class ComboFormTests
	{
		static readonly string[] Words = { "alpha", "alpine", "beta", "albert" };
		Form form;

		[TearDown]
		public void CloseForms()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				f.Dispose();
		}

		T Host<T>(T box) where T : Control
		{
			form = new Form();
			// The accept button lets tests check that an open list takes it away and gives it back
			// on close.
			form.AcceptButton = new Button();
			form.Controls.Add(box);
			form.Show();
			box.Focus();
			Application.DoEvents();
			return box;
		}

		static void Raise(Control c, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });
			Application.DoEvents();
		}

		static KeyEventArgs Key(Control c, Keys k)
		{
			KeyEventArgs e = new KeyEventArgs(k);
			Raise(c, "OnKeyDown", e);
			return e;
		}

		static void Press(Control c, Keys k, char ch)
		{
			Key(c, k);
			Raise(c, "OnKeyPress", new KeyPressEventArgs(ch));
		}

		static void Type(TextBoxBase box, string s)
		{
			// Replacing the selection inserts at the caret like typing and changes Text, which is
			// what the attached notifiers watch.
			box.SelectedText = s;
			Application.DoEvents();
		}

		bool ListOpen
		{
			get
			{
				foreach (Form f in Application.OpenForms)
					if (f.GetType().Name == "formComboForm" && f.Visible)
						return true;
				return false;
			}
		}

		[Test]
		public void TextBoxListFiltersBrowsesAndCloses()
		{
			TextBox tb = Host(new TextBox());
			IButtonControl ok = form.AcceptButton;
			comboFormWizard.CreateComboForm(tb, new TextChangeNotifier(tb), Words, filterTools.startsWith);
			Type(tb, "al");
			Assert.IsTrue(ListOpen);
			// While the list is open, the form has no accept button, so Enter reaches the list.
			Assert.IsNull(form.AcceptButton);
			Key(tb, Keys.Down);
			// Down writes the first of the three matches into the box, with the caret after it at
			// 5.
			Assert.AreEqual("alpha", tb.Text);
			Assert.AreEqual(5, tb.SelectionStart);
			Key(tb, Keys.Up);
			// Up from the first match returns to the typed text.
			Assert.AreEqual("al", tb.Text);
			Key(tb, Keys.Up);
			Assert.AreEqual("albert", tb.Text, "up from none wraps to the last of the three");
			Press(tb, Keys.Enter, '\r');
			Assert.IsFalse(ListOpen);
			Assert.AreSame(ok, form.AcceptButton);
		}

		[Test]
		public void PresentableObjectWritesItsResultIntoTheBox()
		{
			TextBox tb = Host(new TextBox());
			comboFormWizard.CreateComboForm(tb, new TextChangeNotifier(tb), new object[] { new ComboFormPresentableObject("Alpha (letter)", "alpha") }, filterTools.startsWith);
			Type(tb, "al");
			Key(tb, Keys.Down);
			Assert.AreEqual("alpha", tb.Text);
		}

		[Test]
		public void CtrlSpaceInsertsTheOneMatchOrListsSeveral()
		{
			TextBox tb = Host(new TextBox());
			comboFormWizard.CreateIntelisenceComboForm(tb, new TextChangeNotifier(tb), Words, filterTools.startsWith);
			Type(tb, "x alph");
			// Mono sends Ctrl+Space's key press as '\0', Windows as ' '.
			Press(tb, Keys.Control | Keys.Space, '\0');
			// The single match for "alph" replaces only the last word, and no list opens.
			Assert.AreEqual("x alpha", tb.Text);
			Assert.IsFalse(ListOpen);
			KeyPressEventArgs space = new KeyPressEventArgs(' ');
			Raise(tb, "OnKeyPress", space);
			// A plain space is left to the text box.
			Assert.IsFalse(space.Handled);
			Type(tb, " al");
			Press(tb, Keys.Control | Keys.Space, ' ');
			Assert.IsTrue(ListOpen);
			Type(tb, "b");
			// After "alb", albert is the only match left, so Enter inserts it.
			Press(tb, Keys.Enter, '\r');
			Assert.AreEqual("x alpha albert", tb.Text, "the one match left after typing is marked");
			Assert.IsFalse(ListOpen);
		}

		[Test]
		public void F4LookUpInRichTextBoxReplacesTypedWord()
		{
			RichTextBox rtb = Host(new RichTextBox());
			comboFormWizard.CreateIntelisenceComboForm(rtb, new TextChangeNotifier(rtb), Words, filterTools.startsWith);
			Type(rtb, "say ");
			Key(rtb, Keys.F4);
			Assert.IsTrue(ListOpen);
			Type(rtb, "be");
			Press(rtb, Keys.Enter, '\r');
			// F4 opens the list on the empty word after "say "; "be" leaves beta, and the caret
			// ends at 8, after it.
			Assert.AreEqual("say beta", rtb.Text);
			Assert.AreEqual(8, rtb.SelectionStart);
			Assert.IsFalse(ListOpen);
		}

		[Test]
		public void FileSystemListShowsEntriesStartingWithTypedName()
		{
			string dir = Path.Combine(Path.GetTempPath(), "combo" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(Path.Combine(dir, "apricot"));
			File.WriteAllText(Path.Combine(dir, "Apple.txt"), "");
			File.WriteAllText(Path.Combine(dir, "banana.txt"), "");
			try
			{
				TextBox tb = Host(new TextBox());
				comboFormWizard.CreateFileSystemComboForm(tb);
				Type(tb, dir + "ap");
				List<string> listed = new List<string>();
				// Down is pressed until the text cycles back to what was typed, capped at 5 steps.
				// The expected entries are Apple.txt, matched regardless of case, and the apricot
				// folder, but not banana.txt.
				for (Key(tb, Keys.Down); tb.Text != dir + "ap" && listed.Count < 5; Key(tb, Keys.Down))
					listed.Add(tb.Text);
				CollectionAssert.AreEquivalent(new[] { Path.Combine(dir, "Apple.txt"), Path.Combine(dir, "apricot") }, listed);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		class CountingPopup : IcomboForm, IComboHelperUser
		{
			public int Relocations;
			public bool visible { get; private set; }
			public void Show(string s, System.Drawing.Rectangle r, System.Drawing.Font f, bool a) { visible = true; }
			public void Hide() { visible = false; }
			public void Relocate(System.Drawing.Rectangle r, System.Drawing.Font f) { Relocations++; }
			public void filterList(string s, bool a) { }
			public void ChangeSelection(int i) { }
			public void ChangeSelectionInPages(int i) { }
			public void Scroll(int i) { }
			public void SelectLastFilteredString() { }
			public int Count { get { return 0; } }
			public object this[int i] { get { return null; } }
			public void SetNewFilteredList(System.Collections.IList l) { }
			public void AddListener(ComboFormListener l) { }
			public System.Drawing.Rectangle GetComboRectangleAcordingToScreen() { return System.Drawing.Rectangle.Empty; }
		}

		[Test]
		public void PopupOpenedAgainFollowsAMoveOnce()
		{
			TextBox tb = Host(new TextBox());
			CountingPopup popup = new CountingPopup();
			ControlHelper helper = new ControlHelper(tb, new TextChangeNotifier(tb), popup, popup);
			// Three show and hide cycles before the last Show; one form move must give one
			// relocation, not one for each earlier show.
			for (int i = 0; i < 3; i++)
			{
				helper.Show("a", false);
				helper.Hide();
			}
			helper.Show("a", false);
			form.Location = new System.Drawing.Point(form.Left + 7, form.Top + 5);
			Application.DoEvents();
			Assert.AreEqual(1, popup.Relocations);
		}

		[Test]
		public void CsvSplitKeepsAnEmptyLastField()
		{
			// The quoted field keeps its space, and the trailing comma yields an empty third
			// field.
			Assert.AreEqual(new[] { "a", "b c", "" }, Framework.FrameWorkTypes.String.CSVSplit("a,\"b c\","));
		}

		class Recorder : ICopyEventListener
		{
			public string Calls = "";
			public void Copy() { Calls += "Copy "; }
			public void Paste() { Calls += "Paste "; }
			public void Cut() { Calls += "Cut "; }
		}

		[Test]
		public void CopyBridgePassesCopyCutAndPasteKeys()
		{
			Control c = new Control();
			Recorder r = new Recorder();
			new ControlCopyBridge(c).Add(r);
			foreach (Keys k in new[] { Keys.Control | Keys.C, Keys.Control | Keys.X, Keys.Control | Keys.V,
				Keys.Control | Keys.Insert, Keys.Shift | Keys.Delete, Keys.Shift | Keys.Insert })
				Assert.IsTrue(Key(c, k).Handled, k.ToString());
			Assert.IsFalse(Key(c, Keys.Control | Keys.A).Handled);
			Assert.AreEqual("Copy Cut Paste Copy Cut Paste ", r.Calls);
		}

		[Test]
		public void DecoratorSelectsWordAndBracketedSection()
		{
			TextBox tb = new TextBox();
			tb.Text = "foo barbaz qux";
			// The caret is at 5, inside "barbaz", so the word around it is selected.
			tb.Select(5, 0);
			TextBoxDecorator d = new TextBoxDecorator(tb);
			d.SelectEntireWord();
			Assert.AreEqual("barbaz", tb.SelectedText);
			Assert.IsTrue(d.CheckIfSelectionIsSeperated());
			tb.Text = "x(ab)y";
			tb.Select(3, 0);
			d.SelectEntireSection("(", ")");
			Assert.AreEqual("(ab)", tb.SelectedText);
		}

		[Test]
		public void ReplaceCaseInSensetiveReplacesAdjacentMatches()
		{
			// "xx" matches "XXXX" twice with no gap, giving "ayy"; an empty pattern inserts "Z"
			// before each character.
			Assert.AreEqual("ayy", Framework.FrameWorkTypes.String.ReplaceCaseInSensetive("aXXXX", "xx", "y"));
			Assert.AreEqual("ZaZbZc", Framework.FrameWorkTypes.String.ReplaceCaseInSensetive("abc", "", "Z"));
		}
	}
}
