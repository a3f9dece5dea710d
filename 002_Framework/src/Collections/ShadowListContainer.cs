/*
 * Keeps a second list built from the items of a source publisher by a create strategy, and passes
 * every change it is told about on to its own observers. Insert and ItemChanged build new objects
 * through Create, while RemoveAt and ItemMoved reuse objects already in the list. ReBuild rebuilds
 * the whole list by enumerating the publisher. Observers and enumeration only ever see the created
 * objects, never the source items. The list stays aligned with the source by index only if each
 * source change arrives here in order.
 */
using System.Collections;
using System.Collections.Generic;

namespace Framework.Collections
{
    class ShadowListContainer:ListChangeObserverBridge,ListChangePublisher
    {
        ListChangePublisher _publisher;
        /// <summary>
        /// Used when the one-argument constructor is called; SetCreateStrategy replaces it for
        /// later Create calls only, and existing objects stay as they are until the next ReBuild.
        /// </summary>
        CreateStrategy _strategy = new CreateStrategyDefaultClass();
        ArrayList _shadowedList = new ArrayList();
        ArrayList _observers = new ArrayList();

        public ShadowListContainer(ListChangePublisher publisher)
        {
            _publisher = publisher;
        }

        public ShadowListContainer(ListChangePublisher publisher,CreateStrategy createStrategy)
        {
            _publisher = publisher;
            _strategy = createStrategy;
        }

        #region ListChangeObserver Members

        public void Insert(int index, object or)
        {
            object newObj = Create( or);
            _shadowedList.Insert(index, newObj);
            foreach (ListChangeObserver observer in _observers)
            {
                observer.Insert(index, newObj);
            }
        }

        public void RemoveAt(int index, object removedObject)
        {
            // Observers get the stored created object at that index, not the removedObject
            // argument.
            object removed = _shadowedList[index];
            _shadowedList.RemoveAt(index);
            foreach (ListChangeObserver observer in _observers)
            {
                observer.RemoveAt(index, removed);
            }
        }

        public void ItemMoved(int fromIndex, int toIndex)
        {
            // This is a remove then an insert, so toIndex counts positions after the removal:
            // [a,b,c] with ItemMoved(0,2) becomes [b,c] and then [b,c,a].
            object moved = _shadowedList[fromIndex];
            _shadowedList.RemoveAt(fromIndex);
            _shadowedList.Insert(toIndex, moved);
            foreach (ListChangeObserver observer in _observers)
            {
                observer.ItemMoved(fromIndex, toIndex);
            }
        }

        public void ItemChanged(int index, object oldObject, object newObject)
        {
            // The previously created object is reported as the old value, and a fresh object is
            // created for the new one.
            object changed = _shadowedList[index];
            object newItem = Create( newObject);
            _shadowedList[index] = newItem;
            foreach (ListChangeObserver observer in _observers)
            {
                observer.ItemChanged(index, changed, newItem);
            }
        }

        public void ReBuild()
        {
            // Clearing first means a rebuild never mixes old objects with new ones.
            _shadowedList.Clear();
            foreach (object _wrapped in _publisher)
            {
                _shadowedList.Add(Create(_wrapped));
            }
            foreach (ListChangeObserver observer in _observers)
            {
                observer.ReBuild();
            }
        }
        #endregion

        private object Create(object o)
        {
            return _strategy.Create(o);
        }

        #region ListChangePublisher Members

        public void AddListChangeObserver(ListChangeObserver observer)
        {
            _observers.Add(observer);
        }

        public void RemoveListChangeObserver(ListChangeObserver observer)
        {
            _observers.Remove(observer);
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _shadowedList.GetEnumerator();
        }

        #endregion

        #region ListChangePublisher Members


        public void SetCreateStrategy(CreateStrategy strategy)
        {
			_strategy = strategy;
		}
		#endregion
	}
}
