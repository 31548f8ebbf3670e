/*
 * Runs each comparer in Comparers, in array order, on one architectural and photo building pair,
 * all writing to the same output.
 */
using Gml;
using System.Collections;
using UI.Validation.Core.Output;

namespace UI.Comparison
{
	public sealed class ComparerContainer : IComparer
	{
		public readonly IComparer[] Comparers =
			new IComparer[]
			{
				new EnvelopeComparer()
			};

		public void Compare(Building ArchBuilding, Building PhotoBuilding, IValidationOutput output)
		{
			for (int i = 0; i < Comparers.Length; i++)
			{
				Comparers[i].Compare(ArchBuilding, PhotoBuilding, output);
			}
		}
	}
}
