/*
 * Represents the root CityGML container: a collection of city object members and appearance
 * members. During serialization it first writes the default CityGML 2.0 namespace. It then adds an
 * xmlns declaration for each namespace gathered from the object tree plus xlink and generics, and
 * a fixed xsi:schemaLocation, before the base class continues. For visualization it adds one node
 * named after its local name and places every member below that node.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Standards.W3C.Xml.Core;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using System.Xml;
using Gml.Visualization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;


namespace Gml
{
    public sealed class CityModel : AbstractFeatureCollection
    {
        #region Properties
        #region PropertyDeclarations
        /// <summary>
        /// cityObjectMember elements live in the CityGML base namespace and may hold any
        /// AbstractFeature.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractFeature> CityObjectMembers;
        /// <summary>
        /// appearanceMember elements live in the appearance namespace and use UseParentNode rather
        /// than the AddNode used by city object members.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<Appearance> AppearanceMembers;
        #endregion
        #endregion
        #region Constructors
        public CityModel(IGmlDocument ownerDocument)
            : base(ownerDocument, CityGmlBaseSchemaUtility.NameSpace)
        {
            DefineProperty(CityObjectMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractFeature>(OwnerDocument, CityGmlBaseSchemaUtility.NameSpace, "cityObjectMember", VisualizationBehaviour.AddNode));
            DefineProperty(AppearanceMembers = new MultipleSingleInnerClassNodePropertyNodeProperty<Appearance>(OwnerDocument, AppearanceSchemaUtility.NameSpace, "appearanceMember", VisualizationBehaviour.UseParentNode));
        }
        #endregion
        public override void WalkForCollectingXmlNameSpaces(HashSet<XmlNameSpace> target)
        {
            base.WalkForCollectingXmlNameSpaces(target);
        }
        #region Serialization
        protected override void OnSerializeBegin(XmlElement trueTypeElement)
        {
            // The default namespace is set first, so unprefixed CityGML base elements resolve to
            // it.
            trueTypeElement.SetAttribute("xmlns", "http://www.opengis.net/citygml/2.0");
            HashSet<XmlNameSpace> namespaces = new HashSet<XmlNameSpace>();
            // Gathers namespaces from the whole property tree. xlink and generics are then added
            // whether or not the walk found them.
            WalkForCollectingXmlNameSpaces(namespaces);
            namespaces.Add(xlinkSchemaUtility.NameSpace);
            namespaces.Add(GenericsSchemaUtility.NameSpace);
            // The schema location list is fixed, covering base, appearance, building, generics and
            // cityobjectgroup, whatever the model actually contains.
            string xsiSchemaLocation = "http://www.opengis.net/citygml/2.0 http://schemas.opengis.net/citygml/2.0/cityGMLBase.xsd http://www.opengis.net/citygml/appearance/2.0 http://schemas.opengis.net/citygml/appearance/2.0/appearance.xsd http://www.opengis.net/citygml/building/2.0 http://schemas.opengis.net/citygml/building/2.0/building.xsd http://www.opengis.net/citygml/generics/2.0 http://schemas.opengis.net/citygml/generics/2.0/generics.xsd http://www.opengis.net/citygml/cityobjectgroup/2.0 http://schemas.opengis.net/citygml/cityobjectgroup/2.0/cityObjectGroup.xsd";
            foreach (XmlNameSpace ns in namespaces)
            {
                // Skips the empty namespace and any entry missing a prefix or URI, so a namespace
                // from NeedNameSpace, which has an empty URI, never produces an xmlns attribute.
                if (ns != XmlNameSpace.Empty && !string.IsNullOrWhiteSpace(ns.NameSpace) && !string.IsNullOrWhiteSpace(ns.URI))
                {
                    trueTypeElement.SetAttribute("xmlns:" + ns.NameSpace, ns.URI);
                }
            }
            trueTypeElement.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            trueTypeElement.SetAttribute("xsi:schemaLocation", xsiSchemaLocation);
            // The base OnSerializeBegin runs only after every namespace attribute is already on
            // the element.
            base.OnSerializeBegin(trueTypeElement);
        }
        #endregion
        #region Visualization
        public override void AddToVisualizationTree(VisualizationNode node, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            // The significantType argument is not passed on; each member receives GetType(), that
            // is CityModel. City objects are visited first, then appearances.
            VisualizationNode addedNode = node.AppendChild(GmlLocalName);
            foreach (AbstractNodeProperty cityObject in CityObjectMembers.Elements)
            {
                cityObject.AddToVisualizationTree(addedNode, transformationMatrix, GetType(), lod);
            }
            foreach (AbstractNodeProperty appearanceMembers in AppearanceMembers.Elements)
            {
                appearanceMembers.AddToVisualizationTree(addedNode, transformationMatrix, GetType(), lod);
            }
        }
        #endregion
    }
}
