/*
 * Restores compressed byte buffers in two passes over the same input: a counting pass measures the
 * output length without writing, and a filling pass allocates that length and writes the bytes.
 * The first source byte selects between raw storage and a token stream of literals and
 * back-references steered by 16-bit control words.
 */
using System;

namespace LoadIdentificationAddIn.Tools
{
    /// <summary>
    /// Klasse zum Entpacken von LZW-komprimierten Dateien
    /// </summary>
    public static class LzwReader
    {
        const int FlagBytes = 1;
        const int FlagCopy = 1;

        /// <summary>
        /// Unboxes each element as sbyte and reinterprets its bits, so −1 becomes 255 and −128
        /// becomes 128; an element boxed as any other type makes the unboxing throw
        /// InvalidCastException.
        /// </summary>
        public static byte[] ConvertUnsignedByteToByteArray(object[] theSByteArray)
        {
            int len = theSByteArray.Length;
            var theByteArray = new byte[len];
            for (int i = 0; i < len; i++)
            {
                sbyte sb = (sbyte)theSByteArray[i];
                theByteArray[i] = (byte)sb;
            }
            return (theByteArray);
        }

        public static void Decompress(byte[] src, out byte[] dest)
        {
            // Both passes must see the same src, because the count from the first sizes the buffer
            // of the second.
            int maxsize = Decompress(src, out dest, true, 0);
            Decompress(src, out dest, false, maxsize);
        }

        private static int Decompress(byte[] src, out byte[] dest, bool count, int maxsize)
        {
            ushort controlbits = 0;
            ushort controlmask = 0;
            int srcptr = FlagBytes;
            int destptr = 0;

            if (count == false)
                dest = new byte[maxsize];
            else
                dest = null;

            // Raw mode copies bytes from index 1 up to but not including the last source byte; in
            // the filling pass dest is reallocated to src.Length − 1, one more than the bytes
            // copied.
            if (src[0] == FlagCopy)
            {
                if (count == false)
                    dest = new byte[src.Length - 1];
                while (srcptr < src.Length - 1)
                {
                    if (count)
                    {
                        destptr++;
                        srcptr++;
                    }
                    else
                        dest[destptr++] = src[srcptr++];
                }
                return destptr;
            }

            while (srcptr < src.Length - 1)
            {
                // Each control word is read low byte first and covers the next 16 tokens, consumed
                // from its lowest bit upward; when it is used up a new one is read.
                if (controlmask == 0)
                {
                    controlbits = src[srcptr++];
                    controlbits |= (ushort)(src[srcptr++] << 8);
                    controlmask = 16;
                }

                // A set bit marks a two-byte back-reference: the high nibble of the first byte
                // gives offset bits 8–11, its low nibble plus one the length (1–16), and the
                // second byte the low 8 offset bits, so 0x23 0x45 copies 4 bytes from 0x245 = 581
                // bytes back.
                if ((controlbits & 1) != 0)
                {
                    ushort pos, count2;
                    int temppos;

                    pos = (ushort)((src[srcptr] & 0xF0) << 4);
                    count2 = (ushort)(1 + (src[srcptr++] & 0x0F));
                    pos += (ushort)(src[srcptr++] & 0xff);
                    temppos = destptr - pos;

                    // Copying byte by byte lets the source range overlap the bytes being written,
                    // so a short pattern can repeat into a longer run.
                    while (count2-- > 0)
                    {
                        if (count)
                        {
                            destptr++;
                            temppos++;
                        }
                        else
                            dest[destptr++] = dest[temppos++];
                    }
                }
                else // Byte kopieren, da nicht mit anderen Bytes ersetzt werden kann
                {
                    if (count)
                    {
                        destptr++;
                        srcptr++;
                    }
                    else
                        dest[destptr++] = src[srcptr++];
                }
                controlbits >>= 1;
                controlmask--;
            }
            // The result keeps destptr + 1 bytes, the same length the counting pass returned, so
            // it includes the one slot after the last written byte.
            if (count == false)
            {
                byte[] tmp = new byte[destptr + 1];
                for (int i = 0; i <= destptr; i++)
                    tmp[i] = dest[i];
                dest = tmp;
            }
            return destptr + 1;
        }
    }
}
