/*
 * Checks the IDs of the boundary surfaces of every room in the independent section parts. For each
 * non-null surface it first runs the polygon ID check with the room's ID text. Then, if the
 * surface has an LOD4 multi-surface, it runs the linear ring ID check on that multi-surface. Both
 * checks write to the output themselves.
 */
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;
using Gml;

namespace UI.Validation.SYDAVEL.Architectural.VBuildingIndependentSectionPart
{
    public sealed class BoundedBysIDValidator : IValidator<IndependentSectionPartExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "boundedByIDs";
            }
        }

        public void Validate(IndependentSectionPartExtraction extraction, IValidationOutput output)
        {
            if (extraction.Room.BoundedBys == null || extraction.Room.BoundedBys.Elements == null) return;

            var BoundedBys = extraction.Room.BoundedBys.Elements;
            for (int i = 0; i < BoundedBys.Count; i++)
            {
                if (BoundedBys[i] == null || BoundedBys[i].Element == null)
                    continue;
                // The polygon ID check runs before the multi-surface test on the next line, so it
                // also applies to surfaces without LOD4 geometry.
                GeneralSurfaceControls.PolygonIDControl(GeneralUtilities.AddIDText(extraction.Room), BoundedBys[i].Element, output);
                if (BoundedBys[i].Element.Lod4MultiSurface == null || BoundedBys[i].Element.Lod4MultiSurface.Element == null) continue;
                // The argument order differs from PolygonIDControl: the geometry comes first, then
                // the output, then the room ID text.
                GeneralSurfaceControls.LinearRingIDControl(BoundedBys[i].Element.Lod4MultiSurface.Element, output,GeneralUtilities.AddIDText(extraction.Room));
            }
        }
        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int j = 0; j < extraction.IndependentSectionPartExtractions.Count; j++)
            {
                this.Validate(extraction.IndependentSectionPartExtractions[j], output);
            }
        }
    }
}
