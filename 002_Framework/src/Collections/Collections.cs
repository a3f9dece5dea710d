/*
 * Declares the contracts for comparing and observing collections. Single-method observers hear
 * that something changed. List observers hear inserts, removals, moves and in-place replacements
 * by index. Publishers register observers, and a list publisher can also be enumerated. A bridge
 * observer takes a CreateStrategy that builds an object from an original.
 */
using System.Collections;

namespace Framework.Collections
{
	//Declare Interfaces
	public interface Matcher
	{
		bool AreEqueal(object a,object b);
	}
	public interface ChangeObserver
	{
		void ObservedItemChanged();
	}
	public interface ChangePublisher
	{
		void AddChangeObserver(ChangeObserver observer);
		void RemoveChangeObserver(ChangeObserver observer);
	}

	public interface CreateStrategy
	{
		object Create(object original);
	}
	public interface ListChangeObserver
	{
		void Insert(int index, object o);
		/// <summary>
		/// The removed object is passed along because the list no longer holds it at that index.
		/// </summary>
		void RemoveAt(int index, object removedObject);
		void ItemMoved(int fromIndex, int toIndex);
		void ItemChanged(int index, object oldObject, object newObject);
		/// <summary>
		/// Means that items were moved
		/// </summary>
		void ReBuild();
	}
	public interface ListChangeObserverBridge : ListChangeObserver
	{
		/// <summary>
		/// The strategy set here is what the bridge uses to turn originals into the objects it
		/// creates.
		/// </summary>
		void SetCreateStrategy(CreateStrategy strategy);
	}

	public interface ListChangePublisher: IEnumerable
	{
		void AddListChangeObserver(ListChangeObserver observer);
		void RemoveListChangeObserver(ListChangeObserver observer);
	}

}
