/*
 * Drives a borderless drop-down that lists items from an IFilterServer under a host text control
 * and tracks a highlighted row. Typed text goes through filterList, which fetches a new list and
 * resets the selection. Keys go through ChangeSelection, ChangeSelectionInPages and Scroll; the
 * mouse goes through hover and click handlers. Selection is 1-based, and 0 means "the user's own
 * text". Moving onto an item pushes it into the container with MarkValue, a click commits with
 * SelectValue, and returning to 0 restores the typed text. _suspendFiltering blocks filterList
 * calls that arrive while the container's text is being changed by the list itself.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms.ComboForm
{
	/// <summary>
	/// GUIDELINES:
	/// list of objects, the ToString() method will determen what will be presented on the list item.
	/// </summary>
	public class comboForm:IcomboForm
	{
		private IList list;
		int _selectedItem;
		Rectangle cr;
		Font _font;
		IcomboFormContainer _container;
		int _maxOffSet;
		int _offSet;
		int _rowHeight;
		int _numOfVisibleRows;
		bool _visible;
		bool _doNotMarkSelection;
		bool _suspendFiltering;
		
		formComboForm _form;
		string _lastFilteredString;
		IFilterServer _filterServer;

		private ArrayList _listeners = new ArrayList();

		
		/// <summary>
		/// Clamped to 0..maxOffSet; while shown, the scroll bar and the painting follow it.
		/// </summary>
		int offSet
		{	get{ return _offSet;}
			set
			{
				if(value<0) this._offSet = 0;
				else if(value>this.maxOffSet) this._offSet = this.maxOffSet;
				else this._offSet = value;
				if(_visible)
				{
					_form.vScrollBar1.Value = _offSet;
					_form.Invalidate();
				}
			} 
		}
		/// <summary>
		/// Index of the highlighted row, 1-based, with 0 for none. From 0, a negative value wraps
		/// to the last item, and anything above Count or below 1 becomes 0. The view then scrolls
		/// to keep the row in sight. With 10 items, 7 visible rows and offset 0, selecting 9 sets
		/// the offset to 2, so rows 3 to 9 are shown.
		/// </summary>
		int selectedItem
		{
			get
			{
				return _selectedItem;
			}
			set
			{
				if(_selectedItem == 0 && value<0)
				    _selectedItem = list.Count;
				else if(value>list.Count) _selectedItem = 0;
				else if(value<1) _selectedItem = 0;
				else if(value!=_selectedItem)
				  _selectedItem = value;
				
				if(_selectedItem <= offSet)
				{  offSet = _selectedItem-1 ; }
				else if(_selectedItem > offSet+_numOfVisibleRows)
				{  offSet = _selectedItem-_numOfVisibleRows; }
				
				if(_selectedItem==0)
					SelectLastFilteredString();
				else
					this.markValue();
				
				if(_visible)
					_form.Invalidate();
			}
		}
		/// <summary>
		/// Touches _form unconditionally, so it is only set from recalcSize after the form exists.
		/// </summary>
		int maxOffSet
		{
			get{return _maxOffSet;}
			set
			{
				_maxOffSet =value;
				_form.vScrollBar1.Maximum = value<0?0:value;
				_form.vScrollBar1.Minimum = 0;	
				_form.vScrollBar1.Visible = value>0;
			}
		}

		public comboForm(IcomboFormContainer Container, IFilterServer filterServer)
		{
			list = new ArrayList();
            this._filterServer = filterServer;
			this._container = Container;
		}

		private void markValue()
		{
			// Skipped while _doNotMarkSelection is set (hovering or opening) so the container's
			// text is not rewritten. Filtering is suspended around the call because that rewrite
			// can feed back into filterList.
			if(!_doNotMarkSelection && selectedItem != 0)
            {
				this._suspendFiltering = true;
				this._container.MarkValue(this.list[this.selectedItem-1]);
				this._suspendFiltering = false;
			}
		}
		private void selectValue()
		{
			if(!_doNotMarkSelection && selectedItem != 0)
            {
				this._suspendFiltering = true;
				this._container.SelectValue(this.list[this.selectedItem-1]);
				this._suspendFiltering = false;
			}
		}

		public void Show(string acordingToThisString, Rectangle acordingToThisRectangle, Font andThisFont, bool autoSelectFirstValue)
		{
			if(!this._visible )
            {
				this.filterList(acordingToThisString, autoSelectFirstValue);
				
				// No form is created for an empty result; filterList's Hide call is a no-op while
				// still hidden.
				if(this.list.Count == 0) return;
				
				this._doNotMarkSelection = true;

				this._form  = new formComboForm();
				this._form.Paint += new PaintEventHandler(this.comboForm_Paint);
				this._form.MouseMove += new MouseEventHandler(this.comboForm_MouseMove);
				this._form.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
				this._form.Click+=new EventHandler(this._form_Click);
				this.cr = acordingToThisRectangle;
				this._font = andThisFont;
				this.recalcSize();
				this._form.Show();
				this._container.Focus();
				this._visible = true;
				this._doNotMarkSelection = false;
				foreach(ComboFormListener l in this._listeners)
					l.ComboOpened();
			}
		}

		public void Hide()
		{
			if(this._visible)
            {
				this._visible = false;
				this._form.Hide();
				this._form.Dispose();
				this._form = null;

				foreach(ComboFormListener l in this._listeners)
					l.ComboClosed();
			}
		}

		public void Relocate(Rectangle acordingToThisRectangle, Font andThisFont)
		{
			this.cr = acordingToThisRectangle;
			this._font = andThisFont;
			this.recalcSize();
		}

		private void recalcSize()
		{
			if(this._form != null)
			{
				this._form.SuspendLayout();
				this._rowHeight = this._font.Height;
				this._form.Top = this.cr.Top + this.cr.Height;
				// At most 7 rows plus 2 pixels, cut off at the bottom of the screen's working
				// area. With a 13-pixel font and 20 items, h is 93, 7 rows are visible, and the
				// maximum offset is 13.
				int h = this._rowHeight * (this.list.Count>7?7:this.list.Count) + 2;
				if( h + this._form.Top > Screen.FromRectangle(this.cr).WorkingArea.Bottom)
				{
					Rectangle workingArea = Screen.FromRectangle(this.cr).WorkingArea;
					h = workingArea.Bottom - this._form.Top;
				}
				this._numOfVisibleRows = h/this._rowHeight;
				this._form.Height = h;
				this.maxOffSet = this.list.Count - this._numOfVisibleRows;
				this._form.Left = this.cr.Left;
				this._form.Width = this.cr.Width;
				this._form.vScrollBar1.Height = this._form.ClientRectangle.Height;
				this._form.vScrollBar1.Width = 16;
				this._form.vScrollBar1.Left = this._form.ClientRectangle.Width - this._form.vScrollBar1.Width;
				this._form.Invalidate();
				this._form.ResumeLayout();
			}
		}

		private void comboForm_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Font f = this._font;
			int w = this._form.ClientRectangle.Width;
			int y=0;
			int n =0;

			System.Drawing.StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			Brush b =  new SolidBrush(SystemColors.Highlight);
			Brush bt = new SolidBrush(SystemColors.HighlightText);

			// Rows before the offset are counted but not drawn; n is 1-based, matching
			// selectedItem.
			foreach(object o in this.list)
			{
				string s;
				if(o is Framework.OldFramework.Windows.Forms.ComboForm.IComboFormPresentableObject)
					s = ((IComboFormPresentableObject)o).stringToShow;
				else
					s = o.ToString();
				
				n++;
				if(n>this._offSet)
                {
					Rectangle r =new Rectangle(0,y,w,this._rowHeight);
					if(n!=this.selectedItem)
						g.DrawString(s.ToString(),f,Brushes.Black,r,format);
					else
					{
						g.FillRectangle(b, r);
						g.DrawString(s,f,bt,r,format);
					}
					y+=this._rowHeight;
				}
				// Stops once the drawn rows pass the form's height, so long lists are not drawn
				// beyond the visible area.
				if(y > this._form.Height)
					break;
			}
			format.Dispose();
			b.Dispose();
			bt.Dispose();
		}

		public void filterList(string acordingToString, bool autoSelectFirstValue)
		{
			// Runs only when the text really changed and no self-made text change is under way. An
			// empty result closes the list.
			if( !this._suspendFiltering && this._lastFilteredString != acordingToString)
            {
				this._lastFilteredString = acordingToString;
				this.list = this._filterServer.filterList(acordingToString);
				this.selectedItem = autoSelectFirstValue? 1 : 0;
				if(this.Count == 0) 
                {
					this.Hide();
					return;
				}
				this.recalcSize();
			}
		}

		private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
		{
            this.offSet=e.NewValue;
			// Hands focus back to the text control so typing continues after using the scroll bar.
			this._container.Focus();
		}

		private void comboForm_MouseMove(object sender, MouseEventArgs e)
		{
			this._doNotMarkSelection = true;
		    
			// Row under the pointer. With 13-pixel rows, Y=30 and offset 4, this gives t=2 and
			// item 7. Marking is suppressed so hovering only highlights.
			int t = e.Y / this._rowHeight;

			this.selectedItem = this.offSet  + t + 1;

			this._doNotMarkSelection = false;
		
		
		}

		private void _form_Click(object sender, EventArgs e)
		{
			this.selectValue();
			this.Hide();		
		}

		#region IcomboForm Members

		public void ChangeSelection(int inThisOfset)
		{
			this.selectedItem+=inThisOfset; 
		}

		public void ChangeSelectionInPages(int numOfPages)
		{

			if(numOfPages>0)
            {
				if(this.selectedItem==0) this.selectedItem = 1;
				else if(this.selectedItem+this._numOfVisibleRows*numOfPages > this.list.Count && this.selectedItem != this.list.Count)
					this.selectedItem=this.list.Count;
				else this.selectedItem+=this._numOfVisibleRows*numOfPages;
			}
			else
            {
				if(this.selectedItem==0) this.selectedItem = this.list.Count;
				else if(this.selectedItem+this._numOfVisibleRows*numOfPages < 1 && this.selectedItem != 1)
					this.selectedItem=1;
				else this.selectedItem+=this._numOfVisibleRows*numOfPages;
			}
		}

		public void Scroll(int inThisOfset)
		{
			this.offSet+=inThisOfset;
		}

		public void SelectLastFilteredString()
		{
			if(this._visible)
            {
				this._suspendFiltering = true;
				this._container.reset(this._lastFilteredString);
				// Writes the field directly to avoid the selectedItem setter, which would call
				// back into this method.
				this._selectedItem = 0;
				this._suspendFiltering = false;
			}
		}

		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		public object this[int index]
		{
			get
			{
				return this.list[index];
			}
		}

		public void SetNewFilteredList(IList NewList)
		{
			// Replaces the items without resetting the selection or the last filtered text.
			this.list = NewList;
			this.recalcSize();
		}

		public bool visible
		{
			get
			{
				return this._visible;
			}
		}

		public void AddListener(ComboFormListener listener)
		{
			this._listeners.Add(listener);
		}


		#endregion
	}
}
