/*
 * Reads and writes SM301 parametersets as a binary container, and checks such containers through
 * their length fields and checksums. The container starts with a 16-byte global header: tool
 * version, device count, length of all later bytes, and a checksum over them. A 16-byte device
 * header follows with body length, location and a creation FILETIME. The body holds four version
 * bytes, the module ID, records of code, subcode, length and value, and a trailing checksum over
 * the body. Writing reserves 32 zero bytes, writes the body while copying each body byte into a
 * list, then seeks back to fill both headers from that list; reading checks headers and outer
 * checksum first, decodes records against the description, then checks the body checksum.
 */
namespace Lanrovel.Safety.ParametersetManager.Formatter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Lanrovel.Safety.Common;
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;
    using NLog;

    /// <summary>
    /// BinaryFormatter for SM301 which implements the IFormatter. This class is exported as IFormatter.
    /// </summary>
    [Export(typeof(IFormatter))]
    internal class BinaryFormatterSM301 : IFormatter
    {
        /// <summary>
        /// Length of the global header in bytes.
        /// </summary>
        private const int GlobalHeaderLengthInBytes = 16;

        /// <summary>
        /// Length of the device header in bytes.
        /// </summary>
        private const int DeviceHeaderLengthInBytes = 16;

        /// <summary>
        /// logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetLogger("ParametersetManager");

        /// <summary>
        /// The descreption manager to load the description files.
        /// </summary>
        private readonly IDescriptionManager descreptionManager;

        /// <summary>
        /// The checksum calulation.
        /// </summary>
        private readonly IChecksumCalculation checksumCalulation;

        /// <summary>
        /// The parameter value factory.
        /// </summary>
        private readonly IParameterValueFactory parameterValueFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryFormatterSM301"/> class.
        /// </summary>
        /// <param name="descreptionManager">The descreption manager.</param>
        /// <param name="checksumCalulation">The checksum calulation.</param>
        /// <param name="parameterValueFactory">The parameter value factory.</param>
        [ImportingConstructor]
        public BinaryFormatterSM301(IDescriptionManager descreptionManager, IChecksumCalculation checksumCalulation, IParameterValueFactory parameterValueFactory)
        {
            // Later code null-checks only descreptionManager (in ReadFormat and WriteFormat); the
            // checksum calculation and value factory are used directly.
            this.descreptionManager = descreptionManager;
            this.checksumCalulation = checksumCalulation;
            this.parameterValueFactory = parameterValueFactory;
        }

        /// <summary>Reads the stream. The stream is the binary representation of the parameterset. This method validates the parameterset.</summary>
        /// <param name="stream">The parameterset as byte array.</param>
        /// <returns>Result object with the validated parameters and checksums.</returns>
        public OperationResult<IParametersetDump> ReadFormat(Stream stream)
        {
            // The description supplies the parameters that records are matched against, so nothing
            // can be decoded without it.
            if (stream == null || this.descreptionManager == null || this.descreptionManager.SafetyOptionDescription == null)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301:ReadFormat dependencies could not be loaded");
                }

                return new OperationResult<IParametersetDump>(false, null, Resource.ErrorInvalidInput);
            }

            // The two headers take 32 bytes, so at least one more byte is needed; a stream of
            // exactly 32 bytes is rejected.
            if (stream.Length <= 32)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301:Read Format binary does not contain the whole data, length:" + stream.Length.ToString(CultureInfo.InvariantCulture));
                }
                return new OperationResult<IParametersetDump>(false, null, Resource.ErrorCorruptFile);
            }

            // Parsing relies on absolute offsets, so it starts at 0. This seek and the Length
            // check above are outside the try block, so a non-seekable stream throws
            // NotSupportedException to the caller instead of returning a failed result.
            stream.Seek(0, SeekOrigin.Begin);
            try
            {
                // The reader is not disposed, so the caller's stream stays open.
                var reader = new BinaryReader(stream);

                // Checks both headers and the outer checksum before any record is decoded, and
                // leaves the reader at offset 32.
                var readHeaderInfo = ReadHeaderInfo(reader);
                if (!readHeaderInfo.Success)
                {
                    if (Logger != null)
                    {
                        Logger.Trace(readHeaderInfo.Message);
                    }

                    return new OperationResult<IParametersetDump>(false, null, readHeaderInfo.Message);
                }

                // The outer checksum is only logged here; it is not part of the returned dump.
                var deviceDataChecksum = readHeaderInfo.ResultObject;
                if (Logger != null)
                {
                    Logger.Debug("BinaryFormatterSM301:ReadFormat DeviceDataChecksum:" + deviceDataChecksum);
                }

                // Decodes the body from offset 32 up to its last four bytes.
                var readSm301Data = this.ReadSm301Data(reader);
                if (!readSm301Data.Success)
                {
                    if (Logger != null)
                    {
                        Logger.Trace(readSm301Data.Message);
                    }

                    return new OperationResult<IParametersetDump>(false, null, readSm301Data.Message);
                }

                // The last four bytes of the stream are the body checksum written by
                // WriteSm301Data.
                var containerChecksum = new Checksum((ulong)reader.ReadUInt32());

                // Rereads the body without its checksum: bytes 32 to Length - 5. A 56-byte stream
                // gives 56 - 32 - 4 = 20 bytes.
                reader.BaseStream.Seek(32, SeekOrigin.Begin);
                var dataBytes = new byte[stream.Length - 32 - 4];

                reader.Read(dataBytes, 0, dataBytes.Length);

                // This check covers only the body; the device header and body together were
                // already checked against the outer checksum in ReadHeaderInfo.
                var checkSumVerified = this.CalculateAndVerifyCheckSum(containerChecksum, dataBytes);

                // verifying container checksum
                if (!checkSumVerified.Success)
                {
                    return new OperationResult<IParametersetDump>(false, null, Resource.ErrorBadChecksum);
                }

                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301:ReadFormat Parameters Count:" + readSm301Data.ResultObject.ParameterValues.Count);
                }

                return new OperationResult<IParametersetDump>(true, readSm301Data.ResultObject);
            }
            catch (Exception ex)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301: ReadFormat: Exception : " + ex);
                }

                // Exceptions raised while parsing, such as EndOfStreamException when a record runs
                // past the end of the stream, are reported as ErrorUnknown with the exception
                // attached.
                return new OperationResult<IParametersetDump>(false, null, Resource.ErrorUnknown) { InnerException = ex };
            }
        }

        /// <summary>Reads the SM301 data.</summary>
        /// <param name="reader">The binary reader.</param>
        /// <returns>The parameterset with the result object.</returns>
        /// <exception cref="System.NotImplementedException">Trying to convert value to unknown data type.</exception>
        private OperationResult<IParametersetDump> ReadSm301Data(BinaryReader reader)
        {
            // The first four body bytes are version major and minor, then internal version major
            // and minor, in the order WriteSm301Data writes them from the description.
            var versionMajor = reader.ReadByte();
            var versionMinor = reader.ReadByte();
            var version = new Version(versionMajor, versionMinor);

            var internalversionMajor = reader.ReadByte();
            var internalversionMinor = reader.ReadByte();
            var internalversion = new Version(internalversionMajor, internalversionMinor);

            var parameterValues = new List<IParameterValue>();
            // The module ID field is read as a fixed 2-byte unsigned value.
            var moduleID = reader.ReadUInt16();

            // Reading module Id
            var storedModuleIdParameter = this.descreptionManager.SafetyOptionDescription.Parameters.FirstOrDefault(p => p.Id.Equals("ModulID", StringComparison.OrdinalIgnoreCase));
            // If the description has no ModulID parameter, the two bytes are still consumed but no
            // value is added.
            if (storedModuleIdParameter != null)
            {
                // BitConverter gives the two bytes back in machine byte order, so the converter
                // sees the same bytes that were read.
                var value = Converter.ConvertToObject(storedModuleIdParameter.DataType, BitConverter.GetBytes(moduleID));
                var parameterValue = this.parameterValueFactory.CreateParameterValue(storedModuleIdParameter, value);
                parameterValues.Add(parameterValue);
            }

            // Reads the records that follow the module ID, up to the trailing checksum.
            var parameterResult = this.ReadParameters(reader);
            if (!parameterResult.Success)
            {
                if (Logger != null)
                {
                    Logger.Trace(parameterResult.Message);
                }

                return new OperationResult<IParametersetDump>(false, null, parameterResult.Message);
            }

            // The ModulID value, when present, comes first, followed by the record values in file
            // order.
            parameterValues.AddRange(parameterResult.ResultObject);

            var parameterData = new ParametersetDump(
                new ReadOnlyCollection<IParameterValue>(parameterValues),
                version,
                internalversion);
            return new OperationResult<IParametersetDump>(true, parameterData);
        }

        /// <summary>
        /// Verify the parameterset file.
        /// </summary>
        /// <param name="filePath">Path of the file.</param>
        /// <returns>The result of the operation.</returns>
        public OperationResult VerifyParametersetFile(string filePath)
        {
            // Stays false when the path is empty, the file is missing or unreadable, or it holds
            // 32 bytes or fewer; those cases fall through to ErrorUnknown.
            var isValid = false;

            if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                var readFileBytes = UnsafeNativeMethods.ReadAllBytes(filePath);

                int sizeOfFile = 0;
                if (readFileBytes != null)
                {
                    sizeOfFile = readFileBytes.Length;
                }

                // 32 bytes are the two headers, so a valid file must be longer.
                if (readFileBytes != null
                    && readFileBytes.Length > 32)
                {
                    // 1- compare the length information
                    var lenghtBytes = readFileBytes.Skip(8).Take(4).ToArray();

                    // Example: a 56-byte file must store 40 here.
                    if (BitConverter.ToUInt32(lenghtBytes, 0) != sizeOfFile - GlobalHeaderLengthInBytes)
                    {
                        return new OperationResult(false, Resource.ErrorCorruptFile);
                    }

                    // 2- verify the device data
                    var checksumBytes = readFileBytes.Skip(12).Take(4).ToArray();
                    var checksum = new Checksum(@checksum: BitConverter.ToUInt32(checksumBytes, 0));

                    // Bytes 16 to the end, the device header plus body, are the range WriteHeader
                    // computed the outer checksum over.
                    var dataBytes = readFileBytes.Skip(GlobalHeaderLengthInBytes).Take(sizeOfFile - GlobalHeaderLengthInBytes).ToArray();

                    var calculatedChecksum = this.checksumCalulation.CalculateChecksum(dataBytes, null);
                    // Only the length field and the outer checksum are checked; unlike ReadFormat,
                    // the device header length and the body checksum are not examined here.
                    isValid = checksum.Equals(calculatedChecksum);
                    return new OperationResult(isValid, isValid ? string.Empty : Resource.ErrorBadChecksum);
                }
            }

            // Reached only when the file was not examined, so the result is a failure with
            // ErrorUnknown.
            return new OperationResult(isValid, Resource.ErrorUnknown);
        }

        /// <summary>Reads the header information.</summary>
        /// <param name="reader">The binary reader.</param>
        /// <returns>The operation result with the checksum.</returns>
        private OperationResult<Checksum> ReadHeaderInfo(BinaryReader reader)
        {
            // Tool version bytes; WriteHeader writes 1.0.0.0. The value is only logged.
            var parameterizationToolVersion = new Version(reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
            if (Logger != null)
            {
                Logger.Debug("BinaryFormatterSM301:ReadFormat parameterizationToolVersion:" + parameterizationToolVersion);
            }

            // The device count is logged but not checked.
            var numberOfDevice = reader.ReadUInt32();
            if (Logger != null)
            {
                Logger.Debug("BinaryFormatterSM301:ReadFormat numberOfDevice:" + numberOfDevice);
            }

            // Counts the bytes after the global header.
            var deviceDataLength = reader.ReadUInt32();
            // Example: a 56-byte stream must store 40.
            if (deviceDataLength != reader.BaseStream.Length - GlobalHeaderLengthInBytes)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301: ReadHeaderInfo data length(excluding 16 bytes of global header) mismatch length in header{0}, actual file Length{1}", deviceDataLength, reader.BaseStream.Length - GlobalHeaderLengthInBytes);
                }
                return new OperationResult<Checksum>(false, null, Resource.ErrorCorruptFile);
            }
            // Bytes 12 to 15 hold the outer checksum.
            var deviceDataChecksum = new Checksum((ulong)reader.ReadUInt32());
            // The position is now 16, the start of the device header.
            var start = reader.BaseStream.Position;

            // discover data bytes
            var dataBytes = new byte[deviceDataLength];
            // Reads everything from offset 16 to the end, then rewinds to 16 so the device header
            // fields can be parsed next. The int cast is in range because the value already equals
            // the remaining length.
            reader.Read(dataBytes, 0, (int)deviceDataLength);
            reader.BaseStream.Seek(start, SeekOrigin.Begin);
            // Any change in the device header or the body makes this comparison fail.
            var deviceDataChecksumVerified = this.CalculateAndVerifyCheckSum(deviceDataChecksum, dataBytes);
            if (!deviceDataChecksumVerified.Success)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301: ReadHeaderInfo, Binary file content tampered as devicedata checksum could not be verified against calculated checksum");
                }
                return new OperationResult<Checksum>(false, null, Resource.ErrorCorruptFile);
            }

            // The device header's body length must equal the stream length minus both headers, for
            // example 24 for a 56-byte stream.
            var containerDataLength = reader.ReadUInt32();
            if (containerDataLength != reader.BaseStream.Length - GlobalHeaderLengthInBytes - DeviceHeaderLengthInBytes)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301: ReadHeaderInfo data length(excluding 16 bytes of global header) mismatch length in header{0}, actual file Length{1}", containerDataLength, reader.BaseStream.Length - 32);
                }
                return new OperationResult<Checksum>(false, null, Resource.ErrorCorruptFile);
            }

            // Logged only; WriteHeader writes 1.
            var location = reader.ReadUInt32();
            if (Logger != null)
            {
                Logger.Debug("BinaryFormatterSM301:ReadFormat location:" + location);
            }

            // FromFileTime converts to local time and throws ArgumentOutOfRangeException for
            // negative or too-large values, which ReadFormat reports as ErrorUnknown. After this
            // read the reader is at offset 32.
            var creationTime = DateTime.FromFileTime(reader.ReadInt64());
            if (Logger != null)
            {
                Logger.Debug("BinaryFormatterSM301:ReadFormat creationTime:" + creationTime);
            }

            // The returned checksum is the outer one from bytes 12 to 15.
            return new OperationResult<Checksum>(true, deviceDataChecksum, Resource.Success);
        }

        /// <summary>Reads the parameter.</summary>
        /// <param name="reader">The reader.</param>
        /// <returns>Operation result.</returns>
        /// <exception cref="System.NotImplementedException">Datatype conversion not found.</exception>
        private OperationResult<IEnumerable<IParameterValue>> ReadParameters(BinaryReader reader)
        {
            var safetyOptionDescription = this.descreptionManager.SafetyOptionDescription;
            var parameterValues = new List<IParameterValue>();
            // The last four bytes are the body checksum, so record parsing stops before them.
            while (reader.BaseStream.Position < reader.BaseStream.Length - 4)
            {
                // Each record is a 2-byte code, a 1-byte subcode, a 1-byte value length and then
                // that many value bytes.
                var code = reader.ReadUInt16();
                var subCode = reader.ReadByte();

                // The description IDs are matched on whole parts. Code 12 with subcode 3 looks for
                // the ID "C12.3" and IDs below it such as "C12.3.5", but not "C12.30".
                var id = string.Format(CultureInfo.InvariantCulture, "C{0}.{1}", code, subCode);
                var parameters = safetyOptionDescription.Parameters.Where(p => p.Id.TrimEnd('.', ' ').Equals(id, StringComparison.OrdinalIgnoreCase) || p.Id.StartsWith(id + ".", StringComparison.OrdinalIgnoreCase));
                var parameterList = parameters as ISafetyParameter[] ?? parameters.ToArray();

                // WriteParamterset writes subcode 0 for an ID without a subcode, so "C7" comes
                // back as code 7, subcode 0. "C7.0" finds nothing and this fallback then looks for
                // an exact "C7".
                if ((!parameterList.Any()) && subCode == 0)
                {
                    id = string.Format(CultureInfo.InvariantCulture, "C{0}", code);
                    parameters = safetyOptionDescription.Parameters.Where(p => p.Id.TrimEnd('.', ' ').Equals(id, StringComparison.OrdinalIgnoreCase));
                    parameterList = parameters as ISafetyParameter[] ?? parameters.ToArray();
                }

                // One unknown record stops the whole read, and its ID goes into the message.
                if (!parameterList.Any())
                {
                    if (Logger != null)
                    {
                        Logger.Trace("BinaryFormatterSM301: ReadParameters, could not find any parameter in description with id:" + id);
                    }

                    return new OperationResult<IEnumerable<IParameterValue>>(false, null, Resource.ErrorParameterNotExists, new object[] { id });
                }

                // More than one description entry means the record packs several bit fields, for
                // example "C12.3.0" and "C12.3.5" both under "C12.3".
                var isCombinedParameter = parameterList.Count() > 1;

                // The length byte counts value bytes, not bits.
                var length = reader.ReadByte();
                if (isCombinedParameter)
                {
                    // The mapping is found by its exact code and subcode, as when writing.
                    var mapping = this.descreptionManager.SafetyOptionDescription.ParameterMappings.FirstOrDefault(p => p.CodeParameter.Code == code && p.CodeParameter.SubCode == subCode);

                    // BitArray numbers bits from the lowest bit of the first byte, so bit n is bit
                    // n % 8 of byte n / 8.
                    var combinedvaluebytes = new BitArray(reader.ReadBytes(length));
                    var position = 0;
                    foreach (var parameterInfo in parameterList)
                    {
                        // Without a mapping the record's bytes have already been consumed above,
                        // but none of its fields produce a value.
                        if (mapping != null)
                        {
                            // The third ID part is the field's start bit, for example 5 for
                            // "C12.3.5".
                            var bitPosition = GetBitPosition(parameterInfo.Id);

                            // The position parameter is updated in bit length.
                            if (!bitPosition.HasValue)
                            {
                                if (Logger != null)
                                {
                                    Logger.Trace("BinaryFormatterSM301: ReadParameterset, could not read bit position from formater id: " + parameterInfo.Id);
                                }

                                return new OperationResult<IEnumerable<IParameterValue>>(false, null, Resource.InvalidParameterId);
                            }

                            position = bitPosition.Value;
                            // The field width in bits comes from the mapping.
                            var parameterLength = mapping.GetDataLength(parameterInfo);
                            // One byte more than the whole bytes in the width: 3 bits give 1 byte
                            // and 8 bits give 2. That is always enough room for CopyTo, and the
                            // unused bits stay zero.
                            var bytes = new byte[(parameterLength / 8) + 1];

                            var childBitArray = new BitArray(parameterLength);
                            // Moves the field down so that it starts at bit 0. A field at bit 5
                            // with width 3 takes bits 5 to 7 of the first byte. If position plus
                            // width goes beyond length * 8 bits, the indexer throws
                            // ArgumentOutOfRangeException, which ReadFormat catches.
                            for (var i = 0; i < parameterLength; i++)
                            {
                                childBitArray[i] = combinedvaluebytes[position + i];
                            }

                            childBitArray.CopyTo(bytes, 0);

                            var value = Converter.ConvertToObject(parameterInfo.DataType, bytes);
                            position = position + parameterLength;
                            var parameterValue = this.parameterValueFactory.CreateParameterValue(parameterInfo, value);
                            parameterValues.Add(parameterValue);
                            if (Logger != null)
                            {
                                Logger.Debug($"BinaryFormatterSM301: ReadParameters, reading parameter id:\t{parameterInfo.Id}\tValue:\t{value}");
                            }
                        }
                    }
                }
                else
                {
                    // Exactly one description entry matched, so the value is the raw length bytes.
                    var parameter = parameterList.ToArray()[0];

                    var valueBytes = reader.ReadBytes(length);

                    var value = Converter.ConvertToObject(parameter.DataType, valueBytes);
                    var parameterValue = this.parameterValueFactory.CreateParameterValue(parameterList.ToArray()[0], value);
                    parameterValues.Add(parameterValue);
                    if (Logger != null)
                    {
                        Logger.Debug($"BinaryFormatterSM301: ReadParameters, reading parameter id:\t{id}\tValue:\t{value}");
                    }
                }
            }

            return new OperationResult<IEnumerable<IParameterValue>>(true, parameterValues, Resource.Success);
        }

        /// <summary>Calculates the and verify check sum.</summary>
        /// <param name="originalChecksum">The original checksum.</param>
        /// <param name="dataBytes">The data bytes.</param>
        /// <returns>Operation result.</returns>
        private OperationResult CalculateAndVerifyCheckSum(Checksum originalChecksum, byte[] dataBytes)
        {
            // Recomputes the checksum over the given bytes and compares it with the stored one
            // through Equals; null is passed as the second argument, as in every other
            // CalculateChecksum call here.
            var newCheckSum = this.checksumCalulation.CalculateChecksum(dataBytes, null);
            if (!newCheckSum.Equals(originalChecksum))
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301:CalculateAndVerifyCheckSum failed, originalChecksum {0}, newChecksum {1}", originalChecksum.Value, newCheckSum.Value);
                }

                return new OperationResult(false, Resource.ErrorBadChecksum);
            }

            return new OperationResult(true, Resource.Success);
        }

        /// <summary>
        /// Writes a parameterset in the was of this formatter into a binary format.
        /// </summary>
        /// <param name="stream">Stream where the formatted parameters should be written into.</param>
        /// <param name="parameterset">The parameterset.</param>
        /// <returns>Returns an Boolean which indicates whether the parameterset has been written successfully.</returns>
        public OperationResult WriteFormat(Stream stream, ReadOnlyCollection<IParameterValue> parameterset)
        {
            // An empty parameterset also counts as invalid input; the description is needed for
            // the version bytes and the mappings.
            if (stream == null || parameterset == null || !parameterset.Any() || this.descreptionManager == null || this.descreptionManager.SafetyOptionDescription == null)
            {
                return new OperationResult<Stream>(false, null, Resource.ErrorInvalidInput);
            }

            // Collects every body byte as it is written; WriteHeader needs both its count and its
            // contents.
            var checksums = new List<byte>();

            OperationResult result;
            try
            {
                // The writer is not disposed, so the stream stays open; GetParametersetChecksum
                // reads it back afterwards.
                var writer = new BinaryWriter(stream);

                // 32 zero bytes reserve both headers so that the body starts at offset 32;
                // WriteHeader overwrites them.
                var dummyHeaderBytes = new byte[32];

                // Header information which have to be filled up at the end of this method
                writer.Write(dummyHeaderBytes);

                var writeResult = this.WriteSm301Data(writer, checksums, parameterset);
                if (!writeResult.Success)
                {
                    // Truncates so that no partial container is left in the stream.
                    stream.SetLength(0);
                    return new OperationResult(false, writeResult.Message);
                }

                // Must run after the body because the headers hold the body length and checksums
                // computed from it. It leaves the stream position at 16, not at the end.
                writeResult = this.WriteHeader(writer, checksums);
                result = new OperationResult(true, Resource.Success);
            }
            catch (Exception ex)
            {
                if (Logger != null)
                {
                    Logger.Trace("BinaryFormatterSM301: WriteFormat, exception: " + ex);
                }

                stream.SetLength(0);
                // Exceptions, such as overflow in version conversion or out-of-range bit packing,
                // also truncate the stream and give ErrorUnknown.
                result = new OperationResult(false, Resource.ErrorUnknown) { InnerException = ex };
            }

            return result;
        }

        /// <summary>Writes the header.</summary>
        /// <param name="writer">The writer.</param>
        /// <param name="binaryDataByteList">The byte list.</param>
        /// <returns>The status of the operation.</returns>
        private OperationResult WriteHeader(BinaryWriter writer, List<byte> binaryDataByteList)
        {
            // Collects the device header bytes followed by the body, which is the byte range from
            // offset 16 to the end that the outer checksum covers.
            var binaryContainerByteList = new List<byte>();

            // 1- binary body data length
            writer.BaseStream.Seek(GlobalHeaderLengthInBytes, SeekOrigin.Begin);
            // The body length includes the 4-byte body checksum, for example 20 body bytes plus 4
            // gives 24.
            writer.Write((uint)binaryDataByteList.Count);
            binaryContainerByteList.AddRange(BitConverter.GetBytes((uint)binaryDataByteList.Count));

            // 2- location
            writer.Write((uint)1);
            // The location is written as the constant 1.
            binaryContainerByteList.AddRange(BitConverter.GetBytes((uint)1));

            // 3- created time
            var ticks = DateTime.Now.ToFileTime();
            // The value is a FILETIME. It differs on each write, so the outer checksum changes
            // between writes while the body checksum does not.
            writer.Write(ticks);
            binaryContainerByteList.AddRange(BitConverter.GetBytes(ticks));

            // back to head
            writer.BaseStream.Seek(0, SeekOrigin.Begin);

            // 1- par tool version
            byte versionPart = 1;
            writer.Write(versionPart);
            versionPart = 0;
            writer.Write(versionPart);
            writer.Write(versionPart);
            writer.Write(versionPart);

            // 2- number of devices
            writer.Write((uint)1);

            // 3- following data length
            writer.Write((uint)(binaryDataByteList.Count + DeviceHeaderLengthInBytes));
            // The body bytes follow the device header bytes so that the list matches the file
            // order from offset 16.
            binaryContainerByteList.AddRange(binaryDataByteList);

            // 4- verify
            var checksums = this.checksumCalulation.CalculateChecksum(binaryContainerByteList.ToArray(), null);
            // For a 24-byte body the checksum covers 16 + 24 = 40 bytes and goes to bytes 12 to
            // 15, which leaves the writer at offset 16.
            writer.Write(Convert.ToUInt32(checksums.Value));

            // Returns success on every path.
            return new OperationResult(true, Resource.Success);
        }

        /// <summary>Writes the SM301 format data.</summary>
        /// <param name="writer">The writer.</param>
        /// <param name="binaryDataByteList">The byte list.</param>
        /// <param name="parameterset">The parameterset.</param>
        /// <returns>Operation result.</returns>
        /// <exception cref="System.NotImplementedException">Data type for conversion not implemented.</exception>
        private OperationResult WriteSm301Data(BinaryWriter writer, List<byte> binaryDataByteList, ReadOnlyCollection<IParameterValue> parameterset)
        {
            // Convert.ToByte throws OverflowException for a version part above 255; WriteFormat
            // catches it.
            var versionbytes = new[]
                                   {
                                       Convert.ToByte(this.descreptionManager.SafetyOptionDescription.Version.Major),
                                       Convert.ToByte(this.descreptionManager.SafetyOptionDescription.Version.Minor),
                                       Convert.ToByte(this.descreptionManager.SafetyOptionDescription.InternalVersion.Major),
                                       Convert.ToByte(this.descreptionManager.SafetyOptionDescription.InternalVersion.Minor),
                                   };
            writer.Write(versionbytes);
            binaryDataByteList.AddRange(versionbytes);

            // A ModulID value is required. It is written straight after the version bytes, and
            // WriteParamterset skips it.
            var storedModuleIdParameter = parameterset.FirstOrDefault(p => p.Parameter.Id.Equals("ModulID", StringComparison.OrdinalIgnoreCase));
            if (storedModuleIdParameter != null)
            {
                if (Logger != null)
                {
                    Logger.Debug("BinaryFormatterSM301: WriteSm301Data writing ModuleID");
                }

                // The field width follows the parameter's data type; ReadSm301Data reads this
                // field as 2 bytes.
                var val = GetValueFromObject(storedModuleIdParameter.Parameter, storedModuleIdParameter.Value);
                writer.Write(val);
                binaryDataByteList.AddRange(val);
            }
            else
            {
                if (Logger != null)
                {
                    Logger.Debug("BinaryFormatterSM301: WriteSm301Data writing ModuleID failed");
                }

                return new OperationResult(false, Resource.ErrorInvalidInput);
            }

            var writeParametersetResult = this.WriteParamterset(writer, binaryDataByteList, parameterset);

            if (writeParametersetResult.Success)
            {
                // 3- verify
                var checksums = this.checksumCalulation.CalculateChecksum(binaryDataByteList.ToArray(), null);
                writer.Write(Convert.ToUInt32(checksums.Value));
                if (Logger != null)
                {
                    Logger.Debug("BinaryFormatterSM301: WriteParameterset: SM301 data Checksum: " + checksums + " AtPosition :" + (writer.BaseStream.Position - 4).ToString(CultureInfo.InvariantCulture));
                }

                // Added to the list so that its count covers the whole body including the
                // checksum.
                binaryDataByteList.AddRange(BitConverter.GetBytes(Convert.ToUInt32(checksums.Value)));
            }

            // On failure no checksum is written, and WriteFormat truncates the stream.
            return writeParametersetResult;
        }

        /// <summary>Writes the paramterset.</summary>
        /// <param name="writer">The writer.</param>
        /// <param name="binaryDataByteList">The byte list.</param>
        /// <param name="parameterset">The parameterset.</param>
        /// <returns>The result of the operation.</returns>
        /// <exception cref="System.NotImplementedException">Invalid conversion in value.</exception>
        private OperationResult WriteParamterset(BinaryWriter writer, List<byte> binaryDataByteList, ReadOnlyCollection<IParameterValue> parameterset)
        {
            // The same trim characters the reader uses when matching IDs.
            var seperators = new[] { '.', ' ' };

            // Write and calculate checksum of all parameters
            using (var parameterEnumerator = parameterset.GetEnumerator())
            {
                // An explicit enumerator is used because the combined branch below moves it
                // forward itself.
                while (parameterEnumerator.MoveNext())
                {
                    var parameterValue = parameterEnumerator.Current;
                    // ModulID was already written by WriteSm301Data.
                    if (parameterValue.Parameter.Id.Equals("ModulID", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // "C12.3.5" gives ["12", "3", "5"] and "C7" gives ["7"]; the first character
                    // is dropped without being checked.
                    var codeParams = parameterValue.Parameter.Id.Substring(1).TrimEnd(seperators).Split('.');

                    ushort code;
                    // A code that is not numeric or is above 65535 fails the write.
                    if (!ushort.TryParse(codeParams[0], out code))
                    {
                        return new OperationResult(false, Resource.ErrorInvalidInput);
                    }

                    writer.Write(code);
                    binaryDataByteList.AddRange(BitConverter.GetBytes(code));

                    // The subcode stays 0 when the ID has no second part or that part does not fit
                    // in a byte, such as 300.
                    byte subCode = 0;
                    var hasSubCode = false;

                    if (codeParams.Count() >= 2 && byte.TryParse(codeParams[1], out subCode))
                    {
                        hasSubCode = true;
                    }

                    writer.Write(subCode);
                    binaryDataByteList.Add(subCode);

                    // Search in mapping list
                    var mapping = this.descreptionManager.SafetyOptionDescription.ParameterMappings.FirstOrDefault(p => p.CodeParameter.Code == code && p.CodeParameter.SubCode == subCode);

                    // A missing mapping fails after the code and subcode bytes were written;
                    // WriteFormat then truncates the stream.
                    if (mapping != null)
                    {
                        // The mapping length is in bits and integer division turns it into bytes:
                        // 24 gives 3 and 12 gives 1.
                        var length = Convert.ToByte(mapping.CodeParameter.DataLength);
                        length /= 8;
                        writer.Write(length);
                        binaryDataByteList.Add(length);

                        // Parameter has subparameters
                        var id = "C" + codeParams[0];

                        // The ID is rebuilt without a third part, so "C12.3.5" becomes "C12.3".
                        // The prefix match below applies only when a subcode exists, so "C7" does
                        // not match entries like "C7.1".
                        if (hasSubCode)
                        {
                            id = id + "." + codeParams[1];
                        }

                        var parameters = this.descreptionManager.SafetyOptionDescription.Parameters.Where(p => p.Id.TrimEnd(seperators).Equals(id, StringComparison.OrdinalIgnoreCase) || (hasSubCode && p.Id.StartsWith(id + ".", StringComparison.OrdinalIgnoreCase)));
                        var parameterList = parameters as ISafetyParameter[] ?? parameters.ToArray();

                        // A record whose ID has no description entry fails with ErrorCorruptFile.
                        if (!parameterList.Any())
                        {
                            if (Logger != null)
                            {
                                Logger.Trace("BinaryFormatterSM301: Write Parameterset, Parameter not found in description file, id:" + id);
                            }

                            return new OperationResult(false, Resource.ErrorCorruptFile);
                        }

                        // Several description entries mean the record packs bit fields, the same
                        // test the reader uses.
                        if (parameterList.Count() > 1)
                        {
                            // All bits start at zero; bits that no sub-parameter covers stay zero.
                            var bytes = new byte[length];

                            var position = 0;
                            var combinedBitArray = new BitArray(bytes);

                            // Counts how many parameterset entries this one record consumes.
                            var parameterCount = mapping.SafetyParameters.Count();

                            // Positions and widths come from the mapping's sub-parameters, but
                            // each value is taken from the current enumerator entry. The
                            // parameterset must therefore list a combined record's sub-parameters
                            // one after another, in the mapping's order.
                            foreach (var parameterInfo in mapping.SafetyParameters)
                            {
                                var bitPosition = GetBitPosition(parameterInfo.Id);

                                // The position parameter is updated in bit length.
                                if (!bitPosition.HasValue)
                                {
                                    return new OperationResult(false, Resource.InvalidParameterId);
                                }

                                position = bitPosition.Value;
                                if (Logger != null)
                                {
                                    Logger.Debug($"BinaryFormatterSM301: WriteParamterset writing parameter:\t{parameterInfo.Id}\tValue:\t{parameterValue.Value}\tOffset:\t{writer.BaseStream.Position}");
                                }

                                var parameterLength = mapping.GetDataLength(parameterInfo);

                                // The entry's value is turned into bytes by its own data type; bit
                                // i of this array is bit i of the value, counting from the lowest
                                // bit of the first byte.
                                var parameterBitArray = new BitArray(GetValueFromObject(parameterValue.Parameter, parameterValue.Value));
                                // Copies the value's low parameterLength bits to position onward.
                                // At bit 5 with width 3, the value 6 sets bits 6 and 7, which is
                                // 0xC0 in the first byte. Going beyond either BitArray throws
                                // ArgumentOutOfRangeException, which WriteFormat catches.
                                for (var i = 0; i < parameterLength; i++)
                                {
                                    combinedBitArray.Set(position, parameterBitArray.Get(i));
                                    position += 1;
                                }

                                // Moves forward except after the last sub-parameter; the outer
                                // MoveNext then steps past it. Three sub-parameters mean two moves
                                // here.
                                parameterCount -= 1;
                                if (parameterCount > 0 && parameterEnumerator.MoveNext())
                                {
                                    parameterValue = parameterEnumerator.Current;
                                }
                            }

                            // Turns the bits back into bytes, bit 0 going to the lowest bit of the
                            // first byte.
                            combinedBitArray.CopyTo(bytes, 0);

                            writer.Write(bytes);
                            binaryDataByteList.AddRange(bytes);
                        }
                        else
                        {
                            // An Integer value gives 4 bytes; with a length of 2 only its first
                            // two bytes are written. A length above the byte count makes
                            // writer.Write throw ArgumentException.
                            var bytes = GetValueFromObject(parameterValue.Parameter, parameterValue.Value);
                            if (Logger != null)
                            {
                                Logger.Debug($"BinaryFormatterSM301: WriteParamterset writing parameter:\t{parameterValue.Parameter.Id}\tValue:\t{parameterValue.Value}\tOffset:\t{writer.BaseStream.Position}");
                            }

                            // Only length bytes are written to the stream, and the same bytes go
                            // into the checksum list.
                            writer.Write(bytes, 0, length);
                            binaryDataByteList.AddRange(bytes.Take(length));
                        }
                    }
                    else
                    {
                        if (Logger != null)
                        {
                            Logger.Trace("BinaryFormatterSM301: WriteParameterset, parameter not found in mapping Code{0}, SubCode{1}", code, subCode);
                        }

                        return new OperationResult(false, Resource.ErrorInvalidInput);
                    }
                }
            }

            return new OperationResult(true, Resource.Success);
        }

        /// <summary>
        /// Gets the name of this exporter.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // The runtime type name, so a derived type would report its own name.
            get { return this.GetType().Name; }
        }

        /// <summary>Determines the checksum of the collection of parameter values.</summary>
        /// <param name="parameterValues">The parameterset.</param>
        /// <returns>Result object with checksum value.</returns>
        public Checksum GetParametersetChecksum(ReadOnlyCollection<IParameterValue> parameterValues)
        {
            // Serializes into a temporary stream only to read back the checksum.
            using (var memoryStream = new MemoryStream())
            {
                if (this.WriteFormat(memoryStream, parameterValues).Success)
                {
                    // The last four bytes are the body checksum. It covers only bytes from offset
                    // 32, so the creation time in the device header does not change it.
                    memoryStream.Seek(-4, SeekOrigin.End);
                    var checksumbytes = new byte[4];
                    memoryStream.Read(checksumbytes, 0, 4);
                    return new Checksum(BitConverter.ToUInt32(checksumbytes, 0));
                }
            }

            // Null when WriteFormat fails, for example for an empty set or a missing ModulID.
            return null;
        }

        /// <summary>Validates stream and gets checksum.</summary>
        /// <param name="stream">The stream.</param>
        /// <returns>Operation result.</returns>
        public OperationResult<Checksum> ValidateStreamAndGetChecksum(MemoryStream stream)
        {
            // The default result is a failure with no checksum.
            var result = new OperationResult<Checksum>(false, null);
            if (stream == null)
            {
                return result;
            }

            // Needs both headers (32 bytes), the checksum (4 bytes) and at least one body byte, so
            // the shortest accepted stream is 37 bytes.
            if (stream.Length <= 36)
            {
                return result;
            }

            var binaryReader = new BinaryReader(stream);
            // The headers are not checked here; only the body is compared with its trailing
            // checksum.
            binaryReader.BaseStream.Seek(32, SeekOrigin.Begin);
            // The body without its checksum: bytes 32 to Length - 5.
            var terminalvalue = new byte[binaryReader.BaseStream.Length - 4 - 32];
            binaryReader.BaseStream.Read(terminalvalue, 0, terminalvalue.Length);
            var actualChecksum = this.checksumCalulation.CalculateChecksum(terminalvalue, null);
            binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

            // Reads the stored checksum from the last four bytes.
            stream.Seek(-4, SeekOrigin.End);
            var bytes = new byte[4];
            stream.Read(bytes, 0, 4);

            var valueChecksum = BitConverter.ToUInt32(bytes, 0);

            // Leaves the stream at its start for the caller.
            binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);

            // FileChecksum
            var fileChecksum = new Checksum(@checksum: valueChecksum);
            var checksumCompare = actualChecksum.Equals(fileChecksum);

            // On a match the computed checksum is returned; otherwise the result is a failure with
            // null.
            return new OperationResult<Checksum>(checksumCompare, checksumCompare ? actualChecksum : null);
        }

        /// <summary>Gets the value from object.</summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="value">The value.</param>
        /// <returns>Returns byte array by paramter type</returns>
        /// <exception cref="System.NotImplementedException">Conversion of data type not implemented.</exception>
        private static byte[] GetValueFromObject(ISafetyParameter parameter, object value)
        {
            // The value may be raw bytes or a boxed value of exactly the CLR type that matches the
            // data type.
            var byteArray = value as byte[];
            switch (parameter.DataType)
            {
                case ParameterDataType.Boolean:
                    // Only the first byte is used; an empty array makes Array.Copy throw
                    // ArgumentException.
                    if (byteArray != null)
                    {
                        var boolBytes = new byte[1];
                        Array.Copy(byteArray, 0, boolBytes, 0, 1);
                        return boolBytes;
                    }

                    // The boxed type must match exactly; a boxed int for a Boolean parameter
                    // reaches the NotImplementedException below.
                    if (value is bool)
                    {
                        // BitConverter encodes a bool as one byte, 1 or 0.
                        return BitConverter.GetBytes((bool)value);
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                case ParameterDataType.Byte:
                    if (byteArray != null)
                    {
                        var bytebytes = new byte[1];
                        Array.Copy(byteArray, 0, bytebytes, 0, 1);

                        return bytebytes;
                    }

                    if (value is byte)
                    {
                        var resultbytes = new byte[1];
                        resultbytes[0] = (byte)value;

                        return resultbytes;
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                case ParameterDataType.Short:
                    if (byteArray != null)
                    {
                        // Raw bytes are read back and re-encoded: the first 2 bytes are used,
                        // extra bytes are dropped, and fewer bytes make BitConverter throw.
                        var shortvalue = BitConverter.ToInt16(byteArray, 0);
                        return BitConverter.GetBytes(shortvalue);
                    }

                    // A boxed int for a Short parameter is not a short, so it reaches the
                    // NotImplementedException below.
                    if (value is short)
                    {
                        return BitConverter.GetBytes((short)value);
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                case ParameterDataType.Integer:
                    if (byteArray != null)
                    {
                        // Same pattern with 4 bytes.
                        var intvalue = BitConverter.ToInt32(byteArray, 0);
                        return BitConverter.GetBytes(intvalue);
                    }

                    if (value is int)
                    {
                        return BitConverter.GetBytes((int)value);
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                case ParameterDataType.Long:
                    if (byteArray != null)
                    {
                        // Same pattern with 8 bytes.
                        var longvalue = BitConverter.ToInt64(byteArray, 0);
                        return BitConverter.GetBytes(longvalue);
                    }

                    if (value is long)
                    {
                        return BitConverter.GetBytes((long)value);
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                case ParameterDataType.UShort:
                    if (byteArray != null)
                    {
                        // Same pattern with 2 unsigned bytes.
                        var uintvalue = BitConverter.ToUInt16(byteArray, 0);
                        return BitConverter.GetBytes(uintvalue);
                    }

                    if (value is ushort)
                    {
                        return BitConverter.GetBytes((ushort)value);
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                case ParameterDataType.UInteger:
                    if (byteArray != null)
                    {
                        // Same pattern with 4 unsigned bytes.
                        var uintvalue = BitConverter.ToUInt32(byteArray, 0);
                        return BitConverter.GetBytes(uintvalue);
                    }

                    if (value is uint)
                    {
                        return BitConverter.GetBytes((uint)value);
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                case ParameterDataType.ULong:
                    if (byteArray != null)
                    {
                        // Same pattern with 8 unsigned bytes.
                        var uintvalue = BitConverter.ToUInt64(byteArray, 0);
                        return BitConverter.GetBytes(uintvalue);
                    }

                    if (value is ulong)
                    {
                        return BitConverter.GetBytes((ulong)value);
                    }

                    throw new NotImplementedException("Conversion of data type not implemented.");

                default:
                    // Any other data type cannot be written.
                    throw new NotImplementedException("Conversion of data type not implemented.");
            }
        }

        /// <summary>Gets the bit position.</summary>
        /// <param name="parameterId">The parameter id.</param>
        /// <returns>The position.</returns>
        private static int? GetBitPosition(string parameterId)
        {
            // The pattern needs a C and three dot-separated numbers and is not anchored. "C12.3.5"
            // matches and "C12.3" does not, which gives null.
            var match = Regex.Match(parameterId, @"(C\d+)\.(\d+)\.(\d+)");

            int position;
            // The last group is the third number (four groups counting the whole match), so
            // "C12.3.5" gives 5. A number beyond int range fails TryParse and gives null.
            if (match.Success && int.TryParse(match.Groups[match.Groups.Count - 1].ToString(), out position))
            {
                return position;
            }

            if (Logger != null)
            {
                Logger.Trace("BinaryFormatterSM301: WriteParameterset, could not read bit position from formater id: " + parameterId);
            }

            return null;
        }
    }
}
