/*
 * Static entry point for Windows Forms dialogs. Process-wide settings (application icon, Tahoma 8
 * font, help file) are kept in static fields, and DecorateForm applies them to each form it is
 * given. The factory methods wrap WFFormWithResultButtons in OK or OK/Cancel dialogs. An OK/Cancel
 * dialog is shown inside a command registered with the undo provider, and any answer other than OK
 * calls UndoAll. Form positions are written to a per-user file on closing and read back when a
 * form is made storable; the file dialogs and progress-indicator commands are thin wrappers.
 */
using System;
using System.Windows.Forms;
using Framework.Storage;
using System.Globalization;
using System.Drawing;
using Framework.IO;
using System.IO;
using Framework.Variables;
namespace Framework.UI.WindowsForms
{
    using Control = System.Windows.Forms.Control;
    public class Forms
    {
        private Forms()
        {
        }
    	/// <summary>
    	/// Null until SetApplicationIcon is called; DecorateForm assigns it either way.
    	/// </summary>
    	static Icon _applicationIcon;
    	public static void SetApplicationIcon(Icon icon)
    	{
    		_applicationIcon = icon;
    	}
		/// <summary>
		/// Empty means DecorateForm attaches no help provider.
		/// </summary>
		static string _helpFileName = string.Empty;

		public static void SetHelpChmFile(string helpFileName)
		{
			_helpFileName = helpFileName;
		}

		public static DisplayableVariable GetHelpDisplayableVariable()
		{
			ActionVariable ret;
			ret = new ActionVariable("Help", new ShowHelp());
            ret.DisableUndoMechanizm();
            return ret;
		}

        private class ShowHelp : Command
        {

            #region Command Members

            public void Run()
            {
                // The file name is read when the command runs, so a SetHelpChmFile made after the
                // action was created still applies; a new Control with no parent serves as the
                // help owner.
                Help.ShowHelp(new Control(), Forms._helpFileName);
            }

            #endregion
        }
		
		static Font _font = new Font("Tahoma", 8);
        
        public static DialogOkForm GetOkForm(string formName, object[] formatParams, params DisplayableVariable[] items)
        {
        	DialogOkForm ret = new OkFormClass(formName, formatParams);

			// Items are added only when given; an OkFormClass that never had Add called shows
			// nothing from ShowDialog.
			if(items.Length >0)
				ret.Add(items);

    		return ret;
        }
        public static DialogOkForm GetOkForm(string formName, params DisplayableVariable[] items)
        {
            return GetOkForm(formName, null, items);
        }



        public static DialogOkCancelForm GetOkCancelForm(string formName, params DisplayableVariable[] items)
        {
            return GetOkCancelForm(formName,null, items);
        }

        public static DialogOkCancelForm GetOkCancelForm(string formName,object[] formatParams, params DisplayableVariable[] items)
        {
            // true gives a real Cancel button; OkFormClass passes false.
            OKCancelFormClass result = new OKCancelFormClass(formName, formatParams, true);
            if (items.Length > 0)
                result.Add(items);
            return result;
        }

        public static FriendlyForm GetWizardForm(string formName, params object[] formatParams)
        {
            return WFFormWithResultButtons.GetWizardForm(formName, formatParams);
        }

        public static ToolForm CreateToolForm(string formName)
        {
            return new ToolForm(formName);
        }

        public static void DecorateForm(Form form)
        {
            form.Icon = _applicationIcon;
            form.Font = _font;

    		if(_helpFileName != string.Empty)
    		{
    			// A HelpProvider for each form makes F1 on that form open the help file.
    			HelpProvider helpProvider = new HelpProvider();
    			helpProvider.HelpNamespace = _helpFileName;
    			helpProvider.SetShowHelp(form, true);
    		}
    	}

        public static void SetFormAsNonResizable(Form f)
        {
            f.FormBorderStyle = FormBorderStyle.FixedSingle;
            f.MaximizeBox = false;
            f.MinimizeBox = false;
        }
		public static Form CreateNewForm(string name)
		{
			myForm newForm = new myForm();
			newForm.Text = name;
			DecorateForm(newForm);
			return newForm;
		}

        public static void StoreFormLocation(Form form, string name)
        {
            string fileName = GetFormFileName( name);
            // FileMode.Create overwrites any earlier file stored under this name.
            using (Stream s = new FileStream(fileName, FileMode.Create))
            using (StreamWriter writer = new StreamWriter(s))
            {
                // The location is stored as "X,Y" in the invariant culture so it parses the same
                // in every locale. A minimized form stores where it is restored to.
                Point location = form.WindowState == FormWindowState.Minimized ? form.RestoreBounds.Location : form.Location;
                writer.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1}", location.X, location.Y));
            }
        }

        public static void SetFormAsLocationStorable(Form f, string uniqueName)
        {
            LoadFormLocation(f, uniqueName);
            // The stored position is applied now, and the position is written again each time the
            // form closes.
            f.Closing += new System.ComponentModel.CancelEventHandler(new BindFormLocationToFile(f, uniqueName).f_Closing);
        }

        private static string GetFormFileName(string name)
        {
            // UserAppDataPath is a per-user folder for the application; the name goes through
            // FixFileName before being appended.
            return Application.UserAppDataPath + "\\" + IO.Path.FixFileName(name);
        }

        public static void LoadFormLocation(Form form, string name)
        {
            // With no stored file, the form keeps its default start position.
            if(!File.Exists(GetFormFileName(name)))
                return;
            try
            {
                using (Stream s = new FileStream(GetFormFileName(name), FileMode.Open))
                using (StreamReader reader = new StreamReader(s))
                {
                    // Text "120,45" gives Point(120, 45). A missing part, a bad number or a read
                    // error is swallowed by the empty catch, leaving the form as it was.
                    // StartPosition becomes Manual only after a successful parse, so the stored
                    // location is used instead of an automatic one.
                    string[] parts = reader.ReadToEnd().Split(',');
                    form.Location = new Point(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
                }
                form.StartPosition = FormStartPosition.Manual;
            }
            catch
            {
            }
        }

        //{{{----Opening Files
        public static string SaveFileDialog(string title, string fileExtension, string fileDescription)
        {
            SaveFileDialog d = new SaveFileDialog();
            d.Title = title;
            d.Filter = fileDescription + "|*." + fileExtension;
            // Cancelling returns an empty string, unlike OpenFileDialog, which returns null.
            if (d.ShowDialog() != DialogResult.OK)
                return string.Empty;
            string result = d.FileName;

            // The extension is appended when the name doesn't already end with it; the comparison
            // is case-sensitive.
            if (!result.EndsWith(fileExtension))
                result += "." + fileExtension;
            return result;
        }

        public static string OpenFileDialog(string title, string fileExtension, string fileDescription)
        {
            OpenFileDialog d = new OpenFileDialog();
            
            d.Title = title;

            d.Filter = fileDescription +"|";
			
			// Builds one filter entry from a comma list: "txt,log" with the description Text gives
			// "Text|*.txt;*.log". Parts aren't trimmed, so "txt, log" gives "*. log".
			foreach (string ex in fileExtension.Split(new char[]{','}))
			{
				if(!d.Filter.EndsWith("|"))
					d.Filter+=";";
				d.Filter += "*."+ ex;
			}
			
			if (d.ShowDialog() != DialogResult.OK)
                return null;


            

            return d.FileName;
        }


        //}}}---


        #region more routin method

        public static Command CreateCommandWithProgressIndicator(Command command, string name, params DisplayableVariable[] items)
        {
             return new ProgressIndicatorClass(command, name, items);
        }

        public static Command CreateCommandWithProgressIndicator(CommandDelegate command, string name, params DisplayableVariable[] items)
        {
            return CreateCommandWithProgressIndicator(CommandClass.BridgeForDelegate(command), name, items);
        }
        #endregion
		#region Private Classes
		private class myForm : Form
		{
		}
        /// <summary>
        /// A one-button dialog: the inner form is built without a Cancel button, and OK is
        /// registered as both the accept button and the cancel button.
        /// </summary>
        private class OkFormClass : DialogOkForm, Area, ImageableItem
        {
            OKCancelFormClass _form;
        	public OkFormClass(string formName, object[] formatParams)
            {
                _form = new OKCancelFormClass(formName, formatParams, false);
            } 

        	bool _itemsWereAdded = false ;
        	public void ShowDialog()
        	{
				// Showing is skipped until Add has been called at least once; the inner result is
				// discarded.
				if(_itemsWereAdded==false)
					return;
        		_form.ShowDialog();
        	}
        
       		public void Add(params DisplayableVariable[] vars)
        	{
        		_itemsWereAdded = true;
        		_form.Add(vars);
        	}
        
			public void SetImage(Image i)
			{
                _form.SetImage(i);
			}
		}
        private class OKCancelFormClass : DialogOkCancelForm, Area, ImageableItem
        {
            WFFormWithResultButtons _form;

            public OKCancelFormClass(string formName, object[] formatParams, bool addCancelButton)
            {
                // The translated texts serve as button identities; showCommand.Run compares the
                // dialog's result with the OK text.
                _okButton = MultiLengualSupport.Translate("OK");
                _cancelButton = MultiLengualSupport.Translate("Cancel");

				
                 _form=WFFormWithResultButtons.GetFormWithResultButtons(formName, formatParams);
                
                if (addCancelButton)
                    _form.SetCancelButton(_cancelButton);
                else
                    _form.SetCancelButton(_okButton);
				_form.SetAcceptButton(_okButton);
            }


            string _okButton;
            string _cancelButton;
            
            public bool ShowDialog()
            {
                
                showCommand comm = new showCommand(this);

                // The dialog runs inside a command registered under the form's title. Result is
                // read once registration returns and stays false if Run didn't execute.
                UndoClass.UndoProvider.RegisterCommandThatAllConsequncesWillBeUndoable(comm, _form.Name);
            
                return comm.Result;
            }

            private class showCommand : Command
            {
                public bool Result;
                OKCancelFormClass _parent;
                public showCommand(OKCancelFormClass parent)
                {
                    _parent = parent;
                }

                #region Command Members

                public void Run()
                {
                    // ShowDialog returns the result of the pressed button; anything other than the
                    // OK text calls UndoAll before reporting false.
                    if (_parent._okButton.Equals( _parent._form.ShowDialog()))
                    {
                        Result = true;
                        return;
                    }
                    else
                    {
                    	UndoClass.UndoManager.UndoAll();
                        Result = false;
                        return;
                    }
                }
                #endregion
            }
            public void Add(params DisplayableVariable[] vars)
            {
                _form.Add(vars);
            }

            public void SetImage(Image i)
            {
                _form.SetImage(i);
            }
        	
		
        }
        /// <summary>
        /// Holds the form and its name for the Closing handler that stores the location.
        /// </summary>
        private class BindFormLocationToFile
        {
            Form _form;
            string _name;
            public BindFormLocationToFile(Form form, string uniqueName)
            {
                _form = form;
                _name = uniqueName;
            }
            public void f_Closing(object sender, System.ComponentModel.CancelEventArgs e)
            {
                Forms.StoreFormLocation(_form, _name);
            }
        }
		#endregion
	}
}
