/*
 * Reports an error when a building's roof edge lies more than 0.01 above its LOD2 walls on the Y
 * axis. CheckAndLoadVariables sets roofEdgeY from the Y of the first point of the first LOD0
 * roof-edge polygon. It raises lod2MaxY to the largest Y among points of LOD2 polygons whose id
 * starts with "Wall". Validate compares the two fields only when the helper returns true, so the
 * fields carry state from the helper into Validate.
 */
using CityGmlParser.Essentials;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using static UI.Validation.Utility.GeneralUtilities;

namespace UI.Validation.SYDAVEL.Architectural.VBuilding
{
    /// <summary>
    /// Architectural model asamasini dogrulamak icin implement edilen validator sinifi.
    /// </summary>
    public sealed class RoofEdgeLod2Validator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        #region fields, properties
        /// <summary>
        /// Written before the LOD2 checks, so it is updated even when the helper afterwards returns
        /// false.
        /// </summary>
        private double roofEdgeY = 0.0d;
        /// <summary>
        /// Raised by the helper whenever a wall point is higher. It starts at 0.0 and the helper
        /// does not reset it.
        /// </summary>
        private double lod2MaxY = 0.0d;
        #endregion

        public string Name
        {
            get => "roofEdgeLod2";
        }


        #region methods

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (CheckAndLoadVariables(extraction.Building))
            {
                // Tolerance of 0.01: a roof edge at 10.005 against a wall maximum of 10.0 passes
                // with a difference of 0.005, while 10.02 fails.
                if (roofEdgeY - lod2MaxY > 0.01)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RoofEdgeLod2Suit"), extraction.Building.AddIDText());
                }
            }
        }


        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
        #endregion


        #region helper methods
        /// <summary>
        /// Returns false when any needed part of the geometry is missing, so no error is reported
        /// for such buildings.
        /// </summary>
        bool CheckAndLoadVariables(Gml.Building building)
        {
            if (building.Lod0RoofEdge == null || building.Lod0RoofEdge.Element == null)
                return false;

            if (building.Lod0RoofEdge.Element.SurfaceMembers == null || building.Lod0RoofEdge.Element.SurfaceMembers.Elements == null)
                return false;

            var members = building.Lod0RoofEdge.Element.SurfaceMembers.Elements;

            // Only the first surface member is read, and it must be a Polygon.
            if (members.Count == 0 || !(members[0].Element is Polygon))
                return false;

            var listPointsRoofEdgeLod0 = ((members[0].Element as Polygon)).Exterior.Element.Points.Elements;

            if (listPointsRoofEdgeLod0.Count == 0)
                return false;

            roofEdgeY = listPointsRoofEdgeLod0[0].Element.Pos.Value.Y;

            if (building.Lod2MultiSurface == null || building.Lod2MultiSurface.Element == null)
                return false;

            if (building.Lod2MultiSurface.Element == null)
                return false;

            MultiSurface lod2 = building.Lod2MultiSurface.Element;

            if (lod2.SurfaceMembers == null || lod2.SurfaceMembers.Elements == null)
                return false;

            // Non-polygon members and polygons without points are skipped. The method still
            // returns true when no wall point was found, leaving lod2MaxY as it was.
            for (int i = 0; i < lod2.SurfaceMembers.Elements.Count; i++)
            {
                if (lod2.SurfaceMembers.Elements[i].Element is Polygon)
                {
                    Polygon polygon = lod2.SurfaceMembers.Elements[i].Element as Polygon;

                    if (polygon.Exterior.Element.Points == null || polygon.Exterior.Element.Points.Elements == null)
                        continue;

                    // The ordinal prefix test is case-sensitive, so an id such as "wall_1" is
                    // skipped.
                    if (polygon.Id.Value == null || !polygon.Id.Value.StartsWith("Wall", System.StringComparison.Ordinal))
                        continue;

                    for (int j = 0; j < polygon.Exterior.Element.Points.Elements.Count; j++)
                    {
                        if (lod2MaxY < polygon.Exterior.Element.Points.Elements[j].Element.Pos.Value.Y)
                        {
                            lod2MaxY = polygon.Exterior.Element.Points.Elements[j].Element.Pos.Value.Y;
                        }
                    }
                }
            }

            return true;
        }
        #endregion



    }
}
