/*
 * Every method that adds a control has an empty virtual body, so a derived factory overrides only
 * the kinds it supports. A variable of any other kind displayed through it gets no control, and
 * its listener is dropped without being stored or called.
 */
namespace Framework.UI
{
	/// <summary>
	/// A control factory that shows nothing; a subclass overrides the controls it can show.
	/// </summary>
	public abstract class ControlFactoryDefaultNull : ControlFactory
	{
		public virtual void AddStringControl(StringControlListener listener) {}
		public virtual void AddLargeStringControl(StringControlListener listener) {}
		public virtual void AddDateControl(DateControlListener listener) {}
		public virtual void AddBoolControl(BoolControlListener listener) {}
		public virtual void AddActionControl(ActionControlListener listener) {}
		public virtual void AddExpressionControl(ExpressionControlListener listener) {}
		public virtual void AddDecimalControl(DecimalControlListener listener) {}
		public virtual void AddColorControl(Gui.ColorControlListener listener) {}
		public virtual void AddSelectFromListControl(SelectFromListControlListener listener) {}
	}
}
