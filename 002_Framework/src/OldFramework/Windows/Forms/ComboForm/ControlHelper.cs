/*
 * Keeps a popup list attached to a text-entry control. It shows the popup at a screen rectangle
 * taken from the user object, moves it when the control or any ancestor moves or resizes, and
 * hides it when focus leaves or the form deactivates. While the popup is visible, the arrow keys,
 * the paging keys and the mouse wheel drive the popup's selection. SelectTextAndReplaceIt writes a
 * chosen item into the companion text. As the popup's listener, it clears the form's AcceptButton
 * and CancelButton in ComboOpened and restores them in ComboClosed, so those buttons don't take
 * Enter and Escape in the meantime.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms.ComboForm
{
    public class ControlHelper : ComboFormListener
    {
        Control _control;
        ITextChangedNotifier textChangedManager;
        IcomboForm _comboForm;
        IComboHelperUser user;






        public bool visible
        {
            get
            {
                return _comboForm.visible;
            }
        }

        /// <summary>
        /// Set once the control is disposed; after that Show, Leave and Move do nothing.
        /// </summary>
        bool disposed = false;

        #region constructor and destructor

        public ControlHelper(Control control, ITextChangedNotifier TextChangedManager, IcomboForm comboForm, IComboHelperUser User)
        {
            user = User;
            _control = control;
            textChangedManager = TextChangedManager;
            _comboForm = comboForm;
            // Only the control itself is hooked here; Show hooks its ancestors and its form.
            _control.MouseWheel += new MouseEventHandler(_control_MouseWheel);
            _control.Leave += new EventHandler(_control_Leave);
            _control.KeyDown += new KeyEventHandler(_control_KeyDown);
            _control.Disposed += new EventHandler(_control_Disposed);
            _comboForm.AddListener(this);
        }

        #endregion

        #region interface

        /// <summary>
        /// True only during Show, so a Leave or Deactivate raised while the popup appears is
        /// ignored instead of hiding it at once.
        /// </summary>
        bool _opening = false;
        public void Show(string acordingToThisString, bool autoSelectFirstValue)
        {
            if (!disposed)
            {
                _opening = true;
                // Read before the popup is shown, so the change from hidden to shown below can be
                // detected.
                bool wasVisible = visible;
                _comboForm.Show(acordingToThisString, getMyRectangleAcordingToScreen(), _control.Font, autoSelectFirstValue);

                // Handlers are hooked only when the popup goes from hidden to shown, each once:
                // one hooked at an earlier showing is taken off first. Every ancestor is hooked so
                // the popup follows moves and resizes of any container, and hides when focus leaves.
                if (!wasVisible && visible)
                {
                    Control current;
                    for (current = _control; current != null; current = current.Parent)
                    {
                        current.LocationChanged -= new System.EventHandler(this._control_Move);
                        current.LocationChanged += new System.EventHandler(this._control_Move);
                        current.SizeChanged -= new EventHandler(this._control_Move);
                        current.SizeChanged += new EventHandler(this._control_Move);
                        current.Leave -= new EventHandler(this._control_Leave);
                        current.Leave += new EventHandler(this._control_Leave);
                    }
                    Form f = _control.FindForm();
                    // Deactivation of the form, such as switching to another window, also goes to
                    // the Leave handler and hides the popup.
                    f.Deactivate -= new System.EventHandler(this._control_Leave);
                    f.Deactivate += new System.EventHandler(this._control_Leave);
                }
                _opening = false;
            }
        }

        public bool Hide() //returns true if it was visible and now not
        {
            if (visible)
            {
                _comboForm.Hide();
                return true;//was visible and now not
            }
            return false;
        }
        #endregion

        #region internal

        private Rectangle getMyRectangleAcordingToScreen()
        {
            return user.GetComboRectangleAcordingToScreen();
        }


        public Rectangle getRectangleAcordingToControlDimantions()
        {
            // Location is in the parent's coordinates, so the parent converts it to the screen; a
            // control with no parent throws here.
            return _control.Parent.RectangleToScreen(new Rectangle(_control.Location, _control.Size));
        }

        public Rectangle getMyRichTextRectangleAcordingToScreenAndChar(int charIndex)
        {
            // Throws InvalidCastException unless the control is a RichTextBox. The rectangle
            // starts at the character's client position, is 200 wide and one font line high, and
            // the control converts it to screen coordinates.
            Rectangle rect = new Rectangle(((RichTextBox)_control).GetPositionFromCharIndex(charIndex),
                new Size(200, _control.Font.Height));
            return _control.RectangleToScreen(rect);
        }





        /// <summary>
        /// Replaces the text from startingFromHere up to the end of the selection with the item's
        /// text and puts the caret after it. Example: text "hello wor", start 6, caret at 9 with no
        /// selection: "wor" is removed and "world" inserted, giving "hello world" with the caret at
        /// 11. startingFromHere must not exceed the selection end, or Remove throws.
        /// </summary>
        public void SelectTextAndReplaceIt(object selectedObject, int startingFromHere)
        {
            ITextChangedNotifier companionTextBox = textChangedManager;
            String s;
            s = companionTextBox.Text;
            String t;
            // An IComboFormPresentableObject supplies its resultString; any other object supplies
            // its ToString.
            t = selectedObject is IComboFormPresentableObject ? ((IComboFormPresentableObject)selectedObject).resultString : selectedObject.ToString();
            Hide();
            int endingHere = companionTextBox.SelectionStart + companionTextBox.SelectionLength;
            s = s.Remove(startingFromHere, endingHere - startingFromHere);
            s = s.Insert(startingFromHere, t);
            companionTextBox.SetText(s, startingFromHere + t.Length, 0);
        }


        #endregion
        #region Control Events

        /// <summary>
        /// Hooked to the Leave of the control and its ancestors and to the form's Deactivate.
        /// </summary>
        private void _control_Leave(object sender, EventArgs e)
        {
            if (_opening)
                return;

            if (!disposed)
            {
                Hide();
            }
        }

        private void _control_Move(object sender, EventArgs e)
        {
            if (!disposed)
            {
                // Asks the user object for a fresh rectangle, since a move of any ancestor changes
                // the control's screen position.
                _comboForm.Relocate(getMyRectangleAcordingToScreen(), _control.Font);
            }
        }

        private void _control_MouseWheel(object sender, MouseEventArgs e)
        {
            if (visible)
            {
                // Delta is 120 per notch and the division is integer: Delta 240 with 3 scroll
                // lines gives 6, passed as -6. A Delta below 120 gives 0 and no scroll.
                Int32 linesToScroll = e.Delta / 120 * SystemInformation.MouseWheelScrollLines;
                _comboForm.Scroll(-linesToScroll);
            }
        }

        private void _control_KeyDown(object sender, KeyEventArgs e)
        {
            if (visible && !e.Handled)
            {
                // Marked handled up front; keys that aren't listed fall to default and go back to
                // the control.
                e.Handled = true;
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        _comboForm.ChangeSelection(-1);
                        break;
                    case Keys.Down:
                        _comboForm.ChangeSelection(1);
                        break;
                    case Keys.PageUp:
                        _comboForm.ChangeSelectionInPages(-1);
                        break;
                    case Keys.PageDown:
                        _comboForm.ChangeSelectionInPages(1);
                        break;
                    case Keys.Right:
                    default:
                        e.Handled = false;
                        break;
                }
            }
        }

        private void _control_Disposed(object sender, EventArgs e)
        {
            disposed = true;
        }
        #endregion

        #region ComboFormListener Members
        /// <summary>
        /// The form's buttons as saved by ComboOpened; null until it runs.
        /// </summary>
        IButtonControl oldAcceptButtonOnForm;
        IButtonControl oldCancelButtonOnForm;
        public void ComboOpened()
        {
           Form origForm = _control.FindForm();
           oldAcceptButtonOnForm = origForm.AcceptButton;
            origForm.AcceptButton = null;
            oldCancelButtonOnForm = origForm.CancelButton;
            origForm.CancelButton = null;
        }

        public void ComboClosed()
        {
           Form origForm = _control.FindForm();
           origForm.AcceptButton =  oldAcceptButtonOnForm;
            origForm.CancelButton = oldCancelButtonOnForm;
        }
        #endregion
    }
}
