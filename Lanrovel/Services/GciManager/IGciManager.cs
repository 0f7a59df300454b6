/*
 * Talks to a drive over a GCI connection, obtained from a device or from a generic connection.
 * Every other call takes that connection, and CloseConnection ends it. Files are either read and
 * written whole through a BinaryReader or BinaryWriter, or handled in steps by a UInt32 handle
 * with offset and length. Directories are listed through ReadDirStart, ReadDirNext and CloseDir
 * with a directory handle. Most operations report success as a bool.
 */
using Lanrovel.Engineering;
using System;
using System.IO;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;

namespace Lanrovel.Services.GciManager
{
    /// <summary>
    /// GCI services of a drive: its file system, logbook lines, error texts and segment size.
    /// </summary>
    [Service]
    public interface IGciManager
    {
        IGciConnection GetGciConnection(IDevice device);
        IGciConnection GetGciConnection(IConnection connection);
        IGetSegmentSizeResult GetSegmentSize(IGciConnection gciConnection);
        void CloseConnection(IGciConnection gciConnection);
        /// <summary>
        /// The UInt16 index limits the reachable logbook lines to indices 0 through 65535.
        /// </summary>
        IGetLogLineByIndexResult GetLogLineByIndex(IGciConnection gciConnection, UInt16 logLineIndex);
        IGetLogTextResult GetLogText(IGciConnection gciConnection, UInt32 errorCode, byte language);
        IGetSizeDirResult GetSizeDir(IGciConnection gciConnection, string path);
        bool ChangeDir(IGciConnection gciConnection, string path);
        IReadDirStartResult ReadDirStart(IGciConnection gciConnection, string path);
        IReadDirNextResult ReadDirNext(IGciConnection gciConnection, UInt32 directoryHandle);
        bool CloseDir(IGciConnection gciConnection, UInt32 directoryHandle);
        IReadDirResult ReadDir(IGciConnection gciConnection);
        bool RemoveDir(IGciConnection gciConnection, string path);
        /// <summary>
        /// Each whole-file ReadFile and WriteFile comes in two forms, with and without a
        /// NotifyProgress delegate.
        /// </summary>
        bool ReadFile(IGciConnection gciConnection, String deviceFileName, BinaryWriter writer, NotifyProgress notifyProgressDelegate);
        bool ReadFile(IGciConnection gciConnection, String deviceFileName, BinaryWriter writer);
        /// <summary>
        /// size is a UInt32, so one call can write at most 4,294,967,295 bytes.
        /// </summary>
        bool WriteFile(IGciConnection gciConnection, String deviceFileName, BinaryReader reader, UInt32 size, NotifyProgress notifyProgressDelegate);
        bool WriteFile(IGciConnection gciConnection, String deviceFileName, BinaryReader reader, UInt32 size);
        bool DeleteFile(IGciConnection gciConnection, String deviceFileName);
        bool FileExists(IGciConnection gciConnection, String deviceFileName);
        IGetFileSizeResult GetFileSize(IGciConnection gciConnection, String deviceFileName);
        IOpenFileResult OpenFile(IGciConnection gciConnection, String deviceFileName, String mode);
        IReadFileResult ReadFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 offset, UInt32 length);
        /// <summary>
        /// Takes a total size for a handle, separate from the per-call offset and length of the
        /// handle-based WriteFile.
        /// </summary>
        bool StartWriteFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 size);
        bool WriteFile(IGciConnection gciConnection, UInt32 fileHandle, UInt32 offset, UInt32 length, byte[] data);
        bool CloseFile(IGciConnection gciConnection, UInt32 fileHandle);
    }
}
