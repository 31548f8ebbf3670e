/*
 * Copies explicit texture coordinates onto a surface model's primitives, matching each coordinate
 * list to a primitive by ring id.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public sealed class TexCoordList : AbstractTextureParameterization
    {
        public readonly MultipleValueNodeProperty<TextureCoordinates> TextureCoordinatess;

        public TexCoordList(IGmlDocument ownerDocument)
            : base(ownerDocument, AppearanceSchemaUtility.NameSpace)
        {
            DefineProperty(TextureCoordinatess = new MultipleValueNodeProperty<TextureCoordinates>(OwnerDocument, TextureCoordinatesParser.Instance, GmlNameSpace, "textureCoordinates"));
        }

        public override void AddToVisualizationTree(Visualization.SurfaceModel surfaceModel)
        {
            foreach (var coord in TextureCoordinatess.Values)
            {
                foreach (var primitive in surfaceModel.Primitives)
                {
                    // RingId has its leading '#' removed, so "#r1" matches a primitive whose ID is
                    // "r1". Because of the break, only the first match is used, and lists with no
                    // match are ignored.
                    if (primitive.ID == coord.RingId)
                    {
                        // Each vertex takes the UV at its own Index, not at its position within
                        // the primitive.
                        for (int i = 0; i < System.Math.Min(coord.UV.Length, primitive.Vertices.Count); i++)
                        {
                            primitive.Vertices[i].UV = coord.UV[primitive.Vertices[i].Index];
                        }
                        break;
                    }
                }
            }
        }
    }
}
