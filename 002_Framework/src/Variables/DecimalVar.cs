/*
 * Decimal variable with undo and UI binding. Setting Val rounds the value and, when the result
 * differs, hands an undo command to RegisterValueUpdate; the command's Run and Undo store the new
 * or old value and raise the change notice. Controls are reached through a listener that sends
 * edits back through Val. Serialization keeps the value together with its precision, while storage
 * keeps the value alone as invariant text.
 */
using System;
 
 

using Framework.Storage;
namespace Framework.Variables
{
	public class DecimalVar : VariableBase, Framework.UI.DisplayableVariable
	{
		private decimal _val;

		/// <summary>
		/// Passed to Framework.Math.Round as the decimal count, which caps it at 15 digits.
		/// </summary>
		private int _persision = 9999; 

		public DecimalVar(string label, decimal val) : base(label)
		{
			_val = val;
		}
		public DecimalVar(string label, decimal val, int persision) : base(label)
		{
			_val = val;
			_persision = persision;
		}

		public decimal Val
		{
			get
			{
				return _val;
			}
			set
			{
				// The value is kept rounded: with two places 1.016 is stored as 1.02, and 1.004 counts
				// as 1.00.
				decimal newVal = Math.Round(value, _persision);
				if(_val != newVal)
					RegisterValueUpdate(new myUndoCommand(this, newVal, Val));
			}
		}
		private void SetVal(decimal newValue)
		{
			_val = newValue;
			// The value is assigned before the notice so that listeners read the new value.
			MyValueChanged();
		}
		
		public override void Display(Framework.UI.ControlFactory ui)
		{
			ui.AddDecimalControl(new myControlListener(this));
		} 
 
		private void SetControl(Framework.UI.DecimalControl c)
		{
			// A new control is given the current value before it is registered for later updates.
			c.SetValue(Val);
			base.SetControl(c);
		} 
 
		protected override void RefreshValueToUI()
		{
			foreach (Framework.UI.DecimalControl c in Controls)
			{
				c.SetValue(Val);
			}
		} 
 
		public override void Serialize(System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name, _val);
			// The precision is stored under the name plus " persision", e.g. "Price persision".
			info.AddValue(name+" persision", _persision);
		}
 
		public override void DeSerialize(System.Runtime.Serialization.SerializationInfo info, string name)
		{
			// Fields are restored directly: no rounding, no undo entry and no change notice.
			_val = (decimal)info.GetValue(name, typeof(decimal));
			_persision = info.GetInt32(name+" persision");
		}
 
		public override void SaveTo(Saver saver, string name)
		{
			// Invariant culture writes 1.5 as "1.5" in any locale; the precision is not saved, so
			// a load keeps the precision set by the constructor.
			saver.AddString(name, _val.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}
 
		public override void LoadFrom(Loader loader, string name)
		{
			try
			{
				// A missing or unparsable entry leaves the value unchanged; a loaded value is
				// neither rounded nor announced.
				_val = decimal.Parse(loader.GetString(name), System.Globalization.CultureInfo.InvariantCulture);
			}
			catch {}
		}

		private class myUndoCommand : Framework.UI.UndoableCommand
		{
			private DecimalVar _parent;
			private decimal _newVal;
			private decimal _oldVal;
			public myUndoCommand(DecimalVar parent, decimal newVal, decimal oldVal)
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

		private class myControlListener : Framework.UI.DecimalControlListener
		{
			private DecimalVar _parent;
			public myControlListener(DecimalVar parent)
			{
				_parent = parent;
			}
			//inherited from DecimalControlListener
			public void ValueChanged(decimal newValue)
			{
				// Edits from a control go through Val, so they are rounded and undoable.
				_parent.Val = newValue;
			}
			//inherited from DecimalControlListener
			public void AddControl(Framework.UI.DecimalControl c)
			{
				_parent.SetControl(c);
			}
		}
	}

}
