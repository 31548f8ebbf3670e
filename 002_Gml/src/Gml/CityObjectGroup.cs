/*
 * Represents a CityGML group of city objects: an optional class string, any number of group
 * members, an optional parent object and an optional geometry. All four properties are named in
 * the grp namespace that the constructor hands to the base.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    public sealed class CityObjectGroup : AbstractCityObject
    {
        #region Properties
        #region PropertyDeclarations
        public readonly SingleStringValueNodeProperty Class;
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractCityObject> GroupMembers;
        public readonly SingleInnerClassNodeProperty<AbstractCityObject> Parent;
        public readonly SingleInnerClassNodeProperty<AbstractGeometry> Geometry;
        #endregion
        #endregion
        #region Constructors
        public CityObjectGroup(IGmlDocument ownerDocument)
            : base(ownerDocument, CityObjectGroupSchemaUtility.NameSpace)
        {
            DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            // groupMember uses the list property type, while parent and geometry use the
            // single-element type.
            DefineProperty(GroupMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractCityObject>(OwnerDocument, GmlNameSpace, "groupMember", VisualizationBehaviour.AddNode));
            DefineProperty(Parent = new SingleInnerClassNodeProperty<AbstractCityObject>(OwnerDocument, GmlNameSpace, "parent", VisualizationBehaviour.AddNode));
            DefineProperty(Geometry = new SingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, GmlNameSpace, "geometry", VisualizationBehaviour.AddNode));
        }
        #endregion
    }
}
