/*
 * Checks the building in a photogrammetric city model against a set of rules, one sealed validator
 * class per rule, and writes each failed rule as an error to the output, tagged with the
 * building's ID text. Every class works on two inputs: the CityModelExtraction overload first
 * copies any values it needs from the model into instance fields, such as the GML file info, photo
 * UI settings or database values, and then hands the inner BuildingExtraction to the other
 * overload. The classes with fields therefore need the CityModelExtraction overload to run before
 * the BuildingExtraction overload. Nothing is shared between classes, and a validator keeps
 * checking after most errors.
 */
using CityGmlParser;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using UI.List;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    /// <summary>
    /// Checks each appearance of the building: its first surface-data member must be a
    /// ParameterizedTexture whose image URI names an existing ".png" file, resolved against the GML
    /// file's folder.
    /// </summary>
    public sealed class AppearanceValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Set only by the CityModelExtraction overload, and read only when a texture has passed
        /// every name check.
        /// </summary>
        FileInfo gmlFileInfo;
        public string Name => "appearanceBuilding";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Building building = extraction.Building;
            // A missing or empty appearance list gives one "not found" error, and no
            // per-appearance checks are made.
            if (building.Appearance == null || building.Appearance.Elements.Count == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), building.AddIDText());
                return;
            }
            List<SingleInnerClassNodeProperty<Gml.Appearance>> appearances = building.Appearance.Elements;
            for (int j = 0; j < appearances.Count; j++)
            {
                Gml.Appearance app = appearances[j].Element;
                // Only the first surface-data member of each appearance is checked; any later
                // members are ignored.
                if (app.SurfaceDataMembers.Elements.Count == 0)
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("Texture file"), building.AddIDText());
                }
                else if (app.SurfaceDataMembers.Elements[0].Element is ParameterizedTexture)
                {
                    // Cast to the base type after the type test, so the checks below only use
                    // members of AbstractTexture.
                    AbstractTexture tex = (AbstractTexture)app.SurfaceDataMembers.Elements[0].Element;
                    if (tex == null || tex.ImageURI == null)
                    {
                        output.OutputError(GeneralErrors.NotFoundMessage("Texture file"), building.AddIDText());
                    }
                    else if (tex.ImageURI.Value == string.Empty || tex.ImageURI.Value == null)
                    {
                        output.OutputError("LK_TextureFilenameEmpty".GetLocalizedWordForKey(), building.AddIDText());
                    }
                    else if (!tex.ImageURI.Value.ToLower().EndsWith(".png"))
                    {
                        output.OutputError("LK_TextureExtensionNotValid".GetLocalizedWordForKey(), building.AddIDText());
                    }
                    else
                    {
                        // The folder is the same for every appearance, so break leaves the whole
                        // loop after one error rather than repeating it for each texture.
                        if (!Directory.Exists(gmlFileInfo.DirectoryName))
                        {
                            output.OutputError($"Klasor bulunamadı : {gmlFileInfo.DirectoryName}", building.AddIDText());
                            break;
                        }
                        // The URI is joined to the GML file's folder, e.g. "tex/a.png" under
                        // "C:\data" becomes "C:\data\tex\a.png"; by .NET's Path.Combine rules, a
                        // rooted URI replaces the folder instead.
                        string filePath = Path.Combine(gmlFileInfo.DirectoryName, tex.ImageURI.Value);
                        if (!File.Exists(filePath))
                        {
                            output.OutputError(("LK_TextureFileNotInThePath").GetLocalizedWordForKey(filePath), building.AddIDText());
                        }
                    }
                }
                else
                {
                    // Reached when the first surface-data member is any type other than
                    // ParameterizedTexture.
                    output.OutputError("LK_TextureTypeError".GetLocalizedWordForKey(), building.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            gmlFileInfo = extraction.GmlFileInfo;
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Checks the block number property: it must hold exactly one value, that value must be all
    /// upper case, and it must be "-1" when the first TAKBIS identity number is -1.
    /// </summary>
    public sealed class BlockNumberPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "blockNumber";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.BlockNumber == null)
            {
                // A missing block number is reported as "not found", and the later checks are
                // skipped.
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
                return;
            }
            string value = extraction.ProjectProperties.BlockNumber[0];
            // More than one value gives a "not valid" error and stops the remaining checks.
            if (extraction.ProjectProperties.BlockNumber.Length != 1)
            {
                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                return;
            }
            // The upper-case test uses GeneralUtilities.IsAllUpperCased; a failure ends the method
            // before the TAKBIS check.
            if (!GeneralUtilities.IsAllUpperCased(value))
            {
                output.OutputError(GeneralErrors.NotUpperCaseMessage(Name), extraction.Building.AddIDText());
                return;
            }
            else if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null)
            {
                // Only a first TAKBIS number of -1 leads to a check, so a number of 0 or any other
                // value adds no rule here.
                if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] != 0)
                {
                    if (extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] == -1)
                    {
                        if (value != "-1")
                            output.OutputError("LK_TakbisBlockNumberMinusOne".GetLocalizedWordForKey(), extraction.Building.AddIDText());
                    }
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Compares the building's block number with the AdaNo value from the database information.
    /// </summary>
    public sealed class BlockNumberDatabaseValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Filled from the database on each CityModelExtraction call; the comparison only runs when
        /// this is not null.
        /// </summary>
        string blockNumberDB = null;
        public string Name => "blockNumber";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // A block number of "-1" is not compared. Any other value is compared as an exact
            // string, so "12" against "012" is reported as unequal.
            if (extraction.ProjectProperties.BlockNumber != null && extraction.ProjectProperties.BlockNumber[0] != "-1")
            {
                if (extraction.ProjectProperties.BlockNumber[0] != blockNumberDB)
                {
                    output.OutputError(GeneralErrors.NotEqualWithDB(extraction.ProjectProperties.BlockNumber[0], blockNumberDB, Name), extraction.Building.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            blockNumberDB = extraction.BuildingExtraction.DatabaseInformation.AdaNo;
            // With no database value there is nothing to compare, so the building passes this rule
            // silently.
            if (blockNumberDB == null)
                return;
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Counts the building's boundary surfaces by type and checks the counts: one roof, and for
    /// buildings whose buildingType attribute is 1001 at least three walls and exactly one ground
    /// surface.
    /// </summary>
    public sealed class BoundedByContentValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByContent";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Building building = extraction.Building;
            int RoofCount = 0;
            int WallCount = 0;
            int GroundCount = 0;
            int OuterFloorCount = 0;
            // When the building has no boundary surfaces at all, none of the count checks run and
            // no error is written.
            if (building.BoundedBys != null && building.BoundedBys.Elements != null)
            {
                List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> elements = building.BoundedBys.Elements;
                for (int j = 0; j < elements.Count; j++)
                {
                    // Each surface adds to the first count whose type it matches. Any surface of
                    // another type is reported by its GML local name and not counted.
                    if (elements[j].Element is Gml.RoofSurface)
                    {
                        RoofCount++;
                    }
                    else if (elements[j].Element is WallSurface)
                    {
                        WallCount++;
                    }
                    else if (elements[j].Element is GroundSurface)
                    {
                        GroundCount++;
                    }
                    else if (elements[j].Element is OuterFloorSurface)
                    {
                        OuterFloorCount++;
                    }
                    else
                    {
                        output.OutputError("LK_InvalidSurfaceType".GetLocalizedWordForKey(new string[] { elements[j].Element.GmlLocalName, "GroundSurface, WallSurface, RoofSurface and OuterFloorSurface" }), building.AddIDText());
                    }
                }
                // A roof count other than one is accepted when there is at least one
                // OuterFloorSurface, e.g. 2 roofs and 1 outer floor passes but 2 roofs and 0 outer
                // floors fails.
                if (RoofCount != 1)
                {
                    if (OuterFloorCount == 0)
                    {
                        output.OutputError(
                            "LK_PhotoRoofSurfaceCountError".GetLocalizedWordForKey(RoofCount.ToString()), building.AddIDText());
                    }
                }
                // Only the first attribute named "buildingType" is read; when it is missing, the
                // wall and ground checks are skipped.
                List<IntAttribute> buildingTypes = GeneralUtilities.FilterByName(building.IntAttributes, "buildingType");
                if (buildingTypes != null && buildingTypes.Count != 0 && buildingTypes[0].Value == 1001L)
                {
                    // Three walls is the minimum here, e.g. 2 walls gives an error that names the
                    // count.
                    if (WallCount < 3)
                    {
                        output.OutputError("LK_WallCountCheck".GetLocalizedWordForKey(WallCount.ToString()), building.AddIDText());
                    }
                    if (GroundCount != 1)
                    {
                        output.OutputError("LK_GroundCountCheck".GetLocalizedWordForKey(GroundCount.ToString()), building.AddIDText());
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// For each boundary surface, runs the shared polygon ID and linear ring ID checks on its LOD2
    /// multi-surface.
    /// </summary>
    public sealed class BoundedBysIDValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByIDs";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.BoundedBys == null || extraction.Building.BoundedBys.Elements == null)
                return;
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> elements = extraction.Building.BoundedBys.Elements;
            for (int i = 0; i < elements.Count; i++)
            {
                // Both checks get the same building ID text, so their errors point to the building
                // and not to a single surface.
                GeneralSurfaceControls.PolygonIDControl(extraction.Building.AddIDText(), elements[i].Element, output);
                GeneralSurfaceControls.LinearRingIDControl(elements[i].Element.Lod2MultiSurface.Element, output, extraction.Building.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Runs the shared surface-name check on each boundary surface of the building.
    /// </summary>
    public sealed class BoundedBysNamesValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "boundedByNames";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.Building.BoundedBys == null || extraction.Building.BoundedBys.Elements == null)
                return;
            List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> elements = extraction.Building.BoundedBys.Elements;
            for (int j = 0; j < elements.Count; j++)
            {
                // Null entries in the list are skipped, not reported.
                if (elements[j].Element == null) continue;
                GeneralSurfaceControls.ControlSurfaceName(elements[j].Element, output, extraction.Building.AddIDText());
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Checks that the building type has exactly one value taken from the BuildingType code list,
    /// and that it agrees with the group code inside the construction ID.
    /// </summary>
    public sealed class BuildingTypePropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name => "buildingType";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.BuildingType == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
                return;
            }
            long type = extraction.ProjectProperties.BuildingType[0];
            // More than one value gives the "more than one" error, and the code-list and
            // group-code checks are not made.
            if (extraction.ProjectProperties.BuildingType.Length != 1)
            {
                output.OutputError(GeneralErrors.MoreThanOneError(Name), extraction.Building.AddIDText());
            }
            else
            {
                if (!BuildingType.Values.Contains(type))
                {
                    output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.Building.AddIDText());
                }
                // The group-code rule only applies when the construction ID holds a '-' and splits
                // into exactly two parts, e.g. "123-4"; "1-2-3" is not checked.
                if (extraction.ProjectProperties.ConstructionID != null && extraction.ProjectProperties.ConstructionID[0].Contains("-"))
                {
                    string[] values = extraction.ProjectProperties.ConstructionID[0].Split('-');
                    if (values.Length == 2)
                    {
                        string groupCode = values[1];
                        // The group code is the text after the '-'. Only its first character is
                        // tested: a letter requires type 1001 ("123-A") and a digit requires type
                        // 1002 ("123-4"), while a leading space is always an error.
                        if (char.IsWhiteSpace(groupCode[0]))
                        {
                            output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                        }
                        if (char.IsLetter(groupCode[0]))
                        {
                            if (type != 1001L)
                                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                        }
                        if (char.IsNumber(groupCode[0]))
                        {
                            if (type != 1002L)
                                output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Checks the construction ID's format and compares it with the TAKBIS number, the tender, city
    /// and district references, and the GML file name.
    /// </summary>
    public sealed class ConstructionIDPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// These four properties are copied by the CityModelExtraction overload and must be set
        /// before the BuildingExtraction overload runs.
        /// </summary>
        private string TenderRef { get; set; }
        private string CityRef { get; set; }
        private string DistrictRef { get; set; }
        private string FileName { get; set; }
        public string Name => "constructionID";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            if (extraction.ProjectProperties.ConstructionID == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.Building.AddIDText());
            }
            else
            {
                string value = extraction.ProjectProperties.ConstructionID[0];
                // More than one value is reported as a duplicate, and no format checks are made on
                // it.
                if (extraction.ProjectProperties.ConstructionID.Length != 1)
                {
                    output.OutputError(GeneralErrors.DuplicateValueMessage(Name), extraction.Building.AddIDText());
                }
                else
                {
                    if (!value.Contains("-"))
                    {
                        output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                        return;
                    }
                    string[] items = value.Split('-');
                    if (items.Length < 2)
                    {
                        output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                        return;
                    }
                    else
                    {
                        int number;
                        // A numeric second part is accepted as it is. A non-numeric one must be
                        // upper case, e.g. "34-AB" passes and "34-ab" fails; in both cases the
                        // checks go on.
                        if (!int.TryParse(items[1], out number))
                        {
                            if (!GeneralUtilities.IsAllUpperCased(items[1]))
                            {
                                output.OutputError(GeneralErrors.NotUpperCaseMessage(Name), extraction.Building.AddIDText());
                            }
                        }
                        if (extraction.ProjectProperties.TakbisPropertyIdentityNumber != null)
                        {
                            long takbisProperty = extraction.ProjectProperties.TakbisPropertyIdentityNumber[0];
                            // A TAKBIS number of -1 needs at least three parts equal to CityRef,
                            // DistrictRef and TenderRef in that order, e.g. "06-12-7" with refs
                            // "06", "12" and "7".
                            if (takbisProperty == -1)
                            {
                                if (items.Length < 3 || items[0] != CityRef || items[1] != DistrictRef || items[2] != TenderRef)
                                {
                                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                                }
                            }
                            else
                            {
                                // Otherwise the first part must match the number's plain decimal
                                // text, e.g. TAKBIS 4521 needs "4521-…", and "04521-…" fails.
                                if (takbisProperty.ToString() != items[0])
                                {
                                    output.OutputError("LK_BuildingTakbisIDConstructionIDNotSuit".GetLocalizedWordForKey(), extraction.Building.AddIDText());
                                }
                            }
                        }
                        // With an underscore, the text before the first '_' minus its first two
                        // characters must equal the whole ID, e.g. "F-34-A_x.gml" gives "F-34-A",
                        // then "34-A".
                        if (FileName.Contains("_"))
                        {
                            if (FileName.Split('_')[0].Substring(2) != value)
                            {
                                output.OutputError("LK_BuildingFilenameConstructionIDNotSuit".GetLocalizedWordForKey(), extraction.Building.AddIDText());
                            }
                        }
                        else
                        {
                            // Without an underscore, the first two and last four characters are
                            // dropped, e.g. "F-34-A.gml" (length 10) gives Substring(2, 4) =
                            // "34-A".
                            if (FileName.Substring(2, FileName.Length - 6) != value)
                            {
                                output.OutputError("LK_BuildingFilenameConstructionIDNotSuit".GetLocalizedWordForKey(), extraction.Building.AddIDText());
                            }
                        }
                    }
                }
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            TenderRef = extraction.PhotoUIInformations.TenderRef;
            CityRef = extraction.PhotoUIInformations.CityRef;
            DistrictRef = extraction.PhotoUIInformations.DistrictRef;
            FileName = extraction.GmlFileInfo.Name;
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Checks that the GML file name starts with "F-" followed by the construction ID and ends with
    /// ".gml".
    /// </summary>
    public sealed class FileNameValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// The file name, without its folder, is set by the CityModelExtraction overload.
        /// </summary>
        string filename;
        public string Name => "File Name";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // With no construction ID there is nothing to compare, so the rule is skipped.
            if (extraction.ProjectProperties.ConstructionID != null)
            {
                // Both tests are case-sensitive, e.g. ID "34-A" accepts "F-34-A.gml" and
                // "F-34-A_2.gml" but rejects "f-34-A.gml" and "F-34-A.GML".
                if (!(filename.StartsWith("F-" + extraction.ProjectProperties.ConstructionID[0]) && filename.EndsWith(".gml")))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), extraction.Building.AddIDText());
                }
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            filename = extraction.GmlFileInfo.Name;
            Validate(extraction.BuildingExtraction, output);
        }
    }

    /// <summary>
    /// Merges the LOD0 roof-edge polygons and the LOD0 footprint polygons into one geometry each,
    /// then checks that both have the same area and the same bounding-box size.
    /// </summary>
    public sealed class FootPrintRoofEdgeSuitabilityValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        int Epsg;
        /// <summary>
        /// A raw EPSG string from the photo UI settings; it must parse as an integer, or the check
        /// is skipped.
        /// </summary>
        string EPSGCode;
        public string Name => "FootPrintRoofEdgeSuitability";

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            // When a geometry is missing or the EPSG code is not numeric, the check is skipped and
            // nothing is written.
            if (!CheckAndLoadVariables(extraction.Building))
                return;
            var ucatP = GetMergedPolygon(extraction.Building.Lod0RoofEdge.Element);
            var hedefPrj = GetMergedPolygon(extraction.Building.Lod0FootPrint.Element);
            // Each of the three differences must stay within 0.0001, e.g. areas of 100.00005 and
            // 100 pass. Shapes with the same area and the same box size but different outlines
            // also pass.
            if (Math.Abs(ucatP.Area - hedefPrj.Area) > 0.0001 || Math.Abs(ucatP.EnvelopeInternal.Height - hedefPrj.EnvelopeInternal.Height) > 0.0001 || Math.Abs(ucatP.EnvelopeInternal.Width - hedefPrj.EnvelopeInternal.Width) > 0.0001)
            {
                output.OutputError("LK_FootPrintRoofEdgeError".GetLocalizedWordForKey(), extraction.Building.AddIDText());
            }
        }
        /// <summary>
        /// Projects each surface's exterior ring onto the X–Z plane, builds a NetTopologySuite
        /// polygon from it, and unions all of these into one geometry.
        /// </summary>
        private NetTopologySuite.Geometries.Geometry GetMergedPolygon(MultiSurface ms)
        {
            var surface = ms.SurfaceMembers.Elements;
            var groupRings = new List<NetTopologySuite.Geometries.Polygon>();
            for (int j = 0; j < surface.Count; j++)
            {
                // Each surface member is taken as a Gml.Polygon. Only its exterior ring is used,
                // so interior rings (holes) are not part of the merged shape.
                var surAsPoly = surface[j].Element as Gml.Polygon;
                var ring = new List<NetTopologySuite.Geometries.Coordinate>();
                var locstmp = surAsPoly.Exterior.Element.Points.Elements;
                for (var i = 0; i < locstmp.Count; i++)
                {
                    // Y is dropped and Z becomes the second axis, so the envelope "Height"
                    // compared above is the Z extent.
                    ring.Add(new NetTopologySuite.Geometries.Coordinate(locstmp[i].Element.Pos.Value.X, locstmp[i].Element.Pos.Value.Z));
                }

                // NetTopologySuite's LinearRing needs a closed point list, with the first point
                // equal to the last, so each exterior ring must already be closed in the GML.
                groupRings.Add(new NetTopologySuite.Geometries.Polygon(new NetTopologySuite.Geometries.LinearRing(ring.ToArray())));
            }
            // CascadedPolygonUnion merges overlapping or touching parts, so the area of shared
            // regions is counted once.
            var cascUnion = new CascadedPolygonUnion(groupRings.ToArray());

            return cascUnion.Union();
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            EPSGCode = extraction.PhotoUIInformations.EPSGCode;
            Validate(extraction.BuildingExtraction, output);
        }

        /// <summary>
        /// Checks that both LOD0 geometries exist and parses EPSGCode into Epsg as a side effect; a
        /// false result means the building is not checked.
        /// </summary>
        bool CheckAndLoadVariables(Building building)
        {
            if (building.Lod0FootPrint == null || building.Lod0FootPrint.Element == null)
            {
                return false;
            }
            if (building.Lod0RoofEdge == null || building.Lod0RoofEdge.Element == null)
            {
                return false;
            }
            if (!int.TryParse(EPSGCode, out Epsg))
            {
                return false;
            }
            return true;
        }
    }
}
