/*
 * Keeps an ordered list of drawable elements and a size variable, paints them, and turns any
 * change to the list, the size, the right-to-left flag or a single element into a DrawingChanged
 * call on every registered CanvasChangeListener through ElementChanged. Mouse moves are offered to
 * the elements in list order. Presses and releases on the canvas go to the mark manager as
 * blank-area events, so SetMarkManager must be called before mouse presses, releases or marked
 * painting. Only the elements and the size are serialized.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;
using Framework.Variables;
using Framework.UI;

namespace Framework.FormEditor
{
	[Serializable]
	public class CanvasClass : AUserListener, Canvas, SizeCalculatorProvider, ISerializable, IDeserializationCallback
	{		
		private MarkedElementsManager _markManager;
		private ArrayVar _elements;
		private SizeFVar _size;
		private bool _right2Left;
		private CanvasPropertiesProvider _propertyProvider;
		private SizeCalculatorProvider _sizeCalculatorProvider;
		private ArrayList _changeListener = new ArrayList();
		/// <summary>
		/// Held from the deserialization constructor until OnDeserialization reads the elements
		/// from it.
		/// </summary>
		private SerializationInfo _info;

		public CanvasClass()
		{					
			init();
		}

		public void OnDeserialization(Object sender)
		{
			// The restored elements did not pass through Add, so each gets its change listener
			// here; without it, element edits and deletions would not reach the canvas.
			_elements.DeSerialize(_info,"ELEMENTS");
			foreach(DrawableElement e in _elements)
				e.AddChangeListener(new drawableElementChangeListener(this,e));
		}

		private void init()
		{
			_sizeCalculatorProvider = new stamParent();

			_size = new SizeFVar("Size", new SizeF(0, 0),SizeFVar.Mode.AreaInUnitsT);
			_size.AddChangeListener(new mySizeChangeListener(this));
			_elements = ArrayVar.Create("Elements in drawing");
			_elements.AddChangeListener(new elementsChange(this));
		}

		/// <summary>
		/// Deserialization constructor calls init first so the size and element variables exist
		/// before their values are read from the "ELEMENTS" and "size" keys. The elements are read
		/// in OnDeserialization, as the formatter may fill in their list only after this.
		/// </summary>
		public CanvasClass(SerializationInfo info, StreamingContext context) 
		{
			init();
			_info = info;
			_size.DeSerialize(info,"size");
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			_elements.Serialize(info,"ELEMENTS");
			_size.Serialize(info,"size");
		}

		public void Paint(DrawingBoard g, bool includeMarkingInformation)
		{
			foreach(DrawableElement e in _elements)
				e.Paint(g, includeMarkingInformation);

			if (includeMarkingInformation)
				_markManager.Paint(g);
		}

		/// <summary>
		/// Every element that enters through Add gets a listener bound to it, so its changes notify
		/// canvas listeners and its deletion removes it from the list.
		/// </summary>
		private void Add(DrawableElement element)
		{
			_elements.Add(element);
			element.AddChangeListener(new drawableElementChangeListener(this, element));
			ElementChanged();
		}

		public RectangularShape Add(SimpleDrawableElement element)
		{
			return Add(element,new PointF(0,0));
		}

		/// <summary>
		/// The list holds the RectangleDrawableElement wrapper, not the argument, and that wrapper
		/// is what is returned and what Find yields.
		/// </summary>
		public RectangularShape Add(SimpleDrawableElement element, PointF location)
		{
			RectangleDrawableElement result = new RectangleDrawableElement(element,this);
			result.Location = location;
			Add(result);
			return result;
		}

		public Line AddLine(PointF location)
		{
			ALine e = new ALine();
			e.Location = location;
			Add(e);
			return e;
		}

		public void AddCanvasChangeListener(CanvasChangeListener listener)
		{
			_changeListener.Add(listener);
		}

		public void RemoveCanvasChangeListener(CanvasChangeListener listener)
		{
			_changeListener.Remove(listener);
		}

		public void Remove(DrawableElement e)
		{
			_elements.Remove(e);		
			Refresh();
		}

		private class elementsChange : VariableChangeListener
		{
			private CanvasClass _parent;
			public elementsChange(CanvasClass parent)
			{
				_parent = parent;
			}

			public void ValueChanged()
			{
				_parent.Refresh();
			}		
		}

		public SizeF SizeF
		{
			get{return _size.Val;}
			set{_size.Val = value;}
		}

		public interface CanvasPropertiesProvider
		{
			void ShowProperties(Area area);
		}

		/// <summary>
		/// Without a provider set, the property area shows just the size variable.
		/// </summary>
		public void ShowProperties(Area area)
		{
			if (_propertyProvider != null)
				_propertyProvider.ShowProperties(area);
			else
				area.Add(_size);
		}

		public void SetProprtiesProvider(CanvasPropertiesProvider p)
		{
			_propertyProvider = p;			
		}

		public void AddSizeToProperties(Area area)
		{
			area.Add(_size);
		}

		public void AddHeightToProperties(Area area)
		{
			_size.DisplayHeight(area);
		}

		public void SetSizeCalcualtorProvider(SizeCalculatorProvider parent)
		{
			_sizeCalculatorProvider = parent;
		}

		public bool RightToLeft
		{
			get
			{
				return _right2Left;
			}
			set
			{
				_right2Left = value;
				ElementChanged();
			}
		}
		

		public void ClearAllElements()
		{			
			_elements.Clear();
			ElementChanged();
		}
		/// <summary>
		/// Bound to one element; ElementDeleted removes that element from the canvas list and then
		/// notifies the canvas listeners.
		/// </summary>
		private class drawableElementChangeListener : DrawableElementChangeListener
		{
			private CanvasClass _parent;
			private object _element;
			public drawableElementChangeListener(CanvasClass parent, object element)
			{
				_parent = parent;
				_element = element;
			}
			public void ElementChanged()
			{
				_parent.ElementChanged();
			}

			public void ElementDeleted()
			{
				_parent._elements.Remove(_element);	
				_parent.ElementChanged();
			}
		}

		/// <summary>
		/// Built once per canvas in init, it measures through the Graphics of a new standalone
		/// Control.
		/// </summary>
		private class stamParent : SizeCalculatorProvider
		{
			private GraphicsBridgeToDrawingBoard _g;
			public stamParent()
			{
				_g = new GraphicsBridgeToDrawingBoard(new System.Windows.Forms.Control().CreateGraphics(),0,false);
			}

			public SizeCalcualtorHelper GetSizeCalcualtorHelper()
			{
				return _g;
			}
		}

		public float Width
		{
			get{return _size.Width;}
			set{_size.Width = value;}
		}

		/// <summary>
		/// Returns the first rectangular element, in list order, that Contains the given element,
		/// or null when none does.
		/// </summary>
		public RectangularShape Find(SimpleDrawableElement table)
		{		
			foreach(DrawableElement e in _elements)
			{
				if ((e is RectangularShape) && e.Contains(table))
					return e as RectangularShape;
			}
			return null;
		}

		/// <summary>
		/// Copies elements whose Location.Y lies in the closed range fromYOffset to toYOffset: with
		/// 100 and 200, an element at Y 200 is copied and one at 200.5 is not. The new canvas keeps
		/// the full size and the original locations. The duplicates go straight into its list, so
		/// no element change listeners are attached to them.
		/// </summary>
		public Canvas CreatePartialCanvas(float fromYOffset, float toYOffset)
		{
			CanvasClass canvas = new CanvasClass();
			canvas.SizeF = SizeF;
			
			foreach(DrawableElement element in _elements)
			{
				if (element.Location.Y <= toYOffset)
					if (element.Location.Y >= fromYOffset)
						canvas._elements.Add(element.Duplicate());
			}
			return canvas;
		}

		/// <summary>
		/// Builds one ResizeCommandClass with the point's X and Y and zero for the last two
		/// arguments, then simulates and commits it on each element in turn.
		/// </summary>
		public void OffSetAllItems(PointF point)
		{			
			ResizeCommandClass resize= new ResizeCommandClass(point.X,point.Y,0,0);
			foreach(DrawableElement e in _elements)
			{
				e.SimulateMoveAndResize(resize);
				e.CommitSimulation();
			}
		}

		private class mySizeChangeListener : VariableChangeListener
		{
			private CanvasClass _parent;
			public mySizeChangeListener(CanvasClass parent)
			{
				_parent = parent;
			}

			public void ValueChanged()
			{
				_parent.ElementChanged();
			}
		}

		/// <summary>
		/// Earlier elements win: the loop ends at the first element that takes the user through
		/// DetermineUserListener, or else the first whose area contains the position. If none
		/// matches, the user's listener is left unchanged.
		/// </summary>
		public override void MouseMoved(User user)
		{
			foreach(DrawableElement e in _elements)
			{	
				if (e.DetermineUserListener(user))
					return;

				if (e.Contains(user.Position))
				{
					user.SetListener(_markManager.CreateUnmarkedElementUserListener(e));
					return;
				}										
			}
		}
		public override void MouseUp(User user)
		{
			_markManager.MouseUpInBlankArea(user);
		}
		public override void MouseDown(User user)
		{
			_markManager.MouseDownInBlankArea(user);
		}			

		/// <summary>
		/// Notifies listeners in registration order; Add, ClearAllElements, RightToLeft, size
		/// changes and element listeners all end here.
		/// </summary>
		public void ElementChanged()
		{
			foreach(CanvasChangeListener listener in _changeListener)
				listener.DrawingChanged();		
		}

		public SizeCalcualtorHelper GetSizeCalcualtorHelper()
		{
			return _sizeCalculatorProvider.GetSizeCalcualtorHelper();
		}

		public void SetMarkManager(MarkedElementsManager manager)
		{
			_markManager = manager;
		}

		public void Refresh()
		{
			ElementChanged();
		}

		public void FindElementsIn(RectangleF rect, DrawableElementCommand andCallThis)
		{
			foreach(DrawableElement e in _elements)
			{
				if(e.IntersectsWith(rect))
					andCallThis.Excecute(e);
			}
		}


		public void RemoveMarkManager(MarkedElementsManager manager)
		{
			_markManager = null;
		}
	}
}
