/*
 * Writes parameter values into a binary parameter-set file and reads its parameter tuples back.
 * Write builds the file in a MemoryStream: a header of uint fields with placeholders for file
 * size, block size and checksum, then one size/index/subindex/data tuple per convertible indexed
 * parameter, then the safety dumps. It then seeks back to patch the sizes, takes a CRC over the
 * whole buffer, patches that in and copies the buffer out. ReadParameterValues follows the stored
 * offsets to the tuple block and returns each tuple as a ParameterValueDump.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies.ISeries
{
	internal class ParametersetFileiSeries
	{

		private readonly ITracing tracing;

		public ParametersetFileiSeries()
		{
			tracing = SystemManager.GetTracing(this);
		}

		/// <summary>
		/// Returns the CRC that is also stored in the header. A non-null safetyParameters both
		/// appends those dumps and replaces the value of index 0x2114 subindex 2 with
		/// safetyParametersetCrc. deviceEncodedType and deviceVersion are read without null checks.
		/// </summary>
		public uint Write(Stream outputStream, IEnumerable<IParameterValue> parameterValues, IEnumerable<ParameterValueDump> safetyParameters, ulong safetyParametersetCrc, string deviceEncodedType, Version deviceVersion)
		{
			tracing.EnterMethod(outputStream, parameterValues);

			// Building in memory lets the size and checksum fields be patched by seeking, so
			// outputStream only receives one sequential write.
			MemoryStream ms = new MemoryStream();
			
			try
			{
				BinaryWriter writer = new BinaryWriter(ms);

				// Header by byte offset: 0 file type, 4 version, 8 file size, 12 header size, 16
				// product id, 20 revision, 24 block offset 36, 28 value 12, 32 checksum, 36 header
				// type, 40 tuple start, 44 tuple block size; ReadParameterValues relies on offsets
				// 24, 40 and 44.
				uint modelId = GetProductId(deviceEncodedType);
				uint revisionNumber = GetRevisionNumber(deviceVersion);

				// write header of parameterset file
				writer.Write((uint)ParametersetFileType.ParameterFileI700Store);
				writer.Write((uint)1);						// version
				long positionPS1FileSize = writer.BaseStream.Position;
				uint PS1FileSize = 0;
				writer.Write(PS1FileSize);					// size of parameterset package
				writer.Write((uint)59);						// size of parameterset1 header
				writer.Write(modelId);
				writer.Write(revisionNumber);
				writer.Write((uint)36);                        // offset PARAMETERBLOCK1_OFFSET
				writer.Write((uint)12);                        // offset PARAMETERBLOCK1_SIZE
				long positionChecksum = writer.BaseStream.Position;
				uint checksum = 0;
				writer.Write(checksum);
				writer.Write((uint)1);							// type of header

				// Ten uints are written at this point, so Position is 40 and PS1Size is 48: just
				// past this field and the size field after it, where the first tuple starts.
				uint PS1Size = Convert.ToUInt32(writer.BaseStream.Position) + 8;
				writer.Write(PS1Size);						// size of parameter data
				long positionPS1SizeOut = writer.BaseStream.Position;		// write the size value into the file on this position
				uint PS1SizeOut = 0;
				writer.Write(PS1SizeOut);						// will be overwritten after parameters have been loaded

				// Parameters that are not IIndexParameter, and values GetByteArray returns null
				// for, are skipped without any trace.
				foreach (var parameter in parameterValues)
				{
					var pId = parameter.Parameter as IIndexParameter;
					if (pId != null)
					{
						ushort index = Convert.ToUInt16(pId.Index);
						ushort subIndex = Convert.ToUInt16(pId.SubIndex);

						byte[] data;

						// The safety parameter-set CRC replaces whatever device value this entry
						// holds; as a ulong it becomes 8 bytes.
						if (safetyParameters != null && index == 0x2114 && subIndex == 0x02)
						{
							data = GetByteArray(safetyParametersetCrc);
						}
						else
						{
							data = GetByteArray(parameter.DeviceValue);
						}

						if (data != null)
						{
							// A tuple is a uint16 size, index and subindex, written little-endian
							// by BinaryWriter, then the data, so a 4-byte Int32 value adds 10 to
							// PS1SizeOut. Data longer than 65535 bytes throws here.
							ushort size = Convert.ToUInt16(data.Length);
							// Example: an empty string gives size 1 and one zero data byte, adding
							// 7 to PS1SizeOut.
							if (size == 0)
							{
								// use an empty byte instead of an empty tuple
								data = new byte[1];
								size = 1;
							}

							// write the different parts of the tuple separately into the stream
							writer.Write(size);
							writer.Write(index);
							writer.Write(subIndex);
							writer.Write(data);

							// add up the PS1Size
							PS1SizeOut += Convert.ToUInt32(6 + data.Length);					// add size of tuple to the total size
						}
					}
				}

				if (safetyParameters != null)
				{
					// Safety dumps are appended after all regular tuples, inside the counted
					// block; the running total uses Data.Length, while the Size field is written
					// as stored.
					foreach (var safetyParameter in safetyParameters)
					{
						writer.Write(safetyParameter.Size);
						writer.Write(safetyParameter.Index);
						writer.Write(safetyParameter.SubIndex);
						writer.Write(safetyParameter.Data);

						// add up the PS1Size
						PS1SizeOut += Convert.ToUInt32(6 + safetyParameter.Data.Length);
					}
				}

				// file length
				PS1FileSize = Convert.ToUInt32(writer.BaseStream.Position);

				// write parameterset file length into file
				writer.BaseStream.Seek(positionPS1FileSize, System.IO.SeekOrigin.Begin);
				writer.Write(PS1FileSize);

				// write parameter size into file
				writer.BaseStream.Seek(positionPS1SizeOut, System.IO.SeekOrigin.Begin);
				writer.Write(PS1SizeOut);

				// The CRC is seeded with uint.MaxValue and fed every byte of the buffer after both
				// sizes are patched, while the checksum field still holds zero.
				checksum = uint.MaxValue;

				ms.Seek(0, System.IO.SeekOrigin.Begin);
				BinaryReader reader = new BinaryReader(ms);

				for (int i = 0; i < ms.Length; i++)
				{
					checksum = DorsaVo.Checksum.GetCRCChecksum(new byte[] { reader.ReadByte() }, checksum);
				}

				//write crc
				writer.BaseStream.Seek(positionChecksum, System.IO.SeekOrigin.Begin);
				writer.Write(checksum);

				// MemoryStream.WriteTo copies the whole buffer regardless of the current position.
				ms.WriteTo(outputStream);
				tracing.LeaveMethod(checksum);
				return checksum;
			}
			finally
			{
				ms.Close();
			}
		}


		/// <summary>
		/// Expects the layout Write produces: the offset at 24 is 36, the uint there is the header
		/// type, the next two are 48 and the block size, so tuples are read from 48 up to 48 plus
		/// that size.
		/// </summary>
		public IEnumerable<ParameterValueDump> ReadParameterValues(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(nameof(stream));
			}

			List<ParameterValueDump> paramValueDump = new List<ParameterValueDump>();
			MemoryStream ms = new MemoryStream();

			try
			{
				// The input must be seekable; it is rewound and copied whole, and is left at its
				// end.
				stream.Position = 0;
				stream.CopyTo(ms);
				using (BinaryReader reader = new BinaryReader(ms))
				{
					ms.Seek(0, System.IO.SeekOrigin.Begin);
					reader.ReadUInt32();
					reader.ReadUInt32();            // Version
					reader.ReadUInt32();            // DataPackageSize
					reader.ReadUInt32();            // HeaderSize
					reader.ReadUInt32();            // ModelIndex
					reader.ReadUInt32();            // RevisionNumber
					uint parameter1Offset = reader.ReadUInt32();
					reader.ReadUInt32();            // Parameter1Size
					reader.ReadUInt32();            // Checksum

					ms.Seek(parameter1Offset, System.IO.SeekOrigin.Begin);

					reader.ReadUInt32();            // Parameter1StructureVersion
					uint header1BlockSize = reader.ReadUInt32();     // Header1BlockSize
					uint parameter1BlockSize = reader.ReadUInt32();     // Parameter1BlockSize

					// header1BlockSize is used as an absolute offset, the position of the first
					// tuple.
					ms.Seek(header1BlockSize, System.IO.SeekOrigin.Begin);
					while (ms.Position < (header1BlockSize + parameter1BlockSize))
					{
						ushort size = reader.ReadUInt16();
						ushort index = reader.ReadUInt16();
						ushort subindex = reader.ReadUInt16();

						byte[] data;
						// A zero size is followed by one filler byte, which is consumed and yields
						// an empty data array.
						if (size == 0)
						{
							reader.ReadByte();
							data = new byte[0];
						}
						else
						{
							data = reader.ReadBytes(size);
						}

						// Add parameter to list
						paramValueDump.Add(new ParameterValueDump(index, subindex, size, data));

					}
				}
			}
			catch (Exception ex)
			{
				// Any failure, such as EndOfStreamException on a truncated stream, is traced and
				// rethrown.
				tracing.Exception(ex);
				throw;
			}
			finally
			{
				ms.Close();
			}

			return paramValueDump;
		}

		/// <summary>
		/// Turns a boxed value into bytes: bool as 0 or 1, sbyte as its bit pattern, numbers in the
		/// platform's byte order via BitConverter, strings as ASCII, byte arrays as they are. Any
		/// other type, or null, gives null, which makes Write skip the parameter.
		/// </summary>
		private static byte[] GetByteArray(object value)
		{
			if (value is bool)
			{
				bool temp = (bool)value;

				return (temp == false ? new byte[] { 0 } : new byte[] { 1 });
			}
			else if (value is byte)
			{
				return new byte[] { (byte)value };
			}
			else if (value is sbyte)
			{
				byte temp = (byte)(sbyte)value;

				return new byte[] { temp };
			}
			else if (value is Int16)
			{
				return BitConverter.GetBytes((Int16)value);
			}
			else if (value is UInt16)
			{
				return BitConverter.GetBytes((UInt16)value);
			}
			else if (value is Int32)
			{
				return BitConverter.GetBytes((Int32)value);
			}
			else if (value is UInt32)
			{
				return BitConverter.GetBytes((UInt32)value);
			}
			else if (value is Int64)
			{
				return BitConverter.GetBytes((Int64)value);
			}
			else if (value is UInt64)
			{
				return BitConverter.GetBytes((UInt64)value);
			}
			else if (value is float)
			{
				return BitConverter.GetBytes((float)value);
			}
			else if (value is double)
			{
				return BitConverter.GetBytes((double)value);
			}
			else if (value is byte[])
			{
				return value as byte[];
			}
			else if (value is string)
			{
				return System.Text.Encoding.ASCII.GetBytes((string)value);
			}
			else
			{
				// everything else is ignored
				return null;
			}
		}

		/// <summary>
		/// Packs major into the upper 16 bits and minor into the lower; version 1.3 gives
		/// 0x00010003.
		/// </summary>
		private uint GetRevisionNumber(Version version)
		{
			return (Convert.ToUInt32(version.Major) << 16) + Convert.ToUInt32(version.Minor);
		}

		/// <summary>
		/// Builds model &lt;&lt; 16 plus hardware revision &lt;&lt; 10 plus software index from the
		/// '#'-separated parts. Example: 0A1F#000011#5 gives (0x0A1F &lt;&lt; 16) + (3 &lt;&lt; 10)
		/// + 5 = 0x0A1F0C05. No match, a Neutral third part or a failed parse yields 0.
		/// </summary>
		private uint GetProductId(string encodedType)
		{
			uint productId = 0;
			Regex productIdfmRegex = new Regex(@"[0-9A-Fa-f]{4}#[0,1]{6}#(\d{1,3}|Neutral)");
			if (productIdfmRegex.IsMatch(encodedType))
			{
				string[] typeParts = encodedType.Split('#');
				uint modelId = 0;
				if (uint.TryParse(typeParts[0], System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture, out modelId))
				{
					uint hardwareRevision = Convert.ToUInt32(typeParts[1], 2);
					uint softwareRevisionIndex = 0;
					if (typeParts[2] != "Neutral" && uint.TryParse(typeParts[2], System.Globalization.NumberStyles.Integer, CultureInfo.InvariantCulture, out softwareRevisionIndex))
					{
						productId = (modelId << 16) + (hardwareRevision << 10) + softwareRevisionIndex;
					}
				}
			}
			return productId;

		}
	}


	/// <summary>
	/// One parameter tuple as read from a file or as appended by Write; Size is kept as given and
	/// not checked against Data.
	/// </summary>
	internal class ParameterValueDump
	{
		public ParameterValueDump(ushort index, ushort subIndex, ushort size, byte[] data)
		{
			Index = index;
			SubIndex = subIndex;
			Size = size;
			Data = data;
		}

		public ushort Index { get; }

		public ushort SubIndex { get; }

		public ushort Size { get; }

		public byte[] Data { get; }
	}
}
