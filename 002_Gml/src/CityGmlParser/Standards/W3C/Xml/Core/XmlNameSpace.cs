/*
 * An XML namespace as a prefix and a URI, with value equality: two instances are equal when both
 * strings match. The == operator follows Equals and handles null.
 */
namespace CityGmlParser.Standards.W3C.Xml.Core
{
    /// <summary>
    /// An XML namespace: its prefix (NameSpace) and its URI.
    /// </summary>
    public sealed class XmlNameSpace
    {
        public static readonly XmlNameSpace Empty = new XmlNameSpace(string.Empty, string.Empty);

        public readonly string NameSpace;

        public readonly string URI;

        public XmlNameSpace(string nameSpace, string uri)
        {
            NameSpace = nameSpace;
            URI = uri;
        }

        public override bool Equals(object obj)
        {
            var other = obj as XmlNameSpace;
            // The as cast yields null for objects of other types, so any comparison with them is
            // false.
            return !ReferenceEquals(other, null) && other.NameSpace == NameSpace && other.URI == URI;
        }

        public override int GetHashCode()
        {
            return NameSpace.GetHashCode() ^ URI.GetHashCode();
        }

        public static bool operator ==(XmlNameSpace left, XmlNameSpace right)
        {
            // Two nulls are equal; a null against a non-null value is not.
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(XmlNameSpace left, XmlNameSpace right)
        {
            return !(left == right);
        }
    }
}
