using System;
using System.IO;

namespace Lanrovel.Services.Packages
{
    /// <summary>
    /// A new package repository is asked for in a folder that exists already.
    /// </summary>
    [Serializable]
    public class RepositoryExistsException : Exception
    {
        public RepositoryExistsException(string message)
            : base(message)
        {
        }

        public DirectoryInfo RepositoryFolder { get; set; }
    }
}
