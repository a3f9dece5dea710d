/*
 * Relays a text box's TextChanged event to registered listeners and gives read access to the box's
 * text and selection. SetText with false raises a flag around the assignment, so the event fired
 * while Text is being set is dropped by the handler. Listeners are called in the order they were
 * registered.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms.ComboForm
{
	/// <summary>
	/// Tells the registered listeners of each change of a text box's text, except the changes
	/// written with SetText(text, false).
	/// </summary>
	public class TextChangeNotifier : ITextChangedNotifier
	{
		TextBoxBase _textBox;
		ArrayList _listeners = new ArrayList();
		bool _silent;

		public TextChangeNotifier(TextBoxBase textBox)
		{
			_textBox = textBox;
			_textBox.TextChanged += new EventHandler(_textBox_TextChanged);
		}

		public string Text {get{return _textBox.Text;}}
		public int SelectionStart {get{return _textBox.SelectionStart;}}
		public int SelectionLength {get{return _textBox.SelectionLength;}}

		public void SetText(string text, bool notifyListeners)
		{
			// The flag has to be up before Text is assigned, because the box raises TextChanged
			// during that assignment.
			_silent = !notifyListeners;
			_textBox.Text = text;
			_silent = false;
		}

		/// <summary>
		/// This overload always notifies. The selection is applied after the text, so it refers to
		/// the new text.
		/// </summary>
		public void SetText(string text, int selectionStart, int selectionLength)
		{
			_textBox.Text = text;
			_textBox.Select(selectionStart, selectionLength);
		}

		public void RegisterListenerForTextChanges(ITextChangedListener listener)
		{
			_listeners.Add(listener);
		}

		private void _textBox_TextChanged(object sender, EventArgs e)
		{
			if (!_silent)
				foreach (ITextChangedListener l in _listeners)
					l.TextChanged();
		}
	}
}
