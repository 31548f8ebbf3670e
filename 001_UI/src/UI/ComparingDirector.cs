using CityGmlParser.Standards.W3C.Xml.Core;
using Gml;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UI.Comparison;
using UI.Validation.Core.Output;
using UI.Validation.Utility;


namespace UI
{
    /// <summary>
    /// Bina bazlı doğrulama için Director sınıfı
    /// </summary>
    public sealed class ComparingDirector
    {
        /// <summary>
        /// Bina bazlı doğrulamada için kullanılacak mimari bina
        /// </summary>
        private Building ArchitecturalBuilding;

        /// <summary>
        /// Bina bazlı doğrulamada için kullanılacak fotogrametrik bina
        /// </summary>
        private Building PhotogrametricBuilding;

        /// <summary>
        /// Bina bazlı doğrulamada için kullanılacak mimari GML dosyası
        /// </summary>
        private FileInfo ArchitecturalGml;

        /// <summary>
        /// Bina bazlı doğrulama Photogrammetric ve Architectural dosyalarını yükleyerek başlar.
        /// </summary>
        public ComparingDirector(FileInfo PhotogrametricGml, FileInfo ArchitecturalGml)
        {
            // The file is kept so it can be reached later. The architectural file is loaded before
            // the photogrammetric one, so a failure in the architectural file surfaces first.
            this.ArchitecturalGml = ArchitecturalGml;
            LoadArchitecturalGml(ArchitecturalGml);
            LoadPhotogrametricGml(PhotogrametricGml);
        }

        /// <summary>
        /// Seçilen Photogrammetric dosyasının yüklemesini gerçekleştirir.
        /// </summary>
        /// <param name="PhotogrametricGml"></param>
        private void LoadPhotogrametricGml(FileInfo PhotogrametricGml)
        {
            // The photogrammetric building is taken as the first member of the first CityModel,
            // whatever its id. The file must contain at least one CityModel with at least one
            // member, or indexing throws.
            GmlDeserializationInformation Information = new GmlDeserializationInformation();
            XmlDocument Document = XmlDeserializationInformation.Load(PhotogrametricGml.FullName, Information);
            CityGmlDocument GmlDocument = new CityGmlDocument(true);
            GmlDocument.LoadFromDocument(Document, Information);
            List<CityModel> ValidationCityModels = GmlDocument.FindDocumentObjectsOfType<CityModel>();
            List<SingleInnerClassNodeProperty<AbstractFeature>> Buildings = ValidationCityModels[0].CityObjectMembers.Elements;
            // The value is null when that first member is not a Building.
            PhotogrametricBuilding = Buildings[0].Element as Building;
        }

        /// <summary>
        /// Seçilen architectural dosyasının yüklemesini gerçekleştirir.
        /// </summary>
        /// <param name="ArchitecturalGml"></param>
        private void LoadArchitecturalGml(FileInfo ArchitecturalGml)
        {
            GmlDeserializationInformation Information = new GmlDeserializationInformation();
            XmlDocument Document = XmlDeserializationInformation.Load(ArchitecturalGml.FullName, Information);
            CityGmlDocument GmlDocument = new CityGmlDocument(true);
            GmlDocument.LoadFromDocument(Document, Information);
            List<CityModel> ValidationCityModels = GmlDocument.FindDocumentObjectsOfType<CityModel>();
            List<SingleInnerClassNodeProperty<AbstractFeature>> Buildings = ValidationCityModels[0].CityObjectMembers.Elements;
            // This picks the first member whose id starts with "MB_" and ignores later matches. If
            // no member matches, ArchitecturalBuilding stays null.
            for (int i = 0; i < Buildings.Count; i++)
            {
                if (Buildings[i].Element.Id.HasValue && Buildings[i].Element.Id.Value.StartsWith("MB_"))
                {
                    ArchitecturalBuilding = Buildings[i].Element as Building;
                    break;
                }
            }
        }

        /// <summary>
        /// Architectural ve Photogrammetric binaları karşılaştırır.
        /// </summary>
        /// <param name="output"></param>
        public void Compare(IValidationOutput output)
        {
            // The comparison runs only when the first geometrySuitability value is 1001. A null
            // architectural building, a missing attribute or any other value skips it silently and
            // writes nothing to the output.
            List<IntAttribute> IntAttributes = ArchitecturalBuilding?.IntAttributes.FilterByName("geometrySuitability");
            if (IntAttributes != null && IntAttributes.Count > 0 && IntAttributes[0] != null && IntAttributes[0].Value == 1001L)
            {
                var Comparer = new ComparerContainer();
                Comparer.Compare(ArchitecturalBuilding, PhotogrametricBuilding, output);
            }
        }
    }
}
