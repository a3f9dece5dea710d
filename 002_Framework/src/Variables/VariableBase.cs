/*
 * Shared base for single variables. It holds change listeners and a ControlsContainer that keeps
 * the label, image and Visible, Enabled and ReadOnly state for attached controls. Subclasses call
 * MyValueChanged after a value change, which notifies every listener in order and then refreshes
 * the UI. Value updates and command runs are registered with the global undo provider under a
 * label-based description. Static helpers bind two variables to a binding object, or make a
 * variable's Enabled follow a BoolVar.
 */
using System.Collections;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Framework.UI;

namespace Framework.Variables
{
	// a variable base creats the grammer of the variable system. the actual implemention get vith derevation
	public abstract class VariableBase: Variable, Framework.UI.DisplayableVariable
	{
		private ArrayList _changeListeners=new ArrayList();

		protected ControlsContainer Controls = new ControlsContainer ();

		
		public VariableBase(string label)
		{
			Label=label;
		}

		public void AddChangeListener(Framework.Variables.VariableChangeListener listener)
		{
			_changeListeners.Add(listener);
		}


 
		public void RemoveChangeListener(Framework.Variables.VariableChangeListener listener)
		{
			_changeListeners.Remove(listener); 
 
		}


		/// <summary>
		/// Listeners run before the UI refresh; adding or removing a listener from inside
		/// ValueChanged changes the ArrayList during the foreach, and the enumeration throws.
		/// </summary>
		protected void MyValueChanged()
		{
			# region notify listerens
			foreach(VariableChangeListener li in _changeListeners)
			{
				li.ValueChanged();
			}
			#endregion

			RefreshValueToUI();
		}

		protected abstract void RefreshValueToUI();

		public abstract void Serialize(SerializationInfo info, string name);
		public abstract void DeSerialize(SerializationInfo info, string name);

		public abstract void Display(ControlFactory ui);


		/// <summary>
		/// varAListener and varBListener route changes of the first and second bound variable to
		/// the matching VariableBinding callback.
		/// </summary>
		private class varAListener : VariableChangeListener
		{
			private VariableBinding _binding;

			public varAListener (VariableBinding binding)
			{
				_binding = binding;
			}
		 
			public void ValueChanged()
			{
				_binding.VariableAChanged();
			}

		}
		private class varBListener : VariableChangeListener
		{
			private VariableBinding _binding;

			public varBListener (VariableBinding binding)
			{
				_binding = binding;
			}
		 
			public void ValueChanged()
			{
				_binding.VariableBChanged();
			}

		}

		public string Label
		{
			get { return Controls.Label; }
			set { SetLabel (value); }
		}

		public void SetLabel (string label, params object[] formatParams)
		{
			Controls.SetLabel (label, formatParams);
		}

		/// <summary>
		/// The new listeners are not kept anywhere, so RemoveChangeListener cannot detach them
		/// later.
		/// </summary>
		public static void Bind2Variables (Variable a, Variable b, VariableBinding binding)
		{
			a.AddChangeListener (new varAListener(binding));
			b.AddChangeListener (new varBListener(binding));

		}
		
		/// <summary>
		/// Read on every use, so the current global UndoProvider is the one used.
		/// </summary>
		private UndoProvider _undo {get{return UndoClass.UndoProvider;}} 
		
		/// <summary>
		/// The description is translated from the 'Update {0}' pattern with the label filled in.
		/// </summary>
		protected void RegisterValueUpdate (UndoableCommand c)
		{
			_undo.RegisterUndoableCommand (c, MultiLengualSupport.TranslateFormat("Update {0}", Label)) ;
		}

		protected void RegisterCommandInvokcation ( Command c)
		{
			 _undo.RegisterCommandThatAllConsequncesWillBeUndoable (c,Label) ;
		}
		
		protected void RegisterCommandInvokcation ( Command c, string s)
		{
			 _undo.RegisterCommandThatAllConsequncesWillBeUndoable (c, s) ;
		}

		public abstract void SaveTo(Framework.Storage.Saver saver, string name);
		public abstract void LoadFrom(Framework.Storage.Loader loader, string name);

		protected void SetControl(Framework.UI.Control c)
		{
			Controls.AddControl(c);
		}

		public bool Visible
		{
			get
			{
				return Controls.Visible;
			}
			set
			{
				Controls.Visible=value;
			}
		}

		public bool Enabled
		{
			get
			{
				return Controls.Enabled;
			}
			set
			{
				Controls.Enabled=value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return Controls.ReadOnly;
			}
			set
			{
				Controls.ReadOnly=value;
			}
		}

		private class SetEnabledAcordingToBoolVarClass : VariableChangeListener
		{
			private BoolVar _con;
			private Variable _v;

			public SetEnabledAcordingToBoolVarClass (BoolVar con, Variable v)
			{
				_con = con;
				_v=v;
			}
		 
			public void ValueChanged()
			{
				_v.Enabled=_con.Val;
			}
		}

		public void SetEnabledAcordingToBoolVar (BoolVar condition)
		{
			SetEnabledAcordingToBoolVar (this, condition);
		}

		/// <summary>
		/// Applies the condition's current value at once, then follows its later changes.
		/// </summary>
		public static void SetEnabledAcordingToBoolVar (Variable v , BoolVar condition)
		{
			v.Enabled=condition.Val;
			condition.AddChangeListener(new SetEnabledAcordingToBoolVarClass(condition, v));

		}

		public void SetImage (System.Drawing.Image image)
		{
			Controls.SetImage(image);
		}

	}
}
