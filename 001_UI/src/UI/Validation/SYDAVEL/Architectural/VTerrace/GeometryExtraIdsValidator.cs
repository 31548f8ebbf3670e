/*
 * Checks identifiers inside a terrace's boundary geometry. Boundary surfaces and their LOD2
 * multi-surfaces are reported whenever they carry a gml id at all. Polygon members whose id
 * contains an underscore must have a GUID after it. The terrace check walks boundary surface, then
 * multi-surface, then each polygon member, skipping any level that is missing and moving on to the
 * next boundary. ValidateGUID parses a single polygon id, and the city-model overload runs the
 * terrace check for every terrace.
 */
using System;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System.Collections.Generic;
using ProjNet.CoordinateSystems;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;


namespace UI.Validation.SYDAVEL.Architectural.VTerrace
{
    public sealed class GeometryExtraIdsValidator : IValidator<TerraceExtraction>, IValidator<CityModelExtraction>
    {
        public string Name { get { return "geometryExtraIds"; } }
        public void Validate(TerraceExtraction extraction, IValidationOutput output)
        {
            if (extraction.Terrace.BoundedBys != null && extraction.Terrace.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Terrace.BoundedBys.Elements;
                for (int i = 0; i < boundedBys.Count; i++)
                {
                    if (boundedBys[i].Element == null)
                    {
                        continue;
                    }
                    // Any id on a boundary surface counts as redundant; since the element is
                    // reported for having an id, the message names it by its GML local name.
                    if (boundedBys[i].Element.Id.HasValue)
                    {
                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", new string[] {boundedBys[i].Element.GmlLocalName }), extraction.Terrace.AddIDText());
                    }

                    if (boundedBys[i].Element.Lod2MultiSurface == null || boundedBys[i].Element.Lod2MultiSurface.Element == null)
                    {
                        continue;
                    }
                    MultiSurface multiSurface = boundedBys[i].Element.Lod2MultiSurface.Element;
                    if (multiSurface.Id.HasValue)
                    {
                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_ElementHasRedundantID", new string[] {multiSurface.GmlLocalName }), extraction.Terrace.AddIDText());
                    }

                    if (multiSurface.SurfaceMembers == null||multiSurface.SurfaceMembers.Elements==null)
                    {
                        continue;
                    }
                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = multiSurface.SurfaceMembers.Elements;
                    for (int j = 0; j < surfaceMembers.Count; j++)
                    {
                        if (surfaceMembers[j]!=null && surfaceMembers[j].Element != null)
                        {
                            // Members that are not Polygon, and polygons without an underscore in
                            // their id, are left unchecked.
                            Polygon polygon = surfaceMembers[j].Element as Polygon;
                            if (polygon != null && polygon.Id.HasValue && polygon.Id.Value.Contains("_"))
                            {
                                ValidateGUID(extraction.Terrace, polygon.Id.Value, output);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports a GUID error against the terrace when the text between the first and second
        /// underscore does not parse. For an id like P_A_B only A is tried. The caller ensures at
        /// least one underscore, so the second segment always exists.
        /// </summary>
        private void ValidateGUID( BuildingInstallation buildingInstallation, string guidCandidate, IValidationOutput output)
        {
            Guid tempGUID;
            string[] polygonGUID = guidCandidate.Split('_');
            // Guid.TryParse accepts the usual forms, such as 32 hex digits with or without
            // hyphens, braces or parentheses. It fails on an empty segment, as in an id ending in
            // its only underscore.
            if(!Guid.TryParse(polygonGUID[1], out tempGUID))
            {
                output.OutputError(GeneralErrors.NotValidMessage("GUID"), buildingInstallation.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.TerraceExtractions.Count; i++)
            {
                Validate(extraction.TerraceExtractions[i], output);
            }
        }
    }
}
