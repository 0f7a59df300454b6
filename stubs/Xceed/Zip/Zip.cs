// Stand-in for Xceed.Zip (not served by any registry): the licence key holder, the exceptions and
// the one-call zipping helper; the archive itself is in ZipArchive.cs (handing on to DotNetZip).
using System;
using System.IO;
using Xceed.FileSystem;

namespace Xceed.Zip
{
    /// <summary>Holds the licence key the code sets; nothing checks it.</summary>
    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public class ZipException : Exception
    {
        public ZipException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class InvalidZipStructureException : ZipException
    {
        public InvalidZipStructureException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public class InvalidDecryptionPasswordException : ZipException
    {
        public InvalidDecryptionPasswordException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public static class QuickZip
    {
        /// <summary>Adds the files to the zip file, creating it where missing; without preservePaths
        /// each file goes to the archive's root, else under its path (drive left out).</summary>
        public static void Zip(string zipFileName, bool replaceExistingFiles, bool recursive, bool preservePaths, params string[] filesToZip)
        {
            var archive = new ZipArchive(new DiskFile(zipFileName));
            using (new AutoBatchUpdate(archive))
            {
                foreach (var name in filesToZip)
                {
                    var fullName = Path.GetFullPath(name);
                    var folder = preservePaths ? archive.GetFolder(Path.GetDirectoryName(fullName).Substring(Path.GetPathRoot(fullName).Length)) : archive;
                    if (Directory.Exists(fullName))
                    {
                        new DiskFolder(fullName).CopyFilesTo(folder.GetFolder(Path.GetFileName(fullName)), recursive, replaceExistingFiles);
                    }
                    else
                    {
                        new DiskFile(fullName).CopyTo(folder, replaceExistingFiles);
                    }
                }
            }
        }
    }
}
