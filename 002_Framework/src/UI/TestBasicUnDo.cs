/*
 * NUnit tests of the undo manager reached through UndoClass as it records StringVar assignments.
 * SetUp resets the manager and creates two variables that start empty. The tests pin down these
 * rules: each assignment is one undo step and undoing runs in reverse order; assignments made by a
 * change listener join the step that triggered them; all assignments inside a command run by
 * ActionVariable.InvokeCommand form one step; a command that changes nothing adds no step of its
 * own; and a new assignment after an undo clears redo.
 */
using System;
using Framework.Variables;
using NUnit.Framework;

namespace Framework.UI
{
	[TestFixture]
	public class TestBasicUnDo
	{
		/// <summary>
		/// Fetched once per fixture instance, while SetUp only calls UndoClass.Reset, so this field
		/// and the reset state are used together.
		/// </summary>
		private UndoManager _undo = UndoClass.UndoManager;
		private StringVar _a;
		private StringVar _b;

		[SetUp]
		public void SetUp()
		{
			UndoClass.Reset();
			_a = new StringVar("A","");
			_b = new StringVar("B","");
		}
		
		[Test]
		public void Test1()
		{
			// A freshly reset manager has nothing to undo or redo.
			Assert.IsFalse(_undo.CanUndo,"can UNDO");
			Assert.IsFalse(_undo.CanRedo,"Can REDO");

			_a.Val = "1";
			Assert.IsTrue(_undo.CanUndo,"can UNDO");
			Assert.IsFalse(_undo.CanRedo,"Can REDO");
			Assert.AreEqual("1",_a.Val);
			
			_a.Val = "2";
			Assert.IsTrue(_undo.CanUndo,"can UNDO");
			Assert.IsFalse(_undo.CanRedo,"Can REDO");
			Assert.AreEqual("2",_a.Val);
			
			_undo.Undo();
			Assert.IsTrue(_undo.CanUndo,"can UNDO");
			Assert.IsTrue(_undo.CanRedo,"Can REDO");
			Assert.AreEqual("1",_a.Val);
			
			// Undoing back to the initial empty value leaves nothing more to undo.
			_undo.Undo();
			Assert.IsFalse(_undo.CanUndo,"can UNDO");
			Assert.IsTrue(_undo.CanRedo,"Can REDO");
			Assert.AreEqual("",_a.Val);
		
			_undo.Redo();
			Assert.IsTrue(_undo.CanUndo,"can UNDO");
			Assert.IsTrue(_undo.CanRedo,"Can REDO");
			Assert.AreEqual("1",_a.Val);
			
			_undo.Redo();
			Assert.IsTrue(_undo.CanUndo,"can UNDO");
			Assert.IsFalse(_undo.CanRedo,"Can REDO");
			Assert.AreEqual("2",_a.Val);
			
			
			
		}
		[Test]
		public void Test2()
		{
			_a.Val = "a1";
			_b.Val = "b1";
			_a.Val = "a2";
			_b.Val = "b2";
			Assert.AreEqual("a2",_a.Val);
			Assert.AreEqual("b2",_b.Val);
			
			// Steps are undone newest first, and each step touches only its own variable: b2 to
			// b1, a2 to a1, b1 to "", and a1 to "".
			_undo.Undo();
			Assert.AreEqual("a2",_a.Val);
			Assert.AreEqual("b1",_b.Val);
			
			_undo.Undo();
			Assert.AreEqual("a1",_a.Val);
			Assert.AreEqual("b1",_b.Val);
			
			_undo.Undo();
			Assert.AreEqual("a1",_a.Val);
			Assert.AreEqual("",_b.Val);
			
			_undo.Undo();
			Assert.AreEqual("",_a.Val);
			Assert.AreEqual("",_b.Val);
		}
		[Test]
		public void Test3()
		{
			// The listener copies _a into _b on every change of _a.
			_a.AddChangeListener(new TestObserverUpdate(this));
			_a.Val = "a1";
			_a.Val = "a2";
			Assert.AreEqual("a2",_a.Val);
			Assert.AreEqual("a2",_b.Val);
			
			// A single undo reverts both the assignment to _a and the listener's write to _b.
			_undo.Undo();
			Assert.AreEqual("a1",_a.Val);
			Assert.AreEqual("a1",_b.Val);
			
			_undo.Redo();
			Assert.AreEqual("a2",_a.Val);
			Assert.AreEqual("a2",_b.Val);
			
			
			// A direct assignment to _b does not trigger the listener, so _a is unchanged.
			_b.Val = "b1";
			Assert.AreEqual("a2",_a.Val);
			Assert.AreEqual("b1",_b.Val);
			
			_a.Val = "a3";
			Assert.AreEqual("a3",_a.Val);
			Assert.AreEqual("a3",_b.Val);
			
			// Undoing the a3 step puts _b back to b1, the value it had before the listener
			// overwrote it.
			_undo.Undo();
			Assert.AreEqual("a2",_a.Val);
			Assert.AreEqual("b1",_b.Val);
			
			// This undo reverts the direct b1 assignment, and redo steps remain available.
			_undo.Undo();
			Assert.AreEqual("a2",_a.Val);
			Assert.AreEqual("a2",_b.Val);
			Assert.IsTrue(_undo.CanUndo,"can UNDO");
			Assert.IsTrue(_undo.CanRedo,"Can REDO");
			
			// A new assignment after an undo clears the redo history.
			_b.Val = "b1";
			
			Assert.IsTrue(_undo.CanUndo,"can UNDO");
			Assert.IsFalse(_undo.CanRedo,"Can REDO");
		}
		[Test]
		public void Test4()
		{
			ActionVariable action = new ActionVariable("Action",new ActionCommand(this));
			_a.Val = "a1";
			_b.Val = "b1";
			
			Assert.AreEqual("a1",_a.Val);
			Assert.AreEqual("b1",_b.Val);
			
			// The command's two assignments are recorded as one step, so one undo reverts both.
			action.InvokeCommand();
			Assert.AreEqual("test Command",_a.Val);
			Assert.AreEqual("test Command b",_b.Val);
			
			_undo.Undo();
			Assert.AreEqual("a1",_a.Val);
			Assert.AreEqual("b1",_b.Val);
			
			_undo.Redo();
			Assert.AreEqual("test Command",_a.Val);
			Assert.AreEqual("test Command b",_b.Val);
			
			_undo.Undo();
			Assert.AreEqual("a1",_a.Val);
			Assert.AreEqual("b1",_b.Val);
			
			// After the command's step, the earlier single assignments are undone one at a time.
			_undo.Undo();
			Assert.AreEqual("a1",_a.Val);
			Assert.AreEqual("",_b.Val);
			
			_undo.Undo();
			Assert.AreEqual("",_a.Val);
			Assert.AreEqual("",_b.Val);
		}
		[Test]
		public void Test5()
		{
			ActionVariable action = new ActionVariable("Action",new stamCommand());
			_a.Val = "a1";
			action.InvokeCommand();
			// The empty command leaves nothing to undo, so this undo goes straight back past the
			// a1 assignment.
			_undo.Undo();
			Assert.AreEqual("",_a.Val);
		}

		[Test]
		public void Test6()
		{
			// The command assigns a2 and then calls Undo from inside Run. The assertion in Run
			// shows that this brings back a1, and the one outer undo then reaches "".
			ActionVariable action = new ActionVariable("Action",new stamUndoesCommand(this));
			_a.Val = "a1";
			action.InvokeCommand();
			_undo.Undo();
			Assert.AreEqual("",_a.Val);
		}
		[Test]
		public void Test7()
		{	
			ActionVariable action = new ActionVariable("Action",new test7CMDCommand(this));
			_a.Val = "a1";
			action.InvokeCommand();
			// Both assignments inside the command run, so a3 is the final value.
			Assert.AreEqual("a3",_a.Val);

			_undo.Undo();
			// The a2 and a3 assignments were recorded as one step, so one undo skips a2 and goes
			// back to a1.
			Assert.AreEqual("a1",_a.Val);
			
			_undo.Redo();
			Assert.AreEqual("a3",_a.Val);
		}
		
		
		
		/// <summary>
		/// Makes two assignments in a row, called from inside test7CMDCommand.Run.
		/// </summary>
		private void te1st7CMD()
		{
			_a.Val = "a2";
			_a.Val = "a3";
		}
		/// <summary>
		/// Copies _a into _b on each change of _a, making a write that depends on another write.
		/// </summary>
		private class TestObserverUpdate: VariableChangeListener
		{
			private TestBasicUnDo _parent;
			public TestObserverUpdate(TestBasicUnDo parent)
			{
				_parent = parent;
			}
			#region VariableChangeListener Members

			public void ValueChanged()
			{
				_parent._b.Val = _parent._a.Val;
			}

			#endregion
		}
		
		/// <summary>
		/// Sets both variables inside one command run.
		/// </summary>
		private class ActionCommand: Command
		{
			private TestBasicUnDo _parent;
			public ActionCommand(TestBasicUnDo parent)
			{
				_parent = parent;
			}
			#region Command Members

			public void Run()
			{
				_parent._a.Val = "test Command";
				_parent._b.Val = "test Command b";
			}
			#endregion
		}
		/// <summary>
		/// A command whose Run changes no variable.
		/// </summary>
		private class stamCommand: Command
		{
			#region Command Members
			public void Run()
			{
			}
			#endregion
		}
		/// <summary>
		/// A command that calls undo while it is still running.
		/// </summary>
		private class stamUndoesCommand: Command
		{
			private TestBasicUnDo _parent;
			public stamUndoesCommand(TestBasicUnDo parent)
			{
				_parent = parent;
			}
			#region Command Members
			
			public void Run()
			{
				_parent._a.Val = "a2";
				_parent._undo.Undo();
				Assert.AreEqual("a1",_parent._a.Val);
			}
			#endregion
		}
		
		private class test7CMDCommand: Command
		{
			private TestBasicUnDo _parent;
			public test7CMDCommand(TestBasicUnDo parent)
			{
				_parent = parent;
			}
			#region Command Members

			public void Run()
			{
				_parent.te1st7CMD();
			}
			#endregion
		}
		

	}
	
}
