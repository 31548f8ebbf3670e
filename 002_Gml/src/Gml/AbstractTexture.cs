/*
 * Shared base for textures. It registers the image URI, texture type, wrap mode and border color.
 * Each property has its own parser and a default that applies when the element is absent: unknown
 * type, clamp wrap mode and opaque white border. Subclasses read ImageURI to fetch the image
 * bytes, and they convert WrapMode when they build their texture material.
 */
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractTexture : AbstractSurfaceData
    {
        public readonly SingleStringValueNodeProperty ImageURI;
        public readonly SingleValueNodeProperty<TextureType> TextureType;
        public readonly SingleValueNodeProperty<WrapMode> WrapMode;
        public readonly SingleValueNodeProperty<ColorPlusOpacity> BorderColor;

        public AbstractTexture(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace)
            : base(ownerDocument, gmlNameSpace)
        {
            DefineProperty(ImageURI = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "imageURI"));
            DefineProperty(TextureType = new SingleValueNodeProperty<TextureType>(OwnerDocument, Gml.TextureType.unknown, EnumParser<TextureType>.Instance, GmlNameSpace, "textureType"));
            DefineProperty(WrapMode = new SingleValueNodeProperty<WrapMode>(OwnerDocument, Gml.WrapMode.clamp, EnumParser<WrapMode>.Instance, GmlNameSpace, "wrapMode"));
            DefineProperty(BorderColor = new SingleValueNodeProperty<ColorPlusOpacity>(OwnerDocument, ColorPlusOpacity.White, ColorPlusOpacityParser.Instance, GmlNameSpace, "borderColor"));
        }
    }
}
