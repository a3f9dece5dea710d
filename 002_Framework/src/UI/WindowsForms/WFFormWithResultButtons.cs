/*
 * Builds a dialog Form with a filling panel, which shows variables through ControlBridgeToArea,
 * and a bottom strip of result buttons; ShowDialog returns the chosen button's result.
 * GetFormWithResultButtons lays out a plain dialog. GetWizardForm wraps one in friendlyWizardForm,
 * which adds a white title and description band, a dark blue left panel and a top line, remembers
 * its position, and forwards every call to the wrapped instance. Buttons are placed on the strip
 * and the area applied only in ShowDialog, so buttons and variables given earlier are included.
 */
using System.Windows.Forms;
using Framework.UI.Positioning;
using System.Drawing;

namespace Framework.UI.WindowsForms
{
	using Label = System.Windows.Forms.Label;
	internal class WFFormWithResultButtons : FormWithResultButtons, Area, ResultButtonsContainer, ImageableItem
	{
		public static FriendlyForm GetWizardForm(string formName, object[] formatParams)
		{
			WFFormWithResultButtons ret = new WFFormWithResultButtons(formName, formatParams);
			ret._form.MinimizeBox = false;
			ret._form.MaximizeBox = false;
			return new friendlyWizardForm(ret);
		}

		public string Name
		{
			get
			{
				return _form.Text;
			}
		}

		public static WFFormWithResultButtons GetFormWithResultButtons(string formName, object[] formatParams)
		{
			WFFormWithResultButtons ret =new WFFormWithResultButtons(formName, formatParams);
			// A newly created Form has no Parent, so this picks CenterScreen.
			ret._form.StartPosition = ret._form.Parent != null? FormStartPosition.CenterParent:FormStartPosition.CenterScreen;
			// Sets the client area to 45 pixels high: a height of 300 with a client height of 273
			// becomes 72.
			ret._form.Height += 45-ret._form.ClientRectangle.Height;
			// Docking is laid out from the last added control backwards, so the strip is docked to
			// the bottom first, the line just above it, and the area panel, added first, fills
			// what remains.
			ret.AddAreaPanel();
			ret.AddButtonStrip();
			
			return ret;
		}
   
        Form _form = new Form();
        WFResultButtonStrip _buttons = new WFResultButtonStrip();
        Panel _areaPanel = new Panel();
        Panel _buttonStrip = new Panel();
        private WFFormWithResultButtons(string formName, object[] formatParams)
        {
            // The translated title is what Name returns; Forms uses it as the undo registration
            // name and the wizard uses it as its location file name.
            _form.Text = MultiLengualSupport.TranslateFormat(formName, formatParams);
            

            Forms.DecorateForm(_form);

			UndoClass.AddUndoSupportToForm(_form);
            
            _area = new ControlBridgeToArea(_areaPanel,_form);
            _form.SizeGripStyle = SizeGripStyle.Hide;
            _form.ShowInTaskbar = false;
        }

        private void AddAreaPanel()
        {

            _areaPanel.Dock = DockStyle.Fill;
            _form.Controls.Add(_areaPanel);
        }

        private void AddButtonStrip()
        {
            // 35 pixels high; the HorizontalLine is added just before it, so the line sits
            // directly above the strip.
            _buttonStrip.Height = 35;
            _buttonStrip.Dock = DockStyle.Bottom;
            
            HorizontalLine controlToAdd = new HorizontalLine();
            
            controlToAdd.Dock = DockStyle.Bottom;
            
            _form.Controls.Add(controlToAdd);
            _form.Controls.Add(_buttonStrip);
        }

        public object ShowDialog()
        {
            // Buttons and the area are laid out just before showing, after all AddButton and Add
            // calls.
            AddButtonsToForm();
            _area.Apply();
            Framework.Debug.WriteTimeLine("Start Show dialog of form with result button");
            _form.ShowDialog();

            return _buttons.GetResult();
        }
        private void AddButtonsToForm()
        {
            PositionalElement el = _buttons.AddButtonsToControl(_buttonStrip, _form); 
            
            // Aligns the buttons 10 pixels from the strip's right edge and 5 from its bottom: a
            // strip 400 wide and 35 high gives Right 390 and Bottom 30.
            el.Right = _buttonStrip.ClientRectangle.Width - 10;
            el.Bottom = _buttonStrip.ClientRectangle.Height - 5;

        }
        ControlBridgeToArea _area;
        #region Area Members
        public void Add(params DisplayableVariable[] vars)
        {
            _area.Add(vars);
        }


        #endregion
		
        #region ResultButtonsContainer Members

        public void AddButton(params object[] button)
        {
            _buttons.AddButton(button);
        }

        public void SetAcceptButton(object b)
        {
            _buttons.SetAcceptButton(b);
        }

        public void SetCancelButton(object b)
        {
            _buttons.SetCancelButton(b);
        }
		#endregion
		#region ImageableItem Members

		public void SetImage(Image i)
		{
			_form.Icon = Framework.FrameWorkTypes.Image.GetIconFromBitmap(i);
		}

		#endregion

		class friendlyWizardForm : FriendlyForm, FormWithResultButtons, Area, ResultButtonsContainer, ImageableItem
		{
			WFFormWithResultButtons _parent;
			Label _title = new Label();
			Label _description = new Label();

			public friendlyWizardForm(WFFormWithResultButtons parent)
			{
				_parent = parent;
				
				HorizontalLine topline = new HorizontalLine();
				topline.Dock = DockStyle.Top;
				_parent._form.Controls.Add(topline);

				_parent.AddAreaPanel();

				Panel titlessPanel = new Panel();
				titlessPanel.BackColor = Color.White;
				titlessPanel.Height = 68;
				titlessPanel.Dock = DockStyle.Top;
				_parent._form.Controls.Add(titlessPanel);

				Panel treeContainer = new Panel();
				treeContainer.BackColor = Color.DarkBlue;
				treeContainer.Dock = DockStyle.Left;
				treeContainer.Width = 169;
				_parent._form.Controls.Add(treeContainer);

				_parent.AddButtonStrip();

				titlessPanel.Controls.Add(_title);
				titlessPanel.Controls.Add(_description);
				// The title is bold and 2 points larger than the default label font.
				_title.Font = new Font(_title.Font.FontFamily, _title.Font.Size+2, FontStyle.Bold);
				_title.Width = titlessPanel.ClientSize.Width- 10;
				_title.Left = 5;
				_title.Top = 2;
				_title.Height -= 6;
				
				_description.Width = _title.Width;
				_description.Left = _title.Left;
				// The description starts one pixel under the title and takes the rest of the
				// 68-pixel band.
				_description.Top = _title.Bottom+1;
				_description.Height = titlessPanel.ClientSize.Height - _description.Top;
				_description.Anchor = AnchorStyles.Left | AnchorStyles.Right;
				_title.Anchor = AnchorStyles.Left | AnchorStyles.Right;


				_parent._form.ClientSize = new Size(562, 373);

				// The position is stored under the translated title, read now and written on
				// closing.
				Forms.SetFormAsLocationStorable(_parent._form, _parent._form.Text);

				_parent._form.ShowInTaskbar = false;
			}

			public void SetSubTitle(string subTitle)
			{
				_title.Text = subTitle;
			}

			public void SetDescription(string description)
			{
				_description.Text = description;
			}

			#region FormWithResultButtons Members

			public object ShowDialog()
			{
				return _parent.ShowDialog();
			}

			public void Add(params DisplayableVariable[] vars)
			{
				_parent.Add(vars);
			}

			public void AddButton(params object[] button)
			{
				_parent.AddButton(button);
			}

			public void SetAcceptButton(object b)
			{
				_parent.SetAcceptButton(b);
			}

			public void SetCancelButton(object b)
			{
				_parent.SetCancelButton(b);
			}

			public void SetImage(Image image)
			{
				_parent.SetImage(image);
			}

			#endregion
		}
	}
}
