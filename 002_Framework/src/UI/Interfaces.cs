/*
 * Declares the contracts between variables and the user interface. Each value kind pairs a
 * control, which takes SetValue plus the shared Control setters, with a listener that receives
 * ValueChanged and takes its controls through AddControl. ControlFactory accepts one listener per
 * call for each kind. Lists, wizards, dialogs and undo are declared the same way. The last two
 * namespaces add an old-framework alias of ImageableItem and a translation contract.
 */
using System;
using System.Drawing;

namespace Framework.UI
{
	public interface DisplayableVariable
	{
		void Display(ControlFactory ui);
	}

	public interface Displayable
	{
		void Display(Area area);
	}

	public interface Area
	{
		void Add(params DisplayableVariable[] vars);
	}

	/// <summary>
	/// ControlsContainer calls these four setters on each control when it is added and again on
	/// every change.
	/// </summary>
	public interface Control
	{
		void SetLabel(string label);
		void SetEnabled(bool v);
		void SetVisible(bool v);
		void SetReadOnly(bool v);
	}

	public interface Label : Control
	{
	}

	/// <summary>
	/// ControlsContainer pushes its image only to controls that implement this interface.
	/// </summary>
	public interface ImageableItem
	{
		void SetImage(Image i);
	}

	public interface ImageProvider
	{
		void ProvideImage(ImageableItem toItem);
	}

	public interface StringControl : Control
	{
		void SetValue(string val);
	}

	public interface StringControlListener
	{
		void ValueChanged(string newValue);
		void AddControl(StringControl c);
	}

	public interface ActionControl : Control
	{
	}

	public interface ActionControlListener
	{
		void ActionRequested();
		void AddControl(ActionControl c);
	}

	public interface DateControl : Control
	{
		void SetValue(DateTime val);
	}

	public interface DateControlListener
	{
		void ValueChanged(DateTime newValue);
		void AddControl(DateControl c);
	}

	public interface BoolControl : Control
	{
		void SetValue(bool val);
	}

	public interface BoolControlListener
	{
		void ValueChanged(bool newValue);
		void AddControl(BoolControl c);
	}

	/// <summary>
	/// Shows a parsed expression as text, and parses what the user writes with the calculator
	/// it was given.
	/// </summary>
	public interface ExpressionControl : Control
	{
		void SetValue(Framework.Parse.Value val);
		void SetExpressionCalculator(Framework.Parse.parse calculator);
	}

	public interface ExpressionControlListener
	{
		void ValueChanged(Framework.Parse.Value newValue);
		/// <summary>
		/// The current result as text, to show the user what the expression gives.
		/// </summary>
		string TestExpression();
		void AddControl(ExpressionControl c);
	}

	public interface ControlFactory
	{
		void AddStringControl(StringControlListener listener);
		void AddLargeStringControl(StringControlListener listener);
		void AddDateControl(DateControlListener listener);
		void AddBoolControl(BoolControlListener listener);
		void AddActionControl(ActionControlListener listener);
		void AddExpressionControl(ExpressionControlListener listener);
		void AddDecimalControl(DecimalControlListener listener);
		void AddColorControl(Gui.ColorControlListener listener);
		void AddSelectFromListControl(SelectFromListControlListener listener);
	}

	public interface DecimalControl : Control
	{
		void SetValue(decimal val);
	}

	public interface DecimalControlListener
	{
		void ValueChanged(decimal newValue);
		void AddControl(DecimalControl c);
	}

	/// <summary>
	/// ControlWithOptionsSupportForUI has a SetOptionList with the same signature that a control
	/// can forward to.
	/// </summary>
	public interface ControlWithOptions
	{
		void SetOptionList(Framework.Collections.ListChangePublisher options);
	}

	public interface SelectFromListControl : ControlWithOptions, Control
	{
		void SetValue(ItemInList val);
	}

	public interface SelectFromListControlListener
	{
		void ValueChanged(ItemInList newValue);
		void AddControl(SelectFromListControl c);
	}

	public interface RefreshableList
	{
		void RefreshItem(object item);
	}

	/// <summary>
	/// ItemInRefreshableList implements this. It stores each label and asks its RefreshableList to
	/// redraw the entry.
	/// </summary>
	public interface ListItemObserver
	{
		void SetLabel(string label);
	}

	public interface ListItem
	{
		void AddObserver(ListItemObserver o);
		void RemoveObserver(ListItemObserver o);
		bool IsThisLabelFree(string label);
	}

	public interface DisplayableInList
	{
		ListItem GetListItem();
	}

	/// <summary>
	/// ControlWithOptionsSupportForUI casts every option of its list to this type. DisplayToList
	/// can report a label at once, during the call itself.
	/// </summary>
	public interface ItemInList : Displayable, ImageProvider
	{
		object GetOriginalItem();
		void DisplayToList(ListItemObserver observer);
	}

	public interface EditableItem
	{
		void UserAskedToEdit();
	}

	public interface UserEditStrategy
	{
		void UserAskedToEditItem(object item);
	}

	public interface Wizard
	{
		WizardStep AddStep(string stepName);
		bool ShowWizard();
	}

	public interface WizardFactory
	{
		Wizard CreateWizard(string name);
	}

	public interface WizardStep : Area, ImageableItem
	{
		void SetDescription(string description);
		void SetAllowFinish(bool val);
	}

	public interface ResultButtonsContainer
	{
		void AddButton(params object[] button);
		void SetAcceptButton(object button);
		void SetCancelButton(object button);
	}

	/// <summary>
	/// ShowDialog gives the button object that closed the form, or null.
	/// </summary>
	public interface FormWithResultButtons : Area, ResultButtonsContainer, ImageableItem
	{
		object ShowDialog();
	}

	public interface FriendlyForm : FormWithResultButtons
	{
		void SetSubTitle(string subTitle);
		void SetDescription(string description);
	}

	public interface DialogOkForm : Area, ImageableItem
	{
		void ShowDialog();
	}

	public interface DialogOkCancelForm : Area, ImageableItem
	{
		bool ShowDialog();
	}

	/// <summary>
	/// Run comes from Command; UndoClass calls Run for redo and Undo for undo.
	/// </summary>
	public interface UndoableCommand : Command
	{
		void Undo();
	}

	/// <summary>
	/// UndoClass runs the command at once inside a new step. While another step is running, the
	/// registration joins that step.
	/// </summary>
	public interface UndoProvider
	{
		void RegisterUndoableCommand(UndoableCommand c, string name);
		void RegisterCommandThatAllConsequncesWillBeUndoable(Command c, string name);
	}

	/// <summary>
	/// In UndoClass, these act on the running step when one is open, and on the program's history
	/// otherwise.
	/// </summary>
	public interface UndoManager
	{
		bool CanUndo { get; }
		bool CanRedo { get; }
		void Undo();
		void Redo();
		void UndoAll();
	}
}

namespace Framework.OldFramework.Windows.Forms
{
	/// <summary>
	/// Adds nothing of its own, so a class that implements only this interface still counts as a
	/// Framework.UI.ImageableItem.
	/// </summary>
	public interface ImageableItem : Framework.UI.ImageableItem
	{
	}
}

namespace MultiLengualSupport
{
	public interface TranslationProvider
	{
		string TranslateFormat(string format, params object[] p);
	}
}
