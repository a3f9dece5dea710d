/*
 * Wraps a Windows Forms ImageList; GetIndexOf appends the image on every call and returns its new
 * index, so a repeated image gets a new entry.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Framework.UI.WindowsForms
{

	public class WFImageList
	{
		private ImageList _imageList;

		public WFImageList()
		{
			_imageList = new ImageList();
		}
		

		public ImageList ImageList
		{
			get
			{
				return _imageList;
			}
		}

		public int GetIndexOf(Image image)
		{
			int index = _imageList.Images.Count;
			_imageList.Images.Add(image);
			return index;
		}
	} 
}
