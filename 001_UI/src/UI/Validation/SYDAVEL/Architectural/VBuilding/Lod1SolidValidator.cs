/*
 * Checks a building's LOD1 solid by walking from the CompositeSolid to its first Solid member,
 * then to that solid's CompositeSurface exterior and its surface members. At the first level that
 * is missing or of the wrong type, it reports a localized error. Each surface member is checked
 * against the envelope and must be a Polygon, and its polygon and exterior ring IDs are checked
 * for a prefix and a GUID part. The polygons are then grouped as lying flat at the lowest or the
 * highest ring-start height, and any group larger than the limit is reported. The
 * CityModelExtraction overload stores the model's envelope in a field before delegating, so the
 * envelope check reads whatever that overload last set.
 */
using System;
using System.Collections.Generic;
using UI.Localization;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using Gml;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System.Collections.Generic;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Lod1Solid validator.
    /// </summary>
    public sealed class Lod1SolidValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        //ATTRIBUTES

        private const int POLYGON_COUNT_LIMIT = 3;
        /// <summary>
        /// This field stays null until the CityModelExtraction overload has run, and it is passed
        /// unchanged to the containment check for every surface member.
        /// </summary>
        private Envelope envelope;

        //INTERFACES

        /// <summary>
        /// Validator name.
        /// </summary>
        public string Name { get { return "lod1Solid"; } }

        /// <summary>
        /// Validates extraction and reports outputs.
        /// </summary>
        /// <param name="extraction">The extraction.</param>
        /// <param name="output">The output to be reported.</param>
        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Building building = extraction.Building;

            // Without a Lod1Solid element the only report is the not-found message carrying this
            // validator's name; each nested check below ends in its own else with a specific
            // localization key.
            if (building.Lod1Solid != null && building.Lod1Solid.Element != null)
            {
                if (building.Lod1Solid.Element is CompositeSolid)
                {
                    CompositeSolid compositeSolid = building.Lod1Solid.Element as CompositeSolid;

                    if (compositeSolid.SolidMembers != null && compositeSolid.SolidMembers.Elements != null && compositeSolid.SolidMembers.Elements.Count > 0)
                    {
                        // Only the first solid member is examined; any further members in the list
                        // are not validated here.
                        if (compositeSolid.SolidMembers.Elements[0].Element is Solid)
                        {
                            Solid solid = compositeSolid.SolidMembers.Elements[0].Element as Solid;

                            if (solid.Exterior.Element is CompositeSurface)
                            {
                                CompositeSurface compositePolygons = solid.Exterior.Element as CompositeSurface;

                                // An empty member list goes to the
                                // LK_CompositeSurfaceNotHasSurfaceMembers error rather than
                                // passing with no polygons.
                                if (compositePolygons.SurfaceMembers != null && compositePolygons.SurfaceMembers.Elements != null && compositePolygons.SurfaceMembers.Elements.Count > 0)
                                {
                                    List<SingleInnerClassNodeProperty<AbstractSurface>> polygons = compositePolygons.SurfaceMembers.Elements;

                                    // The work is done in two passes: the first loop collects
                                    // polygons and the Y range, and the second classifies each
                                    // polygon against that range. The range must therefore be
                                    // complete before any polygon is classified.
                                    int topPolygonCount = 0;
                                    int bottomPolygonCount = 0;

                                    // The extremes start at the opposite limits so the first point
                                    // seen sets both; if no polygon has exterior points, they keep
                                    // these sentinel values.
                                    double maxY = double.MinValue;
                                    double minY = double.MaxValue;

                                    List<Polygon> wallPolygons = new List<Polygon>();

                                    for (int polygonInd = 0; polygonInd < polygons.Count; polygonInd++)
                                    {
                                        // The envelope check runs for every member, polygon or
                                        // not, and a failure does not stop the remaining checks
                                        // for that member.
                                        if (!GeneralUtilities.IsSurfaceInEnvelope(polygons[polygonInd].Element, envelope) )
                                        {
                                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", polygons[polygonInd].Element.Id.Value), GeneralUtilities.AddIDText(building));
                                           
                                        }

                                        // Non-polygon members get the LK_Lod1NonpolygonGeometry
                                        // error and are never added to wallPolygons, so they take
                                        // no part in the top and bottom counting.
                                        if (polygons[polygonInd].Element is Polygon)
                                        {
                                            Polygon polygon = polygons[polygonInd].Element as Polygon;
                                            wallPolygons.Add(polygon);

                                            // A polygon without an exterior ring has already been
                                            // added to wallPolygons above, so it still goes
                                            // through the second pass.
                                            if(polygon.Exterior==null || polygon.Exterior.Element == null)
                                            {
                                               
                                                output.OutputError(GeneralErrors.NotFoundMessage("Polygon Exterior"), GeneralUtilities.AddIDText(building));
                                            }
                                            else if(polygon.Exterior.Element.Points!=null && polygon.Exterior.Element.Points.Elements!=null && polygon.Exterior.Element.Points.Elements.Count > 0)
                                            {
                                                // Only the first point of each exterior ring feeds
                                                // the Y range, so minY and maxY are the lowest and
                                                // highest ring-start heights, not the extremes of
                                                // all vertices.
                                                maxY = Math.Max(maxY, polygon.Exterior.Element.Points.Elements[0].Element.Pos.Value.Y);
                                                minY = Math.Min(minY, polygon.Exterior.Element.Points.Elements[0].Element.Pos.Value.Y);
                                            }

                                            if (polygon.Id != null && polygon.Id.Value != null)
                                            {
                                                // The prefix check and the GUID check below are
                                                // independent, so an ID that fails both yields two
                                                // errors.
                                                if (!polygon.Id.Value.StartsWith("Lod1Poligon_"))
                                                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", "Lod1Poligon_"), GeneralUtilities.AddIDText(building));

                                                // Split('_')[1] takes only the text between the
                                                // first and second underscore. For example,
                                                // "Lod1Poligon_abc_1" gives "abc", which fails
                                                // Guid.TryParse. An ID with no underscore yields an
                                                // empty string, which always fails the parse.
                                                string polygonID = polygon.Id.Value.Contains("_") ? polygon.Id.Value.Split('_')[1] : string.Empty;
                                                Guid uuidCode;

                                                if (!Guid.TryParse(polygonID, out uuidCode))
                                                {
                                                    output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(building));
                                                }

                                                // The ring ID checks sit inside the polygon Id
                                                // guard, so a polygon without an Id skips both its
                                                // own ID checks and its ring's.
                                                if (polygon.Exterior != null && polygon.Exterior.Element != null)
                                                {
                                                    if (polygon.Exterior.Element.Id == null || polygon.Exterior.Element.Id.Value == null)
                                                    {
                                                        output.OutputError(GeneralErrors.NotFoundMessage("Linear Ring ID"), GeneralUtilities.AddIDText(building));
                                                    }
                                                    else
                                                    {
                                                        if (!polygon.Exterior.Element.Id.Value.StartsWith("LinearRing_"))
                                                        {
                                                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RingIDError"), GeneralUtilities.AddIDText(building));
                                                        }
                                                        else
                                                        {
                                                            // Index 1 is present here because the StartsWith
                                                            // check guarantees at least one underscore;
                                                            // polygonID and uuidCode are reused, and the parsed
                                                            // GUID is discarded.
                                                            polygonID = polygon.Exterior.Element.Id.Value.Split('_')[1];
                                                            if (!Guid.TryParse(polygonID, out uuidCode))
                                                            {
                                                                output.OutputError(GeneralErrors.NotValidMessage("GUID"), GeneralUtilities.AddIDText(building));
                                                            }
                                                        }
                                                    }


                                                }

                                            }


                                        }
                                        else
                                        {
                                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod1NonpolygonGeometry"), GeneralUtilities.AddIDText(building));
                                        }


                                    }

                                    // A polygon counts as top when every exterior point lies
                                    // within 0.001 of minY; otherwise it counts as bottom when
                                    // every point lies within 0.001 of maxY. For example, with
                                    // minY 0 and maxY 10, a face with all points at 0.0005 counts
                                    // in topPolygonCount, while a wall with points at 0 and 10
                                    // counts in neither.
                                    for (int polygonIndex = 0; polygonIndex < wallPolygons.Count; polygonIndex++)
                                    {
                                        bool isTopPolygon = true;
                                        bool isBottomPolygon = true;

                                        Polygon polygon = wallPolygons[polygonIndex];

                                        // When this guard fails, neither flag is cleared, so a
                                        // polygon with no exterior points is counted in
                                        // topPolygonCount.
                                        if (polygon.Exterior != null && polygon.Exterior.Element != null && polygon.Exterior.Element.Points != null && polygon.Exterior.Element.Points.Elements != null && polygon.Exterior.Element.Points.Elements.Count > 0)
                                        {
                                            var points = polygon.Exterior.Element.Points.Elements;

                                            for (int pointIndex = 0; pointIndex < points.Count; pointIndex++)
                                            {
                                                if (Math.Abs(points[pointIndex].Element.Pos.Value.Y - minY) > 0.001)
                                                    isTopPolygon = false;

                                                if (Math.Abs(points[pointIndex].Element.Pos.Value.Y - maxY) > 0.001)
                                                    isBottomPolygon = false;
                                            }
                                        }

                                        // Because of the else-if, a polygon matching both heights
                                        // (possible when minY equals maxY) is counted only in
                                        // topPolygonCount.
                                        if (isTopPolygon)
                                            topPolygonCount++;
                                        else if (isBottomPolygon)
                                            bottomPolygonCount++;
                                    }

                                    // The comparison is strict: three polygons in a group pass and
                                    // four are reported, with the limit and the actual count
                                    // passed to the message.
                                    if (topPolygonCount > POLYGON_COUNT_LIMIT)
                                    {
                                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod1BottomPolygonCountError", POLYGON_COUNT_LIMIT.ToString(), topPolygonCount.ToString()), GeneralUtilities.AddIDText(building));
                                    }

                                    if (bottomPolygonCount > POLYGON_COUNT_LIMIT)
                                    {
                                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Lod1TopPolygonCountError", POLYGON_COUNT_LIMIT.ToString(), bottomPolygonCount.ToString()), GeneralUtilities.AddIDText(building));
                                    }

                                }
                                else
                                {
                                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CompositeSurfaceNotHasSurfaceMembers"), GeneralUtilities.AddIDText(building));
                                }
                            }
                            else
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SolidNotHasCompositeSurface"), GeneralUtilities.AddIDText(building));
                            }
                        }
                        else
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SolidMemberNotHasSolid"), GeneralUtilities.AddIDText(building));
                        }
                    }
                    else
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CompositeSolidNotHasSolidMembers"), GeneralUtilities.AddIDText(building));
                    }
                }
                else
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ArchLod1SolidNotHasCompositeSolid"), GeneralUtilities.AddIDText(building));
                }
            }
            else
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(building));
            }
        }

        /// <summary>
        /// The envelope is assigned first because the building overload reads the field while
        /// looping over the surface members.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            envelope = extraction.Model.BoundedBy.Element;

            Validate(extraction.BuildingExtraction, output);
        }
    }
}
