/*
 * Validates a set of CityGML files that make up one parcel, first across files and then each file
 * on its own. Unless SkipParcelControls is set, Validate checks whether the largest storey
 * footprints of any two files overlap, then compares property identity numbers read from the files
 * with those a local SQLite district database lists for the main parcel. ValidateGmls then runs
 * schematic, property and geometric validation file by file. Every helper parses its files again
 * through GetGmlDocument, and every finding goes into LogEntries. CurrentValidatingLabel and
 * ValidationProgressBar must be set before Validate, because the per-file loop writes to them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using UI.Localization;
using UI.Validation;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL;
using UI.Validation.SYDAVEL.RestAPIElements;
using UI.Validation.Utility;
using System.Threading.Tasks;
using System.Data.SQLite;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using UI.Validation.GeneralProcesses;
using Polygon = NetTopologySuite.Geometries.Polygon;
using LinearRing = NetTopologySuite.Geometries.LinearRing;
using MultiPolygon = NetTopologySuite.Geometries.MultiPolygon;
using Geometry = NetTopologySuite.Geometries.Geometry;
using Coordinate = NetTopologySuite.Geometries.Coordinate;

namespace UI
{
    public sealed class ParcelBasedValidator
    {
        /// <summary>
        /// Compared with the median thickness of the intersection of two storey footprints; an
        /// overlap thicker than 1 coordinate unit is logged.
        /// </summary>
        private const float BUILDING_INTERSECTION_TOLERANCE = 1f;
        /// <summary>
        /// The order matters: indices here match the indices of the footprint array in
        /// ValidateGeometryIntersection, and FileInfos[0] names the log entries for errors not tied
        /// to one file.
        /// </summary>
        private FileInfo[] FileInfos;
        public string TenderRef;
        public string EPSG;
        /// <summary>
        /// Created in the constructor and only appended to by the checks; nothing here clears it
        /// between runs.
        /// </summary>
        public List<LogEntry> LogEntries;
        public bool SkipNameControls;
        public bool SkipGeographicControls;
        public bool SkipParcelControls;
        public Label CurrentValidatingLabel;
        public ProgressBar ValidationProgressBar;

        public ParcelBasedValidator(FileInfo[] fileInfos)
        {
            LogEntries = new List<LogEntry>();
            FileInfos = fileInfos;
        }

        /// <summary>
        /// Both parcel checks share one try block, so an exception in the overlap check also skips
        /// the identity number check.
        /// </summary>
        public void Validate()
        {
            try
            {
                if(SkipParcelControls == false)
                {
                    ValidateGeometryIntersection();
                    ValidateISTakbisPropertyIdentityNumbers();
                }
            }
            catch(Exception ex)
            {
                LogEntries.Add(new LogEntry()
                {
                    FileName = FileInfos[0].DirectoryName,
                    LogType = 0,
                    Message = ex.Message,
                    ObjectId = "Beklenmedik bir hata oluştu.(1)"
                });
            }

            // Outside the try block, so per-file validation runs even when a parcel check has
            // thrown.
            ValidateGmls();
        }

        /// <summary>
        /// Looks only at the first CityModel of each file and, inside it, only at the first member
        /// whose id starts with "MB_". Returns false as soon as that member has a
        /// geometrySuitability int attribute equal to 1005, otherwise true. A file that fails to
        /// parse is logged and counts as not blocking.
        /// </summary>
        private bool CheckBuildingGeometrySuitability()
        {
            bool geometryEligible = true;

            for (int i = 0; i < FileInfos.Length; i++)
            {
                try
                {
                    CityGmlDocument gmlDocument = GetGmlDocument(FileInfos[i]);

                    var cityModelCollection = gmlDocument.FindDocumentObjectsOfType<CityModel>();

                    if (cityModelCollection.Count > 0)
                    {
                        var cityModel = cityModelCollection[0];
                        List<SingleInnerClassNodeProperty<AbstractFeature>> abstractSingleInnerClassNodePropertyCollection = cityModel.CityObjectMembers.Elements;

                        for (int j = 0; j < abstractSingleInnerClassNodePropertyCollection.Count; j++)
                        {
                            if (abstractSingleInnerClassNodePropertyCollection[j].Element.Id.Value.StartsWith("MB_"))
                            {
                                List<IntAttribute> building_intAttributes = GeneralUtilities.FilterByName<IntAttribute>((abstractSingleInnerClassNodePropertyCollection[j].Element as Building).IntAttributes, "geometrySuitability");

                                if (building_intAttributes != null && building_intAttributes.Count > 0)
                                {
                                    for (int k = 0; k < building_intAttributes.Count; k++)
                                    {
                                        if (building_intAttributes[k].Value == 1005L)
                                        {
                                            return false;
                                        }
                                    }
                                }

                                // Stops after the first "MB_" member of the file, whether or not
                                // it had the attribute.
                                break;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    LogEntries.Add(new LogEntry()
                    {
                        FileName = "Parsel bazlı kontrol",
                        LogType = 0,
                        Message = ex.Message,
                        ObjectId = "Beklenmedik bir hata oluştu.(2)"
                    });
                }
            }

            // geometryEligible is never reassigned, so reaching this line always yields true.
            return geometryEligible;
        }

        /// <summary>
        /// Files are processed one after another. Each Task is waited on right after it starts, so
        /// the calling thread is blocked until that file is finished.
        /// </summary>
        private void ValidateGmls()
        {
            for (int i = 0; i < FileInfos.Length; i++)
            {
                try
                {
                    CurrentValidatingLabel.Text = FileInfos[i].Name;
                    // Update forces a repaint, because the calling thread is blocked and cannot
                    // process paint messages while the task runs.
                    CurrentValidatingLabel.Update();

                    ValidationFileOutput output = new ValidationFileOutput(FileInfos[i]);

                    // The lambda captures the loop variable i. Wait returns before i is
                    // incremented, so the task always sees the current file.
                    Task task = new Task(() => ValidateSingleGml(FileInfos[i],output));

                    task.Start();
                    task.Wait();

                    // Only reached once the task has finished. If the task throws, Wait throws an
                    // AggregateException, the catch below logs it, and the entries the task had
                    // already added to output are not copied.
                    LogEntries.AddRange(output.logEntries);

                    // Advances once per file that finished without an exception. The bar's Maximum
                    // must allow FileInfos.Length steps, because WinForms throws when Value
                    // exceeds Maximum.
                    ValidationProgressBar.Value += 1;
                    ValidationProgressBar.Refresh();
                }
                catch(Exception ex)
                {
                    LogEntries.Add(new LogEntry()
                    {
                        FileName = FileInfos[i].Name,
                        LogType = 0,
                        Message = ex.Message,
                        ObjectId = "Beklenmedik bir hata oluştu.(3)"
                    });
                }
            }
        }

        /// <summary>
        /// All three stages run in sequence no matter what the earlier ones return. Their boolean
        /// results are not used; only their log entries reach output.
        /// </summary>
        private void ValidateSingleGml(FileInfo cityGmlFileInfo, ValidationFileOutput output)
        {
            SchematicValidation schematicValidation = new SchematicValidation(cityGmlFileInfo);
            bool schematicValidationPassed = schematicValidation.Validate();

            output.logEntries.AddRange(schematicValidation.LogEntries);

            PropertyValidation propertyValidation = new PropertyValidation(cityGmlFileInfo.FullName);
            // The settings are copied from the public fields at call time, so changing them during
            // a run affects only the files validated afterwards.
            propertyValidation.TenderRefMB = this.TenderRef;
            propertyValidation.EPSGCode = this.EPSG;
            propertyValidation.SkipNameRelatedControls = SkipNameControls;
            propertyValidation.SkipGeographicControls = SkipGeographicControls;

            bool propertyValidationPassed = propertyValidation.Validate();

            output.logEntries.AddRange(propertyValidation.output.logEntries);

            GeometricValidation geometricValidation = new GeometricValidation(cityGmlFileInfo);

            bool geometricValidationResult = geometricValidation.Validate();

            output.logEntries.AddRange(geometricValidation.LogEntries);

        }

        /// <summary>
        /// Skipped entirely when CheckBuildingGeometrySuitability returns false. Every non-empty
        /// number from the database must appear among the numbers read from the files; extra
        /// numbers in the files are not reported. A null database list means an error was already
        /// logged, and no comparison is made.
        /// </summary>
        private void ValidateISTakbisPropertyIdentityNumbers()
        {
            if (CheckBuildingGeometrySuitability() == false)
                return;

            List<string> allISTakbisPropertyIDsInDistrict = GetAllISTakbisIDsInParcel();
            List<string> allISTakbisPropertyIDsInGmls = GetAllISTakbisIDsInGmls();

            if (allISTakbisPropertyIDsInDistrict != null)
            {
                for (int i = 0; i < allISTakbisPropertyIDsInDistrict.Count; i++)
                {
                    // An empty string comes from a database value that converts to "", for example
                    // DBNull, and is not treated as missing.
                    if (allISTakbisPropertyIDsInDistrict[i] == string.Empty)
                        continue;

                    // Matching is by exact string, so database values must equal the long values
                    // from the files as produced by ToString, e.g. "12345".
                    if (allISTakbisPropertyIDsInGmls.Contains(allISTakbisPropertyIDsInDistrict[i]) == false)
                    {
                        LogEntries.Add(new LogEntry()
                        {
                            FileName = "Parsel bazlı kontrol",
                            LogType = 0,
                            Message = LocalizationManager.GetLocalizedWordForKey("LK_takbisIDCouldNotBeFoundFromDB", new string[] { allISTakbisPropertyIDsInDistrict[i] }),
                            ObjectId = "Parsel bazlı kontrol"
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Collects takbisPropertyIdentityNumber from every "BB_" GenericCityObject in the first
        /// CityModel of each file, leaving out objects whose first integrationState value is 1003.
        /// Duplicates are kept. Exceptions are not caught here and reach the try block in Validate.
        /// </summary>
        private List<string> GetAllISTakbisIDsInGmls()
        {
            List<string> allISTakbisIDsInGmls = new List<string>();

            for (int i = 0; i < FileInfos.Length; i++)
            {
                CityGmlDocument gmlDocument = GetGmlDocument(FileInfos[i]);
                var cityModelCollection = gmlDocument.FindDocumentObjectsOfType<CityModel>();

                if (cityModelCollection.Count == 0)
                    continue;

                var cityModel = cityModelCollection[0];
                List<SingleInnerClassNodeProperty<AbstractFeature>> abstractSingleInnerClassNodePropertyCollection = cityModel.CityObjectMembers.Elements;

                for (int j = 0; j < abstractSingleInnerClassNodePropertyCollection.Count; j++)
                {
                    if (abstractSingleInnerClassNodePropertyCollection[j].Element.Id.Value.StartsWith("BB_"))
                    {
                        List<IntAttribute> building_intAttributes = GeneralUtilities.FilterByName<IntAttribute>((abstractSingleInnerClassNodePropertyCollection[j].Element as GenericCityObject).IntAttributes, "integrationState");
                        // Only the first integrationState attribute decides whether the object is
                        // left out.
                        if (building_intAttributes[0].Value == 1003L)
                            continue;
                        allISTakbisIDsInGmls.Add(GeneralUtilities.FilterByName<IntAttribute>((abstractSingleInnerClassNodePropertyCollection[j].Element as GenericCityObject).IntAttributes, "takbisPropertyIdentityNumber")[0].Value.ToString());
                    }
                }
            }

            return allISTakbisIDsInGmls;
        }

        /// <summary>
        /// First reads the main parcel reference and the plan number from the first file that has a
        /// CityModel, then queries the district database for the independent unit references of
        /// that parcel. Returns an empty list when no file has a CityModel and null after a logged
        /// error.
        /// </summary>
        private List<string> GetAllISTakbisIDsInParcel()
        {
            // Stays -1 when no "MB_" member is found, and the query then runs with '-1'.
            var mainParcelZeminRefNo = -1L;
            string belgeNo = null;

            try
            {
                List<CityModel> cityModelCollection = null;
                
                // Stops at the first file with at least one CityModel; later files are not read
                // for these values.
                for (int i = 0; i < FileInfos.Length; i++)
                {
                    CityGmlDocument gmlDocument = GetGmlDocument(FileInfos[i]);
                    cityModelCollection = gmlDocument.FindDocumentObjectsOfType<CityModel>();

                    if (cityModelCollection.Count != 0)
                        break;
                }
                

                if (cityModelCollection.Count > 0)
                {
                    var cityModel = cityModelCollection[0];
                    List<SingleInnerClassNodeProperty<AbstractFeature>> abstractSingleInnerClassNodePropertyCollection = cityModel.CityObjectMembers.Elements;

                    for (int i = 0; i < abstractSingleInnerClassNodePropertyCollection.Count; i++)
                    {
                        // Every "MB_" member overwrites the values, so the last one in document
                        // order wins.
                        if (abstractSingleInnerClassNodePropertyCollection[i].Element.Id.Value.StartsWith("MB_"))
                        {
                            mainParcelZeminRefNo = GeneralUtilities.FilterByName<IntAttribute>((abstractSingleInnerClassNodePropertyCollection[i].Element as Building).IntAttributes, "takbisPropertyIdentityNumber")[0].Value;

                            List<StringAttribute> strAttribute = GeneralUtilities.FilterByName<StringAttribute>((abstractSingleInnerClassNodePropertyCollection[i].Element as Building).StringAttributes, "architecturalPlanID");
                            if (strAttribute.Count != 0)
                            {
                                var newBelgeNo = strAttribute[0].Value;
                                // For "123_A" belgeNo becomes "123". A value without an underscore
                                // leaves belgeNo as it was, which is null or an earlier member's
                                // value.
                                if (newBelgeNo.Contains("_"))
                                {
                                    belgeNo = newBelgeNo.Split('_')[0];
                                }
                            }
                        }
                    }
           
                }
                else
                {
                    return new List<string>();
                }
            }
            catch (Exception ex)
            {
                this.LogEntries.Add(new LogEntry()
                {
                    FileName = FileInfos[0].Name,
                    LogType = 0,
                    Message = ex.Message,
                    ObjectId = "Parsel kontrolünde beklenmedik bir hata olustu."
                });
                return null;
            }

            var districtDatabase = new SQLiteConnection(@"Data Source = " + Constants.DISTRICT_DATABASE_PATH + @"; Version = 3");
            
            string sql;
            // A null or "0" plan number gives a query on the parcel alone. Otherwise rows with no
            // BelgeRef, BelgeRef 0 or a matching BelgeRef are returned.
            bool useBelgeNo = !(belgeNo == null || belgeNo == "0");
            if(!useBelgeNo)
            {
                // The main parcel reference is concatenated into the SQL text, while the plan
                // number is bound below as @belgeRef.
                sql = "select BagimsizBolumZeminRef from alanlar where AnaTasinmazZeminRef = '" + mainParcelZeminRefNo + "'";
            }
            else
            { 
                sql = "select BagimsizBolumZeminRef from alanlar where AnaTasinmazZeminRef = '" + mainParcelZeminRefNo + "' AND (BelgeRef IS NULL OR BelgeRef = 0 OR BelgeRef = @belgeRef)";
            }
            try
            { 
                districtDatabase.Open();
            
                SQLiteCommand cmd = new SQLiteCommand(sql, districtDatabase);
                // The parameter is added only for the second query text, the only one that
                // contains @belgeRef.
                if (useBelgeNo)
                {
                    cmd.Parameters.AddWithValue("@belgeRef", belgeNo);
                }
                SQLiteDataReader r = cmd.ExecuteReader(System.Data.CommandBehavior.KeyInfo);

                List<string> parcelIDs = new List<string>();

                while (r.Read())
                {
                    // Each value is converted with ToString, so a DBNull becomes "" and is skipped
                    // by the caller.
                    parcelIDs.Add(r["BagimsizBolumZeminRef"].ToString());
                }

                return parcelIDs;
            }
            catch (Exception ex)
            {
                this.LogEntries.Add(new LogEntry()
                {
                    FileName = "",
                    LogType = 0,
                    Message = ex.Message,
                    ObjectId = ""
                });
                return null;
            }
        }

        /// <summary>
        /// Compares each pair of files once (i &lt; j); with three files the pairs are (0,1), (0,2)
        /// and (1,2). A file whose footprint is null (no CityModel, no usable "K_" group, or a
        /// logged error) takes part in no pair.
        /// </summary>
        private void ValidateGeometryIntersection()
        {
            Polygon[] storeyPolygons = new Polygon[FileInfos.Length];

            for (int i = 0; i < FileInfos.Length; i++)
            {
                try
                {
                    storeyPolygons[i] = GetLargestStoreyPolygon(GetGmlDocument(FileInfos[i]));
                }
                catch(Exception ex)
                {
                    this.LogEntries.Add(new LogEntry()
                    {
                        FileName = FileInfos[i].Name,
                        LogType = 0,
                        Message = ex.Message,
                        ObjectId = "Beklenmedik bir hata oluştu.(4)"
                    });
                }
            }

            for (int i = 0; i < storeyPolygons.Length - 1; i++)
            {
                if (storeyPolygons[i] == null)
                    continue;

                for (int j = i + 1; j < storeyPolygons.Length; j++)
                {
                    if (storeyPolygons[j] == null)
                        continue; 

                    // Starts at MinValue, so an intersection with no parts leaves it below the
                    // tolerance and nothing is logged.
                    double maxIntersectionThickness = double.MinValue;
            
                    Geometry intersections = storeyPolygons[i].Intersection(storeyPolygons[j]);

                    // For a MultiPolygon the thickest part decides. Otherwise the thickness of the
                    // whole result is used; a sliver 0.4 units thick, for example, stays under the
                    // tolerance.
                    if (intersections is MultiPolygon)
                    {
                        MultiPolygon multiPoly = intersections as MultiPolygon;
                        for (int k = 0; k < multiPoly.Geometries.Length; k++)
                        {
                            double intersectionThickness = GeometricCalculations.CalculateMedianThickness(multiPoly.Geometries[k]);

                            if (intersectionThickness > maxIntersectionThickness)
                            {
                                maxIntersectionThickness = intersectionThickness;
                            }
                        }
                    }
                    else
                    {
                        maxIntersectionThickness = GeometricCalculations.CalculateMedianThickness(intersections);
                    }

                    if (maxIntersectionThickness > BUILDING_INTERSECTION_TOLERANCE)
                    {
                        // Logged against the second file of the pair, with the first file's name
                        // in the message.
                        LogEntries.Add(new LogEntry()
                        {
                            FileName = FileInfos[j].Name,
                            LogType = 0,
                            Message = Localization.LocalizationManager.GetLocalizedWordForKey("LK_OverlapBuildingsOnTheSameParcel", new string[] {FileInfos[i].Name, BUILDING_INTERSECTION_TOLERANCE.ToString()}),
                            ObjectId = "Parsel Bazlı Kontrol"
                        });
                    }
                }
            }
        }

        /// <summary>
        /// For each "K_" CityObjectGroup, keeps the MultiSurface polygons whose exterior points all
        /// lie within 0.001 in Y, which treats Y as the vertical axis. It projects them onto the
        /// X/Z plane and unions them into one storey footprint, then returns the footprint with the
        /// largest area. Returns null when there is no CityModel or no footprint qualifies.
        /// </summary>
        private Polygon GetLargestStoreyPolygon(CityGmlDocument gmlDocument)
        {
            var cityModelCollection = gmlDocument.FindDocumentObjectsOfType<CityModel>();

            if (cityModelCollection.Count == 0)
                return null;

            var cityModel = cityModelCollection[0];
            List<SingleInnerClassNodeProperty<AbstractFeature>> abstractSingleInnerClassNodePropertyCollection = cityModel.CityObjectMembers.Elements;

            List<Polygon> storeyPolygons = new List<Polygon>();

            for (int i = 0; i < abstractSingleInnerClassNodePropertyCollection.Count; i++)
            {
                if (abstractSingleInnerClassNodePropertyCollection[i].Element.Id.Value.StartsWith("K_"))
                {
                    CityObjectGroup group = abstractSingleInnerClassNodePropertyCollection[i].Element as CityObjectGroup;
                    List<Polygon> polygonCollection = new List<Polygon>();

                    MultiSurface multiSurface = group.Geometry.Element as MultiSurface;

                    List<SingleInnerClassNodeProperty<AbstractSurface>> surfaceCollection = multiSurface.SurfaceMembers.Elements;

                    for (int j = 0; j < surfaceCollection.Count; j++)
                    {
                        var polygon = surfaceCollection[j].Element as Gml.Polygon;
                        var points = polygon.Exterior.Element.Points.Elements;

                        double maxY = double.MinValue;
                        double minY = double.MaxValue;
                        for (int k = 0; k < points.Count; k++)
                        {
                            var point = points[k].Element.Pos.Value;

                            if (point.Y > maxY)
                                maxY = point.Y;

                            if (point.Y < minY)
                                minY = point.Y;
                        }


                        // Y values of 3.0000 and 3.0004 differ by 0.0004, so the surface counts as
                        // horizontal. A wall running from Y 0 to Y 3 is dropped.
                        if (Math.Abs(maxY - minY) < 0.001)
                        {
                            Coordinate[] coordinates = new Coordinate[points.Count];
                            for (int k = 0; k < points.Count; k++)
                            {
                                // Y is dropped and X/Z become the 2D coordinates. Only the
                                // exterior ring is read, so holes do not reduce the footprint.
                                coordinates[k] = new Coordinate(points[k].Element.Pos.Value.X, points[k].Element.Pos.Value.Z);
                            }

                            // NetTopologySuite requires the ring to be closed, with the first
                            // point equal to the last, and to have at least four points.
                            polygonCollection.Add(new Polygon(new LinearRing(coordinates)));
                        }
                    }

                    if (polygonCollection.Count > 0)
                    {
                        // A union of disjoint pieces is a MultiPolygon, which the cast turns into
                        // null. Such nulls are skipped in the area loop below.
                        storeyPolygons.Add(CascadedPolygonUnion.Union(polygonCollection.ToArray()) as Polygon);
                    }
                }
            }

            // Because the search starts at zero, a footprint with zero area is never chosen.
            double maxArea = 0;
            Polygon largestFloorPolygon = null;
            for (int i = 0; i < storeyPolygons.Count; i++)
            {
                if (storeyPolygons[i] != null && storeyPolygons[i].Area > maxArea)
                {
                    maxArea = storeyPolygons[i].Area;
                    largestFloorPolygon = storeyPolygons[i];
                }
            }

            return largestFloorPolygon;
        }

        /// <summary>
        /// Parses the file from disk on every call, with no caching, so one Validate call reads
        /// each file several times.
        /// </summary>
        private CityGmlDocument GetGmlDocument(FileInfo fileInfo)
        {
            var information = new GmlDeserializationInformation();
            var xmlDoc = CityGmlParser.Standards.W3C.Xml.Core.XmlDeserializationInformation.Load(fileInfo.FullName, information);
            CityGmlDocument gmlDoc = new CityGmlDocument(true);
            gmlDoc.LoadFromDocument(xmlDoc, information);
            return gmlDoc;
        }
    }
}
