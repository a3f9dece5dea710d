/*
 * For a Displayable item, builds a modal OK/Cancel form from the "Edit {0}" pattern, lets the item
 * fill it and shows it; other objects are ignored.
 */
using Framework.UI.WindowsForms;

namespace Framework.UI
{
	class displayableEditStrategy : UserEditStrategy
	{
		public void UserAskedToEditItem(object o)
		{
			Displayable d = o as Displayable;
			if(d == null) return;
			DialogOkCancelForm form = Forms.GetOkCancelForm(
				"Edit {0}",
				new object[] { d });

			d.Display(form);
			form.ShowDialog();
		}

	}
}
