/*
 * Describes one external firmware file, a flag for checking its checksum and, for an archive, its
 * entries and unpacked size; both constructors set the file and flag, and only the second can fill
 * the archive data.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Model.Firmware;

namespace Lanrovel.Implementations.Firmware
{
    internal class IxFirmwareExternalFile : IExternalFile
    {
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "I want to name it so.")]
        public FileInfo File { get; private set; }

        public bool ChecksumCheck { get; private set; }

        public bool IsArchive { get; internal set; }

        public IReadOnlyCollection<ExternalArchiveFile> ArchiveFiles { get; private set; }

        public long UnpackedArchiveSize { get; private set; }

        public IxFirmwareExternalFile(FileInfo file, bool crcCheck)
        {
            this.File = file;
            this.ChecksumCheck = crcCheck;
        }

        public IxFirmwareExternalFile(FileInfo file, bool crcCheck, IReadOnlyCollection<ExternalArchiveFile> files, long unpackedSize)
        {
            this.File = file;
            this.ChecksumCheck = crcCheck;

            // With null or empty files, IsArchive stays false, ArchiveFiles stays null and
            // UnpackedArchiveSize stays 0, so unpackedSize is ignored.
            if (files != null && files.Any())
            {
                this.IsArchive = true;
                this.ArchiveFiles = files;
                this.UnpackedArchiveSize = unpackedSize;
            }
        }
    }
}
