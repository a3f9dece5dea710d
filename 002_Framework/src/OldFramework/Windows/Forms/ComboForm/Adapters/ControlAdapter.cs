using System.Collections;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms.ComboForm.Adapters
{
	/// <summary>
	/// when a control needs a drop down control, this class may be used in order to register to the text change of
	/// the control, and to display a drop down list. 
	/// </summary>
	public class ControlAdapter : IcomboFormContainer, IComboHelperUser, ITextChangedListener
	{
		private Control _control;
		private ITextChangedNotifier textChangedManager;
		private IcomboForm _comboForm;
		private ControlHelper helper;
		/// <summary>
		/// Set when KeyDown has handled Enter or Escape, so the KeyPress that follows the same
		/// keystroke is swallowed.
		/// </summary>
		private bool wasEnterCatchedAndHandledInKeyDown = false;
		/// <summary>
		/// Keys that open the drop-down while it is closed.
		/// </summary>
		private ArrayList keyList = new ArrayList();
		/// <summary>
		/// Text last used to filter the list, so that unchanged text does not filter again.
		/// </summary>
		private string lastText = "";
		public ControlAdapter(Control Control, 
						ITextChangedNotifier TextChangedManager, 
						IFilterServer filterServer)
		{
			//I create the combo form in order to display a comobo box.
			_comboForm = new comboForm(this, filterServer);
			textChangedManager = TextChangedManager;
			init(Control);
		}

		public ControlAdapter(Control Control, 
			ITextChangedNotifier TextChangedManager, 
			IcomboForm comboForm)
		{
			_comboForm = comboForm;
			textChangedManager = TextChangedManager;
			init(Control);
		}

		public void Show()
		{
			helper.Show(textChangedManager.Text, false);
		}
		public void Add(Keys KeyToOpen)
		{
			keyList.Add(KeyToOpen);
		}
		private void init(Control Control)
		{
			_control = Control;
			//I register to the text changed.
			textChangedManager.RegisterListenerForTextChanges(this);
			//I regietr to the keydown event for handling key strokes.
			_control.KeyPress += new KeyPressEventHandler(_control_KeyPress);
			_control.KeyDown += new KeyEventHandler(_control_KeyDown);
			_control.Focus();

			// The helper is created last, after the event handlers, so it must exist before any
			// key or text event arrives.
			helper = new ControlHelper(_control, textChangedManager, _comboForm, this);
		}

		private void _control_KeyPress(object sender, KeyPressEventArgs e)
		{
			/// the enter i perform here if I regietred it in key 
			/// stoke before on keyDown.
			if(wasEnterCatchedAndHandledInKeyDown)
			{
				//if Enter was pressed, I silence here and mark I was here.
				wasEnterCatchedAndHandledInKeyDown = false;
				e.Handled = true;
				return;
			}

			// While the list is shown, Enter and Escape close it and other characters go on to the
			// control.
			if(helper.visible)
			{
				e.Handled = true;
				switch(e.KeyChar)
				{
					case (char)Keys.Enter:
						//if Enter was pressed
						helper.Hide();
						break;
					case (char)Keys.Escape:
						//if ESC was pressed
						helper.Hide();
						break;
					default:
						e.Handled = false;
						return;
				}
			}
		}
		#region IcomboFormContainer Members


		public void MarkValue(object thisValue)
		{
			// The false passed with the text is used whenever the text is written from here.
			textChangedManager.SetText(thisValue.ToString(), false);
		}

		#endregion
		#region IcomboFormContainer Members

		public void SelectValue(object thisValue)
		{
			MarkValue(thisValue);
		}

		#endregion

		#region IcomboFormContainer Members

		public void Focus()
		{
			_control.Focus();
		}

		#endregion
		#region IcomboFormContainer Members

		public void reset(string lastFilteredString)
		{
			textChangedManager.SetText(lastFilteredString, false);
		}

		#endregion
		#region IComboHelperUser Members


		public Rectangle GetComboRectangleAcordingToScreen()
		{
			return helper.getRectangleAcordingToControlDimantions();
		}

		#endregion

		private void _control_KeyDown(object sender, KeyEventArgs e)
		{
			// A key already handled by an earlier handler is left alone.
			if (e.Handled) /// if the key was handled, no one else should do anything here
				return;

			if(helper.visible)
			{
				//if the conbox is already on the screen.
				e.Handled = true;	// it means the key was handled here for now
				switch(e.KeyCode)
				{
					case Keys.Enter:
						// Hiding here closes the list before KeyPress runs, so without the flag
						// KeyPress would see the list hidden and pass the Enter on.
						wasEnterCatchedAndHandledInKeyDown = true;
						helper.Hide();
						break;
					case Keys.Escape:
						wasEnterCatchedAndHandledInKeyDown = true;	/// this wont let the keypress
						/// event handle the esc
						helper.Hide();
						break;
					default:
						e.Handled = false ; //allow everyone else to handle this key
						break;
				}
			}
			else 
			{
				// Opening keys act only while the list is closed.
				if(keyList.Contains(e.KeyCode))
				{
					Show();
				}
			}
		}

		#region ITextChangedListener Members

		public void TextChanged()
		{
			// Text written while the control lacks focus does not open the list.
			if (!_control.Focused) 
				return;
			
			Show();
			if(helper.visible)
			{
				// Filtering happens only when the text really differs from the text last filtered.
				if(textChangedManager.Text != lastText)
				{
					lastText = textChangedManager.Text;
					///Refresh list
					_comboForm.filterList(textChangedManager.Text, false);
				}
			}
		}

		#endregion
	}
}
