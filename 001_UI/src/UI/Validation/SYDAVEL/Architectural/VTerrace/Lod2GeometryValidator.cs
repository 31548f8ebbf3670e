/*
 * Validates each terrace's lod2Geometry. It must be a MultiSurface without its own srsName, each
 * member surface must lie inside the city model's envelope, and every member must also appear, by
 * id, among the surfaces of the terrace's boundary surfaces. The envelope is shared state: the
 * city-model overload stores it in a field before running the terrace check for each terrace.
 * Calling the terrace overload on its own therefore uses whatever envelope the last city-model run
 * left, or null before any run. Checking stops early when the geometry is missing or is not a
 * MultiSurface.
 */
using System;

using UI.Validation.Core;
using System.Collections.Generic;
using System.Linq;
using Gml;
using UI.Validation.Utility;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using ProjNet.CoordinateSystems;


namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class Lod2GeometryValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Model-wide bounding envelope, set in Validate(CityModelExtraction) and read for every
        /// member surface in the terrace check.
        /// </summary>
        private Envelope envelope;
        public string Name { get { return "lod2Geometry"; } }

        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            if (extraction.Terrace.Lod2Geometry == null||extraction.Terrace.Lod2Geometry.Element==null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Terrace.AddIDText());

            }
            else
            {
                if (extraction.Terrace.Lod2Geometry.Element is MultiSurface)
                {
                    // A srsName on the MultiSurface is reported, but the remaining checks still
                    // run.
                    if (extraction.Terrace.Lod2Geometry.Element.SrsName!=null && extraction.Terrace.Lod2Geometry.Element.SrsName.HasValue)
                    {
                        output.OutputError( UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), extraction.Terrace.AddIDText());
                    }
                    MultiSurface multiSurface = (MultiSurface) extraction.Terrace.Lod2Geometry.Element;
                    List<SingleInnerClassNodeProperty<AbstractSurface>> multipleSurface = multiSurface.SurfaceMembers.Elements;
                    for (int i = 0; i < multipleSurface.Count; i++)
                    {
                        // Each member outside the envelope gets its own error naming the surface
                        // id.
                        if (!GeneralUtilities.IsSurfaceInEnvelope(multipleSurface[i].Element, envelope))
                        {
                            output.OutputError( UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", new string[] { multipleSurface[i].Element.Id.Value }), extraction.Terrace.AddIDText());
                        }
                    }
                }
                else
                {
                    // Returns here because the code below reads lod2Geometry as a MultiSurface.
                    output.OutputError( UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod2Geometry"), extraction.Terrace.AddIDText());
                    return;
                }

                // Without boundary surfaces there is nothing to cross-check the lod2Geometry
                // members against, so the cross-check is skipped without error.
                if (extraction.Terrace.BoundedBys == null || extraction.Terrace.BoundedBys.Elements == null || extraction.Terrace.BoundedBys.Elements.Count == 0)
                {
                    return;
                }

                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundarySurfaces = extraction.Terrace.BoundedBys.Elements;
                List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembersFromLodGeometry = (extraction.Terrace.Lod2Geometry.Element as MultiSurface).SurfaceMembers.Elements;
                // Collects the ids of every surface member under every boundary surface's LOD2
                // multi-surface. Duplicates are kept, and lookups use List.Contains, a linear
                // search per member.
                List<string> surfaceMembersIDFromBoundedBy = new List<string>();

                for (int i = 0; i < boundarySurfaces.Count; i++)
                {
                    if (boundarySurfaces[i] == null || boundarySurfaces[i].Element == null
                        || boundarySurfaces[i].Element.Lod2MultiSurface == null || boundarySurfaces[i].Element.Lod2MultiSurface.Element == null)
                    {
                        continue;
                    }
                    List<SingleInnerClassNodeProperty<AbstractSurface>> multiSurface = boundarySurfaces[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                    for(int j=0;j<multiSurface.Count;j++)
                    {
                        surfaceMembersIDFromBoundedBy.Add(multiSurface[j].Element.Id.Value);
                    }
                }

                // If no boundary surface contributed an id, the comparison is skipped. Otherwise
                // only the first lod2Geometry member missing from the boundary ids is reported,
                // and the message cites the member property's hRefId rather than the element id
                // used for matching.
                if (surfaceMembersIDFromBoundedBy.Count > 0)
                {
                    for (int i = 0; i < surfaceMembersFromLodGeometry.Count; i++)
                    {
                        if (!surfaceMembersIDFromBoundedBy.Contains(surfaceMembersFromLodGeometry[i].Element.Id.Value))
                        {
                            output.OutputError(  UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotFoundInBoundedBy", new string[] { surfaceMembersFromLodGeometry[i].hRefId } ), extraction.Terrace.AddIDText());
                            break;
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            envelope = extraction.Model.BoundedBy.Element;
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
