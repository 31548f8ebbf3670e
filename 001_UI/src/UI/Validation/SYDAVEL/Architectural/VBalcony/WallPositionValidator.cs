/*
 * Checks that a balcony's walls start at the height of its floor. It takes the lowest Y coordinate
 * over all wall-surface points and the highest over all floor-surface points. It reports an error
 * when both values exist and differ by more than 1e-05. Other boundary surface types are ignored.
 */
using System;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony {
	public sealed class WallPositionValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
	{
		public string Name => "wallPosition";

		public void Validate(BalconyExtraction extraction, IValidationOutput output)
		{
			var boundedBys = extraction.Balcony.BoundedBys.Elements;
			// An empty boundary list ends the check without an error.
			if (boundedBys == null || boundedBys.Count == 0)
			{
				return;
			}

			// These start values mark that no wall point or no floor point was seen, so a balcony
			// without walls or without a floor is not reported.
			double wallStartHeight = double.MaxValue, floorHeight = double.MinValue;
			for (int i = 0; i < boundedBys.Count; i++)
			{
				if (boundedBys[i].Element is WallSurface)
				{
					var surfaces = boundedBys[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
					for (int j = 0; j < surfaces.Count; j++)
					{
						var points = GeneralUtilities.GetPointsOfSurface(surfaces[j].Element);
						for (int k = 0; k < points.Count; k++)
						{
							if (wallStartHeight > points[k].Y) {
								// freshen the min height
								wallStartHeight = points[k].Y;
							}
						}
					}
				}
				else if (boundedBys[i].Element is FloorSurface)
				{
					var surfaces = boundedBys[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
					for (int j = 0; j < surfaces.Count; j++)
					{
						var points = GeneralUtilities.GetPointsOfSurface(surfaces[j].Element);
						for (int k = 0; k < points.Count; k++)
						{
							if (floorHeight < points[k].Y)
							{
								// freshen the max height
								floorHeight = points[k].Y;
							}
						}
					}
				}
			}
			// Example: a lowest wall Y of 3.0 and a highest floor Y of 3.00002 differ by 0.00002,
			// which is above 0.00001, so an error is reported.
			if (wallStartHeight != double.MaxValue && floorHeight != double.MinValue && Math.Abs(wallStartHeight - floorHeight) > 1e-05)
			{
				output.OutputError(LocalizationManager.GetLocalizedWordForKey(CommonNames.LK_WallShouldStartOnTheFloor), extraction.Balcony.AddIDText());
			}
		}

		public void Validate(CityModelExtraction extraction, IValidationOutput output)
		{
			for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
			{
				Validate(extraction.BalconyExtractions[i], output);
			}
		}
	}
}
