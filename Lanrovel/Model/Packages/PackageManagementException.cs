using System;

namespace Lanrovel.Model.Packages
{
    /// <summary>
    /// A package cannot be handled as asked; names the package.
    /// </summary>
    [Serializable]
    public class PackageManagementException : Exception
    {
        public PackageManagementException(Guid packageId, string message)
            : base(message)
        {
            this.PackageId = packageId;
        }

        public PackageManagementException(string message)
            : base(message)
        {
        }

        public Guid PackageId { get; }
    }
}
