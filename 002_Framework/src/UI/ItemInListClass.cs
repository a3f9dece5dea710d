/*
 * Wraps any object for display in a list by finding a ListItem source for it: the object itself if
 * it is a ListItem, else the ListItem that a DisplayableInList returns, else a private bridge
 * built on the object's translated ToString text. The constructor registers the wrapper as an
 * observer of that source, and the label pushed through SetLabel is what ToString returns. Display
 * and ProvideImage forward only when the wrapped object implements the matching interface, and
 * equality and hashing follow the wrapped object.
 */
using System;
using Framework.Variables;
using MultiLengualSupport;

namespace Framework.UI
{
	public class ItemInListClass:ItemInList, Displayable, ImageProvider, ListItemObserver
	{
		protected readonly object _item;
		private ListItem _displayInList;
		/// <summary>
		/// Starts empty, so ToString returns "" until a source calls SetLabel.
		/// </summary>
		private string _label = "";
		private TranslationProvider _translationProvider;
		public ItemInListClass(object item, TranslationProvider translationProvider)
		{
			_item = item;
			_translationProvider = translationProvider;
			// Must run before AddObserver, because _displayInList is still null until it is set
			// here.
			SetDisplayInList();
			// With the bridge source, AddObserver calls SetLabel at once, so the label is already
			// set when construction ends.
			_displayInList.AddObserver(this);
		}


		public void SetDisplayInList()
		{
			_displayInList = _item as ListItem;
			if(_displayInList != null) return;

			DisplayableInList dip = _item as DisplayableInList;
			if(dip != null)
			{
				_displayInList = dip.GetListItem();
				return;
			}
			
			
			// Fallback for plain objects: the label is the translated ToString text of the object.
			_displayInList = new ObjectBridgeToDisplayInList(_item,_translationProvider);
		}

		public object GetOriginalItem()
		{
 			return _item;
		}

		public void DisplayToList(ListItemObserver lItem)
		{
			_displayInList.AddObserver(lItem);
		}

		public void Display(Area area)
		{
			Displayable d = _item as Displayable;
			if(d != null)
			{
				d.Display(area);
			}
		}

		public void ProvideImage(ImageableItem toItem)
		{
			ImageProvider im = _item as ImageProvider;
			if(im != null)
				im.ProvideImage(toItem);
		}
		
		
		public override bool Equals(object obj)
		{
			ItemInListClass other = obj as ItemInListClass;
			if(other == null) return false;
			return _item.Equals(other._item);
		}

		public override int GetHashCode()
		{
			return _item.GetHashCode();
		}
	
		
		private class ObjectBridgeToDisplayInList:ListItem
		{
			private object _o;
			private TranslationProvider _translationProvider;


			public ObjectBridgeToDisplayInList(object o, TranslationProvider translationProvider)
			{
				_o =o;
				_translationProvider=  translationProvider;
			}

			public void AddObserver(ListItemObserver o)
			{
				// Pushes the name once at registration; later changes to the object are not
				// reported.
				o.SetLabel(GetName());
			}

			private string GetName()
			{
				return _translationProvider.TranslateFormat(_o.ToString());
			}

			public void RemoveObserver(ListItemObserver o)
			{}

			public bool IsThisLabelFree(string name)
			{
				// Compares in upper case, so "abc" and "ABC" count as the same label, and the
				// method returns false.
				return GetName().ToUpper() != name.ToUpper();
			}
		}
		#region ListItemObserver Members

		public void SetLabel(string label)
		{
			_label = label;
		}

		#endregion

		public override string ToString()
		{
			return _label;
		}
	}
}
