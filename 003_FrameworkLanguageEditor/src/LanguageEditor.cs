/*
 * Builds a 640x480 window whose docked grid is filled by MultiLengualSupport, and adds a File menu
 * save action. Saving goes through the nested SaveCommand, which holds this editor and calls its
 * private Save, which forwards to MultiLengualSupport.SaveNewTerms.
 */
using System.Windows.Forms;
using System.Drawing;

using Framework.UI;
using Framework.UI.WindowsForms;
using Framework.UI.WindowsForms.MenuAndToolbar;
using Framework.Variables;

namespace Framework.LanguageEditor
{
	class LanguageEditor
	{
		public Form Show()
		{
			Form result = Forms.CreateNewForm("Framework Language Editor");
			Forms.SetFormAsLocationStorable(result, "Framework Language Editor");

			DataGrid grid = new DataGrid();
			grid.Dock = DockStyle.Fill;
			MultiLengualSupport.DisplayToDataGrid(grid);
			result.Controls.Add(grid);

			result.Size = new Size(640, 480);

			MenuAndToolbar menu = MenuAndToolbar.AttachMenuAndToolBarToForm(result);
			// The command keeps a reference to this editor, so Save can stay private.
			ActionVariable saveAction = ActionVariable.CreateSaveAction(new SaveCommand(this));
			menu.AddItem("File", saveAction);

			return result;
		}

		private void Save()
		{
			MultiLengualSupport.SaveNewTerms();
		}

		class SaveCommand : Command
		{
			LanguageEditor _parent;

			public SaveCommand(LanguageEditor parent)
			{
				_parent = parent;
			}

			public void Run()
			{
				_parent.Save();
			}
		}
	}
}
