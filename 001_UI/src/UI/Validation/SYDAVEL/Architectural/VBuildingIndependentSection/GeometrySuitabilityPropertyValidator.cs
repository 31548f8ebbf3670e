/*
 * Validates the geometrySuitability codes of each independent section, with different rules for
 * Lite and non-Lite projects. The city-model overload sets the Lite flag from the project type
 * before visiting each section, so the per-section check depends on that call order. In non-Lite
 * projects every code must be in the IndependentSectionGeometry list, and each code other than
 * 1001 raises a warning. Code 1001 may not be combined with other codes. The codes on rooms that
 * reference the section must also appear among the section's valid codes. Room codes are gathered
 * into a list field by CheckAndLoadVariables.
 */
using Gml;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.List;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSection
{
    public sealed class GeometrySuitabilityPropertyValidator : IValidator<IndependentSectionExtraction>,
                                                               IValidator<CityModelExtraction>
    {
        public string Name { get { return "geometrySuitability"; } }

        /// <summary>
        /// Set by the city-model overload. It keeps its last value if the per-section overload is
        /// called directly.
        /// </summary>
        private bool isLite = false;

        /// <summary>
        /// Rebuilt for each section by CheckAndLoadVariables, and only read when that method
        /// returns true.
        /// </summary>
        private List<long> roomGeoSuits = new List<long>();

        public void Validate(IndependentSectionExtraction extraction,
                             IValidationOutput output)
        {
            bool hasStandard = false;
            long[] geometrySuitability = extraction.ProjectProperties.GeometrySuitability;
            // A null or empty array is reported once, and no further rules run for that section.
            if (geometrySuitability == null || geometrySuitability.Length == 0)
            {
                output.OutputError(GeneralErrors.NotFoundMessage(Name), extraction.IndependentSection.AddIDText());
            }
            else if (isLite)
            {
                // Lite projects check only the first code, which must be 1001 or 1002. Any further
                // codes are not examined.
                if (geometrySuitability[0] != 1001L && geometrySuitability[0] != 1002L)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ISGeometrySuitability"), extraction.IndependentSection.AddIDText());
                }
            }
            else
            {
                // Collects only the codes found in the code list, so an unknown code on a room
                // will also be reported as unmatched below.
                List<long> geomSuitabilities = new List<long>();
                for (int i = 0; i < geometrySuitability.Length; i++)
                {
                    // An unknown code gets a code-list error and may also get the warning below,
                    // since both checks run for every code.
                    bool isExist = IndependentSectionGeometry.Values.Contains(geometrySuitability[i]);
                    if (!isExist)
                    {
                        output.OutputError(GeneralErrors.NotInCodeListMessage(Name), extraction.IndependentSection.AddIDText());
                    }
                    else
                    {
                        geomSuitabilities.Add(geometrySuitability[i]);
                    }
                    // Every code other than 1001 triggers a warning, even when it is in the code
                    // list.
                    if (geometrySuitability[i] != 1001L)
                    {
                        output.OutputWarning(LocalizationManager.GetLocalizedWordForKey("LK_WarningCodeList", new string[] { "GeometrySuitability", geometrySuitability[i].ToString() }), extraction.IndependentSection.AddIDText());
                    }
                    else
                    {
                        hasStandard = true;
                    }
                }
                // The room comparison runs only when at least one room referencing this section
                // carries a code other than 1001.
                if (CheckAndLoadVariables(extraction))
                {
                    for (int i = 0; i < roomGeoSuits.Count; i++)
                    {
                        // Each room code is checked on its own. A code shared by several rooms is
                        // reported once per occurrence.
                        if (!geomSuitabilities.Contains(roomGeoSuits[i]))
                        {
                            output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_RoomISGeoSuitDontMatchError", new string[] { roomGeoSuits[i].ToString() }), extraction.IndependentSection.AddIDText());
                        }
                    }
                }

                // For example, codes [1001, 1002] raise the warning for 1002 and this error.
                // [1001] alone passes cleanly.
                if (hasStandard && geometrySuitability.Length > 1)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_GeometrySuitabilityLogicError"), extraction.IndependentSection.AddIDText());
                }
            }
        }

        public void Validate(CityModelExtraction extraction,
                             IValidationOutput output)
        {
            // Must run before the loop so that every section sees the right mode.
            isLite = extraction.ProjectType == ValidationProjectType.Lite;
            for (int i = 0; i < extraction.IndependentSectionExtractions.Count; i++)
            {
                Validate(extraction.IndependentSectionExtractions[i],
                         output);
            }
        }

        /// <summary>
        /// Returns false without touching roomGeoSuits when there is no building or the building
        /// has no interior rooms. Otherwise it clears the list and fills it again.
        /// </summary>
        private bool CheckAndLoadVariables(IndependentSectionExtraction extraction)
        {
            if (extraction.BuildingExtraction == null || extraction.BuildingExtraction.Building == null)
            {
                return false;
            }
            if (extraction.BuildingExtraction.Building.InteriorRooms.Elements.Count == 0)
                return false;

            roomGeoSuits.Clear();
            List<SingleInnerClassNodeProperty<Room>> rooms = extraction.BuildingExtraction.Building.InteriorRooms.Elements;
            for (int i = 0; i < rooms.Count; i++)
            {
                // Rooms whose first independentSectionObjectReference is missing or null are
                // skipped. Only rooms whose reference equals this section's id contribute.
                var independentSectionReference = rooms[i].Element.StringAttributes.FilterByName("independentSectionObjectReference");

                if (independentSectionReference == null || independentSectionReference.Count == 0 || independentSectionReference[0] == null)
                    continue;
                else if (independentSectionReference[0].Value == extraction.IndependentSection.Id.Value)
                {
                    var geoSuit = rooms[i].Element.IntAttributes.FilterByName("geometrySuitability");
                    if (geoSuit != null && geoSuit.Count > 0)
                    {
                        for (int y = 0; y < geoSuit.Count; y++)
                        {
                            if (geoSuit[y] != null)
                            {
                                // Room codes equal to 1001 are not collected, so a room set only
                                // to 1001 never causes a mismatch.
                                if (geoSuit[y].Value != 1001L)
                                {
                                    roomGeoSuits.Add(geoSuit[y].Value);
                                }
                            }
                        }
                    }
                }
            }
            // An empty result means there is nothing to compare, and the caller skips the room
            // check.
            if (roomGeoSuits.Count == 0)
                return false;
            return true;
        }
    }
}
