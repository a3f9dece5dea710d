using System.Windows.Forms;

namespace Framework.UI.WindowsForms
{
	/// <summary>
	/// Runs a command while a window titled with its name shows the given variables, which the
	/// command may update to tell its progress. The window closes when the command ends.
	/// </summary>
	internal class ProgressIndicatorClass : Command
	{
		private Command _command;
		private string _name;
		private DisplayableVariable[] _items;

		public ProgressIndicatorClass(Command command, string name, params DisplayableVariable[] items)
		{
			_command = command;
			_name = name;
			_items = items;
		}

		public void Run()
		{
			Form form = new ToolForm(_name);
			form.StartPosition = FormStartPosition.CenterScreen;
			form.ControlBox = false;
			ControlBridgeToArea area = new ControlBridgeToArea(form);
			area.Add(_items);
			area.Apply();
			Cursor cursor = Cursor.Current;
			try
			{
				form.Show();
				form.Refresh();
				Cursor.Current = Cursors.WaitCursor;
				_command.Run();
			}
			finally
			{
				Cursor.Current = cursor;
				form.Close();
			}
		}
	}
}
