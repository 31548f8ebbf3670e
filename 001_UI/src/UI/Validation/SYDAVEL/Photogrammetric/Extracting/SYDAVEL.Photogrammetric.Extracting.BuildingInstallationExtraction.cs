/*
 * Bundles a city model, one of its buildings and one installation of that building into one object
 * whose readonly fields are set only by the constructor.
 */
namespace UI.Validation.SYDAVEL.Photogrammetric.Extracting
{
    public sealed class BuildingInstallationExtraction
    {
        public readonly Gml.CityModel Model;

        public readonly Gml.Building Building;

        public readonly Gml.BuildingInstallation BuildingInstallation;

        public BuildingInstallationExtraction(Gml.CityModel model, Gml.Building building, Gml.BuildingInstallation buildingInstallation)
        {
            this.Model = model;
            this.Building = building;
            this.BuildingInstallation = buildingInstallation;
        }

    }
}
