/*
 * Lays out variables as rows on a WinForms container, with an optional label in column 0 and the
 * variable's controls in column 1 of one grid, while a second grid per row places those controls
 * side by side. Variables reach AddLabel, AddControl and AddActionControl through
 * WFControlFactory, which queue controls and place them in the grids. Apply must follow all Add
 * calls: it closes the last row, lays everything out, grows the chosen control to fit and only
 * then adds the queued controls to the container.
 */
using System;
using System.Windows.Forms;
using Framework.Variables;
namespace Framework.UI.WindowsForms 
{
	using Control = System.Windows.Forms.Control;
	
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

		private bool _lineAdvanced;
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
			// With one argument the container itself is the control that grows to fit the layout.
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
		/// Runs at most once until _lineAdvanced is cleared, so a label and the controls after it
		/// share a row; the finished row's control grid goes to _controLines for later layout.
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
				// Clearing the flag per variable gives each variable a new row: a text field's
				// AddLabel opens it and its AddControl joins it, while a check box's AddControl
				// opens it itself.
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
			_lineAdvanced=false;
			AdvanceLine();
			System.Windows.Forms.Label l = new System.Windows.Forms.Label();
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
			_lineAdvanced=false;
			// Closes the last row so that its control grid joins _controLines before layout.
			AdvanceLine();
			_wasInited = true;
			RefreshPositionsAndSizes();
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

			// The target only grows, by the shortfall plus a 6 pixel margin: with the layout
			// bottom at 200 and a client height of 180 it grows by 26, and if the layout fits it
			// stays as it is.
			_control2Enlarge.Height += Math.Max((int)_layout.Bottom+6-_control.ClientRectangle.Height,0);
			_control2Enlarge.Width += Math.Max((int)_layout.Width+6-_control.ClientRectangle.Width,0);
		}
		
	public void AddActionControl(Control c)
	{
			// Consecutive action controls share one row; a label or another control in between
			// resets this.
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
			// Before Apply nothing is laid out yet, so a caption change needs no relayout.
			if (!_wasInited)return;
			RefreshPositionsAndSizes();
		}
	}

}
