/*
 * Turns one extraction candidate into linked extraction objects for its first city model and first
 * architectural building. The constructor copies candidate settings, then builds storeys,
 * independent sections, outer installations, interior rooms with their installations, and finally
 * windows and doors. The order matters: each later step finds its parent through
 * GeneralUtilities.FindParent in a list filled by an earlier step, so storeys must exist before
 * sections, and sections before installations and rooms. Independent sections also get the other
 * sections that share their takbisPropertyIdentityNumber.
 */
using System.IO;
using System.Linq;
using Gml;
using UI.Validation.Utility;
using System.Collections.Generic;
using System;

namespace UI.Validation.SYDAVEL.Architectural.Extracting
{
	public sealed class CityModelExtraction : IExtraction
	{
		public ValidationProjectType ProjectType;
		public ValidationMaksProjectType MaksProjectType;

		public readonly GmlDeserializationInformation DeserializationInformation;
		public readonly FileInfo GmlFileInfo;
		public readonly CityModel Model;
		public readonly BuildingExtraction BuildingExtraction;
		/// <summary>
		/// Stays null when the candidate has no architectural building groups.
		/// </summary>
		public readonly CityObjectGroup ArchitecturalBuildingGroup;

		/// <summary>
		/// readonly fixes only the list references; the constructor and CollectWindowAndDoors fill
		/// their contents.
		/// </summary>
		public readonly List<StoreyExtraction> StoreyExtractions;
		public readonly List<IndependentSectionExtraction> IndependentSectionExtractions;
		public readonly List<BalconyExtraction> BalconyExtractions;
		public readonly List<CommonAreaExtraction> CommonAreaExtractions;
		public readonly List<IndependentSectionPartExtraction> IndependentSectionPartExtractions;
		public readonly List<TerraceExtraction> TerraceExtractions;
		public readonly List<ISPInteriorExtraction> ISPInteriorExtractions;
		public readonly List<CommonAreaInteriorExtraction> CommonAreaInteriorExtractions;
		public readonly List<WindowExtraction> WindowExtractions;
		public readonly List<DoorExtraction> DoorExtractions;

		/// <summary>
		/// Filled below with the candidate's tender reference, EPSG codes and skip flags.
		/// </summary>
		public ArchUIInformations ArchUIInformations;

		public CityModelExtraction(CityModelExtractionCandidate candidate)
		{
			StoreyExtractions = new List<StoreyExtraction>();
			IndependentSectionExtractions = new List<IndependentSectionExtraction>();
			BalconyExtractions = new List<BalconyExtraction>();
			CommonAreaExtractions = new List<CommonAreaExtraction>();
			IndependentSectionPartExtractions = new List<IndependentSectionPartExtraction>();
			TerraceExtractions = new List<TerraceExtraction>();
			ISPInteriorExtractions = new List<ISPInteriorExtraction>();
			CommonAreaInteriorExtractions = new List<CommonAreaInteriorExtraction>();
			WindowExtractions = new List<WindowExtraction>();
			DoorExtractions = new List<DoorExtraction>();
			ArchUIInformations = new ArchUIInformations();

			DeserializationInformation = candidate.DeserializationInformation;
			GmlFileInfo = candidate.FileInformation;
			// Only the first model is used, so the candidate must supply at least one; the same
			// model is passed to BuildingExtraction below.
			Model = candidate.Models[0];
			ProjectType = candidate.ProjectType;
			MaksProjectType = candidate.MaksProjectType;
			ArchUIInformations.TenderRef = candidate.TenderRefMB;
			ArchUIInformations.EPSGCode = candidate.EPSGCode;
			ArchUIInformations.EPSGCode2 = candidate.EPSGCode2;
			ArchUIInformations.SkipNameRelatedControls = candidate.SkipNameRelatedControls;
			ArchUIInformations.SkipGeographicControls = candidate.SkipGeographicControls;

			if (candidate.ArchitecturalBuildingGroups.Count != 0)
			{
				ArchitecturalBuildingGroup = candidate.ArchitecturalBuildingGroups[0];
			}

			BuildingExtraction = new BuildingExtraction(candidate.Models[0], candidate.ArchitecturalBuildings[0]);

			// Storeys are built first because the section and common-area lookups below search
			// StoreyExtractions.
			for (int i = 0; i < candidate.Storeys.Count; i++)
			{
				StoreyExtractions.Add(new StoreyExtraction(candidate.Storeys[i]));
			}

			for (int i = 0; i < candidate.IndependentSections.Count; i++)
			{
				StoreyExtraction storeyExtraction = GeneralUtilities.FindParent(candidate.IndependentSections[i], StoreyExtractions);

				// The index i is passed so the section leaves itself out of its same-number list.
				IndependentSectionExtractions.Add(new IndependentSectionExtraction(BuildingExtraction, candidate.IndependentSections[i], storeyExtraction, DetectIndependentSectionsWithSameNumber(candidate, candidate.IndependentSections[i], i)));
			}

			// Outer installations whose id starts with "TRS_" become terraces and all others
			// balconies; both look up their parent in the section list built above.
			for (int i = 0; i < BuildingExtraction.Building.OuterBuildingInstallations.Elements.Count; i++)
			{
				BuildingInstallation buildingInstallation = BuildingExtraction.Building.OuterBuildingInstallations.Elements[i].Element;

				if (buildingInstallation.Id.Value.StartsWith("TRS_"))
				{
					TerraceExtractions.Add(new TerraceExtraction(Model, buildingInstallation, GeneralUtilities.FindParent(buildingInstallation, IndependentSectionExtractions)));
				}
				else
				{
					BalconyExtractions.Add(new BalconyExtraction(Model, buildingInstallation, GeneralUtilities.FindParent(buildingInstallation, IndependentSectionExtractions)));
				}
			}

			// Rooms whose id starts with "OA_" become common areas attached to a storey; every
			// other room becomes an independent section part.
			for (int i = 0; i < BuildingExtraction.Building.InteriorRooms.Elements.Count; i++)
			{
				Room room = BuildingExtraction.Building.InteriorRooms.Elements[i].Element;

				if (room.Id.Value.StartsWith("OA_"))
				{
					CommonAreaExtraction commonAreaExtraction = new CommonAreaExtraction(Model, room, GeneralUtilities.FindParent(room, StoreyExtractions));
					CommonAreaExtractions.Add(commonAreaExtraction);

					// Rooms without RoomInstallations produce no interior extractions.
					if (room.RoomInstallations != null)
					{
						List<SingleInnerClassNodeProperty<IntBuildingInstallation>> elements = room.RoomInstallations.Elements;

						for (int j = 0; j < elements.Count; j++)
						{
							CommonAreaInteriorExtractions.Add(new CommonAreaInteriorExtraction(commonAreaExtraction, elements[j].Element));
						}
					}
				}
				else
				{
					// The storey of a section part is found through its parent section rather than
					// through the room itself.
					IndependentSectionExtraction independentSectionExtraction = GeneralUtilities.FindParent(room, IndependentSectionExtractions);
					StoreyExtraction storeyExtraction = null;

					// Without a matching section extraction the storey also stays null, and the
					// part is built with both parents null.
					if (independentSectionExtraction != null)
					{
						storeyExtraction = GeneralUtilities.FindParent(independentSectionExtraction.IndependentSection, StoreyExtractions);
					}

					IndependentSectionPartExtraction ispExtraction = new IndependentSectionPartExtraction(independentSectionExtraction, room, storeyExtraction);
					IndependentSectionPartExtractions.Add(ispExtraction);

					if (room.RoomInstallations != null)
					{
						List<SingleInnerClassNodeProperty<IntBuildingInstallation>> elements = room.RoomInstallations.Elements;

						for (int j = 0; j < elements.Count; j++)
						{
							// Each interior item is linked both to the room's section extraction
							// and to the part extraction just created.
							ISPInteriorExtractions.Add(new ISPInteriorExtraction(GeneralUtilities.FindParent(room, IndependentSectionExtractions), ispExtraction, elements[j].Element));
						}
					}
				}
			}

			// Runs last because the second pass reads IndependentSectionPartExtractions, which is
			// complete only after the room loop.
			CollectWindowAndDoors();
		}

		/// <summary>
		/// Collects openings in two passes: first the building's own boundary surfaces, owned by
		/// BuildingExtraction, then each section part room's surfaces, owned by that part. Openings
		/// that are neither Window nor Door are skipped, and list order follows surface order
		/// within each pass.
		/// </summary>
		void CollectWindowAndDoors()
		{
			#region Gather Building Windows And Doors

			if (BuildingExtraction.Building.BoundedBys != null)
			{
				if (BuildingExtraction.Building.BoundedBys.Elements.Count > 0)
				{
					List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> buildingBoundedBySurfaces = BuildingExtraction.Building.BoundedBys.Elements;

					for (int i = 0; i < buildingBoundedBySurfaces.Count; i++)
					{
						// Surfaces with no element, no openings collection or an empty one are
						// skipped.
						if (buildingBoundedBySurfaces[i].Element != null &&
							buildingBoundedBySurfaces[i].Element.Openings != null &&
							buildingBoundedBySurfaces[i].Element.Openings.Elements.Count > 0)
						{
							List<SingleInnerClassNodeProperty<AbstractOpening>> openings = buildingBoundedBySurfaces[i].Element.Openings.Elements;

							for (int j = 0; j < openings.Count; j++)
							{
								if (openings[j].Element is Window)
								{
									WindowExtractions.Add(
										new WindowExtraction(
											Model,
											BuildingExtraction,
											buildingBoundedBySurfaces[i].Element,
											openings[j].Element as Window));
								}

								if (openings[j].Element is Door)
								{
									DoorExtractions.Add(
										new DoorExtraction(
											Model,
											BuildingExtraction,
											buildingBoundedBySurfaces[i].Element,
											openings[j].Element as Door));
								}
							}
						}
					}
				}
			}
			#endregion

			#region Gather ISP Windows And Doors
			for (int i = 0; i < IndependentSectionPartExtractions.Count; i++)
			{
				// Rooms without BoundedBys contribute no openings.
				if (IndependentSectionPartExtractions[i].Room.BoundedBys != null)
				{
					if (IndependentSectionPartExtractions[i].Room.BoundedBys.Elements.Count > 0)
					{
						List<SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBySurfaces = IndependentSectionPartExtractions[i].Room.BoundedBys.Elements;

						for (int j = 0; j < boundedBySurfaces.Count; j++)
						{
							if (boundedBySurfaces[j].Element != null &&
								boundedBySurfaces[j].Element.Openings != null &&
								boundedBySurfaces[j].Element.Openings.Elements.Count > 0)
							{
								List<SingleInnerClassNodeProperty<AbstractOpening>> openings = boundedBySurfaces[j].Element.Openings.Elements;

								for (int k = 0; k < openings.Count; k++)
								{
									if (openings[k].Element is Window)
									{
										WindowExtractions.Add(
											new WindowExtraction(
												Model,
												IndependentSectionPartExtractions[i],
												boundedBySurfaces[j].Element,
												openings[k].Element as Window)
											);
									}

									if (openings[k].Element is Door)
									{
										DoorExtractions.Add(
											new DoorExtraction(
												Model,
												IndependentSectionPartExtractions[i],
												boundedBySurfaces[j].Element,
												openings[k].Element as Door)
											);
									}
								}
							}
						}
					}
				}
			}
			#endregion
		}

		/// <summary>
		/// Compares only the first takbisPropertyIdentityNumber value of each section. Example:
		/// sections A=5, B=7, C=5 give A the result [C], B an empty array and C the result [A]. A
		/// section without the attribute gets an empty array, and other sections without it never
		/// match.
		/// </summary>
		private GenericCityObject[] DetectIndependentSectionsWithSameNumber(CityModelExtractionCandidate candidate, GenericCityObject independentSection, int currentIndex)
		{
			List<IntAttribute> takbisPropertyIdentityNumbers = GeneralUtilities.FilterByName(independentSection.IntAttributes, "takbisPropertyIdentityNumber");

			if (takbisPropertyIdentityNumbers == null || takbisPropertyIdentityNumbers.Count == 0)
			{
				return new GenericCityObject[0];
			}

			long takbisIdentityNumber = takbisPropertyIdentityNumbers[0].Value;
			List<GenericCityObject> indepententSectionsWithSameTakbisId = new List<GenericCityObject>();

			for (int i = 0; i < candidate.IndependentSections.Count; i++)
			{
				// Skipping by index, not by reference, excludes only the section being checked.
				if (i == currentIndex)
				{
					continue;
				}

				List<IntAttribute> currentTakbisPropertyIdentityNumber = GeneralUtilities.FilterByName(candidate.IndependentSections[i].IntAttributes, "takbisPropertyIdentityNumber");

				if (currentTakbisPropertyIdentityNumber == null || currentTakbisPropertyIdentityNumber.Count == 0)
				{
					continue;
				}

				if (currentTakbisPropertyIdentityNumber[0].Value == takbisIdentityNumber)
				{
					indepententSectionsWithSameTakbisId.Add(candidate.IndependentSections[i]);
				}
			}

			return indepententSectionsWithSameTakbisId.ToArray();
		}
	}
}
