/*
 * Walks the LOD4 boundary geometry of each independent section part's room and reports ids that
 * are present where they are not expected, or that are malformed. A boundary surface or its
 * Lod4MultiSurface that has an id gets a redundant-id error naming its GML element. For Polygon
 * members, an id containing an underscore must have a valid GUID after its first underscore.
 * Missing or null pieces at any level are skipped silently rather than reported. The
 * CityModelExtraction overload applies this to every part in order.
 */
using System;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    using UI.Localization;

    /// <summary>
    /// Validates 3D extra id attributes
    ///     Room
    ///         BoundedBy
    ///             FloorSurface
    ///                 Lod4MultiSurface
    ///                     Polygon
    /// </summary>
    public sealed class GeometryExtraIdsValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Gets the name of the validator
        /// </summary>
        public string Name => "geometryExtraIds";

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // A room without BoundedBys produces no error here.
            if (extraction.Room.BoundedBys != null)
            {
                if (extraction.Room.BoundedBys.Elements != null)
                {
                    var boundedBy = extraction.Room.BoundedBys.Elements;
                    for (var boundedByIndex = 0; boundedByIndex < boundedBy.Count; boundedByIndex++)
                    {
                        if (boundedBy[boundedByIndex].Element == null)
                        {
                            continue;
                        }

                        // The id check runs before the multi-surface check, so a boundary surface
                        // without geometry can still be flagged.
                        if (boundedBy[boundedByIndex].Element.Id.HasValue)
                        {
                            output.OutputError(
                                LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID",
                                    boundedBy[boundedByIndex].Element.GmlLocalName), extraction.Room.AddIDText());
                        }

                        if (boundedBy[boundedByIndex].Element.Lod4MultiSurface == null ||
                            boundedBy[boundedByIndex].Element.Lod4MultiSurface.Element == null)
                        {
                            continue;
                        }

                        var lod4MultiSurface = boundedBy[boundedByIndex].Element.Lod4MultiSurface.Element;
                        if (lod4MultiSurface.Id.HasValue)
                        {
                            output.OutputError(
                                LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID",
                                    lod4MultiSurface.GmlLocalName), extraction.Room.AddIDText());
                        }

                        if (lod4MultiSurface.SurfaceMembers == null ||
                            lod4MultiSurface.SurfaceMembers.Elements == null)
                        {
                            continue;
                        }

                        var surfaceMembers = lod4MultiSurface.SurfaceMembers.Elements;
                        for (var surfaceMemberIndex = 0;
                            surfaceMemberIndex < surfaceMembers.Count;
                            surfaceMemberIndex++)
                        {
                            if (surfaceMembers[surfaceMemberIndex] == null ||
                                surfaceMembers[surfaceMemberIndex].Element == null)
                            {
                                continue;
                            }

                            // Non-polygon members are ignored, and their ids are not checked.
                            if (!(surfaceMembers[surfaceMemberIndex].Element is Polygon polygon))
                            {
                                continue;
                            }

                            // Polygon ids without an underscore are accepted as they are. Only ids
                            // containing one go through the GUID check.
                            if (polygon.Id.HasValue && polygon.Id.Value.Contains("_"))
                            {
                                ValidateGUID(extraction.Room, polygon.Id.Value, output);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits on every underscore and parses only the second piece, so in an id made of pieces
        /// A_B_C only B must be a GUID and C is ignored. The Contains("_") test before the call
        /// guarantees that piece [1] exists. An empty second piece, as in "x__y", fails the parse.
        /// </summary>
        private void ValidateGUID(Room room, string guidCandidate, IValidationOutput output)
        {
            string[] guidCandidateSplit = guidCandidate.Split('_');
            if (!Guid.TryParse(guidCandidateSplit[1], out _))
            {
                // The error is tagged with the room's ID text, not the polygon id.
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), room.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (var i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }
    }
}
