/*
 * Singleton that maps an XML element to a Gml class by the element's local name and constructs it
 * with the owning document.
 */
using System;
using System.Reflection;
using System.Xml;
using System.Runtime.Serialization;

namespace Gml
{
    public sealed class Factory
    {
        public static readonly Factory Instance = new Factory();

        private Factory()
        {
        }

        /// <summary>
        /// Case-insensitive lookup in this assembly that returns null when no type matches.
        /// </summary>
        Type FindType(string nameSpace, string typeName)
        {
            return this.GetType().Assembly.GetType(nameSpace + "." + typeName, false, true);
        }

        /// <summary>
        /// Creates the object without running any constructor, so its readonly property fields stay
        /// null.
        /// </summary>
        static T CreateSafeUninitializedInstance<T>(Type type)
        {
            return (T)FormatterServices.GetSafeUninitializedObject(type);
        }

        /// <summary>
        /// For gml:LinearRing the local name LinearRing resolves to Gml.LinearRing; the prefix is
        /// ignored and case does not matter. A type without a matching one-argument constructor
        /// makes Activator throw, and a type not assignable to T yields null.
        /// </summary>
        public T CreateInstance<T>(XmlNode node, IGmlDocument ownerDocument) where T : AbstractGmlNodeObject
        {
            Type type = this.GetType().Assembly.GetType("Gml." + node.LocalName, false, true);

            if (type != null)
            {
                return Activator.CreateInstance(type, ownerDocument) as T;
            }
            else
            {
                Console.WriteLine("Could Not Find Type:Gml." + node.LocalName);
                return null;
            }
        }
    }
}
