using System;
using System.Collections;
using Framework.Collections;

namespace Framework.UI
{
	/// <summary>
	/// Keeps a control's item list (such as ComboBox.Items) equal to the options its container
	/// makes for each ItemInList of an option list, and follows the list's changes. The container
	/// is told before and after each change.
	/// </summary>
	public class ControlWithOptionsSupportForUI : ListChangeObserver
	{
		public interface OptionsContainer
		{
			void SuspendWhileListIsChanging();
			void ResumeAfterListChanged();
			object CreateOptionFor(ItemInList li);
		}

		private IList _items;
		private OptionsContainer _container;
		private ListChangePublisher _options;

		public ControlWithOptionsSupportForUI(IList items, OptionsContainer container)
		{
			_items = items;
			_container = container;
		}

		public void SetOptionList(ListChangePublisher options)
		{
			if (_options != null)
				_options.RemoveListChangeObserver(this);
			_options = options;
			_options.AddListChangeObserver(this);
			ReBuild();
		}

		public void Insert(int index, object o)
		{
			Change(delegate { _items.Insert(index, _container.CreateOptionFor((ItemInList)o)); });
		}

		public void RemoveAt(int index, object removedObject)
		{
			Change(delegate { _items.RemoveAt(index); });
		}

		public void ItemMoved(int fromIndex, int toIndex)
		{
			Change(delegate
			{
				object moved = _items[fromIndex];
				_items.RemoveAt(fromIndex);
				_items.Insert(toIndex, moved);
			});
		}

		public void ItemChanged(int index, object oldObject, object newObject)
		{
			Change(delegate { _items[index] = _container.CreateOptionFor((ItemInList)newObject); });
		}

		public void ReBuild()
		{
			Change(delegate
			{
				_items.Clear();
				foreach (ItemInList li in _options)
					_items.Add(_container.CreateOptionFor(li));
			});
		}

		private void Change(Action change)
		{
			_container.SuspendWhileListIsChanging();
			try
			{
				change();
			}
			finally
			{
				_container.ResumeAfterListChanged();
			}
		}
	}
}
