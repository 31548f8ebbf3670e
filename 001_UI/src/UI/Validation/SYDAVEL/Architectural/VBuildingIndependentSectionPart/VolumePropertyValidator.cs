/*
 * Checks the volume reported for each independent section part's room against the room's own
 * boundary geometry and reports errors or warnings to an IValidationOutput. The city model
 * overload walks every part and hands each one to the part overload, so all messages go to one
 * writer. For a part, the reported volume must be a single positive, non-NaN number before
 * anything else runs. Then a floor-to-ceiling height check and an area comparison run, and a
 * volume is rebuilt from the ceiling polygons and the floor height and compared with the reported
 * value. Heights are read from the Y coordinate of positions throughout.
 */
using Gml;
using System;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    /// <summary>
    /// BAĞIMSIZ BÖLÜM BAĞIMSIZ BÖLÜM BÖLÜMÜ ÖNYÜKLEME KONTROLLERİ KATALOĞU
    /// Bölüm 10 - Oda / 3. Fiili Kuruluşa Yönelik Parametre Kontrolleri
    /// Kod : KB001 - VALIDATION_7.08
    /// </summary>
    public sealed class VolumePropertyValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Validation name.
        /// </summary>
        public string Name { get => "volume"; }

        /// <summary>
        /// Validates independent section part.
        /// </summary>
        /// <param name="extraction">Independent section part extraction.</param>
        /// <param name="output">Output writer.</param>
        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            // A missing volume ends validation for this part, so none of the geometry checks run.
            if (extraction.ProjectProperties.Volume == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
                return;
            }

            var volumeValue = extraction.ProjectProperties.Volume[0];

            // More than one value is reported as a duplicate. None of the later checks run in that
            // case, so geometry is only compared against a single reported value.
            if (extraction.ProjectProperties.Volume.Length != 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
            }
            else if (volumeValue <= 0 || double.IsNaN(volumeValue))
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), GeneralUtilities.AddIDText(extraction.Room));
            }
            else
            {
                // The area comparison runs only when the height check passes. The volume
                // comparison below runs in either case.
                if (!CheckHeightOfTheRoom(extraction.Room))
                {
                    output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_RoomHeightLimit"), GeneralUtilities.AddIDText(extraction.Room));
                }
                else if (extraction.ProjectProperties.CalculatedArea != null)
                {
                    // Only the first calculated area value is used. A volume smaller than the area
                    // means the implied height is below one unit. For example, area 20 with volume
                    // 18 gives an error.
                    var calculatedArea = extraction.ProjectProperties.CalculatedArea[0];
                    if (volumeValue < calculatedArea)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_CalculatedAreaVolumeError"), GeneralUtilities.AddIDText(extraction.Room));
                    }
                }

                // GetRoomVolume returns -1 when the floor geometry cannot be read. It returns 0
                // when no ceiling polygon adds anything. Both end validation here without a
                // message.
                var computedVolume = GetRoomVolume(extraction.Room);
                if (computedVolume <= 0)
                    return;

                // Rounding to two decimals makes the value in the message and the thresholds
                // match.
                computedVolume = Math.Round(computedVolume, 2);

                // Relative tolerances give an error band above 20% and a warning band above 1%.
                // For example, computed 50.00 gives limits of 10 and 0.5, so a reported 52
                // (difference 2) gives a warning and a reported 62 (difference 12) gives an error.
                var THRESHOLD_VALUE_ONE = computedVolume * 0.2;
                var THRESHOLD_VALUE_TWO = computedVolume * 0.01;
                var difference = Math.Abs(computedVolume - volumeValue);

                if (difference > THRESHOLD_VALUE_ONE)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_VolumeNotEqual", volumeValue.ToString(), computedVolume.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
                else if (difference > THRESHOLD_VALUE_TWO)
                {
                    output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_VolumeNotEqual", volumeValue.ToString(), computedVolume.ToString()), GeneralUtilities.AddIDText(extraction.Room));
                }
            }
        }

        /// <summary>
        /// Validates city model extraction.
        /// </summary>
        /// <param name="extraction">City model extraction.</param>
        /// <param name="output">Output writer.</param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Parts are validated independently and in list order. Messages from every part go to
            // the same output.
            for (int i = 0; i < extraction.IndependentSectionPartExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionPartExtractions[i], output);
            }
        }

        /// <summary>
        /// Calculate room volume.
        /// </summary>
        /// <param name="room">Room.</param>
        private double GetRoomVolume(Room room)
        {
            // floorCenter stays -1 if no floor surface with geometry is found, and ceiling heights
            // are then measured from -1.
            var volume = 0d;
            var floorCenter = -1d;

            var boundedBys = room.BoundedBys.Elements;
            // First pass: find the floor level before any ceiling heights are measured from it.
            for (int i = 0; i < boundedBys.Count; i++)
            {
                if (boundedBys[i] != null && boundedBys[i].Element != null)
                {
                    if (boundedBys[i].Element.Lod4MultiSurface != null && boundedBys[i].Element.Lod4MultiSurface.Element != null)
                    {
                        if (boundedBys[i].Element is FloorSurface)
                        {
                            var multiSurface = boundedBys[i].Element.Lod4MultiSurface.Element;
                            if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Polygon> gmlPolygonList))
                            {
                                // The Y of the center of the first polygon of the first usable
                                // floor surface becomes the floor level for the whole room.
                                floorCenter = gmlPolygonList[0].CalculateCenter().Value.Y;
                            }
                            else
                            {
                                // A floor whose polygons cannot be extracted makes the whole
                                // computation fail with -1.
                                return -1;
                            }
                            // Only the first floor surface with geometry is used; later floor
                            // surfaces are ignored.
                            break;
                        }
                    }
                }
            }

            // Second pass: each ceiling polygon adds a prism of its own area times its height
            // above the floor level. This lets sloped or stepped ceilings add up piece by piece.
            for (int i = 0; i < boundedBys.Count; i++)
            {
                if (boundedBys[i] == null || boundedBys[i].Element == null)
                {
                    continue;
                }

                if (boundedBys[i].Element.Lod4MultiSurface != null && boundedBys[i].Element.Lod4MultiSurface.Element != null)
                {
                    if (boundedBys[i].Element is CeilingSurface)
                    {
                        var multiSurface = boundedBys[i].Element.Lod4MultiSurface.Element;
                        if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Polygon> gmlPolygonList))
                        {
                            for (int j = 0; j < gmlPolygonList.Count; j++)
                            {
                                // Polygons that cannot be converted to NetTopologySuite geometry
                                // are skipped silently and add nothing to the volume.
                                if (MultiSurfaceUtilities.GetNTSPolygonsOfGmlPolygon(gmlPolygonList[j], out NetTopologySuite.Geometries.Polygon ntsPoly))
                                {
                                    var gmlPoly = gmlPolygonList[j];
                                    var polygonArea = ntsPoly.Area;
                                    var ceilingCenter = gmlPoly.CalculateCenter().Value.Y;
                                    // For example, a ceiling polygon with area 20 and center Y 3.0
                                    // over a floor center Y 0.5 adds 20 × 2.5 = 50.
                                    var height = ceilingCenter - floorCenter;
                                    volume += (polygonArea * height);
                                }
                            }
                        }
                    }
                }
            }
            return volume;
        }

        /// <summary>
        /// Calculate room height.
        /// </summary>
        /// <param name="room">Room.</param>
        private bool CheckHeightOfTheRoom(Room room)
        {
            // A room with no boundaries passes the height check, so no height warning is raised
            // for it.
            if (room.BoundedBys == null || room.BoundedBys.Elements == null || room.BoundedBys.Elements.Count == 0)
                return true;

            var boundedBys = room.BoundedBys.Elements;
            // Starting at the opposite extremes lets the first point seen set each bound. If no
            // ceiling or no floor point is found, the difference stays hugely negative and the
            // check fails.
            var maxCeilingCenter = double.MinValue;
            var minFloorCenter = double.MaxValue;

            for (int i = 0; i < boundedBys.Count; i++)
            {
                // Unlike GetRoomVolume, this check reads every ceiling and floor surface, not just
                // the first floor.
                if (boundedBys[i].Element == null)
                    continue;

                if (boundedBys[i].Element.Lod4MultiSurface == null || boundedBys[i].Element.Lod4MultiSurface.Element == null)
                    continue;

                var multiSurface = boundedBys[i].Element.Lod4MultiSurface.Element;
                if (boundedBys[i].Element is CeilingSurface)
                {
                    if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Polygon> gmlPolygonList))
                    {
                        for (int j = 0; j < gmlPolygonList.Count; j++)
                        {
                            var gmlPolygon = gmlPolygonList[j];
                            var points = gmlPolygon.Exterior.Element.Points.Elements;
                            for (int k = 0; k < points.Count; k++)
                            {
                                // The highest exterior-ring vertex over all ceiling polygons is
                                // kept, not a center.
                                maxCeilingCenter = Math.Max(maxCeilingCenter, points[k].Element.Pos.Value.Y);
                            }
                        }
                    }
                }


                if (boundedBys[i].Element is FloorSurface)
                {
                    if (MultiSurfaceUtilities.GetGmlPolygonsOfMultiSurface(multiSurface, out List<Polygon> gmlPolygonList))
                    {
                        for (int j = 0; j < gmlPolygonList.Count; j++)
                        {
                            var gmlPolygon = gmlPolygonList[j];
                            var points = gmlPolygon.Exterior.Element.Points.Elements;
                            for (int k = 0; k < points.Count; k++)
                            {
                                // The lowest exterior-ring vertex over all floor polygons is kept.
                                minFloorCenter = Math.Min(minFloorCenter, points[k].Element.Pos.Value.Y);
                            }
                        }
                    }
                }
            }

            // The room fails when its highest ceiling point is less than 1.5 coordinate units
            // above its lowest floor point. For example, 2.2 − 0.9 = 1.3 fails and raises the
            // height warning.
            if (maxCeilingCenter - minFloorCenter < 1.5)
            {
                return false;
            }

            return true;
        }
    }
}
