// Replacement for the outside "image header" reader that 002_Gml names (not to be had): System.Drawing reads the size.
using System.Drawing;
using System.IO;

namespace CityGmlParser.External.Library.ImageFormats.Core
{
	public struct ImageSize
	{
		public int Width;
		public int Height;
	}

	public static class ImageHeader
	{
		/// <summary>
		/// The pixel size of the image (PNG, JPEG, GIF, BMP, TIFF ...) in the stream.
		/// </summary>
		public static ImageSize GetDimensions(Stream stream)
		{
			using (Image image = Image.FromStream(stream, false, false))
				return new ImageSize { Width = image.Width, Height = image.Height };
		}
	}
}
