/*
 * Loads images and icons from the resources tied to the ImageLoader type. Images go through
 * ImageProvider.LoadImage, which makes bitmaps transparent and turns icons into bitmaps, while
 * LoadIcon casts the resource straight to Icon.
 */
using System.Drawing ;
using System.Windows.Forms ;
using System.Resources ;
using Framework.OldFramework.Windows.Forms  ;

namespace Framework.FormEditor.Images
{
	internal class ImageLoader
	{
		private static ResourceManager _resources = new ResourceManager (typeof(ImageLoader));

		private ImageLoader()
		{}
		static private  object aClass = new ImageLoader();
		public  static void init(){
		}

		public static Image LoadImage (string imageName){
			return ImageProvider.LoadImage  (_resources.GetObject (imageName ));
		}
		public static Icon LoadIcon(string name){
			return (Icon)_resources.GetObject (name);
		}
	}
}
