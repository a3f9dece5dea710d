/*
 * Lays out elements or controls on a grid of lines and columns. Each cell is a group made on first
 * use and added to its line, its column and the group of all cells. Apply places columns left to
 * right from the first column's current left edge, each by its alignment, then stacks lines from
 * the first line's top, with spacing between.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Framework.UI.Positioning {
	using Control = System.Windows.Forms.Control;

	public class GridPositioning : PositionalElement {
		/// <summary>
		/// Gaps added after each column and each line in Apply; both start at 1.
		/// </summary>
		public void SetSpacing(float horisontal,float vertical) {
			_horisontalSpacing=horisontal;
			_verticalSpacing=vertical;
		}
		#region public interfaces
		public interface ColumnAlignment {void Align(PositionalElementsGroup onGroup,float x);}

		public interface Line{
			void AddColumns(params PositionalElement[] elements);
			void AddColumns(params Control[] elements);
			void SetColumn(int columnIndex,PositionalElement e);
			void SetColumn(int columnIndex,Control e);
		}
		#endregion

		/// <summary>
		/// Holds every cell group; the grid's Left, Top, Right, Bottom, Width and Height all go
		/// through it.
		/// </summary>
		private PositionalElementsGroupClass _allElements=new PositionalElementsGroupClass();
		private ArrayList _columns=new ArrayList();
		private ArrayList _lines=new ArrayList();
		private float _horisontalSpacing=1,_verticalSpacing=1;
		#region A Single Column

		/// <summary>
		/// A column is the group of the cells at one index across all lines; it starts with left
		/// alignment.
		/// </summary>
		private class Column {
			private GridPositioning _parent;
			private PositionalElementsGroupClass _elements=new PositionalElementsGroupClass();
			private ColumnAlignment _alignment=new LeftAlignClass();
			public Column(GridPositioning parent) {_parent=parent;}
			internal void Add(PositionalElement e) {_elements.Add(e);}
			internal void Align(float x) {_alignment.Align(_elements,x);}
			internal float X {get {return _elements.Left;}}
			internal float Width {get {return _elements.Width;}}
			internal void SetAlignment(ColumnAlignment a) {_alignment=a;}
		}
		#endregion
		#region Line Implementation
		private class LineClass : Line {
			private GridPositioning _parent;
			/// <summary>
			/// Counts only AddColumns calls, so after SetColumn(2, e) the next AddColumns still
			/// starts at column 0.
			/// </summary>
			private int _addedColumns;
			private PositionalElementsGroupClass _lineElements=new PositionalElementsGroupClass();
			private ArrayList _cells=new ArrayList();
			public LineClass(GridPositioning parent) {this._parent=parent;}
			/// <summary>
			/// Pads the cell list with nulls, then makes the cell on first request; later calls for
			/// the same index return that cell, so several elements can share one.
			/// </summary>
			private PositionalElementsGroupClass GetGroupForColumn(int index) {
				InsertBlankCellsUntillIndex(index);
				PositionalElementsGroupClass currentCell=_cells[index] as PositionalElementsGroupClass;
				if (currentCell==null) {
					currentCell=new PositionalElementsGroupClass();
					_lineElements.Add(currentCell);
					// GetColumn creates any missing columns up to this index, so setting column 3
					// first also makes columns 0 to 2.
					_parent.GetColumn(index).Add(currentCell);
					_parent._allElements.Add(currentCell);
					_cells[index]=currentCell;
				}
				return currentCell;
			}
			private void InsertBlankCellsUntillIndex(int index) {
				if (index>=_cells.Count) for (int i=_cells.Count;i<=index;i++) _cells.Add(null);
			}

			#region Line Members

			public void AddColumns(params PositionalElement[] elements) {
				foreach(PositionalElement e in elements){
					SetColumn(this._addedColumns,e);
					_addedColumns+=1;
				}
			}

			public void AddColumns(params Control[] elements) {
				PositionalElement[] bridges=new PositionalElement[elements.Length];
				for(int i=0;i<elements.Length;i++) bridges[i]=new Framework.UI.WindowsForms.ControlBridgeToPositionalElement(elements[i]);
				AddColumns(bridges);
			}

			public void SetColumn(int columnIndex, PositionalElement e) {
				GetGroupForColumn(columnIndex).Add(e);
			}

			public void SetColumn(int columnIndex, Control e) {SetColumn(columnIndex,new Framework.UI.WindowsForms.ControlBridgeToPositionalElement(e));}

			#endregion
			public void AlignLine(float topY) {
				_lineElements.TopAlign(topY);
			}
			public float Height {get {return _lineElements.Height;}}
			public float Y {get {return _lineElements.Top;}}
		}
		#endregion
		#region Implementation of Alignments
		private class LeftAlignClass : ColumnAlignment {
			public void Align(PositionalElementsGroup onGroup, float x) {
				onGroup.LeftAlign(x);
			}
		}
		/// <summary>
		/// Gets the left x but passes x plus the column width, so cells line up on the right edge
		/// of a column that starts at x.
		/// </summary>
		private class RightAlignClass : ColumnAlignment {
			public void Align(PositionalElementsGroup onGroup, float x) {
				onGroup.RightAlign(x+onGroup.Width);
			}
		}
		#endregion

		public GridPositioning() {}
		



		private Column GetColumn(int i) {
			if (_columns.Count<=i) for(int x=_columns.Count;x<=i;x++) _columns.Add(new Column(this));
			return (Column)_columns[i];
		}
		public Line AddLine() {
			LineClass line=new LineClass(this);
			_lines.Add(line); 
			return line;
		}
		public ColumnAlignment LeftColumnAlignment {get {return new LeftAlignClass();}}
		public ColumnAlignment RightColumnAlignment {get {return new RightAlignClass();}}

		public void SetColumnAlignment(int column, ColumnAlignment alignment) {
			GetColumn(column).SetAlignment(alignment);
		}
		/// <summary>
		/// Column width is read after Align, so spacing follows the aligned layout; a first column
		/// at left 10 and width 50 with spacing 1 puts the second column at 61.
		/// </summary>
		public void Apply() {
			float x=0;
			bool first=true;
			foreach(Column c in _columns) {
				if (first) {x=c.X;first=false;}
				c.Align(x);
				x+=c.Width+_horisontalSpacing;
			}
			float y=0;
			first=true;
			// Each line starts at the previous line's top plus its height plus the vertical
			// spacing.
			foreach(LineClass l in _lines) {
				if (first) {y=l.Y;first=false;}
				l.AlignLine(y);
				y+=l.Height+this._verticalSpacing;
			}
		}

		public float Left {
			get {return _allElements.Left;}
			set {_allElements.Left=value;}			
		}
		public float Top {
			get {return _allElements.Top;}
			set {_allElements.Top=value;}
		}
		public float Width { get { return _allElements.Width;} }
		public float Height { get { return _allElements.Height;} }
		public float Bottom {
			get {return _allElements.Bottom;}
			set {_allElements.Bottom=value;}
		}
		public float Right {
			get {return _allElements.Right;}
			set {_allElements.Right=value;}
		}

	}
}
