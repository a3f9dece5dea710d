/*
 * Base for drawable elements that keeps their editable properties and change listeners. Each
 * property added through AddProperty gets the element's single varChange listener, so a change in
 * any of them calls VarChanged, which by default sends ElementChanged to every registered
 * listener. varChange also implements DrawableElementChangeListener, so it can be attached to
 * another element: that element's changes go through VarChanged, and its deletion is passed on as
 * ElementDeleted.
 */
using System.Collections;
using Framework.Variables;
using Framework.UI;

namespace Framework.FormEditor
{
	public abstract class SimpleDrawableElementBase : SimpleDrawableElement
	{
		protected varChange _varChange;
		
		public abstract void Paint(DrawingBoard g, System.Drawing.RectangleF rect);

		public abstract System.Drawing.SizeF GetPreferredSize(SizeCalcualtorHelper helper);
		
		private ArrayList _changeListeners = new ArrayList();
		private ArrayList _properties = new ArrayList();
		public SimpleDrawableElementBase()
		{
			_varChange = new varChange(this);
		}

		protected void IChanged()
		{
			foreach (DrawableElementChangeListener d in _changeListeners)
			{
				d.ElementChanged();
			}
		}
		private void IDeleted()
		{
			foreach (DrawableElementChangeListener d in _changeListeners)
			{
				d.ElementDeleted();
			}
		}
		public virtual void AddChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Add(listener);
		}
		public virtual void RemoveChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Remove(listener);
		}
		protected void AddProperty(Variable var)
		{
			_properties.Add(var);
			var.AddChangeListener(_varChange);
		}
		/// <summary>
		/// Properties go to the area in the order they were added.
		/// </summary>
		public virtual void ShowProperties(Area area)
		{
			
			foreach (Variable var in _properties)
			{
				area.Add(var);
			}
		}

		/// <summary>
		/// Overrides should end by calling this base version, or the element's listeners hear
		/// nothing.
		/// </summary>
		protected virtual void VarChanged()
		{
			IChanged();
		}
		public virtual bool CanResize
		{
			get
			{
				return true;
			}
		}

		protected class varChange : DrawableElementChangeListener, VariableChangeListener
		{
			private SimpleDrawableElementBase _parent;
			public varChange(SimpleDrawableElementBase parent)
			{
				_parent = parent;
			}
			#region VariableChangedObserver Members

			public void ValueChanged()
			{
				_parent.VarChanged();
			}
			#endregion
			#region DrawableElementChangeListener Members

			public void ElementChanged()
			{
				_parent.VarChanged();
			}

			public void ElementDeleted()
			{
				_parent.IDeleted();
			}

			#endregion
		}
	}
}
