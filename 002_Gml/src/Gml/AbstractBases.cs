using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    /// <summary>
    /// GML gml:_GeometricPrimitive: the base of points, curves, surfaces and solids.
    /// </summary>
    public abstract class AbstractGeometricPrimitive : AbstractGeometry
    {
        public AbstractGeometricPrimitive(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// GML gml:_GeometricAggregate: the base of the multi-geometries.
    /// </summary>
    public abstract class AbstractGeometricAggregate : AbstractGeometry
    {
        public AbstractGeometricAggregate(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// GML gml:_Solid.
    /// </summary>
    public abstract class AbstractSolid : AbstractGeometricPrimitive
    {
        public AbstractSolid(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// GML gml:_Curve.
    /// </summary>
    public abstract class AbstractCurve : AbstractGeometricPrimitive
    {
        public AbstractCurve(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// GML gml:_SurfacePatch: a patch of a surface, not a GML object of its own (no gml:id).
    /// </summary>
    public abstract class AbstractSurfacePatch : AbstractPropertyDrivenGmlNodeObject
    {
        public AbstractSurfacePatch(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// GML gml:_FeatureCollection.
    /// </summary>
    public abstract class AbstractFeatureCollection : AbstractFeature
    {
        public AbstractFeatureCollection(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// CityGML core:_Site: the base of buildings, bridges and tunnels.
    /// </summary>
    public abstract class AbstractSite : AbstractCityObject
    {
        public AbstractSite(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// CityGML tran:_TransportationObject.
    /// </summary>
    public abstract class AbstractTransportationObject : AbstractCityObject
    {
        public AbstractTransportationObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// CityGML dem:_ReliefComponent.
    /// </summary>
    public abstract class AbstractReliefComponent : AbstractCityObject
    {
        public AbstractReliefComponent(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// CityGML wtr:_WaterObject.
    /// </summary>
    public abstract class AbstractWaterObject : AbstractCityObject
    {
        public AbstractWaterObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// CityGML veg:_VegetationObject.
    /// </summary>
    public abstract class AbstractVegetationObject : AbstractCityObject
    {
        public AbstractVegetationObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// KML kml:AbstractObjectGroup: the base of the KML features.
    /// </summary>
    public abstract class AbstractKmlObject : AbstractGML
    {
        public AbstractKmlObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }
    }

    /// <summary>
    /// CityGML app:_TextureParameterization: how a texture is mapped onto a surface.
    /// </summary>
    public abstract class AbstractTextureParameterization : AbstractGML
    {
        public AbstractTextureParameterization(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) : base(ownerDocument, gmlNameSpace) { }

        /// <summary>
        /// Adds the texture coordinates of this parameterization to <paramref name="surfaceModel"/>.
        /// </summary>
        public virtual void AddToVisualizationTree(Visualization.SurfaceModel surfaceModel)
        {
        }
    }
}
