/*
 * Holds one visualization: a root node named after the document, plus caches of binary resources
 * and texture materials that its objects share. Each address is read only once. Each pairing of
 * resource and wrap mode gets only one material, so later requests reuse the same instances.
 */
using System.Collections.Generic;
using System.IO;

namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    /// <summary>
    /// One visualization of a document: its tree (Root), the files and texture materials its objects need,
    /// and the marker that tells models made for another visualization.
    /// </summary>
    public class VisualizationDocument
    {
        public readonly string Name;
        public readonly string BaseDirectory;
        public readonly VisualizationMarker Marker = new VisualizationMarker();
        public readonly VisualizationNode Root;
        public readonly Dictionary<string, VisualizationBinaryResource> BinaryResources = new Dictionary<string, VisualizationBinaryResource>();
        public readonly List<VisualizationTextureMaterial> TextureMaterials = new List<VisualizationTextureMaterial>();

        /// <param name="baseDirectory">folder that relative resource addresses are read from</param>
        public VisualizationDocument(string name, string baseDirectory)
        {
            Name = name;
            BaseDirectory = baseDirectory;
            // The root points back to this document, so children appended through it belong to
            // this document too.
            Root = new VisualizationNode(this, name);
        }

        public VisualizationBinaryResource NeedBinaryResource(string uri)
        {
            VisualizationBinaryResource resource;
            // The cache key is the address string exactly as given, so two spellings of one file
            // are read and stored twice.
            if (!BinaryResources.TryGetValue(uri, out resource))
            {
                string path = Path.Combine(BaseDirectory, uri);
                // A missing file is still cached, with null content, so it is not looked for
                // again.
                resource = new VisualizationBinaryResource(uri, File.Exists(path) ? File.ReadAllBytes(path) : null);
                BinaryResources.Add(uri, resource);
            }
            return resource;
        }

        public VisualizationTextureMaterial NeedVisualizationTextureMaterial(VisualizationBinaryResource resource, VisualizationTextureWrapMode wrapMode)
        {
            // The resource is matched by reference, so materials are reused only when their
            // resources come from NeedBinaryResource; the search is linear.
            var material = TextureMaterials.Find(m => m.Texture.DataProvider == resource && m.Texture.WrapMode == wrapMode);
            if (material == null)
            {
                material = new VisualizationTextureMaterial(new VisualizationTexture(resource, wrapMode));
                TextureMaterials.Add(material);
            }
            return material;
        }
    }
}
