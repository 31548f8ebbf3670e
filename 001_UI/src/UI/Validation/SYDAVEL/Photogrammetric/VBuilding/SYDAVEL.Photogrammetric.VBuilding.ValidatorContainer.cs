/*
 * Checks one building of a city model against a set of rules and reports each problem to an
 * IValidationOutput. The validators defined here check the stated height against the surface
 * geometry, the building name against a fixed prefix plus block and parcel numbers, and terrain
 * intersection points against the model's bounding envelope. Each accepts a CityModelExtraction
 * and forwards its BuildingExtraction to the building overload. ValidatorContainer runs a fixed
 * list, then database validators only when a parcel row was found, then F2023-only validators. It
 * catches each validator's exception so that the rest still run.
 */
using System;
using System.Collections.Generic;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuilding
{
    /// <summary>
    /// Checks that measuredHeight exists and uses metres. When boundary surfaces exist, it also
    /// checks that the height agrees within 0.05 with the highest Y coordinate of the roof and
    /// outer floor surfaces of the building and its outer installations.
    /// </summary>
    public sealed class MeasuredHeightPropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                // Used in the not-found and not-valid messages, and by ValidatorContainer to label
                // an exception thrown here.
                return "bldg:measuredHeight";
            }
            
        }

        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {

            if (extraction.Building.MeasuredHeight == null || extraction.Building.MeasuredHeight.Value == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), Utility.GeneralUtilities.AddIDText(extraction.Building));
            }
            else
            {
                // A missing or wrong unit is reported but does not stop the height checks below.
                if(String.IsNullOrEmpty(extraction.Building.MeasuredHeight.Value.Uom))
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("measuredHeight Uom"), Utility.GeneralUtilities.AddIDText(extraction.Building));
                }
                else
                {
                    // Trimmed and lowercased, so " M " passes while "cm" or "meter" fail.
                    if(!extraction.Building.MeasuredHeight.Value.Uom.Trim().ToLower().Equals("m"))
                    {
                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_MeasuredHeightUomError"), Utility.GeneralUtilities.AddIDText(extraction.Building));
                    }
                }
                
                double value = extraction.Building.MeasuredHeight.Value.Value;
                // NaN ends the check here, since there is no number to compare with the geometry.
                if(double.IsNaN(value))
                {
                    output.OutputError(GeneralErrors.NotValidMessage(Name), Utility.GeneralUtilities.AddIDText(extraction.Building));
                }
                else
                {
                    // Without boundary surfaces no geometric comparison is made, and nothing is
                    // reported for it.
                    if(extraction.Building.BoundedBys != null && extraction.Building.BoundedBys.Elements != null)
                    {
                        List<Gml.SingleInnerClassNodeProperty<Gml.AbstractBoundarySurface>> bsList = extraction.Building.BoundedBys.Elements;
                        // Starts at 0, so when no points are found zMax stays 0 and any height
                        // above 0.05 is reported as a mismatch; negative coordinates never raise
                        // it.
                        double zMax = 0;
                        for(int i = 0; i < bsList.Count; i++)
                        {
                            // Only roof and outer floor surfaces count. Their Lod2MultiSurface is
                            // read directly, so a surface without one throws, and
                            // ValidatorContainer reports that as an exception of this validator.
                            if(bsList[i].Element is Gml.RoofSurface || bsList[i].Element is Gml.OuterFloorSurface)
                            {
                                List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> surfaceList = bsList[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                                for (int j = 0; j < surfaceList.Count; j++)
                                {
                                    List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D> points = Utility.GeneralUtilities.GetPointsOfSurface(surfaceList[j].Element);
                                    for (int k = 0; k < points.Count; k++)
                                    {
                                        if (zMax < points[k].Y)
                                            zMax = points[k].Y;
                                    }
                                }
                            }
                        }
                        
                        // Outer installations feed the same maximum, so an installation rising
                        // above the roof raises zMax.
                        if(extraction.Building.OuterBuildingInstallations != null && extraction.Building.OuterBuildingInstallations.Elements.Count > 0)
                        {
                            List<Gml.SingleInnerClassNodeProperty<Gml.BuildingInstallation>> outerBISList = extraction.Building.OuterBuildingInstallations.Elements;
                            for (int outerBISi = 0; outerBISi < outerBISList.Count; outerBISi++)
                            {
                                Gml.BuildingInstallation outerBIS = outerBISList[outerBISi].Element;
                                if (outerBIS.BoundedBys != null && outerBIS.BoundedBys.Elements != null)
                                {
                                    // bsList is reused for each installation's surfaces once the
                                    // building's own list has been scanned.
                                    bsList = outerBIS.BoundedBys.Elements;
                                    for (int i = 0; i < bsList.Count; i++)
                                    {
                                        if (bsList[i].Element is Gml.RoofSurface || bsList[i].Element is Gml.OuterFloorSurface)
                                        {
                                            List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> surfaceList = bsList[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                                            for (int j = 0; j < surfaceList.Count; j++)
                                            {
                                                List<CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D> points = Utility.GeneralUtilities.GetPointsOfSurface(surfaceList[j].Element);
                                                for (int k = 0; k < points.Count; k++)
                                                {
                                                    if (zMax < points[k].Y)
                                                        zMax = points[k].Y;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }

                        // Example: measuredHeight 12.00 with zMax 12.04 passes; with zMax 12.06
                        // the difference 0.06 exceeds the tolerance, and both numbers go into the
                        // message.
                        if (Math.Abs(zMax - value) > 0.05)
                        {
                            output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_MeasuredHeightNotMatchGeometricData", value.ToString(), zMax.ToString()), Utility.GeneralUtilities.AddIDText(extraction.Building));
                        }
                    }
                }
            }
                
            
        }

        /// <summary>
        /// Forwards only the building extraction; nothing from the model itself is read.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            this.Validate(extraction.BuildingExtraction, output);
        }


    }

    /// <summary>
    /// Checks that the first name starts with namePrefix and then encodes block and parcel as
    /// prefix + block + "-" + parcel, or is exactly prefix + "-1--1" when the property identity
    /// number is -1.
    /// </summary>
    public sealed class NamePropertyValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "name";
            }

        }

        /// <summary>
        /// Matched with StartsWith, so case matters; it ends in '_', which the Split below relies
        /// on to cut off the prefix.
        /// </summary>
        private string namePrefix = "Fotogrametrik Bina_";


        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Gml.Building building = extraction.Building;
            // Only the first name is checked; a blank or whitespace-only first name counts as
            // missing.
            if(building.Names == null || building.Names.Values.Count == 0 || String.IsNullOrWhiteSpace(building.Names.Values[0]))
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), Utility.GeneralUtilities.AddIDText(building));
            }
            else
            {
                string value = building.Names.Values[0];
                if(!value.StartsWith(namePrefix))
                {
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", building.Names.Values[0], namePrefix + "{{blockNumber}-{parcelNumber}}"), Utility.GeneralUtilities.AddIDText(building));
                }
                else
                {
                    // -1 comes from an identity attribute of -1, or of 0, which BuildingExtraction
                    // rewrites to -1; such a building must then be named exactly prefix + "-1--1".
                    if(extraction.ProjectProperties.TakbisPropertyIdentityNumber != null && extraction.ProjectProperties.TakbisPropertyIdentityNumber[0] == -1)
                    {
                        if(value != namePrefix +"-1--1")
                        {
                            output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", building.Names.Values[0], namePrefix + "-1--1"), Utility.GeneralUtilities.AddIDText(building));
                        }
                        
                    }
                    else
                    {
                        // Example: "Fotogrametrik Bina_101-7" splits into "Fotogrametrik Bina" and
                        // "101-7", then into "101" and "7", giving block 101 and parcel 7. Only
                        // the piece after the first '_' and its first two '-' pieces are compared;
                        // anything after a second '_' or '-' is ignored.
                        string[] parcelParts = value.Split('_');
                        string[] parcelNumberParts = parcelParts[1].Split('-');
                        if (parcelNumberParts.Length > 1)
                        {
                            string name1 = parcelNumberParts[0];
                            string name2 = parcelNumberParts[1];
                            // If either the block or the parcel attribute is missing, the name is
                            // not compared at all.
                            if (extraction.ProjectProperties.BlockNumber != null && extraction.ProjectProperties.ParcelNumber != null)
                            {
                                // Block is compared before parcel, and the else-if means at most
                                // one name error; both messages show the full expected name.
                                if (name1 != extraction.ProjectProperties.BlockNumber[0])
                                {
                                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", building.Names.Values[0], namePrefix + extraction.ProjectProperties.BlockNumber[0] + "-" + extraction.ProjectProperties.ParcelNumber[0]), Utility.GeneralUtilities.AddIDText(building));
                                }
                                else if (name2 != extraction.ProjectProperties.ParcelNumber[0])
                                {
                                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", building.Names.Values[0], namePrefix + extraction.ProjectProperties.BlockNumber[0] + "-" + extraction.ProjectProperties.ParcelNumber[0]), Utility.GeneralUtilities.AddIDText(building));
                                }

                            }
                        }
                        else
                        {
                            // A name with no '-' after the prefix, such as "Fotogrametrik
                            // Bina_101", is reported with only the prefix as the expected form.
                            output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotExpectedName", building.Names.Values[0], namePrefix), Utility.GeneralUtilities.AddIDText(building));
                        }
                    }

                    
                }
                

                
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            this.Validate(extraction.BuildingExtraction, output);
        }


    }

    /// <summary>
    /// Checks that lod2TerrainIntersection exists and, when a model envelope is known, that every
    /// point of its line strings lies between that envelope's corners.
    /// </summary>
    public sealed class TerrainIntersectionValidator : IValidator<BuildingExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "lod2TerrainIntersection";
            }

        }

        /// <summary>
        /// State shared by the two overloads: set only by the CityModelExtraction overload and kept
        /// on the instance afterwards, so a model without BoundedBy leaves any earlier envelope in
        /// place. While it is null the bounds check is skipped.
        /// </summary>
        private Gml.Envelope envelope = null;


        public void Validate(BuildingExtraction extraction, IValidationOutput output)
        {
            Gml.Building building = extraction.Building;
            if(building.Lod2TerrainIntersection == null || building.Lod2TerrainIntersection.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), Utility.GeneralUtilities.AddIDText(building));
            }
            else
            {

                if (building.Lod2TerrainIntersection.Element != null)
                {

                    // With no envelope or one missing a corner, presence is the only rule checked.
                    if (envelope != null && envelope.LowerCorner != null && envelope.UpperCorner != null)
                    {
                        if (building.Lod2TerrainIntersection.Element.CurveMembers != null && building.Lod2TerrainIntersection.Element.CurveMembers.Elements != null)
                        {
                            List<Gml.SingleInnerClassNodeProperty<Gml.AbstractCurve>> curveList = building.Lod2TerrainIntersection.Element.CurveMembers.Elements;
                            for (int i = 0; i < curveList.Count; i++)
                            {
                                // Curves are read as LineStrings. Any other curve type leaves
                                // lineString null, the next line then throws, and the container
                                // reports it as an exception.
                                Gml.LineString lineString = curveList[i].Element as Gml.LineString;
                                List<Gml.SingleInnerClassNodeProperty<Gml.Point>> pointList = lineString.Points.Elements;
                                for (int j = 0; j < pointList.Count; j++)
                                {
                                    CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D currentPoint = pointList[j].Element.Pos.Value;
                                    // Fails when X or Y is below the lower corner or Z is below
                                    // it; e.g. a lower corner of (100, 200, 0) rejects the point
                                    // (99, 250, 5).
                                    if (!(currentPoint.X >= envelope.LowerCorner.Value.X && currentPoint.Y >= envelope.LowerCorner.Value.Y) || currentPoint.Z < envelope.LowerCorner.Value.Z)
                                    {
                                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_TICEnvolepeViolation"), Utility.GeneralUtilities.AddIDText(building));
                                        // Stops at the first point outside, so one building yields
                                        // at most one envelope error.
                                        return;
                                    }
                                    if (!(currentPoint.X <= envelope.UpperCorner.Value.X && currentPoint.Y <= envelope.UpperCorner.Value.Y) || currentPoint.Z > envelope.UpperCorner.Value.Z)
                                    {
                                        output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_TICEnvolepeViolation"), Utility.GeneralUtilities.AddIDText(building));
                                        return;
                                    }
                                }
                            }
                        }
                           
                    }
                    
                }
                else
                {
                    
                    output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_TerrainIntersectionMultiCurveNotFound"), Utility.GeneralUtilities.AddIDText(building));

                }
            }
                
        }

        /// <summary>
        /// The bounds check works only through this overload, since only here is the envelope taken
        /// from the model's BoundedBy.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {

            if (extraction.Model.BoundedBy != null && extraction.Model.BoundedBy.Element != null)
            {
                this.envelope = extraction.Model.BoundedBy.Element;
            }
            this.Validate(extraction.BuildingExtraction, output);
        }


    }

    /// <summary>
    /// Runs every validator for one city model in a fixed order and keeps one validator's failure
    /// from stopping the others.
    /// </summary>
    public sealed class ValidatorContainer : IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Created once per container and reused for every Validate call, so validator instance
        /// state such as TerrainIntersectionValidator's envelope lasts as long as the container.
        /// Validators run in array order, so their errors reach the output in this order.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] Validators =
        {
            new AppearanceValidator(),
            new BlockNumberPropertyValidator(),
            new BoundedByContentValidator(),
            new BoundedBysIDValidator(),
            new BoundedBysNamesValidator(),
            new BoundedBysPropertyValidator(),
            new BuildingTypePropertyValidator(),
            new ClassPropertyValidator(),
            new ConstructionIDPropertyValidator(),
            new FileNameValidator(),
            new FootPrintRoofEdgeSuitabilityValidator(),
            new GeometryExtraIdsValidator(),
            new GmlIDPropertyValidator(),
            new Lod0FootPrintTicValidator(),
            new Lod0FootPrintValidator(),
            new Lod0IDValidator(),
            new Lod0RoofEdgeValidator(),
            new Lod1IDValidator(),
            new Lod1SolidValidator(),
            new Lod2MultiSurfaceValidator(),
            new MeasuredHeightPropertyValidator(),
            new NamePropertyValidator(),
            new ParcelIntersectionValidator(),
            new ParcelNumberPropertyValidator(),
            new RedundantAttributesValidator(),
            new RoofProjectionAreaPropertyValidator(),
            new TakbisNeighbourhoodReferencePropertyValidator(),
            new TakbisPropertyIdentityNumberPropertyValidator(),
            new TenderRegistrationNumberPropertyValidator(),
            new TerrainIntersectionValidator()
        };

        /// <summary>
        /// Run only when BuildingExtraction found a parcel row.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsDB =
        {
            new BlockNumberDatabaseValidator(),
            new ParcelNumberDatabaseValidator(),
            new TakbisNeighbourhoodReferenceDatabaseValidator(),
            new TakbisPropertyIdentityNumberDatabaseValidator()
        };

        /// <summary>
        /// Run only for the F2023 project type.
        /// </summary>
        public readonly IValidator<CityModelExtraction>[] ValidatorsOnlyF2023 =
        {
            new MaksIdentityNumberValidatior()
        };

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            // Without a building nothing else runs; a single error is reported against
            // "CityModel".
            if (extraction.BuildingExtraction.Building == null)
            {
                output.OutputError(Localization.LocalizationManager.GetLocalizedWordForKey("LK_NotFound", "Architectural building"), "CityModel");
            }
            else
            {

                for (int i = 0; i < Validators.Length; i++)
                {
                    // Each call is wrapped so that an exception is reported under that validator's
                    // Name and the remaining validators still run.
                    try
                    {
                        Validators[i].Validate(extraction, output);
                    }
                    catch (Exception ex)
                    {
                        output.OutputException(ex, Validators[i].Name);
                    }

                }
                // DatabaseInformation is null when the identity number was missing or -1, no row
                // matched, or reading the row failed; in those cases the database rules are
                // skipped without any message.
                if (extraction.BuildingExtraction.DatabaseInformation != null)
                {
                    for (int i = 0; i < ValidatorsDB.Length; i++)
                    {
                        try
                        {
                            ValidatorsDB[i].Validate(extraction, output);
                        }
                        catch (Exception ex)
                        {
                            output.OutputException(ex, ValidatorsDB[i].Name);
                        }
                    }
                }

                // Independent of the database step, so both extra groups can run for the same
                // model.
                if(extraction.MaksProjectType == Utility.ValidationMaksProjectType.F2023)
                {
                    for (int i = 0; i < ValidatorsOnlyF2023.Length; i++)
                    {
                        try
                        {
                            ValidatorsOnlyF2023[i].Validate(extraction, output);
                        }
                        catch (Exception ex)
                        {
                            output.OutputException(ex, ValidatorsOnlyF2023[i].Name);
                        }
                    }
                }
            }
        }
        public string Name 
        { 
            get
            {
                // The fully qualified type name, used as this container's label in the same way
                // each validator's Name labels its exceptions above.
                return GetType().FullName;
            }
        }


    }
}
