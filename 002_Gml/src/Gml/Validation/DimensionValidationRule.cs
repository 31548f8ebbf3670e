/*
 * Checks the bounding-box size of every document object of one configured type at one level of
 * detail, and adds a localized warning for each limit it breaks. Validate resolves the type, asks
 * each object for its box under the identity matrix, then hands each axis extent to
 * ValidateDimensionLength and each pair of extents to ValidateDimensionRatio. Every limit is a
 * nullable field, and a null limit turns its check off. The box's Y extent is checked against the
 * Z limits and its Z extent against the Y limits, and the messages name the axes the same way.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;
using System.Xml;

namespace Gml.Validation
{
    public class DimensionValidationRule : ValidationRule
    {
        /// <summary>
        /// Compares one extent with one limit; isMinimumCheck picks the direction, and a value
        /// equal to the limit passes either way. Example: MinXLength 2 with an X extent of 1.5 adds
        /// a minimum-value warning, while MaxXLength 2 with the same extent adds nothing.
        /// </summary>
        private static void ValidateDimensionLength(GmlDeserializationInformation deserializationInformation, AbstractGML validationObject, XmlNode xmlNode, LodMask lod, double? ruleValue, double validationObjectValue, string dimensionName, bool isMinimumCheck)
        {
            if (ruleValue != null)
            {
                if (isMinimumCheck)
                {
                    if (validationObjectValue < ruleValue.Value)
                    {
                        string errorDescription = new TemplatedLocalizedString(DimensionLengthMinValueWarningStringTemplate)
                            {
                            { "$Lod$", lod.ToString() },
                            { "$DimensionLength$", validationObjectValue.ToString() },
                            { "$RuleValue$", ruleValue.Value.ToString() },
                            { "$ValidationObjectTypeName$", validationObject.GetType().Name },
                            { "$DimensionName$", dimensionName }
                            };
                        deserializationInformation.AddWarning(errorDescription, xmlNode);
                    }
                }
                else
                {
                    if (validationObjectValue > ruleValue.Value)
                    {
                        string errorDescription = new TemplatedLocalizedString(DimensionLengthMaxValueWarningStringTemplate)
                            {
                            { "$Lod$", lod.ToString() },
                            { "$DimensionLength$", validationObjectValue.ToString() },
                            { "$RuleValue$", ruleValue.Value.ToString() },
                            { "$ValidationObjectTypeName$", validationObject.GetType().Name },
                            { "$DimensionName$", dimensionName }
                            };
                        deserializationInformation.AddWarning(errorDescription, xmlNode);
                    }
                }
            }
        }

        /// <summary>
        /// Warns when one extent is more than ruleValue times the other, testing both quotients so
        /// the limit holds whichever side is longer; the else-if chain adds at most one warning per
        /// call. Example: limit 3 with extents 10 and 2 gives 5 and a warning in the given order,
        /// while extents 2 and 10 reach the last branch and report the reversed quotient, 5.
        /// </summary>
        private static void ValidateDimensionRatio(GmlDeserializationInformation deserializationInformation, AbstractGML validationObject, XmlNode xmlNode, LodMask lod, double? ruleValue, double numerator, double denumerator, string numeratorDimensionName, string denumeratorDimensionName)
        {
            if (ruleValue != null)
            {
                // double.Epsilon is the smallest positive double, so this catches a zero or
                // negative extent before either quotient divides by it; the zero warning only
                // appears when this ratio limit is set.
                if (numerator < double.Epsilon)
                {
                    string errorDescription = new TemplatedLocalizedString(ZeroDimensionLengthWarningStringTemplate)
                        {
                        { "$Lod$", lod.ToString() },
                        { "$ValidationObjectTypeName$", validationObject.GetType().Name },
                        { "$DimensionName$",  numeratorDimensionName }
                        };
                    deserializationInformation.AddWarning(errorDescription, xmlNode);
                }
                else if (denumerator < double.Epsilon)
                {
                    string errorDescription = new TemplatedLocalizedString(ZeroDimensionLengthWarningStringTemplate)
                        {
                        { "$Lod$", lod.ToString() },
                        { "$ValidationObjectTypeName$", validationObject.GetType().Name },
                        { "$DimensionName$",  denumeratorDimensionName }
                        };
                    deserializationInformation.AddWarning(errorDescription, xmlNode);
                }
                else if (numerator / denumerator > ruleValue.Value)
                {
                    string errorDescription = new TemplatedLocalizedString(DimensionRatioWarningStringTemplate)
                        {
                        { "$Lod$", lod.ToString() },
                        { "$ValidationObjectTypeName$", validationObject.GetType().Name },
                        { "$NumeratorDimensionName$", numeratorDimensionName },
                        { "$DenumeratorDimensionName", denumeratorDimensionName },
                        { "$DimensionRatio$", (numerator / denumerator).ToString() },
                        { "$RuleValue$", ruleValue.Value.ToString() }
                        };
                    deserializationInformation.AddWarning(errorDescription, xmlNode);
                }
                else if (denumerator / numerator > ruleValue.Value)
                {
                    string errorDescription = new TemplatedLocalizedString(DimensionRatioWarningStringTemplate)
                        {
                        { "$Lod$", lod.ToString() },
                        { "$ValidationObjectTypeName$", validationObject.GetType().Name },
                        { "$NumeratorDimensionName$", denumeratorDimensionName },
                        { "$DenumeratorDimensionName", numeratorDimensionName },
                        { "$DimensionRatio$", (denumerator / numerator).ToString() },
                        { "$RuleValue$", ruleValue.Value.ToString() }
                        };
                    deserializationInformation.AddWarning(errorDescription, xmlNode);
                }
            }
        }

        /// <summary>
        /// Unqualified class name; Validate prefixes it with "Gml." and looks it up in this rule's
        /// assembly.
        /// </summary>
        public string TypeName;
        /// <summary>
        /// Largest allowed quotient of the longer over the shorter of two extents; each ratio field
        /// feeds one ValidateDimensionRatio call.
        /// </summary>
        public double? MaxXYRatio;
        public double? MaxYZRatio;
        public double? MaxXZRatio;
        /// <summary>
        /// Inclusive extent bounds, each feeding one ValidateDimensionLength call, with the Y
        /// bounds applied to the box's Z component and the Z bounds to its Y component.
        /// </summary>
        public double? MinXLength;
        public double? MaxXLength;
        public double? MinYLength;
        public double? MaxYLength;
        public double? MinZLength;
        public double? MaxZLength;
        /// <summary>
        /// Level of detail used both to build the bounding box and in every message.
        /// </summary>
        public LodMask Lod;

        public DimensionValidationRule()
        {
        }

        /// <summary>
        /// Message templates with a Turkish and an English text each; their $-delimited
        /// placeholders are filled from the keys the check methods add.
        /// </summary>
        private static LocalizedString DimensionLengthMinValueWarningStringTemplate = new LocalizedString {
            { Language.Turkish, "$Lod$: $ValidationObjectTypeName$ ($DimensionName$) Eksen Uzunluğu($DimensionLength$) Belirtilen değerden($RuleValue$) daha küçük." },
            { Language.English, "$Lod$: $ValidationObjectTypeName$ ($DimensionName$) Dimension length($DimensionLength$) is smaller than minimum value($RuleValue$)." }
        };

        private static LocalizedString DimensionLengthMaxValueWarningStringTemplate = new LocalizedString {
            { Language.Turkish, "$Lod$: Eksen Uzunluğu($DimensionLength$) Belirtilen değerden($RuleValue$) daha büyük." },
            { Language.English, "$Lod$: Dimension length($DimensionLength$) is larger than maximum value($RuleValue$)." }
        };

        private static LocalizedString ZeroDimensionLengthWarningStringTemplate = new LocalizedString {
            { Language.Turkish, "$Lod$: $ValidationObjectTypeName$ ($DimensionName$) 0 uzunlukta boyut." },
            { Language.English, "$Lod$: $ValidationObjectTypeName$ ($DimensionName$) 0 dimension length." }
        };

        private static LocalizedString DimensionRatioWarningStringTemplate = new LocalizedString {
            { Language.Turkish, "$Lod$: $ValidationObjectTypeName$ ($NumeratorDimensionName$/$DenumeratorDimensionName($DimensionRatio$) belirtilen sınırdan($RuleValue$) daha büyük.)" },
            { Language.English, "$Lod$: $ValidationObjectTypeName$ ($NumeratorDimensionName$/$DenumeratorDimensionName($DimensionRatio$) is larger than maximum value($RuleValue$).)" }
        };

        public override void Validate(IGmlDocument document, GmlDeserializationInformation deserializationInformation)
        {
            // Resolves the class by full name in the assembly that defines this rule, so TypeName
            // must name a class directly in the Gml namespace of that assembly.
            var objects = document.FindDocumentObjectsOfType(GetType().Assembly.GetType("Gml." + TypeName));
            foreach (AbstractGML validationObject in objects)
            {
                XmlNode xmlNode = deserializationInformation.GetXmlNode(validationObject);
                // Both corners start null and CalculateBoundingBox widens them by reference; if
                // the minimum is still null afterwards, the object is skipped without a warning.
                Point3D? bboxMinimumPoint = null;
                Point3D? bboxMaximumPoint = null;

                validationObject.CalculateBoundingBox(Matrix3D.Identity, Lod, ref bboxMinimumPoint, ref bboxMaximumPoint);
                if (bboxMinimumPoint != null)
                {
                    // The corner difference gives the size along each axis, e.g. corners (0,0,0)
                    // and (4,3,10) give extents 4, 3 and 10.
                    Point3D vector = bboxMaximumPoint.Value - bboxMinimumPoint.Value;

                    ValidateDimensionLength(deserializationInformation, validationObject, xmlNode, Lod, MinXLength, vector.X, "X", true);
                    ValidateDimensionLength(deserializationInformation, validationObject, xmlNode, Lod, MaxXLength, vector.X, "X", false);
                    // vector.Y is checked against the Z limits and named Z, and the next two calls
                    // check vector.Z as Y.
                    ValidateDimensionLength(deserializationInformation, validationObject, xmlNode, Lod, MinZLength, vector.Y, "Z", true);
                    ValidateDimensionLength(deserializationInformation, validationObject, xmlNode, Lod, MaxZLength, vector.Y, "Z", false);
                    ValidateDimensionLength(deserializationInformation, validationObject, xmlNode, Lod, MinYLength, vector.Z, "Y", true);
                    ValidateDimensionLength(deserializationInformation, validationObject, xmlNode, Lod, MaxYLength, vector.Z, "Y", false);

                    // Ratios use the same mapping: XY pairs vector.X with vector.Z, YZ pairs
                    // vector.Z with vector.Y, and XZ pairs vector.X with vector.Y.
                    ValidateDimensionRatio(deserializationInformation, validationObject, xmlNode, Lod, MaxXYRatio, vector.X, vector.Z, "X", "Y");
                    ValidateDimensionRatio(deserializationInformation, validationObject, xmlNode, Lod, MaxYZRatio, vector.Z, vector.Y, "Y", "Z");
                    ValidateDimensionRatio(deserializationInformation, validationObject, xmlNode, Lod, MaxXZRatio, vector.X, vector.Y, "X", "Z");
                }
            }
        }
    }
}
