/*
 * Checks that the members of a building's LoD1 composite solid meet at a single height along Y. A
 * loader fills two arrays with each member's lowest and highest Y, taken from its polygon points.
 * The main method then compares the lowest of the tops with the highest of the bottoms and reports
 * an error when they differ. When the loader returns false, the check is skipped silently.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
	public sealed class Lod1SolidMembersTouchValidator : IValidator<BuildingExtraction>, IValidator, IValidator<CityModelExtraction>
	{
		private double[] solidMaxYs;

		private double[] solidMinYs;

		public string Name => "lod1SolidMembersTouch";

		public void Validate(BuildingExtraction extraction, IValidationOutput output)
		{
			if (!CheckAndLoadVariables(extraction.Building))
			{
				return;
			}
			// Lowest top among the members: for solids spanning 0..10 and 10..25 this is 10.
			double lowestSolidTop = double.MaxValue;
			for (int i = 0; i < solidMaxYs.Length; i++)
			{
				if (solidMaxYs[i] < lowestSolidTop)
				{
					lowestSolidTop = solidMaxYs[i];
				}
			}
			// Starts at 0.0, so bottoms below zero never raise it. In the example above it becomes
			// 10, equal to the top, so no error is reported.
			double highestSolidBottom = 0.0;
			for (int j = 0; j < solidMinYs.Length; j++)
			{
				if (solidMinYs[j] > highestSolidBottom)
				{
					highestSolidBottom = solidMinYs[j];
				}
			}
			// Exact comparison with no tolerance, so a bottom at 10.0001 against a top of 10 is
			// reported.
			if (highestSolidBottom != lowestSolidTop)
			{
				output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod1MembersSuit"), GeneralUtilities.AddIDText(extraction.Building));
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			Validate(extraction.BuildingExtraction, output);
		}

		private bool CheckAndLoadVariables(Building building)
		{
			if (building.Lod1Solid == null || building.Lod1Solid.Element == null)
			{
				return false;
			}
			if (!(building.Lod1Solid.Element is CompositeSolid))
			{
				return false;
			}
			CompositeSolid compositeSolid = building.Lod1Solid.Element as CompositeSolid;
			if (compositeSolid.SolidMembers == null || compositeSolid.SolidMembers.Elements == null)
			{
				return false;
			}
			List<SingleInnerClassNodeProperty<AbstractSolid>> elements = compositeSolid.SolidMembers.Elements;
			// A single member has nothing to touch and is skipped. An empty list returns true,
			// leaving the top at double.MaxValue and the bottom at 0.0, which differ and raise the
			// error.
			if (elements.Count == 1)
			{
				return false;
			}
			solidMaxYs = new double[elements.Count];
			solidMinYs = new double[elements.Count];
			for (int i = 0; i < elements.Count; i++)
			{
				// These starting values let the first point replace them, but a solid whose points
				// all lie below zero keeps a maximum of 0.0.
				solidMaxYs[i] = 0.0;
				solidMinYs[i] = double.MaxValue;
			}
			for (int j = 0; j < elements.Count; j++)
			{
				// One member that is not a Solid with a composite-surface exterior aborts the
				// whole check.
				if (!((elements[j].Element as Solid)?.Exterior.Element is CompositeSurface compositeSurface))
				{
					return false;
				}
				for (int k = 0; k < compositeSurface.SurfaceMembers.Elements.Count; k++)
				{
					if (compositeSurface.SurfaceMembers.Elements[k].Element is Polygon polygon)
					{
						List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D> pointsOfSurface = GeneralUtilities.GetPointsOfSurface(polygon);
						for (int l = 0; l < pointsOfSurface.Count; l++)
						{
							if (solidMaxYs[j] < pointsOfSurface[l].Y)
							{
								solidMaxYs[j] = pointsOfSurface[l].Y;
							}
							if (solidMinYs[j] > pointsOfSurface[l].Y)
							{
								solidMinYs[j] = pointsOfSurface[l].Y;
							}
						}
					}
				}
			}
			return true;
		}
	}
}
