/*
 * Converts between ColorPlusOpacity values and text of three or four whitespace-separated numbers:
 * red, green, blue, then an optional opacity. It reads from a string or from an XML node's inner
 * text and uses invariant culture in both directions. Reading accepts a missing fourth value, but
 * writing always emits four, so a three-value input is written back with an explicit opacity.
 */
using System;
using System.Globalization;
using System.Xml;
using Gml.Parsers;

namespace Gml
{
	#region ColorPlusOpacityParser

	/// <summary>
	/// CityGML ColorWithOpacityParser class
	/// </summary>
	public sealed class ColorPlusOpacityParser : INodeParser<ColorPlusOpacity>
	{
		#region ColorPlusOpacityParser's singleton

		/// <summary>
		/// Shared stateless instance; the private constructor keeps it the only one.
		/// </summary>
		public static readonly ColorPlusOpacityParser Instance = new ColorPlusOpacityParser();

		private ColorPlusOpacityParser()
		{
		}

		#endregion

		#region The interface implementation

		public string ToString(ColorPlusOpacity value)
		{
			return value.R.ToString(CultureInfo.InvariantCulture) + " " + value.G.ToString(CultureInfo.InvariantCulture) + " " + value.B.ToString(CultureInfo.InvariantCulture) + " " + value.A.ToString(CultureInfo.InvariantCulture);
		}

		public ColorPlusOpacity FromString(string s)
		{
			string[] valueParts = s.SplitWhiteSpace();

			// With fewer than three parts the indexing throws. With exactly three, opacity
			// defaults to 1.0, so "0.2 0.4 0.6" gives A = 1.0. Parts beyond the fourth are
			// ignored.
			return new ColorPlusOpacity(Double.Parse(valueParts[0], CultureInfo.InvariantCulture),
										Double.Parse(valueParts[1], CultureInfo.InvariantCulture),
										Double.Parse(valueParts[2], CultureInfo.InvariantCulture),
										valueParts.Length > 3 ? Double.Parse(valueParts[3], CultureInfo.InvariantCulture) : 1.0);
		}

		public ColorPlusOpacity FromNode(XmlNode node)
		{
			string[] valueParts = node.InnerText.SplitWhiteSpace();

			return new ColorPlusOpacity(Double.Parse(valueParts[0], CultureInfo.InvariantCulture),
										Double.Parse(valueParts[1], CultureInfo.InvariantCulture),
										Double.Parse(valueParts[2], CultureInfo.InvariantCulture),
										valueParts.Length > 3 ? Double.Parse(valueParts[3], CultureInfo.InvariantCulture) : 1.0);
		}

		public void ToNode(XmlNode node, ColorPlusOpacity value)
		{
			node.InnerText = value.R.ToString(CultureInfo.InvariantCulture) + " " + value.G.ToString(CultureInfo.InvariantCulture) + " " + value.B.ToString(CultureInfo.InvariantCulture) + " " + value.A.ToString(CultureInfo.InvariantCulture);
		}

		#endregion
	}

	#endregion
}
