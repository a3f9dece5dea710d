/*
 * Converts a bitmap into an icon through its icon handle; any other image type returns null.
 */
namespace Framework.FrameWorkTypes
{
	public class Image
	{
		private Image()
		{
		}

		public static System.Drawing.Icon GetIconFromBitmap(System.Drawing.Image i)
		{
			System.Drawing.Bitmap bitmap = i as System.Drawing.Bitmap;
			if(bitmap == null)
				return null;
			return System.Drawing.Icon.FromHandle(bitmap.GetHicon());
		}
	}
}
