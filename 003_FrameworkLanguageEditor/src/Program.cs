/*
 * Runs the editor form on an STA thread until it closes.
 */
namespace Framework.LanguageEditor
{
	class Program
	{
		[System.STAThread]
		static void Main()
		{
			System.Windows.Forms.Application.Run(new LanguageEditor().Show());
		}
	}
}
