/*
 * Holds a float for a labelled variable, rounded to a number of decimal places when set through
 * Val or the constructor. Number fields exchange it as decimal; their edits and code both go
 * through Val, which records an undoable command only when the rounded value differs. Storage uses
 * invariant-culture text and serialization a float; both loads set the field as read, without
 * rounding, an undo step or notice.
 */
using System;
using System.Globalization;
using Framework.UI;

namespace Framework.Variables
{
	/// <summary>
	/// A float rounded to a number of decimal places, shown in a number field, with undoable
	/// changes.
	/// </summary>
	public class FloatVar : VariableBase
	{
		private float _val;
		/// <summary>
		/// Decimal places passed to Math.Round in the setter and in the three-argument constructor.
		/// </summary>
		private int _persision = 9999;

		public FloatVar (string label, float val) : base (label)
		{
			_val = val;
		}

		public FloatVar (string label, float val, int persision) : this (label, val)
		{
			_persision = persision;
			// The chained constructor has stored val unrounded; with 2 places, 3.14159 becomes
			// 3.14 here.
			_val = Math.Round(val, persision);
		}

		/// <summary>
		/// Nothing reads the capabilities yet.
		/// </summary>
		public FloatVar (string label, float val, VariableCapabilities capabilities) : this (label, val)
		{
		}

		public float Val
		{
			get{return _val;}
			set
			{
				// A value that rounds to the current one changes nothing, which ends two-way
				// bindings such as SizeFVar's height.
				float newVal = Math.Round(value, _persision);
				// With 2 places and a value of 1.23, setting 1.234 rounds to 1.23 and records
				// nothing, while setting 1.236 records 1.24.
				if (newVal != _val)
					RegisterValueUpdate(new myUndoCommand(this,newVal,Val));
			}
		}

		private void SetVal (float newValue)
		{
			_val = newValue;
			MyValueChanged();
		}

		public override void Display (ControlFactory ui)
		{
			ui.AddDecimalControl(new myControlListener(this));
		}

		private void SetControl(DecimalControl c)
		{
			c.SetValue((decimal)Val);
			base.SetControl (c);
		}

		protected override void RefreshValueToUI()
		{
			foreach (DecimalControl c in Controls)
				c.SetValue((decimal)Val);
		}

		public override void Serialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name,_val);
		}

		public override void DeSerialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			_val = info.GetSingle(name);
		}

		public override void SaveTo (Framework.Storage.Saver saver, string name)
		{
			// Invariant culture writes a point separator whatever the machine's culture, so
			// LoadFrom parses it back the same way.
			saver.AddString(name,_val.ToString(CultureInfo.InvariantCulture));
		}

		public override void LoadFrom (Framework.Storage.Loader loader, string name)
		{
			try
			{
				_val = float.Parse(loader.GetString(name),CultureInfo.InvariantCulture);
			}
			catch {}
		}

		class myUndoCommand : UndoableCommand
		{
			private FloatVar _parent;
			private float _newVal;
			private float _oldVal;
			public myUndoCommand(FloatVar parent, float newVal, float oldVal)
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

		private class myControlListener : DecimalControlListener
		{
			private FloatVar _parent;
			public myControlListener(FloatVar parent)
			{
				_parent = parent;
			}

			public void ValueChanged (decimal newValue)
			{
				_parent.Val = (float)newValue;
			}

			public void AddControl (DecimalControl c)
			{
				_parent.SetControl(c);
			}
		}
	}
}
