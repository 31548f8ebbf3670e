/*
 * Checks the boundary surfaces of a CityGML building against naming rules and reports each problem
 * through an IValidationOutput, tagged with the caller's object ID. PolygonIDControl picks the ID
 * prefix that matches the surface's concrete type and passes it to SurfaceIDControls.
 * SurfaceIDControls checks each polygon ID in one multi-surface for that prefix followed by a GUID
 * segment. LinearRingIDControl applies the same kind of check to exterior ring IDs.
 * ControlSurfaceName compares a surface's first name with a fixed name for its type.
 * DoesAllAltitudesEqual is a pure test on one polygon's ring points. The class keeps no state
 * between calls.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using System;
using System.Collections.Generic;

namespace UI.Validation.SYDAVEL.CommonControls
{
    /// <summary>
    /// Common Validations and contorls for Surfaces are done with these methods.
    /// </summary>
    public sealed class GeneralSurfaceControls
    {
        /// <summary>
        /// Polygon ID prefixes for the seven surface kinds. The trailing underscore means that
        /// splitting a valid ID on '_' puts the GUID text at index 1.
        /// </summary>
        const string floorPrefix = "Floor_";
        const string wallPrefix = "Wall_";
        const string roofPrefix = "Roof_";
        const string interiorWallPrefix = "InteriorWall_";
        const string ceilingPrefix = "Ceiling_";
        const string groundPrefix = "Ground_";
        const string outerFloorPrefix = "OuterFloor_";

        /// <summary>
        /// Expected first name for each of the same seven surface kinds, compared with exact
        /// ordinal string equality in ControlSurfaceName.
        /// </summary>
        const string floorName = "Taban";
        const string wallName = "Duvar";
        const string roofName = "Çatı";
        const string interiorWallName = "İçDuvar";
        const string ceilingName = "Tavan";
        const string groundName = "Zemin";
        const string outerFloorName = "DışTaban";
        #region Methods
        /// <summary>
        /// Null surfaces and surface types outside the seven listed produce no output at all.
        /// Otherwise the first type test that matches decides which prefix the polygon IDs are
        /// checked against.
        /// </summary>
        public static void PolygonIDControl(String objectID, Gml.AbstractBoundarySurface surface, UI.Validation.Core.Output.IValidationOutput output)
        {
            if (surface != null)
            {
                // The branches are tested in this order, so if one surface type derived from
                // another, the earlier branch would take it.
                if (surface is Gml.FloorSurface)
                {
                    SurfaceIDControls(objectID, surface, floorPrefix, output);
                }
                else if (surface is Gml.WallSurface)
                {
                    SurfaceIDControls(objectID, surface, wallPrefix, output);
                }
                else if (surface is Gml.RoofSurface)
                {
                    SurfaceIDControls(objectID, surface, roofPrefix, output);
                }
                else if (surface is Gml.InteriorWallSurface)
                {
                    SurfaceIDControls(objectID, surface, interiorWallPrefix, output);
                }
                else if (surface is Gml.CeilingSurface)
                {
                    SurfaceIDControls(objectID, surface, ceilingPrefix, output);
                }
                else if (surface is Gml.GroundSurface)
                {
                    SurfaceIDControls(objectID, surface, groundPrefix, output);
                }
                else if (surface is Gml.OuterFloorSurface)
                {
                    SurfaceIDControls(objectID, surface, outerFloorPrefix, output);
                }
            }
        }

        /// <summary>
        /// Checks only members that are Polygons; other members are skipped silently here. Each
        /// failing polygon reports exactly one error, because every failed step ends with continue
        /// or is the last check. A null multi-surface, member list or element list returns with no
        /// output.
        /// </summary>
        public static void LinearRingIDControl(Gml.MultiSurface multiSurface, UI.Validation.Core.Output.IValidationOutput output, string objectID)
        {
            if (multiSurface == null || multiSurface.SurfaceMembers == null || multiSurface.SurfaceMembers.Elements == null)
                return;

            List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> list = multiSurface.SurfaceMembers.Elements;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].Element is Gml.Polygon)
                {
                    Gml.Polygon polygon = list[i].Element as Gml.Polygon;
                    // A polygon with no exterior ring is reported, and the ID checks below are
                    // skipped for it.
                    if (polygon.Exterior.Element == null)
                    {
                        output.OutputError(UI.Validation.SYDAVEL.GeneralErrors.NotFoundMessage("Polygon Exterior"), objectID);
                        continue;
                    }
                    // A missing ID wrapper and a wrapper with no value are treated the same way.
                    if (polygon.Exterior.Element.Id == null || !polygon.Exterior.Element.Id.HasValue)
                    {
                        output.OutputError(UI.Validation.SYDAVEL.GeneralErrors.NotFoundMessage("LinearRing ID"), objectID);
                        continue;
                    }

                    // The prefix test is ordinal and case-sensitive, so "linearring_..." fails.
                    if (!polygon.Exterior.Element.Id.Value.StartsWith("LinearRing_"))
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_RingIDError"), objectID);
                        continue;
                    }

                    // Takes only the text between the first and second underscore. For example,
                    // "LinearRing_3f2a...-..._x" yields the GUID text before "_x". Hyphenated
                    // GUIDs contain no underscores, so they come through whole.
                    string guid = polygon.Exterior.Element.Id.Value.Split('_')[1];
                    if (!Guid.TryParse(guid, out Guid result))
                    {
                        output.OutputError(UI.Validation.SYDAVEL.GeneralErrors.NotValidMessage("GUID "), objectID);
                    }

                }
            }
        }

        /// <summary>
        /// Checks the LOD2 multi-surface if it is present; the LOD4 one is examined only when LOD2
        /// is absent. Each member gets at most one error: a missing ID, a wrong prefix, an
        /// unparsable GUID segment, or a non-polygon geometry.
        /// </summary>
        private static void SurfaceIDControls(string objectID, Gml.AbstractBoundarySurface surface, string prefix, UI.Validation.Core.Output.IValidationOutput output)
        {
            // Takes precedence over LOD4, so a surface carrying both is validated on its LOD2
            // geometry only.
            if (surface.Lod2MultiSurface != null && surface.Lod2MultiSurface.Element != null)
            {
                List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> elements = surface.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                for (int i = 0; i < elements.Count; i++)
                {
                    if (elements[i].Element is Gml.Polygon)
                    {
                        // Missing IDs are reported and the prefix and GUID checks are skipped for
                        // that polygon.
                        if (elements[i].Element.Id == null || elements[i].Element.Id.Value == null)
                            output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"), objectID);
                        else if (!elements[i].Element.Id.Value.StartsWith(prefix))
                            output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError",prefix), objectID);
                        else
                        {
                            // For "Wall_6b1c...-..." with prefix "Wall_", splitted[1] is the GUID
                            // text. For "InteriorWall_..." the prefix itself holds one underscore,
                            // so index 1 is again the text after it.
                            var splitted = elements[i].Element.Id.Value.Split('_');
                            string guid = splitted[1];
                            if (!Guid.TryParse(guid, out Guid result))
                            {
                                output.OutputError(UI.Validation.SYDAVEL.GeneralErrors.NotValidMessage("GUID"), objectID);
                            }
                        }
                    }
                    else
                    {
                        // Any member that is not a Polygon is reported instead of being checked
                        // for an ID.
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), objectID);
                    }
                }
            }
            else if (surface.Lod4MultiSurface != null && surface.Lod4MultiSurface.Element != null)
            {
                // Same checks as the LOD2 branch above, run against the LOD4 multi-surface
                // members.
                List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> elements = surface.Lod4MultiSurface.Element.SurfaceMembers.Elements;
                for (int i = 0; i < elements.Count; i++)
                {
                    if (elements[i].Element is Gml.Polygon)
                    {
                        if (elements[i].Element.Id == null || elements[i].Element.Id.Value == null)
                            output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_IDMissingOnPolygon"), objectID);
                        else if (!elements[i].Element.Id.Value.StartsWith(prefix))
                            output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", prefix), objectID);
                        else
                        {
                            var splitted = elements[i].Element.Id.Value.Split('_');
                            string guid = splitted[1];
                            if (!Guid.TryParse(guid, out Guid result))
                            {
                                output.OutputError(UI.Validation.SYDAVEL.GeneralErrors.NotValidMessage("GUID "), objectID);
                            }
                        }
                    }
                    else
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), objectID);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first entry in Names is compared. A surface with no names gets a "not found"
        /// error built from its GML local name and gets no type check. Types outside the seven
        /// listed pass without output.
        /// </summary>
        public static void ControlSurfaceName(Gml.AbstractBoundarySurface surface, UI.Validation.Core.Output.IValidationOutput output, string objectID)
        {
            if (surface != null)
            {
                // An empty names list is handled the same as a null one, and the method returns so
                // Values[0] is never read.
                if (surface.Names == null || surface.Names.Values.Count == 0)
                {
                    output.OutputError(UI.Validation.SYDAVEL.GeneralErrors.NotFoundMessage(surface.GmlLocalName + " Name"), objectID);
                    return;
                }
                // Extra names after the first are ignored. The comparison below is exact, so case
                // or whitespace differences count as a wrong name.
                var requestedName = surface.Names.Values[0];
                if (surface is Gml.FloorSurface)
                {
                    if (requestedName != floorName)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_WrongSurfaceName", requestedName, floorName), objectID);
                    }
                }
                else if (surface is Gml.WallSurface)
                {
                    if (requestedName != wallName)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_WrongSurfaceName", requestedName, wallName), objectID);
                    }
                }
                else if (surface is Gml.RoofSurface)
                {
                    if (requestedName != roofName)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_WrongSurfaceName", requestedName, roofName), objectID);
                    }
                }
                else if (surface is Gml.InteriorWallSurface)
                {
                    if (requestedName != interiorWallName)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_WrongSurfaceName", requestedName, interiorWallName), objectID);
                    }
                }
                else if (surface is Gml.CeilingSurface)
                {
                    if (requestedName != ceilingName)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_WrongSurfaceName", requestedName, ceilingName), objectID);
                    }
                }
                else if (surface is Gml.GroundSurface)
                {
                    if (requestedName != groundName)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_WrongSurfaceName", requestedName, groundName), objectID);
                    }
                }
                else if (surface is Gml.OuterFloorSurface)
                {
                    if (requestedName != outerFloorName)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_WrongSurfaceName", requestedName, outerFloorName), objectID);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as two usable exterior-ring points differ in their Y component. It
        /// returns true for a null polygon, a missing or non-LinearRing exterior, an empty point
        /// list, or a list with a single usable point.
        /// </summary>
        public static bool DoesAllAltitudesEqual(Gml.Polygon polygon)
        {
            if (polygon != null && polygon.Exterior != null && polygon.Exterior.Element!=null && polygon.Exterior.Element != null)
            {
                var exterior=polygon.Exterior.Element as Gml.LinearRing;
                if (exterior != null && exterior.Points != null && exterior.Points.Elements != null && exterior.Points.Elements.Count > 0)
                {
                    var element = exterior.Points.Elements;
                    // -1 marks that no point has been read yet, so the first usable point only
                    // records its Y value.
                    double point = -1;
                    for (int i = 0; i < element.Count; i++)
                    {
                        // Null entries and points without a position are skipped and do not reset
                        // the stored value.
                        if (element[i] != null && element[i].Element != null && element[i].Element.Pos != null)
                        {
                            Point3D pos = element[i].Element.Pos.Value;
                            // Comparing against double.Epsilon means any difference larger than
                            // the smallest positive double counts as unequal, which makes this an
                            // effectively exact comparison. For example, Y values of 10.0 and
                            // 10.0000001 return false.
                            if (point != -1 && Math.Abs(point - pos.Y) > double.Epsilon)
                            {
                                return false;
                            }
                            point = pos.Y;
                        }
                    }
                }
            }

            // Reached when no mismatch was found, including every case where the polygon or its
            // ring could not be read.
            return true;
        }

        #endregion
    }
}
