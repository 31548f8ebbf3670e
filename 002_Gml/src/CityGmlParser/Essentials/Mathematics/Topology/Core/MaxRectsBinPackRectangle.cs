namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	/// <summary>
	/// A rectangle of a texture atlas packed by MaxRectsBinPack, in pixels.
	/// </summary>
	public class MaxRectsBinPackRectangle
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public MaxRectsBinPackRectangle(int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}
	}

	/// <summary>
	/// A free rectangle of a MaxRectsBinPack; Visited marks it for removal.
	/// </summary>
	public class MaxRectsBinPackFreeRectangle : MaxRectsBinPackRectangle
	{
		public bool Visited;

		public MaxRectsBinPackFreeRectangle(int x, int y, int width, int height) : base(x, y, width, height) { }

		public MaxRectsBinPackFreeRectangle Clone()
		{
			return new MaxRectsBinPackFreeRectangle(X, Y, Width, Height) { Visited = Visited };
		}
	}
}
