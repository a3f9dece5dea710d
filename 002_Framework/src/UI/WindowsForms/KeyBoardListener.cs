/*
 * Maps key combinations to actions for Windows Forms controls. A fluent builder from Add collects
 * modifiers and a key, and Invokes stores the builder itself with an ActionVariable in a list. Key
 * events from observed controls are wrapped as combinations and tested against that list in
 * registration order. The first exact match runs its action and marks the event handled.
 */
using System;
using System.Windows.Forms;
using Framework.Variables;
namespace Framework.UI.WindowsForms 
{
	using Control = System.Windows.Forms.Control;
	
	public class KeyBoardListener 
	{
		public interface KeyCombination
		{
			Keys KeyCode {get; }
			Keys Modifiers {get;}
		}

		/// <summary>
		/// Modifier properties add flags, so Control.Alt gives Control|Alt. Key properties replace
		/// the key, so the last one chosen wins.
		/// </summary>
		public class KeyOperationBuilder : KeyCombination
		{
			private Keys _key;
			private Keys _modifiers;
			private KeyBoardListener _parent;
			internal KeyOperationBuilder(KeyBoardListener parent)
			{
				_parent = parent;
				_key = Keys.None;
				_modifiers = Keys.None;
			}
			public KeyOperationBuilder Control
			{
				get { _modifiers |= Keys.Control; return this;}
			}
			public KeyOperationBuilder Alt
			{
				get { _modifiers |= Keys.Alt; return this;}
			}
			public KeyOperationBuilder Shift
			{
				get { _modifiers |= Keys.Shift; return this;}
			}

			public KeyOperationBuilder Key(Keys key)
			{
				_key = key;
				return this;
			}
			public KeyOperationBuilder Enter
			{
				get {return Key(Keys.Enter);}
			}
			public KeyOperationBuilder Delete
			{
				get {return Key(Keys.Delete);}
			}
			public KeyOperationBuilder Tab
			{
				get {return Key(Keys.Tab);}
			}
			public KeyOperationBuilder Left
			{
				get {return Key(Keys.Left);}
			}
			public KeyOperationBuilder Right
			{
				get {return Key(Keys.Right);}
			}
			public KeyOperationBuilder Up
			{
				get {return Key(Keys.Up);}
			}
			public KeyOperationBuilder Down
			{
				get {return Key(Keys.Down);}
			}
			public void Invokes(ActionVariable a)
			{
				// The builder itself is stored as the combination, so changing it after Invokes
				// changes what the registered action matches.
				_parent.RegisterAction(a, this);
			}
			public void Invokes(Command c, string name, params Object[] formatParams)
			{
				_parent.RegisterCommand(c, this, name, formatParams);
			}
			public void Invokes(CommandDelegate c, string name, params Object[] formatParams)
			{
				_parent.RegisterCommand(c, this, name, formatParams);
			}
			public Keys KeyCode
			{
				get {return _key;}
			}
			public Keys Modifiers
			{
				get {return _modifiers;}
			}
		}
	
		public KeyOperationBuilder Add()
		{
			return new KeyOperationBuilder(this);
		}

		public void RegisterAction(ActionVariable a, KeyCombination key)
		{
			_keyListeners.Add(new keyActionPair(a, key));
		}
		class keyActionPair
		{
			private ActionVariable _action;
			private KeyCombination _keys;

			public keyActionPair(ActionVariable action, KeyCombination keys) 
			{
				this._action = action;
				this._keys = keys;
			}

			public bool Invoke(KeyCombination keys)
			{
				// Modifiers must be equal, not merely included, so Ctrl+Shift+Enter does not
				// trigger an action bound to Ctrl+Enter.
				if ((keys.KeyCode == _keys.KeyCode) &&(keys.Modifiers == _keys.Modifiers))
				{
					_action.InvokeIfYouCan();
					// Reports a match even when InvokeIfYouCan does not run the action, which
					// stops Process from searching further.
					return true;
				}
				return false;
			}

		}
		private System.Collections.ArrayList _keyListeners = new System.Collections.ArrayList();


		/// <summary>
		/// Only the first matching registration runs; later bindings of the same combination are
		/// never reached.
		/// </summary>
		public bool Process(KeyCombination keys)
		{
			foreach(keyActionPair a in _keyListeners)
			{
				if (a.Invoke(keys)) return true;
			}
			return false;
		}
		class KeyArgsBridgeToKeyCombination: KeyCombination
		{
			private KeyEventArgs _e;

			public KeyArgsBridgeToKeyCombination(KeyEventArgs e)
			{
				_e = e; 
			}
			public Keys KeyCode
			{
				get {return _e.KeyCode;}
			}

			public Keys Modifiers
			{
				get {return _e.Modifiers;}
			}
		}
		public bool Process(KeyEventArgs e)
		{
			return Process(new KeyArgsBridgeToKeyCombination(e));
		}

		public void ObserveKeyDown(Control c)
		{
			c.KeyDown +=new KeyEventHandler(c_KeyDown);		
		}
		public void ObserveKeyUp(Control c)
		{
			// Key-up events go through the same handler as key-down, so bound actions also fire
			// when the key is released.
			c.KeyUp +=new KeyEventHandler(c_KeyDown);		
		}

		private void c_KeyDown(object sender, KeyEventArgs e)
		{
			// Handled is true only when a registered combination matched, so unmatched keys reach
			// the control.
			e.Handled = Process(e);
		}
		public void RegisterCommand(Command command, KeyCombination key, string name, params Object[] formatParams)
		{
			// The name is used both as the variable name and, with formatParams, as its label.
			ActionVariable av = new ActionVariable(name, command);
			av.SetLabel(name, formatParams);
			RegisterAction(av, key);
		}

		public void RegisterCommand(CommandDelegate command, KeyCombination key, string name, params Object[] formatParams)
		{
			// Adapts the delegate through CommandClass.BridgeForDelegate and then registers it
			// like a Command.
			RegisterCommand(CommandClass.BridgeForDelegate(command), key, name, formatParams);
		}
	}

}
