/*
 * Raw byte conversions for Unity color, vector and int arrays, plus a whitespace test. Each
 * conversion pins the managed array with fixed and lets Marshal.Copy move bytes straight between
 * its memory and a byte array. The bytes therefore follow the in-memory layout of the element
 * type, with no per-element work. Wherever a destination array is passed in, the caller sizes it
 * beforehand.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace CityGmlParser.Essentials.Expansion.Core
{
    public static class Utility
    {
        /// <summary>
        /// The byte count comes from destination, not source: 8 bytes take exactly two Color32
        /// values of four bytes each.
        /// </summary>
        public static void ToByteArray(Color32[] source, byte[] destination)
        {
            unsafe
            {
                fixed (Color32* src = source)
                {
                    Marshal.Copy((IntPtr) src, destination, 0, destination.Length);
                }
            }
        }
        /// <summary>
        /// Copies all of source into destination, so 12 bytes fill three colors.
        /// </summary>
        public static void FromByteArray(byte[] source, Color32[] destination)
        {
            unsafe
            {
                fixed (Color32* dst = destination)
                {
                    Marshal.Copy(source, 0, (IntPtr) dst, source.Length);
                }
            }
        }

        public static byte[] ToByteArray(Vector2[] source)
        {
            unsafe
            {
                fixed (Vector2* src = source)
                {
                    // Each Vector2 is two floats, 8 bytes, so three vectors give 24 bytes.
                    var destination = new byte[source.Length*8];
                    Marshal.Copy((IntPtr) src, destination, 0, destination.Length);
                    return destination;
                }
            }
        }
        public static void FromByteArray(byte[] source, Vector2[] destination)
        {
            unsafe
            {
                fixed (Vector2* dst = destination)
                {
                    Marshal.Copy(source, 0, (IntPtr)dst, source.Length);
                }
            }
        }
        /// <summary>
        /// Reads from startIndex as many bytes as destination needs and returns that count, so a
        /// caller can chain reads by advancing its offset.
        /// </summary>
        public static int FromByteArray(byte[] source, int startIndex, Vector2[] destination)
        {
            // Five vectors need 5 * 2 * 4 = 40 bytes.
            var count = (destination.Length * 2 * sizeof(float));
            unsafe
            {
                fixed (Vector2* dst = destination)
                {
                    Marshal.Copy(source, startIndex, (IntPtr)dst, count);
                }
            }

            return count;
        }

        public static byte[] ToByteArray(Vector3[] source)
        {
            unsafe
            {
                fixed (Vector3* src = source)
                {
                    var destination = new byte[source.Length*12];
                    Marshal.Copy((IntPtr) src, destination, 0, destination.Length);
                    return destination;
                }
            }
        }
        public static void FromByteArray(byte[] source, Vector3[] destination)
        {
            unsafe
            {
                fixed (Vector3* dst = destination)
                {
                    Marshal.Copy(source, 0, (IntPtr)dst, source.Length);
                }
            }
        }
        /// <summary>
        /// Same offset-based read as the Vector2 form, at 12 bytes per vector; two vectors read
        /// from offset 40 consume bytes 40 to 63 and return 24.
        /// </summary>
        public static int FromByteArray(byte[] source, int startIndex, Vector3[] destination)
        {
            var count = (destination.Length * 3 * sizeof(float));
            unsafe
            {
                fixed (Vector3* dst = destination)
                {
                    Marshal.Copy(source, startIndex, (IntPtr)dst, count);
                }
            }

            return count;
        }

        public static byte[] ToByteArray(int[] source)
        {
            unsafe
            {
                fixed (int* src = source)
                {
                    var destination = new byte[source.Length*4];
                    Marshal.Copy((IntPtr) src, destination, 0, destination.Length);
                    return destination;
                }
            }
        }

        /// <summary>
        /// An empty string counts as blank, since the loop never runs.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string value)
        {
            if (value == null) return true;
            for (int i = 0; i < value.Length; i++)
            {
                if (!char.IsWhiteSpace(value[i])) return false;
            }

            return true;
        }
    }
}
