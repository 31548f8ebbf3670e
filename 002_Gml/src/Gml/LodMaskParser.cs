/*
 * Converts LodMask values to and from the integer text 0 to 4. Reading is lenient: any other
 * number, or text Convert.ToInt32 cannot parse, yields LodMask.All instead of an exception.
 * Writing maps Lod0 to Lod4 to their digits and falls back to the enum's name for anything else.
 * All is therefore written as its name and read back as All because that name does not parse as a
 * number.
 */
namespace Gml {
    using System;
    using System.Xml;

    public sealed class LodMaskParser : INodeParser<LodMask> {
        public static readonly LodMaskParser Instance = new LodMaskParser ();

        private LodMaskParser () {
        }

        /// <summary>
        /// Yields the enum name, for example "Lod2", whereas ToNode writes the digit "2".
        /// </summary>
        public string ToString (LodMask value) => value.ToString ();

        public LodMask FromString (string s) {
            try {
                // Convert.ToInt32 returns 0 for a null string, so null maps to Lod0. Values such
                // as "7" or "-1" reach the default case.
                int x = Convert.ToInt32 (s);
                switch (x) {
                    case 0:
                        return LodMask.Lod0;
                    case 1:
                        return LodMask.Lod1;
                    case 2:
                        return LodMask.Lod2;
                    case 3:
                        return LodMask.Lod3;
                    case 4:
                        return LodMask.Lod4;
                    default:
                        return LodMask.All;
                }
            } catch {
                return LodMask.All;
            }
        }

        public LodMask FromNode (XmlNode node) {
            try {
                // Same mapping as FromString, applied to the node's inner text. Empty inner text
                // is not null, so it throws, is caught and becomes All.
                int x = Convert.ToInt32 (node.InnerText);
                switch (x) {
                    case 0:
                        return LodMask.Lod0;
                    case 1:
                        return LodMask.Lod1;
                    case 2:
                        return LodMask.Lod2;
                    case 3:
                        return LodMask.Lod3;
                    case 4:
                        return LodMask.Lod4;
                    default:
                        return LodMask.All;
                }
            } catch {
                return LodMask.All;
            }
        }
        public void ToNode (XmlNode node, LodMask value) => node.InnerText = ToIndex (value);

        /// <summary>
        /// Example: Lod3 gives "3". Any value outside Lod0 to Lod4, such as All, gives its enum
        /// ToString text.
        /// </summary>
        private static string ToIndex (LodMask value) {
            switch (value) {
                case LodMask.Lod0:
                    return "0";
                case LodMask.Lod1:
                    return "1";
                case LodMask.Lod2:
                    return "2";
                case LodMask.Lod3:
                    return "3";
                case LodMask.Lod4:
                    return "4";
                default:
                    return value.ToString ();
            }
        }
    }
}
