/*
 * Looks up images and icons by name in the resources tied to the ImageLoader type; images are
 * passed through ImageProvider.LoadImage, while icons are cast directly to Icon.
 */
using System;
using System.Drawing;
using System.Resources;
using Framework.OldFramework.Windows.Forms;

namespace Framework.Images {
	
	
	public class ImageLoader {
		static ResourceManager _resources=new ResourceManager(typeof(ImageLoader));
		static Object aClass=new ImageLoader();
		private ImageLoader() {}

		public static void init() {}
		
		public static Image LoadImage(string imageName) {return ImageProvider.LoadImage(_resources.GetObject(imageName));}
		public static System.Drawing.Icon LoadIcon(string name) {return (Icon)_resources.GetObject(name);}		
	}
}
