/*
 * Adds word and section selection to a text control seen through ISelectableText; a TextBoxBase is
 * wrapped in the bridge class, which forwards selection and text members directly to the box. Each
 * method reads the current selection and text, walks outward character by character, and writes
 * the new selection back with Select.
 */
using System;
using System.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms
{
	public class TextBoxDecorator
	{
		private ISelectableText _rtb;
		public TextBoxDecorator (ISelectableText rtb)
		{
			_rtb = rtb;
		}

		public TextBoxDecorator (TextBoxBase tb)
		{
			_rtb = new TextBoxBaseBridgeToISelectableText (tb);
		}
		
		public bool CheckIfSelectionIsSeperated ()
		{
			ISelectableText rtb = _rtb;
			int start = rtb.SelectionStart;
			int len = rtb.SelectionLength;
			string txt =  rtb.Text;
			// True when the selection starts at the text start or just after a separator, and ends
			// at the text end or just before a separator; start >= Length - len means start + len
			// reaches the end.
			return (start == 0 || FrameWorkTypes.String.isWordSeperatorChar(txt[start-1])) &&
				(start >= txt.Length - len || FrameWorkTypes.String.isWordSeperatorChar(txt[start+len]));
		}
		
		public void SelectEntireWord ()
		{
			int start = _rtb.SelectionStart;
			int end = _rtb.SelectionStart + _rtb.SelectionLength;
			string txt =  _rtb.Text;

			// Moves start left and end right until each meets a separator character or the edge of
			// the text.
			while (start > 0 && !FrameWorkTypes.String.isWordSeperatorChar(txt[start-1]))
				start--;
			
			while (end < txt.Length && !FrameWorkTypes.String.isWordSeperatorChar(txt[end]))
				end++;

			_rtb.Select (start , end - start);

		}
		
		public void SelectEntireSection (string start, string end)
		{
			if(start.Length == 0 || end.Length == 0)
				throw new Exception("fuck off");

			int startpos = _rtb.SelectionStart;
			int endpos = _rtb.SelectionStart + _rtb.SelectionLength;
			int brackets = 0;
			string txt =  _rtb.Text;
			
			// select whole brackets
			while (startpos > 0 && brackets > -1)
			{
				startpos--;
				try
				{
					if (txt.Substring (startpos ,start.Length) ==  start )
						brackets--;
				}catch {}
				try
				{
					if(txt.Substring (startpos ,end.Length) == end)
						brackets ++;
				}catch{}
			}
			
			brackets = 0;
			// Steps forwards the same way; the loop's own increment runs once more after the
			// closing marker, so one character past the marker start is included, and the rest of
			// the marker is added after the loop.
			for (;endpos < txt.Length && brackets > -1; endpos++)
			{
				try
				{
					if (txt.Substring (endpos , start.Length) == start)
						brackets++;
				}catch {}
				try
				{
					if(txt.Substring (endpos ,end.Length) == end)
						brackets --;
				}catch{}
			}
			// Extends the selection over the remaining characters of the closing marker, but only
			// when one was actually found.
			if (brackets < 0)
				endpos += end.Length - 1;
			
			_rtb.Select (startpos , endpos-startpos );
		}
		
	}

	public class TextBoxBaseBridgeToISelectableText : ISelectableText 
	{
		private TextBoxBase _tb;
		public TextBoxBaseBridgeToISelectableText (TextBoxBase tb)
		{
			_tb = tb;
		}


		public int SelectionStart
		{
			get
			{
				return _tb.SelectionStart;
			}
		}

		public int SelectionLength
		{
			get
			{
				return _tb.SelectionLength;
			}
		}
		 
		public void Select(int SelectionStart, int SelectionLength)
		{
			_tb.Select(SelectionStart, SelectionLength);
		}
 
		public string Text
		{
			get
			{
				return _tb.Text;
			}
		}

		public string SelectedText
		{
			get
			{
				return _tb.SelectedText;
			}
			set
			{
				_tb.SelectedText = value;
			}
		}

	}
}
