/*
 * Reads one parameter-set file from an i700 device into memory, checks its header and CRC, and
 * turns each record into a parameter value. UploadParameterSet drives the whole path.
 * GciManager.ReadFile fills a MemoryStream and reports progress through the NotifyProgress
 * callback, which reaches the notification through a field set at the start of the call. Each
 * record's raw bytes go to GetValueObject, which converts them according to the parameter's data
 * type. A failure inside one record is reported and that record is skipped; any other failure is
 * reported and the method returns null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
	/// <summary>
	/// Strategy to upload a parameter set for an i700 device
	/// </summary>
	[StrategyComponent]
	public class ParameterSetUploadi700 : IParameterSetUpload, IDeviceStrategy
	{
        private const string ParameterFileName = "par000.i7psf";

        /// <summary>
        /// Holds the notification of the current upload so the NotifyProgress callback handed to
        /// ReadFile can reach it.
        /// </summary>
        private IParameterSetTransferNotification parameterSetTransferNotification;

        /// <summary>
        /// Gets or sets the parameter manager used to read the parameters
        /// </summary>
        [Dependency]
		public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets or sets the GCI manager
        /// </summary>
        [Dependency]
        public IGciManager GciManager { get; set; }

        /// <summary>
        /// Gets or sets the device connected to the strategy
        /// </summary>
        public IDevice Device { get; set; }

		/// <summary>
        /// Gets a value indicating whether the strategy has a parameter set upload.
		/// </summary>
		public bool HasParameterSetUpload
		{
			get
			{
				return true;
			}
		}

		/// <summary>
        /// Upload the parameter set from the device.
		/// </summary>
		/// <param name="notification">The notification object informing about the progress, error and termination</param>			  
		/// <returns>The read parameter values or null if transfer has failed</returns>
		public ReadOnlyCollection<IParameterValue> UploadParameterSet(IParameterSetTransferNotification notification)
		{
            // Must be set before ReadFile runs, because the progress callback reads this field.
            parameterSetTransferNotification = notification;

			List<IParameterValue> result = new List<IParameterValue>();
            MemoryStream stream = new MemoryStream();

            try
            {					
                // ReadFile
                IGciConnection connection = GciManager.GetGciConnection(Device);
                // ReadFile leaves the stream position wherever it stopped writing, so each pass
                // below seeks back to position 0 first.
                if (!GciManager.ReadFile(connection, ParameterFileName, new BinaryWriter(stream), NotifyProgress))
                {
                    throw new CommunicationException("Could not read parameter file from device!");
                }

                // The reader shares the stream's position, so every Seek on stream moves where the
                // next Read starts.
                BinaryReader binaryReader = new BinaryReader(stream);

		        // Calculate checksum
		        uint checksum = 0xFFFFFFFF;

		        stream.Seek(0, SeekOrigin.Begin);
		        // The CRC runs over every byte of the file, starting from 0xFFFFFFFF and fed one
		        // byte at a time. The stored checksum at 0x20..0x23 is replaced by zeros, so a
		        // 48-byte file feeds 48 bytes with bytes 32 to 35 as 0.
		        for (int i = 0; i < stream.Length; i++)
		        {
			        byte data = binaryReader.ReadByte();

			        // Ignore checksum in header
			        if ((i >= 0x20) && (i <= 0x23))
			        {
				        data = 0;
			        }

			        checksum = DorsaVo.Checksum.GetCRCChecksum(new byte[]{data}, checksum);
		        }

                // Read file content
                stream.Seek(0, SeekOrigin.Begin);
                // Header words are little-endian uint32 values read in order. The file type must
                // be 3, and only versions 0 and 1 are accepted.
                if (binaryReader.ReadUInt32() != 3)
                {
                    throw new InvalidDataException("Wrong file type!");
                }
                if (binaryReader.ReadUInt32() > 1)
                {
                    throw new InvalidDataException("Unknown file version!");
                }

                binaryReader.ReadUInt32();   // File length
                binaryReader.ReadUInt32();   // Manufacturer
                binaryReader.ReadUInt32();   // Controller type
                binaryReader.ReadUInt32();   // Application type
                // Absolute offset of the data header, used by the Seek below.
                uint headerOffset = binaryReader.ReadUInt32();   // Header offset
                binaryReader.ReadUInt32();   // Header length
                // Eight words of 4 bytes put this read at offset 0x20, the field that was zeroed
                // in the CRC pass.
                if (binaryReader.ReadUInt32() != checksum)
                {
                    throw new InvalidDataException("Wrong CRC!");
                }

                // The data header must have type 1 and gives the absolute offset and length of the
                // record block.
                stream.Seek(headerOffset, SeekOrigin.Begin);
                // Read headers
                if (binaryReader.ReadUInt32() != 1)
                {
                    throw new InvalidDataException("Wrong data header type!");
                }

                uint dataBlockOffset = binaryReader.ReadUInt32();
                uint dataBlockLength = binaryReader.ReadUInt32();

                stream.Seek(dataBlockOffset, SeekOrigin.Begin);

                // Read parameters
                while (stream.Position < dataBlockOffset + dataBlockLength)
                {
                    // Each record is a uint16 length, a uint16 index, a uint16 subindex and then
                    // the value bytes. A 4-byte value takes 6 + 4 = 10 bytes. If the file ends
                    // partway through a record, a Read here throws and the outer catch returns
                    // null.
                    ushort length = binaryReader.ReadUInt16();
                    ushort index = binaryReader.ReadUInt16();
                    ushort subindex = binaryReader.ReadUInt16();

                    byte[] valueBytes;
                    // A zero-length record still carries one dummy byte, which must be skipped to
                    // keep the next record aligned. The value becomes an empty array.
                    if (length == 0)
                    {
                        // Read dummy byte
                        binaryReader.ReadBytes(1);
                        valueBytes = new byte[0];
                    }
                    else
                    {
                        valueBytes = binaryReader.ReadBytes(length);
                    }

                    // The record's bytes are already consumed at this point, so a failure here can
                    // be reported and the loop can continue with the next record.
                    try
                    {
                        // Get parameter
                        IndexId parameterIndex = new IndexId(index, subindex);
                        IParameter parameter = ParameterManager.GetParameter(Device, parameterIndex);
                        if (parameter == null)
                        {
                            throw new InvalidDataException("Unknown device parameter found: " + parameterIndex);
                        }

                        IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, null, GetValueObject(parameter, valueBytes));

                        // Get device value
                        result.Add(parameterValue);
                    }
                    catch (Exception exception)
                    {
                        notification.NotifyError(exception.Message);
                    }
                }
            }
            catch (Exception exception)
            {
                notification.NotifyError(exception.Message);
                // Any failure outside a single record discards the values collected so far.
                return null;
            }
            finally
            {
                // Runs on both the success and the failure path.
                stream.Close();
            }

            return new ReadOnlyCollection<IParameterValue>(result);
		}

		/// <summary>
		/// Abort an ongoing parameter set transfer
		/// </summary>
		public void Abort()
		{
		}

        /// <summary>
        /// Get the object that represents the device value from the byte array read from the device
        /// </summary>
        private static object GetValueObject(IParameter parameter, byte[] valueBytes)
        {
		    // The BitConverter cases read from index 0 in the platform's byte order and ignore
		    // extra bytes. Too few bytes, including the empty array from a zero-length record,
		    // makes the conversion throw. On a little-endian machine, Unsigned16 with bytes {0x34,
		    // 0x12} gives 0x1234.
		    switch (parameter.ItemDataType)
		    {
			    case ItemDataType.OctetString:
                    // Returned as read, so an empty value stays an empty array.
                    return valueBytes;

                case ItemDataType.Unsigned8:
                    return valueBytes[0];

                case ItemDataType.Real64:
                    return BitConverter.ToDouble(valueBytes, 0);

                case ItemDataType.Real32:
                    return BitConverter.ToSingle(valueBytes, 0);

                case ItemDataType.Integer16:
                    return BitConverter.ToInt16(valueBytes, 0);

                case ItemDataType.Integer32:
                    return BitConverter.ToInt32(valueBytes, 0);

                case ItemDataType.Integer64:
                    return BitConverter.ToInt64(valueBytes, 0);

                case ItemDataType.Integer8:
                    // Reinterprets the byte as signed, so 0xFF becomes -1.
                    return (sbyte)valueBytes[0];
                    
                case ItemDataType.VisibleStringObsolete:
                    // Return the text up to the terminating zero
                    string text = System.Text.Encoding.ASCII.GetString(valueBytes);
                    // Text is cut at the first NUL, so "AB\0\0" becomes "AB"; text without a NUL
                    // is returned whole.
                    int terminatingZeroIndex = text.IndexOf('\0');
                    if (terminatingZeroIndex < 0)
                    {
                        return text;
                    }
                    else
                    {
                        return text.Substring(0, terminatingZeroIndex);
                    }

                case ItemDataType.Unsigned16:
                    return BitConverter.ToUInt16(valueBytes, 0);

                case ItemDataType.Unsigned32:
                    return BitConverter.ToUInt32(valueBytes, 0);

                case ItemDataType.Unsigned64:
                    return BitConverter.ToUInt64(valueBytes, 0);

                case ItemDataType.Bool:
                    // Any nonzero first byte gives true.
                    return BitConverter.ToBoolean(valueBytes, 0);

			    default:
				    // Unlisted types throw; the caller's per-record catch reports the error and
				    // skips that parameter.
				    throw new InvalidDataException(string.Format(CultureInfo.InvariantCulture, "Cannot convert value bytes of parameter {0}", parameter));
            }
        }

        private void NotifyProgress(int current, int max, string message)
        {
            // Lets the callback do nothing when no notification has been stored.
            if (this.parameterSetTransferNotification != null)
            {
                this.parameterSetTransferNotification.NotifyProgress(current, max, message);
            }
        }			
	}
}
