/*
 * Turns a command into a variable that the UI shows as an action control. Display hands a listener
 * to the control factory; the control registers itself through AddControl and triggers
 * ActionRequested, which takes the guarded invoke path. Each run goes through a wrapper that shows
 * any exception with Msg.ShowError. By default the run is registered with the undo provider rather
 * than called directly. The static factories set a label and image, and some of them switch the
 * undo registration off.
 */
using System;
using Framework.UI;
 

namespace Framework.Variables
{
	public class ActionVariable : VariableBase
	{
		private ActionControlListener _listener;
		Command _command;

		/// <summary>
		/// The command is always wrapped, so failures inside it are shown to the user and do not
		/// propagate out of Run.
		/// </summary>
		public ActionVariable(string label, Command command) : base (label)
		{
			_listener = new myListener(this);
			_command = new CommandWithExceptionHandaling (command);
		}

		public ActionVariable(string label, Command command, System.Drawing.Image i) : base (label)
		{
			_listener = new myListener(this);
			_command = new CommandWithExceptionHandaling (command);
			SetImage(i);
		}

		/// <summary>
		/// True by default; when false, DoInvokation calls Run directly instead of registering the
		/// command for undo.
		/// </summary>
		private bool _useUndoMechanizm=true;
		private class CommandWithExceptionHandaling : Command
		{
			Command _com;
			
			public CommandWithExceptionHandaling (Command c)
			{
				_com = c; 
			}
			 
			public void Run()
			{
				try
				{
					_com.Run();
				}
				catch (System.Exception exc)
				{
					Msg.ShowError(exc);
				}
			}

		}

		/// <summary>
		/// Throws if the action is disabled or hidden; ActionRequested from the control goes
		/// through this path.
		/// </summary>
		public void InvokeCommand()
		{
			if (!Enabled)
				throw new Exception("Can't excecute {0} it's dislabled", Label);
			
			if (!Visible)
				throw new Exception("Can't excecute {0} it's not visible", Label);

			DoInvokation();
		}

		/// <summary>
		/// Silent variant that just returns when the action is disabled or hidden.
		/// </summary>
		public void InvokeIfYouCan()
		{
			if (!Enabled || !Visible)
				return;

			DoInvokation();
		}

		/// <summary>
		/// With undo on, the wrapped command and the label go to the undo provider instead of being
		/// run here.
		/// </summary>
		private void DoInvokation()
		{
			if(_useUndoMechanizm)
				RegisterCommandInvokcation(_command);
			else
				_command.Run();
		}

		public void DisableUndoMechanizm()
		{
			_useUndoMechanizm=false;
			
		}

		/// <summary>
		/// Connects the UI control to this variable: a requested action takes the throwing
		/// InvokeCommand path, and the added control goes into the base's control container.
		/// </summary>
		private class myListener : ActionControlListener
		{
			private ActionVariable _parent;

			public myListener (ActionVariable parent)
			{
				_parent = parent;
			}
		 
			public void ActionRequested()
			{
				_parent.InvokeCommand();
			}

			public void AddControl (ActionControl c)
			{
				_parent.SetControl(c);
			}
		}

		/// <summary>
		/// An action holds no value, so serialization, storage and UI refresh are all no-ops.
		/// </summary>
		public override void Serialize(System.Runtime.Serialization.SerializationInfo info, string name)
		{
			// nothing to be done.
		}
		public override void DeSerialize(System.Runtime.Serialization.SerializationInfo info, string name)
		{
			//nothing to be done.
		}

		public override void SaveTo(Framework.Storage.Saver saver, string name)
		{
			// nothing to be done.
		}
		 
		public override void LoadFrom(Framework.Storage.Loader loader, string name)
		{
			//nothing to be done.
		}

		public override void Display(ControlFactory ui)
		{
			ui.AddActionControl(_listener);
		}

		protected override void RefreshValueToUI()
		{
			// do nothing! there is nothing to be updated.
		}

		/// <summary>
		/// Among these factories, Open, New, Delete and Edit keep undo registration, while Print,
		/// Preview, Save and Save As disable it; Save As also gets no image.
		/// </summary>
		public static ActionVariable CreateOpenAction(Command listener)
		{
			ActionVariable v = new ActionVariable ("Open", listener);
			v.SetImage(Framework.Images.ImageLoader.LoadImage("Open.bmp"));
			return v;

		}
        
		public static ActionVariable CreateNewAction(Command listener)
		{
			ActionVariable v = new ActionVariable ("New", listener);
			v.SetImage(Framework.Images.ImageLoader.LoadImage("New.bmp"));
			return v;

		}

		public static ActionVariable CreatePrintAction(Command listener)
		{
			ActionVariable v = new ActionVariable ("Print", listener);
			v.SetImage(Framework.Images.ImageLoader.LoadImage("Print.bmp"));
			v.DisableUndoMechanizm();
			return v;

		}

		public static ActionVariable CreatePrintPreviewAction(Command listener)
		{
			ActionVariable v = new ActionVariable ("Preview", listener);
			v.SetImage(Framework.Images.ImageLoader.LoadImage("PrintPreview.bmp"));
			v.DisableUndoMechanizm();
			return v;

		}

		public static ActionVariable CreateDeleteAction(Command listener)
		{
			ActionVariable v = new ActionVariable ("Delete", listener);
			v.SetImage(Framework.Images.ImageLoader.LoadImage("delete.bmp"));
			return v;

		}
        
		public static ActionVariable CreateSaveAction(Command listener)
		{
			ActionVariable v = new ActionVariable ("Save", listener);
			v.SetImage(Framework.Images.ImageLoader.LoadImage("Save.bmp"));
			v.DisableUndoMechanizm();
			return v;

		}

		public static ActionVariable CreateSaveAsAction(Command listener)
		{
			ActionVariable v = new ActionVariable ("Save As", listener);
			v.DisableUndoMechanizm();
			return v;
        }

		public static ActionVariable CreateEditAction(Command listener)
		{
			return CreateEditAction(listener, "Edit");
		}

		/// <summary>
		/// Wraps the delegate with CommandClass.BridgeForDelegate so it can be used as a Command.
		/// </summary>
		public static ActionVariable CreateEditAction(CommandDelegate listener)
		{
			return CreateEditAction(CommandClass.BridgeForDelegate(listener),"Edit");
		}
		public static ActionVariable CreateEditAction(Command listener, string text)
		{
			ActionVariable v = new ActionVariable (text, listener);
			v.SetImage(Framework.Images.ImageLoader.LoadImage("EditInformation.bmp"));
			return v;

		}

		/// <summary>
		/// Opens a modal OK/Cancel dialog titled with the action's label and lets the displayable
		/// fill it. SetParent must be called before Run, because Run reads the parent's label.
		/// </summary>
		private class displayableCommand : Command
		{
		
			private Displayable _displayable;
			
			public displayableCommand (Displayable displayable)
			{
				_displayable = displayable;
			}
			 
			private ActionVariable _parent;
			public void SetParent (ActionVariable parent)
			{
				_parent=parent;
			}
			public void Run()
			{
				DialogOkCancelForm frm = Framework.UI.WindowsForms.Forms.GetOkCancelForm(_parent.Label);
				_displayable.Display(frm);
				frm.ShowDialog();
			}

		}

		/// <summary>
		/// Creates the command first, then the variable, then links them, since the command needs
		/// the variable for its dialog title.
		/// </summary>
		public static ActionVariable CreateDisplayableAction(string label, Displayable d)
		{

			displayableCommand com = new displayableCommand(d);
			ActionVariable v = new ActionVariable  (label, com);
			com.SetParent(v);
			return v;

		}


		/// <summary>
		/// Like displayableCommand, but adds the given variables to the dialog and passes the label
		/// as a format argument to an empty format.
		/// </summary>
		private class displayableVariableCommand : Command
		{
		
			private DisplayableVariable[]  _displayable;
			
			public displayableVariableCommand (DisplayableVariable[] displayable)
			{
				_displayable = displayable;
			}
			 
			private ActionVariable _parent;
			public void SetParent (ActionVariable parent)
			{
				_parent=parent;
			}
			public void Run()
			{
				DialogOkCancelForm frm = Framework.UI.WindowsForms.Forms.GetOkCancelForm("", new object[] { _parent.Label });
				frm.Add(_displayable);
				frm.ShowDialog();
			}

		}

		public static ActionVariable CreateVariableDisplayAction(string label, params DisplayableVariable[] d)
		{

			displayableVariableCommand com = new displayableVariableCommand(d);
			ActionVariable v = new ActionVariable  (label, com);
			com.SetParent(v);
			return v;

		}

		 
	}
}
