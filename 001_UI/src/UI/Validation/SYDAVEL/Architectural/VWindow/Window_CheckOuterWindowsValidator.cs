/*
 * Checks that each window with usage code 1001 whose parent is an independent section part has a
 * building window with the same code whose polygon center lies closer than 1.5 units. The
 * city-model overload first splits the windows into the two field lists, then checks each room
 * window against every building window. The per-window overload therefore depends on those lists
 * being filled first. Centers come from the Polygon that Lod4MultiSurfaceValidator assigns, and
 * windows whose geometry was rejected are left out on both sides.
 */
using System.Collections.Generic;
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VWindow
{
    public sealed class CheckOuterWindowsValidator : IValidator<WindowExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "checkOuterWindowsValidator";
            }
        }

        /// <summary>
        /// Both lists are rebuilt by CollectOuterWindows on each city-model run.
        /// </summary>
        private List<WindowExtraction> BuildingWindowExtractions;
        private List<WindowExtraction> RoomWindowExtractions;

        public void Validate(WindowExtraction extraction, IValidationOutput output)
        {
            bool isOpeningFound = false;

            var isWindowValid = CheckAndLoadVariables(extraction, out string id1, out Point3D center1);

            // A room window whose center cannot be computed is skipped without any error.
            if (isWindowValid)
            {
                for (int i = 0; i < BuildingWindowExtractions.Count; i++)
                {
                    var isToBeComparedValid = CheckAndLoadVariables(BuildingWindowExtractions[i], out string id2, out Point3D center2);

                    if (isToBeComparedValid)
                    {
                        // The limit is strict: centers (0,0,0) and (1,1,0) are about 1.414 apart
                        // and match, while (0,0,0) and (1.5,0,0) do not. Any building window may
                        // match, even one already paired with another room window.
                        if (center1.DistanceTo(center2) < 1.5)
                        {
                            isOpeningFound = true;
                            break;
                        }
                    }
                }

                // This also fires when there are no usable building windows at all.
                if (!isOpeningFound)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_OuterWindowPairNotFound"), extraction.Window.AddIDText());
                }
            }

        }

        private bool CheckAndLoadVariables(WindowExtraction extraction, out string id, out Point3D center)
        {
            // ID ve center değişkenlerini başlangıç değerleri ile inşa eder.
            id = string.Empty;
            center = Point3D.Zero;

            // Both the flag and the polygon have to be set, and Lod4MultiSurfaceValidator clears
            // the flag on a geometry error.
            if (extraction.DoGeometricValidations && extraction.Polygon != null)
            {
                if (extraction.Window != null && extraction.Window.Id != null)
                {
                    id = extraction.Window.Id.Value;
                    var nullableCenter = extraction.Polygon.CalculateCenter();
                    if (nullableCenter.HasValue)
                    {
                        center = nullableCenter.Value;
                        return true;
                    }
                }
            }

            return false;
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            CollectOuterWindows(extraction.WindowExtractions);

            for (int i = 0; i < RoomWindowExtractions.Count; i++)
            {
                Validate(RoomWindowExtractions[i], output);
            }
        }

        private void CollectOuterWindows(List<WindowExtraction> windowExtractions)
        {
            BuildingWindowExtractions = new List<WindowExtraction>();
            RoomWindowExtractions = new List<WindowExtraction>();
            for (int i = 0; i < windowExtractions.Count; i++)
            {
                // Windows with an empty usage array, another first usage value, or any other
                // parent type end up in neither list.
                if (windowExtractions[i].ProjectProperties.WindowUsage.Length != 0 && windowExtractions[i].ProjectProperties.WindowUsage[0] == 1001L)
                {
                    if (windowExtractions[i].Parent is BuildingExtraction)
                    {
                        BuildingWindowExtractions.Add(windowExtractions[i]);
                    }

                    if (windowExtractions[i].Parent is IndependentSectionPartExtraction)
                    {
                        RoomWindowExtractions.Add(windowExtractions[i]);
                    }
                }
            }
        }
    }
}
