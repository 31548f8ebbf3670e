/*
 * Counts the vertices of every document object of one configured type at one level of detail, and
 * adds a localized warning when the count falls outside optional inclusive bounds. Validate
 * resolves the type from TypeNameSpace and TypeName, asks each object for its count, and compares
 * it with MinVertexCount and MaxVertexCount, either of which may be null to turn that side off.
 */
using CityGmlParser.Standards.OGC.FirstVersion.Localization;
using System.Xml;

namespace Gml.Validation
{
    public class VertexCountValidationRule : ValidationRule
    {
        /// <summary>
        /// Leaves both bounds null, so a rule built this way warns about nothing until they are
        /// set.
        /// </summary>
        public VertexCountValidationRule() : this(null, null) { }

        public VertexCountValidationRule(long? minVertexCount, long? maxVertexCount)
        {
            MinVertexCount = minVertexCount;
            MaxVertexCount = maxVertexCount;
        }

        /// <summary>
        /// Joined with a dot to TypeName to form the full class name looked up in this rule's
        /// assembly.
        /// </summary>
        public string TypeNameSpace;
        public string TypeName;
        public long? MinVertexCount;
        public long? MaxVertexCount;
        public LodMask Lod;

        private static LocalizedString PointCountMinValueWarningStringTemplate = new LocalizedString {
            { Language.Turkish, "$ValidationObjectTypeName$ (Nokta sayısı($VertexCount$) minimum değerden($MinVertexCount$) daha küçük.)" },
            { Language.English, "$ValidationObjectTypeName$ (Point count($VertexCount$) is smaller than minimum point count($MinVertexCount$).)" }
        };

        private static LocalizedString PointCountMaxValueWarningStringTemplate = new LocalizedString {
            { Language.Turkish, "$ValidationObjectTypeName$ (Nokta sayısı($VertexCount$) maksimum değerden($MaxVertexCount$) daha büyük.)" },
            { Language.English, "$ValidationObjectTypeName$ (Point count($VertexCount$) is larger than maximum point count($MaxVertexCount$).)" }
        };

        public override void Validate(IGmlDocument document, GmlDeserializationInformation deserializationInformation)
        {
            var objects = document.FindDocumentObjectsOfType(GetType().Assembly.GetType(TypeNameSpace + "." + TypeName));
            foreach (AbstractGML validationObject in objects)
            {
                XmlNode xmlNode = deserializationInformation.GetXmlNode(validationObject);
                // The count starts null and CalculateVertexCount fills it by reference; objects
                // whose count stays null are skipped.
                int? vertexCount = null;
                validationObject.CalculateVertexCount(Lod, ref vertexCount);
                if (vertexCount != null)
                {
                    // Bounds are inclusive and checked independently: with minimum 4 and maximum
                    // 100, a count of 3 gives one minimum warning and 100 gives none; if the
                    // minimum exceeds the maximum, one count can raise both warnings.
                    if (MinVertexCount != null && vertexCount.Value < MinVertexCount.Value)
                    {
                        string errorDescription = new TemplatedLocalizedString(PointCountMinValueWarningStringTemplate)
                            {
                            { "$VertexCount$", vertexCount.Value.ToString() },
                            { "$MinVertexCount$", MinVertexCount.Value.ToString() },
                            { "$ValidationObjectTypeName$", validationObject.GetType().Name }
                            };
                        deserializationInformation.AddWarning(errorDescription, xmlNode);
                    }

                    if (MaxVertexCount != null && vertexCount.Value > MaxVertexCount.Value)
                    {
                        string errorDescription = new TemplatedLocalizedString(PointCountMaxValueWarningStringTemplate)
                            {
                            { "$VertexCount$", vertexCount.Value.ToString() },
                            { "$MaxVertexCount$", MaxVertexCount.Value.ToString() },
                            { "$ValidationObjectTypeName$", validationObject.GetType().Name }
                            };
                        deserializationInformation.AddWarning(errorDescription, xmlNode);
                    }
                }
            }
        }
    }
}
