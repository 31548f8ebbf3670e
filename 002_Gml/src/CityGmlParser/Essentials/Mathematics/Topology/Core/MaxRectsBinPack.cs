/*
 * Places rectangles of given sizes inside a fixed-size bin and reports where each one goes. It
 * keeps a list of free rectangles, and these may overlap one another. Insert picks the free
 * rectangle that leaves the least spare area and puts the image at that rectangle's corner. Each
 * free rectangle the image overlaps is then replaced by the strips around the image, and free
 * rectangles lying inside others are pruned. The Visited flag marks entries to drop during
 * pruning. ShallowClone gives a packer filled with each free rectangle's Clone().
 */
using System.Collections.Generic;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	public class MaxRectsBinPack
	{
		/// <summary>
		/// Free regions not covered by any placed image; entries may overlap, because a split keeps
		/// strips that span the whole width or height.
		/// </summary>
		private List<MaxRectsBinPackFreeRectangle> FreeRectangles = new List<MaxRectsBinPackFreeRectangle>();

		private MaxRectsBinPack() { }

		public MaxRectsBinPack(int width, int height)
		{
			FreeRectangles.Add(new MaxRectsBinPackFreeRectangle(0, 0, width, height));
		}

		public MaxRectsBinPack ShallowClone()
		{
			MaxRectsBinPack clone = new MaxRectsBinPack();
			for (int i = 0; i < FreeRectangles.Count; ++i)
			{
				clone.FreeRectangles.Add(FreeRectangles[i].Clone());
			}

			return clone;
		}

		/// <summary>
		/// Returns the placed rectangle, or null with the free list unchanged when nothing fits;
		/// images are never rotated.
		/// </summary>
		public MappedImageInfo Insert(int imageWidth, int imageHeight)
		{
			MappedImageInfo newNode = FindPositionForNewNodeBestAreaFit(imageWidth, imageHeight);

			if (newNode == null)
				return null;

			List<MaxRectsBinPackFreeRectangle> newFreeNodes = new List<MaxRectsBinPackFreeRectangle>();
			// SplitFreeNode appends its pieces past numFreeRectangles, so only entries present
			// before this insert are scanned and split.
			int numFreeRectangles = FreeRectangles.Count;
			for (int i = 0; i < numFreeRectangles; ++i)
			{
				if (SplitFreeNode(FreeRectangles[i], newNode, newFreeNodes))
				{
					// The free rect is now obsolete and around for pruning.
					FreeRectangles[i].Visited = true;
					// Removing shifts the next entry into slot i, so i and the scan limit both
					// step back by one.
					FreeRectangles.RemoveAt(i);
					--i;
					--numFreeRectangles;
				}
			}

			// Only pieces made by this insert are tested for containment against the rest of the
			// list.
			PruneFreeList(newFreeNodes);

			return newNode;
		}

		/// <summary>
		/// Picks the fitting free rectangle with the least leftover area, breaking ties by the
		/// smaller leftover side. For a 10×10 image, a 20×10 free rectangle (leftover 100) beats a
		/// 15×15 one (leftover 125).
		/// </summary>
		private MappedImageInfo FindPositionForNewNodeBestAreaFit(int imageWidth, int imageHeight)
		{
			int bestShortSideFit = 0;
			int bestAreaFit = int.MaxValue;
			Rectangle2I bestNode = new Rectangle2I();

			for (int i = 0; i < FreeRectangles.Count; ++i)
			{
				int areaFit = FreeRectangles[i].Width * FreeRectangles[i].Height - imageWidth * imageHeight;
				if (FreeRectangles[i].Width >= imageWidth && FreeRectangles[i].Height >= imageHeight)
				{
					int leftoverHoriz = System.Math.Abs(FreeRectangles[i].Width - imageWidth);
					int leftoverVert = System.Math.Abs(FreeRectangles[i].Height - imageHeight);
					int shortSideFit = System.Math.Min(leftoverHoriz, leftoverVert);
					if (areaFit < bestAreaFit || (areaFit == bestAreaFit && shortSideFit < bestShortSideFit))
					{
						bestNode.X = FreeRectangles[i].X;
						bestNode.Y = FreeRectangles[i].Y;
						bestNode.Width = imageWidth;
						bestNode.Height = imageHeight;
						bestShortSideFit = shortSideFit;
						bestAreaFit = areaFit;
					}
				}
			}

			// The result rests on bestNode.Height being positive, so an image of zero height
			// yields null even when it fits.
			return bestNode.Height > 0 ? new MappedImageInfo(bestNode.X, bestNode.Y, imageWidth, imageHeight) : null;
		}

		/// <summary>
		/// Length of the overlap of [s1, e1] and [s2, e2], or 0 when they are apart. For example,
		/// (0, 10, 5, 20) gives 5, and intervals that only touch give 0.
		/// </summary>
		private int CommonIntervalLength(int s1, int e1, int s2, int e2)
		{
			return e1 < s2 || e2 < s1 ? 0 : System.Math.Min(e1, e2) - System.Math.Max(s1, s2);
		}

		/// <summary>
		/// Returns false when the used rectangle misses freeNode; shared edges count as a miss.
		/// Otherwise it adds up to four strips of freeNode, lying before and after the used
		/// rectangle along Y and along X, to both lists, and returns true. For example, free
		/// (0,0,100,100) and used (0,0,30,20) give only (0,20,100,80) and (30,0,70,100).
		/// </summary>
		private bool SplitFreeNode(MaxRectsBinPackFreeRectangle freeNode, MappedImageInfo usedNode, List<MaxRectsBinPackFreeRectangle> newFreeNodes)
		{
			// Test with SAT if the rectangles even intersect.
			if (usedNode.X >= freeNode.X + freeNode.Width || usedNode.X + usedNode.Width <= freeNode.X ||
				usedNode.Y >= freeNode.Y + freeNode.Height || usedNode.Y + usedNode.Height <= freeNode.Y)
				return false;

			if (usedNode.X < freeNode.X + freeNode.Width && usedNode.X + usedNode.Width > freeNode.X)
			{
				// New node at the top side of the used node.
				if (usedNode.Y > freeNode.Y && usedNode.Y < freeNode.Y + freeNode.Height)
				{
					MaxRectsBinPackFreeRectangle newNode = new MaxRectsBinPackFreeRectangle(freeNode.X, freeNode.Y, freeNode.Width, usedNode.Y - freeNode.Y);
					newFreeNodes.Add(newNode);
					FreeRectangles.Add(newNode);
				}

				// New node at the bottom side of the used node.
				if (usedNode.Y + usedNode.Height < freeNode.Y + freeNode.Height)
				{
					MaxRectsBinPackFreeRectangle newNode = new MaxRectsBinPackFreeRectangle(
						freeNode.X, usedNode.Y + usedNode.Height,
						freeNode.Width, freeNode.Y + freeNode.Height - (usedNode.Y + usedNode.Height));
					newFreeNodes.Add(newNode);
					FreeRectangles.Add(newNode);
				}
			}

			if (usedNode.Y < freeNode.Y + freeNode.Height && usedNode.Y + usedNode.Height > freeNode.Y)
			{
				// New node at the left side of the used node.
				if (usedNode.X > freeNode.X && usedNode.X < freeNode.X + freeNode.Width)
				{
					MaxRectsBinPackFreeRectangle newNode = new MaxRectsBinPackFreeRectangle(freeNode.X, freeNode.Y, usedNode.X - freeNode.X, freeNode.Height);
					newFreeNodes.Add(newNode);
					FreeRectangles.Add(newNode);
				}

				// New node at the right side of the used node.
				if (usedNode.X + usedNode.Width < freeNode.X + freeNode.Width)
				{
					MaxRectsBinPackFreeRectangle newNode = new MaxRectsBinPackFreeRectangle(
						usedNode.X + usedNode.Width, freeNode.Y,
						freeNode.X + freeNode.Width - (usedNode.X + usedNode.Width), freeNode.Height);
					newFreeNodes.Add(newNode);
					FreeRectangles.Add(newNode);
				}
			}

			return true;
		}

		/// <summary>
		/// Marks each new piece lying inside another unmarked free rectangle, and each unmarked
		/// free rectangle lying inside a new piece. The reference check skips a piece paired with
		/// itself. Every marked entry is then removed.
		/// </summary>
		private void PruneFreeList(List<MaxRectsBinPackFreeRectangle> newNodes)
		{
			// Go through each pair and remove any rectangle that is redundant.
			for (int i = 0; i < newNodes.Count; ++i)
			{
				if (!newNodes[i].Visited)
				{
					for (int j = 0; j < FreeRectangles.Count; ++j)
					{
						if (!FreeRectangles[j].Visited)
						{
							if (newNodes[i] == FreeRectangles[j])
							{
								continue;
							}

							if (IsContainedIn(newNodes[i], FreeRectangles[j]))
							{
								newNodes[i].Visited = true;
							}

							if (IsContainedIn(FreeRectangles[j], newNodes[i]))
							{
								FreeRectangles[j].Visited = true;
							}
						}
					}
				}
			}

			// Walking backwards keeps RemoveAt from shifting entries not yet checked.
			for (int i = FreeRectangles.Count - 1; i >= 0; --i)
			{
				if (FreeRectangles[i].Visited)
				{
					FreeRectangles.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Containment is inclusive, so two rectangles with equal bounds each contain the other.
		/// </summary>
		private bool IsContainedIn(MaxRectsBinPackRectangle a, MaxRectsBinPackRectangle b)
		{
			return a.X >= b.X &&
				a.Y >= b.Y &&
				a.X + a.Width <= b.X + b.Width &&
				a.Y + a.Height <= b.Y + b.Height;
		}
	}
}
