/*
 * Declares contracts for copy, paste and cut listeners, for an object that keeps such listeners,
 * and for text with a readable and settable selection.
 */
namespace Framework.OldFramework.Windows.Forms
{
	public interface ICopyEventListener
	{
		void Copy();
		void Paste();
		void Cut();
	}

	public interface ICopyEnabled
	{
		void Add(ICopyEventListener listener);
		void Remove(ICopyEventListener listener);
	}

	public interface ISelectableText
	{
		int SelectionStart{get;}
		int SelectionLength{get;}
		string Text{get;}
		string SelectedText{get;set;}
		void Select(int start, int length);
	}
}
