/*
 * Shows a filtered pick list for the word being typed at the caret of a RichTextBox. F4 opens it
 * and records the caret as the word start. Each text change then refilters the list with the text
 * from that start to the caret. A candidate marked through MarkValue is committed by Enter, space,
 * comma or SelectValue, and the ControlHelper replaces the text from the word start.
 */
using System.Drawing;
using System.Windows.Forms;
using Framework.UI.WindowsForms;



namespace Framework.OldFramework.Windows.Forms.ComboForm.Adapters
{
	///<DESIGN> adapter </DESIGN>
	public class InTextLookUp : IcomboFormContainer, IComboHelperUser, ITextChangedListener
	{
		public InTextLookUp (RichTextBox Control, ITextChangedNotifier TextChangedManager, IFilterServer filterServer)
		{
			// Builds its own combo form and passes this adapter as its container, so the form can
			// call back MarkValue, SelectValue and reset.
			_comboForm = new comboForm(this, filterServer);
			textChangedManager = TextChangedManager;
			init(Control);
		}

		private RichTextBox _control;
		private IcomboForm _comboForm;
		private ControlHelper helper;
		private object _selectedObject;
		private ITextChangedNotifier textChangedManager;
		private int _currentWordStart;
		private string lastFilteredSTring = string.Empty;
	
		public InTextLookUp(RichTextBox Control, ITextChangedNotifier TextChangedManager, IcomboForm comboForm)
		{
			_comboForm = comboForm;
			textChangedManager = TextChangedManager;
			init(Control);
		}

		private void init(RichTextBox Control)
		{
			_control = Control;
			textChangedManager.RegisterListenerForTextChanges(this);

			_control.KeyDown += new KeyEventHandler(_control_KeyDown);
			_control.KeyPress += new KeyPressEventHandler(_control_KeyPress);
			_control.Focus();
			// The helper is created last because it needs the control, the notifier and the combo
			// form already in place.
			helper = new ControlHelper(_control, textChangedManager, _comboForm, this);
		}

		private void Show()
		{
			if (!helper.visible)
			{
				// The caret position at opening becomes the word start, so the first filter string
				// is empty.
				_currentWordStart = _control.SelectionStart;
				helper.Show(GetFilterString(),  true);
			}
		}

		public bool Hide()
		{
			return helper.Hide();
		}

		public bool Select()
		{
			if (helper.visible)
			{
				SelectIntelisense();
				return true;
			}
			else
				return false;
		}

		private string GetFilterString()
		{
			// With word start 10 and caret 13 the filter is the three characters at 10..12; if the
			// caret moves before the start, the previous filter string is returned.
			if (_control.SelectionStart >= _currentWordStart)
				lastFilteredSTring = _control.Text.Substring(_currentWordStart, _control.SelectionStart - _currentWordStart);
			
			return lastFilteredSTring;
		}
		private void _control_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (helper.visible)
			{
				// While the list is open, keys are swallowed unless a case below releases them.
				e.Handled = true;
				switch (e.KeyChar)
				{
					// Space and comma commit the marked value and are still typed after it.
					case ' ':
					case ',':
						e.Handled = false;
						SelectIntelisense();
						break;
					case '\r':
						SelectIntelisense();
						break;
					case (char)Keys.Escape:
						helper.Hide();
						break;
					default:
						e.Handled = false;
						break;
				}
			}
		}

		private void _control_KeyDown(object sender, KeyEventArgs e)
		{
			// Return is marked handled here while the list is open; the commit itself happens in
			// KeyPress on '\r'.
			if (helper.visible && e.KeyCode == Keys.Return)
				e.Handled = true;
			if (!helper.visible && e.KeyCode == Keys.F4 && e.Modifiers == Keys.None)
			{
				e.Handled = true;
				Show();
			}
		}

		private void SelectIntelisense()
		{
			// Does nothing until a value has been marked.
			if (_selectedObject != null)
				helper.SelectTextAndReplaceIt(_selectedObject, _currentWordStart);
		}

		public void MarkValue(object thisValue)
		{
			_selectedObject = thisValue;
		}

		public void SelectValue(object thisValue)
		{
			MarkValue(thisValue);
			SelectIntelisense();
		}

		public void Focus()
		{
			_control.Focus();
		}

		public void reset(string lastFilteredString)
		{
			// Clearing the mark makes later commits do nothing until a new value is marked.
			_selectedObject = null;
		}

		public Rectangle GetComboRectangleAcordingToScreen()
		{
			return helper.getMyRichTextRectangleAcordingToScreenAndChar(_currentWordStart);
		}

		#region ITextChangedListener Members

		public void TextChanged()
		{
			if (helper.visible)
			{
				_comboForm.filterList(GetFilterString(), true);
			}
		}

		#endregion
	}
}
