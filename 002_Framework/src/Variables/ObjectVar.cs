/*
 * Holds one value picked from a set of options, and turns each assignment to Val into an undoable
 * command whose Run and Undo both go through SetVal, which stores the value and calls
 * MyValueChanged. Display adds a select-from-list control with a listener, and the listener hands
 * the created control back so SetControl can give it the options and select the item matching the
 * current value. RefreshValueToUI reselects that item on every control after a change. Saving
 * writes the value's text, and loading scans the raw option source for the first option with the
 * same text.
 */
using System;
using System.Collections;
using Framework.UI;

namespace Framework.Variables
{
	/// <summary>
	/// A value chosen from a list of options, shown in a drop-down list, with undoable changes.
	/// The options follow their source when it publishes its changes.
	/// </summary>
	public class ObjectVar : VariableBase, VarWithOptions
	{
		private object _val;
		/// <summary>
		/// Kept beside _options because LoadFrom compares the raw option objects here, while
		/// _options yields list items whose wrapped object is reached through GetOriginalItem.
		/// </summary>
		private IEnumerable _source;
		private OptionSupport _options = new OptionSupport();

		private ObjectVar (string label, object val) : base (label)
		{
			_val = val;
		}

		public static ObjectVar Create(string label, object val, IEnumerable options)
		{
			ObjectVar ret = new ObjectVar(label, val);
			ret.SetOptions(options);
			return ret;
		}

		public object Val
		{
			get{return _val;}
			set
			{
				// The old value is read before the command is built, so Undo restores what was
				// current at this assignment; an equal value is not filtered out, so it still
				// produces a command.
				RegisterValueUpdate(new myUndoCommand(this,value,Val));
			}
		}

		private void SetVal (object newValue)
		{
			_val = newValue;
			MyValueChanged();
		}

		public void SetOptions(IEnumerable options)
		{
			_source = options;
			_options.SetOptions(options);
		}

		/// <summary>
		/// The options as list items; they are made when the variable is first shown.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _options.GetEnumerator();
		}

		public override void Display (ControlFactory ui)
		{
			ui.AddSelectFromListControl(new myControlListener(this));
		}

		private void SetControl(SelectFromListControl c)
		{
			_options.SetControl(c);
			c.SetValue(GetItem());
			base.SetControl (c);
		}

		protected override void RefreshValueToUI()
		{
			foreach (SelectFromListControl c in Controls)
				c.SetValue(GetItem());
		}

		private ItemInList GetItem()
		{
			// Returns the first item whose wrapped object equals _val; when _val is null or not
			// among the options, the loop finds nothing and null is returned.
			foreach (ItemInList item in _options)
				if (item.GetOriginalItem().Equals(_val))
					return item;
			return null;
		}

		public override void Serialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name,_val);
		}

		public override void DeSerialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			// Sets the field directly, so neither an undo step nor a change notification is made;
			// LoadFrom does the same.
			_val = info.GetValue(name,typeof(object));
		}

		/// <summary>
		/// The option's text is stored; loading takes the first option with that text.
		/// </summary>
		public override void SaveTo (Framework.Storage.Saver saver, string name)
		{
			saver.AddString(name,Convert.ToString(_val));
		}

		public override void LoadFrom (Framework.Storage.Loader loader, string name)
		{
			try
			{
				string text = loader.GetString(name);
				// Example: with options Red and Green and a saved text of "Green", the second
				// option becomes the value; if no option's text matches, or anything throws while
				// reading or scanning, _val keeps its previous value.
				foreach (object o in _source)
					if (o.ToString() == text)
					{
						_val = o;
						return;
					}
			}
			catch {}
		}

		class myUndoCommand : UndoableCommand
		{
			private ObjectVar _parent;
			private object _newVal;
			private object _oldVal;
			public myUndoCommand(ObjectVar parent, object newVal, object oldVal)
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

		private class myControlListener : SelectFromListControlListener
		{
			private ObjectVar _parent;
			public myControlListener(ObjectVar parent)
			{
				_parent = parent;
			}

			public void ValueChanged (ItemInList newValue)
			{
				// A cleared selection sets the value to null; otherwise the wrapped option object
				// is assigned through Val and so becomes an undoable change.
				_parent.Val = newValue == null ? null : newValue.GetOriginalItem();
			}

			public void AddControl (SelectFromListControl c)
			{
				// SetControl is private, so this listener is the route by which the control made
				// by Display reaches the variable.
				_parent.SetControl(c);
			}
		}
	}
}
