namespace Framework.UI.Positioning
{
	using System.Collections;

	/// <summary>
	/// Given two positional elements left & top, 
	/// this class can arrange symetric positional elements. 
	/// </summary>
	public class SizeAndPositionalElementGroup : PositionalElementsGroup , ResizablePositionElement
	{
		/// <summary>
		/// Holds the members; position and alignment calls are passed straight to it.
		/// </summary>
		private PositionalElementsGroupClass _base = new PositionalElementsGroupClass();

		public SizeAndPositionalElementGroup()
		{
		}

		/// <summary>
		/// creates a group of positinal elements
		/// </summary>
		/// <param name="elements">the elements in the group</param>
		public SizeAndPositionalElementGroup(params ResizablePositionElement[] elements)
		{
			Add(elements);
		}

		/// <summary>
		/// Add positional elements into this group
		/// </summary>
		/// <param name="element">the elements to add</param>
		private void Add(params ResizablePositionElement[] element)
		{
			_base.Add(element);
		}
		/// <summary>
		/// Remove a position element from the group.
		/// </summary>
		private void Remove(ResizablePositionElement e)
		{
			_base.Remove(e);
		}

		/// <summary>
		/// gets or sets the vertical bottom align in the group
		/// </summary>
		public float Bottom
		{
			get {return _base.Bottom;}
			set {_base.Bottom=value;}
		}

		/// <summary>
		/// Set the bottom alignment of all items in the group
		/// </summary>
		/// <param name="yPosition">y position of bottom</param>
		public void BottomAlign(float yPosition)
		{
			_base.BottomAlign(yPosition);
		}

		/// <summary>
		/// Set the left alignment of all items in the group
		/// </summary>
		/// <param name="xPosition">the x position of left</param>
		public void LeftAlign(float xPosition)
		{
			_base.LeftAlign(xPosition);
		}
		/// <summary>
		/// Gets or sets the vertical right alignment in the group
		/// </summary>
		public float Right
		{
			get{return _base.Right;}
			set{_base.Right = value;}
		}
		/// <summary>
		/// Set the right alignment of all items in the group
		/// </summary>
		/// <param name="xPosition">The x position of the right</param>
		public void RightAlign(float xPosition)
		{
			_base.RightAlign(xPosition);
		}

		/// <summary>
		/// Set the top alignment of all items in the group
		/// </summary>
		/// <param name="yPosition">the y position of the top</param>
		public void TopAlign(float yPosition)
		{
			_base.TopAlign(yPosition);
		}


		/// <summary>
		/// Gets or sets the left position in the group
		/// </summary>
		public float Left
		{
			get {return _base.Left;}
			set {_base.Left	 = value;}
		}

		/// <summary>
		/// Gets or sets the top position in the group
		/// </summary>
		public float Top
		{
			get{return _base.Top;}
			set{_base.Top = value;}
		}

		/// <summary>
		/// Gets or sets the width of all the items in the group
		/// </summary>
		public float Width
		{
			get{return _base.Width;}
			// Setting a width resizes every member to the same value; the getter reports the
			// group's width as computed by the base group.
			set
			{
				foreach(ResizablePositionElement e in _base)
				{
					e.SetWidth(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the height of all the items in the group
		/// </summary>
		public float Height
		{
			get{return _base.Height;}
			// Like Width, every member gets the same height.
			set{
				foreach(ResizablePositionElement e in _base)
				{
					e.SetHeight(value);
				}
			}
		}
		public IEnumerator GetEnumerator()
		{
			return _base.GetEnumerator();
		}

		public void SetWidth(float value)
		{
			Width = value;
		}

		public void SetHeight(float value)
		{
			Height = value;
		}
	}
}
