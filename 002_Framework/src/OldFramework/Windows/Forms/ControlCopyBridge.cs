/*
 * Turns clipboard shortcuts pressed on one control into Copy, Cut and Paste calls, sent to each
 * registered listener in the order added. Ctrl+C and Ctrl+Insert copy, Ctrl+X and Shift+Delete
 * cut, Ctrl+V and Shift+Insert paste; any other key is left unhandled for the control. The bridge
 * is itself a listener, so its methods can also be called directly to broadcast.
 */
using System.Windows.Forms;
using System.Collections;

namespace Framework.OldFramework.Windows.Forms
{
	public class ControlCopyBridge:ICopyEnabled,ICopyEventListener 
	{
		readonly Control _control;
		/// <summary>
		/// Listeners in the order added; a listener added twice is called twice, and Remove takes
		/// out only its first occurrence.
		/// </summary>
		ArrayList list;
		
		public ControlCopyBridge(Control control)
		{
			_control = control;
            list = new ArrayList();
			_control.KeyDown+=new KeyEventHandler(_control_KeyDown);
        }

        #region ICopyEnabled Members

        public void Add(ICopyEventListener listener)
        {
            list.Add(listener);
        }

        public void Remove(ICopyEventListener listener)
        {
            list.Remove(listener);
        }

        #endregion

        #region ICopyEventListener Members

        public void Copy()
        {
            // A listener that adds or removes listeners during this loop makes the enumerator
            // throw.
            foreach (ICopyEventListener l in list)
            {
                l.Copy();
            }
        }

        public void Paste()
        {
            foreach (ICopyEventListener l in list)
            {
                l.Paste();
            }
        }

        public void Cut()
        {
            foreach (ICopyEventListener l in list)
            {
                l.Cut();
            }
		}
        private void _control_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Handled)
                return;
            
            if (e.Control)
            {
				// Set up front; the default case clears it, so Ctrl keys that aren't listed reach
				// the Shift check and the control.
				e.Handled = true;
                switch (e.KeyCode)
                {
                    case Keys.C:
                    case Keys.Insert:
                        Copy();
                        break;
                    case Keys.X:
                        Cut();
                        break;
                    case Keys.V:
                        Paste();
                        break;
					default:
						e.Handled = false;
						break;
                }
            }
            // This check runs separately from the Ctrl check, so Shift+Insert pastes and
            // Shift+Delete cuts; a key the Ctrl check took is not taken again.
            if (e.Shift && !e.Handled)
            {
                e.Handled = true;
                switch (e.KeyCode)
                {
                    case Keys.Insert:
                        Paste();
                        break;
                    case Keys.Delete:
                        Cut();
                        break;
					default:
                        e.Handled = false;
                        break;
                }
            }
		}
		#endregion
	}
}
