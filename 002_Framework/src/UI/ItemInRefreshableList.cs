using System;

namespace Framework.UI
{
	/// <summary>
	/// An entry of a control's list that shows the label of an ItemInList and has the list redraw
	/// it when the label changes.
	/// </summary>
	public class ItemInRefreshableList : ListItemObserver
	{
		private ItemInList _val;
		private RefreshableList _list;
		private string _label = "";

		public ItemInRefreshableList(ControlWithOptionsSupportForUI.OptionsContainer owner, ItemInList val, RefreshableList list)
		{
			_val = val;
			// The first label comes back at once, before this entry is in the list, so the list
			// is set only afterwards.
			val.DisplayToList(this);
			_list = list;
		}

		public ItemInList Val
		{
			get { return _val; }
		}

		public void SetLabel(string label)
		{
			_label = label;
			if (_list != null)
				_list.RefreshItem(this);
		}

		public override string ToString()
		{
			return _label;
		}
	}
}
