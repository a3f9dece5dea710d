/*
 * Base for variables made of other variables. Each contained variable is wrapped with a label
 * suffix, a key suffix and two flags, and the container forwards label, listeners, display,
 * serialization, storage and Visible, Enabled and ReadOnly state to every child in insertion
 * order. The container's own ControlsContainer is added first, as a non-serialized child that
 * keeps its own label.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Framework.UI; 

namespace Framework.Variables
{
	using DisplayAbleControl=Framework.UI.Control;

	public abstract class VariableContainerBase : Variable 
	{
		/// <summary>
		/// Per-child wrapper: a set deferent flag blocks relabelling, and a cleared serialize flag
		/// blocks serialization.
		/// </summary>
		private class myVariable : Framework.Storage.Storable
		{
			private string _labelAdition;
			string _serializeAdition;
			public Variable Var;
			bool _serialize;
			bool _deferentLabel;

			public myVariable(string labelAdition, string serializeAdition, Variable Var_, bool serialize, bool deferentLabel)
			{
				_labelAdition = labelAdition;
				_serializeAdition = serializeAdition;
				_serialize=serialize;
				_deferentLabel=deferentLabel;
				Var = Var_;
			}
			public void SetLabel(string label)
			{
				if (_deferentLabel)
					return;

				// The combined text is passed as the format argument, with null as the label.
				Var.SetLabel(null, label + _labelAdition);
			}

			public void Serialize(SerializationInfo info, string name)
			{
				if (!_serialize)
					return;

 				Var.Serialize(info, Key(name));
			}
			public void DeSerialize(SerializationInfo info, string name)
			{
				if (!_serialize)
					return;

				Var.DeSerialize(info, Key(name));
			}

			/// <summary>
			/// The serialization and storage key is the container name plus the addition, trimmed,
			/// so an empty addition gives just the container name ("pos " becomes "pos").
			/// </summary>
			private string Key(string name)
			{
				return (name+" "+_serializeAdition).Trim();
			}
		
			/// <summary>
			/// Storage uses the same names as serialization, and forwards even for variables marked
			/// not to serialize.
			/// </summary>
			public void SaveTo(Framework.Storage.Saver saver, string name)
			{
				Var.SaveTo(saver, Key(name));
			}
			 
			public void LoadFrom(Framework.Storage.Loader loader, string name)
			{
				Var.LoadFrom(loader, Key(name));
			}
		}

		private string _label;
		private bool _readOnly;
		ArrayList _variables=new ArrayList();
		protected ControlsContainer Controls = new ControlsContainer();

		public VariableContainerBase (string label)
		{
			SetLabel(label);
			// Added with the deferent flag, so container label changes do not rename Controls and
			// it is not serialized, but it still gets Display, storage and state calls.
			AddNonSerializableContainedVariable(Controls);
		}

		protected void AddContainedVariable(Variable v)
		{
			AddContainedVariable(v, "", "");
		}
		/// <summary>
		/// Excluded from serialization, and the child keeps its own label.
		/// </summary>
		protected void AddNonSerializableContainedVariable(Variable v)
		{
 			AddContainedVariable(v, "", "", false, true);
		}

		/// <summary>
		/// Excluded from serialization, but relabelled with the container label plus the addition.
		/// </summary>
		protected void AddNonSerializableContainedVariable(Variable v, string labelAdition)
		{
			AddContainedVariable(v, labelAdition, "", false, false);
		}
		private void AddContainedVariable(Variable v, string labelAdition, string serializationAdition, bool serialize, bool deferentLabel)
		{
			myVariable vr=new myVariable(labelAdition, serializationAdition, v,serialize, deferentLabel);
			_variables.Add(vr);
			// A new child immediately takes the container's current label and Visible, Enabled and
			// ReadOnly state.
			vr.SetLabel(Label);

			vr.Var.Enabled=Enabled;
			vr.Var.Visible=Visible;
			vr.Var.ReadOnly=ReadOnly;

		}
		protected void AddContainedVariable(Variable v, string labelAdition, string serializationAdition)
		{
			AddContainedVariable(v, labelAdition, serializationAdition, true, false);
		}

		public virtual string Label
		{
			get { return _label; }
		}


		/// <summary>
		/// The translated label is stored and pushed to every child, and each child appends its own
		/// suffix.
		/// </summary>
		public void SetLabel (string label, params object[] formatParams)
		{
			_label=MultiLengualSupport.TranslateFormat(label, formatParams);
			foreach(myVariable v in _variables)
			{
				v.SetLabel(_label);
			}
		}

		/// <summary>
		/// Registers the listener on each current child, Controls included; a child added later
		/// does not receive it.
		/// </summary>
		public void AddChangeListener(VariableChangeListener listener)
		{
			foreach(myVariable v in _variables)
			{
				v.Var.AddChangeListener(listener);
			}
		}
		
		public void RemoveChangeListener(VariableChangeListener listener)
		{
			foreach(myVariable v in _variables)
			{
				v.Var.RemoveChangeListener(listener);
			}
		}
		 
		public virtual void Display(ControlFactory ui)
		{
			foreach(myVariable v in _variables)
			{
				v.Var.Display(ui);
			}
		}

		public virtual void Serialize(SerializationInfo info, string name)
		{
			foreach(myVariable v in _variables)
			{
				v.Serialize(info, name);
			}
		}
		public virtual void DeSerialize(SerializationInfo info, string name)
		{
			foreach(myVariable v in _variables)
			{
				v.DeSerialize(info, name);
			}
		}
		 
		public void SaveTo(Framework.Storage.Saver saver, string name)
		{
			foreach(myVariable v in _variables)
			{
				v.SaveTo(saver, name);
			}
		}
		 
		public void LoadFrom(Framework.Storage.Loader loader, string name)
		{
			foreach(myVariable v in _variables)
			{
				v.LoadFrom(loader, name);
			}
		}

		private bool _visible=true;

		/// <summary>
		/// Setting state overwrites every child's state, including one a caller changed directly.
		/// </summary>
		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible=value;
				foreach(myVariable v in _variables)
				{
					v.Var.Visible=_visible;
				}
			}
		}


		private bool _enabled=true;

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled=value;
				foreach(myVariable v in _variables)
				{
					v.Var.Enabled=_enabled;
				}
			}
		}

		public bool ReadOnly
		{
			get
			{
				return _readOnly;
			}
			set
			{
				_readOnly=value;
				foreach(myVariable v in _variables)
				{
					v.Var.ReadOnly=_readOnly;
				}
			}
		}

 

	}
}
