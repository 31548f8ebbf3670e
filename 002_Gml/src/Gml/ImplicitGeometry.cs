/*
 * Represents geometry placed by a transform: a relative geometry, an optional reference point and
 * a 4x4 matrix defaulting to identity. The visualization pass and the bounding-box pass both
 * replace the incoming transform with this object's own matrix before the base class walks the
 * geometry. When a reference point is present, that matrix is followed by a translation to the
 * point.
 */
using System;
using CityGmlParser.Standards.W3C.Xml.Core;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using Gml.Visualization;

namespace Gml
{
    public sealed class ImplicitGeometry : AbstractGML
    {
        #region Properties
        #region PropertyDeclarations
        public readonly SingleInnerClassNodeProperty<AbstractGeometry> RelativeGMLGeometry;
        public readonly SingleInnerClassNodeProperty<Point> ReferencePoint;
        public readonly SingleValueNodeProperty<Matrix3D> TransformationMatrix;
        #endregion
        #endregion
        #region Constructors
        public ImplicitGeometry(IGmlDocument ownerDocument)
            : base(ownerDocument, CityGmlBaseSchemaUtility.NameSpace)
        {
            DefineProperty(RelativeGMLGeometry = new SingleInnerClassNodeProperty<AbstractGeometry>(OwnerDocument, GmlNameSpace, "relativeGMLGeometry", VisualizationBehaviour.AddNode));
            // Matrix3DParser reads the element text, and Matrix3D.Identity is passed as the
            // default value.
            DefineProperty(TransformationMatrix = new SingleValueNodeProperty<Matrix3D>(OwnerDocument, Matrix3D.Identity, Matrix3DParser.Instance, GmlNameSpace, "transformationMatrix"));
            // Marked Ignore for visualization; the point is used only as the translation in the
            // two overrides below.
            DefineProperty(ReferencePoint = new SingleInnerClassNodeProperty<Point>(OwnerDocument, GmlNameSpace, "referencePoint", VisualizationBehaviour.Ignore));
        }
        #endregion
        #region Visualization
        protected override void UpdateAddToVisualizationTreeParameters(ref Matrix3D transformationMatrix, ref VisualizationBehaviour visualizationBehaviour, ref Type significantType, LodMask lod)
        {
            base.UpdateAddToVisualizationTreeParameters(ref transformationMatrix, ref visualizationBehaviour, ref significantType, lod);
            // The incoming transformationMatrix is overwritten, not multiplied, so a transform
            // passed in by the caller does not carry into this geometry.
            if (ReferencePoint.Element == null)
            {
                transformationMatrix = TransformationMatrix.Value;
            }
            else
            {
                // The second factor is the identity with the point's X, Y and Z in its last row,
                // which is a translation by the point. For example, with an identity stored matrix
                // and reference point (10, 20, 0), the result is that translation alone.
                transformationMatrix = TransformationMatrix.Value * new Matrix3D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, ReferencePoint.Element.Pos.Value.X, ReferencePoint.Element.Pos.Value.Y, ReferencePoint.Element.Pos.Value.Z, 1);
            }
        }
        #endregion
        #region CalculateBoundingBox
        public override void CalculateBoundingBox(Matrix3D transformationMatrix, LodMask lod, ref Point3D? southWest, ref Point3D? northEast)
        {
            // Makes the same matrix choice as the visualization override, with the branches in the
            // opposite order, and also discards the incoming transform; a change to one of the two
            // should be mirrored in the other.
            if (ReferencePoint.Element != null)
            {
                transformationMatrix = TransformationMatrix.Value * new Matrix3D(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, ReferencePoint.Element.Pos.Value.X, ReferencePoint.Element.Pos.Value.Y, ReferencePoint.Element.Pos.Value.Z, 1);
            }
            else
            {
                transformationMatrix = TransformationMatrix.Value;
            }
            // The base class then measures the geometry through the replaced matrix, widening
            // southWest and northEast.
            base.CalculateBoundingBox(transformationMatrix, lod, ref southWest, ref northEast);
        }
        #endregion
    }
}
