/*
 * Applies an image texture to surfaces through a world file that places the image in world
 * coordinates. AddBinaryResource must run first: it stores the image resource and, when
 * PreferWorldFile is true, the world file resource. OnAddToVisualizationTree reads those stored
 * resources. It turns the world file's six numbers into a matrix that maps each target vertex to a
 * UV and gives every resolved target surface the same texture material.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using CityGmlParser.Essentials.Mathematics.Topology.Core;
using CityGmlParser.External.Library.ImageFormats.Core;
using CityGmlParser.Standards.OGC.FirstVersion.Visualization;
using CityGmlParser.Standards.W3C.Xml.Core;
using Gml.Visualization;

namespace Gml
{
    public sealed class GeoreferencedTexture : AbstractTexture
    {
        public readonly SingleValueNodeProperty<bool> PreferWorldFile;
        public readonly SingleValueNodeProperty<Point3D> ReferencePoint;
        public readonly MultipleStringValueNodeProperty Targets;

        public GeoreferencedTexture(IGmlDocument ownerDocument)
            : base(ownerDocument, AppearanceSchemaUtility.NameSpace)
        {
            DefineProperty(PreferWorldFile = new SingleValueNodeProperty<bool>(OwnerDocument, true, NamedBooleanParser.true_false_Instance, GmlNameSpace, "preferWorldFile"));
            DefineProperty(ReferencePoint = new SingleValueNodeProperty<Point3D>(OwnerDocument, Point3D.Zero, Point3DParser.Instance, GmlNameSpace, "referencePoint"));
            DefineProperty(Targets = new MultipleStringValueNodeProperty(OwnerDocument, GmlNameSpace, "target"));
        }

        /// <summary>
        /// Keeps the dot, drops the character at index 2, and appends "w". For ".jpg" this gives
        /// "." + 'j' + 'g' + "w", which is ".jgw". For ".tiff" it gives ".tffw".
        /// </summary>
        public static string MakeWorldFileExtensionByRemovingSecondLetter(string imageFileExtension)
        {
            string result = ".";
            for (int i = 1; i < imageFileExtension.Length; i++)
            {
                if (i != 2)
                {
                    result += imageFileExtension[i];
                }
            }
            result += "w";
            return result;
        }

        /// <summary>
        /// These are set by AddBinaryResource and read by OnAddToVisualizationTree, and they stay
        /// null until the first call.
        /// </summary>
        VisualizationBinaryResource imageResource = null;
        VisualizationBinaryResource worldFileResource = null;
        public override void AddBinaryResource(VisualizationDocument visualizationDocument)
        {
            imageResource = visualizationDocument.NeedBinaryResource(ImageURI.Value);
            if (PreferWorldFile.Value)
            {
                // The world file is requested beside the image, with the same path and an
                // extension derived from the image's own. For example, "a/b.png" requests
                // "a/b.pgw".
                worldFileResource = visualizationDocument.NeedBinaryResource(Path.ChangeExtension(ImageURI.Value, MakeWorldFileExtensionByRemovingSecondLetter(Path.GetExtension(ImageURI.Value))));
            }
            base.AddBinaryResource(visualizationDocument);
        }

        protected override void OnAddToVisualizationTree(VisualizationNode node, VisualizationNode trueTypeNode, Matrix3D transformationMatrix, Type significantType, LodMask lod)
        {
            base.OnAddToVisualizationTree(node, trueTypeNode, transformationMatrix, significantType, lod);
            if (PreferWorldFile.Value)
            {
                string line;
                List<string> lines = new List<string>();

                StreamReader streamReader = new StreamReader(new MemoryStream(worldFileResource.Content), Encoding.UTF8);
                try
                {
                    while ((line = streamReader.ReadLine()) != null)
                    {
                        lines.Add(line);
                    }
                }
                finally
                {
                    streamReader.Dispose();
                }

                var visualizationTextureMaterial = trueTypeNode.Document.NeedVisualizationTextureMaterial(imageResource, this.WrapMode.Value.ToVisualizationTextureWrapMode());
                ImageSize imageSize = ImageHeader.GetDimensions(new MemoryStream(visualizationTextureMaterial.Texture.DataProvider.Content));
                // The first four lines are the 2x2 coefficients and the fifth and sixth are the
                // world origin. If the file has fewer than six lines, the indexing throws, and
                // non-numeric text makes Parse throw. InvariantCulture keeps '.' as the decimal
                // separator.
                double param0 = double.Parse(lines[0], CultureInfo.InvariantCulture);
                double param1 = double.Parse(lines[1], CultureInfo.InvariantCulture);
                double param2 = double.Parse(lines[2], CultureInfo.InvariantCulture);
                double param3 = double.Parse(lines[3], CultureInfo.InvariantCulture);
                double X0 = double.Parse(lines[4], CultureInfo.InvariantCulture);
                double Y0 = double.Parse(lines[5], CultureInfo.InvariantCulture);
                Point2D worldFileOrigin = new Point2D(X0, Y0);
                // Divides pixel values by the image size and negates the vertical axis, because
                // image rows grow downward while v grows upward. Combined with the inverted
                // coefficient matrix, this maps a world offset straight to UV units.
                Matrix2x2 imageSpaceScalingMatrix = new Matrix2x2(1.0 / imageSize.Width, 0.0, 0.0, -1.0 / imageSize.Height);
                Matrix2x2 matrix = imageSpaceScalingMatrix.MultiplyRight(new Matrix2x2(param0, param2, param1, param3).Inverse());

                foreach (string s in Targets.Values)
                {
                    // Targets are references such as "#id", and the first character is dropped
                    // before the lookup. Ids that resolve to nothing or to a non-surface are
                    // skipped.
                    AbstractSurface surface = OwnerDocument.GetAbstractGMLInstanceById(s.Substring(1)) as AbstractSurface;
                    if (surface != null)
                    {
                        surface.Model.Material = visualizationTextureMaterial;
                        foreach (Visualization.Primitive primitive in surface.Model.Primitives)
                        {
                            foreach (VisualizationVertex vertex in primitive.Vertices)
                            {
                                // The vertex's X and Z serve as the plane coordinates. Example: a
                                // 100x200 image with coefficients 0.5, 0, 0, -0.5 and origin (10,
                                // 20). A vertex at X 30, Z 10 gives the offset (20, -10), then
                                // pixels (40, 20), then (0.4, -0.1). Adding (0, 1) yields the UV
                                // (0.4, 0.9).
                                Point2D localPlaneOfPoint = new Point2D(vertex.Position.X, vertex.Position.Z);
                                vertex.UV = matrix.MultiplyRight(localPlaneOfPoint - worldFileOrigin) + new Point2D(0.0, 1.0);
                            }
                        }
                    }
                }
            }
        }
    }
}
