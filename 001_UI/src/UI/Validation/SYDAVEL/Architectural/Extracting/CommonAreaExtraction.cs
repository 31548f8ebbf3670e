using Gml;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
	public sealed class CommonAreaExtraction : IExtraction
	{
		/// <summary>
		/// The model, room and storey extraction are stored before ProjectProperties is filled,
		/// because FillProjectProperties reads Room.
		/// </summary>
		public readonly CityModel Model;
		public readonly Room Room;
		public readonly StoreyExtraction StoreyExtraction;
		public readonly CommonRoomProjectProperties ProjectProperties;

		public CommonAreaExtraction(CityModel model, Room room, StoreyExtraction storeyExtraction)
		{
			Model = model;
			Room = room;
			StoreyExtraction = storeyExtraction;
			ProjectProperties = FillProjectProperties();
		}

		/// <summary>
		/// Each property holds the value array that ExtractionUtility returns for the named
		/// attribute on Room.
		/// </summary>
		CommonRoomProjectProperties FillProjectProperties()
		{
			CommonRoomProjectProperties projectProperties =
				new CommonRoomProjectProperties
				{
					StoreyObjectReference = ExtractionUtility.GetStringAttributeValueArray(Room, "storeyObjectReference"),
					CommonAreaUsage = ExtractionUtility.GetIntAttributeValueArray(Room, "commonAreaUsage"),
					CalculatedArea = ExtractionUtility.GetDoubleAttributeValueArray(Room, "calculatedArea")
				};

			return projectProperties;
		}
	}
}
