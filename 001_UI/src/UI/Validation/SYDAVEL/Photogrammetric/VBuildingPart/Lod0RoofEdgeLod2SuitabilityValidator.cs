/*
 * Checks that the height of a building part's LOD0 roof edge matches, within 0.01, the lowest
 * point of its LOD2 roof and outer floor surfaces, and reports an error otherwise.
 * CheckAndLoadVariables lets the check run only when the footprint, the roof edge and the LOD2
 * multisurface are all present. The roof edge height is the Y of the first point of its first
 * surface member. The LOD2 minimum is taken over every point of every surface member in the
 * qualifying boundary surfaces.
 */
using System;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using UI.Localization;
using Gml;
namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    class Lod0RoofEdgeLod2SuitabilityValidator : IValidator<BuildingPartExtraction>
    {
        public string Name
        {
            get { return "lod0Lod2Suitability"; }
        }

        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {            
            if (!CheckAndLoadVariables(extraction.BuildingPart))
                return;

            /// Temel düzeyindeki lod0roofedge bile tam odan altitute değerlerini kullanmalıdır.
            List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceMembers = extraction.BuildingPart.Lod0RoofEdge.Element.SurfaceMembers.Elements;

            List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D> curPolygonsOfLod0RoofEdge = GeneralUtilities.GetPointsOfSurface(surfaceMembers[0].Element);
            double lod0RoofEdgeHeight = curPolygonsOfLod0RoofEdge[0].Y;

            // If no roof or outer floor surface contributes a point, this stays at Double.MaxValue
            // and the comparison below reports the error.
            double minLod2Height = Double.MaxValue;
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundarySurfaces = extraction.BuildingPart.BoundedBys.Elements;
            for (int index = 0; index < boundarySurfaces.Count; index++)
            {
                if (!(boundarySurfaces[index].Element is RoofSurface || boundarySurfaces[index].Element is OuterFloorSurface))
                    continue;

                if (boundarySurfaces[index].Element.Lod2MultiSurface == null || boundarySurfaces[index].Element.Lod2MultiSurface.Element == null)
                    continue;

                surfaceMembers = boundarySurfaces[index].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                for (int i1 = 0; i1 < surfaceMembers.Count; i1++)
                {
                    // The list variable is reused here to hold the points of each LOD2 surface
                    // member.
                    curPolygonsOfLod0RoofEdge = GeneralUtilities.GetPointsOfSurface(surfaceMembers[i1].Element);
                    for (int index1 = 0; index1 < curPolygonsOfLod0RoofEdge.Count; index1++)
                    {
                        if (curPolygonsOfLod0RoofEdge[index1].Y < minLod2Height)
                        {
                            minLod2Height = curPolygonsOfLod0RoofEdge[index1].Y;
                        }
                    }
                }
            }
            // The difference is absolute, so either direction counts. A roof edge Y of 12.30
            // against a lowest LOD2 point of 12.305 differs by 0.005 and passes; against 12.32 it
            // differs by 0.02 and fails.
            if (Math.Abs(lod0RoofEdgeHeight - minLod2Height) > 0.01)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RoofEdgeAltitudeError"), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int index = 0; index < extraction.BuildingPartExtractions.Count; index++)
            {
                Validate(extraction.BuildingPartExtractions[index], output);
            }
        }

        /// <summary>
        /// Returns false when any of the three properties or its element is null, in which case
        /// Validate outputs nothing.
        /// </summary>
        private bool CheckAndLoadVariables(BuildingPart buildingPart)
        {
            if (buildingPart.Lod0FootPrint == null || buildingPart.Lod0FootPrint.Element == null)
                return false;

            if (buildingPart.Lod0RoofEdge == null || buildingPart.Lod0RoofEdge.Element == null)
                return false;

            if (buildingPart.Lod2MultiSurface == null || buildingPart.Lod2MultiSurface.Element == null)
                return false;
            

            return true;
        }
    }
}
