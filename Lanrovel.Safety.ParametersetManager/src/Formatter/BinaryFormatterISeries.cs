namespace Lanrovel.Safety.ParametersetManager.Formatter
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    using NLog;

    using Lanrovel.Safety.Adapters;
    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;
    #endregion

    /// <summary>
    /// Implementation of <see cref="IFormatter" /> to read and write Lanrovel ISeries deffinition
    /// and functional disinition parameterset files.
    /// </summary>
    [Export(typeof(IFormatter))]
    internal class BinaryFormatterISeries : IFormatter
    {
        /// <summary>
        /// The header length in bytes.
        /// </summary>
        private const int HeaderLengthInBytes = 32;

        /// <summary>
        /// Holds object which provider Device information.
        /// </summary>
        private readonly IDescriptionManager descreptionManager = null;

        /// <summary>
        /// Holds the checksum calulation handler object to get the checksum value for the device
        /// </summary>
        private readonly IChecksumCalculation checksumCalulation = null;

        /// <summary>
        /// Holds parameter value factory object.
        /// </summary>
        private readonly IParameterValueFactory parameterValueFactory = null;

        /// <summary>
        /// Holds common setting object.
        /// </summary>
        private readonly ICommonSettings commonSettings = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryFormatterISeries"/> class.
        /// </summary>
        /// <param name="descreptionManager">Holds object which provider Device information.</param>
        /// <param name="checksumCalulation">The object to get the checksum value for the device.</param>
        /// <param name="parameterValueFactory">Holds parameter value factory object.</param>
        /// <param name="commonSettings">Holds common setting object.</param>
        [ImportingConstructor]
        public BinaryFormatterISeries(
            IDescriptionManager descreptionManager,
            IChecksumCalculation checksumCalulation,
            IParameterValueFactory parameterValueFactory,
            ICommonSettings commonSettings)
        {
            this.descreptionManager = descreptionManager;
            this.checksumCalulation = checksumCalulation;
            this.parameterValueFactory = parameterValueFactory;
            this.commonSettings = commonSettings;
        }

        /// <summary>
        /// Reads the specified stream and form a parameter value collection.
        /// </summary>
        /// <param name="stream">The stream to read.</param>
        /// <returns>
        /// Contains the instance of <see cref="OperationResult"/> representing the result of the operation.
        /// </returns>
        public OperationResult<IParametersetDump> ReadFormat(Stream stream)
        {
            if (stream == null || descreptionManager == null || descreptionManager.SafetyOptionDescription == null)
            {
                return new OperationResult<IParametersetDump>(false, null, Resource.ErrorInvalidInput);
            }

            OperationResult<IParametersetDump> returnValue;

            // The input is copied into memory so the checksum pass and the field reads can seek
            // freely without moving the caller's stream beyond its reset to 0.
            MemoryStream ms = new MemoryStream();

            List<IParameterValue> parameterSet = new List<IParameterValue>();

            try
            {
                stream.Position = 0;
                stream.CopyTo(ms);
                using (var reader = new BinaryReader(ms))
                {
                    uint calculatedChecksum = 0;

                    List<byte> fileContent = new List<byte>();

                    // Reset position after reading it completely
                    ms.Seek(0, SeekOrigin.Begin);

                    // Bytes 32 to 35 hold the stored checksum, so they are replaced by zeros here.
                    // This gives the same image the writer hashed, because the writer computes the
                    // checksum while that field is still 0.
                    for (int index = 0; index < ms.Length; index++)
                    {
                        byte currentByte = reader.ReadByte();

                        // Set "CRC" to zero
                        if (HeaderLengthInBytes <= index && index <= 35)
                        {
                            /// (see V800-CMUM0027 - V800-DOCT1079 - Figure 20) The CRC of this file (the file itself, without the length) is calculated, 32 Bit always,  
                            /// the checksum position is filled with 0, and added to the data (from byte 32 to 36) just before saving the file.
                            currentByte = 0;
                        }

                        fileContent.Add(currentByte);
                    }

                    // Calculate cs
                    calculatedChecksum = Convert.ToUInt32(checksumCalulation.CalculateChecksum(fileContent.ToArray()).Value);

                    // Go to start
                    ms.Seek(0, SeekOrigin.Begin);

                    // Header layout read here, 4 bytes each: 0 magic, 4 version, 8 file length, 12
                    // reserved, 16 product id, 20 revision, 24 data header offset, 28 data header
                    // length, 32 checksum.
                    if (reader.ReadUInt32() != 0x40)
                    {
                        throw new InvalidDataException(Resource.WrongFileType);
                    }
                    
                    // Version 0 and 1 are accepted. Anything greater is rejected.
                    if (reader.ReadUInt32() > 0x01)
                    {
                        throw new InvalidDataException(Resource.UnknownFileVersion);
                    }

                    // File length, reserved, product id and revision are skipped. They are not
                    // checked on read.
                    reader.ReadUInt32();
                    reader.ReadUInt32();
                    reader.ReadUInt32();
                    reader.ReadUInt32();

                    uint dataHeaderOffset = reader.ReadUInt32();

                    // This skips the data header length. The next value at offset 32 is the stored
                    // checksum.
                    reader.ReadUInt32();
                    if (reader.ReadUInt32() != calculatedChecksum)
                    {
                        throw new InvalidDataException(Resource.WrongCrc);
                    }
                    
                    // The data header is found through the stored offset rather than a fixed
                    // position. Files written by this class put it at 0x24 (36).
                    ms.Seek(dataHeaderOffset, SeekOrigin.Begin);
                    
                    // The data header is type, block offset, block length. For files written here
                    // the block offset is 48.
                    if (reader.ReadUInt32() != 0x01)
                    {
                        throw new InvalidDataException(Resource.WrongDataHeaderType);
                    }

                    uint dataBlockOffset = reader.ReadUInt32();
                    uint dataBlockLength = reader.ReadUInt32();

                    ms.Seek(dataBlockOffset, SeekOrigin.Begin);

                    Version fileVersion = null;

                    // The loop ends by position, so an entry that runs past the block end is still
                    // read whole. A short file makes ReadUInt16 or ReadBytes fail, and that is
                    // reported as ErrorUnknown.
                    while (ms.Position < dataBlockOffset + dataBlockLength)
                    {
                        // Each entry is 2 bytes length, 2 bytes index, 2 bytes subindex, then
                        // data. Example: length 2, index 0x2114, subindex 1 takes 8 bytes.
                        ushort dataLength = reader.ReadUInt16();
                        ushort objectIndex = reader.ReadUInt16();
                        ushort objectSubindex = reader.ReadUInt16();
                        byte[] data;

                        // A zero length entry still carries one padding byte, as written by
                        // WriteFormat. It is consumed so the next entry stays aligned.
                        if (dataLength == 0)
                        {
                            reader.ReadByte();
                            data = new byte[0];
                        }
                        else
                        {
                            data = reader.ReadBytes(dataLength);
                        }

                        string parameterId = string.Empty;

                        // Subindex 0 gives "I0x2114", subindex 1 gives "I0x2114.1". The index is
                        // hex and the subindex decimal, matching how WriteFormat parses ids back.
                        if (objectSubindex != 0)
                        {
                            parameterId = string.Format(CultureInfo.InvariantCulture, "I0x{0}.{1}", objectIndex.ToString("X", CultureInfo.InvariantCulture), objectSubindex.ToString(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            parameterId = string.Format(CultureInfo.InvariantCulture, "I0x{0}", objectIndex.ToString("X", CultureInfo.InvariantCulture));
                        }

                        // This is a case-insensitive prefix match that may not stop inside an index
                        // or subindex number. When several description parameters match, the first
                        // in description order is used.
                        IEnumerable<ISafetyParameter> parameters = descreptionManager.SafetyOptionDescription.Parameters.Where(
                            p => p.Id.StartsWith(parameterId, StringComparison.OrdinalIgnoreCase)
                                && (p.Id.Length == parameterId.Length || !Uri.IsHexDigit(p.Id[parameterId.Length])));
                        ISafetyParameter[] selectedSafetyParameter = parameters as ISafetyParameter[] ?? parameters.ToArray();

                        // The first unknown entry aborts the whole read. No partial parameter set
                        // is returned.
                        if (!selectedSafetyParameter.Any())
                        {
                            return new OperationResult<IParametersetDump>(false, null, Resource.ErrorParameterNotExists, parameterId);
                        }

                        ISafetyParameter safetyParameter = selectedSafetyParameter.First();

                        object transmitedValue = Converter.ConvertToObject(safetyParameter.DataType, data);

                        IParameterValue parameterValue = parameterValueFactory.CreateParameterValue(safetyParameter, transmitedValue);
                        parameterSet.Add(parameterValue);

                        // The 8468 contains the information about the StoC packet length
                        if (objectIndex == 8468 && objectSubindex == 0x1)
                        {
                            // Example: 10203 gives major 1 and minor 2. The last two digits are
                            // dropped.
                            ushort fileVersionValue = Convert.ToUInt16(transmitedValue, CultureInfo.CurrentCulture);

                            // The file version could be encoded as "1003" instead "10003"
                            if (fileVersionValue == 1003)
                            {
                                fileVersionValue = 10003;
                            }

                            int fileMajorVersionValue = fileVersionValue / 10000;
                            int fileMinorVersionValue = (fileVersionValue - (fileMajorVersionValue * 10000)) / 100;

                            fileVersion = new Version(fileMajorVersionValue, fileMinorVersionValue);
                        }
                    }

                    // fileVersion stays null when no entry 8468.1 is present. The same value is
                    // passed for both version arguments.
                    IParametersetDump parametersetDump = new ParametersetDump(new ReadOnlyCollection<IParameterValue>(parameterSet), fileVersion, fileVersion);

                    returnValue = new OperationResult<IParametersetDump>(true, parametersetDump);
                }
            }
            catch (Exception ex)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterISeries: ReadFormat: Exception : " + ex);
                }

                returnValue = new OperationResult<IParametersetDump>(false, null, Resource.ErrorUnknown) { InnerException = ex };
            }
            finally
            {
                ms.Close();
            }

            return returnValue;
        }

        /// <summary>
        /// Writes the format based on provided value collection.
        /// </summary>
        /// <param name="stream">The stream to write.</param>
        /// <param name="parameterset">The parameter set to write.</param>
        /// <returns>
        /// Contains the instance of <see cref="OperationResult"/> representing the result of the operation.
        /// </returns>
        public OperationResult WriteFormat(Stream stream, ReadOnlyCollection<IParameterValue> parameterset)
        {
            if (stream == null || parameterset == null || !parameterset.Any() || descreptionManager == null || descreptionManager.SafetyOptionDescription == null)
            {
                return new OperationResult<Stream>(false, null, Resource.ErrorInvalidInput);
            }

            OperationResult returnValue;

            MemoryStream ms = new MemoryStream();
            try
            {
                using (var writer = new BinaryWriter(ms))
                {
                    // Both ids come from commonSettings.DeviceInformation and are 0 when that is
                    // null.
                    uint productId = GetProductId();
                    uint revisionNumber = GetRevisionNumber();
                    
                    // Header fields must keep this order. ReadFormat reads them by position, and
                    // the offsets written below assume it.
                    writer.Write(0x40u); // Magic Value: 0x40: V800 Safety Procotol Parameterfile 
                    writer.Write(0x01u); // Version
                    uint fileLength = 0;

                    // The length is written as 0 and patched after the entries are known.
                    long fileLengthPosition = writer.BaseStream.Position;
                    writer.Write(fileLength);                
                    writer.Write(59u); // Reserved: Alwas 59
                    
                    writer.Write(productId);
                    writer.Write(revisionNumber);
                    // 0x24 is offset 36, right after the checksum, where the data header below
                    // begins.
                    writer.Write(0x24u); // DataHeader Offset: Always 24 hexa
                    writer.Write(0x0Cu); // Data Header Length: Always 12dec
                    
                    // The checksum stays 0 while hashing and is patched in afterwards. This is
                    // what makes the zeroing on read and on verify reproduce the same hash.
                    long checksumPosition = writer.BaseStream.Position;
                    uint checkSum = 0;

                    writer.Write(checkSum); // Dafault is 0
                    writer.Write(0x01u); // Data Block Revision
                    // At this point the position is 40. Adding 8 skips this offset field and the
                    // block length field, so the data block starts at 48.
                    uint dataBlockLength = Convert.ToUInt32(writer.BaseStream.Position) + 8; // Add the length to the current position. This is needed for the next write.
                    writer.Write(dataBlockLength); // Data Blockl Offset
                    
                    // Position 44 is remembered so the block length can be patched after the loop.
                    long dataBlockPosition = writer.BaseStream.Position;
                    uint totalLengthOfParameter = 0;

                    writer.Write(totalLengthOfParameter);
                    foreach (IParameterValue parameter in parameterset)
                    {
                        ushort objIndex = 0;
                        ushort objSubindex = 0;

                        // An id like "I0x2114.1" becomes "0x2114" and "1". Base 16 conversion
                        // accepts the 0x prefix. A missing or malformed segment throws, and the
                        // write fails as ErrorUnknown.
                        string[] parameterSegments = parameter.Parameter.Id.Substring(1).Trim().Split('.');
                        objIndex = Convert.ToUInt16(parameterSegments[0], 16);
                        if (parameterSegments.Length >= 2)
                        {
                            objSubindex = Convert.ToUInt16(parameterSegments[1], CultureInfo.InvariantCulture);
                        }

                        // Values of unsupported type give null and are silently left out of the
                        // file.
                        byte[] data = GetByteArray(parameter.Value);

                        if (data != null)
                        {
                            // Data longer than 65535 bytes overflows here. The exception fails the
                            // whole write.
                            ushort length = Convert.ToUInt16(data.Length);

                            // if length equals zero it is a string and an empty string should be stored
                            // and this string will later be read as an numeric value (with a invalid swap)
                            if (length == 0)
                            {
                                // The written length stays 0 while one padding byte is stored.
                                // ReadFormat skips exactly that byte.
                                data = new byte[1];
                            }

                            writer.Write(length);
                            writer.Write(objIndex);
                            writer.Write(objSubindex);
                            writer.Write(data);
                            // Only entry bytes are counted, 6 header bytes plus data, so the block
                            // length excludes the 12 byte data header.
                            totalLengthOfParameter += Convert.ToUInt32(6 + data.Length);
                        }
                    }
                    
                    /// Data Block Length
                    fileLength = Convert.ToUInt32(writer.BaseStream.Position);
                    // The file length at offset 8 is the full stream length.
                    // VerifyParametersetFile compares it with the file size on disk.
                    writer.BaseStream.Seek(fileLengthPosition, SeekOrigin.Begin);
                    writer.Write(fileLength);

                    writer.BaseStream.Seek(dataBlockPosition, SeekOrigin.Begin);
                    writer.Write(totalLengthOfParameter);

                    /// Calculate checksum
                    /// (see V800-CMUM0027 - V800-DOCT1079 - Figure 20) The CRC of this file (the file itself, without the length) is calculated, 32 Bit always,
                    /// the checksum position is filled with 0, and added to the data (from byte 32 to 36) just before saving the file.
                    ms.Seek(0, SeekOrigin.Begin);

                    List<byte> fileContentForCalculatingChecksum = new List<byte>();

                    // This reader is not disposed here. The writer's using block closes the shared
                    // memory stream.
                    var reader = new BinaryReader(ms);
                    for (int index = 0; index < ms.Length; index++)
                    {
                        fileContentForCalculatingChecksum.Add(reader.ReadByte());
                    }
                    
                    // The hash covers every byte with the checksum field still 0 and the length
                    // already patched.
                    checkSum = Convert.ToUInt32(checksumCalulation.CalculateChecksum(fileContentForCalculatingChecksum.ToArray()).Value);

                    writer.BaseStream.Seek(checksumPosition, SeekOrigin.Begin);
                    writer.Write(checkSum);
                    
                    // Write file
                    ms.WriteTo(stream);

                    returnValue = new OperationResult(true, Resource.Success);
                }
            }
            catch (Exception exp)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterISeries: WriteFormat: Exception : " + exp);
                }

                returnValue = new OperationResult(false, Resource.ErrorUnknown) { InnerException = exp };
            }
            finally
            {
                ms.Close();
            }

            return returnValue;
        }

        /// <summary>
        /// Verifies the parameter set file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>
        /// Retruns ‘true’ if checksum is proper. Otherwise returns ‘false’
        /// </returns>
        public OperationResult VerifyParametersetFile(string filePath)
        {
            OperationResult operationResult = new OperationResult(false, Resource.ErrorInvalidInput);
            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                byte[] fileData = UnsafeNativeMethods.ReadAllBytes(filePath);
                // Files of 32 bytes or less are reported as ErrorInvalidInput, just like a missing
                // file.
                if (fileData != null && fileData.Length > HeaderLengthInBytes)
                {
                    /// Compare the structure length (Structure Length = The length of the file itself (see V800-CMUM0027 - V800-DOCT1079 - Figure 20))
                    if (BitConverter.ToUInt32(fileData.Skip(8).Take(4).ToArray(), 0) != fileData.Length)
                    {
                        return new OperationResult(false, Resource.ErrorCorruptFile);
                    }

                    /// (see V800-CMUM0027 - V800-DOCT1079 - Figure 20), Header from 32 bytes onwards above, the next 4 bytes (4 bytes data between 32 and 35) belong to the checksum (compare here with Checksum)
                    Checksum savedChecksum = new Checksum((ulong)BitConverter.ToUInt32(fileData.Skip(HeaderLengthInBytes).Take(4).ToArray(), 0));
                    List<byte> fileContentForCalculatingChecksum = new List<byte>();

                    for (int index = 0; index < fileData.Length; index++)
                    {
                        byte currentByte = fileData[index];

                        /// Set "CRC" to zero
                        if (HeaderLengthInBytes <= index && index <= 35)
                        {
                            /// (see V800-CMUM0027 - V800-DOCT1079 - Figure 20) The CRC of this file (the file itself, without the length) is calculated, 32 Bit always,  
                            /// the checksum position is filled with 0, and added to the data (from byte 32 to 36) just before saving the file.
                            currentByte = 0;
                        }

                        fileContentForCalculatingChecksum.Add(currentByte);
                    }

                    Checksum calculatedChecksum = this.checksumCalulation.CalculateChecksum(fileContentForCalculatingChecksum.ToArray());

                    // A null checksum from the calculator counts as a mismatch.
                    operationResult = calculatedChecksum != null && calculatedChecksum.Equals(savedChecksum)
                                ? new OperationResult(true, Resource.Success)
                                : new OperationResult(false, Resource.ErrorBadChecksum);
                }
            }

            return operationResult;
        }

        /// <summary>
        /// Gets the formatter name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this.GetType().Name;
            }
        }

        /// <summary>
        /// Gets the parameterset checksum.
        /// </summary>
        /// <param name="parameterValues">The parameter values.</param>
        /// <returns>Returns the calculated Checksum object.</returns>
        public Checksum GetParametersetChecksum(ReadOnlyCollection<IParameterValue> parameterValues)
        {
            // This hashes the parameter values directly, not the file image, so it need not equal
            // the checksum stored in a file.
            return checksumCalulation.CalculateChecksum(parameterValues);
        }

        /// <summary>
        /// Validates the stream and gets the checksum. Not supported by this formatter.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <returns>Never returns.</returns>
        /// <exception cref="System.NotSupportedException">Always thrown by this formatter.</exception>
        public OperationResult<Checksum> ValidateStreamAndGetChecksum(MemoryStream stream)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the stream to array.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Returns the bytes on success or null on failure</returns>
        private static Byte[] GetByteArray(object value)
        {
            // Multi-byte values use BitConverter and so follow machine byte order, which is
            // little-endian on .NET Framework targets.
            if (value is byte)
            {
                return new[] { (byte)value };
            }

            if (value is sbyte)
            {
                // Wraps the value by bit pattern, for example -1 becomes 0xFF.
                byte signedValue = unchecked((byte)(sbyte)value);
                return new[] { signedValue };
            }

            if (value is short)
            {
                return BitConverter.GetBytes((short)value);
            }

            if (value is ushort)
            {
                return BitConverter.GetBytes((ushort)value);
            }

            if (value is int)
            {
                return BitConverter.GetBytes((int)value);
            }

            if (value is uint)
            {
                return BitConverter.GetBytes((uint)value);
            }

            if (value is long)
            {
                return BitConverter.GetBytes((long)value);
            }

            if (value is ulong)
            {
                return BitConverter.GetBytes((ulong)value);
            }

            if (value is float)
            {
                return BitConverter.GetBytes((float)value);
            }

            if (value is double)
            {
                return BitConverter.GetBytes((double)value);
            }

            if (value is byte[])
            {
                return (byte[])value;
            }

            if (value != null && value is string)
            {
                // ASCII encoding turns non-ASCII characters into '?'. An empty string gives zero
                // bytes and is padded by the caller.
                return Encoding.ASCII.GetBytes((string)value);
            }

            return null;
        }

        /// <summary>
        /// Gets the device revision number.
        /// </summary>
        /// <returns>Revision number on success or zero on failure.</returns>
        private uint GetRevisionNumber()
        {
            ISafetyDeviceInformation deviceInformation = commonSettings.DeviceInformation;
            if (deviceInformation != null)
            {
                // Major goes in the upper 16 bits and minor in the lower. Example: version 2.5
                // gives 0x00020005.
                return (Convert.ToUInt32(deviceInformation.Version.Major) << 16) + Convert.ToUInt32(deviceInformation.Version.Minor);
            }

            return 0;
        }

        /// <summary>
        /// Gets the device product identifier.
        /// </summary>
        /// <returns>Product Identifier on success or zero on failure.</returns>
        private uint GetProductId()
        {
            uint returnValue = 0;
            ISafetyDeviceInformation deviceInformation = commonSettings.DeviceInformation;
            if (deviceInformation != null)
            {
                string encodedTypeString = deviceInformation.EncodedType;

                // The expected form is four hex digits, six binary digits and an option number or
                // "Neutral", separated by '#'.
                Regex regex = new Regex(@"[0-9A-Fa-f]{4}#[0,1]{6}#(\d{1,3}|Neutral)");
                if (regex.IsMatch(encodedTypeString))
                {
                    string[] splittedEncodedTypeString = encodedTypeString.Split('#');
                    if (uint.TryParse(splittedEncodedTypeString[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint wireIndentification))
                    {
                        uint connectionType = Convert.ToUInt32(splittedEncodedTypeString[1], 2);
                        // "Neutral" or an unparsable option leaves the product id at 0.
                        if (splittedEncodedTypeString[2] != "Neutral" && uint.TryParse(splittedEncodedTypeString[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out uint options))
                        {
                            // Example: "0A1F#000011#5" gives 0x0A1F0000 + (3 << 10) + 5 =
                            // 0x0A1F0C05.
                            returnValue = (wireIndentification << 16) + (connectionType << 10) + options;
                        }
                    }
                }
            }

            return returnValue;
        }

        #region Private Data

        /// <summary>
        ///  Logger object.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger("ParametersetManager");

        #endregion
    }
}
