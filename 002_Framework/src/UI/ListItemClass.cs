/*
 * A named list entry whose label is pushed to observers whenever it changes, optionally passed
 * through MultiLengualSupport translation. Also offers a helper that appends a counter until a
 * label clashes with no entry in a collection. A decorator wraps another entry so that its
 * ToString returns the current label. Label comparisons ignore case.
 */
using System;
using System.Collections ;
using Framework;

namespace Framework.UI
{
    public class ListItemClass : ListItem
    {
        private ArrayList _observers = new ArrayList();
        private string _name;
        private bool _translate = true;

        private ListItemClass(string name, bool translatable, params object[] formatParams)
        {
            // Set before SetName because SetName reads it to choose between translation and plain
            // formatting.
            _translate = translatable;
            SetName(name, formatParams);
        }

        #region ListItem Members

        public void AddObserver(ListItemObserver o)
        {
            // A new observer gets the current label at once, so it never waits for the next
            // SetName.
            _observers.Add(o);
            o.SetLabel(_name);
        }

        public void RemoveObserver(ListItemObserver o)
        {
            _observers.Remove(o);
        }

        public void SetName(string name, params object[] formatParams)
        {
            if (_translate)
                _name = MultiLengualSupport.TranslateFormat(name, formatParams);
            else
                _name = formatParams.Length > 0 ? String.Format(name, formatParams) : name;

            foreach (ListItemObserver o in _observers)
                o.SetLabel(_name);
        }

        #endregion

        public override string ToString()
        {
            return _name;
        }

        public static ListItemClass CreateNonTranslated(string name, params object[] formatParams)
        {
            return new ListItemClass(name, false, formatParams);
        }

        public static ListItemClass Create(string name, params object[] formatParams)
        {
            return new ListItemClass(name, true, formatParams);
        }

        /// <summary>
        /// Tries the label, then label1, label2, and so on. If the list holds "Item" and "item1",
        /// the result is "Item2".
        /// </summary>
        public static string GetUniqueLabel(IEnumerable listToVarifyAginst, string label)
        {
            string uniqueLabel = label;
            int counter = 0;
            while (!IsLabelFree(listToVarifyAginst, uniqueLabel))
                uniqueLabel = label + (++counter);
            return uniqueLabel;
        }

        /// <summary>
        /// ListItem entries and DisplayableInList wrappers answer for themselves. Anything else is
        /// compared by its ToString(), ignoring case.
        /// </summary>
        private static bool IsLabelFree(IEnumerable listToVarifyAginst, string label)
        {
            foreach (object o in listToVarifyAginst)
            {
                ListItem item = o as ListItem;
                if (item != null)
                {
                    if (!item.IsThisLabelFree(label))
                        return false;
                    continue;
                }

                DisplayableInList displayable = o as DisplayableInList;
                if (displayable != null)
                {
                    if (!displayable.GetListItem().IsThisLabelFree(label))
                        return false;
                    continue;
                }

                if (o.ToString().ToUpper() == label.ToUpper())
                    return false;
            }
            return true;
        }

        public static ListItem CreateToStringDecorator(ListItem i)
        {
            return new ListItemToStringDecorator(i);
        }

        public bool IsThisLabelFree(string name)
        {
            return _name.ToUpper() != name.ToUpper();
        }

        #region Nested type: ListItemToStringDecorator

        /// <summary>
        /// Gives another ListItem a ToString that returns its label. The label is kept current by
        /// observing the wrapped item, and observers and label checks are forwarded to it.
        /// </summary>
        private class ListItemToStringDecorator : ListItemObserver, ListItem
        {
            private ListItem _base;
            private string _name;

            public ListItemToStringDecorator(ListItem b)
            {
                _base = b;
                // Registering as an observer makes a ListItemClass base supply its label at once,
                // so _name is set from construction.
                b.AddObserver(this);
            }

            #region ListItemObserver Members

            public override string ToString()
            {
                return _name;
            }

            public void SetLabel(string label)
            {
                _name = label;
            }

            public bool IsThisLabelFree(string name)
            {
                return _base.IsThisLabelFree(name);
            }

            #endregion

            #region ListItem Members

            public void AddObserver(ListItemObserver o)
            {
                _base.AddObserver(o);
            }

            public void RemoveObserver(ListItemObserver o)
            {
                _base.RemoveObserver(o);
            }

            #endregion
        }

        #endregion

        #region Nested type: Test

        [NUnit.Framework.TestFixture]
        public class Test
        {
            [NUnit.Framework.Test]
            public void test1()
            {
                var name = "anna {0} ben";
                bool _Param_translate = false;
                var _Param_formatParams = new object[] {"loves"};
                new ListItemClass(name, _Param_translate, _Param_formatParams);
            }
        }

        #endregion
    }
}
