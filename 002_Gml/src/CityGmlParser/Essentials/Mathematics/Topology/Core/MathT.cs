/*
 * Double, float, int and long helpers for the topology code: flooring, ceiling and rounding that
 * do not depend on Math.Floor, angle wrapping, clamping, nullable min and max, bit masks over bit
 * positions 0 to 31, interval overlap tests, and value-to-color mappings. Most methods are
 * stateless and stand alone. The color methods share one pattern: build channel strengths in the
 * 0..1 range, scale them by 255, then clamp into bytes through Clamp and RoundToInt32.
 * EncodeFloatRGBA and DecodeFloatRGBA form a pair that packs one double into four bytes of a
 * Color32 and reads it back.
 */
using System;
using UnityEngine;

namespace CityGmlParser.Essentials.Mathematics.Topology.Core
{
    public static class MathTopology
    {
        public const double EPSILON = 1e-200;
        public const double REASONABLE_EPSILON = 1e-20;

        public const double DEG_TO_RAD = Math.PI / 180.0;
        public const double RAD_TO_DEG = 180.0 / Math.PI;
        public const double TWO_PI = Math.PI * 2.0;

        public static double Atanh(double d)
        {
            // Computes 0.5·ln((1+d)/(1−d)); at d = ±1 the ratio is 0 or infinite, giving
            // ±Infinity, and for |d| > 1 the ratio is negative, so the log gives NaN.
            return 0.5 * Math.Log((1.0 + d) / (1.0 - d), Math.E);
        }

        public static double NormalizeAngleInRadians(double angle)
        {
            // C# % keeps the sign of the dividend, so the result is shifted by one turn and
            // reduced again to land in [0, 2π); the degree version below works the same way, e.g.
            // −30 → −30 + 360 = 330 → 330.
            return (angle % TWO_PI + TWO_PI) % TWO_PI;
        }

        public static double NormalizeAngleInDegrees(double angle)
        {
            return (angle % 360.0 + 360.0) % 360.0;
        }

        public static double Clamp(double v, double min, double max)
        {
            // If min > max, any v below min returns min and every other v returns max, because the
            // lower bound is checked first; the three overloads below behave the same way.
            if (v < min)
                return min;
            if (v > max)
                return max;
            return v;
        }

        public static int Clamp(int v, int min, int max)
        {
            if (v < min)
                return min;
            if (v > max)
                return max;
            return v;
        }

        public static long Clamp(long v, long min, long max)
        {
            if (v < min)
                return min;
            if (v > max)
                return max;
            return v;
        }

        public static float Clamp(float v, float min, float max)
        {
            if (v < min)
                return min;
            if (v > max)
                return max;
            return v;
        }

        public static byte ClampToByte(int n)
        {
            // Out-of-range ints are pinned before the cast rather than wrapped, e.g. 300 gives 255
            // and −5 gives 0.
            return (byte)Clamp(n, 0, 255);
        }

        public static int FloorToInt32(double d)
        {
            // The cast truncates toward zero, which is already the floor for non-negative and
            // whole values; a negative fraction needs one less, e.g. −2.5 → −2 → −3, while −3.0
            // stays −3. The other Floor overloads follow the same rule.
            return d >= 0.0 || d == (int)d ? (int)d : (int)d - 1;
        }

        public static long FloorToInt64(double d)
        {
            return d >= 0.0 || d == (long)d ? (long)d : (long)d - 1L;
        }

        public static int FloorToInt32(float d)
        {
            return d >= 0f || d == (int)d ? (int)d : (int)d - 1;
        }

        public static long FloorToInt64(float d)
        {
            return d >= 0f || d == (long)d ? (long)d : (long)d - 1L;
        }

        public static int CeilToInt32(double d)
        {
            // Truncation already rounds negative values up, so only a positive fraction needs one
            // more, e.g. 2.3 → 3 and −2.3 → −2. The other Ceil overloads follow the same rule.
            return d > 0.0 && d != (int)d ? (int)d + 1 : (int)d;
        }

        public static long CeilToInt64(double d)
        {
            return d > 0.0 && d != (long)d ? (long)d + 1L : (long)d;
        }

        public static int CeilToInt32(float d)
        {
            return d > 0f && d != (int)d ? (int)d + 1 : (int)d;
        }

        public static long CeilToInt64(float d)
        {
            return d > 0f && d != (long)d ? (long)d + 1L : (long)d;
        }

        public static int FarFromZeroToInt32(double d)
        {
            // Truncates, then steps one away from zero by sign, e.g. 2.3 → 3 and −2.3 → −3; whole
            // inputs also move, so 2.0 gives 3, and 0 counts as non-negative and gives 1.
            return d >= 0.0 ? (int)d + 1 : (int)d - 1;
        }

        public static long FarFromZeroToInt64(double d)
        {
            return d >= 0.0 ? (long)d + 1L : (long)d - 1L;
        }

        public static int FarFromZeroToInt32(float d)
        {
            return d >= 0f ? (int)d + 1 : (int)d - 1;

        }

        public static long FarFromZeroToInt64(float d)
        {
            return d >= 0f ? (long)d + 1L : (long)d - 1L;
        }

        public static int RoundToInt32(this double d)
        {
            // Floor of d + 0.5 sends halves upward, not away from zero: 2.5 → 3 and −2.5 → −2. The
            // other rounding overloads use the same floor-based rounding.
            return FloorToInt32(d + 0.5);
        }

        public static int RoundToInt32(double d, double roundFactor)
        {
            // The caller chooses the offset added before flooring: 0.5 gives ordinary rounding, 0
            // gives a plain floor.
            return FloorToInt32(d + roundFactor);
        }

        public static int RoundToInt32(float d, float roundFactor)
        {
            return FloorToInt32(d + roundFactor);
        }

        public static long RoundToInt64(double d)
        {
            return FloorToInt64(d + 0.5);
        }

        public static int RoundToInt32(float d)
        {
            return FloorToInt32(d + 0.5f);
        }

        public static long RoundToInt64(float d)
        {
            return FloorToInt64(d + 0.5f);
        }

        public static bool Approximately(double d1, double d2, double epsilon)
        {
            // Both bounds are strict, so a difference of exactly epsilon is not approximate, and
            // with epsilon 0 the result is always false.
            return d2 > d1 - epsilon && d2 < d1 + epsilon;
        }

        public static bool Approximately(float d1, float d2, float epsilon)
        {
            return d2 > d1 - epsilon && d2 < d1 + epsilon;
        }

        public static int DivisibleGreaterOrEqual(int i, int d)
        {
            // Only the size of d matters; d = 0 makes the integer division throw
            // DivideByZeroException.
            d = Math.Abs(d);
            // Gives the smallest multiple of d at or above i. For positive i: i=7, d=3 →
            // ((6/3)+1)·3 = 9. For non-positive i, truncation toward zero already rounds up: i=−7
            // → (−7/3)·3 = −6.
            return i > 0 ? (((i - 1) / d) + 1) * d : ((i) / d) * d;
        }

        public static int DivisibleLessOrEqual(int i, int d)
        {
            d = Math.Abs(d);
            // Gives the largest multiple of d at or below i. For i ≥ 0, truncation already rounds
            // down: 7, 3 → 6. For negative i, the i+1 and −1 steps correct truncation: −7 → (−6/3
            // − 1)·3 = −9, and −6 → (−5/3 − 1)·3 = −6.
            return i >= 0 ? ((i) / d) * d : ((i + 1) / d - 1) * d;
        }

        public static bool IntervalIntersection(double interval1Min, double interval1Max, double interval2Min, double interval2Max, double epsilon)
        {
            // The overlap runs from the larger minimum to the smaller maximum; it counts only if
            // its length is greater than epsilon, so with a non-negative epsilon, intervals that
            // merely touch do not intersect.
            double max = Math.Max(interval1Min, interval2Min);
            double min = Math.Min(interval1Max, interval2Max);
            return min - max > epsilon;
        }

        public static bool IntervalIntersection(int interval1Min, int interval1Max, int interval2Min, int interval2Max)
        {
            int max = Math.Max(interval1Min, interval2Min);
            int min = Math.Min(interval1Max, interval2Max);
            // Unlike the double overload, a shared endpoint counts: [0,3] and [3,5] give 3 − 3 =
            // 0, which passes.
            return min - max >= 0;
        }

        public static double? Min(double? d1, double? d2)
        {
            // A null argument counts as absent, not as smallest: the other value wins, and two
            // nulls give null. On a tie d2 is returned; the Max and float overloads below follow
            // the same rules.
            if (d1 != null)
            {
                if (d2 != null)
                {
                    if (d1.Value < d2.Value)
                        return d1;
                    return d2;
                }
                return d1;
            }

            if (d2 != null)
                return d2;
            return null;
        }

        public static double? Max(double? d1, double? d2)
        {
            if (d1 != null)
            {
                if (d2 != null)
                {
                    if (d1.Value > d2.Value)
                        return d1;
                    return d2;
                }
                return d1;
            }

            if (d2 != null)
                return d2;
            return null;
        }

        public static float? Min(float? d1, float? d2)
        {
            if (d1 != null)
            {
                if (d2 != null)
                {
                    if (d1.Value < d2.Value)
                        return d1;
                    return d2;
                }
                return d1;
            }

            if (d2 != null)
                return d2;
            return null;
        }

        public static float? Max(float? d1, float? d2)
        {
            if (d1 != null)
            {
                if (d2 != null)
                {
                    if (d1.Value > d2.Value)
                        return d1;
                    return d2;
                }
                return d1;
            }

            if (d2 != null)
                return d2;
            return null;
        }
        
        public static int RemoveFromMask(int mask, int value0to31)
        {
            // Clears the bit at the given position. C# uses only the low five bits of an int shift
            // count, so position 32 acts as 0 and 33 as 1; every mask method here shares this.
            return mask & ~(1 << value0to31);
        }
        
        public static void RemoveFromMask(ref int mask, int value0to31)
        {
            mask = mask & ~(1 << value0to31);
        }
        
        public static int RemoveValuesFromMask(int mask, params int[] value0to31)
        {
            // Clears each listed position in turn; repeated positions are harmless, and an empty
            // list returns the mask unchanged.
            for (int i = 0; i < value0to31.Length; i++)
            {
                mask = RemoveFromMask(mask, value0to31[i]);
            }
            return mask;
        }
        
        public static void RemoveValuesFromMask(ref int mask, params int[] value0to31)
        {
            for (int i = 0; i < value0to31.Length; i++)
            {
                RemoveFromMask(ref mask, value0to31[i]);
            }
        }
        
        public static bool MaskContainsBaseValue(int mask, int value0To31)
        {
            return (mask & (1 << value0To31)) != 0;
        }
        
        public static int AddToMask(int mask, int value0to31)
        {
            return mask | (1 << value0to31);
        }
        
        public static void AddToMask(ref int mask, int value0to31)
        {
            mask = mask | (1 << value0to31);
        }
        
        public static int ToggleValueAtMask(int mask, int value0to31)
        {
            return mask ^ (1 << value0to31);
        }
        
        public static void ToggleValueAtMask(ref int mask, int value0to31)
        {
            mask = mask ^ (1 << value0to31);
        }

        public static void WavelengthToRGB(double normalizedValue, out byte r, out byte g, out byte b)
        {
            double rPrelim, gPrelim, bPrelim;

            // Piecewise-linear ramp across [0,1]: red falls from 1 to 0 over the first band, then
            // green rises, blue falls, red rises and green falls, ending at pure red from 0.6625
            // to 1. Bands share their end points and the first matching branch wins. Inputs
            // outside [0,1] or NaN fall through to black.
            if (normalizedValue >= 0.0 && normalizedValue <= 0.15)
            {
                rPrelim = -(normalizedValue - 0.15) / (0.15 - 0.0);
                gPrelim = 0.0;
                bPrelim = 1.0;
            }
            else if (normalizedValue >= 0.15 && normalizedValue <= 0.275)
            {
                rPrelim = 0.0;
                gPrelim = (normalizedValue - 0.15) / (0.275 - 0.15);
                bPrelim = 1.0;
            }
            else if (normalizedValue >= 0.275 && normalizedValue <= 0.325)
            {
                rPrelim = 0.0;
                gPrelim = 1.0;
                bPrelim = -(normalizedValue - 0.325) / (0.325 - 0.275);
            }
            else if (normalizedValue >= 0.325 && normalizedValue <= 0.5)
            {
                rPrelim = (normalizedValue - 0.325) / (0.5 - 0.325);
                gPrelim = 1.0;
                bPrelim = 0.0;
            }
            else if (normalizedValue >= 0.5 && normalizedValue <= 0.6625)
            {
                rPrelim = 1.0;
                gPrelim = -(normalizedValue - 0.6625) / (0.6625 - 0.5);
                bPrelim = 0.0;
            }
            else if (normalizedValue >= 0.6625 && normalizedValue <= 1.0)
            {
                rPrelim = 1.0;
                gPrelim = 0.0;
                bPrelim = 0.0;
            }
            else
            {
                rPrelim = 0.0;
                gPrelim = 0.0;
                bPrelim = 0.0;
            }

            double factor;
            // Dims both ends linearly down to 0.3 at exactly 0 and 1, full strength between 0.1
            // and 0.8; e.g. 0.9 gives 0.3 + 0.7·0.1/0.2 = 0.65.
            if (normalizedValue > 0.8)
                factor = 0.3 + 0.7 * (1.0 - normalizedValue) / (1.0 - 0.8);
            else if (normalizedValue < 0.1)
                factor = 0.3 + 0.7 * (normalizedValue - 0.0) / (0.1 - 0.0);
            else
                factor = 1.0;

            // Each scaled channel is raised to the power 0.8, which lifts dimmed channels;
            // continuing 0.9: red = 0.65^0.8 ≈ 0.709, × 255 ≈ 180.7, which rounds to 181.
            rPrelim = Math.Pow(factor * rPrelim, 0.8);
            gPrelim = Math.Pow(factor * gPrelim, 0.8);
            bPrelim = Math.Pow(factor * bPrelim, 0.8);

            rPrelim *= 255.0;
            gPrelim *= 255.0;
            bPrelim *= 255.0;

            r = (byte) Clamp(RoundToInt32(rPrelim), 0, 255);
            g = (byte) Clamp(RoundToInt32(gPrelim), 0, 255);
            b = (byte) Clamp(RoundToInt32(bPrelim), 0, 255);
        }

        public static void HSVToRGB(double h, double s, double v,
            out byte r, out byte g, out byte b)
        {

            double _h = h;
            // Wraps the hue into [0, 360) by whole turns, so −30 becomes 330 and 720 becomes 0; a
            // very large hue loops once per turn.
            while (_h < 0.0)
                _h += 360.0;
            while (_h >= 360.0)
                _h -= 360.0;

            double rPreliminar, gPreliminar, bPreliminar;

            // Zero or negative value gives black, and zero or negative saturation gives a grey
            // equal to v, before any hue math.
            if (v <= 0.0)
            {
                rPreliminar = gPreliminar = bPreliminar = 0.0;
            }
            else if (s <= 0.0)
            {
                rPreliminar = gPreliminar = bPreliminar = v;
            }
            else
            {
                // hh picks the 60° sector and ff the position inside it; p, q and t are the low,
                // falling and rising channel levels. Example h=90, s=1, v=1: i=1, ff=0.5, p=0,
                // q=0.5, so the result is (q, v, p) → (127, 255, 0).
                double hh = _h / 60.0;
                var i = (int)Math.Floor(hh);
                double ff = hh - i;
                double p = v * (1.0 - s);
                double q = v * (1.0 - (s * ff));
                double t = v * (1.0 - (s * (1.0 - ff)));

                switch(i)
                {
                    case 0:
                        rPreliminar = v;
                        gPreliminar = t;
                        bPreliminar = p;
                        break;

                    case 1:
                        rPreliminar = q;
                        gPreliminar = v;
                        bPreliminar = p;
                        break;

                    case 2:
                        rPreliminar = p;
                        gPreliminar = v;
                        bPreliminar = t;
                        break;

                    case 3:
                        rPreliminar = p;
                        gPreliminar = q;
                        bPreliminar = v;
                        break;

                    case 4:
                        rPreliminar = t;
                        gPreliminar = p;
                        bPreliminar = v;
                        break;

                    case 5:
                        rPreliminar = v;
                        gPreliminar = p;
                        bPreliminar = q;
                        break;

                    case 6:
                        rPreliminar = v;
                        gPreliminar = t;
                        bPreliminar = p;
                        break;

                    case -1:
                        rPreliminar = v;
                        gPreliminar = p;
                        bPreliminar = q;
                        break;

                    default:
                        rPreliminar = gPreliminar = bPreliminar = v;
                        break;
                }
            }
            // Channels are truncated, not rounded, before clamping; 0.5 × 255 = 127.5 gives 127.
            r = (byte) Clamp((int) (rPreliminar * 255.0), 0, 255);
            g = (byte) Clamp((int) (gPreliminar * 255.0), 0, 255);
            b = (byte) Clamp((int) (bPreliminar * 255.0), 0, 255);
        }

        public static DoubleFraction NormalizeAngleInRadians(DoubleFraction value)
        {
            // Wraps the Value of the DoubleFraction the same way as the double overloads and
            // returns a new DoubleFraction; the grad and Milyem variants use 400 and 6400 units
            // per turn.
            return SafeModulo(value, TWO_PI);
        }
        public static DoubleFraction NormalizeAngleInDegrees(DoubleFraction value)
        {
            return SafeModulo(value, 360.0);
        }
        public static DoubleFraction NormalizeAngleInGrad(DoubleFraction value)
        {
            return SafeModulo(value, 400.0);
        }
        public static DoubleFraction NormalizeAngleInMilyem(DoubleFraction value)
        {
            return SafeModulo(value, 6400.0);
        }
        public static DoubleFraction NormalizeAngleIdentity(DoubleFraction angleInRadians)
        {
            return angleInRadians;
        }
        private static DoubleFraction SafeModulo(DoubleFraction value, double modulo)
        {
            return new DoubleFraction((value.Value % modulo + modulo) % modulo);
        }

        public static double Lerp(double key, double keyMin, double keyMax, double valueMin, double valueMax)
        {
            // The key is clamped first, so the result never leaves the span between valueMin and
            // valueMax; key 5 on [0,10] mapped to [100,200] gives 150. Equal keyMin and keyMax
            // divide by zero, which yields NaN in double math.
            return (valueMax - valueMin) * (Clamp(key, keyMin, keyMax) - keyMin) / (keyMax - keyMin) + valueMin;
        }

        public static Range2D MinMax(double x0, double x1, double x2)
        {
            // Starts as a degenerate range at x0 and widens with each of the other two values.
            var range2D = new Range2D(x0, x0);
            if (x1 < range2D.Min)
                range2D.Min = x1;
            if (x1 > range2D.Max)
                range2D.Max = x1;
            if (x2 < range2D.Min)
                range2D.Min = x2;
            if (x2 > range2D.Max)
                range2D.Max = x2;
            return range2D;
        }

        public static Color32 EncodeFloatRGBA(double v)
        {
            // Multipliers are powers of 255 (1, 255, 255², 255³), so each component's fractional
            // part exposes the next base-255 digit of v.
            var enc = new Point4D(1.0, 255.0, 65025.0, 16581375.0);
            const double shift = 1.0 / 255.0;
            Point4D encoded = enc * v;
            Point4D modded = new Point4D(encoded.X % 1.0,
                encoded.Y % 1.0,
                encoded.Z % 1.0,
                encoded.W % 1.0);
            // Subtracting the next channel's fraction divided by 255 removes what that channel
            // carries, leaving each channel only its own digit; W has no next channel and
            // subtracts its own scaled value. A v of exactly 1.0 has zero fractions and encodes as
            // all zero.
            Point4D shiftMultiplied =
                new Point4D(modded.Y, modded.Z, modded.W, modded.W) * shift;
            Point4D shifted = modded - shiftMultiplied;
            return new Color32
            {
                r = (byte) Clamp(RoundToInt32(shifted.X * 255.0), 0, 255),
                g = (byte) Clamp(RoundToInt32(shifted.Y * 255.0), 0, 255),
                b = (byte) Clamp(RoundToInt32(shifted.Z * 255.0), 0, 255),
                a = (byte) Clamp(RoundToInt32(shifted.W * 255.0), 0, 255)
            };
        }

        public static double DecodeFloatRGBA(Color32 color32)
        {
            const double decoder2 = 1.0 / 255.0;
            // Reverses EncodeFloatRGBA by weighting the channels by 1, 1/255, 1/255² and 1/255³
            // after mapping each byte to [0,1].
            var rgba = new Point4D((double) color32.r / 255.0,
                (double) color32.g / 255.0,
                (double) color32.b / 255.0,
                (double) color32.a / 255.0);
            var dec = new Point4D(1.0, decoder2, 1.0 / 255.0 / 255.0, 1.0 / 255.0 / 255.0 / 255.0);
            return rgba.X * dec.X + rgba.Y * dec.Y + rgba.Z * dec.Z + rgba.W * dec.W;
        }

        public static void ToBlackWhiteRGB(double normalizedValue,
            out byte r, out byte g, out byte b)
        {
            // Rounds one grey level and copies it to all three channels.
            byte value = (byte)Clamp(RoundToInt32(normalizedValue * 255.0), 0, 255);
            r = value;
            g = value;
            b = value;
        }

        public static void ToColorRampRGB(double normalizedValue,
            out byte r, out byte g, out byte b)
        {
            // Four linear segments: red → yellow at 0.25, → green at 0.5, → cyan at 0.75, → blue
            // at 1. Floor is used, so 0.375 gives r = (2 − 1.5)·255 = 127.5 → 127. Values below 0
            // clamp to red and above 1 to blue.
            if (normalizedValue <= 0.25)
            {
                r = 255;
                double value = (normalizedValue / 0.25);
                g = (byte)Clamp(FloorToInt32((value * 255.0)), 0, 255);
                b = 0;
                return;
            }

            if (normalizedValue <= 0.5)
            {
                double value = ((2.0 - normalizedValue / 0.25) * 255.0);
                r = (byte)Clamp(FloorToInt32(value), 0, 255);
                g = 255;
                b = 0;
                return;
            }

            if (normalizedValue <= 0.75)
            {
                r = 0;
                g = 255;
                double value = ((normalizedValue / 0.25 - 2.0) * 255.0);
                b = (byte)Clamp(FloorToInt32(value), 0, 255);
                return;
            }

            r = 0;
            g = (byte)Clamp(FloorToInt32(((1.0 -
                (normalizedValue / 0.25 - 3.0)) * 255.0)), 0, 255);
            b = 255;
        }

        public static double? IsAngleInDegreesBetween(double angle, double min, double max)
        {
            // Tries the angle as given, then shifts by whole turns toward the range and checks
            // once, returning the shifted angle or null. 370 on [0,90] gives 10; 200 on [0,90]
            // steps to −160 and gives null.
            if (angle >= min && angle <= max)
                return angle;
            if (angle > max)
            {
                while (angle > max)
                    angle -= 360.0;
                if (angle >= min)
                    return angle;
            }
            else if (angle < min)
            {
                while (angle < min)
                    angle += 360.0;
                if (angle <= max)
                    return angle;
            }
            return null;
        }

        public static void HSVToRGB(double h, out byte r, out byte g, out byte b)
        {
            // Fully saturated, full-value hue in degrees.
            HSVToRGB(h, 1.0, 1.0, out r, out g, out b);
        }

        public static void HSLToRGB(double h, double sl, double l,
            out byte r, out byte g, out byte b)
        {
            double _r, _g, _b;
            // Here h is taken as a fraction of a turn (it is multiplied by 6 below), not degrees.
            // v is the largest channel, from lightness and saturation.
            double v = l <= 0.5 ? (l * (1.0 + sl)) : ((l + sl) - (l * sl));
            if (v <= 0.0)
            {
                // When v ≤ 0, all channels equal the truncated lightness.
                r = (byte) (int) (l * 255.0);
                g = r;
                b = r;
            }
            else
            {
                // min is the smallest channel (2l − v), sv the HSV-style saturation, and sextant
                // the truncated sixth of the hue with fract the remainder. Example h=0, sl=1,
                // l=0.5: v=1, min=0, giving (255, 0, 0).
                double min = l + l - v;
                double sv = (v - min) / v;
                h *= 6.0;
                var sextant = (int) h;
                double fract = h - (double) sextant;
                double vsf = v * sv * fract;
                double mid1 = min + vsf;
                double mid2 = v - vsf;

                switch(sextant)
                {
                    case 0:
                        _r = v;
                        _g = mid1;
                        _b = min;
                        break;

                    case 1:
                        _r = mid2;
                        _g = v;
                        _b = min;
                        break;

                    case 2:
                        _r = min;
                        _g = v;
                        _b = mid1;
                        break;

                    case 3:
                        _r = min;
                        _g = mid2;
                        _b = v;
                        break;

                    case 4:
                        _r = mid1;
                        _g = min;
                        _b = v;
                        break;

                    case 5:
                        _r = v;
                        _g = min;
                        _b = mid2;
                        break;

                    // A sextant outside 0..5, such as h = 1.0 giving 6, falls back to a grey at
                    // lightness l.
                    default:
                        _r = l;
                        _g = l;
                        _b = l;
                        break;
                }

                // Channels are truncated through int to byte without clamping.
                r = (byte) (int) (_r * 255.0);
                g = (byte) (int) (_g * 255.0);
                b = (byte) (int) (_b * 255.0);
            }
        }
    }
}
