// Stand-ins for the handheld runtime's file and image libraries (BinaryFile, dzImage) and for
// its System.Hardware clipboard calls, over the framework.
using System;
using System.Drawing;
namespace BinaryFile
{
	public class BinaryFile
	{
		private System.IO.Stream stream;
		public BinaryFile(System.IO.Stream stream, bool ascii)
		{
			this.stream = stream;
		}
		/// <summary>
		/// Returns the bytes read, 0 at the end.
		/// </summary>
		public int ReadBytes(byte[] buffer, int count)
		{
			return stream.Read(buffer, 0, count);
		}
		public void WriteBytes(byte[] buffer, int index, int count)
		{
			stream.Write(buffer, index, count);
		}
	}
}
namespace dzImage
{
	public class ImageClass
	{
		public int[] ImageSize(Bitmap image)
		{
			return new int[]{image.Width, image.Height};
		}
		public Bitmap ZoomImage(Bitmap image, int percent)
		{
			return new Bitmap(image, Math.Max(1, image.Width * percent / 100), Math.Max(1, image.Height * percent / 100));
		}
	}
}
namespace System
{
	public class Hardware
	{
		public void SetClipboardData(string text)
		{
			System.Windows.Forms.Clipboard.SetDataObject(text, true);
		}
		public string GetClipboardData()
		{
			return System.Windows.Forms.Clipboard.GetText();
		}
	}
}
