/*
 * Lets a text box act as a combo form container by forwarding open keys, Show, Focus and value
 * marking to a ControlAdapter. That adapter also gets the text-change notifier and a comboForm
 * built from this adapter and the filter server. SelectValue and reset both go through MarkValue,
 * which afterwards puts the caret at the end of the box's text.
 */
using System.Windows.Forms;

using Framework.FormEditor;
namespace Framework.OldFramework.Windows.Forms.ComboForm.Adapters
{
	public class TextControlAdapter: IcomboFormContainer
	{
		private TextBoxBase _textBox;
		private ControlAdapter _comboFormControlAdapter;


		public TextControlAdapter(TextBoxBase textBox, ITextChangedNotifier TextChangedManager, IFilterServer filterServer)
		{
			_textBox = textBox;
			_comboFormControlAdapter = new ControlAdapter(_textBox,TextChangedManager, new comboForm(this, filterServer));
		}		

		public void Add(Keys KeyToOpen)
		{
			_comboFormControlAdapter.Add(KeyToOpen);
		}


		public void Show()
		{
			_comboFormControlAdapter.Show();
		}
		
		public void MarkValue(object thisValue)
		{
			_comboFormControlAdapter.MarkValue(thisValue);
			_textBox.SelectionStart = _textBox.Text.Length;
		}

		public void SelectValue(object thisValue)
		{
			MarkValue(thisValue);
		}

		public void Focus()
		{
			_comboFormControlAdapter.Focus();
		}

		public void reset(string lastFilteredString)
		{
			MarkValue(lastFilteredString);
		}

	}
}
