/*
 * Lays out elements in a row or a column by grouping them on their current Left (or Top) value,
 * then packing the groups one after another with a fixed gap. Each static call builds a fresh
 * instance whose hashtable maps a coordinate to its group and whose list holds each distinct
 * coordinate once. The list is sorted before layout. The first group stays at the smallest
 * coordinate, every element in a group gets the same coordinate, and the groups keep their
 * relative order.
 */
using System;
using System.Collections;

namespace Framework.UI.Positioning
{
	internal class ElementsSpacing
	{
		/// <summary>
		/// Private, so instances exist only inside the static layout calls.
		/// </summary>
		private ElementsSpacing()
		{

		}

		


			


		ArrayList _positions = new ArrayList();
		Hashtable _elementsPerPosition = new Hashtable();

		/// <summary>
		/// Example with spacing 5: elements at Left 0 (widths 10 and 20) and at Left 50 stay at 0
		/// and move to 0+20+5 = 25.
		/// </summary>
		public static void HorizontalSpacing(ArrayList positionalElements, float spacing)
		{
			ElementsSpacing eSpacing = new ElementsSpacing();
			foreach(PositionalElement p in positionalElements)
			{
				eSpacing.GetElementPerPosition(p.Left).Add(p);
			}

			eSpacing._positions.Sort();

			float x = 0;
			bool started = false;
			foreach(float position in eSpacing._positions)
			{
				// The first, smallest coordinate becomes the start, so the row is not shifted as a
				// whole.
				if(!started)
				{
					x = position;
					started = true;
				}

				float maxWidth = 0;
				foreach(PositionalElement p in ((ElementsPerPosition)eSpacing._elementsPerPosition[position]).Elements)
				{
					p.Left = x;
					maxWidth = Math.Max(p.Width,maxWidth);
				}

				// The next group starts after the widest element of this group, so narrower
				// elements leave a larger gap.
				x += maxWidth + spacing;



			}
			
		}


		/// <summary>
		/// Same packing as HorizontalSpacing, using Top and Height in place of Left and Width.
		/// </summary>
		public static void VerticalSpacing(ArrayList positionalElements, float spacing)
		{
			ElementsSpacing eSpacing = new ElementsSpacing();
			foreach(PositionalElement p in positionalElements)
			{
				eSpacing.GetElementPerPosition(p.Top).Add(p);
			}

			eSpacing._positions.Sort();

			float y = 0;
			bool started = false;
			foreach(float position in eSpacing._positions)
			{
				if(!started)
				{
					y = position;
					started = true;
				}

				float maxHeight = 0;
				foreach(PositionalElement p in ((ElementsPerPosition)eSpacing._elementsPerPosition[position]).Elements)
				{
					p.Top = y;
					maxHeight = Math.Max(p.Height,maxHeight);
				}

				y += maxHeight + spacing;

			}
			
		}



		/// <summary>
		/// Adds a coordinate to _positions only when its group is first created, so repeated values
		/// are not laid out twice.
		/// </summary>
		private ElementsPerPosition GetElementPerPosition(float position)
		{
			// Keys are boxed floats, and lookup works because equal float values compare equal.
			if(_elementsPerPosition.Contains(position))
			{
				return _elementsPerPosition[position] as ElementsPerPosition;
			}
			ElementsPerPosition e = new ElementsPerPosition(this);
			_elementsPerPosition.Add(position,e);
			_positions.Add(position);
			return e;
		}
		
		private class ElementsPerPosition
		{
			private ElementsSpacing _parent;
			public ElementsPerPosition(ElementsSpacing parent)
			{
				_parent = parent;
			}


			ArrayList _elements = new ArrayList();

			public void Add(PositionalElement e)
			{
				_elements.Add(e);
			}
			public ArrayList Elements
			{
				get
				{
					return _elements;
				}
			}
		}

	}
}
