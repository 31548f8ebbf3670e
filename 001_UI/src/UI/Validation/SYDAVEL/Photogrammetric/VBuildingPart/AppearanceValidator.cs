/*
 * Validates building-part appearances: each appearance must have a first surface-data member that
 * is a ParameterizedTexture whose image URI names an existing .png file. The path is resolved
 * relative to the directory of the GML file being validated. The city-model overload records that
 * GML file and then runs the building-part overload for each part, which is the order the
 * file-system checks depend on.
 */
using Gml;
using System;
using System.IO;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Photogrammetric.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Photogrammetric.VBuildingPart
{
    public sealed class AppearanceValidator : UI.Validation.Core.IValidator<BuildingPartExtraction>, UI.Validation.Core.IValidator<CityModelExtraction>
    {
        /// <summary>
        /// Assigned only by the city-model overload, and read by the directory and file checks in
        /// the building-part overload, so that overload expects the city-model one to have run
        /// first.
        /// </summary>
        private FileInfo gmlFileInfo;
        #region Properties
        public string Name
        {
            get
            {
                return "appearancePart";
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Reports one error and stops when the part has no appearances. Otherwise each appearance
        /// is checked independently and gets at most one error.
        /// </summary>
        public void Validate(BuildingPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.BuildingPart.Appearance == null || extraction.BuildingPart.Appearance.Elements.Count == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), GeneralUtilities.AddIDText(extraction.BuildingPart));
                return;
            }

            var appearanceSingleInnerClasses = extraction.BuildingPart.Appearance.Elements;
            for (int i = 0; i < appearanceSingleInnerClasses.Count; i++)
            {
                var appearance = appearanceSingleInnerClasses[i].Element;
                // Only the first surface-data member of an appearance is examined; later members
                // are never checked.
                if (appearance.SurfaceDataMembers.Elements.Count == 0)
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("Texture file"), GeneralUtilities.AddIDText(extraction.BuildingPart));
                }
                else if (appearance.SurfaceDataMembers.Elements[0].Element is Gml.ParameterizedTexture)
                {
                    // The ParameterizedTexture test above guarantees this cast succeeds, so the
                    // null test below only matters for ImageURI.
                    Gml.AbstractTexture texture = (Gml.AbstractTexture)appearance.SurfaceDataMembers.Elements[0].Element;

                    if (texture == null || texture.ImageURI == null)
                    {
                        output.OutputError(GeneralErrors.NotFoundMessage("Texture file"), GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                    else if (texture.ImageURI.Value == string.Empty || texture.ImageURI.Value == null)
                    {
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_TextureFilenameEmpty"), GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                    else if (!texture.ImageURI.Value.ToLower().EndsWith(".png"))
                    {
                        // The extension test is case-insensitive through ToLower, so "Roof.PNG"
                        // passes.
                        output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_TextureExtensionNotValid"), GeneralUtilities.AddIDText(extraction.BuildingPart));
                    }
                    else if (!Directory.Exists(gmlFileInfo.DirectoryName))
                    {
                        // A missing GML directory ends the whole method, so the remaining
                        // appearances of this part are not checked.
                        output.OutputError("Klasor bulunamadı : " + gmlFileInfo.DirectoryName, GeneralUtilities.AddIDText(extraction.BuildingPart));
                        return;
                    }
                    else
                    {
                        // The image URI is taken as a path relative to the GML directory. For
                        // example, "C:\data" and "tex/a.png" combine to "C:\data\tex/a.png". If
                        // the URI is itself a rooted path, Path.Combine returns it unchanged.
                        string path = System.IO.Path.Combine(gmlFileInfo.DirectoryName, texture.ImageURI.Value);
                        if (!File.Exists(path))
                        {
                            output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_TextureFileNotInThePath",path), GeneralUtilities.AddIDText(extraction.BuildingPart));
                        }
                    }
                }
                else
                {
                    output.OutputError(UI.Localization.LocalizationManager.GetLocalizedWordForKey("LK_TextureTypeError"), GeneralUtilities.AddIDText(extraction.BuildingPart));
                }
            }
        }

        /// <summary>
        /// Stores the GML file info before looping so that every building-part check resolves
        /// texture paths against the same directory.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            gmlFileInfo = extraction.GmlFileInfo;
            for (int i = 0; i < extraction.BuildingPartExtractions.Count; i++)
            {
                Validate(extraction.BuildingPartExtractions[i], output);
            }
        }
        #endregion
    }
}
