/*
 * Builds a list label from a format string and its argument values, and keeps that label current.
 * The constructor wraps each argument by kind and subscribes to list items and variables, then
 * creates the inner ListItemClass that holds the finished name. From then on, any observed change
 * calls Refresh, which rebuilds that name from the format and the stored arguments.
 * CreateBasedOnVariable also follows a format variable and resets the format on each change.
 * ToString and observer calls are passed to the inner item.
 */
using System.Collections;

/// <summary>
/// this is a ista that is displayed by an specific format
/// </summary>
/// 
using Framework.UI;
using Framework.Variables;
using NUnit.Framework;
namespace Framework.UI
{
	public class FormattedListItem : ListItem
	{

		private ListItemClass _base;
		private string _format;
		private ArrayList _formatItems = new ArrayList();
		private bool _inited = false;

		/// <summary>
		/// The kinds are tested in this order, so an object that is both a ListItem and a variable
		/// is handled as a list item; anything unmatched is stored as is and never triggers a
		/// refresh.
		/// </summary>
		private FormattedListItem(string format, bool translatable, params object[] itemsAndListItemsAndVariables)
		{
			foreach (object o in itemsAndListItemsAndVariables)
			{
				ListItem li = o as ListItem;
				if(li != null)
					AddFormatItem(li);
				else
				{
					DisplayableInList di = o as DisplayableInList;
					if(di != null)
						AddFormatItem(di.GetListItem());
					else
					{
						VariableChangeNotifyer v = o as VariableChangeNotifyer;
						if(v != null)
							AddFormatItem(v);
						else
							AddFormatItem(o);
					}
				}
			}
			// This only stores the format: _base does not exist yet, and Refresh returns while
			// _inited is false.
			SetFormat(format);
			if(translatable)
				_base = ListItemClass.Create(_format, _formatItems.ToArray());	
			else
				_base = ListItemClass.CreateNonTranslated(_format, _formatItems.ToArray());	
			// From here on, Refresh writes into _base.
			_inited = true;
		}



		public static FormattedListItem Create(string format, params object[] itemsAndListItemsAndVariables)
		{
			return new FormattedListItem(format, true, itemsAndListItemsAndVariables);
		}
		
		public static FormattedListItem CreateNonTranslatable(string format, params object[] itemsAndListItemsAndVariables)
		{
			return new FormattedListItem(format, false, itemsAndListItemsAndVariables);
		}

		public static FormattedListItem CreateBasedOnVariable(VariableChangeNotifyer format, params object[] itemsAndListItemsAndVariables)
		{
			// The format text is read once, here, and is never translated.
			FormattedListItem b = new FormattedListItem(format.ToString(), false, itemsAndListItemsAndVariables);
			// The observer subscribes itself to the format variable in its own constructor; the
			// reference is not kept here.
			new myFormatVariableChangeObserver(b, format);
			return b;
		}


		public void SetFormat(string format)
		{
			_format = format;
			Refresh();
		}

		private FormattedListItem AddFormatItem(ListItem item)
		{
			// The decorator is what gets formatted, while the observer sits on the original item,
			// so a change of that item's label triggers Refresh.
			_formatItems.Add(ListItemClass.CreateToStringDecorator(item));
			item.AddObserver(new myListItemObserver(this));
			return this;
		}
		private FormattedListItem AddFormatItem(object s)
		{
			_formatItems.Add(s);
			return this;
		}
		private FormattedListItem AddFormatItem(VariableChangeNotifyer v)
		{
			_formatItems.Add(v);
			v.AddChangeListener(new myVariableChangeObserver(this));
			return this;
		}
		public override string ToString()
		{
			return _base.ToString();
		}

		/// <summary>
		/// Observers attach to the inner item, so they hear every name change that Refresh makes.
		/// </summary>
		public void AddObserver(ListItemObserver o)
		{
			_base.AddObserver(o);
		}
		public void RemoveObserver(ListItemObserver o)
		{
			_base.RemoveObserver(o);
		}

		internal void Refresh()
		{
			if(!_inited) return;
			// If naming with the arguments throws, the name falls back to the bare format, so the
			// label shows the pattern instead of failing.
			try{
			_base.SetName(_format, _formatItems.ToArray());
			}
			catch{
				_base.SetName(_format);
			}
		}
		#region FormatVariableChangeObserver

		private class myFormatVariableChangeObserver : VariableChangeListener
		{
			private FormattedListItem _parent;
			private VariableChangeNotifyer _var;
			public myFormatVariableChangeObserver(FormattedListItem parent, VariableChangeNotifyer var)
			{
				_parent = parent;
				_var = var;
				_var.AddChangeListener(this);
			}
			#region VariableChangedObserver Members

			/// <summary>
			/// A new format text replaces the old one and triggers Refresh through SetFormat.
			/// </summary>
			public void ValueChanged()
			{
				_parent.SetFormat(_var.ToString());
			}

			#endregion
		}
		#endregion

		#region innerClassListener

		private class myVariableChangeObserver : VariableChangeListener
		{
			private FormattedListItem _parent;
			public myVariableChangeObserver(FormattedListItem parent)
			{
				_parent = parent;
			}
			#region VariableChangedObserver Members

			public void ValueChanged()
			{
				_parent.Refresh();
			}

			#endregion
		}

		private class myListItemObserver : ListItemObserver
		{
			FormattedListItem _parent;
			public myListItemObserver(FormattedListItem parent)
			{
				_parent = parent;
			}
			#region ListItemObserver Members

			public void SetLabel(string label)
			{
				_parent.Refresh();
			}

			#endregion
		}
		#endregion

		#region ListItem Members

		public bool IsThisLabelFree(string name)
		{
			return _base.IsThisLabelFree(name);
		}

		#endregion
		[TestFixture]
		public class Test
		{

			[TestAttribute]
			public void test1()
			{
				ListItemClass a = ListItemClass.Create("adores");
				FormattedListItem b = FormattedListItem.Create("tom {0} ann",a);		
				Assert.AreEqual("tom adores ann", b.ToString());
				a.SetName("Loves");
				Assert.AreEqual("tom Loves ann", b.ToString());
			}

			[TestAttribute]
			public void test3()
			{
				ListItemClass a = ListItemClass.Create("adores");
				FormattedListItem b = FormattedListItem.Create("tom {0} ann {1}",a, "very much");		
				Assert.AreEqual("tom adores ann very much", b.ToString());
				a.SetName("Loves");
				Assert.AreEqual("tom Loves ann very much", b.ToString());
			}
			[TestAttribute]
			public void Test2()
			{
				StringVar format = new StringVar("", "tom {0} ann");
				StringVar a = new StringVar("", "adores");
				FormattedListItem b = FormattedListItem.CreateBasedOnVariable(format, a);
				Assert.AreEqual("tom adores ann", b.ToString());
				a.Val = "Loves";
				Assert.AreEqual("tom Loves ann", b.ToString());
				// Appending to the format variable resets the format, so "tom {0} ann very much"
				// with "Loves" gives the text checked next.
				format.Val += " very much";
				Assert.AreEqual("tom Loves ann very much", b.ToString());
			}
		}
	}
}
