/*
 * Holds a bool for a labelled variable: edits from check boxes and from code both go through Val
 * as undoable commands whose Run and Undo set the value and report the change. Loading from
 * storage or from serialization sets the field directly, without an undo step or notice.
 */
using System;
using Framework.UI;

namespace Framework.Variables
{
	/// <summary>
	/// A yes/no value bound to check boxes, with undoable changes.
	/// </summary>
	public class BoolVar : VariableBase
	{
		private bool _val;

		public BoolVar (string label, bool val) : base (label)
		{
			_val = val;
		}

		public bool Val
		{
			get{return _val;}
			set
			{
				// Does not assign; the new and the old value go into a command, and the value
				// changes when that command runs.
				RegisterValueUpdate(new myUndoCommand(this,value,Val));
			}
		}

		private void SetVal (bool newValue)
		{
			_val = newValue;
			MyValueChanged();
		}

		public override void Display (ControlFactory ui)
		{
			ui.AddBoolControl(new myControlListener(this));
		}

		private void SetControl(BoolControl c)
		{
			// A new control shows the current value before it joins the bound controls.
			c.SetValue(Val);
			base.SetControl (c);
		}

		protected override void RefreshValueToUI()
		{
			foreach (BoolControl c in Controls)
				c.SetValue(Val);
		}

		public override void Serialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name,_val);
		}

		public override void DeSerialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			_val = info.GetBoolean(name);
		}

		public override void SaveTo (Framework.Storage.Saver saver, string name)
		{
			saver.AddString(name,_val.ToString());
		}

		public override void LoadFrom (Framework.Storage.Loader loader, string name)
		{
			try
			{
				// A missing or unparsable entry throws and leaves the value as it was; bool.Parse
				// reads the "True" or "False" that SaveTo writes.
				_val = bool.Parse(loader.GetString(name));
			}
			catch {}
		}

		class myUndoCommand : UndoableCommand
		{
			private BoolVar _parent;
			private bool _newVal;
			private bool _oldVal;
			public myUndoCommand(BoolVar parent, bool newVal, bool oldVal)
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

		private class myControlListener : BoolControlListener
		{
			private BoolVar _parent;
			public myControlListener(BoolVar parent)
			{
				_parent = parent;
			}

			public void ValueChanged (bool newValue)
			{
				_parent.Val = newValue;
			}

			public void AddControl (BoolControl c)
			{
				_parent.SetControl(c);
			}
		}
	}
}
