/*
 * Holds a DateTime variable that supports undo, shows itself through date controls, and serializes
 * and saves its value. Assigning Val does not store the value directly. It hands a command holding
 * the new and old values to RegisterValueUpdate, and the command's Run and Undo apply them through
 * SetVal, which stores the value and calls MyValueChanged. Edits made in a control come back
 * through the control listener into Val.
 */
using System;
using Framework.UI;

namespace Framework.Variables
{
	/// <summary>
	/// Summary description for Date.
	/// </summary>
	public class DateVar : VariableBase, DisplayableVariable
	{
		private DateTime _val;

		#region Progeterties
		/// <summary>
		/// Without a default, the variable starts at the current local time.
		/// </summary>
		public DateVar (string label) : this( label, DateTime.Now) {}
		public DateVar (string label, DateTime def) : base (label)
		{
			_val = def;
		}

		public DateTime Val
		{
			get{return _val;}
			set
			{
				RegisterValueUpdate(new myUndoCommand(this,value,Val));
			}
		}

		private void SetVal (DateTime newValue)
		{
			_val = newValue;
			MyValueChanged();
		}
		#endregion

		#region Display and Save
		public override void Display (ControlFactory ui)
		{
			ui.AddDateControl( new myControlListener(this));
		}

		private void SetControl(DateControl c)
		{
			c.SetValue(Val);
			base.SetControl (c);
		}
		#endregion

		#region GUI
		
		protected override void RefreshValueToUI()
		{
			foreach (DateControl c in Controls)
				c.SetValue(Val);
		}
		#endregion

		#region Serialization
		public override void Serialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name,_val);
		}

		/// <summary>
		/// Deserializing writes the field directly, so it creates no undo command and raises no
		/// change notification; LoadFrom does the same.
		/// </summary>
		public override void DeSerialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			_val = (DateTime)info.GetValue(name,typeof(DateTime));
		}
		#endregion

		#region Saving
		public override void SaveTo (Framework.Storage.Saver saver, string name)
		{
			saver.AddDateTime(name,_val);
		}

		public override void LoadFrom (Framework.Storage.Loader loader, string name)
		{
			// If loading fails, the previous value stays in place.
			try
			{
				_val = loader.GetDateTime(name);
			}
			catch {}
		}
		#endregion
		
		#region Undo Command
		class myUndoCommand : UndoableCommand
		{
			private DateVar _parent;
			private DateTime _newVal;
			private DateTime _oldVal;
			public myUndoCommand(DateVar parent, DateTime newVal, DateTime oldVal)
			{
				_parent = parent;
				_newVal = newVal;
				_oldVal = oldVal;
			}

			public void Undo()
			{
				_parent.SetVal(_oldVal);
			}

			public void Run()
			{
				_parent.SetVal(_newVal);
			}

		}
		#endregion

		#region Control Listener Class
		private class myControlListener : DateControlListener
		{
			private DateVar _parent;
			public myControlListener(DateVar parent)
			{
				_parent = parent;
			}

			public void ValueChanged (DateTime newValue)
			{
				_parent.Val = newValue;
			}

			public void AddControl (DateControl c)
			{
				_parent.SetControl(c);
			}
		}
		#endregion
	}
}
