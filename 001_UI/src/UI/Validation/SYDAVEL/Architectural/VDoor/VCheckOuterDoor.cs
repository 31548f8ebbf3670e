/*
 * Checks that each door inside an independent section part has a matching outer door on the
 * building. The first usage code of each door must equal 1002. The model-level Validate calls
 * CollectOuterDoors first, which rebuilds the two door lists. It then passes each room door to the
 * per-door Validate, which reads those lists. The per-door overload relies on those lists, so it
 * must not run before the model-level call has filled them. A door takes part in the geometry only
 * when CheckAndLoadVariables can get a polygon center. That needs the Polygon and
 * DoGeometricValidations set by earlier validators.
 */
using CityGmlParser.Essentials.Mathematics.Topology.Core;
using System.Collections.Generic;
using UI.Localization;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VDoor
{
    internal class CheckOuterDoorValidator :
        IValidator<DoorExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get { return "checkOuterDoorsValidator"; }
        }

        /// <summary>
        /// These two lists are shared between CollectOuterDoors and the per-door Validate. They
        /// stay null until the first model-level call.
        /// </summary>
        private List<DoorExtraction> BuildingDoorExtractions;
        private List<DoorExtraction> RoomDoorExtractions;

        public void Validate(DoorExtraction extraction, IValidationOutput output)
        {
            var flag = false;
            // If the room door has no usable center, nothing is reported for it. The door is
            // skipped without an error.
            var result = CheckAndLoadVariables(extraction, out var id, out var center);
            if (result)
            {
                for (int i = 0; i < BuildingDoorExtractions.Count; i++)
                {
                    var ans = CheckAndLoadVariables(BuildingDoorExtractions[i], out var idOuter, out var centerOuter);
                    if (ans)
                    {
                        // A pair is any building door whose center lies within 1.5 model units.
                        // For example, centers (0,0,0) and (1,1,0) are about 1.414 apart and
                        // match. Centers 1.5 apart do not match, because the test is strictly less
                        // than. The first match stops the search.
                        if (center.DistanceTo(centerOuter) < 1.5)
                        {
                            flag = true;
                            break;
                        }
                    }
                }

                if (!flag)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_OuterDoorPairNotFound"), extraction.Door.AddIDText());
                }
            }
        }

        /// <summary>
        /// CollectOuterDoors must run before the loop, because the loop reads RoomDoorExtractions.
        /// </summary>
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            CollectOuterDoors(extraction.DoorExtractions);
            for (int i = 0; i < RoomDoorExtractions.Count; i++)
            {
                Validate(RoomDoorExtractions[i], output);
            }
        }

        /// <summary>
        /// Returns true only when geometric validations are enabled, a polygon and a door ID are
        /// present, and CalculateCenter gives a value. In every other case the out values keep
        /// their empty or zero defaults.
        /// </summary>
        private bool CheckAndLoadVariables(DoorExtraction extraction, out string id, out Point3D center)
        {
            id = string.Empty;
            center = Point3D.Zero;
            if (extraction.DoGeometricValidations)
            {
                if (extraction.Polygon != null)
                    if (extraction.Door != null && extraction.Door.Id != null)
                    {
                        id = extraction.Door.Id.Value;
                        var re = extraction.Polygon.CalculateCenter();
                        if (re != null)
                        {
                            center = re.Value;
                            return true;
                        }
                    }
            }
            return false;
        }

        private void CollectOuterDoors(List<DoorExtraction> doorExtractions)
        {
            // The lists are replaced on each call, so a model's doors are grouped only with that
            // model's doors.
            BuildingDoorExtractions = new List<DoorExtraction>();
            RoomDoorExtractions = new List<DoorExtraction>();
            for (int i = 0; i < doorExtractions.Count; i++)
            {
                // Doors with an empty usage array are left out. A door whose parent is neither a
                // building nor a section part goes into neither list.
                if (doorExtractions[i].ProjectProperties.DoorUsage.Length != 0)
                {
                    if (doorExtractions[i].ProjectProperties.DoorUsage[0] == 1002L)
                    {
                        if (doorExtractions[i].Parent is BuildingExtraction)
                            BuildingDoorExtractions.Add(doorExtractions[i]);

                        if (doorExtractions[i].Parent is IndependentSectionPartExtraction)
                            RoomDoorExtractions.Add(doorExtractions[i]);
                    }
                }

            }
        }
    }
}
