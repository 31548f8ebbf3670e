/*
 * Holds the object graph of a loaded CityGML document and acts as the IGmlDocument its objects
 * belong to. LoadFromDocument builds a CityModel for each top-level CityModel element. When
 * fallback deserialization is on, it also builds a FallBackGmlNodeObject for each other top-level
 * element. The bounding-box, visualization and binary-resource passes then walk the model roots
 * first and the fallback roots second. AddDocumentObject feeds a shared object set that backs the
 * type queries and the lazily built id lookup.
 */
using System;
using System.Collections.Generic;
using CityGmlParser.Standards.W3C.Xml.Core;
using System.Xml;
using CityGmlParser.Essentials.Geography.Geodesy.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;

namespace Gml
{
    public sealed class CityGmlDocument : IGmlDocument
    {
        /// <summary>
        /// Root models. This list is filled only by AddDocumentObject, never by LoadFromDocument
        /// directly. The bounds, visualization, resource and save passes all start here.
        /// </summary>
        private readonly List<CityModel> CityModels = new List<CityModel>();
        /// <summary>
        /// Top-level non-CityModel elements kept when fallback is on. They join every pass except
        /// SaveToDocument.
        /// </summary>
        private readonly List<FallBackGmlNodeObject> FallBackRoots = new List<FallBackGmlNodeObject>();
        /// <summary>
        /// Stays null until the first GetAbstractGMLInstanceById call. AddDocumentObject does not
        /// update it, so objects added afterwards are found only after
        /// ReConstructIdAbstractGMLInstanceMap runs again.
        /// </summary>
        private Dictionary<string, AbstractGML> idAbstractGmlInstanceMap = null;
        /// <summary>
        /// Each registered object appears once in this set. A CityModel added twice, however,
        /// appears twice in CityModels.
        /// </summary>
        private readonly HashSet<AbstractGML> documentObjects = new HashSet<AbstractGML>();
        public GmlDocumentVisualizationBehaviour VisualizationBehaviour = GmlDocumentVisualizationBehaviour.CreateVisualizationNodeForEverthing;
        /// <summary>
        /// Counter behind GenerateId; it starts at 0, so the first generated id is 1.
        /// </summary>
        private int lastGeneratedId = 0;
        public CityGmlDocument(bool fallBackDeserialization)
        {
            FallBackDeserialization = fallBackDeserialization;
        }
        /// <summary>
        /// Returns null for an unknown id. A null id makes Dictionary.TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public AbstractGML GetAbstractGMLInstanceById(string id)
        {
            AbstractGML returnValue = null;
            if (idAbstractGmlInstanceMap == null)
            {
                ReConstructIdAbstractGMLInstanceMap();
            }
            idAbstractGmlInstanceMap.TryGetValue(id, out returnValue);
            return returnValue;
        }
        /// <summary>
        /// Rebuilds the map from scratch and skips objects whose Id value is null or empty. If two
        /// objects share an id, the one enumerated later wins, and HashSet order is unspecified.
        /// </summary>
        public void ReConstructIdAbstractGMLInstanceMap()
        {
            idAbstractGmlInstanceMap = new Dictionary<string, AbstractGML>();
            foreach (AbstractGML gmlObject in documentObjects)
            {
                if (!string.IsNullOrEmpty(gmlObject.Id.Value))
                {
                    idAbstractGmlInstanceMap[gmlObject.Id.Value] = gmlObject;
                }
            }
        }
        /// <summary>
        /// A CityModel goes into both the root list and the object set; any other object goes only
        /// into the set.
        /// </summary>
        public void AddDocumentObject(AbstractGML gmlObject)
        {
            if (gmlObject is CityModel)
            {
                CityModels.Add(gmlObject as CityModel);
            }
            documentObjects.Add(gmlObject);
        }
        /// <summary>
        /// Uses the is test, so subclasses match: asking for AbstractBoundarySurface also returns
        /// WallSurface and RoofSurface instances.
        /// </summary>
        public List<T> FindDocumentObjectsOfType<T>() where T : AbstractGML
        {
            List<T> list = new List<T>();
            foreach (AbstractGML gmlObject in documentObjects)
            {
                if (gmlObject is T)
                {
                    list.Add(gmlObject as T);
                }
            }
            return list;
        }
        /// <summary>
        /// Compares exact runtime types, unlike the generic overload. Passing
        /// typeof(AbstractBoundarySurface) therefore returns an empty list, because no instance has
        /// an abstract type.
        /// </summary>
        public List<AbstractGML> FindDocumentObjectsOfType(Type type)
        {
            List<AbstractGML> list = new List<AbstractGML>();
            foreach (AbstractGML gmlObject in documentObjects)
            {
                if (gmlObject.GetType() == type)
                {
                    list.Add(gmlObject);
                }
            }
            return list;
        }
        #region LoadFromDocument
        public void LoadFromDocument(XmlDocument xmlDocument, GmlDeserializationInformation deserializationInformation)
        {
            // Only direct children of the XmlDocument are examined, and they are matched by local
            // name alone, whatever their namespace.
            foreach (XmlNode node in xmlDocument.ChildNodes)
            {
                if (node.LocalName == "CityModel")
                {
                    CityModel cityModel = new CityModel(this);
                    if (deserializationInformation != null)
                    {
                        // The node-to-object mapping is recorded before Deserialize, so it is
                        // already present while the model's children are read.
                        deserializationInformation.AddToAbstractGmlObjectXmlNodeMap(node, cityModel);
                    }
                    cityModel.Deserialize(node, deserializationInformation);
                }
                else
                {
                    // With fallback off, other top-level elements are dropped. With fallback on,
                    // non-element nodes such as comments or the XML declaration are still skipped.
                    if (FallBackDeserialization && node.NodeType == XmlNodeType.Element)
                    {
                        // The fallback root keeps the element's own prefix, namespace URI and
                        // local name, so it can stand in for any element type.
                        FallBackGmlNodeObject root = new FallBackGmlNodeObject(this, new XmlNameSpace(node.Prefix, node.NamespaceURI), node.LocalName);
                        root.Deserialize(node, deserializationInformation);
                        FallBackRoots.Add(root);
                    }
                }
            }
        }
        #endregion
        #region IGmlDocument Members
        #region StronglyTypedProperties
        public bool FallBackDeserialization
        {
            get;
            private set;
        }
        #endregion
        #endregion
        #region CalculateDocumentBoundaries
        public void CalculateDocumentBoundaries(LodMask lod, out Point3D? southWest, out Point3D? northEast)
        {
            // Both corners start null and each root widens them in turn; with no roots they come
            // back null.
            southWest = null;
            northEast = null;
            foreach (CityModel cityModel in CityModels)
            {
                cityModel.CalculateBoundingBox(Matrix3D.Identity, lod, ref southWest, ref northEast);
            }
            foreach (FallBackGmlNodeObject fallBackRoot in FallBackRoots)
            {
                fallBackRoot.CalculateBoundingBox(Matrix3D.Identity, lod, ref southWest, ref northEast);
            }
        }
        #endregion
        #region AddToVisualizationTree
        public void AddToVisualizationTree(VisualizationNode visualizationNode, LodMask lod)
        {
            foreach (CityModel cityModel in CityModels)
            {
                // Models receive typeof(CityModel) as the significant type, while fallback roots
                // receive their own runtime type; each root starts from the identity transform.
                cityModel.AddToVisualizationTree(visualizationNode, Matrix3D.Identity, typeof(CityModel), lod);
            }
            foreach (FallBackGmlNodeObject fallBackRoot in FallBackRoots)
            {
                fallBackRoot.AddToVisualizationTree(visualizationNode, Matrix3D.Identity, fallBackRoot.GetType(), lod);
            }
        }
        public void AddBinaryResources(VisualizationDocument visualizationDocument)
        {
            foreach (CityModel cityModel in CityModels)
            {
                cityModel.AddBinaryResource(visualizationDocument);
            }
            foreach (FallBackGmlNodeObject fallBackRoot in FallBackRoots)
            {
                fallBackRoot.AddBinaryResource(visualizationDocument);
            }
        }
        #endregion
        #region InterFaceImplementations
        #region IGmlDocument Members
        public string DocumentUrl
        {
            get;
            private set;
        }

        GmlDocumentVisualizationBehaviour IGmlDocument.VisualizationBehaviour
        {
            get
            {
                return VisualizationBehaviour;
            }
        }
        public CoordinateSystemAbstract CoordinateSystem
        {
            get
            {
                return null;
            }
        }
        #endregion
        #endregion
        #region Serialization
        /// <summary>
        /// Only CityModel roots are serialized into the given document; fallback roots are not
        /// written back.
        /// </summary>
        public void SaveToDocument(XmlDocument xmlDocument)
        {
            foreach (CityModel cityModel in CityModels)
            {
                cityModel.Serialize(xmlDocument);
            }
        }

        public int GenerateId()
        {
            return ++lastGeneratedId;
        }
        #endregion
        #region NeedNameSpace
        /// <summary>
        /// Builds a namespace with the requested prefix and an empty URI. CityModel's serializer
        /// skips namespaces whose URI is blank, so no xmlns attribute is emitted for these.
        /// </summary>
        public XmlNameSpace NeedNameSpace(string prefix)
        {
            return new XmlNameSpace(prefix, string.Empty);
        }
        #endregion
    }
}
