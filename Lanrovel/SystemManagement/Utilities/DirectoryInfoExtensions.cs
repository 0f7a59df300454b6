using System.IO;

namespace Lanrovel.SystemManagement.Utilities
{
    /// <summary>
    /// Builds paths below a directory.
    /// </summary>
    public static class DirectoryInfoExtensions
    {
        /// <summary>
        /// Gets the subdirectory with the given name; it need not exist.
        /// </summary>
        public static DirectoryInfo Combine(this DirectoryInfo directory, string name)
        {
            return new DirectoryInfo(Path.Combine(directory.FullName, name));
        }

        /// <summary>
        /// Gets the file with the given name in the directory; it need not exist.
        /// </summary>
        public static FileInfo AddFileName(this DirectoryInfo directory, string fileName)
        {
            return new FileInfo(Path.Combine(directory.FullName, fileName));
        }
    }
}
