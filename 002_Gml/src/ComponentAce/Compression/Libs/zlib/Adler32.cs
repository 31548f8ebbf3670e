/*
 * Computes the Adler-32 checksum of a byte range: a running byte sum and a running sum of those
 * sums, each kept modulo 65521 and packed into one value. The previous checksum is passed in, so a
 * stream can be checked in pieces by giving each call the last result, starting from 1.
 */
namespace ComponentAce.Compression.Libs.zlib
{
    #region Adler32

    internal sealed class Adler32
    {

        private const int BASE = 65521;
        /// <summary>
        /// Both sums are reduced at least once per NMAX bytes, the chunk size taken by each pass of
        /// the outer loop.
        /// </summary>
        private const int NMAX = 5552;

        internal long adler32(long adler, byte[] buf, int index, int len)
        {
            long resultAdler;
            long sum2;
            int   remainingLength;

            // A null buffer yields 1, the checksum of no data, whatever adler was.
            if (buf == null)
            {
                return 1L;
            }

            // The low 16 bits of adler hold the byte sum and the high 16 bits hold the sum of
            // sums; a start value of 1 gives 1 and 0.
            resultAdler = (adler & 0xffff);
            sum2 = ((adler >> 16) & 0xffff);

            while (len > 0)
            {
                remainingLength = len < NMAX ? len : NMAX;
                len -= remainingLength;

                // Unrolled to 16 bytes per pass; the do-while after it takes the remaining 0 to 15
                // bytes of the chunk.
                while (remainingLength >= 16)
                {
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    resultAdler += (buf[index++] & 0xff); sum2 += resultAdler;
                    remainingLength -= 16;
                }
                if (remainingLength != 0)
                {
                    do 
                    {
                        resultAdler += (buf[index++] & 0xff);
                        sum2 += resultAdler;
                    } while (--remainingLength != 0);
                }
                resultAdler %= BASE;
                sum2 %= BASE;
            }
            // Example: the single byte 97 from adler 1 gives byte sum 98 and sum of sums 98, so
            // the result is 0x00620062.
            return (sum2 << 16) | resultAdler;
        }
    }
    #endregion
}
