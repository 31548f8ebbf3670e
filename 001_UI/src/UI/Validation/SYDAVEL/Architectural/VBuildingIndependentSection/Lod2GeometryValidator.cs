/*
 * Validates the LoD2 geometry of each independent section. It must be a MultiSurface without its
 * own SRS, and its members must be polygons inside the city model's envelope whose coordinates
 * pass the decimal-digit check and whose IDs use the Wall_, Floor_ or InteriorWall_ prefix. The
 * city-model overload stores the model's bounding envelope in a field and then runs the section
 * overload for every section, so the envelope is only set when checks go through that path. Wall
 * and floor polygons are counted during the scan; afterwards the section needs at least three
 * walls and one floor, and a shared surface control checks linear ring IDs.
 */
using Gml;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using Output = UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;


namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class Lod2GeometryValidator : IValidator<IndependentSectionExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Bounding envelope of the city model, taken from BoundedBy by the city-model overload;
        /// the section overload only reads it.
        /// </summary>
        Envelope envelope;
        public string Name
        {
            get
            {
                return "lod2Geometry";
            }
        }
        public void Validate(IndependentSectionExtraction extraction, Output.IValidationOutput output)
        {
            // A missing property and a property with no element both count as not found.
            if (extraction.IndependentSection.Lod2Geometry == null || extraction.IndependentSection.Lod2Geometry.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else
            {
                int wallCount = 0;
                int floorCount = 0;

                // Any other geometry type gets only the MultiSurface-not-found error below, with
                // no per-surface checks.
                if (extraction.IndependentSection.Lod2Geometry.Element is MultiSurface multiSurface)
                {
                    // An SRS on the MultiSurface itself is an error, but the member surfaces are
                    // still checked afterwards.
                    if (multiSurface.SrsName != null && multiSurface.SrsName.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.IndependentSection.AddIDText());
                    }
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;
                    // Every member is checked against the envelope and the digit rule regardless
                    // of its type, before its ID and type are examined.
                    for (int i = 0; i < surfaceMembers.Count; i++)
                    {
                        if (!surfaceMembers[i].Element.IsSurfaceInEnvelope(envelope))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", surfaceMembers[i].Element.Id.Value), extraction.IndependentSection.AddIDText());
                        }
                        if (!surfaceMembers[i].Element.DoesAllPointsOfSurfaceHaveNDecimalDigits())
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"), extraction.IndependentSection.AddIDText());
                        }

                        // A null or unset ID becomes an empty string. For a polygon this triggers
                        // the missing-ID error; for any other type it is the name passed in the
                        // non-polygon error.
                        string polygonID = surfaceMembers[i].Element.Id != null && surfaceMembers[i].Element.Id.HasValue ? surfaceMembers[i].Element.Id.Value : string.Empty;
                        if (surfaceMembers[i].Element is Polygon)
                        {
                            if (polygonID == string.Empty)
                            {
                                output.OutputError(GeneralErrors.NotFoundMessage("Polygon ID"), extraction.IndependentSection.AddIDText());
                            }
                            else if (polygonID.StartsWith("Wall_"))
                            {
                                wallCount++;
                            }
                            else if (polygonID.StartsWith("Floor_"))
                            {
                                floorCount++;
                            }
                            else if (!polygonID.StartsWith("InteriorWall_"))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", "Wall | Floor | InteriorWall"), extraction.IndependentSection.AddIDText());
                            }
                        }
                        else
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface", polygonID), extraction.IndependentSection.AddIDText());
                        }
                    }
                    GeneralSurfaceControls.LinearRingIDControl(multiSurface, output, extraction.IndependentSection.AddIDText());
                    // Counts come from polygon IDs alone. Example: members Wall_1, Wall_2, Floor_1
                    // and InteriorWall_1 give wallCount 2 and floorCount 1, so only the wall-count
                    // error is raised.
                    if (wallCount < 3)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISWallCount"), extraction.IndependentSection.AddIDText());
                    }
                    if (floorCount < 1)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISFloorCount"), extraction.IndependentSection.AddIDText());
                    }
                }
                else
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod2Geometry"), extraction.IndependentSection.AddIDText());
                }
            }
        }


        public void Validate(CityModelExtraction extraction, Output.IValidationOutput output)
        {
            // Must be set before the loop, since every section's envelope test reads this value.
            envelope = extraction.Model.BoundedBy.Element;
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i], output);
            }
        }
    }
}
