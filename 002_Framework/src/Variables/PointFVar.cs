using System;
using System.Drawing;
using System.Globalization;
using Framework.UI;

namespace Framework.Variables
{
	/// <summary>
	/// A point rounded to a number of decimal places, shown as two number fields (X and Y), with
	/// undoable changes.
	/// </summary>
	public class PointFVar : VariableBase
	{
		private PointF _val;
		private int _persision = 9999;

		public PointFVar (string label, PointF val, int persision) : base (label)
		{
			_persision = persision;
			_val = Math.Round(val, persision);
		}

		/// <summary>
		/// Nothing reads the capabilities yet.
		/// </summary>
		public PointFVar (string label, PointF val, VariableCapabilities capabilities) : base (label)
		{
			_val = val;
		}

		public PointF Val
		{
			get{return _val;}
			set
			{
				// A value that rounds to the current one changes nothing, which ends two-way
				// bindings such as SizeFVar's height.
				PointF newVal = Math.Round(value, _persision);
				if (newVal != _val)
					RegisterValueUpdate(new myUndoCommand(this,newVal,Val));
			}
		}

		public float X
		{
			get{return _val.X;}
			set{Val = new PointF(value, _val.Y);}
		}

		public float Y
		{
			get{return _val.Y;}
			set{Val = new PointF(_val.X, value);}
		}

		private void SetVal (PointF newValue)
		{
			_val = newValue;
			MyValueChanged();
		}

		public override void Display (ControlFactory ui)
		{
			ui.AddDecimalControl(new myCoordinateControl(this, true));
			ui.AddDecimalControl(new myCoordinateControl(this, false));
		}

		protected override void RefreshValueToUI()
		{
			foreach (myCoordinateControl c in Controls)
				c.Refresh();
		}

		public override void Serialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name,_val);
		}

		public override void DeSerialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			_val = (PointF)info.GetValue(name,typeof(PointF));
		}

		public override void SaveTo (Framework.Storage.Saver saver, string name)
		{
			saver.AddString(name+" X",_val.X.ToString(CultureInfo.InvariantCulture));
			saver.AddString(name+" Y",_val.Y.ToString(CultureInfo.InvariantCulture));
		}

		public override void LoadFrom (Framework.Storage.Loader loader, string name)
		{
			try
			{
				_val = new PointF(float.Parse(loader.GetString(name+" X"),CultureInfo.InvariantCulture),
					float.Parse(loader.GetString(name+" Y"),CultureInfo.InvariantCulture));
			}
			catch {}
		}

		class myUndoCommand : UndoableCommand
		{
			private PointFVar _parent;
			private PointF _newVal;
			private PointF _oldVal;
			public myUndoCommand(PointFVar parent, PointF newVal, PointF oldVal)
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

		/// <summary>
		/// Listens to the number field of one coordinate and stands for it among the controls, so
		/// the label gets " X" or " Y" and the field gets its coordinate.
		/// </summary>
		private class myCoordinateControl : DecimalControlListener, Framework.UI.Control
		{
			private PointFVar _parent;
			private bool _x;
			private DecimalControl _control;
			public myCoordinateControl(PointFVar parent, bool x)
			{
				_parent = parent;
				_x = x;
			}

			public void ValueChanged (decimal newValue)
			{
				if (_x)
					_parent.X = (float)newValue;
				else
					_parent.Y = (float)newValue;
			}

			public void AddControl (DecimalControl c)
			{
				_control = c;
				Refresh();
				_parent.SetControl(this);
			}

			public void Refresh()
			{
				_control.SetValue((decimal)(_x ? _parent.X : _parent.Y));
			}

			public void SetLabel(string label)
			{
				_control.SetLabel(label + (_x ? " X" : " Y"));
			}

			public void SetEnabled(bool v)
			{
				_control.SetEnabled(v);
			}

			public void SetVisible(bool v)
			{
				_control.SetVisible(v);
			}

			public void SetReadOnly(bool v)
			{
				_control.SetReadOnly(v);
			}
		}
	}
}
