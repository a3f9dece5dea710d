/*
 * Creates an Image element by asking the user for an image file and loading it.
 */
using System;
using Framework;
using System.Drawing ;
using System.Windows.Forms ;

namespace Framework.FormEditor.DrawableElements.Elements
{
	internal class ImageFactory: SimpleDrawableElementFactory
	{
		public SimpleDrawableElement CreateDrawableElement()
		{
			string filename = Framework.UI.WindowsForms.Forms.OpenFileDialog("Please select an image file","Jpg,Bmp,Jpeg","Images");
			// Without a file name no element is created.
			if (filename == null) return null;
			System.Drawing.Image i ;
			try{ 
				i = System.Drawing.Image.FromFile (filename);
			}
			catch (System.Exception e){
				// A load failure is shown to the user and also yields null, so callers must accept
				// a null element.
				Msg.ShowError ("Error while loading image: {0}",e);
				return null;
			}
			return new Image (i);
		}
		public override string ToString(){
			return MultiLengualSupport.Translate ("Image");
		}
	}
}
