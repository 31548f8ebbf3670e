/*
 * Represents an integer 2D point or cell index with long components and provides component-wise
 * arithmetic, clamping, ordering and text formatting. Every operator builds a new value one axis
 * at a time. Scalar overloads apply the same long to X and Y, and point-point overloads pair X
 * with X and Y with Y. The direction constants put East on +X and North on +Y. The four clamp
 * methods differ only in whether each bound is inclusive.
 */
using System;


namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{                           

    [Serializable]
    public struct Point2L : IComparable<Point2L>, IEquatable<Point2L>
    {                                    
        /// <summary>
        /// The fields are public and mutable, so the clamp methods edit a struct copy and leave the
        /// caller's argument unchanged.
        /// </summary>
        public long X;                    
        public long Y;

        public Point2L(long x, long y)
        {
            this.X = x;
            this.Y = y;
        }                                                               
                                                                              
        public static readonly Point2L Zero      = new Point2L(0, 0);   
        public static readonly Point2L One       = new Point2L(1, 1);   
        public static readonly Point2L West      = new Point2L(-1, 0);  
        public static readonly Point2L East      = new Point2L(1, 0);   
        public static readonly Point2L North     = new Point2L(0, 1);   
        public static readonly Point2L South     = new Point2L(0, -1);  
        /// <summary>
        /// Static initializers run in textual order, so these compound directions must stay below
        /// North, South, East and West; moved above them, they would add still-default (0, 0)
        /// values.
        /// </summary>
        public static readonly Point2L NorthWest = North + West;        
        public static readonly Point2L NorthEast = North + East;        
        public static readonly Point2L SouthWest = South + West;        
        public static readonly Point2L SouthEast = South + East;        
        
        /// <summary>
        /// Both bounds are inclusive. Each axis uses else-if, so when min exceeds max the lower
        /// bound wins. Example: (7, -3) within (0, 0) and (5, 5) gives (5, 0).
        /// </summary>
        public static Point2L Clamp(Point2L value, Point2L min, Point2L max)
        {                                  
            var result = value;                        
            if(result.X < min.X) { result.X = min.X; }
            else if(result.X > max.X) { result.X = max.X; }
            
            if(result.Y < min.Y) { result.Y = min.Y; }
            else if(result.Y > max.Y) { result.Y = max.Y; }            

            return result;
        }

        /// <summary>
        /// Treats max as exclusive and keeps each axis in [min, max - 1], as when clamping an index
        /// to a size: (7, -3) with (0, 0) and (5, 5) gives (4, 0).
        /// </summary>
        public static Point2L Clamp10(Point2L value, Point2L min, Point2L max)
        {                                                                                  
            var result = value;                        
            if (result.X < min.X) { result.X = min.X; }
            else if (result.X > max.X - 1) { result.X = max.X - 1; }

            if (result.Y < min.Y) { result.Y = min.Y; }
            else if (result.Y > max.Y - 1) { result.Y = max.Y - 1; }

            return result;
        }

        /// <summary>
        /// Treats min as exclusive and max as inclusive, keeping each axis in [min + 1, max]: (0,
        /// 9) with (0, 0) and (5, 5) gives (1, 5).
        /// </summary>
        public static Point2L Clamp01(Point2L value, Point2L min, Point2L max)
        {
            var result = value;
            if (result.X < min.X + 1) { result.X = min.X + 1; }
            else if (result.X > max.X) { result.X = max.X; }

            if (result.Y < min.Y + 1) { result.Y = min.Y + 1; }
            else if (result.Y > max.Y) { result.Y = max.Y; }

            return result;
        }

        /// <summary>
        /// Both bounds are inclusive, using the same steps as Clamp.
        /// </summary>
        public static Point2L Clamp11(Point2L value, Point2L min, Point2L max)
        {
            var result = value;                              
            if(result.X < min.X) { result.X = min.X; }
            else if(result.X > max.X) { result.X = max.X; }

            if(result.Y < min.Y) { result.Y = min.Y; }
            else if(result.Y > max.Y) { result.Y = max.Y; }

            return result;
        }                          
        
        public static Point2L Min(Point2L a, Point2L b)
        {
            return new Point2L(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));
        }

        public static Point2L Max(Point2L a, Point2L b)
        {
            return new Point2L(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
        }

        public static Point2L operator +(Point2L left, Point2L right)
        {                 
            return new Point2L(left.X + right.X, left.Y + right.Y);
        }

        /// <summary>
        /// Component-wise product, not a dot product: (2, 3) * (4, 5) is (8, 15).
        /// </summary>
        public static Point2L operator *(Point2L left, Point2L right)
        {
            return new Point2L(left.X * right.X, left.Y * right.Y);
        }

        public static Point2L operator +(Point2L cellIndex, long extend)
        {                                            
            return new Point2L(cellIndex.X + extend, cellIndex.Y + extend);
        }

        public static Point2L operator +(long extend, Point2L cellIndex)
        {
            return cellIndex + extend;
        }

        public static Point2L operator -(Point2L left, Point2L right)
        {
            return new Point2L(left.X - right.X, left.Y - right.Y);
        }

        public static Point2L operator -(Point2L cellIndex, long extend)
        {                                                        
            return new Point2L(cellIndex.X - extend, cellIndex.Y - extend);
        }

        /// <summary>
        /// Subtracts each component from the scalar: 10 - (3, 4) is (7, 6).
        /// </summary>
        public static Point2L operator -(long extend, Point2L cellIndex)
        {
            return new Point2L(extend - cellIndex.X, extend - cellIndex.Y);
        }

        public static Point2L operator -(Point2L cellIndex)
        {            
            return new Point2L(-cellIndex.X, -cellIndex.Y);
        }

        public static Point2L operator *(Point2L cellIndex, long extend)
        {          
            return new Point2L(cellIndex.X * extend, cellIndex.Y * extend);
        }

        public static Point2L operator *(long extend, Point2L cellIndex)
        {
            return cellIndex * extend;
        }

        /// <summary>
        /// Integer division truncates toward zero on each axis, so (-3, 3) / (2, 2) is (-1, 1); a
        /// zero divisor component throws DivideByZeroException.
        /// </summary>
        public static Point2L operator /(Point2L divident, Point2L divisor)
        {
            return new Point2L(divident.X / divisor.X, divident.Y / divisor.Y);
        }

        public static Point2L operator /(Point2L divident, long divisor)
        {
            return new Point2L(divident.X / divisor, divident.Y / divisor);
        }

        public static Point2L operator <<(Point2L firstOperand, int shiftCount)
        {
            return new Point2L(firstOperand.X << shiftCount, firstOperand.Y << shiftCount);
        }

        /// <summary>
        /// Arithmetic shift keeps the sign and rounds toward negative infinity, unlike division:
        /// (-3, 3) &gt;&gt; 1 is (-2, 1).
        /// </summary>
        public static Point2L operator >>(Point2L firstOperand, int shiftCount)
        {
            return new Point2L(firstOperand.X >> shiftCount, firstOperand.Y >> shiftCount);
        }

        /// <summary>
        /// The remainder takes the dividend's sign: (-7, 7) % (3, 3) is (-1, 1).
        /// </summary>
        public static Point2L operator %(Point2L firstOperand, Point2L secondOperand)
        {
            return new Point2L(firstOperand.X % secondOperand.X, firstOperand.Y % secondOperand.Y);
        }

        public override string ToString()
        {
            return "[" + X + ", " + Y + "]";
        }

        /// <summary>
        /// Joins the components with underscores, so (3, -2) becomes "_3_-2".
        /// </summary>
        public string AsSuffix()
        {
            return "_" + X + "_" + Y;
        }

        /// <summary>
        /// Lexicographic order: X decides and Y only breaks ties, so (1, 9) sorts before (2, 0).
        /// </summary>
        public int CompareTo(Point2L other)
        {            
            return X == other.X ? Y.CompareTo(other.Y) : X.CompareTo(other.X);
        }

        public bool Equals(Point2L other)
        {                                        
            return X == other.X && Y == other.Y;
        }                        
    }
}
