/*
 * Treats a list of PositionalElements as one element. The group's Left and Top are the smallest
 * member edges, and its Width and Height run from there to the largest right and bottom member
 * edges. Setting Left, Top, Right or Bottom moves every member by the same amount, which keeps
 * their layout. The align and center methods instead place each member on its own. Spacing is
 * handed to ElementsSpacing.
 */
using System.Collections;
using Framework.FrameWorkTypes.Float;

namespace Framework.UI.Positioning
{
    #region PositionalElements : PositionalElement,IEnumerable

    public class PositionalElementsGroupClass : PositionalElementsGroup
    {
        ArrayList _elements= new ArrayList();

        public PositionalElementsGroupClass()
        {
        }

        public PositionalElementsGroupClass(params PositionalElement[] elements)
        {
            Add(elements);
        }

        public PositionalElementsGroupClass(IEnumerable elements)
        {
            // Each item is cast to PositionalElement as it is read, so any item of another type
            // throws.
            foreach(PositionalElement element in elements)
            {
                _elements.Add(element);
            }
        }

        #region PositionalElements Members

        public void Add(params PositionalElement[] element)
        {
            _elements.AddRange(element);
        }

        public void Remove(PositionalElement e)
        {
            _elements.Remove(e);
        }
        #endregion
        #region PositionalElement Members

        public float Left
        {
            get
            {
                MinInGroup min=new MinInGroup();
                foreach(PositionalElement element in _elements)
                {
                    min.AddValue( element.Left);
                }
                return min.Result;
            }
            set
            {
                // The old edge must be read before the loop, because the getter recomputes it from
                // members the loop moves. For example, members at Left 10 and 30 with Left set to
                // 15 get a shift of 5, ending at 15 and 35.
                float oldVal = Left;
                if (oldVal == value) return;
                foreach (PositionalElement element in _elements)
                {
                    element.Left += (value - oldVal);
                }

            }
        }

        public float Top
        {
            get
            {
                MinInGroup min = new MinInGroup();
                foreach (PositionalElement element in _elements)
                {
                    min.AddValue(element.Top);
                }
                return min.Result;
            }
            set
            {
                float oldVal = Top;
                if (oldVal == value) return;

                foreach (PositionalElement element in _elements)
                {
                    element.Top += (value - oldVal);
                }
            }
        }

        public float Width
        {
            get
            {
                MaxInGroup max = new MaxInGroup();
                foreach (PositionalElement element in _elements)
                {
                    max.AddValue(element.Left + element.Width);
                }
                // The span runs from the leftmost edge to the rightmost right edge. Members at
                // Left 10 Width 20 and Left 25 Width 30 give a maximum right edge of 55, so Width
                // is 55 - 10 = 45.
                return max.Result - Left;
            }
        }

        public float Height
        {
            get
            {
                MaxInGroup max = new MaxInGroup();
                foreach (PositionalElement element in _elements)
                {
                    max.AddValue(element.Top + element.Height);
                }
  
                return max.Result - Top;
            }
        }

        public float Bottom
        {
            get
            {
                return Top + Height;
            }
            set
            {
                // Moving the group keeps its Height, so this puts the lowest member edge exactly
                // at value.
                Top=value-Height; 
            }
        }

        public float Right
        {
            get
            {
                return Left + Width;
            }
            set
            {
                Left=value-Width;
            }
        }

        /// <summary>
        /// Unlike the Left setter, this changes the members' positions relative to each other.
        /// </summary>
        public void LeftAlign(float xPosition)
        {
            foreach (PositionalElement element in _elements)
            {
                element.Left = xPosition;
            }
        }

        public void HorizontalCenter(float xPosition)
        {
            foreach (PositionalElement element in _elements)
            {
                // Centers each member on xPosition: with xPosition 100, a member of width 40 gets
                // Left 80.
                element.Left = xPosition - element.Width / 2;
            }
        }

        public void VerticalCenter(float yPosition)
        {
            foreach (PositionalElement element in _elements)
            {
                element.Top = yPosition - element.Height / 2;
            }
        }

        public void RightAlign(float xPosition)
        {
            foreach (PositionalElement element in _elements)
            {
                // Puts each member's right edge at xPosition.
                element.Left = xPosition - element.Width;
            }
        }

        public void TopAlign(float yPosition)
        {
            foreach (PositionalElement element in _elements)
            {
                element.Top = yPosition;
            }
        }

        public void BottomAlign(float yPosition)
        {
            foreach (PositionalElement element in _elements)
            {
                // Puts each member's bottom edge at yPosition.
                element.Top = yPosition - element.Height;
            }
        }

        #endregion
        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        #endregion

        #region PositionalElements Members

        public void HorizontalSpacing(float spacing)
        {
            ElementsSpacing.HorizontalSpacing(_elements, spacing);

        }

        public void VerticalSpacing(float spacing)
        {
            ElementsSpacing.VerticalSpacing(_elements, spacing);
        }


        #endregion


	}
    #endregion
}
