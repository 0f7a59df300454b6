/*
 * Exposes device file, directory and log services over a GCI channel. Each public operation builds
 * a GciService request from a service code and parameters, sends it through SendGciMessage on the
 * caller's GciConnection, and maps an accepted reply into a result object or a bool.
 * SendGciMessage writes the request, reads the response and uses DecodeReply to reject replies
 * that do not match the request. Null arguments throw ArgumentNullException before any traffic;
 * other errors are traced and become a null result or false. The whole-file ReadFile and WriteFile
 * chain the single-step services into chunked transfers with retries, and StartUp ties connection
 * shutdown to closing a device's stored GciConnection.
 */
using Lanrovel.Engineering;
using Lanrovel.Implementations.GciManager.Results;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Unity;
using System;
using System.IO;
using System.Text;

using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.GciManager;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Communication;

namespace Lanrovel.Implementations.GciManager
{
    /// <summary>
    /// Holds no transfer state of its own: the only fields are the tracer and the two injected
    /// services, so all per-device state lives in the GciConnection passed to each call.
    /// </summary>
    [Component]
    public class GciManagerComponent : IComponent, IGciManager
    {
        #region Constants

        #region GCI services
        /// <summary>
        /// Service codes passed to the GciService constructor to select the device operation;
        /// DecodeReply accepts only replies whose Gsv equals the one in the request.
        /// </summary>
        internal const byte GSV_FileOpen = 0x8e;
        internal const byte GSV_FileClose = 0x8f;
        internal const byte GSV_FileRead = 0x90;
        internal const byte GSV_FileWrite = 0x91;
        internal const byte GSV_FileDelete = 0x92;
        internal const byte GSV_FileStart = 0x93;
        internal const byte GSV_FileGetSize = 0x9a;

        /// <summary>
        /// Log services used by GetLogText and GetLogLineByIndex.
        /// </summary>
        internal const byte GSV_GetLogText = 0x9f;
        internal const byte GSV_GetLogLineByIndex = 0xa0;

        /// <summary>
        /// Directory services; ReadDirStart returns a handle that ReadDirNext and CloseDir take
        /// afterwards.
        /// </summary>
        internal const byte GSV_FileMakeDir = 0xa9;
        internal const byte GSV_FileRemoveDir = 0xaa;
        internal const byte GSV_FileChangeDir = 0xab;
        internal const byte GSV_FileReadDirStart = 0xac;
        internal const byte GSV_FileReadDirNext = 0xad;
        internal const byte GSV_FileCloseDir = 0xae;
        internal const byte GSV_GetSizeDir = 0xb0;

        internal const byte GSV_GetSegmentSize = 0xd1;
        #endregion

        internal const uint DEFAULT_SEGMENT_SIZE = 0x0400;
        /// <summary>
        /// Subtracted from the connection's PackageSize to get the number of payload bytes per
        /// segment in the whole-file ReadFile and WriteFile.
        /// </summary>
        internal const uint HEADER_SIZE = 0x1c;
        internal const uint MAX_BLOCK_SIZE = 0x1800;

        /// <summary>
        /// The limit is checked before each attempt, with a counter starting at zero, so one
        /// segment gets up to four attempts (counts 0, 1, 2, 3) before the transfer fails.
        /// </summary>
        internal const int MAX_FILE_READ_RETRIES = 3;
        /// <summary>
        /// Counted the same way as reads: each block in WriteFile is sent at most four times.
        /// </summary>
        internal const int MAX_FILE_WRITE_RETRIES = 3;

        internal const uint GCI_NON_BLOCK_MODE = 0x80000000;
        internal const Int32 GCI_NON_BLOCK_MODE_INT = unchecked((Int32)GCI_NON_BLOCK_MODE);

        internal const Int32 E_ERROR = -1; // generic
        internal const uint E_OK = 0x00000000; // No error

        /// <summary>
        /// Put into P1 of each request that carries a file name (GetFileSize, OpenFile,
        /// DeleteFile); directory requests leave P1 unset.
        /// </summary>
        internal const uint LONG_FILE_NAME = 0x80;
        #endregion

        #region Member variables

        /// <summary>
        /// Obtained once in the constructor; every public method brackets its work with
        /// EnterService and LeaveService on this tracer.
        /// </summary>
        private readonly ITracing tracing = null;

        /// <summary>
        /// Backing fields for the [Dependency] properties; code reads them through the properties
        /// so that a missing value triggers injection.
        /// </summary>
        private IProjectManager projectManager = null;
        private IConnectionManager connectionManager = null;

        #endregion

        #region Construction and initializing

        public GciManagerComponent()
        {
            tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region IComponent Members
        [Dependency]
        public IProjectManager ProjectManager
        {
            get
            {
                // Lazy injection: if nothing has set the field yet, SystemManager.InjectServices
                // is asked to fill this instance's dependencies, and whatever the field then holds
                // is returned, which can still be null.
                if (projectManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return projectManager;
            }
            set
            {
                projectManager = value;
            }
        }

        [Dependency]
        public IConnectionManager ConnectionManager
        {
            get
            {
                if (connectionManager == null)
                {
                    // Same lazy injection as ProjectManager; StartUp and the handlers reach this
                    // service only through the property.
                    SystemManager.InjectServices(this);
                }

                return connectionManager;
            }
            set
            {
                connectionManager = value;
            }
        }

        /// <summary>
        /// Must run before connection state changes are to be observed, since only then does
        /// ConnectionManager_ConnectionStateChanged receive events.
        /// </summary>
        public void StartUp()
        {
            ConnectionManager.ConnectionStateChanged += ConnectionManager_ConnectionStateChanged;
        }
        #endregion

        #region IGciManager Members

        /// <summary>
        /// Gets the GciConnection for the device from GciConnection.GetInstance and, only if it has
        /// no underlying connection yet, attaches the one ConnectionManager holds for that device;
        /// an already attached connection is kept as is.
        /// </summary>
        public IGciConnection GetGciConnection(IDevice device)
        {
            tracing.EnterService(device);

            var result = GciConnection.GetInstance(device);
            if (result.Connection == null)
            {
                result.Connection = ConnectionManager.GetConnection(device);
            }

            tracing.LeaveService(result);

            return result;
        }


        /// <summary>
        /// Wraps an existing connection in a new GciConnection on every call, with no lookup by
        /// device.
        /// </summary>
        public IGciConnection GetGciConnection(IConnection connection)
        {
            tracing.EnterService(connection);

            var result = new GciConnection
            {
                Connection = connection
            };

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Sends GSV_GetSegmentSize with no parameters and returns the value from the reply's P3; a
        /// failed exchange or any thrown error yields null.
        /// </summary>
        public IGetSegmentSizeResult GetSegmentSize(IGciConnection gciConnection)
        {
            tracing.EnterService(gciConnection);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            GetSegmentSizeResult result = null;
            try
            {
                GciService request = new GciService(GSV_GetSegmentSize);
                GciService reply;

                // The cast throws InvalidCastException for any other IGciConnection
                // implementation; inside this try that ends as a traced failure, the same as in
                // every service method.
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new GetSegmentSizeResult(reply.P3);
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in GetSegmentSize.", exception);
                result = null;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Validates the argument and delegates to GciConnection.Close; unlike the other services,
        /// errors from Close are not caught here.
        /// </summary>
        public void CloseConnection(IGciConnection gciConnection)
        {
            tracing.EnterService(gciConnection);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }
            ((GciConnection)gciConnection).Close();

            tracing.LeaveService();
        }

        /// <summary>
        /// Requests one log entry by index and unpacks its fixed binary layout from the reply
        /// payload; null when the exchange fails or the payload is too short.
        /// </summary>
        public IGetLogLineByIndexResult GetLogLineByIndex(IGciConnection gciConnection, UInt16 logLineIndex)
        {
            tracing.EnterService(gciConnection, logLineIndex);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            IGetLogLineByIndexResult result = null;
            try
            {
                GciService request = new GciService(GSV_GetLogLineByIndex);
                // The index fills parameter 3 together with a zero UInt16.
                request.SetParameter(3, logLineIndex, (UInt16)0);

                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    // Reads three UInt32 values at offsets 0, 4 and 8, a UInt16 at 12 and a byte
                    // at 14, in the machine's byte order as BitConverter uses it; a payload under
                    // 15 bytes makes BitConverter or the indexer throw, which the catch turns into
                    // null.
                    byte[] data = reply.GetData();
                    result = new GetLogLineByIndexResult(
                        BitConverter.ToUInt32(data, 0),
                        BitConverter.ToUInt32(data, 4),
                        BitConverter.ToUInt32(data, 8),
                        BitConverter.ToUInt16(data, 12),
                        data[14]);
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in GetLogLineByIndex.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Asks the device for the text of an error code in a given language and decodes the reply
        /// payload as a string.
        /// </summary>
        public IGetLogTextResult GetLogText(IGciConnection gciConnection, UInt32 errorCode, byte language)
        {
            tracing.EnterService(gciConnection, errorCode, language);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            IGetLogTextResult result = null;
            try
            {
                GciService request = new GciService(GSV_GetLogText);
                request.P3 = errorCode;
                // The language is the first byte of parameter 4, followed by three zero bytes.
                request.SetParameter(4, language, (byte)0, (byte)0, (byte)0);

                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new GetLogTextResult(GetStringFromData(reply.GetData()));
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in GetLogText.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// The path is sent as ASCII with a trailing zero byte; the reply's P3 and P4 are passed to
        /// GetSizeDirResult in that order.
        /// </summary>
        public IGetSizeDirResult GetSizeDir(IGciConnection gciConnection, string path)
        {
            tracing.EnterService(gciConnection, path);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            GetSizeDirResult result = null;
            try
            {
                GciService request = new GciService(GSV_GetSizeDir, GetDataFromString(path));
                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new GetSizeDirResult(reply.P3, reply.P4);
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in GetSizeDir.", exception);
                result = null;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Success means only that the exchange passed DecodeReply; no reply fields are read.
        /// </summary>
        public bool ChangeDir(IGciConnection gciConnection, string path)
        {
            tracing.EnterService(gciConnection, path);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            bool result;
            try
            {
                GciService request = new GciService(GSV_FileChangeDir, GetDataFromString(path));
                GciService reply;
                result = SendGciMessage((GciConnection)gciConnection, request, out reply);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in ChangeDir.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// The reply's P3 becomes the directory handle for ReadDirNext and CloseDir, and its
        /// payload decodes to the first entry line.
        /// </summary>
        public IReadDirStartResult ReadDirStart(IGciConnection gciConnection, string path)
        {
            tracing.EnterService(gciConnection, path);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            IReadDirStartResult result = null;
            try
            {

                GciService request = new GciService(GSV_FileReadDirStart, GetDataFromString(path));
                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new ReadDirStartResult(reply.P3, GetStringFromData(reply.GetData()));
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in ReadDirStart.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// The handle from ReadDirStart goes in P3; each call returns the next entry line, and
        /// ReadDir treats an empty line as the end of the listing.
        /// </summary>
        public IReadDirNextResult ReadDirNext(IGciConnection gciConnection, UInt32 directoryHandle)
        {
            tracing.EnterService(gciConnection, directoryHandle);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            IReadDirNextResult result = null;
            try
            {
                GciService request = new GciService(GSV_FileReadDirNext);
                request.P3 = directoryHandle;

                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new ReadDirNextResult(GetStringFromData(reply.GetData()));
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in ReadDirNext.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Releases a handle from ReadDirStart; the result reflects only whether the reply was
        /// accepted.
        /// </summary>
        public bool CloseDir(IGciConnection gciConnection, UInt32 directoryHandle)
        {
            tracing.EnterService(gciConnection, directoryHandle);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            bool result;
            try
            {
                GciService request = new GciService(GSV_FileCloseDir);
                request.P3 = directoryHandle;

                GciService reply;
                result = SendGciMessage((GciConnection)gciConnection, request, out reply);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in CloseDir.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Builds one text listing of the fixed path "FFS1:" by calling ReadDirStart once and then
        /// ReadDirNext until an empty line. Returns null only when opening fails or an error is
        /// thrown, so a ReadDirNext failure partway through still gives a result holding the lines
        /// read so far.
        /// </summary>
        public IReadDirResult ReadDir(IGciConnection gciConnection)
        {
            tracing.EnterService(gciConnection);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            IReadDirResult result = null;
            try
            {
                IReadDirStartResult startResult = ReadDirStart(gciConnection, "FFS1:");
                if (startResult == null)
                {
                    // The throw lands in the catch below, which traces it and leaves the result
                    // null.
                    throw new GciServiceFailedException("Could not open directory.");
                }

                String dirLine = startResult.DirLine;
                if (dirLine != null)
                {
                    // Decoded lines can carry NUL characters from the device's zero-terminated
                    // text; they are removed so the emptiness test below also detects a line made
                    // only of NULs.
                    dirLine = dirLine.Replace("\0", "");
                }

                String dirList = "";
                // Example: lines "a" and "b" followed by an empty line give "a", NewLine, "b",
                // NewLine; a first line that is empty or null gives an empty listing, not null.
                while (!String.IsNullOrEmpty(dirLine))
                {
                    dirList += dirLine + Environment.NewLine;

                    IReadDirNextResult nextResult = ReadDirNext(gciConnection, startResult.DirectoryHandle);
                    if (nextResult == null)
                    {
                        // A failed ReadDirNext ends the walk instead of failing the call, keeping
                        // what was gathered so far.
                        break;
                    }

                    dirLine = nextResult.DirLine;
                    if (dirLine != null)
                    {
                        dirLine = dirLine.Replace("\0", "");
                    }

                }

                result = new ReadDirResult(dirList);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in ReadDir.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Sends the path as ASCII with a trailing zero byte; true only when the reply passes
        /// DecodeReply.
        /// </summary>
        public bool RemoveDir(IGciConnection gciConnection, string path)
        {
            tracing.EnterService(gciConnection, path);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (path == null)
            {
                throw new ArgumentNullException("path");
            }

            bool result;
            try
            {
                GciService request = new GciService(GSV_FileRemoveDir, GetDataFromString(path));
                GciService reply;
                result = SendGciMessage((GciConnection)gciConnection, request, out reply);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in RemoveDir.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Copies a device file into the writer: GetFileSize, OpenFile in "rb" mode, then
        /// sequential reads of at most PackageSize minus HEADER_SIZE bytes, each retried until it
        /// returns a result. Returns false on any failure and leaves bytes already written in the
        /// writer. The file is closed and updates resumed on every path once past the argument
        /// checks.
        /// </summary>
        public bool ReadFile(IGciConnection gciConnection, String deviceFileName, BinaryWriter writer, NotifyProgress notifyProgressDelegate)
        {
            tracing.EnterService(gciConnection, deviceFileName, writer);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (deviceFileName == null)
            {
                throw new ArgumentNullException("deviceFileName");
            }

            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            GciConnection connection = (GciConnection)gciConnection;
            // Paired with ResumeUpdates in the finally block below, so the resume runs even when
            // the transfer throws.
            connection.SuspendUpdates();

            bool result;
            IOpenFileResult openResult = null;
            try
            {
                // The size is fetched first because it sets both the loop bound and the expected
                // segment count.
                IGetFileSizeResult getFileSizeResult = GetFileSize(gciConnection, deviceFileName);
                if (getFileSizeResult == null)
                {
                    throw new GciServiceFailedException("Could not open get file size.");
                }

                openResult = OpenFile(gciConnection, deviceFileName, "rb");
                if (openResult == null)
                {
                    throw new GciServiceFailedException("Could not open file.");
                }

                // Example: a PackageSize of 1024 gives chunkSize 1024 - 28 = 996; a 2500-byte file
                // gives 2500 / 996 = 2 with remainder 508, so maximumSegmentNumber becomes 3 and
                // the reads are 996, 996 and 508 bytes. A zero-byte file skips the loop and
                // returns true with nothing written.
                UInt32 dataStart = 0, 
                       chunkSize = connection.PackageSize - HEADER_SIZE,
                       segmentNumber = 0,
                       maximumSegmentNumber = getFileSizeResult.FileSize / chunkSize;
                if ((getFileSizeResult.FileSize % chunkSize) != 0)
                {
                    maximumSegmentNumber++;
                }

                // Read file.
                while (dataStart < getFileSizeResult.FileSize)
                {
                    IReadFileResult readFileDataResult = null;
                    int readFileDataRetryCounter = 0;
                    // Only a null result, meaning the exchange failed, is retried; a reply that
                    // arrives but holds the wrong amount of data is taken as is.
                    while (readFileDataResult == null)
                    {
                        if (readFileDataRetryCounter > MAX_FILE_READ_RETRIES)
                        {
                            throw new GciServiceFailedException("ReadFile: Segment error!");
                        }

                        // Never asks for more than is left, so the last segment is the remainder,
                        // e.g. 508 in the example above.
                        UInt32 bytesToRead = Math.Min(chunkSize, getFileSizeResult.FileSize - dataStart);
                        readFileDataResult = ReadFile(gciConnection, openResult.FileHandle, dataStart, bytesToRead);
                        readFileDataRetryCounter++;
                    }

                    byte[] data = readFileDataResult.GetData();
                    if (data == null)
                    {
                        throw new GciServiceFailedException("ReadFile: Data error!");
                    }

                    writer.Write(data);
                    // Advances by the bytes actually received, not by the amount asked for, so a
                    // short reply is followed by a read at the true next offset.
                    dataStart += Convert.ToUInt32(data.Length);
                    segmentNumber++;
                    // Guards against replies shorter than asked for: an empty or short segment
                    // adds to the count without covering a full chunk, and once the count passes
                    // the expected number the transfer fails instead of looping.
                    if (segmentNumber > maximumSegmentNumber)
                    {
                        throw new GciServiceFailedException("ReadFile: Segment sequence error!");
                    }

                    if (notifyProgressDelegate != null)
                    {
                        // Progress is reported as bytes done and total bytes; values above
                        // Int32.MaxValue make Convert.ToInt32 throw, and the catch turns that into
                        // a failed transfer.
                        notifyProgressDelegate(Convert.ToInt32(dataStart), Convert.ToInt32(getFileSizeResult.FileSize), string.Empty);
                    }
                }

                result = true;
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in ReadFile.", exception);
                result = false;
            }
            finally
            {
                // The inner try keeps an error while closing from skipping ResumeUpdates; the
                // close is attempted only if OpenFile returned a handle.
                try
                {
                    if (openResult != null)
                    {
                        CloseFile(gciConnection, openResult.FileHandle);
                    }
                }
                catch (Exception exception)
                {
                    tracing.Exception("Error while closing file.", exception);
                }
                connection.ResumeUpdates();
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Same transfer without progress reporting.
        /// </summary>
        public bool ReadFile(IGciConnection gciConnection, String deviceFileName, BinaryWriter writer)
        {
            return ReadFile(gciConnection, deviceFileName, writer, null);
        }

        /// <summary>
        /// Sends size bytes from the reader to a device file: OpenFile in "wb+" mode,
        /// StartWriteFile with the total size, then sequential blocks of at most PackageSize minus
        /// HEADER_SIZE bytes, each retried up to four times. Returns false on any failure; the file
        /// is closed and updates resumed in the finally block.
        /// </summary>
        public bool WriteFile(IGciConnection gciConnection, String deviceFileName, BinaryReader reader, UInt32 size, NotifyProgress notifyProgressDelegate)
        {
            tracing.EnterService(gciConnection, deviceFileName, reader, size);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (deviceFileName == null)
            {
                throw new ArgumentNullException("deviceFileName");
            }

            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            GciConnection connection = (GciConnection)gciConnection;
            connection.SuspendUpdates();

            bool result;
            IOpenFileResult openResult = null;
            try
            {
                // The mode string goes through OpenFile, which packs its first bytes into
                // parameter 2.
                openResult = OpenFile(gciConnection, deviceFileName, "wb+");
                if (openResult == null)
                {
                    throw new GciServiceFailedException("Could not open file.");
                }

                // The device is told the total size before any block is sent.
                if (!StartWriteFile(gciConnection, openResult.FileHandle, size))
                {
                    throw new GciServiceFailedException("Could not start writing file.");
                }

                UInt32 dataStart = 0;
                // Example: a PackageSize of 1024 and size 2000 send blocks of 996, 996 and 8 bytes
                // at offsets 0, 996 and 1992.
                UInt32 blockLength = (connection.PackageSize - HEADER_SIZE);
                while (dataStart < size)
                {
                    // Each block is read from the stream only once, and retries resend the same
                    // bytes at the same offset. If the stream ends early, ReadBytes returns an
                    // empty array and the write is aborted.
                    byte[] data = reader.ReadBytes(Convert.ToInt32(Math.Min(blockLength, size - dataStart)));
                    if (data.Length == 0)
                    {
                        throw new GciServiceFailedException("WriteFile: Data error!");
                    }
                    int writeFileRetryCounter = 0;
                    bool writeSucceeded = false;
                    // Only a false return from the block write is retried, always with the same
                    // offset and bytes.
                    while (!writeSucceeded)
                    {
                        if (writeFileRetryCounter > MAX_FILE_WRITE_RETRIES)
                        {
                            throw new GciServiceFailedException("WriteFile: Segment error!");
                        }

                        writeSucceeded = WriteFile(gciConnection, openResult.FileHandle, dataStart, Convert.ToUInt32(data.Length), data);
                        writeFileRetryCounter++;
                    }

                    // Advances by the bytes actually read from the stream, which also sets the
                    // next block's offset on the device.
                    dataStart += Convert.ToUInt32(data.Length);
                    if (notifyProgressDelegate != null)
                    {
                        notifyProgressDelegate(Convert.ToInt32(dataStart), Convert.ToInt32(size), string.Empty);
                    }
                }

                result = true;
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in ReadFile.", exception);
                result = false;
            }
            finally
            {
                // Same cleanup as in ReadFile: close the file if it was opened, then resume
                // updates whatever happened.
                try
                {
                    if (openResult != null)
                    {
                        CloseFile(gciConnection, openResult.FileHandle);
                    }
                }
                catch (Exception exception)
                {
                    tracing.Exception("Error while closing file.", exception);
                }
                connection.ResumeUpdates();
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Same transfer without progress reporting.
        /// </summary>
        public bool WriteFile(IGciConnection gciConnection, String deviceFileName, BinaryReader reader, UInt32 size)
        {
            return WriteFile(gciConnection, deviceFileName, reader, size, null);
        }

        /// <summary>
        /// The name is sent as ASCII with a trailing zero byte and the LONG_FILE_NAME flag in P1;
        /// true only when the device's reply passes DecodeReply.
        /// </summary>
        public bool DeleteFile(IGciConnection gciConnection, String deviceFileName)
        {
            tracing.EnterService(gciConnection, deviceFileName);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (deviceFileName == null)
            {
                throw new ArgumentNullException("deviceFileName");
            }

            bool result;
            try
            {
                GciService request = new GciService(GSV_FileDelete, GetDataFromString(deviceFileName));
                request.P1 = LONG_FILE_NAME;

                GciService reply;
                result = SendGciMessage((GciConnection)gciConnection, request, out reply);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in DeleteFile.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Decides existence from GetFileSize: a file counts as existing only when the device
        /// reports a size above zero, so an existing empty file yields false, as does any failed
        /// exchange.
        /// </summary>
        public bool FileExists(IGciConnection gciConnection, String deviceFileName)
        {
            tracing.EnterService(gciConnection, deviceFileName);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (deviceFileName == null)
            {
                throw new ArgumentNullException("deviceFileName");
            }

            bool result = false;
            try
            {
                IGetFileSizeResult fileSizeResult = GetFileSize(gciConnection, deviceFileName);
                if ((fileSizeResult != null) && (fileSizeResult.FileSize > 0))
                {
                    result = true;
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in DeleteFile.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// The name is sent with the LONG_FILE_NAME flag in P1, and the size is read from the
        /// reply's P2; a failed exchange yields null.
        /// </summary>
        public IGetFileSizeResult GetFileSize(IGciConnection gciConnection, String deviceFileName)
        {
            tracing.EnterService(gciConnection, deviceFileName);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (deviceFileName == null)
            {
                throw new ArgumentNullException("deviceFileName");
            }

            IGetFileSizeResult result = null;
            try
            {
                GciService request = new GciService(GSV_FileGetSize, GetDataFromString(deviceFileName));
                request.P1 = LONG_FILE_NAME;

                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new GetFileSizeResult(reply.P2);
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in GetFileSize.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Opens a device file and returns the handle from the reply's P3, which the segment reads
        /// and writes and CloseFile take.
        /// </summary>
        public IOpenFileResult OpenFile(IGciConnection gciConnection, String deviceFileName, String mode)
        {
            tracing.EnterService(gciConnection, deviceFileName, mode);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (deviceFileName == null)
            {
                throw new ArgumentNullException("deviceFileName");
            }

            if (mode == null)
            {
                throw new ArgumentNullException("mode");
            }

            IOpenFileResult result = null;
            try
            {
                GciService request = new GciService(GSV_FileOpen, GetDataFromString(deviceFileName));
                request.P1 = LONG_FILE_NAME;
                // GetDataFromString appends a zero byte, so "rb" yields r, b, 0 and is packed as
                // r, b, 0, 0 into parameter 2; "wb+" becomes w, b, +, 0. Bytes past the fourth are
                // dropped.
                byte[] bytes = GetDataFromString(mode);
                byte[] array = new byte[4];
                for (int i = 0; i < Math.Min(bytes.Length, 4); i++)
                {
                    array[i] = bytes[i];
                }
                request.SetParameter(2, array[0], array[1], array[2], array[3]);

                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new OpenFileResult(reply.P3);
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in OpenFile.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Reads one segment: handle in P1, offset in P2, length in P3; the result carries the
        /// reply payload as received, and the caller checks its length.
        /// </summary>
        public IReadFileResult ReadFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 offset, UInt32 length)
        {
            tracing.EnterService(gciConnection, fileHandle, offset, length);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            IReadFileResult result = null;
            try
            {
                GciService request = new GciService(GSV_FileRead);
                request.P1 = fileHandle;
                request.P2 = offset;
                request.P3 = length;

                GciService reply;
                if (SendGciMessage((GciConnection)gciConnection, request, out reply))
                {
                    result = new ReadFileResult(reply.GetData());
                }
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in ReadFile.", exception);
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Announces a write of size bytes on an open handle, with the handle in P1 and the total
        /// in P3; WriteFile calls this once before the first block.
        /// </summary>
        public bool StartWriteFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 size)
        {
            tracing.EnterService(gciConnection, fileHandle, size);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            bool result;
            try
            {
                GciService request = new GciService(GSV_FileStart);
                request.P1 = fileHandle;
                request.P3 = size;

                GciService reply;
                result = SendGciMessage((GciConnection)gciConnection, request, out reply);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in StartWriteFile.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Sends one block as the request payload, with the handle in P1, the offset in P2 and the
        /// length in P3; length is sent as given and not checked against data.
        /// </summary>
        public bool WriteFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 offset, UInt32 length, byte[] data)
        {
            tracing.EnterService(gciConnection, fileHandle, offset, length, data);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            bool result;
            try
            {
                GciService request = new GciService(GSV_FileWrite, data);
                request.P1 = fileHandle;
                request.P2 = offset;
                request.P3 = length;

                GciService reply;
                result = SendGciMessage((GciConnection)gciConnection, request, out reply);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in WriteFile.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        /// <summary>
        /// Releases a handle from OpenFile; callers in this class ignore the result and only trace
        /// thrown errors.
        /// </summary>
        public bool CloseFile(IGciConnection gciConnection, UInt32 fileHandle)
        {
            tracing.EnterService(gciConnection, fileHandle);

            if (gciConnection == null)
            {
                throw new ArgumentNullException("gciConnection");
            }

            bool result;
            try
            {
                GciService request = new GciService(GSV_FileClose);
                request.P1 = fileHandle;

                GciService reply;
                result = SendGciMessage((GciConnection)gciConnection, request, out reply);
            }
            catch (Exception exception)
            {
                tracing.Exception("Error in CloseFile.", exception);
                result = false;
            }

            tracing.LeaveService(result);

            return result;
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Acts only when the device's connection is now closed; every other state change is
        /// ignored.
        /// </summary>
        void ConnectionManager_ConnectionStateChanged(object sender, DeviceEventArgs e)
        {
            if (ConnectionManager.GetConnectionState(e.Device) != ConnectionState.Closed)
            {
                return;
            }

            // Removes the GciConnection stored for the device under the key "GciConnection" and
            // closes it, so a later GetGciConnection call does not find this instance there again.
            GciConnection gciConnection = ProjectManager.RemoveDataElement(e.Device, "GciConnection") as GciConnection;
            if (gciConnection != null)
            {
                gciConnection.Close();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Performs one request and reply exchange: serialize, send, read, parse, then validate
        /// with DecodeReply. Returns false on a send or read failure, on any exception, or on a
        /// rejected reply; callers read reply only when true. reply is set to null first so the out
        /// parameter is assigned on every path, but it can hold a parsed yet rejected reply when
        /// false is returned.
        /// </summary>
        private bool SendGciMessage(GciConnection connection, GciService request, out GciService reply)
        {
            tracing.EnterMethod(connection, request);

            bool result;
            Object errorMessage = null;

            reply = null;

            try
            {
                byte[] requestBytes = request.GetMessageBytes();
                
                // Write request and read reply
                result = connection.SendRequest(requestBytes);
                // A failed send stops the exchange before any response is read.
                if (!result)
                {
                    errorMessage = "WriteGCIItem failed!";
                    throw new GciServiceFailedException("SendGCIMessage write error!");
                }

                // A null response is treated as a read failure.
                requestBytes = connection.ReadResponse();

                result = requestBytes != null;
                if (!result)
                {
                    errorMessage = "ReadGCIItem failed!";
                    throw new GciServiceFailedException("SendGCIMessage read error!");
                }

                // Parsing can throw on malformed bytes; the catch below turns that into false.
                reply = new GciService(requestBytes);
                result = DecodeReply(request, reply);
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
                result = false;
                if (errorMessage == null)
                {
                    errorMessage = exception.Message;
                }
            }

            tracing.LeaveMethod(result, reply);

            return result;
        }

        /// <summary>
        /// Accepts a reply only if its Gmt is 1, its Gsv and Gti equal the request's, its State is
        /// 0 and bit 0x80 of Gmq is set. For example, a Gmq of 0x81 passes and 0x01 fails.
        /// </summary>
        private static bool DecodeReply(GciService request, GciService reply)
        {
            // check if this is actually a reply on our request
            if (reply.Gmt != 1) return false;
            if (reply.Gsv != request.Gsv) return false;
            if (reply.Gti != request.Gti) return false;
            if (reply.State != 0) return false;
            if ((reply.Gmq & 0x80) == 0) return false;
            return true;
        }

        /// <summary>
        /// Decodes reply payloads with Encoding.UTF7; NUL characters are not removed here, so
        /// ReadDir strips them itself.
        /// </summary>
        private static string GetStringFromData(byte[] data)
        {
            return Encoding.UTF7.GetString(data);
        }

        /// <summary>
        /// Encodes with Encoding.ASCII, which replaces characters outside ASCII with '?', and
        /// appends one zero byte left by the array's default value. Example: "FFS1:" becomes 6
        /// bytes, the last one 0.
        /// </summary>
        private static byte[] GetDataFromString(string s)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(s);
            byte[] array = new byte[bytes.Length + 1];
            bytes.CopyTo(array, 0);
            return array;
        }
        #endregion
    }
}
