namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	/// <summary>
	/// Where MaxRectsBinPack placed an image in the atlas, in pixels.
	/// </summary>
	public class MappedImageInfo : MaxRectsBinPackRectangle
	{
		public MappedImageInfo(int x, int y, int width, int height) : base(x, y, width, height) { }
	}
}
