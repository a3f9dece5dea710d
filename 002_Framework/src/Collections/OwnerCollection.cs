/*
 * Groups items under owner keys, one ArrayList per owner in a Hashtable, created on the first
 * AddOwnerItem, so an owner's items can be listed or dropped together.
 */
using System;
using System.Collections ;

namespace Framework.Collections
{
	public class OwnerCollection
	{
		private Hashtable _ownerList = new Hashtable ();
		public OwnerCollection()
		{
		}
		public void AddOwnerItem(object owner, object item){
			if (!_ownerList.Contains (owner)){
				_ownerList.Add (owner,new ArrayList());
			}
			ArrayList arr = (ArrayList)_ownerList[owner] ;
			arr.Add (item);
		}
		/// <summary>
		/// Gives null for an owner never added or already removed.
		/// </summary>
		public IEnumerable GetOwnerItems(object owner){
			return (IEnumerable)_ownerList[owner];
		}

		public void RemoveOwner(object owner)
		{
			_ownerList.Remove (owner);
		}
		public void RemoveOwnerItem(object owner ,object item)
		{
			if (!_ownerList.Contains (owner))return ;
			ArrayList arr = (ArrayList) _ownerList[owner];
			arr.Remove (item);
		}
	}
}
