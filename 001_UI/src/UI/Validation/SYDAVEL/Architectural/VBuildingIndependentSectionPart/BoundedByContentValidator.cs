/*
 * Checks that every room of an independent section part is bounded by the expected mix of
 * surfaces, using the room's boundedBy list. Each entry is sorted into a counter by its surface
 * type, and each entry of an unexpected type is reported with the accepted types listed. After the
 * loop the counters are compared with the required totals, and each failure is reported against
 * the room's ID text. Validate applies the V2019 rules and ValidateV2022 also accepts WallSurface;
 * the city-model overload picks one of them by ProjectType and runs it on every part.
 */
using System.Windows.Forms;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class BoundedByContentValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "boundedByContent";
            }
        }

        /// <summary>
        /// V2019 rules: exactly one CeilingSurface, at least three InteriorWallSurface and exactly
        /// one FloorSurface, and any other surface type is an error of its own. When the room has
        /// no boundedBy list, nothing is counted and no error is raised at all, not even for the
        /// missing ceiling or floor.
        /// </summary>
        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            #region V2019İşkanunCheck

            int ceilingSurfaceCount = 0;
            int interiorWallCount = 0;
            int FloorCount = 0;
            if (extraction.Room.BoundedBys != null && extraction.Room.BoundedBys.Elements != null)
            {
                var BoundedBys = extraction.Room.BoundedBys.Elements;
                for (int i = 0; i < BoundedBys.Count; i++)
                {
                    // Null entries are skipped without being counted, so they can make a count
                    // fall short but are never reported as invalid types.
                    if (BoundedBys[i] == null || BoundedBys[i].Element == null)
                        continue;
                    // The type tests run in order and each hit continues the loop, so an element
                    // is counted under the first type it matches and under no other.
                    if (BoundedBys[i].Element is Gml.CeilingSurface)
                    {
                        ceilingSurfaceCount++;
                        continue;
                    }
                    if (BoundedBys[i].Element is Gml.InteriorWallSurface)
                    {
                        interiorWallCount++;
                        continue;
                    }
                    if (BoundedBys[i].Element is Gml.FloorSurface)
                    {
                        FloorCount++;
                        continue;
                    }
                    else
                    {
                        // One error is written per offending surface, so a room with two
                        // unexpected surfaces yields two messages, and these do not stop the count
                        // checks after the loop.
                        var name = BoundedBys[i].Element.GmlLocalName;
                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType", name, "InteriorWallSurface, CeilingSurface and FloorSurface"), GeneralUtilities.AddIDText(extraction.Room));
                    }
                }
                if (ceilingSurfaceCount != 1)
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_CeilingCountCheck", ceilingSurfaceCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
                // Example: a room with one ceiling, one floor and two interior walls gets this
                // error with the count "2".
                if (interiorWallCount < 3)
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_InteriorWallCountCheck", interiorWallCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
                if (FloorCount != 1)
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_FloorCountCheck", FloorCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
            }

            #endregion
        }
        /// <summary>
        /// Same as Validate, except that WallSurface is an accepted type and is added to the
        /// interior wall count toward the minimum of three. Example: two InteriorWallSurface plus
        /// one WallSurface total 3 and pass here, while under Validate the WallSurface is reported
        /// as an invalid type and the count of 2 fails.
        /// </summary>
        public void ValidateV2022(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            #region V2022İşkanunCheck

            int ceilingSurfaceCount = 0;
            int interiorWallCount = 0;
            int FloorCount = 0;
            int WallCount = 0;
            if (extraction.Room.BoundedBys != null && extraction.Room.BoundedBys.Elements != null)
            {
                var BoundedBys = extraction.Room.BoundedBys.Elements;
                for (int i = 0; i < BoundedBys.Count; i++)
                {
                    if (BoundedBys[i] == null || BoundedBys[i].Element == null)
                        continue;
                    if (BoundedBys[i].Element is Gml.CeilingSurface)
                    {
                        ceilingSurfaceCount++;
                        continue;
                    }
                    if (BoundedBys[i].Element is Gml.InteriorWallSurface)
                    {
                        interiorWallCount++;
                        continue;
                    }
                    if (BoundedBys[i].Element is Gml.FloorSurface)
                    {
                        FloorCount++;
                        continue;
                    }
                    if (BoundedBys[i].Element is Gml.WallSurface)
                    {
                        WallCount++;
                        continue;
                    }
                    else
                    {
                        var name = BoundedBys[i].Element.GmlLocalName;
                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_InvalidSurfaceType", name, "InteriorWallSurface, WallSurface, CeilingSurface and FloorSurface"), GeneralUtilities.AddIDText(extraction.Room));
                    }
                }
                if (ceilingSurfaceCount != 1)
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_CeilingCountCheck", ceilingSurfaceCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
                // The number shown in the message is the combined total, not the interior wall
                // count alone.
                if (interiorWallCount + WallCount < 3)
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_InteriorWallCountCheck", (interiorWallCount + WallCount).ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
                if (FloorCount != 1)
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_FloorCountCheck", FloorCount.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
            }

            #endregion
        }
        /// <summary>
        /// Any ProjectType other than V2019 gets the V2022 rules, so a new project type falls into
        /// ValidateV2022 unless it is handled here.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectType == ValidationProjectType.V2019)
            {
                for (int j = 0; j < extraction.IndependentSectionPartExtractions.Count; j++)
                {
                    this.Validate(extraction.IndependentSectionPartExtractions[j], output);
                }
            }
            else
            {
                for (int j = 0; j < extraction.IndependentSectionPartExtractions.Count; j++)
                {
                    this.ValidateV2022(extraction.IndependentSectionPartExtractions[j], output);
                }
            }
        }
    }
}
