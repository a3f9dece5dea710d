/*
 * Tests the variable types. Their values are edited in OK/Cancel dialogs, written to and read from
 * a SerializationInfo, and loaded and saved by name through VariableManager; ArrayVar listeners,
 * page margins and rounding are also checked. Show hooks Application.Idle to run an edit on the
 * modal dialog once it is open and then click a named button. Store is a string dictionary that
 * serves as both saver and loader. PageOf applies a PageSettingsVar to a new PrintDocument to read
 * back its margins.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Framework.UI;
using Framework.UI.WindowsForms;
using Framework.Variables;
using NUnit.Framework;

namespace Framework.Tests
{
	// PageSettingsVar reads the default printer: the cups-pdf stand-in (README, Stand-ins).
	[TestFixture]
	public class VariablesTests
	{
		[SetUp]
		public void SetUp()
		{
			UndoClass.Reset();
		}

		static SerializationInfo NewInfo()
		{
			return new SerializationInfo(typeof(object), new FormatterConverter());
		}

		static T[] All<T>(System.Windows.Forms.Control c) where T : System.Windows.Forms.Control
		{
			// Controls are collected depth first, each one before its children, and this order
			// decides which box is boxes[0] and so on.
			return c.Controls.Cast<System.Windows.Forms.Control>()
				.SelectMany(x => (x is T ? new[] { (T)x } : new T[0]).Concat(All<T>(x))).ToArray();
		}

		// Shows the dialog; once it is up, edit runs on it and the button with that text is clicked.
		static bool Show(DialogOkCancelForm dialog, Action<Form> edit, string button)
		{
			EventHandler idle = null;
			idle = delegate
			{
				// Only a modal form counts, so the handler waits until ShowDialog has the dialog
				// up.
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal);
				if (f == null) return;
				// The handler unhooks itself before editing, so it runs once even though Idle
				// keeps firing.
				Application.Idle -= idle;
				edit(f);
				All<Button>(f).First(b => b.Text == button).PerformClick();
			};
			Application.Idle += idle;
			return dialog.ShowDialog();
		}

		static void Type(TextBox box, string text)
		{
			// The box is focused before typing, so focusing the next box leaves this one; the
			// checks in the dialog show that values are taken as each box loses focus.
			box.Focus();
			box.Text = text;
		}

		static PageSettings PageOf(PageSettingsVar p)
		{
			PrintDocument doc = new PrintDocument();
			p.Apply(doc);
			return doc.DefaultPageSettings;
		}

		[Test]
		public void DialogKeepsEditsOnOkAndCancelBringsThemBack()
		{
			DecimalVar dec = new DecimalVar("Price", 1m, 2);
			FloatVar flt = new FloatVar("Ratio", 0.5f, 1);
			ColorVar color = new ColorVar("Colour", Color.Black);
			PointVar point = new PointVar("Place", new Point(1, 2));
			SizeFVar size = new SizeFVar("Size", new SizeF(3, 4), 1);
			ObjectVar pick = ObjectVar.Create("Pick", "a", new[] { "a", "b", "c" });
			PageSettingsVar page = new PageSettingsVar("Page");
			DisplayableVariable[] vars = { dec, flt, color, point, size, pick, page };
			Action kept = delegate
			{
				// After OK: 1.016 at two places is 1.02, and 2.26 at one place is 2.3. The point's
				// Y becomes 7 and the size's height 9.5. A top margin typed as 30 reads back as
				// 118 in PrintDocument's hundredths of an inch; the option picked is "c".
				Assert.AreEqual(new object[] { 1.02m, 2.3f, Color.Red, new Point(1, 7), new SizeF(3, 9.5f), "c", 118, false },
					new object[] { dec.Val, flt.Val, color.Val, point.Val, size.Val, pick.Val, PageOf(page).Margins.Top, PageOf(page).Landscape });
			};

			Assert.IsTrue(Show(Forms.GetOkCancelForm("Edit", vars), delegate(Form f)
			{
				TextBox[] boxes = All<TextBox>(f);
				// decimal, float, colour, point X/Y, size X/Y, then the four margins
				Assert.AreEqual(11, boxes.Length);
				ComboBox[] combos = All<ComboBox>(f);
				Assert.AreEqual(new[] { "a", "b", "c" }, combos[0].Items.Cast<object>().Select(o => o.ToString()).ToArray());
				Type(boxes[0], "1.016");
				Type(boxes[1], "2.26");
				Type(boxes[2], "Red");
				// boxes[4] is the point's Y, boxes[6] the size's height and boxes[7] the margin
				// that reads back as Top.
				Type(boxes[4], "7");
				Type(boxes[6], "9.5");
				Type(boxes[7], "30");
				combos[0].SelectedIndex = 2;
			}, "OK"));
			kept();

			Assert.IsFalse(Show(Forms.GetOkCancelForm("Edit", vars), delegate(Form f)
			{
				TextBox[] boxes = All<TextBox>(f);
				Type(boxes[0], "5");
				// Text that is not a number is refused: once focus leaves, the box shows 2.3
				// again.
				Type(boxes[1], "not a number");
				Type(boxes[2], "Blue");
				Type(boxes[3], "5");
				Type(boxes[5], "5");
				Type(boxes[7], "5");
				All<ComboBox>(f)[0].SelectedIndex = 0;
				// The check box is the landscape setting, which kept then expects to be false
				// again after Cancel.
				All<CheckBox>(f)[0].Checked = true;
				boxes[0].Focus();
				Assert.AreEqual("2.3", boxes[1].Text);
				// Edits reach the variables while the dialog is still open; Cancel then brings all
				// of them back, as kept checks.
				Assert.AreEqual(new object[] { 5m, Color.Blue, new Point(5, 7), "a" }, new object[] { dec.Val, color.Val, point.Val, pick.Val });
			}, "Cancel"));
			kept();
		}

		[Test]
		public void EachVariableReadsBackWhatItWroteAndAManagerUnderTheirNames()
		{
			PageSettingsVar page = new PageSettingsVar("Page");
			// With the prefix "Page", the keys read are "Page topMargin" and "Page landscape".
			page.LoadFrom(new Store { { "Page topMargin", "30" }, { "Page landscape", "True" } }, "Page");
			Variable[] written = { new DecimalVar("d", 1.5m, 2), new FloatVar("f", 2.5f), new ColorVar("c", Color.Green),
				new PointVar("p", new Point(3, 4)), new SizeFVar("s", new SizeF(5, 6)), ObjectVar.Create("o", "y", new[] { "x", "y" }), page };
			DecimalVar d = new DecimalVar("d", 0m, 2);
			FloatVar fl = new FloatVar("f", 0f);
			ColorVar c = new ColorVar();
			PointVar p = new PointVar("p", Point.Empty);
			SizeFVar s = new SizeFVar("s", SizeF.Empty);
			ObjectVar o = ObjectVar.Create("o", "x", new[] { "x", "y" });
			PageSettingsVar g = new PageSettingsVar("Page");
			Variable[] read = { d, fl, c, p, s, o, g };
			SerializationInfo info = NewInfo();
			for (int i = 0; i < written.Length; i++)
				written[i].Serialize(info, "v" + i);
			for (int i = 0; i < read.Length; i++)
				read[i].DeSerialize(info, "v" + i);
			Assert.AreEqual(new object[] { 1.5m, 2.5f, Color.Green, new Point(3, 4), new SizeF(5, 6), "y", 118, true },
				new object[] { d.Val, fl.Val, c.Val, p.Val, s.Val, o.Val, PageOf(g).Margins.Top, PageOf(g).Landscape });

			info = NewInfo();
			// The manager takes pairs of variable and name, and each variable serializes under its
			// name, so new variables paired with the same names read the values back.
			new VariableManager(written[0], "a", written[2], "b").Serialize(info);
			d = new DecimalVar("d", 0m);
			c = new ColorVar();
			new VariableManager(d, "a", c, "b").DeSerialize(info);
			Assert.AreEqual(new object[] { 1.5m, Color.Green }, new object[] { d.Val, c.Val });
			// A variable with no name after it makes the argument list uneven, which throws.
			Assert.Throws<Framework.FrameWorkTypes.Exception>(delegate { new VariableManager(d, "a", c); });
		}

		/// <summary>
		/// GetString uses the indexer, so asking for a key that was never stored throws
		/// KeyNotFoundException.
		/// </summary>
		class Store : System.Collections.Generic.Dictionary<string, string>, Framework.Storage.Saver, Framework.Storage.Loader
		{
			public void AddString(string name, string val) { this[name] = val; }
			public void AddDateTime(string name, DateTime val) { this[name] = val.ToString("o"); }
			public string GetString(string name) { return this[name]; }
			public DateTime GetDateTime(string name) { return DateTime.Parse(this[name]); }
		}

		[Test]
		public void AManagerLoadsAndSavesDecimalExpressionAndPageSettingsUnderTheirNames()
		{
			// A page setting's keys are the manager's name for it, a space, then the property.
			Store stored = new Store { { "d", "1.25" }, { "e", "1 + 2" }, { "p pageSize", "Letter" }, { "p landscape", "True" },
				{ "p topMargin", "30" }, { "p leftMargin", "10" }, { "p rightMargin", "19" } };
			DecimalVar d = new DecimalVar("d", 0m, 2);
			ExpressionVar e = new ExpressionVar("e");
			PageSettingsVar p = new PageSettingsVar("p");
			VariableManager manager = new VariableManager(d, "d", e, "e", p, "p");
			manager.LoadFrom(stored);
			// The expression text "1 + 2" is evaluated on load to 3.
			Assert.AreEqual(new object[] { 1.25m, 3m, 118, true }, new object[] { d.Val, e.Val, PageOf(p).Margins.Top, PageOf(p).Landscape });
			Store saved = new Store();
			manager.SaveTo(saved);
			// Saving writes every loaded key back and also a bottom margin of 25 that was not
			// loaded, so the input gets that entry before the two are compared as sets.
			stored.Add("p bottomMargin", "25");
			CollectionAssert.AreEquivalent(stored, saved);
		}

		class Counter : VariableChangeListener
		{
			public int Count;
			public void ValueChanged()
			{
				Count++;
			}
		}

		[Test]
		public void ArrayVarTellsItsListenersAndObjectVarOptionsFollowIt()
		{
			ArrayVar list = ArrayVar.Create("Names");
			Counter counter = new Counter();
			list.AddChangeListener(counter);
			list.Add("x");
			list.Add("y");
			list.Remove("x");
			// Each Add and Remove calls the listener once: three calls.
			Assert.AreEqual(3, counter.Count);
			Assert.AreEqual(new[] { "y" }, list.Cast<object>().ToArray());

			// The ObjectVar takes its options from the ArrayVar and follows changes to it.
			ObjectVar pick = ObjectVar.Create("Pick", "y", list);
			using (Form f = new Form())
			{
				ControlBridgeToArea area = new ControlBridgeToArea(f);
				area.Add(pick);
				area.Apply();
				f.Show();
				ComboBox combo = All<ComboBox>(f)[0];
				list.Add("z");
				Assert.AreEqual(new[] { "y", "z" }, combo.Items.Cast<object>().Select(i => i.ToString()).ToArray());
				// After the list grows, the selection stays on "y", which is still index 0.
				Assert.AreEqual(0, combo.SelectedIndex);
				list.Clear();
				Assert.AreEqual(0, combo.Items.Count);
				// Clear is recorded as one undo step, and undoing it brings back both items.
				UndoClass.UndoManager.Undo();
				Assert.AreEqual(2, combo.Items.Count);
				// The count goes from 3 to 6: one each for adding "z", for Clear and for the undo.
				Assert.AreEqual(6, counter.Count);
			}
		}

		[Test]
		public void PageSettingsApplyGivesTheMarginsInHundredthsOfAnInch()
		{
			Margins m = PageOf(new PageSettingsVar("Page")).Margins;
			// The default margins come out as 74 left and right and 98 top and bottom.
			Assert.AreEqual(new[] { 74, 74, 98, 98 }, new[] { m.Left, m.Right, m.Top, m.Bottom });
		}

		[Test]
		public void RoundedValueAlreadyHeldChangesNothingSoTheSizeHeightBindingEnds()
		{
			FloatVar f = new FloatVar("f", 0.5f, 1);
			// 0.54 at one place rounds to 0.5, the value already held, so no change and no undo
			// step is recorded.
			f.Val = 0.54f;
			Assert.IsFalse(UndoClass.UndoManager.CanUndo);

			SizeFVar size = new SizeFVar("Size", new SizeF(1, 2), 2);
			DialogOkCancelForm dialog = Forms.GetOkCancelForm("Size");
			// Only the height box is put on the dialog, so the first TextBox is the height.
			size.DisplayHeight(dialog);
			Show(dialog, delegate(Form form)
			{
				TextBox height = All<TextBox>(form)[0];
				// The box shows the new height rounded to two places, 3.456 to 3.46. Because that
				// rounded value is already held, showing it changes nothing further, and typing 4
				// then sets the height to 4.
				size.Height = 3.456f;
				Assert.AreEqual("3.46", height.Text);
				Type(height, "4");
			}, "OK");
			Assert.AreEqual(4f, size.Height);
		}
	}
}
