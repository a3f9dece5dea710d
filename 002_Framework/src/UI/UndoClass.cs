using System.Collections;
using System.Windows.Forms;

namespace Framework.UI
{
	/// <summary>
	/// The one undo history of the program. Every registration made while another runs joins that
	/// one's step, so a command and all that it changes undo together. A step that changed nothing
	/// is dropped, and registrations made while undoing or redoing are ignored.
	/// </summary>
	public class UndoClass : UndoProvider, UndoManager
	{
		private static UndoClass _instance = new UndoClass();

		private ArrayList _undoSteps = new ArrayList();
		private ArrayList _redoSteps = new ArrayList();
		private Stack _openSteps = new Stack();
		private bool _replaying;

		private UndoClass()
		{
		}

		public static UndoProvider UndoProvider
		{
			get { return _instance; }
		}

		public static UndoManager UndoManager
		{
			get { return _instance; }
		}

		/// <summary>
		/// Clears the history of the same instance, so references taken before stay valid.
		/// </summary>
		public static void Reset()
		{
			_instance._undoSteps.Clear();
			_instance._redoSteps.Clear();
			_instance._openSteps.Clear();
			_instance._replaying = false;
		}

		/// <summary>
		/// Ctrl+Z undoes and Ctrl+Y redoes while the form has focus.
		/// </summary>
		public static void AddUndoSupportToForm(Form form)
		{
			form.KeyPreview = true;
			form.KeyDown += new KeyEventHandler(form_KeyDown);
		}

		private static void form_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Modifiers != Keys.Control)
				return;
			if (e.KeyCode == Keys.Z && UndoManager.CanUndo)
				UndoManager.Undo();
			else if (e.KeyCode == Keys.Y && UndoManager.CanRedo)
				UndoManager.Redo();
			else
				return;
			e.Handled = true;
		}

		public void RegisterUndoableCommand(UndoableCommand c, string name)
		{
			if (_replaying)
				return;
			Step step = new Step();
			step.Commands.Add(c);
			RunInStep(step, c);
		}

		public void RegisterCommandThatAllConsequncesWillBeUndoable(Command c, string name)
		{
			if (_replaying)
				return;
			RunInStep(new Step(), c);
		}

		private void RunInStep(Step step, Command c)
		{
			_openSteps.Push(step);
			try
			{
				c.Run();
			}
			finally
			{
				_openSteps.Pop();
			}
			if (step.Commands.Count == 0)
				return;
			UndoSteps.Add(step);
			RedoSteps.Clear();
		}

		/// <summary>
		/// The changes of the running step, or the history when none runs.
		/// </summary>
		private ArrayList UndoSteps
		{
			get { return _openSteps.Count > 0 ? ((Step)_openSteps.Peek()).Commands : _undoSteps; }
		}

		private ArrayList RedoSteps
		{
			get { return _openSteps.Count > 0 ? ((Step)_openSteps.Peek()).Undone : _redoSteps; }
		}

		public bool CanUndo
		{
			get { return UndoSteps.Count > 0; }
		}

		public bool CanRedo
		{
			get { return RedoSteps.Count > 0; }
		}

		/// <summary>
		/// Inside a running step, undoes the last change made in that step.
		/// </summary>
		public void Undo()
		{
			Move(UndoSteps, RedoSteps, true);
		}

		/// <summary>
		/// Inside a running step, redoes what was undone in that step.
		/// </summary>
		public void Redo()
		{
			Move(RedoSteps, UndoSteps, false);
		}

		private void Move(ArrayList from, ArrayList to, bool undo)
		{
			if (from.Count == 0)
				return;
			UndoableCommand c = (UndoableCommand)from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			Replay(c, undo);
			to.Add(c);
		}

		/// <summary>
		/// Inside a running step, undoes all that step changed so far.
		/// </summary>
		public void UndoAll()
		{
			while (CanUndo)
				Undo();
		}

		private void Replay(UndoableCommand c, bool undo)
		{
			bool wasReplaying = _replaying;
			_replaying = true;
			try
			{
				if (undo)
					c.Undo();
				else
					c.Run();
			}
			finally
			{
				_replaying = wasReplaying;
			}
		}

		private class Step : UndoableCommand
		{
			public ArrayList Commands = new ArrayList();
			public ArrayList Undone = new ArrayList();

			public void Run()
			{
				foreach (UndoableCommand c in Commands)
					c.Run();
			}

			public void Undo()
			{
				for (int i = Commands.Count - 1; i >= 0; i--)
					((UndoableCommand)Commands[i]).Undo();
			}
		}
	}
}
