/*
 * Keeps element factories grouped by owner, so all of one owner's factories can be removed at
 * once.
 */
namespace Framework.FormEditor
{
	#region ElementList
	public interface ElementList
	{
		void AddAvailbleElement(object owner,SimpleDrawableElementFactory element);
		void RemoveOwnerElements(object owner);
		void RemoveElement(object owner,SimpleDrawableElementFactory element);
		void RefreshItemsNames();
	}
	#endregion ElementList
}
