using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.ParameterSetTransfer;
using Lanrovel.Services.ErrorTexts;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.ParameterSetTransfer;
using Lanrovel.SystemFacade.Parameter;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary
{
    /// <summary>
    /// The strategy to download a parameter set to a i700 device
    /// </summary>
    [StrategyComponent]
	public class ParameterSetDownloadi700 : IParameterSetDownload, IDeviceStrategy
    {
        /// <summary>
        /// The device reads the parameter set from this file name and answers with the error file
        /// below, so both names must match what the device expects.
        /// </summary>
        private const string ParameterFileName = "par001.i7psf";
        private const string ErrorFileName = "parErr.i7psf";

        private IParameterSetTransferNotification parameterSetTransferNotification;

        /// <summary>
        /// Gets or sets the parameter manager used to read the parameters
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets or sets the error text service manager
        /// </summary>
        [Dependency]
        public IErrorTextManager ErrorTextManager { get; set; }

        /// <summary>
        /// Gets or sets the GCI manager
        /// </summary>
        [Dependency]
        public IGciManager GciManager { get; set; }

        /// <summary>
        /// Gets or sets the parameter communication
        /// </summary>
        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        /// <summary>
        /// Gets or sets the device connected to the strategy
        /// </summary>
        public IDevice Device { get; set; }
				
        /// <summary>
        /// Gets a value indicating whether the strategy has a parameter set download.
        /// </summary>
        public bool HasParameterSetDownload
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the number of parameter sets available for download
        /// </summary>
        public int NumberOfParameterSets
        {
            get
            { 
                return 1;
            }
        }

        /// <summary>
        /// Download the specified parameter set to the device.
        /// </summary>
        /// <param name="parameterSetNumber">The number of the parameter set to download</param>
        /// <param name="values">The values of the parameter set to download</param>			  
        /// <param name="notification">The notification object informing about the progress, error and termination</param>			  
        /// <returns>A value indicating whether transfer was successful</returns>
        public bool DownloadParameterSet(
            int parameterSetNumber,
            Dictionary<int, ReadOnlyCollection<IParameterValue>> values, 
            IParameterSetTransferNotification notification)
        {
            // Kept in a field so the progress callback passed to WriteFile can forward to the
            // caller's notification.
            parameterSetTransferNotification = notification;

            // Function result value
            bool result = true;

            // Both streams are closed in the finally block, whichever step fails.
            MemoryStream parameterStream = new MemoryStream();
            MemoryStream errorStream = new MemoryStream();

            // To control if the controller can be disabled or a PDO can be switched of
            bool[] pdoSwitchedOff = null;
            
            // Order matters: the inhibit check and PDO switch-off must come before the file write,
            // and PDOs are switched back on in finally even when writing or error checking fails.
            try
            {
                // Check if for one of the parameters in the list the controller has to be inhibited
                bool[] controllerInhibitRequired = CheckControllerInhibitRequired(values[parameterSetNumber]);

                // Check if the axes are inhibited if one or more parameters need so
                this.CheckControllerInhibited(controllerInhibitRequired);

                // Switch off PDOs
                pdoSwitchedOff = this.SwitchOffPdos(controllerInhibitRequired);

                // Write parameter set file
                WriteParametersetFilei700(parameterStream, values[parameterSetNumber]);
                // The file writer leaves the stream at its end; without rewinding, WriteFile would
                // send nothing from the reader.
                parameterStream.Seek(0, SeekOrigin.Begin);

                IGciConnection connection = GciManager.GetGciConnection(this.Device);

                // The length is taken after the whole file is built, so it covers the header and
                // all parameter records.
                if (!GciManager.WriteFile(connection, ParameterFileName, new BinaryReader(parameterStream), (uint)parameterStream.Length, this.NotifyProgress))
                {
                    throw new CommunicationException("Could not write parameter file to device!");
                }

                // Read error file
                if (!GciManager.ReadFile(connection, ErrorFileName, new BinaryWriter(errorStream)))
                {
                    throw new CommunicationException("Could not read error file from device!");
                }
                else if (!ReadErrorFile(notification, new BinaryReader(errorStream)))
                {
                    // Parameter errors in the error file are reported through the notification by
                    // ReadErrorFile; here only the result flag is cleared.
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // A failure at any step, including an inhibit or PDO check, is reported once here
                // and turns into a false result rather than an exception.
                notification.NotifyError(ex.Message);
                result = false;
            }
            finally
            {
                parameterStream.Close();
                errorStream.Close();

                // To avoid a second error message, because the reason may be a switch off error
                try
                {
                    // pdoSwitchedOff is still null if the failure came before SwitchOffPdos
                    // returned, and then nothing is switched back on.
                    this.SwitchOnPdos(pdoSwitchedOff);
                }
                catch (Exception)
                {
                    // A failure to switch PDOs back on only clears the result; no extra message is
                    // sent, because the earlier error may already explain it.
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Abort an ongoing parameter set transfer
        /// </summary>
        public void Abort()
        {
        }

        /// <summary>
        /// Builds the file in a temporary stream because the file length, data length and checksum
        /// are only known after all records are written, and the checksum covers the finished
        /// bytes.
        /// </summary>
        private static void WriteParametersetFilei700(Stream outputStream, IEnumerable<IParameterValue> parameterValues)
        {
            MemoryStream tempStream = new MemoryStream();

            try
            {
                BinaryWriter writer = new BinaryWriter(tempStream);

                // 0x00 Type identifier
                writer.Write((uint)2);
                // 0x04 Version
                writer.Write((uint)1);
                
                // The position is kept so the placeholder length can be overwritten once the real
                // length is known.
                long positionBeforeFileLength = writer.BaseStream.Position;

                // 0x08 File length
                uint fileLength = 0;
                writer.Write(fileLength);
                // 0x0C Manufacturer
                writer.Write((uint)285310992);

                // Controller
                writer.Write((uint)285311008);
                // Application
                writer.Write((uint)285311024);

                // 0x18 Header offset
                writer.Write((uint)36);

                // 0x1C Header length
                writer.Write((uint)12);
                
                // The checksum field stays zero while the checksum is computed, so the reader must
                // also treat bytes 0x20 to 0x23 as zero when checking it.
                long positionBeforeCrc = writer.BaseStream.Position;

                // 0x20 Checksum
                uint checksum = 0;
                writer.Write(checksum);

                // 0x24 Data header type
                writer.Write((uint)1);
                
                // 0x28 Address data
                uint dataBlockPosition = Convert.ToUInt32(writer.BaseStream.Position) + 8;
                // The data block starts right after this field and the length field, 8 bytes on:
                // written at 0x28, so the value is 0x30.
                writer.Write(dataBlockPosition);
                
                long positionBeforeDataLength = writer.BaseStream.Position;
                
                // 0x2C Length data
                uint dataLength = 0;
                writer.Write(dataLength);

                // Write parameters
                foreach (IParameterValue parameterValue in parameterValues)
                {
                    IIndexParameter indexParameter = parameterValue.Parameter as IIndexParameter;
                    if (indexParameter == null)
                    {
                        continue;
                    }

                    // Write parameter element
                    ushort index = Convert.ToUInt16(indexParameter.Index);
                    ushort subindex = Convert.ToUInt16(indexParameter.SubIndex);
                    byte[] valueBytes = GetByteArray(parameterValue.DeviceValue);

                    if (valueBytes == null)
                    {
                        // Unsupported value type for parameter set files
                        continue;
                    }

                    // Convert.ToUInt16 throws OverflowException for values longer than 65535
                    // bytes, which aborts the whole download.
                    ushort parameterDataLength = Convert.ToUInt16(valueBytes.Length);
                    if (parameterDataLength == 0)
                    {
                        // Write at least 1 dummy byte for value
                        valueBytes = new byte[] { 0x00 };
                    }

                    // The stored length stays 0 for an empty value even though one dummy byte
                    // follows; the upload reader skips that byte when the length is 0.
                    writer.Write(parameterDataLength);
                    writer.Write(index);
                    writer.Write(subindex);
                    writer.Write(valueBytes);

                    // Each record is 2 bytes length, 2 index, 2 subindex plus the value: a 4-byte
                    // value adds 10 to the data length.
                    dataLength += Convert.ToUInt32(6 + valueBytes.Length);
                }

                // Jump back and write informations that are just known after writing the whole file
                fileLength = Convert.ToUInt32(writer.BaseStream.Position);

                writer.BaseStream.Seek(positionBeforeFileLength, SeekOrigin.Begin);
                writer.Write(fileLength);

                // Position in tempstream
                writer.BaseStream.Seek(positionBeforeDataLength, SeekOrigin.Begin);
                writer.Write(dataLength);

				// Calculate CRC ------------------------
				checksum = 0xFFFFFFFF;
				tempStream.Seek(0, SeekOrigin.Begin);

				BinaryReader checksumReader = new BinaryReader(tempStream);
				// The checksum is fed one byte at a time, starting from 0xFFFFFFFF, across the
				// whole file including the zeroed checksum field.
				for (int i = 0; i < tempStream.Length; i++)
				{
					checksum = DorsaVo.Checksum.GetCRCChecksum(new byte[]{checksumReader.ReadByte()}, checksum);
				}
                
                // Position in tempstream
                writer.BaseStream.Seek(positionBeforeCrc, SeekOrigin.Begin);
                writer.Write(checksum);
                
                // WriteTo copies the whole buffer regardless of the current position, so the seek
                // back to the checksum field does not truncate the output.
                tempStream.WriteTo(outputStream);
            }
            finally
            {
                tempStream.Close();
            }
        }

        /// <summary>
        /// Returns the value in the byte order BitConverter uses on this machine; returns null for
        /// unsupported types, and the caller then skips the parameter.
        /// </summary>
        private static byte[] GetByteArray(object value)
        {
            // Get the size of the device value
            if (value is byte)
            {
                return new byte[] { (byte)value };
            }
            else if (value is sbyte)
            {
                byte data = (byte)(sbyte)value;
                return new byte[] { data };
            }
            else if (value is short)
            {
                return BitConverter.GetBytes((short)value);
            }
            else if (value is ushort)
            {
                return BitConverter.GetBytes((ushort)value);
            }
            else if (value is int)
            {
                return BitConverter.GetBytes((int)value);
            }
            else if (value is uint)
            {
                return BitConverter.GetBytes((uint)value);
            }
            else if (value is long)
            {
                return BitConverter.GetBytes((long)value);
            }
            else if (value is ulong)
            {
                return BitConverter.GetBytes((ulong)value);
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
                // Characters outside ASCII become '?' with this encoding.
                return System.Text.Encoding.ASCII.GetBytes(value as string);
            }
            else
            {
                // Type not supported
                return null;
            }
        }

        /// <summary>
        /// Reports every parameter error in the file and still returns true; false only when the
        /// file itself cannot be read, fails the checks, or signals an invalid parameter file.
        /// </summary>
        private bool ReadErrorFile(IParameterSetTransferNotification notification, BinaryReader binaryReader)
        {
            try
            {
				Stream fileStream = binaryReader.BaseStream;

				// Calculate checksum
				uint checksum = 0xFFFFFFFF;

				// The whole stream is read once for the checksum, with the stored checksum bytes
				// 0x20 to 0x23 counted as zero, matching how the writer computed it.
				fileStream.Seek(0, SeekOrigin.Begin);
				for (int i = 0; i < fileStream.Length; i++)
				{
					byte data = binaryReader.ReadByte();

					// Ignore checksum in header
					if ((i >= 0x20) && (i <= 0x23))
					{
						data = 0;
					}

					checksum = DorsaVo.Checksum.GetCRCChecksum(new byte[] { data }, checksum);
				}

                // Read file content
				fileStream.Seek(0, SeekOrigin.Begin);
                // Type 2 marks an error file; the parameter file sent to the device uses the same
                // type id, while an uploaded parameter file uses 3.
                if (binaryReader.ReadUInt32() != 2)
                {
                    throw new InvalidDataException("ErrorFile: Wrong file type!");
                }
                if (binaryReader.ReadUInt32() > 1)
                {
                    throw new InvalidDataException("ErrorFile: Unknown file version!");
                }

                binaryReader.ReadUInt32();   // File length
                binaryReader.ReadUInt32();   // Manufacturer
                binaryReader.ReadUInt32();   // Controller type
                binaryReader.ReadUInt32();   // Application type
                uint headerOffset = binaryReader.ReadUInt32();   // Header offset
                binaryReader.ReadUInt32();   // Header length

                if (binaryReader.ReadUInt32() != checksum)
                {
                    throw new InvalidDataException("ErrorFile: Wrong CRC!");
                }

                // The header offset comes from the file, so the data header is found by its stored
                // position rather than assuming it follows at 0x24.
                fileStream.Seek(headerOffset, SeekOrigin.Begin);
                // Read headers
                if (binaryReader.ReadUInt32() != 2)
                {
                    throw new InvalidDataException("ErrorFile: Wrong data header type!");
                }

                uint dataBlockOffset = binaryReader.ReadUInt32();
                uint dataBlockLength = binaryReader.ReadUInt32();

                fileStream.Seek(dataBlockOffset, SeekOrigin.Begin);

                // Read parameter errors
                while (fileStream.Position < dataBlockOffset + dataBlockLength)
                {
                    uint errorCode = binaryReader.ReadUInt32();
                    ushort index = binaryReader.ReadUInt16();
                    ushort subindex = binaryReader.ReadUInt16();

                    // An entry with index 0, subindex 0 and this code rejects the whole file
                    // rather than one parameter, so the transfer is treated as failed.
                    if ((index == 0) && (subindex == 0) && (errorCode == 0x08000000))
                    {
                        throw new Exception(Resources.ErrorInvalidParameterFile);
                    }

                    IndexId parameterIndex = new IndexId(index, subindex);
                    // The error text is looked up with error class 4 for the device's error code.
                    string message = string.Format(CultureInfo.InvariantCulture, "{0} - {1}", parameterIndex, this.ErrorTextManager.GetErrorText(4, errorCode));

                    notification.NotifyError(message);
                }
            }
            catch (Exception exception)
            {
                notification.NotifyError(exception.Message);
                return false;
            }

            return true;
        }

        private void NotifyProgress(int current, int max, string message)
        {
            if (this.parameterSetTransferNotification != null)
            {
                this.parameterSetTransferNotification.NotifyProgress(current, max, message);
            }
        }

        /// <summary>
        /// Maps an object index to axis 1 or 2; any index outside these ranges returns 0, which
        /// callers treat as affecting both axes.
        /// </summary>
        private static int GetAxisNumber(int index)
        {
            // Axis 1
            if (index >= 0x1600 && index <= 0x160f)
            {
                return 1;
            }
            else if (index >= 0x1610 && index <= 0x161f)
            {
                return 2;
            }
            else if (index >= 0x1A00 && index <= 0x1a0f)
            {
                return 1;
            }
            else if (index >= 0x1A10 && index <= 0x1A1f)
            {
                return 2;
            }
            else if (index >= 0x2800 && index <= 0x2fff)
            {
                return 1;
            }
            else if (index >= 0x3000 && index <= 0x37ff)
            {
                return 2;
            }
            else if (index >= 0x6000 && index <= 0x67ff)
            {
                return 1;
            }
            else if (index >= 0x6800 && index <= 0x6fff)
            {
                return 2;
            }

            return 0;
        }

        private static bool[] CheckControllerInhibitRequired(IEnumerable<IParameterValue> values)
        {
            // A required inhibit for an unmapped index sets slot 0, which later makes both axes
            // get checked.
            bool[] result = new bool[3];	// 0: both axes, 1: axis 1, 2: axis2

            foreach (IParameterValue parameterValue in values)
            {
                IIndexParameter parameter = parameterValue.Parameter as IIndexParameter;

                // Parameters that have to be handled anyhow have IndexId and not a CodeId
                if ((parameter != null) && parameter.Attributes.IsCinhDependent())
                {
                    int axisNumber = GetAxisNumber(parameter.Index);
                    result[axisNumber] = true;
                }
            }

            return result;
        }

        private void CheckControllerInhibited(bool[] inhibitRequired)
        {
            // Controller inhibit is needed at least for one parameter
            if (inhibitRequired[0] || inhibitRequired[1])
            {
                // 24641 and 26689 are the status words checked for axis 1 and axis 2.
                IResult<ushort> status1 = this.ParameterCommunication.ReadUShort(Device, new IndexId(24641, 0));
                if (status1.HasError)
                {
                    throw new CommunicationException("Could not read controller status from device.");
                }

                // To check if the controller is enabled
                if ((status1.ResultObject & 0x6F) == 0x27)
                {
                    throw new CommunicationException("Transfer is currently not allowed, because the controller is enabled.");
                }
            }

            if (inhibitRequired[0] || inhibitRequired[2])
            {
                IResult<ushort> status2 = this.ParameterCommunication.ReadUShort(Device, new IndexId(26689, 0));
                if (status2.HasError)
                {
                    throw new CommunicationException("Could not read controller status from device.");
                }

                // To check if the controller is enabled
                if ((status2.ResultObject & 0x6F) == 0x27)
                {
                    throw new CommunicationException("Transfer is currently not allowed, because the controller is enabled.");
                }
            }
        }

        /// <summary>
        /// Returns which axes had PDO control switched off here, so only those are switched back on
        /// afterwards; axes already off are left as they were.
        /// </summary>
        private bool[] SwitchOffPdos(bool[] inhibitRequired)
        {
            bool[] result = new bool[3];

            if (inhibitRequired[0] || inhibitRequired[1])
            {
                // Switch off PDOs
                IResult<byte> pdoResult1 = this.ParameterCommunication.ReadByte(Device, new IndexId(0x2824, 0));
                if (pdoResult1.HasError)
                {
                    throw new CommunicationException("Device control via PDO could not be deactivated.");
                }

                if (pdoResult1.ResultObject != 0)
                {
                    // If the switch-off for axis 2 fails later, axis 1 is switched back on
                    // before this method throws.
                    if (this.ParameterCommunication.WriteByte(Device, new IndexId(0x2824, 0), 0).HasError)
                    {
                        throw new CommunicationException("Device control via PDO could not be deactivated.");
                    }

                    result[1] = true;
                }
            }

            if (inhibitRequired[0] || inhibitRequired[2])
            {
                // Switch off PDOs
                IResult<byte> pdoResult2 = this.ParameterCommunication.ReadByte(Device, new IndexId(0x3024, 0));
                if (pdoResult2.HasError)
                {
                    this.SwitchOnPdos(result);
                    throw new CommunicationException("Device control via PDO could not be deactivated.");
                }

                if (pdoResult2.ResultObject != 0)
                {
                    if (this.ParameterCommunication.WriteByte(Device, new IndexId(0x3024, 0), 0).HasError)
                    {
                        this.SwitchOnPdos(result);
                        throw new CommunicationException("Device control via PDO could not be deactivated.");
                    }

                    result[2] = true;
                }
            }

            return result;
        }

        private void SwitchOnPdos(bool[] pdoSwitchedOff)
        {
            if (pdoSwitchedOff == null)
            {
                return;
            }

            // Switch on PDOs
            if (pdoSwitchedOff[1])
            {
                // Write results are ignored here; PDOs are always switched back on with the value
                // 1, not the value read before.
                this.ParameterCommunication.WriteByte(Device, new IndexId(0x2824, 0), 1);
            }

            // Switch on PDOs
            if (pdoSwitchedOff[2])
            {
                this.ParameterCommunication.WriteByte(Device, new IndexId(0x3024, 0), 1);
            }
        }
    }
}
