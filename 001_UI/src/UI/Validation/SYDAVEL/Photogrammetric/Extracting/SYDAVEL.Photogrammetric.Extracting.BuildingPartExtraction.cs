/*
 * Bundles a city model, one of its buildings and one part of that building into one object whose
 * readonly fields are set only by the constructor.
 */
namespace UI.Validation.SYDAVEL.Photogrammetric.Extracting
{
    public sealed class BuildingPartExtraction
    {
        public readonly Gml.CityModel Model;

        public readonly Gml.Building Building;

        public readonly Gml.BuildingPart BuildingPart;

        public BuildingPartExtraction(Gml.CityModel model, Gml.Building building, Gml.BuildingPart buildingPart)
        {
            this.Model = model;
            this.Building = building;
            this.BuildingPart = buildingPart;
        }
    }
}
