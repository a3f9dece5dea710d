/*
 * Mirrors a change-publishing source list into an ArrayVar. Each notification copies the target's
 * current items into a new ArrayList, applies that one edit and hands the whole list back through
 * SetItems. New items are made by the create strategy from the source object. ReBuild drops the
 * target's contents and recreates every item from the source.
 */
using System;
using System.Collections;
using Framework.Variables;

namespace Framework.Collections
{
	/// <summary>
	/// Keeps an ArrayVar equal to a source list, each item made by the create strategy, and
	/// follows the source's changes.
	/// </summary>
	public class ListChangeObserverClass : ListChangeObserverBridge
	{
		private ArrayVar _target;
		private ListChangePublisher _source;
		private CreateStrategy _strategy = new CreateStrategyDefaultClass();

		private ListChangeObserverClass(ArrayVar target, ListChangePublisher source)
		{
			_target = target;
			_source = source;
		}

		public static ListChangeObserverBridge CreateBridgeToArrayVar(ArrayVar target, ListChangePublisher source)
		{
			return new ListChangeObserverClass(target, source);
		}

		/// <summary>
		/// Only items created after this call use the new strategy; items already in the target
		/// stay as they were until ReBuild.
		/// </summary>
		public void SetCreateStrategy(CreateStrategy strategy)
		{
			_strategy = strategy;
		}

		public void Insert(int index, object o)
		{
			ArrayList items = Items();
			items.Insert(index, _strategy.Create(o));
			_target.SetItems(items);
		}

		public void RemoveAt(int index, object removedObject)
		{
			ArrayList items = Items();
			items.RemoveAt(index);
			_target.SetItems(items);
		}

		/// <summary>
		/// As in ShadowListContainer, toIndex counts positions after the removal.
		/// </summary>
		public void ItemMoved(int fromIndex, int toIndex)
		{
			// Example: with [a, b, c], moving from 0 to 2 removes a to give [b, c], then inserts
			// it at 2 to give [b, c, a].
			ArrayList items = Items();
			object moved = items[fromIndex];
			items.RemoveAt(fromIndex);
			items.Insert(toIndex, moved);
			_target.SetItems(items);
		}

		public void ItemChanged(int index, object oldObject, object newObject)
		{
			ArrayList items = Items();
			items[index] = _strategy.Create(newObject);
			_target.SetItems(items);
		}

		public void ReBuild()
		{
			ArrayList items = new ArrayList();
			foreach (object o in _source)
				items.Add(_strategy.Create(o));
			_target.SetItems(items);
		}

		private ArrayList Items()
		{
			ArrayList items = new ArrayList();
			foreach (object o in _target)
				items.Add(o);
			return items;
		}
	}
}
