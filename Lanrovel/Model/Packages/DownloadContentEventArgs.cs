using System;
using Lanrovel.Services.Packages;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// The package dictionary merged from the server's content folders, and whether every folder was read.
    /// </summary>
    public class DownloadContentEventArgs : EventArgs
    {
        public DownloadContentEventArgs(IPackageRepositoryDictionary dictionary, bool success)
        {
            this.Dictionary = dictionary;
            this.Success = success;
        }

        public IPackageRepositoryDictionary Dictionary { get; }

        public bool Success { get; }
    }
}
