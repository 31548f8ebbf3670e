/*
 * Holds a list of validation rules that is loaded from and saved to XML through the base-class
 * helpers, passing the same list of extra types each time. Default and Current are shared static
 * slots for containers, and nothing here assigns them.
 */
using CityGmlParser.Standards.W3C.Xml.Core;
using System;
using System.Collections.Generic;
using System.IO;

namespace Gml.Validation
{
    public class ValidationRuleContainer : XmlSerializableObject
    {
        /// <summary>
        /// Concrete rule types and LodMask, passed on every load and save so rules held as
        /// ValidationRule can be written and read back as their own types.
        /// </summary>
        private static Type[] XmlSerializationExtraTypes = new Type[] {
            typeof(ValidationRule),
            typeof(VertexCountValidationRule),
            typeof(DimensionValidationRule),
            typeof(LodMask),
        };

        public List<ValidationRule> Rules = new List<ValidationRule>();

        public static ValidationRuleContainer Default;

        public static ValidationRuleContainer Current;

        public static ValidationRuleContainer LoadFromFile(string fileFullName)
        {
            return LoadFromFile<ValidationRuleContainer>(fileFullName, XmlSerializationExtraTypes);
        }

        public static ValidationRuleContainer LoadFromStream(Stream stream)
        {
            return LoadFromStream<ValidationRuleContainer>(stream, XmlSerializationExtraTypes);
        }

        public void SaveToFile(string fileFullName)
        {
            SaveToFile(fileFullName, XmlSerializationExtraTypes);
        }
    }
}
