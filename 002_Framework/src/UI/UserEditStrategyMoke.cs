/*
 * Edit strategy that does nothing when asked to edit an item.
 */
namespace Framework.UI
{
	class UserEditStrategyMoke : UserEditStrategy
	{

		#region UserEditStrategy Members

		public void UserAskedToEditItem(object o)
		{
		}

		#endregion
	}
}
