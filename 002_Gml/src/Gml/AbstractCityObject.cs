/*
 * Adds to every city object its relation to terrain and to water and four lists of generic
 * attributes. When the object is added to the visualization tree, it also makes the object's
 * runtime type the significant type. The two relations are created in GmlNameSpace, while the
 * attributes use the generics namespace.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    public abstract class AbstractCityObject : AbstractFeature
    {
        /// <summary>
        /// Both relations are parsed by the EnumParser for their own enum type, with null as the
        /// second constructor argument, under element names in GmlNameSpace rather than in a fixed
        /// schema namespace.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<RelativeToTerrain> RelativeToTerrain;

        public readonly SingleNullableValueNodeProperty<RelativeToWater> RelativeToWater;

        /// <summary>
        /// Each generic attribute kind (string, int, double, date) has its own parser and uses
        /// GenericsSchemaUtility.NameSpace, so every subclass shares the same element names for
        /// them.
        /// </summary>
        public readonly MultipleValueNodeProperty<StringAttribute> StringAttributes;

        public readonly MultipleValueNodeProperty<IntAttribute> IntAttributes;

        public readonly MultipleValueNodeProperty<DoubleAttribute> DoubleAttributes;

        public readonly MultipleValueNodeProperty<DateAttribute> DateAttributes;


        public AbstractCityObject(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace)
            : base(ownerDocument, gmlNameSpace)
        {
            DefineProperty(RelativeToTerrain = new SingleNullableValueNodeProperty<RelativeToTerrain>(OwnerDocument, null, EnumParser<RelativeToTerrain>.Instance, GmlNameSpace, "relativeToTerrain"));
            DefineProperty(RelativeToWater = new SingleNullableValueNodeProperty<RelativeToWater>(OwnerDocument, null, EnumParser<RelativeToWater>.Instance, GmlNameSpace, "relativeToWater"));
            DefineProperty(StringAttributes = new MultipleValueNodeProperty<StringAttribute>(OwnerDocument, StringAttributeParser.Instance, GenericsSchemaUtility.NameSpace, "stringAttribute"));
            DefineProperty(IntAttributes = new MultipleValueNodeProperty<IntAttribute>(OwnerDocument, IntAttributeParser.Instance, GenericsSchemaUtility.NameSpace, "intAttribute"));
            DefineProperty(DoubleAttributes = new MultipleValueNodeProperty<DoubleAttribute>(OwnerDocument, DoubleAttributeParser.Instance, GenericsSchemaUtility.NameSpace, "doubleAttribute"));
            DefineProperty(DateAttributes = new MultipleValueNodeProperty<DateAttribute>(OwnerDocument, DateAttributeParser.Instance, GenericsSchemaUtility.NameSpace, "dateAttribute"));
        }

        /// <summary>
        /// significantType becomes the runtime type, so for a BuildingPart instance it is
        /// typeof(BuildingPart), not AbstractCityObject. The matrix and the behaviour pass through
        /// unchanged to the base, which receives all three by reference.
        /// </summary>
        protected override void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix, ref VisualizationBehaviour visualizationBehaviour, ref System.Type significantType, LodMask lod)
        {
            // position visualization node at significant type
            significantType = GetType();
            // continue at ancestor
            base.UpdateAddToVisualizationTreeParameters(ref transformationMatrix, ref visualizationBehaviour, ref significantType, lod);
        }
    }
}
