/*
 * Wraps a System.Drawing.Image as a resizable drawable element for the form editor. It paints the
 * bitmap into the given rectangle and reports the bitmap's pixel size, converted to canvas units,
 * as its preferred size. It serializes itself as that one image under the key "image".
 */
using System;
using Framework;
using System.Collections;
using System.Drawing ;
using Framework.UI;
using System.Runtime.Serialization;

namespace Framework.FormEditor.DrawableElements.Elements
{
	[Serializable()]
	internal class Image : SimpleDrawableElement,ISerializable
	{
		private System.Drawing.Image _image ;

		public Image(System.Drawing.Image image)
		{
			_image = image;
		}
		#region Serialization
		/// <summary>
		/// Must read the same "image" key that GetObjectData writes.
		/// </summary>
		public Image(SerializationInfo info, StreamingContext context){
			_image = (System.Drawing.Image)info.GetValue ("image",typeof(System.Drawing.Image));
		}
		public void GetObjectData(SerializationInfo info , StreamingContext context)
		{
			info.AddValue ("image",_image );
		}
		#endregion
		#region SimpleDrawableElement Members
		public void Paint(DrawingBoard g,RectangleF rect)
		{
			g.DrawImage (_image ,rect);
		}
		public override string ToString(){
			return MultiLengualSupport.Translate ("Image");
		}
		private ArrayList _changeListeners = new ArrayList();
		public void AddChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Add (listener);
		}
		public void RemoveChangeListener(DrawableElementChangeListener listener)
		{
			_changeListeners.Remove(listener);
		}
		public void ShowProperties(Area area)
		{
			//nothing
		}

		public SizeF GetPreferredSize(SizeCalcualtorHelper helper)
		{
			// For example, a 100 by 50 image asks the helper for the canvas size of (100, 50).
			return helper.ConvertSizeToCanvasSizes(new SizeF(_image.Size.Width,_image.Size.Height));
		}
		#endregion

		public bool CanResize
		{
			get {return true;}
		}
	}
}
