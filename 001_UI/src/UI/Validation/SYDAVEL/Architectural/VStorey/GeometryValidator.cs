using Gml;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using System.Collections.Generic;

namespace UI.Validation.SYDAVEL.Architectural.VStorey
{
    /// <summary>
    /// Contains validation operations over geometry property of CityObjectGroup (StoreyValue) element of city model.
    /// </summary>
    public sealed class GeometryPropertyValidator : IValidator<StoreyExtraction>, IValidator, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "geometry";
            }
        }

        /// <summary>
        /// Because of StoreyExtraction type doesn't has Envelope and EPSG code properties
        /// (they currently stored in CityModel element) (not CityObjectGroup),
        /// we need stored this variables in order to use them in StoreyExtraction Validate function.
        /// (When validator is executed in parallel manner, then main validate function of validator is called with CityModelExtraction parameter
        /// and fill this variables. Thus, strating from the end of CityModelExtraction Validate method storey validation can be executed in order) 
        /// </summary>
        Envelope envelope;
        /// <summary>
        /// Filled together with envelope from the city model extraction.
        /// </summary>
        string EPSGCode;
        string EPSGCode2;

        public void Validate(StoreyExtraction extraction, IValidationOutput output)
        {
            CityObjectGroup storey = extraction.Storey;

            // Geometry property of storey is required. That is why check if geometry is null or geometry.element is null.
            if (storey.Geometry == null || storey.Geometry.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(storey));
            }
            else
            {
                // Geometry property of storey must be class of type MultiSurface.
                // If it is not, it is catched in geometry property of city model element.
                // So, it should not happen here. But we are checking that geometry is really MultiSurface to avoid operations on other types.
                if (storey.Geometry.Element is MultiSurface)
                {
                    MultiSurface multiSurface = (MultiSurface)storey.Geometry.Element;

                    // Gml:MultiSurface element must not contain srsname property. (MultiSurface inherits from AbstractGeometry)
                    if (multiSurface.SrsName.HasValue)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceHasSrsError"), GeneralUtilities.AddIDText(storey));
                    }

                    // Iterate surfaces of storey geometry, check floor and wall count.
                    // Also check if polygons satisty envelope condition.
                    // Also check points of polygon to ensure that all of their x,y,z coordinates has 4 digits after decimal.
                    List<SingleInnerClassNodeProperty<AbstractSurface>> elements = multiSurface.SurfaceMembers.Elements;
                    // Polygons without an id are neither counted nor reported.
                    int floorCounter = 0;
                    int wallCounter = 0;
                    for (int i = 0; i < elements.Count; i++)
                    {
                        // All elements of storey geometry must be Polygon (gml:polygon) type.
                        if (!(elements[i].Element is Polygon))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NonPolygonGeometriInMultiSurface"), GeneralUtilities.AddIDText(storey));
                        }
                        else
                        {
                            // Gml:Polygon elements in gml:multiSurface element must satify envelope conditions. (Envelope is retrieved from city model extractions)
                            if (!GeneralUtilities.IsSurfaceInEnvelope(elements[i].Element, envelope))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_EnvolepeViolation", elements[i].Element.Id.Value), GeneralUtilities.AddIDText(storey));

                            }

                            // Gml:Polygon elements in gml:multiSurface element points (exterior ring points) X,Y,Z coordinates must have 4 decimals.
                            if (!GeneralUtilities.DoesAllPointsOfSurfaceHaveNDecimalDigits(elements[i].Element))
                            {
                                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThan4DecimalDigits"), GeneralUtilities.AddIDText(storey));
                            }

                            // Gml:Polygon inner geometry elements must start their id with Floor_ or Wall_.
                            // Also, store counter informations of floors and walls. (It will be checked after loop.
                            Polygon polygon = elements[i].Element as Polygon;
                            if (polygon.Id != null && polygon.Id.HasValue)
                            {
                                if (polygon.Id.Value.StartsWith("Floor_"))
                                {
                                    floorCounter++;
                                }
                                else if (polygon.Id.Value.StartsWith("Wall_"))
                                {
                                    wallCounter++;
                                }
                                else
                                {
                                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_PolygonIDError", "Wall | Floor"), GeneralUtilities.AddIDText(storey));
                                }
                            }
                        }
                    }

                    // For storeys, atlease one Gml:polygon element with Id Floor_ must be in geometry of storey. 
                    // Also, atleast 3 Gml:Polygon element wiil Id Wall_ must be in geometry of storey.
                    if (floorCounter == 0)
                    {
                        // This is an else-if, so a storey with no floor reports only the floor
                        // error, even if it also has fewer than three walls.
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreyFloorCount"), GeneralUtilities.AddIDText(storey));
                    }
                    else if (wallCounter < 3)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreyWallCount"), GeneralUtilities.AddIDText(storey));

                    }
                    
                }
                else
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInGeometry"), GeneralUtilities.AddIDText(storey));
                }
            }
        }

        /// <summary>
        /// Main validation method. 
        /// Used with paralllel manner from program.cs. 
        /// So control every step deeply in here.
        /// </summary>
        /// <param name="extraction"></param>
        /// <param name="output"></param>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // These fields must be set before the storey overload runs. Calling it directly on a
            // new instance leaves envelope unset for the envelope check.
            envelope = extraction.Model.BoundedBy.Element;
            EPSGCode = extraction.ArchUIInformations.EPSGCode;
            EPSGCode2 = extraction.ArchUIInformations.EPSGCode2;
            // Runs the pairwise overlap check across all storeys before any single storey is
            // validated.
            LoadStoreyCentroid(extraction, output);
            for (int i = 0; i < extraction.StoreyExtractions.Count; i++)
                Validate(extraction.StoreyExtractions[i], output);
        }

        /// <summary>
        /// Approximates each storey's position by the centre of the bounding box of its polygons'
        /// exterior ring points. It reports every pair of storeys whose centres lie less than 2
        /// units apart.
        /// </summary>
        public void LoadStoreyCentroid(CityModelExtraction extraction, IValidationOutput output)
        {
            List<StoreyExtraction> storeyExtractions = extraction.StoreyExtractions;

            List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D> centroids = new List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D>();
            for (int i = 0; i < storeyExtractions.Count; i++)
            {
                double maxX = double.MinValue;
                double maxY = double.MinValue;
                double maxZ = double.MinValue;
                double minX = double.MaxValue;
                double minY = double.MaxValue;
                double minZ = double.MaxValue;


                CityObjectGroup storey = storeyExtractions[i].Storey;
                MultiSurface multiSurface = storey.Geometry.Element as MultiSurface;
                if (multiSurface == null)
                {
                    // A NaN placeholder keeps centroids aligned with storeyExtractions by index,
                    // which the error message depends on. Any distance involving NaN compares
                    // false, so such a storey never matches.
                    centroids.Add(new CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D(double.NaN, double.NaN, double.NaN));
                    continue;
                }
                List<SingleInnerClassNodeProperty<AbstractSurface>> elements = multiSurface.SurfaceMembers.Elements;

                // Members that are not polygons are ignored. If no points are found, the extremes
                // cancel out and the centre becomes (0,0,0).
                foreach (SingleInnerClassNodeProperty<AbstractSurface> item in elements)
                {
                    Polygon poylgon = item.Element as Polygon;
                    if (poylgon == null)
                        continue;
                    List<SingleInnerClassNodeProperty<Point>> points = poylgon.Exterior.Element.Points.Elements;


                    for (int j = 0; j < points.Count; j++)
                    {
                        if (minX > points[j].Element.Pos.Value.X)
                            minX = points[j].Element.Pos.Value.X;

                        if (maxX < points[j].Element.Pos.Value.X)
                            maxX = points[j].Element.Pos.Value.X;

                        if (minY > points[j].Element.Pos.Value.Y)
                            minY = points[j].Element.Pos.Value.Y;

                        if (maxY < points[j].Element.Pos.Value.Y)
                            maxY = points[j].Element.Pos.Value.Y;

                        if (minZ > points[j].Element.Pos.Value.Z)
                            minZ = points[j].Element.Pos.Value.Z;

                        if (maxZ < points[j].Element.Pos.Value.Z)
                            maxZ = points[j].Element.Pos.Value.Z;

                    }
                }

                // For example, points with X from 10 to 14 give a centre X of 12. The same is done
                // for Y and Z.
                CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D centroid = new CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D((minX + maxX) / 2, (minY + maxY) / 2, (minZ + maxZ) / 2);
                // Each new centre is compared only with earlier ones, so each close pair is
                // reported once, with the earlier storey named first.
                for (int j = 0; j < centroids.Count; j++)
                {
                    double distance = centroid.DistanceTo(centroids[j]);
                    if (distance < 2)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_StoreysIntersectInCityModel", GeneralUtilities.AddIDText(storeyExtractions[j].Storey), GeneralUtilities.AddIDText(storeyExtractions[i].Storey)), "CityModel");
                    }
                }
                centroids.Add(centroid);


            }
        }

    }
}
