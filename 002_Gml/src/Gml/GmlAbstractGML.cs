/*
 * Base for GML objects that carry the shared name, description, comment and id members. Both
 * constructors declare these as properties on the property-driven base, so its Deserialize and
 * Serialize handle them with no extra code here. Each constructor then registers the object with
 * its owner document. When the object gets a visualization node of its own, it writes its id,
 * names, description and type name onto that node as labelled information rows.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Localization;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;

namespace Gml
{
    public abstract class AbstractGML : AbstractPropertyDrivenGmlNodeObject
    {
        /// <summary>
        /// Each of these fields is assigned inside the same expression that passes it to
        /// DefineProperty, so the field and the registered property are one object.
        /// </summary>
        public readonly SingleStringValueNodeProperty Description;
        public readonly MultipleStringValueNodeProperty Names;
        public readonly MultipleCommentNodeProperty Comments;
        public readonly ValueAttributeProperty<String> Id;


        /// <summary>
        /// Static row labels with one text per language, shared by every instance.
        /// </summary>
        private static ILocalizedString IdLocalizedString = new LocalizedString
        {
            {Language.Turkish,"Id" },
            {Language.English,"Id" }
        };

        private static ILocalizedString NameLocalizedString = new LocalizedString
        {
            {Language.Turkish,"Ad" },
            {Language.English,"Name" }
        };


        private static ILocalizedString DescriptionLocalizedString = new LocalizedString
        {
            {Language.Turkish,"Tanım" },
            {Language.English,"Description" }
        };


        private static ILocalizedString ClassLocalizedString = new LocalizedString
        {
            {Language.Turkish,"Sınıf" },
            {Language.English,"Class" }
        };


        public AbstractGML(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace) :base(ownerDocument, gmlNameSpace)
        {
            this.DefineProperty(Names = new MultipleStringValueNodeProperty(this.OwnerDocument, GmlBaseSchemaUtility.NameSpace, "name"));
            this.DefineProperty(Description = new SingleStringValueNodeProperty(this.OwnerDocument, GmlBaseSchemaUtility.NameSpace, "description"));
            this.DefineProperty(Comments = new MultipleCommentNodeProperty(this.OwnerDocument));

            // The id is read from an attribute, not a child element, so it goes through the
            // attribute overload of DefineProperty and is matched only by local name during
            // Deserialize.
            this.DefineProperty(Id = new ValueAttributeProperty<String>(this.OwnerDocument, null, StringParser.Instance, GmlBaseSchemaUtility.NameSpace, "id"));

            // This runs before any subclass constructor body and before Deserialize, so Id has no
            // value yet when the object is registered.
            this.OwnerDocument.AddDocumentObject(this);
        }

        public AbstractGML(IGmlDocument ownerDocument, XmlNameSpace gmlNameSpace, string gmlLocalName):base(ownerDocument,gmlNameSpace,gmlLocalName)
        {
            this.DefineProperty(Names = new MultipleStringValueNodeProperty(this.OwnerDocument, GmlBaseSchemaUtility.NameSpace, "name"));
            this.DefineProperty(Description = new SingleStringValueNodeProperty(this.OwnerDocument,GmlBaseSchemaUtility.NameSpace, "description"));
            this.DefineProperty(Comments = new MultipleCommentNodeProperty(this.OwnerDocument));

            this.DefineProperty(Id = new ValueAttributeProperty<string>(this.OwnerDocument, null, StringParser.Instance, GmlBaseSchemaUtility.NameSpace, "id"));

            this.OwnerDocument.AddDocumentObject(this);
        }

        public override void DisposeGmlObject()
        {
            base.DisposeGmlObject();
        }

        protected override void OnAddToVisualizationTree(VisualizationNode node,  VisualizationNode trueTypeNode,  Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            // Rows are added only when the base created a separate child node for this object;
            // when the parent node is reused, nothing is written to it. For example, an object
            // with an id, two names and no description adds four rows: Id, Name, Name, Class.
            if (trueTypeNode != node)
            {
                if (!String.IsNullOrEmpty(this.Id.Value))
                {
                    trueTypeNode.Informations.Add(new KeyValuePair<ILocalizedString, ILocalizedString>(IdLocalizedString,new IndependentString(this.Id.Value)));
                }
                for (int i = 0; i < Names.Values.Count; i++)
                {
                    trueTypeNode.Informations.Add(new KeyValuePair<ILocalizedString, ILocalizedString>(NameLocalizedString, new IndependentString( Names.Values[i])));
                }
                if (!String.IsNullOrEmpty(Description.Value))
                {
                    trueTypeNode.Informations.Add(new KeyValuePair<ILocalizedString, ILocalizedString>(DescriptionLocalizedString, new IndependentString(Description.Value)));
                }

                // significantType may differ from this object's own type, because
                // UpdateAddToVisualizationTreeParameters can change it before this hook runs.
                trueTypeNode.Informations.Add(new KeyValuePair<ILocalizedString, ILocalizedString>(ClassLocalizedString, new IndependentString(significantType.Name)));
            }
           
            base.OnAddToVisualizationTree(node, trueTypeNode,  transformationMatrix, significantType, lod);
        }
    }
}
