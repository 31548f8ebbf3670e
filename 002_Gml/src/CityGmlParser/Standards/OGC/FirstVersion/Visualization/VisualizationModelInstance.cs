using CityGmlParser.Essentials.Mathematics.Topology.Core;

namespace CityGmlParser.Standards.OGC.FirstVersion.Visualization
{
    /// <summary>
    /// A model placed in a node with the transformation that was current when it was added.
    /// </summary>
    public class VisualizationModelInstance
    {
        public readonly IVisualizationModel Model;
        public readonly Matrix3D TransformationMatrix;

        public VisualizationModelInstance(IVisualizationModel model, Matrix3D transformationMatrix)
        {
            this.Model = model;
            this.TransformationMatrix = transformationMatrix;
        }
    }
}
