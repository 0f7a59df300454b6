/*
 * Extracts one entry from a tar.gz archive on disk and hands it out as a readable in-memory
 * stream. The entry is located by joining ArchiveFilePath and ArchiveFileName, and the same joined
 * path serves as its display name. Each read of MemoryDataStream opens the archive again and
 * replaces the previous in-memory copy. Any failure along the way is reported as a null stream
 * rather than an exception. The three Is flags are plain markers for callers to set, and this
 * class does not read them itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xceed.FileSystem;
using Xceed.Tar;
using Xceed.GZip;
using System.Threading;

namespace Lanrovel.Model.Firmware
{
    public class ExternalArchiveFile
    {
        #region public constants

        /// <summary>
        /// Name of the content file
        /// </summary>
        public const String ContentFileName = @"FWPacketPartition";

        /// <summary>
        /// Firmware folder
        /// </summary>
        public const String FirmwareFolder = @"Firmware";

        /// <summary>
        /// UpDownGrade folder
        /// </summary>
        public const String UpDownGradeFolder = @"UpDownGrade";
        #endregion

        public ExternalArchiveFile()
        {
            IsFirmwareRoot = false;
            IsFirmwareFile = false;
            IsContentFile = false;
        }

        /// <summary>
        ///   Tar.Gz File
        /// </summary>
        public String TarGzArchive { get; set; }

        /// <summary>
        /// Private storage for <see cref="ArchiveFilePath"/>
        /// </summary>
        private String archiveFilePath = null;

        /// <summary>
        ///   The relative path in the archive
        /// </summary>
        public String ArchiveFilePath
        {
            get
            {
                if (String.IsNullOrEmpty(this.archiveFilePath))
                {
                    return String.Empty;
                }
                else
                {
                    // Leading and trailing separators are stripped so the path joins cleanly. For
                    // example, "\Firmware\UpDownGrade/" becomes "Firmware\UpDownGrade", while
                    // inner separators are kept.
                    return this.archiveFilePath.Trim( new char[] { '\\', '/' } );
                }
            }
            set
            {
                this.archiveFilePath = value;
            }
        }


        public String ArchiveFileName { get; set; }

        /// <summary>
        /// Specify the <see cref="MemoryFile"/> (x.fwcontent) which is to be transferred to the device
        /// </summary>
        private MemoryFile ArchiveFile { get; set; }

        public Stream MemoryDataStream
        {
            get
            {
                Xceed.GZip.Licenser.LicenseKey = "<XCEED-LICENSE-KEY>";
                Xceed.Tar.Licenser.LicenseKey = "<XCEED-LICENSE-KEY>";
                try
                {
                    Xceed.Tar.TarArchive archive = new Xceed.Tar.TarArchive( new GZippedFile( new DiskFile( TarGzArchive ) ) );
                    // The copy from the previous read is deleted before it is replaced, so the
                    // object holds at most one extracted copy at a time.
                    ArchiveFile?.Delete();
                    ArchiveFile = new MemoryFile();
                    // With ArchiveFilePath "Firmware" and ArchiveFileName "a.bin", the lookup path
                    // is "Firmware\a.bin" on Windows. An empty path leaves just the file name.
                    String folderPath = Path.Combine( ArchiveFilePath, ArchiveFileName );

                    AbstractFile abstractFile = archive.GetFile( folderPath );
                    try
                    {
                        // The true argument lets the copy overwrite the freshly created memory
                        // file.
                        abstractFile.CopyTo( ArchiveFile, true );
                    }
                    catch( OutOfMemoryException )
                    {
                        //Fallback to waiting period/delay for cases when the GC cannot release the memory
                        Thread.Sleep( 200 );
                        // Only one retry is made. A second OutOfMemoryException falls to the outer
                        // catch, which returns null.
                        abstractFile.CopyTo( ArchiveFile, true );
                    }
                }
                catch( Exception )
                {
                    // Any exception while opening the archive, looking up the entry or copying it
                    // ends the read with null.
                    return null;
                }
                if( ArchiveFile != null && ArchiveFile.Exists )
                {
                    try
                    {
                        // Callers get a stream that is opened for reading and allows other readers
                        // to share it. They should dispose it when done.
                        return ArchiveFile.OpenRead( FileShare.Read );
                    }
                    catch( OutOfMemoryException )
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        public String GetDisplayName
        {
            get
            {
                // Without a file name the display name is empty, even if a path is set.
                if( String.IsNullOrEmpty(this.ArchiveFileName) )
                {
                    return string.Empty;
                }
                else
                {
                    return Path.Combine( ArchiveFilePath, ArchiveFileName );
                }
            }
        }

        public bool IsFirmwareFile { get; set; }

        public bool IsContentFile { get; set; }

        public bool IsFirmwareRoot { get; set; }
    }
}
