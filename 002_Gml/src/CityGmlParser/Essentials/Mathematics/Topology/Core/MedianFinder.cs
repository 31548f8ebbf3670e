/*
 * Reorders values in place by repeated partitioning around the value at index n / 2, until that
 * slot holds what a full sort would put there, with no larger values before it and no smaller
 * values after it.
 */
namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
	/// <summary>
	/// Find median value: https://en.wikipedia.org/wiki/Selection_algorithm#Median_selection.
	/// </summary>
	public static class MedianFinder
	{
		private static void Split(float[] values, int n, float x, ref int i, ref int j)
		{
			do
			{
				while (values[i] < x)
				{
					i = i + 1;
				}

				while (values[j] > x)
				{
					j = j - 1;
				}

				if (i <= j)
				{
					float w = values[i];
					values[i] = values[j];
					values[j] = w;
					i = i + 1;
					j = j - 1;
				}
			}
			while (i <= j);
		}

		public static int Find(float[] values)
		{
			int n = values.Length;
			int k = 0;
			int l = n - 1;
			int m = n / 2;
			while (k < l)
			{
				float x = values[m];
				int i = k, j = l;

				Split(values, n, x, ref i, ref j);

				if (j < m)
				{
					k = i;
				}

				if (m < i)
				{
					l = j;
				}
			}

			// Returns the index n / 2, not the value; an empty array gives 0.
			return m;
		}
	}
}
