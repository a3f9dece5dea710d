/*
 * Holds operator arguments as a stack of Value objects. Push appends a value and raises _index,
 * and Pop lowers _index and reads the value there without removing it from the list. Because of
 * that, Reset can restore _index to the full count so the same arguments can be popped again. The
 * enumerator walks down from the current top, so the last value pushed comes out first.
 */
using System;
using System.Collections;
using NUnit.Framework;

namespace Framework.Parse
{
    [Serializable]
    public class OperatorParamsClass : OperatorParams
    {
        private ArrayList _values = new ArrayList();
        /// <summary>
        /// The number of values not yet popped, which is also the list position just above the next
        /// value Pop returns.
        /// </summary>
        private int _index;

        public OperatorParamsClass()
        {
        }

        #region OperatorParams Members

        public void Push(Value o)
        {
            _values.Add(o);
            _index++;
        }

        public object Pop()
        {
            return PopValueObject().GetValue();
        }

        public Value PopValueObject()
        {
            // _index is lowered before the check, so popping with nothing left throws.
            _index--;
            if (_index < 0)
                throw new Exception("Not enough paramenters");
            return _values[_index] as Value;
        }

        public int Count
        {
            get
            {
                return _index;
            }
        }

        class myEnumerator : IEnumerator
        {
            private OperatorParamsClass _parent;
            /// <summary>
            /// Starts at the parent's current top; MoveNext lowers it before Current is read.
            /// </summary>
            private int _index;

            public myEnumerator(OperatorParamsClass parent)
            {
                _parent = parent;
                Reset();
            }

            #region IEnumerator Members

            public object Current
            {
                get
                {
                    return (_parent._values[_index] as Value).GetValue();
                }
            }

            public bool MoveNext()
            {
                // With three values pushed, _index starts at 3 and steps through 2, 1 and 0, then
                // reaches -1 and stops.
                return (--_index) >= 0;
            }

            public void Reset()
            {
                _index = _parent._index;
            }

            #endregion
        }

        public IEnumerator GetEnumerator()
        {
            return new myEnumerator(this);
        }

        #endregion

        [TestFixture]
        public class Test
        {
            [Test]
            public void testEnumerator()
            {
                string s = "anna bert carl";
                OperatorParamsClass op = new OperatorParamsClass();
                foreach (string t in s.Split(' '))
                {
                    op.Push(new StringValueClass(t));
                }

                string all = "";
                int count = 0;
                foreach (string t in op)
                {
                    all += t + " ";
                    count++;
                }
                Assert.AreEqual(3, count);
                // The values were pushed as anna, bert and carl, so the enumerator yields them in
                // reverse order.
                Assert.AreEqual("carl bert anna ", all);
            }
        }

        public void Reset()
        {
            // Makes every stored value poppable again, undoing any earlier Pops.
            _index = _values.Count;
        }

        #region OperatorParams Members


        public Type GetReturnTypeOf(int paramNumber)
        {
            // This counts back from the end of the whole list, not from _index, so pops do not
            // affect it: with three values, 1 means the last pushed value, at position 2.
            return ((Value)_values[_values.Count - paramNumber]).GetReturnType();
        }

        #endregion

    }
}
