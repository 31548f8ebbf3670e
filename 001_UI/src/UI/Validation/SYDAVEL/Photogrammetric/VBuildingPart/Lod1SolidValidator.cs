/*
 * Checks the LOD1 solid of a building part in this order: it exists, it is a Solid, its exterior
 * is a composite surface, and every surface member is an inline polygon. It then counts flat
 * polygons at the lowest and highest heights. Bottom and top heights come from the first exterior
 * point of each inline polygon. A second pass sorts each polygon as bottom, top or neither. A part
 * with more than three bottom or three top polygons gets an error. One success is written only
 * when no error was written for that part. The city-model overload repeats this for each
 * building-part extraction.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;
using UI.Localization;
using Gml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    /// <summary>
    /// Bina Bölüm geometrisinin geçerliliğini kontrol eden sınıf
    /// </summary>
    public sealed class Lod1SolidValidator : IValidator<BuildingPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The highest allowed number of bottom or top polygons, so a count of exactly 3 passes and
        /// a count of 4 fails.
        /// </summary>
        const int POLYGON_COUNT_LIMIT = 3;

        /// <summary>
        /// Doğrulayıcının adını döndürür.
        /// </summary>
        public string Name => "lod1Solid";

        /// <summary>
        /// Bina Bölüm geometrisinin geçerliliğini kontrol eden fonksiyon
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            // Set by every error branch, so that a single OutputSuccess is written only for a part
            // that produced no error messages at all.
            bool haveError = false;

            if (extraction.BuildingPart.Lod1Solid == null || extraction.BuildingPart.Lod1Solid.Element == null)
            {
                haveError = true;
                // A missing geometry uses the generic not-found message built from the validator
                // name "lod1Solid".
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else if (!(extraction.BuildingPart.Lod1Solid.Element is Solid))
            {
                haveError = true;
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SolidNotFoundInLod1Solid"), GeneralUtilities.AddIDText(extraction.BuildingPart));
            }
            else
            {
                Solid solid = extraction.BuildingPart.Lod1Solid.Element as Solid;

                // Only a composite-surface exterior is examined further; any other exterior gets
                // an error and skips the polygon analysis.
                if (!(solid.Exterior.Element is CompositeSurface))
                {
                    haveError = true;
                    output.OutputError(
                            LocalizationManager.GetLocalizedWordForKey("LK_CompositeSurfaceNotFoundInLod1Solid"),
                            GeneralUtilities.AddIDText(extraction.BuildingPart));
                }
                else
                {

                    int bottomPolygonCount = 0;
                    int topPolygonCount    = 0;

                    // Starting at the extremes lets the first polygon that has points set both
                    // bounds. If no polygon has points, the bounds keep these values.
                    double surfaceBottom = double.MaxValue; // Solidin en düşük yüksekliği
                    double surfaceTop    = double.MinValue; // Solidin en yüksek noktası

                    List<Polygon> polygons = new List<Polygon>();
                    CompositeSurface surface = solid.Exterior.Element as CompositeSurface;

                    // Ara kontrol: Bütün polygonlar mı yoksa referanslar mı var?
                    for (int loop = 0; loop < surface.SurfaceMembers.Elements.Count; loop++)
                    {
                        // Bütün polygonları değerlendirme almadan önce içerdeki yapılarının hepsi polygon mu değilmi?
                        if (surface.SurfaceMembers.Elements[loop].hRefId != string.Empty)
                        {
                            haveError = true;
                            output.OutputError(
                                    LocalizationManager.GetLocalizedWordForKey("LK_Lod1SurfaceMembersNotInline"),
                                    GeneralUtilities.AddIDText(extraction.BuildingPart));
                            continue;
                        }

                        if (surface.SurfaceMembers.Elements[loop].Element is Polygon)
                        {
                            Polygon polygon = surface.SurfaceMembers.Elements[loop].Element as Polygon;
                            polygons.Add(polygon);

                            // Lod1 geometrisinin alt ve tavan yüksekliklerini bulabilmek için beliren algoritma.
                            if (polygon.Exterior != null && polygon.Exterior.Element != null && polygon.Exterior.Element.Points != null && polygon.Exterior.Element.Points.Elements != null && polygon.Exterior.Element.Points.Elements.Count > 0)
                            {
                                // Height is the Y coordinate of the first exterior point of each
                                // polygon. Example: first points at Y 0, 0, 12, 12 and 5 give
                                // bottom 0 and top 12.
                                surfaceTop    = Math.Max(surfaceTop   , polygon.Exterior.Element.Points.Elements[0].Element.Pos.Value.Y);
                                surfaceBottom = Math.Min(surfaceBottom, polygon.Exterior.Element.Points.Elements[0].Element.Pos.Value.Y);
                            }
                        }
                        else
                        {
                            haveError = true;
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometryInCompositeSurface"),
                                    GeneralUtilities.AddIDText(extraction.BuildingPart));
                        }
                    }

                    // This second pass runs only after the first has fixed surfaceBottom and
                    // surfaceTop, because every polygon is compared against the final bounds.
                    for (int loop = 0; loop < polygons.Count; loop++)
                    {
                        bool flagAltPoly = true;
                        bool flagUstPoly = true;
                        Polygon polygon = polygons[loop];

                        if (polygon.Exterior != null 
                            && polygon.Exterior.Element != null 
                            && polygon.Exterior.Element.Points != null 
                            && polygon.Exterior.Element.Points.Elements != null  
                            && polygon.Exterior.Element.Points.Elements.Count > 0)
                        {
                            List<SingleInnerClassNodeProperty<Gml.Point>> polygonPoints = polygon.Exterior.Element.Points.Elements;

                            for (int loopPoints = 0; loopPoints < polygonPoints.Count; loopPoints++)
                            {
                                // A polygon counts as bottom or top only if all its exterior
                                // points are within 0.001 of that height. One point off the level
                                // clears the flag.
                                if (Math.Abs(polygonPoints[loopPoints].Element.Pos.Value.Y - surfaceBottom) > 0.001)
                                    flagAltPoly = false;

                                if (Math.Abs(polygonPoints[loopPoints].Element.Pos.Value.Y - surfaceTop) > 0.001)
                                    flagUstPoly = false;
                            }
                        }

                        // A polygon on both levels, which can happen only when bottom equals top,
                        // counts as bottom. A polygon whose ring has no points keeps both flags
                        // true, so it also counts as bottom.
                        if (flagAltPoly)
                            bottomPolygonCount++;
                        else if (flagUstPoly)
                            topPolygonCount++;
                    }

                    // Example: five flat polygons at the bottom height give bottomPolygonCount 5,
                    // which is more than 3. This sets haveError, and the bottom message below
                    // reports limit 3 and count 5.
                    haveError |= bottomPolygonCount > POLYGON_COUNT_LIMIT || topPolygonCount > POLYGON_COUNT_LIMIT;

                    // The message arguments are the limit first and the actual count second. Top
                    // and bottom are reported separately, so one part can get both errors.
                    if (bottomPolygonCount > POLYGON_COUNT_LIMIT)
                        output.OutputError(
                           LocalizationManager.GetLocalizedWordForKey("LK_Lod1BottomPolygonCountError", new string[] { POLYGON_COUNT_LIMIT.ToString(), bottomPolygonCount.ToString() }),
                           GeneralUtilities.AddIDText(extraction.BuildingPart));

                    if (topPolygonCount > POLYGON_COUNT_LIMIT)
                        output.OutputError(
                           LocalizationManager.GetLocalizedWordForKey("LK_Lod1TopPolygonCountError", new string[] { POLYGON_COUNT_LIMIT.ToString(), topPolygonCount.ToString() }),
                           GeneralUtilities.AddIDText(extraction.BuildingPart));
                }
            }

            // No success is written for a part that got any error, including the referenced-member
            // and non-polygon errors from the first loop.
            if(!haveError)
                output.OutputSuccess();
        }

        /// <summary>
        /// Bina Bölüm geometrisinin geçerliliğini kontrol eden fonksiyon
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Each building part is validated on its own and writes its own errors or success to
            // the shared output.
            for (int loop = 0; loop < extraction.BuildingPartExtractions.Count; loop++)
            {
                Validate(extraction.BuildingPartExtractions[loop], output);
            }
        }
    }
}
