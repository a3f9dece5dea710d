/*
 * Adapts a Windows Forms ComboBox and its label to SelectFromListControl. A user's selection is
 * reported to the listener as an ItemInList, and SetValue from the other side selects the matching
 * entry. The option list is filled through ControlWithOptionsSupportForUI, which calls
 * CreateOptionFor to wrap each ItemInList in an ItemInRefreshableList. While an entry is being
 * refreshed, _suspend silences selection events, and afterwards the current value is selected
 * again.
 */
using System;
using System.Windows.Forms;
using Framework.Collections;

namespace Framework.UI.WindowsForms
{
    class ComboBoxBridgeToListControl : SelectFromListControl,ControlWithOptionsSupportForUI.OptionsContainer
    {
        private SelectFromListControlListener _listener;
        private myComboBox _comboBox;
        private ControlWithOptionsSupportForUI _options;
        private Label _label;
        private ItemInList _val;
        /// <summary>
        /// True while entries are being refreshed, so index changes caused by the refresh are not
        /// reported as user choices.
        /// </summary>
        private bool _suspend;
        
        public ComboBoxBridgeToListControl(WFControlFactoryParent area, SelectFromListControlListener listener)
        {
            _listener = listener;
            _label = area.AddLabel();
            _comboBox = new myComboBox(this);
            _comboBox.Width = 200;
            _comboBox.LostFocus += new EventHandler(_comboBox_LostFocus);
            _comboBox.SelectedIndexChanged += new EventHandler(_comboBox_SelectedIndexChanged);
            // Committing a selection and leaving the box share one handler, which resolves text
            // the user typed.
            _comboBox.SelectionChangeCommitted += new EventHandler(_comboBox_LostFocus);
            area.AddControl(_comboBox);

            _options = new ControlWithOptionsSupportForUI(_comboBox.Items, this);

            _listener.AddControl(this);
        }

        void _comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_suspend)
                return;
            ItemInList newVal;
            if(_comboBox.SelectedIndex==-1)
                newVal=null;
            else
                newVal = (_comboBox.Items[_comboBox.SelectedIndex] as ItemInRefreshableList).Val;
            // Only a selection that differs from the value last given to SetValue is reported.
            // _val is not updated here, so it changes only when SetValue is called again.
            if (newVal != _val)
            {
                _listener.ValueChanged(newVal);
            }
        }

        void _comboBox_LostFocus(object sender, EventArgs e)
        {
            if (_comboBox.SelectedIndex == -1)
            {
                // FindString matches the first entry whose text starts with the typed text,
                // ignoring case. Setting the index raises SelectedIndexChanged, which reports the
                // value.
                _comboBox.SelectedIndex = _comboBox.FindString(_comboBox.Text);

                if (_comboBox.SelectedIndex == -1)
                {
                    // Text that matches no entry is cleared, so the box never shows a value it
                    // cannot select.
                    _comboBox.Text = "";
                }
            }
        }

        public void SetValue(ItemInList val)
        {
            if (_val == val) return;
            _val = val;
            SelectCurrentValue();
        }

        private void SelectCurrentValue()
        {
            if (_val == null)
            {
                _comboBox.SelectedIndex = -1;
                return;
            }
            for (int i = 0; i < _comboBox.Items.Count; i++)
            {
                // Entries are compared with Equals, not by reference, and the first match wins; if
                // nothing matches, the selection is cleared.
                if ((_comboBox.Items[i] as ItemInRefreshableList).Val.Equals(_val))
                {
                    _comboBox.SelectedIndex = i;
                    return;
                }
            }
            
            _comboBox.SelectedIndex = -1;
        }

        public void SetOptionList(Framework.Collections.ListChangePublisher i)
        {
            _options.SetOptionList(i);
        }

        #region SelectFromListControl Members

        public void SetLabel(string l)
        {
            _label.SetLabel(l);
        }

        public void SetEnabled(bool v)
        {
            _comboBox.Enabled = v;
            _label.SetEnabled(v);
        }

        public void SetVisible(bool v)
        {
            _comboBox.Visible = v;
            _label.SetVisible(v);
        }

        public void SetReadOnly(bool v)
        {
            if (v)throw new Exception("The method or operation is not implemented.");
        }

        public void SetIcon(object theClass, string iconName)
        {
        }

        public void SuspendWhileListIsChanging()
        {
            _suspend = true;
        }

        public void ResumeAfterListChanged()
        {
            _suspend = false;
            // A refresh may have moved or cleared the selection, so a non-null value is selected
            // again.
            if(_val!=null)
                SelectCurrentValue();
        }

        public object CreateOptionFor(ItemInList li)
        {
            return new ItemInRefreshableList(this, li,_comboBox);
        }

        #endregion
		#region myComboBox : ComboBox

		class myComboBox : ComboBox,RefreshableList
		{
            ComboBoxBridgeToListControl _parent;
			public myComboBox(ComboBoxBridgeToListControl parent)
			{
				_parent=parent;
			}

            #region RefreshableList Members

            /// <summary>
            /// ComboBox.RefreshItem takes an index, so the item is turned into its index. The
            /// parent is suspended around the call so the refresh does not raise a false value
            /// change.
            /// </summary>
            public void RefreshItem(object item)
            {
                _parent.SuspendWhileListIsChanging();
                base.RefreshItem(this.Items.IndexOf(item));
                _parent.ResumeAfterListChanged();
            }

            #endregion
        }

		#endregion
	}
}
