/*
 * Edit strategy that asks an EditableItem to edit itself and ignores any other object.
 */
namespace Framework.UI
{
	class EditableItemEditStrategy : UserEditStrategy
	{
		public void UserAskedToEditItem(object o)
		{
			EditableItem editableItem = o as EditableItem;
			if(editableItem != null)
				editableItem.UserAskedToEdit();
		}
	} 
}
