using System.Windows.Forms;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// A small tool window with a translated title, kept out of the task bar.
	/// </summary>
	public class ToolForm : Form
	{
		public ToolForm(string formName)
		{
			Text = MultiLengualSupport.Translate(formName);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			Forms.DecorateForm(this);
		}
	}
}
