/*
 * Keeps one shared 24 by 24 ImageList and hands out indexes into it. SetIcon loads the resource
 * image for a pair of type and icon name once and returns the cached index on later calls.
 * LoadImage turns resource icons into bitmaps and makes bitmaps transparent.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

namespace Framework.OldFramework.Windows.Forms
{
	public class ImageProvider
	{
		private static ImageList _il;
		/// <summary>
		/// Index of the last image added; -1 while the list is empty, so the first image gets 0.
		/// </summary>
		public static int _index=-1;

		private struct Image{
			public Type Class;
			public string IconName;
			public int Index;
		}
		private static ArrayList _imageList = new ArrayList();

		static ImageProvider()
		{
			_il=new ImageList ();
			_il.ImageSize = new Size (24,24);
			ResourceManager rm = new ResourceManager (typeof(ImageProvider));
			_il.TransparentColor = Color.Transparent;
		}
		public static ImageList ImageList
		{
			get{
				return _il ;
				
			}
		}

		/// <summary>
		/// The cache is keyed by the runtime type of theClass, so two instances of one class share
		/// an index for the same name.
		/// </summary>
		public static int SetIcon(object theClass, string iconName ){
			Image theImage;
			foreach (Image ii in _imageList){
				if (theClass.GetType() == ii.Class&& iconName == ii.IconName){
					return ii.Index;
				}
			}
			// The index is advanced only after the image is added, so if LoadImage throws, _index
			// stays in step with the images actually added.
			System.Drawing.Image img = LoadImage(theClass,iconName);
			_il.Images.Add (img);
			_index ++ ;
			theImage.Class = theClass.GetType() ;
			theImage.IconName = iconName;
			theImage.Index = _index ;
			_imageList.Add (theImage);
			return _index ;
		}
		public static System.Drawing.Image LoadImage(object theClass, string iconName){
			if (iconName.ToUpper().EndsWith("ICO")){
				using (Icon icon = new Icon(theClass.GetType(),iconName))
					return icon.ToBitmap();
			}
			Bitmap b = new Bitmap (theClass.GetType(), iconName);
			b.MakeTransparent ();
			return b;
		}

		public static System.Drawing.Image LoadImage(object p){
			Bitmap b = p as Bitmap;
			if (b!= null){
				b.MakeTransparent ();
				return b;
			}
			return (p as Icon).ToBitmap();
		}
	}
}
