/*
 * For each non-null bounding surface of a balcony, runs the shared polygon ID control and then the
 * linear-ring ID control, passing the balcony's ID text for the messages. The city-model overload
 * repeats this for each balcony extraction.
 */
using System.Collections.Generic;
using Gml;
using UI.Validation.Core;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL.Architectural.Extracting;
using UI.Validation.SYDAVEL.CommonControls;
using UI.Validation.Utility;

namespace UI.Validation.SYDAVEL.Architectural.VBalcony
{
    public sealed class BoundedBysIDValidator : IValidator<BalconyExtraction>, IValidator<CityModelExtraction>
    {
        public string Name
        {
            get
            {
                return "boundedByIDs";
            }
        }

        public void Validate(BalconyExtraction extraction, IValidationOutput output)
        {
            if (extraction.Balcony.BoundedBys == null || extraction.Balcony.BoundedBys.Elements == null)
                return;
            
            List<Gml.SingleInnerClassNodeProperty<AbstractBoundarySurface>> boundedBys = extraction.Balcony.BoundedBys.Elements;

            for (int i = 0; i < boundedBys.Count; i++)
            {
                // Null property wrappers are skipped as well as null elements.
                if (boundedBys[i] == null || boundedBys[i].Element == null)
                    continue;

                GeneralSurfaceControls.PolygonIDControl(GeneralUtilities.AddIDText(extraction.Balcony), boundedBys[i].Element, output);

                // The LoD2 multi-surface property and its element are read without a null test, so
                // each surface reaching this line needs them.
                GeneralSurfaceControls.LinearRingIDControl(boundedBys[i].Element.Lod2MultiSurface.Element, output, GeneralUtilities.AddIDText(extraction.Balcony));
            }
        }

        public void Validate(CityModelExtraction extraction, IValidationOutput output)
        {
            for (int i = 0; i < extraction.BalconyExtractions.Count; i++)
            {
                this.Validate(extraction.BalconyExtractions[i], output);
            }
        }
    }
}
