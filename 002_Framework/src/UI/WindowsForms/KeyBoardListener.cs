using System;
using System.Windows.Forms;
using Framework.Variables;
namespace Framework.UI.WindowsForms 
{
	using Control = System.Windows.Forms.Control;
	
	/// <summary>
	/// Routes key events to registered actions. The first registered pair whose key and modifiers
	/// both match wins, and the remaining pairs are not tried.
	/// </summary>
	public class KeyBoardListener 
	{
		public interface KeyCombination
		{
			Keys KeyCode {get; }
			Keys Modifiers {get;}
		}

		/// <summary>
		/// Fluent builder: chain modifier and key properties, then call Invokes. Each property
		/// changes this instance and returns it, so a builder describes one combination.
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
				// Modifiers are OR-ed together, so Control.Shift gives Control|Shift. Reading a
				// modifier property more than once has no further effect.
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
				// A later key call replaces the earlier one, so Enter.Tab registers Tab only.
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
				// The builder itself is stored as the combination. Changing it after Invokes also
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
				// Modifiers must match exactly. A Control+Enter binding does not fire for
				// Control+Shift+Enter.
				if ((keys.KeyCode == _keys.KeyCode) &&(keys.Modifiers == _keys.Modifiers))
				{
					_action.InvokeIfYouCan();
					return true;
				}
				return false;
			}

		}
		private System.Collections.ArrayList _keyListeners = new System.Collections.ArrayList();


		/// <summary>
		/// Checks pairs in registration order and stops at the first match. Returns false when
		/// nothing is registered.
		/// </summary>
		public bool Process(KeyCombination keys)
		{
			foreach(keyActionPair a in _keyListeners)
			{
				if (a.Invoke(keys)) return true;
			}
			return false;
		}
		/// <summary>
		/// Adapts KeyEventArgs so form events and builders share one matching path.
		/// </summary>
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
			c.KeyUp +=new KeyEventHandler(c_KeyDown);		
		}

		private void c_KeyDown(object sender, KeyEventArgs e)
		{
			// Marks the event handled only when an action matched, so unmatched keys still reach
			// the control.
			e.Handled = Process(e);
		}
		public void RegisterCommand(Command command, KeyCombination key, string name, params Object[] formatParams)
		{
			// The name serves as both the action name and the label format, with formatParams
			// filling the label.
			ActionVariable av = new ActionVariable(name, command);
			av.SetLabel(name, formatParams);
			RegisterAction(av, key);
		}

		public void RegisterCommand(CommandDelegate command, KeyCombination key, string name, params Object[] formatParams)
		{
			RegisterCommand(CommandClass.BridgeForDelegate(command), key, name, formatParams);
		}
	}



	/// <summary>
	/// Lays out label/field rows on a panel. Controls are only collected until Apply adds them and
	/// enlarges the host.
	/// </summary>
	public class ControlBridgeToArea : Area, WFControlFactoryParent
	{
		private Control _control;
		private Control _control2Enlarge;
		private static int _lineHeight=25;
		private static int _leftPadding=3;
		private static int _topPadding=6;
		private WFControlFactory _myDisplayHelper;
		private int _xPosition;
		private Framework.UI.Positioning.GridPositioning.Line _currentLine;
		private Framework.UI.Positioning.GridPositioning.Line _currentControlLine;

		/// <summary>
		/// Guards AdvanceLine so that several controls from one variable share a row. Add clears it
		/// before each variable.
		/// </summary>
		private bool _lineAdvanced;
		/// <summary>
		/// Consecutive action controls are placed on the same row; any label or field resets this
		/// flag.
		/// </summary>
		private bool _lastControlWasButton;

		private System.Collections.ArrayList _controlsToAdd = new System.Collections.ArrayList();
		private int _lineNum = -1;
		private Framework.UI.Positioning.GridPositioning _layout = new Framework.UI.Positioning.GridPositioning();
		private System.Collections.ArrayList _controLines = new System.Collections.ArrayList();
		private Framework.UI.Positioning.GridPositioning _currentControlLineGrid = new Framework.UI.Positioning.GridPositioning();
		private System.Collections.ArrayList _labels = new System.Collections.ArrayList();
		
		public ControlBridgeToArea(Control p)
		{
			_control = p;
			_layout.SetSpacing(10, 7);
			_myDisplayHelper = new WFControlFactory(this);
			_control2Enlarge = p;
		}

		public ControlBridgeToArea(Control p, Control control2Enlarge)
		{
			_control = p;
			_layout.SetSpacing(10, 7);
			_myDisplayHelper = new WFControlFactory(this);
			_control2Enlarge = control2Enlarge;
		}

		private bool _wasInited;
		private void init()
		{
			_currentControlLine = _currentControlLineGrid.AddLine();
		}
	

		/// <summary>
		/// Starts a new layout row only once per variable. It archives the current inline grid and
		/// opens a fresh one.
		/// </summary>
		private void AdvanceLine()
		{
			if (_lineAdvanced)return;
			_lineNum++;
			_currentLine = _layout.AddLine();
			_xPosition = _leftPadding;
			_controLines.Add(_currentControlLineGrid);
			_currentControlLineGrid = new Framework.UI.Positioning.GridPositioning();
			_currentControlLine = _currentControlLineGrid.AddLine();
			_lineAdvanced = true;
		}


		public void Add(params DisplayableVariable[] vars)
		{
			foreach(DisplayableVariable d in vars)
			{
				// Each variable starts on its own row.
				_lineAdvanced = false;
				d.Display(_myDisplayHelper);
			}
		}
	
		public void AddControl(Control c)
		{
			_lastControlWasButton = false;
			AdvanceLine();
			_currentControlLine.AddColumns(c);
			_controlsToAdd.Add(c);
			_currentLine.SetColumn(1, c); 
		}

		public Label AddLabel()
		{
			_lastControlWasButton = false;;	
			// A label always forces a new row, even inside the same variable.
			_lineAdvanced=false;
			AdvanceLine();
			System.Windows.Forms.Label l = new System.Windows.Forms.Label();
			// The width is a placeholder; the real size would come from the text.
			l.Width = 1;
			_controlsToAdd.Add(l);
			_currentLine.SetColumn(0, l);
			_labels.Add(l);
			return new ControlBridgeToLabel(l, this);
		}
		
		private void CalcLabelsWidth()
		{
			foreach(System.Windows.Forms.Label l in _labels)
			{
				l.Size = ControlHelper.GetSizeAcordingToText(l);
			}
		}
		
		public void Apply()
		{
			// Forces a final AdvanceLine so the last inline grid is archived into _controLines
			// before layout.
			_lineAdvanced=false;
			AdvanceLine();
			_wasInited = true;
			RefreshPositionsAndSizes();
			// Controls are added to the panel only after positions are computed.
			Control[] conts = (Control[])_controlsToAdd.ToArray(typeof(Control));
			foreach(Control c in conts)
			{
				_control.Controls.Add(c);
			}
	}

		private void RefreshPositionsAndSizes()
		{
			foreach(Framework.UI.Positioning.GridPositioning g in _controLines)
			{
				g.SetSpacing(6,6);
				g.Apply();
			}

			_layout.Apply();	
			_layout.Top = _topPadding;
			_layout.Left = _leftPadding;

			// Grows the host only when the layout overflows, keeping a 6px margin; it never
			// shrinks. For example, bottom 200 with client height 180 adds 26.
			_control2Enlarge.Height += Math.Max((int)_layout.Bottom+6-_control.ClientRectangle.Height,0);
			_control2Enlarge.Width += Math.Max((int)_layout.Width+6-_control.ClientRectangle.Width,0);
		}
		
	public void AddActionControl(Control c)
	{
			// The first button in a run opens a new row; later buttons join it.
			if (!_lastControlWasButton)
			{ 
				_lineAdvanced=false;
				AdvanceLine();
			}
			_currentControlLine.AddColumns(c);
			_controlsToAdd.Add(c);
			_currentLine.SetColumn(1, c); 
			_lastControlWasButton = true;
		}

		public void RefreshLayout()
		{
			// Does nothing until Apply has run, because the grids are not finished before that.
			if (!_wasInited)return;
			RefreshPositionsAndSizes();
		}
	}

}
