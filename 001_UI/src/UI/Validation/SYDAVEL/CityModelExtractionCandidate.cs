/*
 * Loads a CityGML file, sorts the objects of its single CityModel into lists by element type and
 * Id prefix, and runs file-level checks against those lists. The constructor does all parsing and
 * sorting, so the lists are fixed once it returns. ValidateLite and Validate only read the lists
 * and write errors to an IValidationOutput. Both check the file name, the structure counts and the
 * UTF-8 declaration, then pass to an architectural or photogrammetric validator container by
 * wrapping this instance in the matching CityModelExtraction. Each object whose prefix matched no
 * rule produces its own "not resolved" error, and private helpers read building attributes and
 * turn a LoD0 footprint into polygon text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using UI.Localization;
using UI.Validation.SYDAVEL;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;
using Polygon = NetTopologySuite.Geometries.Polygon;
using LinearRing = NetTopologySuite.Geometries.LinearRing;

namespace UI.Validation.SYDAVEL
{


    /// <summary>
    /// When there is a single CityModel, each non-null member lands in exactly one of the ten lists
    /// below, chosen by its type first and its Id prefix second.
    /// </summary>
    public sealed class CityModelExtractionCandidate
    {
        public ValidationProjectType ProjectType;
        public ValidationMaksProjectType MaksProjectType;

        /// <summary>
        /// Holds every CityModel found in the document. The lists are filled only when this holds
        /// exactly one, so with zero or several models they all stay empty.
        /// </summary>
        public readonly List<CityModel> Models;
        public readonly List<Building> ArchitecturalBuildings;
        public readonly List<Building> PhotogrammetricBuildings;
        public readonly List<Building> UndefinedBuildings;
        public readonly List<CityObjectGroup> Storeys;
        public readonly List<CityObjectGroup> ArchitecturalBuildingGroups;
        public readonly List<CityObjectGroup> UndefinedCityObjectGroups;
        public readonly List<GenericCityObject> IndependentSections;
        public readonly List<GenericCityObject> UndefinedGenericCityObjects;
        public readonly List<AbstractFeature> UndefinedFeatures;

        /// <summary>
        /// The same instance goes to both the XML load and the CityGML load, so the two stages
        /// share it.
        /// </summary>
        public readonly GmlDeserializationInformation DeserializationInformation;
        public readonly FileInfo FileInformation;
        /// <summary>
        /// The loaded XML is kept so both validators can read its first node for the UTF-8 encoding
        /// declaration.
        /// </summary>
        public readonly XmlDocument xmlDocument;

        /// <summary>
        /// These reference strings are not set by the constructor and stay null until assigned from
        /// outside.
        /// </summary>
        public string CityRef;
        public string DistrictRef;
        public string TenderRefFB;
        public string TenderRefMB;
        public string EPSGCode;
        public string EPSGCode2;

        /// <summary>
        /// Only Validate reads SkipNameRelatedControls, to bypass its F-/M- file-name check;
        /// ValidateLite enforces its M- rule regardless.
        /// </summary>
        public bool SkipNameRelatedControls;
        public bool SkipGeographicControls;

        public string ValidationID;

        /// <summary>
        /// Constructs a CityModelExtractionCandidate object by validating the given GML file.
        /// </summary>
        /// <param name="fileInformation">GML's instance information.</param>
        public CityModelExtractionCandidate(FileInfo fileInformation)
        {
            this.ArchitecturalBuildings = new List<Building>();
            this.PhotogrammetricBuildings = new List<Building>();
            this.UndefinedBuildings = new List<Building>();
            this.Storeys = new List<CityObjectGroup>();
            this.ArchitecturalBuildingGroups = new List<CityObjectGroup>();
            this.UndefinedCityObjectGroups = new List<CityObjectGroup>();
            this.IndependentSections = new List<GenericCityObject>();
            this.UndefinedGenericCityObjects = new List<GenericCityObject>();
            this.UndefinedFeatures = new List<AbstractFeature>();

            this.FileInformation = fileInformation;
            this.DeserializationInformation = new GmlDeserializationInformation();


            // The parsed objects come from this same XmlDocument, so the objects and the raw XML
            // used by the encoding check reflect one load.
            this.xmlDocument = XmlDeserializationInformation.Load(fileInformation.FullName, this.DeserializationInformation);
            CityGmlDocument document = new CityGmlDocument(true);

            document.LoadFromDocument(this.xmlDocument, this.DeserializationInformation);
            this.Models = document.FindDocumentObjectsOfType<CityModel>();

            // Sorting runs only for exactly one model. The validators check Models.Count again and
            // report the zero and many cases themselves.
            if (this.Models.Count == 1)
            {
                var elementCount = this.Models[0].CityObjectMembers.Elements.Count;
                for (int i = 0; i < elementCount; i++)
                {
                    var element = this.Models[0].CityObjectMembers.Elements[i].Element;
                    // Null members are skipped and land in no list. They still count toward the
                    // CityObjectMembers total that the validators compare against 4.
                    if (element == null)
                        continue;

                    // Prefixes are matched per type: a Building "MB_12" goes to
                    // ArchitecturalBuildings and "FB_12" to PhotogrammetricBuildings. A Building
                    // with no Id or any other prefix, even "K_" or "BB_", falls into
                    // UndefinedBuildings.
                    if (element is Building)
                    {
                        if (((Building)element).Id.HasValue && ((Building)element).Id.Value.StartsWith("FB_"))
                        {
                            PhotogrammetricBuildings.Add(element as Building);
                        }
                        else if (((Building)element).Id.HasValue && ((Building)element).Id.Value.StartsWith("MB_"))
                        {
                            ArchitecturalBuildings.Add(element as Building);
                        }
                        else
                        {
                            UndefinedBuildings.Add(element as Building);
                        }
                    }
                    else if (element is CityObjectGroup)
                    {
                        if (((CityObjectGroup)element).Id.HasValue && ((CityObjectGroup)element).Id.Value.StartsWith("K_"))
                        {
                            Storeys.Add(element as CityObjectGroup);
                        }
                        else if (((CityObjectGroup)element).Id.HasValue && ((CityObjectGroup)element).Id.Value.StartsWith("MBG_"))
                        {
                            ArchitecturalBuildingGroups.Add(element as CityObjectGroup);
                        }
                        else
                        {
                            UndefinedCityObjectGroups.Add(element as CityObjectGroup);
                        }
                    }
                    else if (element is GenericCityObject)
                    {
                        if (((GenericCityObject)element).Id.HasValue && ((GenericCityObject)element).Id.Value.StartsWith("BB_"))
                        {
                            IndependentSections.Add(element as GenericCityObject);
                        }
                        else
                        {
                            UndefinedGenericCityObjects.Add(element as GenericCityObject);
                        }
                    }
                    else
                    {
                        UndefinedFeatures.Add(element);
                    }
                }
            }
        }
        /// <summary>
        /// A lighter check aimed at architectural (M-) files. It never runs the photogrammetric
        /// validator and does not count FB_ buildings. Unlike Validate, it keeps going after a
        /// missing or duplicate CityModel instead of returning.
        /// </summary>
        public void ValidateLite(UI.Validation.Core.Output.IValidationOutput output)
        {
            if (!this.FileInformation.Name.StartsWith("M-"))
            {
                output.OutputError(GeneralErrors.NotValidMessage("File Name"), "CityModel");
            }

            // if there are more than one CityModel tags, nothing can be validated...
            if (this.Models.Count == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage("CityModel"), "CityModel");
            }
            else if (this.Models.Count > 1)
            {
                output.OutputError(GeneralErrors.DuplicateValueMessage("CityModel"), "CityModel");
            }
            else
            {
                // There is exactly one model here, so the lists are filled. Each rule below adds
                // its own error, so one file can collect several.
                if (Models[0].CityObjectMembers.Elements.Count < 4)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Min4CityObjectMember"), "CityModel");
                }
        

                if (this.Storeys.Count == 0)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Min1Storey"), "CityModel");
                }

                if (this.IndependentSections.Count == 0)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Min1IndependentSection"), "CityModel");
                }

                // Exactly one MBG_ group is required; zero and two both give the not-found
                // message.
                if (this.ArchitecturalBuildingGroups.Count != 1)
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("ArchitecturalBuildingGroups"), "CityModel");
                }
            }

            // encoding must be UTF-8
            if (this.xmlDocument.FirstChild == null || this.xmlDocument.FirstChild.Value == null ||
                !this.xmlDocument.FirstChild.Value.ToLower().Contains("utf-8"))
            {
                // The first node is expected to be the XML declaration. Its text is lowered before
                // matching, so encoding="UTF-8" and encoding="utf-8" both pass, while a file with
                // no declaration fails.
                output.OutputError(GeneralErrors.NotFoundMessage("Encoding UTF-8"), string.Empty);
            }

            // two buildings means there will be an error...
            if ((this.ArchitecturalBuildings.Count + this.UndefinedBuildings.Count) != 1)
            {
                // Only architectural and undefined buildings count here, so one MB_ building plus
                // any FB_ buildings still passes. With zero or several models every list is empty,
                // so 0 + 0 is not 1 and this error appears alongside the model error.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThanOneBuilding"), "CityModel");
            }
            else if (this.ArchitecturalBuildings.Count == 1)
            {
                // Runs only when the one counted building is MB_. If it is undefined, no container
                // runs and the loop below reports it.
                new Architectural.ValidatorContainer().Validate(new CityModelExtraction(this), output);
            }

            if (this.UndefinedBuildings.Count > 0)
            {
                for (int i = 0; i < UndefinedBuildings.Count; i++)
                {
                    // One error per unresolved object, so three undefined buildings give three
                    // identical messages. The text names the type but not the Id.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "Building"), "");
                }
            }

            if (this.UndefinedCityObjectGroups.Count > 0)
            {
                for (int i = 0; i < UndefinedCityObjectGroups.Count; i++)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "CityObjectGroup"), "");
                }
            }

            if (this.UndefinedGenericCityObjects.Count > 0)
            {
                for (int i = 0; i < UndefinedGenericCityObjects.Count; i++)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "GenericCityObject"), "");
                }
            }

            if (this.UndefinedFeatures.Count > 0)
            {
                for (int i = 0; i < UndefinedFeatures.Count; i++)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "CityObjectMember"), "");
                }
            }
        }
        /// <summary>
        /// Validates the city model in the candidate.
        /// </summary>
        public void Validate(UI.Validation.Core.Output.IValidationOutput output)
        {
            // Either F- or M- is accepted here. Later, only M- files get the structural member,
            // storey, section and group checks.
            if (!this.SkipNameRelatedControls && !this.FileInformation.Name.StartsWith("F-") && !this.FileInformation.Name.StartsWith("M-"))
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotValid", "File Name"), "CityModel");
            }


            if (this.Models.Count > 0 && this.FileInformation.Name.StartsWith("M-"))
            {
                // This runs whenever any model exists. With two models, Models[0] is still counted
                // while the lists are empty, so the storey, section and group errors appear before
                // the duplicate error below.
                if (Models[0].CityObjectMembers.Elements.Count < 4)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Min4CityObjectMember"), "CityModel");
                }


                if (this.Storeys.Count == 0)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Min1Storey"), "CityModel");
                }

                if (this.IndependentSections.Count == 0)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_Min1IndependentSection"), "CityModel");
                }

                if (this.ArchitecturalBuildingGroups.Count != 1)
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("ArchitecturalBuildingGroups"), "CityModel");
                }
            }

            // encoding must be UTF-8
            if (this.xmlDocument.FirstChild == null || this.xmlDocument.FirstChild.Value == null ||
                !this.xmlDocument.FirstChild.Value.ToLower().Contains("utf-8"))
            {
                output.OutputError(GeneralErrors.NotFoundMessage("Encoding UTF-8"), string.Empty);
            }

            // if there are more than one CityModel tags, nothing can be validated...
            if (Models.Count == 0)
            {
                // With zero models only this branch of the chain runs. The lists are empty, so the
                // loops below add nothing.
                output.OutputError(GeneralErrors.NotFoundMessage("CityModel"), "CityModel");
            }
            else if (Models.Count > 1)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_DuplicateError","CityModel"), "CityModel");
                // Stops so that no building or unresolved check runs when the file holds several
                // models.
                return;
            }
            // two buildings means there will be an error...
            else if ((ArchitecturalBuildings.Count + PhotogrammetricBuildings.Count + UndefinedBuildings.Count) != 1)
            {
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MoreThanOneBuilding"), "CityModel");
                // All three building kinds count here. The early return skips the unresolved
                // lists, so an MB_ and an FB_ building together give only this error.
                return;
            }
            else if (this.UndefinedBuildings.Count > 0)
            {
                // A single building with an unrecognized prefix is reported here by its Id and
                // again by the not-resolved loop below. No validator container runs for it.
                output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_BuildingInvalidID", UndefinedBuildings[0].Id.Value), "CityModel");
            }
            else if (this.ArchitecturalBuildings.Count == 1)
            {
                // The single building's prefix picks the container. Each container gets its own
                // extraction wrapper built from this candidate.
                new Architectural.ValidatorContainer().Validate(new CityModelExtraction(this), output);
            } 
            else if (this.PhotogrammetricBuildings.Count == 1)
            {
                new Photogrammetric.ValidatorContainer().Validate(new Photogrammetric.Extracting.CityModelExtraction(this), output);
            }
          

            if (this.UndefinedBuildings.Count > 0)
            {
                for (int i = 0; i < UndefinedBuildings.Count; i++)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "Building"), "");
                }
            }

            if (this.UndefinedCityObjectGroups.Count > 0)
            {
                for (int i = 0; i < UndefinedCityObjectGroups.Count; i++)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "CityObjectGroup"), "");
                }
            }

            if (this.UndefinedGenericCityObjects.Count > 0)
            {
                for (int i = 0; i < UndefinedGenericCityObjects.Count; i++)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "GenericCityObject"), "");
                }
            }

            if (this.UndefinedFeatures.Count > 0)
            {
                for (int i = 0; i < UndefinedFeatures.Count; i++)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotResolved", "CityObjectMember"), "");
                }
            }
        }

        /// <summary>
        /// Returns the first attribute with that name. It gives an empty string when none exists or
        /// the lookup throws, so a missing attribute looks the same as an empty value.
        /// </summary>
        private string GetStringAttributeValue(Building building, string name)
        {
            List<StringAttribute> attr;
            try
            {
                attr = building.StringAttributes.FilterByName(name);
                if(attr != null && attr.Count > 0 && attr[0] != null)
                {
                    return attr[0].Value;
                }
            } catch(Exception)
            {

            }

            return string.Empty;
        }

        /// <summary>
        /// -1 is returned when the attribute is absent or the lookup throws.
        /// </summary>
        private long GetIntAttributeValue(Building building, string name)
        {
            List<IntAttribute> attr;
            try
            {
                attr = building.IntAttributes.FilterByName(name);
                if(attr != null && attr.Count > 0 && attr[0] != null)
                {
                    return attr[0].Value;
                }
            } catch(Exception)
            {

            }
            return -1;
        }

        /// <summary>
        /// NaN is handled like an absent attribute, so both return -1.
        /// </summary>
        private double GetDoubleAttributeValue(Building building, string name)
        {
            List<DoubleAttribute> attr;
            try
            {
                attr = building.DoubleAttributes.FilterByName(name);
                if(attr != null && attr.Count > 0 && attr[0] != null && !Double.IsNaN(attr[0].Value))
                {
                    return attr[0].Value;
                }
            } catch(Exception)
            {

            }
            return -1;
        }

        /// <summary>
        /// The stored text is parsed with DateTime.Parse under the current culture. A missing
        /// attribute or unparsable text yields DateTime.MinValue, because the exception is caught.
        /// </summary>
        private DateTime GetDateAttributeValue(Building building, string name)
        {
            List<DateAttribute> attr;
            try
            {
                attr = building.DateAttributes.FilterByName(name);
                if(attr != null && attr.Count > 0 && attr[0] != null)
                {
                    return DateTime.Parse(attr[0].Value);
                }
            } catch(Exception)
            {

            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Returns null when the building has no class. GetName and GetID likewise return null for
        /// no name or no Id.
        /// </summary>
        private string GetClass(Building building)
        {
            if(building.Class != null)
            {
                return building.Class.Value;
            }
            return null;
        }

        /// <summary>
        /// Only the first of possibly several names is returned.
        /// </summary>
        private string GetName(Building building)
        {
            if(building.Names != null && building.Names.Values.Count > 0)
            {
                return building.Names.Values[0];
            }
            else
            {
                return null;
            }
        }

        private string GetID(Building building)
        {
            if (building.Id.HasValue)
            {
                return building.Id.Value;
            }
            return null;
        }

        /// <summary>
        /// Merges every LoD0 footprint surface into one geometry with CascadedPolygonUnion and
        /// returns its NTS ToString text, which is WKT such as POLYGON ((...)). A building without
        /// a footprint gives null.
        /// </summary>
        private string GetFootPrintWKT(Building building)
        {
            if(building.Lod0FootPrint != null && building.Lod0FootPrint.Element != null)
            {
                List<Polygon> polys = this.GetLod0Polygons(building.Lod0FootPrint.Element);
                var union = CascadedPolygonUnion.Union(polys.ToArray()) as Polygon;
                return union.ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Each surface member's exterior ring becomes one NTS polygon; interior rings are not
        /// read. Each point contributes its X and Z values as the 2D coordinate, so Y is dropped.
        /// Surfaces without an exterior ring are skipped.
        /// </summary>
        private List<Polygon> GetLod0Polygons(MultiSurface multiSurface)
        {
            List<Polygon> polygons = new List<Polygon>();

            if(multiSurface.SurfaceMembers != null && multiSurface.SurfaceMembers.Elements != null && multiSurface.SurfaceMembers.Elements.Count > 0)
            {
                var surfaces = multiSurface.SurfaceMembers.Elements;

                for (int i = 0; i < surfaces.Count; i++)
                {
                    var polygon = surfaces[i].Element as Gml.Polygon;
                    if (polygon.Exterior != null && polygon.Exterior.Element != null)
                    {
                        var points = polygon.Exterior.Element.Points.Elements;
                        Coordinate[] coordinates = new Coordinate[points.Count];
                        for (int j = 0; j < points.Count; j++)
                        {
                            coordinates[j] = new Coordinate(points[j].Element.Pos.Value.X, points[j].Element.Pos.Value.Z);
                        }

                        // NTS linear rings must be closed, so the GML ring's first and last points
                        // have to match for this constructor to accept it.
                        polygons.Add(new Polygon(new LinearRing(coordinates)));
                    }
                }
            }
            return polygons;
        }
    }
}
