/*
 * Declares an internal class that has only an empty public constructor.
 */
using System.Windows.Forms;

namespace Framework.UI
{
	class FormLevelAction
	{
		public FormLevelAction()
		{
		}
	}
}
