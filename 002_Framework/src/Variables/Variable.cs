/*
 * Declares the contracts the variables are built on: listeners told of a value change and the
 * notifier that holds them, a two-sided binding told which side changed, and the full Variable
 * interface combining notification, serialization, storage and display with label, visibility,
 * enabled and read-only setters, plus narrower interfaces for string values and option lists.
 */
namespace Framework.Variables
{
	public interface VariableChangeListener
	{
		void ValueChanged();
	}

	public interface VariableChangeNotifyer
	{
		void AddChangeListener(VariableChangeListener listener);
		void RemoveChangeListener(VariableChangeListener listener);
	}

	/// <summary>
	/// Told of a change on either side of two bound variables (VariableBase.Bind2Variables).
	/// </summary>
	public interface VariableBinding
	{
		void VariableAChanged();
		void VariableBChanged();
	}

	public interface Variable : VariableChangeNotifyer, Framework.Serialization.Serializable, Framework.Storage.Storable, Framework.UI.DisplayableVariable
	{
		void SetLabel(string label, params object[] formatParams);
		bool Visible { set; }
		bool Enabled { set; }
		bool ReadOnly { set; }
	}

	public interface StringVarInterface : VariableChangeNotifyer
	{
		string Val { get; set; }
	}

	public interface VarWithOptions : System.Collections.IEnumerable
	{
		void SetOptions(System.Collections.IEnumerable options);
	}

	public enum VariableCapabilities
	{
		NotSearchable
	}
}
