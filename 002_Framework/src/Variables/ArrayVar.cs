using System;
using System.Collections;
using Framework.Collections;
using Framework.UI;

namespace Framework.Variables
{
	/// <summary>
	/// A list of objects. Add, Remove and Clear are undoable; every change tells the change
	/// listeners and asks the list change observers to rebuild. It shows nothing.
	/// </summary>
	public class ArrayVar : VariableBase, ListChangePublisher
	{
		private ArrayList _list = new ArrayList();
		private ArrayList _observers = new ArrayList();

		private ArrayVar (string label) : base (label) {}

		public static ArrayVar Create()
		{
			return Create("");
		}

		public static ArrayVar Create(string label)
		{
			return new ArrayVar(label);
		}

		public void Add(object o)
		{
			ArrayList items = new ArrayList(_list);
			items.Add(o);
			RegisterValueUpdate(new myUndoCommand(this,items,_list));
		}

		public void Remove(object o)
		{
			ArrayList items = new ArrayList(_list);
			items.Remove(o);
			RegisterValueUpdate(new myUndoCommand(this,items,_list));
		}

		public void Clear()
		{
			RegisterValueUpdate(new myUndoCommand(this,new ArrayList(),_list));
		}

		/// <summary>
		/// Replaces the items without an undo step; the list is never changed in place, so a
		/// running enumeration keeps the items it started with.
		/// </summary>
		internal void SetItems(ICollection items)
		{
			_list = new ArrayList(items);
			foreach (ListChangeObserver o in _observers)
				o.ReBuild();
			MyValueChanged();
		}

		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		public void AddListChangeObserver(ListChangeObserver observer)
		{
			_observers.Add(observer);
		}

		public void RemoveListChangeObserver(ListChangeObserver observer)
		{
			_observers.Remove(observer);
		}

		public override void Display (ControlFactory ui)
		{
		}

		protected override void RefreshValueToUI()
		{
		}

		public override void Serialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			info.AddValue(name,_list.ToArray());
		}

		public override void DeSerialize (System.Runtime.Serialization.SerializationInfo info, string name)
		{
			SetItems((object[])info.GetValue(name,typeof(object[])));
		}

		/// <summary>
		/// The items are objects that a string does not hold, so nothing is stored.
		/// </summary>
		public override void SaveTo (Framework.Storage.Saver saver, string name)
		{
		}

		public override void LoadFrom (Framework.Storage.Loader loader, string name)
		{
		}

		class myUndoCommand : UndoableCommand
		{
			private ArrayVar _parent;
			private ArrayList _newItems;
			private ArrayList _oldItems;
			public myUndoCommand(ArrayVar parent, ArrayList newItems, ArrayList oldItems)
			{
				_parent = parent;
				_newItems = newItems;
				_oldItems = oldItems;
			}

			public void Undo()
			{
				_parent.SetItems(_oldItems);
			}

			public void Run()
			{
				_parent.SetItems(_newItems);
			}
		}
	}
}
