/*
 * Adds word completion to a TextBox. Ctrl+Space filters a combo list by the word ending at the
 * caret, then either inserts the only match at once or shows the list through a ControlHelper.
 * While the list is visible, typing refilters it, Space, comma or Enter replace that word with the
 * marked value, and Escape hides the list. The current pick lives in _selectedObject.
 */
using System.Windows.Forms;
using System;
using System.Drawing ;
using Framework;
using Framework.OldFramework.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms.ComboForm.Adapters
{
public class TextIntelisenseAdapter : IcomboFormContainer ,IComboHelperUser{
		
		private System.Windows.Forms.TextBox  _control;
		private ITextChangedNotifier textChangedManager;
		private IcomboForm _comboForm;
		private ControlHelper helper;
		private object _selectedObject ;
		
		public TextIntelisenseAdapter(System.Windows.Forms.TextBox Control, ITextChangedNotifier TextChangedManager, IFilterServer filterServer)
		{
			_comboForm =new comboForm (this,filterServer);
			// textChangedManager must be set before init, which hands it to the ControlHelper.
			textChangedManager = TextChangedManager;
			init (Control);
		}
		public TextIntelisenseAdapter(System.Windows.Forms.TextBox Control, ITextChangedNotifier TextChangedManager, IcomboForm comboForm)
		{
			_comboForm = comboForm;
			textChangedManager = TextChangedManager;
			init (Control);
		}
		private void init(TextBox Control){
			_control = Control ;
			_control.KeyDown +=new KeyEventHandler(_control_KeyDown);
			_control.KeyPress +=new KeyPressEventHandler(_control_KeyPress);
			_control.TextChanged +=new EventHandler(_control_TextChanged);
			helper = new ControlHelper(_control,textChangedManager,_comboForm,this);
			_control.Focus();
		}
		/// <summary>
		/// Walks back from the end of the selection until it reaches a separator or the start of
		/// the text, so selected characters count too. With "ab cd" and the caret after d, if space
		/// is a separator, the result is "cd".
		/// </summary>
		private string GetFilterString(){	
			string result = "";
			int selectionEnd = _control.SelectionStart + _control.SelectionLength;
			for (int i = selectionEnd ; i > 0 ; i -- ){
				if (Framework.FrameWorkTypes.String.IsSeperatorChar (_control.Text[i-1]))break;
				result = _control.Text[i-1]+result;
			}
			return result;
			
		}
		
		private void Show(){
			_comboForm.filterList(GetFilterString(),true);
			// A single match is inserted at once, without showing the list.
			if (_comboForm.Count == 1){
				_selectedObject = _comboForm[0];
				SelectIntelisense();
				return ;
			}
			helper.Show(GetFilterString(),true);
		}
		private void _control_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Swallows the key press produced by Ctrl+Space (a space, or '\0' under Mono), whose
			// KeyDown already opened the list.
			if ((e.KeyChar == ' ' || e.KeyChar == '\0') && _ignoreSpace ){
				e.Handled = true;
				_ignoreSpace = false ;
				return ;
			}
			if (helper.visible){
				e.Handled = true ;
				switch (e.KeyChar )
				{
					// Space and comma insert the pick and still reach the TextBox, so the
					// separator is typed after the inserted word.
					case ' ' :
					case ',' :
						e.Handled = false ;
						SelectIntelisense();
						break;
					// Enter inserts the pick and is swallowed; if nothing is marked, it is only
					// swallowed.
					case '\r':
						SelectIntelisense();
						break;
					case (char)Keys.Escape: //Esc 
						helper.Hide();
						break;
					default :
						e.Handled = false;
						break;
				}
			}

		}

		private void _control_TextChanged(object sender, EventArgs e)
		{
			if (helper.visible ){
				_comboForm.filterList (GetFilterString(),true);
			}
		}
		/// <summary>
		/// Covers exactly one character: set by KeyDown and cleared by the first matching KeyPress.
		/// </summary>
		private bool _ignoreSpace;
		private void _control_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Space) && e.Control){
				Show();
				e.Handled = true ;
				_ignoreSpace = true ;
			}

		}
		
		private void SelectIntelisense(){
			if (_selectedObject != null){ 
				// Hiding first means the TextChanged events raised by the two Text assignments
				// below do not refilter the list.
				helper.Hide();
				object o = _selectedObject ;

				int selectionEnd = _control.SelectionStart + _control.SelectionLength;
				int start = selectionEnd ;
				for (;start >0 ;start -- ){
					if (Framework.FrameWorkTypes.String.IsSeperatorChar(_control.Text[start-1]))break;
				}
				// Example: for "x fo" with the caret at 4, if space is a separator, start is 2.
				// The two characters are removed, "foo" is inserted, and the caret lands at 5.
				_control.Text = _control.Text.Remove(start,selectionEnd-start);
				_control.Text = _control.Text.Insert(start,o.ToString());
				_control.SelectionStart = start + o.ToString().Length;
				_control.SelectionLength = 0 ;
			}
		}
		
		public void MarkValue(object thisValue)
		{
			_selectedObject = thisValue ;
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
			// The argument is ignored; only the pick is cleared.
			_selectedObject = null ;
		}
		public Rectangle GetComboRectangleAcordingToScreen()
		{
			return helper.getRectangleAcordingToControlDimantions();
		}
	}
}
