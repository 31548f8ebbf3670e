/*
 * One XML localization entry: a key attribute with TR and EN text elements.
 */
using System.Xml.Serialization;

namespace UI.Localization
{
	public sealed class LocalizableItem
	{
		[XmlAttribute(AttributeName = "key")]
		public string Key = "";

		[XmlElement]
		public string TR = "";

		[XmlElement]
		public string EN = "";
	}
}
