/*
 * Checks that an architectural and a photogrammetric building fill roughly the same box and
 * reports any mismatch to the output. Compare first runs CheckAndLoadVariables, which reports a
 * missing envelope or differing SRS names and, only on success, stores both envelopes in the
 * fields the rest of Compare reads. Each envelope's X/Z extent becomes a rectangle, and the area
 * of their overlap is held against the mean of their areas. The Y extents are then compared as
 * heights, and one call can report both errors.
 */
using Gml;
using NetTopologySuite.Geometries;
using System;
using UI.Localization;
using UI.Validation.Core.Output;
using UI.Validation.SYDAVEL;
using UI.Validation.Utility;
using Envelope = Gml.Envelope;
using Polygon = NetTopologySuite.Geometries.Polygon;
using LinearRing = NetTopologySuite.Geometries.LinearRing;

namespace UI.Comparison
{
    public sealed class EnvelopeComparer : IComparer
    {
        #region Fields
        private Envelope PhotoEnvelope;
        private Envelope ArchEnvelope;
        /// <summary>
        /// Relative tolerance of 10%, used by the footprint check (against the mean area) and by
        /// the height check (against the photo height).
        /// </summary>
        private const double AreaErrorRate = 0.1;
        #endregion

        #region Constructors
        public EnvelopeComparer()
        {

        }
        #endregion

        #region Public Methods
        public void Compare(Building ArchBuilding, Building PhotoBuilding, IValidationOutput output)
        {
            if (CheckAndLoadVariables(ArchBuilding, PhotoBuilding, output))
            {
                Polygon PhotoPolygon = EnvelopeToPolygon(PhotoEnvelope);
                Polygon ArchPolygon = EnvelopeToPolygon(ArchEnvelope);


                // Example: a 10×10 photo footprint and a 10×12 architectural one sharing a corner
                // overlap by 100 with a mean of 110; |100 − 110| = 10 is within 11, so nothing is
                // reported. Footprints that do not overlap give 0, which exceeds the tolerance
                // whenever the mean is positive.
                Geometry PhotoArchIntersection = ArchPolygon.Intersection(PhotoPolygon);
                double MeanArea = (PhotoPolygon.Area + ArchPolygon.Area) * 0.5;

                if (Math.Abs(PhotoArchIntersection.Area - MeanArea) > MeanArea * AreaErrorRate)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ArchAndPhotoBuildingIntersectionError"), PhotoBuilding.AddIDText());
                }

                double PhotoHeight = PhotoEnvelope.UpperCorner.Value.Y - PhotoEnvelope.LowerCorner.Value.Y;
                double ArchHeight = ArchEnvelope.UpperCorner.Value.Y - ArchEnvelope.LowerCorner.Value.Y;

                // The tolerance scales with the photo height only: 20 against 23 differs by 3,
                // which is more than 2, so it is reported.
                if (Math.Abs(PhotoHeight - ArchHeight) > PhotoHeight * AreaErrorRate)
                {
                    output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_ArchAndPhotoBuildingHeightError"), PhotoBuilding.AddIDText());
                }
            }         
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Projects the envelope onto the X/Z plane as an axis-aligned rectangle; the first corner
        /// is repeated at the end because a LinearRing must be closed.
        /// </summary>
        private Polygon EnvelopeToPolygon(Envelope envelope)
        {
            CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D lowerCorner = envelope.LowerCorner.Value;
            CityGmlParser.Essentials.Mathematics.Topology.Core.Point3D upperCorner = envelope.UpperCorner.Value;

            #region Yatay Dış Sınır Poygonları
            Coordinate[] coordinates = new Coordinate[]
            {
                new Coordinate(lowerCorner.X,lowerCorner.Z),new Coordinate(upperCorner.X,lowerCorner.Z),new Coordinate(upperCorner.X,upperCorner.Z),new Coordinate(lowerCorner.X,upperCorner.Z),new Coordinate(lowerCorner.X,lowerCorner.Z)
            };
            Polygon polygon = new Polygon(new LinearRing(coordinates));
            #endregion
            return polygon;

        }

        /// <summary>
        /// Returns false after the first problem it reports. The architectural envelope is checked
        /// first, so when both are missing only that building is named. The fields are assigned
        /// only once both envelopes exist, so a failed call leaves earlier values in place.
        /// </summary>
        private bool CheckAndLoadVariables(Building ArchBuilding, Building PhotoBuilding, IValidationOutput output)
        {
            if (ArchBuilding.BoundedBy == null || ArchBuilding.BoundedBy.Element == null)
            {
                output.OutputError(GeneralErrors.NotFoundMessage("Envelope"), ArchBuilding.AddIDText());
                return false;
            }
            else
            {
                if (PhotoBuilding.BoundedBy == null || PhotoBuilding.BoundedBy.Element == null)
                {
                    output.OutputError(GeneralErrors.NotFoundMessage("Envelope"), PhotoBuilding.AddIDText());
                    return false;
                }
                else
                {
                    PhotoEnvelope = PhotoBuilding.BoundedBy.Element;
                    ArchEnvelope = ArchBuilding.BoundedBy.Element;
                    if (PhotoEnvelope.SrsName.Value != ArchEnvelope.SrsName.Value)
                    {
                        output.OutputError(LocalizationManager.GetLocalizedWordForKey("LK_SRSNameNotEqual"), PhotoBuilding.AddIDText());
                        return false;
                    }
                    else return true;
                }
            }
        }
        #endregion
    }
}
