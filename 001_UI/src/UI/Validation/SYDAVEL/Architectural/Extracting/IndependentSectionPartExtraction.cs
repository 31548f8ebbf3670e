/*
 * Wraps one room that belongs to an independent section, keeping its parent section and storey
 * extractions, either of which the caller may pass as null. On construction it reads the room's
 * section reference, usage, suitability, note, plan and calculated areas and volume into
 * ProjectProperties.
 */
using Gml;


namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
	public sealed class IndependentSectionPartExtraction : IExtraction
	{
		public readonly IndependentSectionExtraction IndependentSectionExtraction;
		public readonly Room Room;
		public readonly StoreyExtraction StoreyExtraction;
		public readonly IndependentSectionPartProjectProperties ProjectProperties;

		public IndependentSectionPartExtraction(IndependentSectionExtraction independentSectionExtraction, Room room, StoreyExtraction storeyExtraction)
		{
			IndependentSectionExtraction = independentSectionExtraction;
			Room = room;
			StoreyExtraction = storeyExtraction;
			// Runs after Room is assigned, because FillProjectProperties reads Room.
			ProjectProperties = FillProjectProperties();
		}

		/// <summary>
		/// Each property holds the value array that ExtractionUtility returns for the named
		/// attribute on Room.
		/// </summary>
		IndependentSectionPartProjectProperties FillProjectProperties()
		{
			IndependentSectionPartProjectProperties projectProperties =
				new IndependentSectionPartProjectProperties
				{
					IndependentSectionObjectReference = ExtractionUtility.GetStringAttributeValueArray(Room, "independentSectionObjectReference"),
					PartUsage = ExtractionUtility.GetIntAttributeValueArray(Room, "partUsage"),
					GeometrySuitability = ExtractionUtility.GetIntAttributeValueArray(Room, "geometrySuitability"),
					AdditionalNote = ExtractionUtility.GetStringAttributeValueArray(Room, "additionalNote"),
					PlanArea = ExtractionUtility.GetDoubleAttributeValueArray(Room, "planArea"),
					CalculatedArea = ExtractionUtility.GetDoubleAttributeValueArray(Room, "calculatedArea"),
					Volume = ExtractionUtility.GetDoubleAttributeValueArray(Room, "volume"),
				};

			return projectProperties;
		}
	}
}
