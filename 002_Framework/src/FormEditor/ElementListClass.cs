/*
 * A ListBox of element factories that can be dragged out of the list. Each entry is recorded
 * against the owner that added it in an OwnerCollection, so one owner's entries can be removed in
 * a single call. The constructor turns on dragging and registers four built-in factories with the
 * list itself as owner.
 */
using System.Drawing ;
using System.Drawing.Drawing2D ;
using System.Windows.Forms ;
using Framework.OldFramework.Windows.Forms ;
using Framework.FormEditor.Images ;
using Framework.Collections ;

namespace Framework.FormEditor
{
	public class ElementListClass: ListBox ,ElementList{

		private OwnerCollection _ownerCollection = new OwnerCollection();
		public void AddAvailbleElement(object owner,SimpleDrawableElementFactory element)
		{
			_ownerCollection.AddOwnerItem(owner,element);
			this.Items.Add (element);
		}

		public void RemoveOwnerElements(object owner)
		{
			// Reads the owner's items before RemoveOwner drops the entry that holds them.
			foreach (object o in _ownerCollection.GetOwnerItems(owner))
				this.Items.Remove(o);
			_ownerCollection.RemoveOwner(owner);
		}
		public void RemoveElement(object owner,SimpleDrawableElementFactory element)
		{
			_ownerCollection.RemoveOwnerItem(owner,element);
			this.Items.Remove(element);
		}
		private class DragSupport: Framework.UI.WindowsForms.DragNDrop.DragStrategy{
			ElementListClass _parent;
			public DragSupport(ElementListClass parent)
			{
				_parent = parent;
			}

			public bool AllowStartDrag(Point location){
				// Dragging starts only over an item; IndexFromPoint gives -1 over empty space.
				return (_parent.IndexFromPoint(location) !=-1);
			}
			public object GetDragData(Point location, Point currentLocation){
				// Uses the point where the drag began, not currentLocation, so the dragged item is
				// the one first pressed.
				return _parent.Items[_parent.IndexFromPoint(location)];
			}
		}
		public ElementListClass()
		{
			Framework.UI.WindowsForms.DragNDrop.AddDragSupport (this,new DragSupport(this));
			AddAvailbleElement (this,new DrawableElements.Elements.Rectangle());
			AddAvailbleElement (this,new DrawableElements.Elements.ImageFactory());
			AddAvailbleElement (this,new ALine.lineAsSimpleDrawableElement());
			AddAvailbleElement (this,new DrawableElements.Elements.Text("Text"));
		}
		public void RefreshItemsNames()
		{
			// RefreshItem makes the ListBox redraw each entry's text from its ToString.
			for (int i=0 ; i <Items.Count;i++)
			{
				this.RefreshItem (i);
			}
		}
	}
}
