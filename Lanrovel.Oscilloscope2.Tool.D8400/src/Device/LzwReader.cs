using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanrovel.Oscilloscope2.Tool.D8400.Device
{
   /// <summary>
   /// Unpacks the files a device packs (symbol lists, oscillogram data): after the flag byte the
   /// content is either stored as is or LZW-coded.
   /// </summary>
   internal static class LzwReader
   {
      private const int FlagBytes = 1;
      private const int FlagCopy = 1;
      private const int ClearCode = 256;
      private const int EndCode = 257;
      private const int MaximumCodeWidth = 12;

      /// <summary>
      /// The content of packed data. With the copy flag set in the flag byte the bytes after it
      /// are the content; else they are LZW codes, least significant bit first, 9 bits wide and
      /// one bit wider each time the table fills the width, up to 12 bits (code 256 starts a new
      /// table, 257 ends the data).
      /// </summary>
      public static byte[] Unzip(byte[] data)
      {
         if (data == null || data.Length < FlagBytes)
            throw new InvalidDataException("Packed data without flag byte.");
         if ((data[0] & FlagCopy) != 0)
            return data.Skip(FlagBytes).ToArray();

         var output = new List<byte>();
         var table = new List<byte[]>();
         byte[] previous = null;
         var width = 9;
         var bitPosition = (long)FlagBytes * 8;
         while (bitPosition + width <= data.Length * 8L)
         {
            var code = 0;
            for (var bit = 0; bit < width; bit++, bitPosition++)
               code |= ((data[bitPosition >> 3] >> (int)(bitPosition & 7)) & 1) << bit;

            if (table.Count == 0 || code == ClearCode)
            {
               table.Clear();
               table.AddRange(Enumerable.Range(0, 256).Select(value => new[] { (byte)value }));
               table.AddRange(new byte[][] { null, null });
               width = 9;
               previous = null;
               if (code == ClearCode)
                  continue;
            }
            if (code == EndCode)
               break;

            byte[] entry;
            if (code < table.Count && table[code] != null)
               entry = table[code];
            else if (code == table.Count && previous != null)
               entry = previous.Concat(new[] { previous[0] }).ToArray();
            else
               throw new InvalidDataException("Invalid LZW code " + code + ".");

            output.AddRange(entry);
            if (previous != null && table.Count < 1 << MaximumCodeWidth)
               table.Add(previous.Concat(new[] { entry[0] }).ToArray());
            previous = entry;
            if (table.Count == 1 << width && width < MaximumCodeWidth)
               width++;
         }
         return output.ToArray();
      }
   }
}
