using System.Collections.Generic;
using System.IO;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.Extracting
{
    /// <summary>
    /// Wraps one candidate file. Only its first model and first photogrammetric building are
    /// extracted; the rest are ignored.
    /// </summary>
    public sealed class CityModelExtraction
    {
        public ValidationProjectType ProjectType;
        public ValidationMaksProjectType MaksProjectType;

        public readonly FileInfo GmlFileInfo;
        public readonly Gml.CityModel Model;
        public readonly BuildingExtraction BuildingExtraction;

        public readonly List<BuildingPartExtraction> BuildingPartExtractions;
        public readonly List<BuildingInstallationExtraction> BuildingInstallationExtractions;

        public PhotoUIInformations PhotoUIInformations;

        public CityModelExtraction(CityModelExtractionCandidate candidate)
        {
            this.BuildingPartExtractions = new List<BuildingPartExtraction>();
            this.BuildingInstallationExtractions = new List<BuildingInstallationExtraction>();
            // Created before the assignments below, which write into it.
            this.PhotoUIInformations = new PhotoUIInformations();

            this.GmlFileInfo = candidate.FileInformation;
            this.Model = candidate.Models[0];
            this.ProjectType = candidate.ProjectType;
            this.MaksProjectType = candidate.MaksProjectType;
            this.PhotoUIInformations.CityRef = candidate.CityRef;
            this.PhotoUIInformations.DistrictRef = candidate.DistrictRef;
            this.PhotoUIInformations.TenderRef = candidate.TenderRefFB;
            this.PhotoUIInformations.EPSGCode = candidate.EPSGCode;
            this.PhotoUIInformations.EPSGCode2 = candidate.EPSGCode2;

            // Built before the loops, which read the building back from it. Each part and outer
            // installation gets its own extraction with the shared model and parent building.
            this.BuildingExtraction = new BuildingExtraction(this.Model, candidate.PhotogrammetricBuildings[0]);
            Gml.Building building = this.BuildingExtraction.Building;

            for (int i = 0; i < building.ConsistsOfBuildingParts.Elements.Count; i++)
            {
                this.BuildingPartExtractions.Add(new BuildingPartExtraction(this.Model, building, building.ConsistsOfBuildingParts.Elements[i].Element));
            }

            for (int i = 0; i < building.OuterBuildingInstallations.Elements.Count; i++)
            {
                this.BuildingInstallationExtractions.Add(new BuildingInstallationExtraction(this.Model, building, building.OuterBuildingInstallations.Elements[i].Element));
            }
        }
    }
}
