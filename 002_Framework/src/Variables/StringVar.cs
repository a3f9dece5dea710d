/*
 * String variable with undo and UI binding. Setting Val hands an undo command to
 * RegisterValueUpdate, whose Run and Undo store the value and raise the change notice. Controls,
 * single-line or large text, send edits back through Val. Serialization and storage keep only the
 * text and ignore read failures. BindVarsAsLongAsTheyAreAlike makes a target follow a source only
 * while the target still holds the source's previous value.
 */
using System.Runtime.Serialization;
using Framework.UI;
using Framework.Serialization;
using Framework.Storage;
namespace Framework.Variables
{
	public class StringVar : VariableBase, StringVarInterface
	{
		private string _val;
		bool _displayAsLargeText = false;
		public StringVar(string label, string val) : base(label)
		{
			_val = val;
		}
		public string Val
		{
			get
			{
				return _val;
			}
			set
			{
				// Null is stored as empty, and there is no equality check, so setting the same
				// text still registers a command.
				RegisterValueUpdate(new myUndoCommand(this, value == null? string.Empty: value, Val));
			}
		}
		private void SetVal(string newValue)
		{
			_val = newValue;
			MyValueChanged();
		}
		public override void Display(ControlFactory ui)
		{
			// The flag is read at each Display call, so DisplayAsLargeTest has to be called before
			// Display to take effect.
			if(_displayAsLargeText)
				ui.AddLargeStringControl(new myControlListener(this));
			else
				ui.AddStringControl(new myControlListener(this));
		}

		private void SetControl(StringControl c)
		{
			c.SetValue(Val);
			base.SetControl(c);
		}
		
		protected override void RefreshValueToUI()
		{
			foreach (StringControl c in Controls)
			{
				c.SetValue(Val);
			}
		
		}
		public override void Serialize(SerializationInfo info, string name)
		{
			info.AddValue(name, _val);
		}

		public StringControlListener GetStringControlListener()
		{
			return new myControlListener(this);
		}

		public override void DeSerialize(SerializationInfo info, string name)
		{
			try
			{
				// On any failure, the previous value stays.
				_val = (string)info.GetValue(name, typeof(string));
			}
			catch
			{
				// do nothing
			}
		}


		#region StringVarInterface Members


		public static void BindVarsAsLongAsTheyAreAlike(StringVarInterface source, StringVarInterface target)
		{
			// The listener lives only in the source's listener list and records the source's value
			// at bind time.
			source.AddChangeListener(new BindVarsAsLongAsTheyAreAlikeClass(source, target));
		}

		#endregion

		public override string ToString()
		{
			// Returns the text itself, which lets a StringVar serve as the format in
			// FormattedListItem.CreateBasedOnVariable.
			return Val;
		}
		#region Storable Members

		public override void SaveTo(Saver saver, string name)
		{
			saver.AddString(name, _val);
		}

		public override void LoadFrom(Loader loader, string name)
		{
			try
			{
				_val = loader.GetString(name);
			} 
			catch
			{
				// do nothing
			}
		}

		#endregion

		private class myUndoCommand : UndoableCommand
		{
			private StringVar _parent;
			private string _newVal;
			private string _oldVal;
			public myUndoCommand(StringVar parent, string newVal, string oldVal)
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

		private class myControlListener : StringControlListener
		{
			private StringVar _parent;
			public myControlListener(StringVar parent)
			{
				_parent = parent;
			}
			//inherited from stringControlListener
			public void ValueChanged(string newValue)
			{
				// Edits from a control go through Val, so each one is undoable.
				_parent.Val = newValue;
			}
			//inherited from stringControlListener
			public void AddControl(StringControl c)
			{
				_parent.SetControl(c);
			}
		}

		private class BindVarsAsLongAsTheyAreAlikeClass : VariableChangeListener
		{
			private StringVarInterface _source;
			private StringVarInterface _target;
			private string _oldSourceValue;
			public BindVarsAsLongAsTheyAreAlikeClass(StringVarInterface source, StringVarInterface tartget)
			{
				_source = source;
				_oldSourceValue = _source.Val;
				_target = tartget;
			}
			#region VariableChangedObserver Members

			public void ValueChanged()
			{
				// Example: source and target both hold "abc"; when the source becomes "abd", the
				// target still equals the old "abc" and follows. Once the target is set to "x", a
				// change of the source to "abe" leaves the target alone.
				if(_target.Val == _oldSourceValue)
					_target.Val = _source.Val;
			
				// Updated on every change, so the target follows again whenever it happens to
				// equal the source's previous value.
				_oldSourceValue = _source.Val;
			}

			#endregion
		}

		public void DisplayAsLargeTest()
		{
			_displayAsLargeText= true;
		}
	}
}
