/*
 * Loads and saves objects through XmlSerializer. extraTypes lists further types the serializer
 * must know, such as derived types held in members of a base type.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace CityGmlParser.Standards.W3C.Xml.Core
{
    /// <summary>
    /// Base of the objects that are kept in XML files through <see cref="XmlSerializer"/>.
    /// </summary>
    public abstract class XmlSerializableObject
    {
        public static T LoadFromFile<T>(string fileFullName, Type[] extraTypes) where T : XmlSerializableObject
        {
            using (var stream = File.OpenRead(fileFullName))
            {
                return LoadFromStream<T>(stream, extraTypes);
            }
        }

        public static T LoadFromStream<T>(Stream stream, Type[] extraTypes) where T : XmlSerializableObject
        {
            return (T)new XmlSerializer(typeof(T), extraTypes).Deserialize(stream);
        }

        public void SaveToFile(string fileFullName, Type[] extraTypes)
        {
            using (var stream = File.Create(fileFullName))
            {
                // Serializes with the runtime type rather than the declared base, so derived
                // fields are written; loading the file back needs that same type as T.
                new XmlSerializer(GetType(), extraTypes).Serialize(stream, this);
            }
        }
    }
}
