/*
 * Contracts linking a filtering drop-down list, the text control that hosts it, and the source
 * that supplies matching items. comboForm implements IcomboForm. It calls IFilterServer to rebuild
 * its list, and calls IcomboFormContainer to push a highlighted or chosen value back into the
 * text. ComboFormListener is told when the list opens and closes.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Collections;

namespace Framework.OldFramework.Windows.Forms.ComboForm
{
	public interface IcomboForm
	{
		/// <summary>
		/// comboForm does nothing if already visible, and stays closed when the filter yields no
		/// items.
		/// </summary>
		void Show(string acordingToThisString, Rectangle acordingToThisRectangle, Font andThisFont, bool autoSelectFirstValue);
		void Hide();
		void Relocate(Rectangle acordingToThisRectangle, Font andThisFont);
		bool visible{get;}
		void filterList(string acordingToString, bool autoSelectFirstValue);
		/// <summary>
		/// comboForm uses a 1-based selection where 0 means the typed text; stepping past either
		/// end wraps through 0.
		/// </summary>
		void ChangeSelection(int inThisOfset);
		void ChangeSelectionInPages(int numOfPages);
		void Scroll(int inThisOfset);
		void SelectLastFilteredString();
		int Count{get;}
		object this[int index]{get;}
		void SetNewFilteredList(IList NewList);
		

		void AddListener(ComboFormListener listener);
	}

	public interface IFilterServer
	{
		/// <summary>
		/// Returns the items matching the typed fragment; comboForm takes this list as its
		/// contents.
		/// </summary>
		IList filterList(string partOfString);
	}
	

	public interface IcomboFormContainer
	{
		void reset(string aloneString);
		/// <summary>
		/// Called when the user commits an item, while MarkValue is called for an item that is only
		/// highlighted.
		/// </summary>
		void SelectValue(object exsistValue);
		void MarkValue(object exsistValue);
		void Focus();
	}

    public interface IComboFormPresentableObject
    {
        /// <summary>
        /// Text shown in the list row; objects without this interface show ToString().
        /// </summary>
        string stringToShow{ get;}
        string resultString{ get;}
    }
	public interface ComboFormListener
	{
		void ComboOpened();
		void ComboClosed();
	}

	/// <summary>
	/// The text of the editing control. SetText(text, false) writes without telling the listeners.
	/// </summary>
	public interface ITextChangedNotifier
	{
		string Text{get;}
		int SelectionStart{get;}
		int SelectionLength{get;}
		void SetText(string text, bool notifyListeners);
		void SetText(string text, int selectionStart, int selectionLength);
		void RegisterListenerForTextChanges(ITextChangedListener listener);
	}

	public interface ITextChangedListener
	{
		void TextChanged();
	}

	/// <summary>
	/// Gives the screen rectangle under which the drop-down opens.
	/// </summary>
	public interface IComboHelperUser
	{
		Rectangle GetComboRectangleAcordingToScreen();
	}

	public interface IFilterTool
	{
		bool IsValid(object o, string acordingToThisString);
		void CheckAndAdd(object o, string acordingToThisString, IList toThisList);
	}
}
