/*
 * Converts between Color values and text made of three whitespace-separated numbers in red, green,
 * blue order. It reads from a string or from an XML node's inner text, and writes with invariant
 * culture so decimals use "." under any locale.
 */
using System;
using System.Globalization;
using System.Xml;
using Gml.Parsers;

namespace Gml
{
	#region ColorParser

	/// <summary>
	/// CityGML ColorParser class
	/// </summary>
	public sealed class ColorParser : INodeParser<Color>
	{
		#region ColorParser's singleton

		/// <summary>
		/// Shared stateless instance; the private constructor keeps it the only one.
		/// </summary>
		public static readonly ColorParser Instance = new ColorParser();

		private ColorParser()
		{
		}

		#endregion

		#region The interface implementation

		public string ToString(Color value)
		{
			return value.R.ToString(CultureInfo.InvariantCulture) + " " + value.G.ToString(CultureInfo.InvariantCulture) + " " + value.B.ToString(CultureInfo.InvariantCulture);
		}

		public Color FromString(string s)
		{
			// With fewer than three parts the indexing below throws. Parts after the third are
			// ignored, so "0.5 0.25 1 0.8" still gives red 0.5, green 0.25 and blue 1.
			string[] valueParts = s.SplitWhiteSpace();

			return new Color(Double.Parse(valueParts[0], CultureInfo.InvariantCulture),
							 Double.Parse(valueParts[1], CultureInfo.InvariantCulture),
							 Double.Parse(valueParts[2], CultureInfo.InvariantCulture));
		}

		public Color FromNode(XmlNode node)
		{
			string[] valueParts = node.InnerText.SplitWhiteSpace();

			return new Color(Double.Parse(valueParts[0], CultureInfo.InvariantCulture),
							 Double.Parse(valueParts[1], CultureInfo.InvariantCulture),
							 Double.Parse(valueParts[2], CultureInfo.InvariantCulture));
		}

		public void ToNode(XmlNode node, Color value)
		{
			node.InnerText = value.R.ToString(CultureInfo.InvariantCulture) + " " + value.G.ToString(CultureInfo.InvariantCulture) + " " + value.B.ToString(CultureInfo.InvariantCulture);
		}

		#endregion
	}

	#endregion
}
