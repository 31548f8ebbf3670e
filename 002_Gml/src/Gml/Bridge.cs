namespace Gml {
    
    
    /// <summary>
    /// 
    ///             A bridge represented in both the horizontal terrain and the
    ///             surrounding and underlying terrain.
    ///             If the Bidge is passable for traffic on top of it is treated as
    ///             a conventional City Object. It does not need to differentiate
    ///             between the construction elements. The spans of the bridge have
    ///             to intersect the surrounding water and the ground.
    ///             If the Bridge is a passage under the water for pedestrians only
    ///             feature bridge constructive element must be used in the
    ///             bridgeâ€™s geometry and the topography must be defined by a
    ///             defined openings with reference to tunnels or city object.
    ///         
    /// </summary>
    public abstract class AbstractBridge : AbstractSite {
        
        /// <summary>
        /// Geometrical instance of the bridge at LoD1.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod1Solid;
        
        /// <summary>
        /// Geometrical instance of the bridge at LoD1.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod1MultiSurface;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge with the terrain at LoD1, as a
        /// MultiCurve. It is registered under "lod1TerrainIntersection" with LodMask.Lod1.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod1TerrainIntersection;
        
        /// <summary>
        /// Geometrical instance of the bridge at LoD2. This instance of
        /// bridge does not include any construction elements in its geometry, only
        /// the span elements (i.e. the corresponding abstract bridge span class
        /// in the bridge module) shall be used as semantic decomposition.
        /// If there is a significant height increase between the deck of the bridge
        /// and the ground, a wall between ground and deck shall describe this
        /// increase by semantic surfaces.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod2Solid;
        
        /// <summary>
        /// Geometrical instance of the bridge at LoD2. This instance of
        /// bridge does not include any construction elements in its geometry, only
        /// the span elements (i.e. the corresponding abstract bridge span class
        /// in the bridge module) shall be used as semantic decomposition.
        /// If there is a significant height increase between the deck of the bridge
        /// and the ground, a wall between ground and deck shall describe this
        /// increase by semantic surfaces.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod2MultiSurface;

        /// <summary>
        /// Geometrical instance of the bridge itself. This instance of
        /// bridge does not include any construction elements in its geometry, only
        /// the span elements (i.e. the corresponding bridge span class in the
        /// bridge module) shall be used as semantic decomposition. This can be
        /// represented by a line string.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2MultiCurve;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge with the terrain at LoD2, as a
        /// MultiCurve. It is registered under "lod2TerrainIntersection" with LodMask.Lod2.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2TerrainIntersection;

        /// <summary>
        /// Geometrical instance of the bridge at LoD3. This instance of
        /// bridge does not include any construction elements in its geometry, only
        /// the span elements (i.e. the corresponding abstract bridge span class
        /// in the bridge module) shall be used as semantic decomposition.
        /// If there is a significant height increase between the deck of the bridge
        /// and the ground, a wall between ground and deck shall describe this
        /// increase by semantic surfaces.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod3Solid;
        
        /// <summary>
        /// Geometrical instance of the bridge at LoD3. This instance of
        /// bridge does not include any construction elements in its geometry, only
        /// the span elements (i.e. the corresponding abstract bridge span class
        /// in the bridge module) shall be used as semantic decomposition.
        /// If there is a significant height increase between the deck of the bridge
        /// and the ground, a wall between ground and deck shall describe this
        /// increase by semantic surfaces.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod3MultiSurface;

        /// <summary>
        /// Geometrical instance of the bridge itself. This instance of
        /// bridge does not include any construction elements in its geometry, only
        /// the span elements (i.e. the corresponding bridge span class in the
        /// bridge module) shall be used as semantic decomposition. This can be
        /// represented by a line string.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3MultiCurve;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge with the terrain at LoD3, as a
        /// MultiCurve. It is registered under "lod3TerrainIntersection" with LodMask.Lod3.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3TerrainIntersection;
        
        /// <summary>
        /// Geometrical instance of the bridge at LoD4. In this geometry the bridge
        /// or tunnel construction elements (i.e. the corresponding bridge
        /// installation and bridge construction classes in the bridge module)
        /// shall be used as semantic decomposition.
        /// If there is a significant height increase between the deck of the bridge
        /// and the ground, a wall between ground and deck shall describe this
        /// increase by semantic surfaces.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod4Solid;
        
        /// <summary>
        /// Geometrical instance of the bridge at LoD4. In this geometry the bridge
        /// or tunnel construction elements (i.e. the corresponding bridge
        /// installation and bridge construction classes in the bridge module)
        /// shall be used as semantic decomposition.
        /// If there is a significant height increase between the deck of the bridge
        /// and the ground, a wall between ground and deck shall describe this
        /// increase by semantic surfaces.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;

        /// <summary>
        /// Geometrical instance of the bridge itself. In this geometry the
        /// bridge or tunnel construction elements (i.e. the corresponding bridge
        /// installation and bridge construction classes in the bridge module)
        /// shall be used as semantic decomposition. This can be represented by
        /// a line string.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4MultiCurve;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge with the terrain at LoD4, as a
        /// MultiCurve. It is registered under "lod4TerrainIntersection" with LodMask.Lod4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4TerrainIntersection;

        /// <summary>
        /// An external bridge installation, such as a light or a handrail,
        /// associated with the bridge.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BridgeInstallation> OuterBridgeInstallations;

        /// <summary>
        /// An internal bridge installation, such as a lamp or a rail,
        /// associated with the bridge. This construction element does not form
        /// part of the bounding surfaces.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<IntBridgeInstallation> InteriorBridgeInstallations;
        
        /// <summary>
        /// A boundary surface surrounding the bridge or its parts.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        
        /// <summary>
        /// Construction element of the bridge that is located on the outside of
        /// the bridge.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BridgeConstructionElement> OuterBridgeConstructions;
        
        /// <summary>
        /// A closed space within an bridge, enclosed by at least one bridge
        /// boundary surface. A bridge room may be subdivided into further
        /// bridge rooms. A bridge room may be furnished with bridge furniture.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BridgeRoom> InteriorBridgeRooms;

        /// <summary>
        /// Generic association role to a bridge part.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BridgePart> ConsistsOfBridgeParts;
        
        /// <summary>
        /// A function of the bridge, which can be recorded by using a code list
        /// or an external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Function;
        
        /// <summary>
        /// A class of the bridge, which is recorded using a code list or an
        /// external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Class;
        
        /// <summary>
        /// The usage of the bridge, which is recorded using a code list or an
        /// external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Usage;
        
        /// <summary>
        /// Boolean flag that indicates whether the bridge is movable or not.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<bool> IsMovable;
        
        /// <summary>
        /// The year the bridge was or will be constructed. The value includes
        /// the time zone.
        /// 
        ///         
        /// </summary>
        public readonly SingleNullableValueNodeProperty<int> YearOfConstruction;
        
        /// <summary>
        /// The year the bridge was or will be demolished. The value includes
        /// the time zone.
        /// </summary>
        public readonly SingleNullableValueNodeProperty<int> YearOfDemolition;
        
        /// <summary>
        /// The namespace is a parameter so that each concrete subclass can fix it. Bridge and
        /// BridgePart both pass BridgeSchemaUtility.NameSpace, so every element name registered
        /// below resolves in the bridge namespace for both types.
        /// </summary>
        public AbstractBridge(IGmlDocument ownerDocument, CityGmlParser.Standards.W3C.Xml.Core.XmlNameSpace gmlNameSpace) : 
                base(ownerDocument, gmlNameSpace) {
            // The properties are created in the constructor body, not in field initializers. These
            // calls read the instance members OwnerDocument and GmlNameSpace, and C# does not let
            // a field initializer refer to instance members. Assigning inside the call keeps the
            // public readonly field and the registered property the same object, and a readonly
            // field can only be assigned this way inside a constructor.
            this.DefineProperty(Lod1Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1Solid", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod1MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1MultiSurface", Gml.Visualization.VisualizationBehaviour.AddNode));
            // Each LoD property carries the LodMask whose number matches the number in its element
            // name, for example LodMask.Lod1 with "lod1TerrainIntersection". When copying one of
            // these lines to another level, change both the mask and the string.
            this.DefineProperty(Lod1TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod2Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Solid", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod2MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiSurface", Gml.Visualization.VisualizationBehaviour.AddNode));
            // LoD1 has no multi-curve property, so curve geometry for the bridge starts at LoD2
            // and runs through LoD4.
            this.DefineProperty(Lod2MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2MultiCurve", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod2TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Solid", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiSurface", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3MultiCurve", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Solid", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4MultiCurve = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiCurve", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            // Outer installations are BridgeInstallation, while interior ones are
            // IntBridgeInstallation. Because the two item types differ, an object cannot be moved
            // between these two lists without changing its class.
            this.DefineProperty(OuterBridgeInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<BridgeInstallation>(OwnerDocument, GmlNameSpace, "outerBridgeInstallation", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(InteriorBridgeInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<IntBridgeInstallation>(OwnerDocument, GmlNameSpace, "interiorBridgeInstallation", Gml.Visualization.VisualizationBehaviour.AddNode));
            // The element name is the singular "boundedBy" although the field is plural. The
            // string has to match the XML local name, and the multiple property lets the element
            // repeat.
            this.DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, GmlNameSpace, "boundedBy", Gml.Visualization.VisualizationBehaviour.AddNode));
            // Construction elements hang only off the outside of the bridge. This class registers
            // no interior counterpart for them.
            this.DefineProperty(OuterBridgeConstructions = new MultipleSingleInnerClassNodePropertyNodeProperty<BridgeConstructionElement>(OwnerDocument, GmlNameSpace, "outerBridgeConstruction", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(InteriorBridgeRooms = new MultipleSingleInnerClassNodePropertyNodeProperty<BridgeRoom>(OwnerDocument, GmlNameSpace, "interiorBridgeRoom", Gml.Visualization.VisualizationBehaviour.AddNode));
            // The item type is BridgePart, which is itself an AbstractBridge, so this association
            // can recurse to any depth. The element name is the singular "consistsOfBridgePart",
            // while the field name is plural.
            this.DefineProperty(ConsistsOfBridgeParts = new MultipleSingleInnerClassNodePropertyNodeProperty<BridgePart>(OwnerDocument, GmlNameSpace, "consistsOfBridgePart", Gml.Visualization.VisualizationBehaviour.AddNode));
            // String-valued properties take no visualization behaviour. The geometry and
            // child-object properties in this file all pass VisualizationBehaviour.AddNode.
            this.DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            this.DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            this.DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
            // IsMovable starts as default(bool?), which is no value rather than false, so an unset
            // flag stays distinct from an explicit false. Its text is read through
            // BooleanParser.Instance.
            this.DefineProperty(IsMovable = new SingleNullableValueNodeProperty<bool>(OwnerDocument, default(bool?), BooleanParser.Instance, GmlNameSpace, "isMovable"));
            // The year is held as an int? read through Int32Parser.Instance, and it starts with no
            // value. For example, "1998" becomes 1998, and a bridge with no such element keeps the
            // null default.
            this.DefineProperty(YearOfConstruction = new SingleNullableValueNodeProperty<int>(OwnerDocument, default(int?), Int32Parser.Instance, GmlNameSpace, "yearOfConstruction"));
            // Same shape as YearOfConstruction. The two years are independent properties, and
            // nothing here relates one to the other.
            this.DefineProperty(YearOfDemolition = new SingleNullableValueNodeProperty<int>(OwnerDocument, default(int?), Int32Parser.Instance, GmlNameSpace, "yearOfDemolition"));
        }
    }
    
    /// <summary>
    /// 
    ///             A bridge represented in both the horizontal terrain and the
    ///             surrounding and underlying terrain.
    ///             If the Bidge is passable for traffic on top of it is treated as
    ///             a conventional City Object. It does not need to differentiate
    ///             between the construction elements. The spans of the bridge have
    ///             to intersect the surrounding water and the ground.
    ///             If the Bridge is a passage under the water for pedestrians only
    ///             feature bridge constructive element must be used in the
    ///             bridgeâ€™s geometry and the topography must be defined by a
    ///             defined openings with reference to tunnels or city object.
    ///         
    /// </summary>
    public sealed class Bridge : AbstractBridge {
        
        /// <summary>
        /// Bridge adds nothing to AbstractBridge except fixing the namespace. All of its properties
        /// are inherited.
        /// </summary>
        public Bridge(IGmlDocument ownerDocument) : 
                base(ownerDocument, BridgeSchemaUtility.NameSpace) {
        }
    }
    
    /// <summary>
    /// 
    ///             A bridge element that is used to model physical building
    ///             components of a bridge that are attached to the outside surface
    ///             of the bridge, e.g.
    ///             â€“floor
    ///             â€“roof
    ///             â€“wall
    ///             â€“window
    ///             â€“door
    ///             â€“wing wall
    ///             â€“approach
    ///         
    /// </summary>
    public sealed class BridgeConstructionElement : AbstractCityObject {
        
        /// <summary>
        /// Geometrical instance of the Bridge construction at LoD1.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod1Geometry;
        
        /// <summary>
        /// Geometrical instance of the bridge construction element at LoD2.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod2Geometry;
        
        /// <summary>
        /// Geometrical instance of the bridge construction element at LoD3.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod3Geometry;
        
        /// <summary>
        /// Geometrical instance of the bridge construction element at LoD4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge construction element with the
        /// terrain at LoD1.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod1TerrainIntersection;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge construction element with the
        /// terrain at LoD2.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod2TerrainIntersection;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge construction element with the
        /// terrain at LoD3.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod3TerrainIntersection;

        /// <summary>
        /// Describes the boundary of the intersection of the bridge construction element with the
        /// terrain at LoD4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiCurve> Lod4TerrainIntersection;
        
        /// <summary>
        /// Boundary surfaces of the bridge construction element.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        
        /// <summary>
        /// A function of the bridge construction element, which can be recorded by using a code list
        /// or an external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Function;
        
        /// <summary>
        /// A class of the bridge construction element, which is recorded using a
        /// code list or an external reference to an external controlled vocabulary
        /// or linked data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Class;
        
        /// <summary>
        /// The usage of the bridge construction element, which is recorded using a
        /// code list or an external reference to an external controlled
        /// vocabulary or linked data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Usage;
        
        /// <summary>
        /// Fixes the bridge namespace for the base. All properties registered below resolve in that
        /// namespace.
        /// </summary>
        public BridgeConstructionElement(IGmlDocument ownerDocument) : 
                base(ownerDocument, BridgeSchemaUtility.NameSpace) {
            // Construction elements use one generic AbstractGeometry per level instead of separate
            // solid, surface and curve properties, and they cover LoD1 through LoD4.
            this.DefineProperty(Lod1Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod2Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            // The terrain intersections follow the same LoD1 to LoD4 range as the geometry above,
            // each tagged with its matching LodMask.
            this.DefineProperty(Lod1TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod1, GmlNameSpace, "lod1TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod2TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4TerrainIntersection = new LodSingleInnerClassNodeProperty<MultiCurve>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4TerrainIntersection", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, GmlNameSpace, "boundedBy", Gml.Visualization.VisualizationBehaviour.AddNode));
            // On a construction element, Function and Usage are SingleStringValueNodeProperty. The
            // other classes in this file use MultipleStringValueNodeProperty for function and
            // usage. When changing the type, keep the field declaration and this constructor call
            // in step, or the assignment will not compile.
            this.DefineProperty(Function = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            this.DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            // Usage is single-valued here like Function above, while Class is single-valued in
            // every class of this file.
            this.DefineProperty(Usage = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
        }
    }
    
    /// <summary>
    /// 
    ///             An object and installation inside for example a bridge room
    ///             like furniture, laboratory inventory, etc.
    ///         
    /// </summary>
    public sealed class BridgeFurniture : AbstractCityObject {
        
        /// <summary>
        /// Geometrical instance of the bridge furniture at LoD4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
        
        /// <summary>
        /// Geometrical instance of the bridge furniture at LoD4, representing external
        /// references and copies. The reference point is explicitly given by the
        /// ImplicitGeometryshy type and thus, it is not part of the transformation
        /// matrix 
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod4ImplicitRepresentation;

        /// <summary>
        /// A class of the bridge furniture, which is recorded using a code list or
        /// an external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Class;
        
        /// <summary>
        /// A function of the bridge furniture, which can be recorded by using a
        /// code list or an external reference to an external controlled vocabulary or
        /// linked data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Function;
        
        /// <summary>
        /// The usage of the bridge furniture, which is recorded using a code list
        /// or an external reference to an external controlled vocabulary or
        /// linked data. 
        /// </summary>
        public readonly MultipleStringValueNodeProperty Usage;
        
        /// <summary>
        /// Fixes the bridge namespace for the base before registering the LoD4 geometry and the
        /// string properties.
        /// </summary>
        public BridgeFurniture(IGmlDocument ownerDocument) : 
                base(ownerDocument, BridgeSchemaUtility.NameSpace) {
            // Furniture exists only at LoD4, so both the explicit geometry and the implicit
            // representation use LodMask.Lod4.
            this.DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            // The implicit representation sits beside the explicit Lod4Geometry under its own
            // element name, "lod4ImplicitRepresentation".
            this.DefineProperty(Lod4ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4ImplicitRepresentation", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            this.DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            this.DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
        }
    }
    
    /// <summary>
    /// 
    ///             A bridge installation that is subordinated to a bridge only
    ///             (without a connection to the bridge surface), like a handrail.
    ///         
    /// </summary>
    public sealed class BridgeInstallation : AbstractCityObject {
        
        /// <summary>
        /// Geometrical instance of the bridge installation at LoD2.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod2Geometry;
        
        /// <summary>
        /// Geometrical instance of the bridge installation at LoD3.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod3Geometry;
        
        /// <summary>
        /// Geometrical instance of the bridge installation at LoD4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
        
        /// <summary>
        /// Geometrical instance of the bridge installation at LoD2, representing external
        /// references and copies. The reference point is explicitly given by the
        /// ImplicitGeometryshy type and thus, it is not part of the transformation
        /// matrix 
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod2ImplicitRepresentation;
        
        /// <summary>
        /// Geometrical instance of the bridge installation at LoD3, representing external
        /// references and copies. The reference point is explicitly given by the
        /// ImplicitGeometryshy type and thus, it is not part of the transformation
        /// matrix 
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod3ImplicitRepresentation;
        
        /// <summary>
        /// Geometrical instance of the bridge installation at LoD4, representing external
        /// references and copies. The reference point is explicitly given by the
        /// ImplicitGeometryshy type and thus, it is not part of the transformation
        /// matrix 
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod4ImplicitRepresentation;
        
        /// <summary>
        /// Boundary surfaces of the bridge installation.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        
        /// <summary>
        /// A function of the bridge installation, which can be recorded by using
        /// a code list or an external reference to an external controlled vocabulary or
        /// linked data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Function;
        
        /// <summary>
        /// A class of the bridge installation, which is recorded using a code list
        /// or an external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Class;
        
        /// <summary>
        /// The usage of the bridge installation, which is recorded using a code
        /// list or an external reference to an external controlled vocabulary or
        /// linked data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Usage;
        
        /// <summary>
        /// Fixes the bridge namespace for the base before registering the LoD2 to LoD4 geometry,
        /// the boundary surfaces and the string properties.
        /// </summary>
        public BridgeInstallation(IGmlDocument ownerDocument) : 
                base(ownerDocument, BridgeSchemaUtility.NameSpace) {
            // Installations start at LoD2, and this class registers no LoD1 geometry.
            this.DefineProperty(Lod2Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            // Each implicit representation uses the same LodMask as the explicit geometry of the
            // same level. For example, Lod2ImplicitRepresentation pairs with Lod2Geometry under
            // LodMask.Lod2.
            this.DefineProperty(Lod2ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod2, GmlNameSpace, "lod2ImplicitRepresentation", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod3ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod3, GmlNameSpace, "lod3ImplicitRepresentation", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4ImplicitRepresentation", Gml.Visualization.VisualizationBehaviour.AddNode));
            // Boundary surfaces carry no LodMask, so they are not tied to any single level.
            this.DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, GmlNameSpace, "boundedBy", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            this.DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            this.DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
        }
    }
    
    /// <summary>
    /// 
    ///             A bridge part is a structural part of a bridge that has the
    ///             main functionality of a bridge. It is considered a single entity
    ///             independent from its aggregate.
    ///         
    /// </summary>
    public sealed class BridgePart : AbstractBridge {
        
        /// <summary>
        /// BridgePart has exactly the property set of Bridge because both derive from
        /// AbstractBridge. A part therefore has its own ConsistsOfBridgeParts and can nest further
        /// parts.
        /// </summary>
        public BridgePart(IGmlDocument ownerDocument) : 
                base(ownerDocument, BridgeSchemaUtility.NameSpace) {
        }
    }
    
    /// <summary>
    /// 
    ///             A closed space within one or multiple bridges, enclosed by at
    ///             least one bridge boundary surface. A bridge room may be
    ///             subdivided into further bridge rooms. A bridge room may be
    ///             furnished with bridge furniture.
    ///         
    /// </summary>
    public sealed class BridgeRoom : AbstractCityObject {
        
        /// <summary>
        /// A function of the bridge room, which can be recorded by using a code
        /// list or an external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Function;
        
        /// <summary>
        /// A class of the bridge room, which is recorded using a code list or an
        /// external reference to an external controlled vocabulary or linked data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Class;
        
        /// <summary>
        /// The usage of the bridge room, which is recorded using a code list or
        /// an external reference to an external controlled vocabulary or linked
        /// data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Usage;
        
        /// <summary>
        /// A geometrical instance of the bridge room at LoD4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractSolid> Lod4Solid;
        
        /// <summary>
        /// A geometrical instance of the bridge room at LoD4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<MultiSurface> Lod4MultiSurface;
        
        /// <summary>
        /// A boundary surface surrounding the bridge room.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        
        /// <summary>
        /// An internal installation that is contained in the room and does not
        /// subdivide it, such as a lamp or a rail.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<IntBridgeInstallation> BridgeRoomInstallations;
        
        /// <summary>
        /// Furniture or equipment inside the room.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<BridgeFurniture> InteriorFurnitures;
        
        /// <summary>
        /// Fixes the bridge namespace for the base before registering the LoD4 geometry, the
        /// boundary surfaces, the installations, the furniture and the string properties.
        /// </summary>
        public BridgeRoom(IGmlDocument ownerDocument) : 
                base(ownerDocument, BridgeSchemaUtility.NameSpace) {
            // A room has geometry only at LoD4, either as a solid or as a multi-surface.
            this.DefineProperty(Lod4Solid = new LodSingleInnerClassNodeProperty<AbstractSolid>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Solid", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4MultiSurface = new LodSingleInnerClassNodeProperty<MultiSurface>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4MultiSurface", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, GmlNameSpace, "boundedBy", Gml.Visualization.VisualizationBehaviour.AddNode));
            // Room installations reuse IntBridgeInstallation, the same type as
            // AbstractBridge.InteriorBridgeInstallations, but they are registered under the
            // element name "bridgeRoomInstallation".
            this.DefineProperty(BridgeRoomInstallations = new MultipleSingleInnerClassNodePropertyNodeProperty<IntBridgeInstallation>(OwnerDocument, GmlNameSpace, "bridgeRoomInstallation", Gml.Visualization.VisualizationBehaviour.AddNode));
            // The element name is "interiorFurniture" and the item type is BridgeFurniture, which
            // itself only has LoD4 geometry.
            this.DefineProperty(InteriorFurnitures = new MultipleSingleInnerClassNodePropertyNodeProperty<BridgeFurniture>(OwnerDocument, GmlNameSpace, "interiorFurniture", Gml.Visualization.VisualizationBehaviour.AddNode));
            // Function, Class and Usage are declared before the geometry fields but are registered
            // after them. DefineProperty sees this call order, not the order in which the fields
            // are declared.
            this.DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            this.DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            this.DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
        }
    }
    
    /// <summary>
    /// 
    ///         Bridge is an extension to the CityGML core module that can be used
    ///         to represent all kinds of bridge structures. The conceptual
    ///         schema of the Bridge module is described in Chapter 14.
    ///     
    /// </summary>
    public sealed class BridgeSchemaUtility {
        
        /// <summary>
        /// This is the single shared namespace instance, with the prefix "brid". Every class in
        /// this file passes it to its base. Changing the prefix or the URI therefore changes the
        /// namespace of all bridge elements at once.
        /// </summary>
        public static readonly CityGmlParser.Standards.W3C.Xml.Core.XmlNameSpace NameSpace = new CityGmlParser.Standards.W3C.Xml.Core.XmlNameSpace("brid", "http://www.opengis.net/citygml/bridge/2.0");
        
        /// <summary>
        /// The class holds no instance state. Its only member is the static NameSpace.
        /// </summary>
        public BridgeSchemaUtility() {
        }
    }
    
    /// <summary>
    /// 
    ///             An internal bridge installation, such as a lamp or a handrail,
    ///             associated with the boundary surface of the bridge.
    ///             This installation is considered to form part of the boundary
    ///             surface, unlike construction elements which do not.
    ///         
    /// </summary>
    public sealed class IntBridgeInstallation : AbstractCityObject {
        
        /// <summary>
        /// A class of the bridge installation, which is recorded using a code list
        /// or an external reference to an external controlled vocabulary or linked data.
        /// </summary>
        public readonly SingleStringValueNodeProperty Class;
        
        /// <summary>
        /// A function of the bridge installation, which can be recorded by using a
        /// code list or an external reference to an external controlled
        /// vocabulary or linked data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Function;
        
        /// <summary>
        /// The usage of the bridge installation, which is recorded using a code list or
        /// an external reference to an external controlled vocabulary or linked data.
        /// </summary>
        public readonly MultipleStringValueNodeProperty Usage;
        
        /// <summary>
        /// A geometrical instance of the bridge installation at LoD4.
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<AbstractGeometry> Lod4Geometry;
        
        /// <summary>
        /// A geometrical instance of the bridge installation at LoD4, representing external
        /// references and copies. The reference point is explicitly given by the
        /// ImplicitGeometryshy type and thus, it is not part of the transformation
        /// matrix 
        /// </summary>
        public readonly LodSingleInnerClassNodeProperty<ImplicitGeometry> Lod4ImplicitRepresentation;
        
        /// <summary>
        /// Boundary surfaces of the bridge installation.
        /// </summary>
        public readonly MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface> BoundedBys;
        
        /// <summary>
        /// Fixes the bridge namespace for the base before registering the LoD4 geometry, the
        /// boundary surfaces and the string properties.
        /// </summary>
        public IntBridgeInstallation(IGmlDocument ownerDocument) : 
                base(ownerDocument, BridgeSchemaUtility.NameSpace) {
            // Interior installations have geometry only at LoD4, either explicit or implicit.
            this.DefineProperty(Lod4Geometry = new LodSingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4Geometry", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Lod4ImplicitRepresentation = new LodSingleInnerClassNodeProperty<ImplicitGeometry>(OwnerDocument, LodMask.Lod4, GmlNameSpace, "lod4ImplicitRepresentation", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(BoundedBys = new MultipleSingleInnerClassNodePropertyNodeProperty<AbstractBoundarySurface>(OwnerDocument, GmlNameSpace, "boundedBy", Gml.Visualization.VisualizationBehaviour.AddNode));
            this.DefineProperty(Function = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "function"));
            // As in BridgeRoom, the string properties are declared first but registered last,
            // after the geometry and boundary properties.
            this.DefineProperty(Class = new SingleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "class"));
            this.DefineProperty(Usage = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "usage"));
        }
    }
}
