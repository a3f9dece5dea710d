/*
 * Builds filtered suggestion lists for the combo-form popups. comboFormWizard wraps a control, a
 * text-change notifier and an IFilterServer in an adapter. Given the typed text, the filter server
 * returns the matching items, taken either from a fixed enumerable or from the entries of the
 * directory the text names. The matching rule is an IFilterTool: a prefix test that ignores case
 * or one that respects it. Each test compares an item's stringToShow when the item has one and its
 * ToString otherwise.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace Framework.OldFramework.Windows.Forms.ComboForm
{
	/// <summary>
	/// Summary description for comboFormTools.
	/// </summary>

	public class filterTools
	{
		/// <summary>
		/// Created on the first read and reused after that.
		/// </summary>
		static IFilterTool _startsWith;
		public static IFilterTool startsWith
		{
			get
			{
				if (_startsWith == null)
					_startsWith = new StartsWith();
				return _startsWith;
			}
		}
		
		static IFilterTool _startsWithCaseSensetive;
		public static IFilterTool startsWithCaseSensetive
		{
			get
			{
				if (_startsWithCaseSensetive == null)
					_startsWithCaseSensetive = new StartsWithCaseSensetive();
				return _startsWithCaseSensetive;
			}
		}
	}
	
	public class comboFormWizard
	{
		
		/// <summary>
		/// A TextBox argument binds to the more specific TextBox overload below, so this overload
		/// serves other controls.
		/// </summary>
		public static IcomboFormContainer CreateComboForm(Control control, ITextChangedNotifier TextChangedManager, IEnumerable list,IFilterTool filterTool)
		{
			return new Adapters.ControlAdapter(control,TextChangedManager, new FilterComboFormToIEnumerable(list,filterTool));
		}
		public static IcomboFormContainer CreateComboForm(TextBox TextBox, ITextChangedNotifier TextChangedManager, IEnumerable list,IFilterTool filterTool)
		{
			return new Adapters.TextControlAdapter(TextBox,TextChangedManager, new FilterComboFormToIEnumerable(list,filterTool));
		}
		public static IcomboFormContainer CreateFileSystemComboForm(TextBoxBase TextBox, ITextChangedNotifier TextChangedManager, IFilterTool filterTool)
		{
			return new Adapters.TextControlAdapter(TextBox,TextChangedManager, new FilterComboFormToFileSystem(filterTool));
		}
		public static IcomboFormContainer CreateIntelisenceComboForm(TextBox TextBox, ITextChangedNotifier TextChangedManager, IEnumerable list,IFilterTool filterTool)
		{
			return new Adapters.TextIntelisenseAdapter(TextBox,TextChangedManager, new FilterComboFormToIEnumerable(list,filterTool));
		}

		public static IcomboFormContainer CreateIntelisenceComboForm(RichTextBox RichTextBox, ITextChangedNotifier TextChangedManager, IEnumerable list,IFilterTool filterTool)
		{
			return new Adapters.InTextLookUp(RichTextBox,TextChangedManager, new FilterComboFormToIEnumerable(list,filterTool));
		}
		
		/// <summary>
		/// By default the notifier is built on the same text box, and matching uses the
		/// case-insensitive prefix filter.
		/// </summary>
		public static IcomboFormContainer CreateFileSystemComboForm(TextBoxBase textBox)
		{
			return CreateFileSystemComboForm(textBox,new TextChangeNotifier(textBox),filterTools.startsWith);
		}


	}

	public class FilterComboFormToIEnumerable : IFilterServer
	{
		private IEnumerable _ie;
		private IFilterTool _filterTool;
		public FilterComboFormToIEnumerable(IEnumerable ie,IFilterTool filterTool)
		{
			_ie = ie;
			_filterTool = filterTool;
		}

		/// <summary>
		/// Reads the enumerable again on every call. Returns a new list, in source order, of the
		/// items the tool accepts.
		/// </summary>
		public IList filterList(string acordingToString)
		{
			ArrayList arr = new ArrayList();
			foreach(object o in _ie)
			{
				_filterTool.CheckAndAdd(o,acordingToString,arr);
			}
			return arr;
		}
	}

	public class FilterComboFormToFileSystem : IFilterServer
	{
		private IFilterTool _filterTool;
		public FilterComboFormToFileSystem(IFilterTool filterTool)
		{
			_filterTool = filterTool;
		}

		public IList filterList(string acordingToString)
		{
			ArrayList list = new ArrayList();

			string BasePath, FilterString;

			// The text after the last separator becomes the filter, and the rest, separator
			// included, becomes the directory. On Windows "C:\Win" gives filter "Win" and base
			// "C:\". "C:\" gives an empty filter, which every name starts with, so the whole
			// directory is listed.
			string[] s1 = acordingToString.Split(System.IO.Path.DirectorySeparatorChar);

			FilterString = s1[s1.Length - 1];
			BasePath = acordingToString.Remove(acordingToString.Length - FilterString.Length,FilterString.Length); 

			// Any exception, such as a missing directory or an empty base path, is swallowed, and
			// the list collected so far is returned, normally empty.
			try
			{
				DirectoryInfo di = new DirectoryInfo(BasePath);
				FileSystemInfo[] FilesAndDirs = di.GetFileSystemInfos();
				foreach (FileSystemInfo Item in FilesAndDirs)
					if (_filterTool.IsValid(Item.Name,FilterString))
						list.Add(Item.FullName);
			}
			catch{} //just return an empty list

			return list;
		}
	}

	#region Filter Tools
	public class StartsWith : IFilterTool
	{
		public bool IsValid(object o, string acordingToThisString)
		{
			string soStr;
			if (o is IComboFormPresentableObject) //compaitability issue
				soStr = ((IComboFormPresentableObject)o).stringToShow;
			else
				soStr = o.ToString();

			// Both sides are upper-cased, so "ab" accepts "ABC", and an empty filter accepts every
			// item.
			return soStr.ToUpper().StartsWith(acordingToThisString.ToUpper());
		}

		public void CheckAndAdd(object o, string acordingToThisString, IList toThisList)
		{
			if (IsValid(o,acordingToThisString)) toThisList.Add(o);
		}
	}

	public class StartsWithCaseSensetive : IFilterTool
	{
		public bool IsValid(object o, string acordingToThisString)
		{
			string soStr;
			if (o is IComboFormPresentableObject) //compaitability issue
				soStr = ((IComboFormPresentableObject)o).stringToShow;
			else
				soStr = o.ToString();

			// Case must match exactly, so "ab" rejects "ABC".
			return soStr.StartsWith(acordingToThisString);
		}

		public void CheckAndAdd(object o, string acordingToThisString, IList toThisList)
		{
			if (IsValid(o,acordingToThisString)) toThisList.Add(o);
		}
	}
	#endregion

	/// <summary>
	/// Pairs the text shown in the list with a result string, which ToString returns. Equality,
	/// hashing and ordering use only the shown text, so two objects with the same shown text but
	/// different results count as equal.
	/// </summary>
	public class ComboFormPresentableObject : IComboFormPresentableObject, IComparable
	{
		private string _s;
		private string _r;
		public ComboFormPresentableObject(string stringToShow, string resultString)
		{
			_s = stringToShow; _r = resultString;
		}
		
		public string stringToShow {get{return _s;}}

		public string resultString {get{return _r;}}

		public override string ToString()
		{
			return _r;
		}

		public override bool Equals(object obj)
		{
			ComboFormPresentableObject other = obj as ComboFormPresentableObject;
			return other != null && other._s == _s;
		}

		public override int GetHashCode ()
		{
			return _s.GetHashCode ();
		}
		public int CompareTo(object obj)
		{
			return _s.CompareTo(((ComboFormPresentableObject)obj)._s);
		}
	}

}
