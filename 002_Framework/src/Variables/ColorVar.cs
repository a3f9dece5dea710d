/*
 * Holds a colour for a labelled variable: colour fields and code change it only through Val, which
 * wraps the new and the old colour in an undoable command whose Run and Undo call SetVal. It is
 * stored as HTML colour text and serialized as a Color; both loads set the field directly, without
 * an undo step or notice.
 */
using System;
using System.Drawing;
using Framework.UI;
using Framework.UI.Gui;

namespace Framework.Variables
{
	/// <summary>
	/// A colour shown in a colour field, with undoable changes.
	/// </summary>
	public class ColorVar : VariableBase
	{
		private Color _val;

		/// <summary>
		/// Without arguments the label is "Color" and the colour black.
		/// </summary>
		public ColorVar () : this ("Color", Color.Black) {}
		public ColorVar (string label, Color val) : base (label)
		{
			_val = val;
		}

		public Color Val
		{
			get{return _val;}
			set
			{
				RegisterValueUpdate(new myUndoCommand(this,value,Val));
			}
		}

		private void SetVal (Color newValue)
		{
			_val = newValue;
			MyValueChanged();
		}

		public override void Display (ControlFactory ui)
		{
			ui.AddColorControl(new myControlListener(this));
		}

		private void SetControl(ColorControl c)
		{
			// A new colour field first shows the current colour, then joins the bound controls.
			c.SetValue(Val);
			base.SetControl (c);
		}

		protected override void RefreshValueToUI()
		{
			foreach (ColorControl c in Controls)
				c.SetValue(Val);
		}

		public override void Serialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name,_val);
		}

		public override void DeSerialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			_val = (Color)info.GetValue(name,typeof(Color));
		}

		public override void SaveTo (Framework.Storage.Saver saver, string name)
		{
			// ToHtml writes a known colour name or "#RRGGBB" text, and FromHtml reads either back;
			// an unreadable entry leaves the colour as it was.
			saver.AddString(name,ColorTranslator.ToHtml(_val));
		}

		public override void LoadFrom (Framework.Storage.Loader loader, string name)
		{
			try
			{
				_val = ColorTranslator.FromHtml(loader.GetString(name));
			}
			catch {}
		}

		class myUndoCommand : UndoableCommand
		{
			private ColorVar _parent;
			private Color _newVal;
			private Color _oldVal;
			public myUndoCommand(ColorVar parent, Color newVal, Color oldVal)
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

		private class myControlListener : ColorControlListener
		{
			private ColorVar _parent;
			public myControlListener(ColorVar parent)
			{
				_parent = parent;
			}

			public void ValueChanged (Color newValue)
			{
				_parent.Val = newValue;
			}

			public void AddControl (ColorControl c)
			{
				_parent.SetControl(c);
			}
		}
	}
}
