using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Common;

namespace Lanrovel.Oscilloscope2.Tool.D8400.Device
{
   using System;

   /// <summary>
   /// Oscillogram extracted from the received data.
   /// </summary>
   internal class OscillogramDocument
   {
      #region Fields

      /// <summary>Stores information about the toolchain.</summary>
      private readonly IToolBase _toolBase;

      /// <summary>Channel data container.</summary>
      public ReadOnlyCollection<IRecordedValue>[] RecordedValues;

      #endregion Fields

      #region Properties

      /// <summary>Version of the log format</summary>
      public uint Version { get; private set; }

      /// <summary>Length of the log (header + data) in bytes</summary>
      public uint Length { get; private set; }

      /// <summary>Log is valid (LOSC) or not (INVL)</summary>
      public bool IsOscillogramValid { get; private set; }

      /// <summary>Index of trigger event</summary>
      public uint TriggerIndex { get; private set; }

      /// <summary>Post event in µs</summary>
      public uint PostTrigger { get; private set; }

      /// <summary>Timestamp of trigger event in µs</summary>
      public UInt64 Timestamp { get; private set; }

      /// <summary>Number of recorded values</summary>
      public uint NumberOfMeasuredValues { get; private set; }

      /// <summary>Number of channels recorded</summary>
      public uint NumberOfChannels { get; private set; }

      /// <summary>Offset to channel scale factors in bytes</summary>
      public uint OffsetScaleFactors { get; private set; }

      /// <summary>Offset to start of data in bytes</summary>
      public uint OffsetData { get; private set; }

      /// <summary>Data with index equal or larger than this index were sampled after post event.
      /// This is equal to trigger index if post event is zero</summary>
      public uint StartIndex { get; private set; }

      /// <summary>Configuration counter</summary>
      public ushort ConfigCounter { get; private set; }

      /// <summary>Status flags</summary>
      public byte StatusFlags { get; private set; }

      /// <summary>Scaling factors of every channel</summary>
      public float[] ScaleFactor { get; private set; }

      /// <summary>Data type of every channel (size of a data point and signed flag).</summary>
      public ushort[] ChannelDataTypes { get; private set; }

      /// <summary>Flag indicates errors.</summary>
      public bool HasError { get; private set; }

      /// <summary>CRC-32 of the file, as its last four bytes hold it (0 for a shorter file).</summary>
      public uint CheckSum { get; private set; }

      #endregion Properties

      /// <summary>
      /// Initializes a new instance of the <see cref="OscillogramDocument"/> class.
      /// </summary>
      /// <param name="toolBase">Stores information about the toolchain.</param>
      /// <param name="data">Raw data of the oscillogram</param>
      public OscillogramDocument(IToolBase toolBase, byte[] data)
      {
         _toolBase = toolBase;
         // A checksum failure only sets HasError; parsing still continues so the header and
         // samples remain readable.
         this.HasError |= !Tools.ValidateCrc32(data);
         this.CheckSum = data != null && data.Length >= 4 ? BitConverter.ToUInt32(data, data.Length - 4) : 0u;

         var fStream = new MemoryStream(data);
         var reader = new BinaryReader(fStream);

         try
         {
            // Read file identifier.
            string fileIdentifier = ReadStr(reader, 4);
            // Any marker other than these two aborts parsing; the catch below converts the
            // exception into HasError.
            if (fileIdentifier != "LOSC" && fileIdentifier != "INVL")
            {
               throw new InvalidDataException("Wrong file format.");
            }

            // INVL files are still parsed completely, so callers must check this flag as well as
            // HasError.
            this.IsOscillogramValid = (fileIdentifier == "LOSC");

            // Read version.
            this.Version = reader.ReadUInt32();

            // Versions 3 and 4 differ only in that version 4 has a StatusFlags byte after
            // ConfigCounter.
            switch (this.Version)
            {
               case 3:
                  ReadV3(fStream, reader);
                  break;

               case 4:
                  ReadV4(fStream, reader);
                  break;

               default:
                  throw new InvalidDataException("File version not supported.");
            }
         }
         catch (Exception)
         {
            // Every failure is swallowed here, including truncated streams, so properties set
            // before the failure keep their partial values and RecordedValues may be null or
            // partly filled.
            HasError = true;
         }
         finally
         {
            // Closing the reader also closes the MemoryStream it wraps.
            reader.Close();
         }
      }

      #region private

      /// <summary>
      /// Reads v3 oscillogram.
      /// </summary>
      /// <param name="fStream"></param>
      /// <param name="reader"></param>
      private void ReadV3(Stream fStream, BinaryReader reader)
      {
         // Sum of %Header size + Data size in bytes
         this.Length = reader.ReadUInt32();

         // Index of trigger event
         this.TriggerIndex = reader.ReadUInt32();

         // Timestamp of trigger event in µs
         this.Timestamp = reader.ReadUInt64();

         // Post event in µs
         this.PostTrigger = reader.ReadUInt32();

         // Number of recorded values
         this.NumberOfMeasuredValues = reader.ReadUInt32();

         // Number of channels recorded
         this.NumberOfChannels = reader.ReadUInt32();

         // Data with index equal or larger than this index were sampled after post event.
         // This is equal to trigger index if post event is zero
         this.StartIndex = reader.ReadUInt32();

         // Offset to channel scale factors in bytes.
         this.OffsetScaleFactors = reader.ReadUInt32();

         // Offset to start of data in bytes.
         this.OffsetData = reader.ReadUInt32();

         // Configuration counter
         this.ConfigCounter = reader.ReadUInt16();

         // Read scale factors
         fStream.Position = this.OffsetScaleFactors;
         // Checks for one float scale factor and one ushort data type per channel, e.g. 3 channels
         // need 3 * 6 = 18 bytes. This guards the allocations below against a huge channel count.
         EnsureAvailable(fStream, this.NumberOfChannels, sizeof(float) + sizeof(ushort));
         this.ScaleFactor = new float[this.NumberOfChannels];
         for (var i = 0; i < this.NumberOfChannels; i++)
         {
            this.ScaleFactor[i] = reader.ReadSingle();
         }

         this.ChannelDataTypes = new ushort[this.NumberOfChannels];
         for (var i = 0; i < this.NumberOfChannels; i++)
         {
            this.ChannelDataTypes[i] = reader.ReadUInt16();
         }

         // Read oscillogram.
         this.RecordedValues = new ReadOnlyCollection<IRecordedValue>[this.NumberOfChannels];

         // Seek to start of data.
         fStream.Position = this.OffsetData;
         // This must run after ChannelDataTypes is filled, because it sums the per-channel sample
         // sizes from that array.
         EnsureSamplesAvailable(fStream);

         // Iterate through all channels.
         for (var channelIndex = 0; channelIndex < this.ChannelDataTypes.Length; channelIndex++)
         {
            // Store temporary time data.
            var prePostSamples = new List<IRecordedValue>();

            // Store temporary time data.
            var channelData = new List<IRecordedValue>();

            // read whole trace
            var datatype = this.ChannelDataTypes[channelIndex];

            // extract size of data point
            var dataSize = datatype & 0x000F;

            // flag for signed data
            var signed = (datatype & 0x0100) != 0;

            // The low nibble gives a size of 0 to 15 bytes. With a size of 0, the sample is an
            // empty array and Convert returns null for every sample.
            var sample = new byte[dataSize];

            // Read data before trigger.
            for (var i = 0; i < this.StartIndex; i++)
            {
               // Read value from file.
               for (var j = 0; j < dataSize; j++)
               {
                  // ReadByte returns -1 at end of stream, which becomes 0xFF.
                  // EnsureSamplesAvailable is expected to rule this out.
                  sample[j] = (byte)fStream.ReadByte();
               }

               // Samples before StartIndex are the oldest part of the ring buffer, so they are
               // held back and appended after the later samples.
               prePostSamples.Add(new RecordedValue { Value = Convert(sample, signed), Quality = 1 });
            }

            // Read data after trigger (including trigger value).
            for (var i = this.StartIndex; i < this.NumberOfMeasuredValues; i++)
            {
               // Read value from file.
               for (var j = 0; j < dataSize; j++)
               {
                  sample[j] = (byte)fStream.ReadByte();
               }

               // Output starts at StartIndex. For example, with 10 samples and StartIndex 3,
               // stored samples 3..9 come first, followed by 0..2.
               channelData.Add(new RecordedValue { Value = Convert(sample, signed), Quality = 1 });
            }

            // Add pre sampled data to the end of the list.
            channelData.AddRange(prePostSamples);

            // Skip alignment bytes.
            var numMod4 = this.NumberOfMeasuredValues * dataSize % 4;
            // Channel blocks are padded to 4 bytes. For example, 5 samples of 2 bytes give 10 % 4
            // = 2, so 2 padding bytes follow.
            var aligBytes = (4 - numMod4) % 4;

            // If this is not the None Recordable channel we'll skip a few bytes (without this index out of bound ex is thrown)...
            if ((channelIndex < this.ChannelDataTypes.Length - 1))
            {
               // The last channel has no padding, so it is not skipped. This is also why
               // EnsureSamplesAvailable does not count padding.
               for (var i = 0; i < aligBytes; i++)
               {
                  fStream.ReadByte();
               }
            }

            // Store data.
            this.RecordedValues[channelIndex] = channelData.AsReadOnly();
         }
      }

      /// <summary>
      /// Reads v4 oscillogram.
      /// </summary>
      /// <param name="fStream"></param>
      /// <param name="reader"></param>
      private void ReadV4(Stream fStream, BinaryReader reader)
      {
         // Sum of %Header size + Data size in bytes
         this.Length = reader.ReadUInt32();

         // Index of trigger event
         this.TriggerIndex = reader.ReadUInt32();

         // Timestamp of trigger event in µs
         this.Timestamp = reader.ReadUInt64();

         // Post event in µs
         this.PostTrigger = reader.ReadUInt32();

         // Number of recorded values
         this.NumberOfMeasuredValues = reader.ReadUInt32();

         // Number of channels recorded
         this.NumberOfChannels = reader.ReadUInt32();

         // Data with index equal or larger than this index were sampled after post event.
         // This is equal to trigger index if post event is zero
         this.StartIndex = reader.ReadUInt32();

         // Offset to channel scale factors in bytes.
         this.OffsetScaleFactors = reader.ReadUInt32();

         // Offset to start of data in bytes.
         this.OffsetData = reader.ReadUInt32();

         // Configuration counter
         this.ConfigCounter = reader.ReadUInt16();

         // Status flags
         this.StatusFlags = reader.ReadByte();

         // Read scale factors
         fStream.Position = this.OffsetScaleFactors;
         // Same bound as in ReadV3: each channel needs 6 bytes of scale factor and data type.
         EnsureAvailable(fStream, this.NumberOfChannels, sizeof(float) + sizeof(ushort));
         this.ScaleFactor = new float[this.NumberOfChannels];
         for (var i = 0; i < this.NumberOfChannels; i++)
         {
            this.ScaleFactor[i] = reader.ReadSingle();
         }

         this.ChannelDataTypes = new ushort[this.NumberOfChannels];
         for (var i = 0; i < this.NumberOfChannels; i++)
         {
            this.ChannelDataTypes[i] = reader.ReadUInt16();
         }

         // Read oscillogram.
         this.RecordedValues = new ReadOnlyCollection<IRecordedValue>[this.NumberOfChannels];

         // Seek to start of data.
         fStream.Position = this.OffsetData;
         // This must run after ChannelDataTypes is filled, because it sums the per-channel sample
         // sizes from that array.
         EnsureSamplesAvailable(fStream);

         // Iterate through all channels.
         for (var channelIndex = 0; channelIndex < this.ChannelDataTypes.Length; channelIndex++)
         {
            // Store temporary time data.
            var prePostSamples = new List<IRecordedValue>();

            // Store temporary time data.
            var channelData = new List<IRecordedValue>();

            // read whole trace
            var datatype = this.ChannelDataTypes[channelIndex];

            // extract size of data point
            var dataSize = datatype & 0x000F;

            // flag for signed data
            var signed = (datatype & 0x0100) != 0;

            var sample = new byte[dataSize];

            // Read data before trigger.
            for (var i = 0; i < this.StartIndex; i++)
            {
               // Read value from file.
               for (var j = 0; j < dataSize; j++)
               {
                  sample[j] = (byte)fStream.ReadByte();
               }

               // Samples before StartIndex are held back and appended after the later samples, the
               // same as in ReadV3.
               prePostSamples.Add(new RecordedValue { Value = Convert(sample, signed), Quality = 1 });
            }

            // Read data after trigger (including trigger value).
            for (var i = this.StartIndex; i < this.NumberOfMeasuredValues; i++)
            {
               // Read value from file.
               for (var j = 0; j < dataSize; j++)
               {
                  sample[j] = (byte)fStream.ReadByte();
               }

               channelData.Add(new RecordedValue { Value = Convert(sample, signed), Quality = 1 });
            }

            // Add pre sampled data to the end of the list.
            channelData.AddRange(prePostSamples);

            // Skip alignment bytes.
            var numMod4 = this.NumberOfMeasuredValues * dataSize % 4;
            // Channel blocks are padded to a multiple of 4 bytes. For example, 3 samples of 1 byte
            // give 1 padding byte.
            var aligBytes = (4 - numMod4) % 4;

            // If this is not the None Recordable channel we'll skip a few bytes (without this index out of bound ex is thrown)...
            if (channelIndex < this.ChannelDataTypes.Length - 1)
            {
               // The last channel has no trailing padding, so no bytes are skipped after it.
               for (var i = 0; i < aligBytes; i++)
               {
                  fStream.ReadByte();
               }
            }

            // Store data.
            this.RecordedValues[channelIndex] = channelData.AsReadOnly();
         }
      }

      /// <summary>
      /// Ensures the stream holds the samples of all channels from its current position.
      /// </summary>
      /// <param name="stream">Stream positioned at the start of data.</param>
      private void EnsureSamplesAvailable(Stream stream)
      {
         // Sum of sample sizes across channels. For example,
         // types 0x0102 and 0x0004 give 2 + 4 = 6 bytes per sample.
         long bytesPerSample = 0;
         foreach (var datatype in this.ChannelDataTypes)
         {
            bytesPerSample += datatype & 0x000F;
         }

         // Uses the larger of StartIndex and NumberOfMeasuredValues, because the pre-trigger loop
         // reads StartIndex samples even when it exceeds the count.
         EnsureAvailable(stream, Math.Max(this.StartIndex, this.NumberOfMeasuredValues), bytesPerSample);
      }

      /// <summary>
      /// Ensures the stream holds the given number of items from its current position.
      /// </summary>
      /// <param name="stream">Stream to check.</param>
      /// <param name="count">Number of items.</param>
      /// <param name="itemSize">Size of an item in bytes.</param>
      private static void EnsureAvailable(Stream stream, long count, long itemSize)
      {
         long remaining = stream.Length - stream.Position;
         // Both operands are long, so a uint count times a small size cannot overflow. A position
         // past the end gives a negative remaining value.
         if (remaining < 0 || count * itemSize > remaining)
         {
            throw new InvalidDataException("Data exceeds the recording length.");
         }
      }

      /// <summary>
      /// Converts bytes to a number.
      /// </summary>
      /// <param name="data">Data.</param>
      /// <param name="signed">signed value flag</param>
      /// <returns>Value.</returns>
      private INumber Convert(byte[] data, bool signed)
      {
         // Stays null when the size is 0, 3, or any value from 5 to 15 other than 8; these samples
         // are stored with a null Value.
         INumber val = null;

         if (signed)
         {
            switch (data.Length)
            {
               // no 3-byte int type
               case 3:
                  break;

               case 1:
                  // The cast reinterprets the byte as two's complement, so 0xFF gives -1.
                  val = _toolBase.CreateNumber((sbyte)data[0]);
                  break;
               case 2:
                  // BitConverter uses the machine's byte order, which is little-endian on the
                  // platforms .NET Framework runs on.
                  val = _toolBase.CreateNumber(BitConverter.ToInt16(data, 0));
                  break;
               case 4:
                  val = _toolBase.CreateNumber(BitConverter.ToInt32(data, 0));
                  break;
               case 8:
                  val = _toolBase.CreateNumber(BitConverter.ToInt64(data, 0));
                  break;
            }
         }
         else
         {
            switch (data.Length)
            {
               // no 3-byte int type
               case 3:
                  break;

               case 1:
                  val = _toolBase.CreateNumber(data[0]);
                  break;

               case 2:
                  val = _toolBase.CreateNumber(BitConverter.ToUInt16(data, 0));
                  break;

               case 4:
                  val = _toolBase.CreateNumber(BitConverter.ToUInt32(data, 0));
                  break;

               case 8:
                  val = _toolBase.CreateNumber(BitConverter.ToUInt64(data, 0));
                  break;
            }
         }

         return val;
      }

      /// <summary>
      /// Helper function that just reads the string in a null terminated string.
      /// If NULL is encountered we still need to read rest of the chars as NULL and throw them away,
      /// we only add chars up to the NULL to output str.
      /// </summary>
      /// <param name="reader"></param>
      /// <param name="count">How many chars to read.</param>
      private static string ReadStr(BinaryReader reader, int count)
      {
         // Repeated string concatenation is acceptable here, because the only call passes a count
         // of 4.
         string s = string.Empty;
         bool ignore = false;
         for (int i = 0; i < count; i++)
         {
            // Every byte becomes a char without decoding, so bytes above 0x7F map to Latin-1 code
            // points.
            char c = (char)reader.ReadByte();
            if (!ignore)
            {
               if (c == '\0')
               {
                  // The remaining bytes are still read so the stream ends exactly count bytes
                  // further on.
                  ignore = true;
               }
               else
               {
                  s = s + c;
               }
            }
         }

         return s;
      }

      #endregion private
   }
}
