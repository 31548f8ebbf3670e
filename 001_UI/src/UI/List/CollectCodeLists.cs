/*
 * Loads every code list named in the array: one instance each of fourteen list classes. Collect
 * calls them in array order, and each fills its own static Members and Values. An exception from
 * one list stops the loop, so the lists after it keep their previous values, which are null if
 * they were never collected.
 */
namespace UI.List
{
    public sealed class CodeListContainer
    {
        #region Fields
        private static AbstractCodeList[] codelists = { new BuildingGeometry(), new BuildingType(), new CardinalDirection(), new DoorUsage(),
                                                       new IndependentSectionGeometry(), new IndependentSectionUsage(), new IntegrationState(), new MaksConstructionIntegrationState(),
                                                       new MaksIndependentSectionIntegrationState(), new PartGeometry(), new PartUsage(),
                                                       new RoomInstallationUsage(), new StoreyUsage(), new WindowUsage() };
        #endregion

        #region Methods
        public static void Collect()
        {
            for (int i = 0; i < codelists.Length; i++)
            {
                codelists[i].Collect();
            }
        }
        #endregion
    }
}
