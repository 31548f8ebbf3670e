/*
 * Axis-aligned rectangle in the X/Z plane stored as Min and Max corners, with queries against
 * PointXZD, Point3D and Box3D values. Point3D arguments are tested on X and Z only, and Y is
 * ignored. Encapsulate mutates the struct in place, so it must be called on a variable, not on a
 * temporary copy. Containment and intersection tests are inclusive, so points and boxes on an edge
 * count. The partition methods split the rectangle into a grid of equal cells.
 */
using System;
using System.Runtime.CompilerServices;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public struct BoxXZD
    {
        public PointXZD Min;
        public PointXZD Max;

        public PointXZD Size => Max - Min;
        public double SizeX => Max.X - Min.X;
        public double SizeZ => Max.Z - Min.Z;

        /// <summary>
        /// Corner names treat larger X as east and larger Z as north, so Min is the south-west
        /// corner and Max is the north-east corner.
        /// </summary>
        public PointXZD SouthWest => Min;
        public PointXZD NorthEast => Max;
        public PointXZD SouthEast => new PointXZD(Max.X, Min.Z);
        public PointXZD NorthWest => new PointXZD(Min.X, Max.Z);

        public PointXZD Center => 0.5 * (Min + Max);

        public static readonly BoxXZD MinMaxDouble = new BoxXZD(PointXZD.MinDouble, PointXZD.MaxDouble);
        public static readonly BoxXZD ZeroOne = new BoxXZD(PointXZD.Zero, PointXZD.One);

        public BoxXZD(PointXZD min, PointXZD max)
        {
            Min = min;
            Max = max;
        }
        public BoxXZD(PointXZD minMax)
        {
            Min = minMax;
            Max = minMax;
        }
        public BoxXZD(double minX, double minZ, double maxX, double maxZ)
        {
            Min = new PointXZD(minX, minZ);
            Max = new PointXZD(maxX, maxZ);
        }

        /// <summary>
        /// Per axis, takes how far the point lies outside the [Min, Max] interval, or zero when
        /// inside. For example, box (0,0)-(2,2) and point X=5, Z=1 give dx=3, dz=0 and a result of
        /// 9.
        /// </summary>
        public double ClosestSqrDistanceXZ(Point3D p)
        {
            var dx = Math.Max(0.0, Math.Max(Min.X - p.X, p.X - Max.X));
            var dz = Math.Max(0.0, Math.Max(Min.Z - p.Z, p.Z - Max.Z));
            return dx * dx + dz * dz;
        }

        /// <summary>
        /// Grows the box only as far as needed to include p. Fields are reassigned, so calling this
        /// on a readonly field or on a returned copy leaves the original unchanged.
        /// </summary>
        public void Encapsulate(PointXZD p)
        {
            Min = PointXZD.Min(Min, p);
            Max = PointXZD.Max(Max, p);
        }
        public void Encapsulate(BoxXZD b)
        {
            Min = PointXZD.Min(Min, b.Min);
            Max = PointXZD.Max(Max, b.Max);
        }

        /// <summary>
        /// Overlap extent is the smaller of the maxima minus the larger of the minima. For example,
        /// (0,0)-(2,2) and (1,1)-(3,3) give d=(1,1) and an area of 1.
        /// </summary>
        public static double IntersectionArea(BoxXZD b1, BoxXZD b2)
        {
            var d = PointXZD.Min(b1.Max, b2.Max) - PointXZD.Max(b1.Min, b2.Min);
            return (d.X < 0 && d.Z < 0) ? -d.X * d.Z : d.X * d.Z;
        }

        /// <summary>
        /// Half of deltaSize goes to each side, so the center stays fixed. For example, (0,0)-(2,2)
        /// with delta (2,4) becomes (-1,-2)-(3,4), and the center stays at (1,1).
        /// </summary>
        public BoxXZD ReturnIncreaseSizeKeepCenter(PointXZD deltaSize)
        {
            var deltaSizeDivTwo = 0.5 * deltaSize;
            return new BoxXZD(Min - deltaSizeDivTwo, Max + deltaSizeDivTwo);
        }

        /// <summary>
        /// Min takes the lower Y and Max the upper Y, so the result spans the given height range.
        /// </summary>
        public Box3D CastToBox3DWithY(double minY, double maxY) => new Box3D(Min.CastToPoint3DWithY(minY), Max.CastToPoint3DWithY(maxY));
        public Box3D CastToBox3DWithY(Range2D yRange) => new Box3D(Min.CastToPoint3DWithY(yRange.Min), Max.CastToPoint3DWithY(yRange.Max));

        public bool Contains(PointXZD p) => (Min.X <= p.X && Min.Z <= p.Z &&
                                             Max.X >= p.X && Max.Z >= p.Z);

        public bool ContainsXZ(Point3D p) => (Min.X <= p.X && Max.X >= p.X &&
                                              Min.Z <= p.Z && Max.Z >= p.Z);

        /// <summary>
        /// Checking both corners is enough because the box is axis-aligned, provided b.Min does not
        /// exceed b.Max on either axis.
        /// </summary>
        public bool Contains(BoxXZD b) => this.Contains(b.Min) && this.Contains(b.Max);

        public bool ContainsXZ(Box3D b) => this.ContainsXZ(b.Min) && this.ContainsXZ(b.Max);

        public bool Intersects(BoxXZD b) => ((b.Min.X <= Max.X && b.Max.X >= Min.X) &&
                                             (b.Min.Z <= Max.Z && b.Max.Z >= Min.Z));

        /// <summary>
        /// Epsilon widens this box on every side before the overlap test, so boxes separated by up
        /// to epsilon still count as intersecting.
        /// </summary>
        public bool Intersects(BoxXZD b, double epsilon) => ((b.Min.X <= Max.X + epsilon && b.Max.X >= Min.X - epsilon) &&
                                                             (b.Min.Z <= Max.Z + epsilon && b.Max.Z >= Min.Z - epsilon));

        public bool IntersectsXZ(Box3D b) => ((b.Min.X <= Max.X && b.Max.X >= Min.X) &&
                                              (b.Min.Z <= Max.Z && b.Max.Z >= Min.Z));

        public static bool Intersects(PointXZD min1, PointXZD max1, PointXZD min2, PointXZD max2) => (min2.X <= max1.X && max2.X >= min1.X) &&
                                                                                                      (min2.Z <= max1.Z && max2.Z >= min1.Z);

        /// <summary>
        /// Builds one cell of a grid by scaling Size by divisionIndex, and by divisionIndex plus
        /// one, then dividing by divisionCount and offsetting from Min.
        /// </summary>
        public BoxXZD GetPartition(PointXZI divisionIndex, PointXZI divisionCount)
        {
            var size = Size;
            return new BoxXZD(Min + ((size * divisionIndex) / divisionCount),
                              Min + ((size * (divisionIndex + PointXZI.One)) / divisionCount));
        }

        /// <summary>
        /// Cells are stored column by column, so the cell for column qi and row ri is at index
        /// qi*rowCount + ri. For example, box (0,0)-(4,2) with 2 columns and 1 row yields
        /// (0,0)-(2,2) and then (2,0)-(4,2). A zero count gives an empty array.
        /// </summary>
        public BoxXZD[] Partition(uint columnColunt, uint rowCount)
        {
            var boxes       = new BoxXZD[columnColunt * rowCount];
            var partitSize  = new PointXZD(this.SizeX / columnColunt, this.SizeZ / rowCount);

            int i = 0;
            var min = PointXZD.Zero;
            var max = PointXZD.Zero;
            for(uint qi = 0; qi<columnColunt; ++qi)
            {
                min.X = this.Min.X + (qi * partitSize.X);
                // Each edge is computed from Min and the index, not by accumulating, so rounding
                // error does not build up across cells.
                max.X = this.Min.X + ((qi + 1.0) * partitSize.X);

                for (uint ri = 0; ri < rowCount; ++ri)
                {
                    min.Z = this.Min.Z + (ri * partitSize.Z);
                    max.Z = this.Min.Z + ((ri + 1.0) * partitSize.Z);
                    boxes[i++] = new BoxXZD(min, max);
                }
            }

            return boxes;
        }
    }
}
