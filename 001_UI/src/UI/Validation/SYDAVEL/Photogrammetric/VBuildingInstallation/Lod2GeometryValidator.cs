/*
 * For each building installation, cross-checks the polygon ids listed under its boundedBy surfaces
 * against the surface member ids of its Lod2Geometry multisurface, and reports every id found in
 * only one of the two lists. Both lists are fields that are cleared and refilled for each
 * installation before comparing, so one instance shares this state across calls. A missing
 * Lod2Geometry, a null element, or a geometry that is not a MultiSurface is reported instead of
 * being compared. The CityModelExtraction overload runs the check per installation, and this
 * validator never writes a success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI.Validation.Core;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Localization;
using UI.Validation.Core.Output;


namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingInstallation
{
    public sealed class Lod2GeometryValidator : IValidator<BuildingInstallationExtraction>, IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Filled by CollectBoundedByElementsID with the gml id of every member surface of each
        /// boundary surface's Lod2MultiSurface. Duplicates are kept.
        /// </summary>
        private List<string> boundedByRefIDs = new List<string>();
        /// <summary>
        /// Filled by CollectLod2GeometryRefs with the gml id of each surface member of the
        /// Lod2Geometry multisurface.
        /// </summary>
        private List<string> lod2GeometryRefIDs = new List<string>();

        public string Name
        {
            get
            {
                return "Lod2Geometry";
            }
        }

        public void Validate(BuildingInstallationExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingInstallation.Lod2Geometry == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(this.Name), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
            else if (extraction.BuildingInstallation.Lod2Geometry.Element == null) 
            {
                // Boş geliyorsa bu durum GmlUtils.GmlClassModelValidator içinde kontrol edilip log atılıyor.
                output.OutputError(GeneralErrors.NotFoundMessage("Lod2Geometry - MultiSurface"), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
            }
            else 
            {
                // Clearing both lists first keeps ids from the previously validated installation
                // out of this comparison.
                this.boundedByRefIDs.Clear();
                this.lod2GeometryRefIDs.Clear();
                this.CollectBoundedByElementsID(extraction.BuildingInstallation);
                // When Lod2Geometry is not a MultiSurface, this call reports it and adds nothing.
                // The comparison below runs only when both lists are non-empty and their first
                // entries are non-null; otherwise no mismatch is reported at all.
                this.CollectLod2GeometryRefs(extraction.BuildingInstallation, output);

                // Referans IDleri bir birlerinin içerisinde bulunuyorsa status success basılıyor.
                if (this.boundedByRefIDs.Count > 0 && this.lod2GeometryRefIDs.Count>0 && this.boundedByRefIDs[0] != null && this.lod2GeometryRefIDs[0] != null)
                {
                    // Each Lod2Geometry id that is absent from the boundedBy ids yields its own
                    // error. List.Contains searches linearly, so the cost grows with the product
                    // of the two list sizes.
                    for (int i = 0; i < this.lod2GeometryRefIDs.Count; i++)
                    {
                        if (!this.boundedByRefIDs.Contains(this.lod2GeometryRefIDs[i]))
                        {
                            // LOD2 içinde olup BoundedBy içinde olmayan referans varsa hata logu basılır.
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_NotFoundReference", this.lod2GeometryRefIDs[i]), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                        }
                    }
                    // This reverse pass reports each boundedBy polygon id that the Lod2Geometry
                    // does not reference. Example: boundedBy ids {A, B} and Lod2Geometry ids {B,
                    // C} give one error for C in the first pass and one for A here.
                    for (int i = 0; i < this.boundedByRefIDs.Count; i++)
                    {
                        if (!this.lod2GeometryRefIDs.Contains(this.boundedByRefIDs[i]))
                        {
                            // Referansı olmayan Polygonlar hata kontrolünde eklendi.
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ReferencedPolygonNotFoundInLod2Geometry", this.boundedByRefIDs[i]), UI.Validation.Utility.GeneralUtilities.AddIDText(extraction.BuildingInstallation));
                        }
                    }
                }

            }
        }

        #region Private Funtions
        /// <summary>
        /// BoundedBy/Polygon Gml id leri collectlenir.
        /// </summary>
        /// <param name="buildingInstallation"></param>
        private void CollectBoundedByElementsID(Gml.BuildingInstallation buildingInstallation)
        {
            // A missing BoundedBys leaves the list empty, which skips the comparison in Validate.
            if (buildingInstallation.BoundedBys != null && buildingInstallation.BoundedBys.Elements != null)
            {
                List<Gml.SingleInnerClassNodeProperty<Gml.AbstractBoundarySurface>> boundedByMsList = buildingInstallation.BoundedBys.Elements;
                for (int i = 0; i < boundedByMsList.Count; i++)
                {
                    if (boundedByMsList[i].Element == null)
                    {
                        // Boş ise burada geçilir. Gml.Utility/GmlClassModelValidator içinde kontrol yapıyoruz.

                    }
                    else
                    {
                        // Bu Validation öncesi item null olmadığı kontrol edilmiştir. Null olsa burada hata oluşurdu.Bu nedenle bu validation 
                        // diğerlerinin arkasından bakılmıştır.
                        List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> surfaces = boundedByMsList[i].Element.Lod2MultiSurface.Element.SurfaceMembers.Elements;
                        for (int j = 0; j < surfaces.Count; j++)
                        {
                            // Each Id.Value is added as it is, even null. A null in the first
                            // position therefore disables the comparison in Validate.
                            this.boundedByRefIDs.Add(surfaces[j].Element.Id.Value);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GmlLod2Geometry Gml id leri collection edilir.
        /// </summary>
        /// <param name="buildingInstallation"></param>
        /// <param name="output"></param>
        private void CollectLod2GeometryRefs(Gml.BuildingInstallation buildingInstallation, IValidationOutput output)
        {
            if (buildingInstallation.Lod2Geometry != null && buildingInstallation.Lod2Geometry.Element != null)
            {
               

                // Only a Gml.MultiSurface is accepted. Any other geometry type is reported here
                // and contributes no ids.
                if (buildingInstallation.Lod2Geometry.Element as Gml.MultiSurface == null)
                {
                    // Raporda contains error basar.
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_MultiSurfaceNotFoundInLod2Geometry"), UI.Validation.Utility.GeneralUtilities.AddIDText(buildingInstallation));
                }
                else
                {
                    // Type değişkenine ulaşabilmek için casting ediliyor
                    Gml.MultiSurface msType = buildingInstallation.Lod2Geometry.Element as Gml.MultiSurface;

                    List<Gml.SingleInnerClassNodeProperty<Gml.AbstractSurface>> surfaces = msType.SurfaceMembers.Elements;
                    for (int i = 0; i < surfaces.Count; i++)
                    {
                        // Ids are added in member order without de-duplication, so a repeated id
                        // is still matched by Contains against the other list.
                        this.lod2GeometryRefIDs.Add(surfaces[i].Element.Id.Value);
                    }
                }
            }
        }


        #endregion

        /// <summary>
        /// An exception from any installation ends this loop and leaves later installations
        /// unchecked by this validator. The VBuildingInstallation container catches it and reports
        /// it under this validator's name.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i =0;i < extraction.BuildingInstallationExtractions.Count; i++)
            {
                this.Validate(extraction.BuildingInstallationExtractions[i], output);
            }
        }
    }
}
