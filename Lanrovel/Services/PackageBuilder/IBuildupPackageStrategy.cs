using System;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.PackageBuilder;

namespace Lanrovel.Services.PackageBuilder
{
    /// <summary>
    /// Builds or updates a package from a description file of one kind.
    /// </summary>
    public interface IBuildupPackageStrategy
    {
        bool IsSupported(FileInfo moduleFile);

        IResult<bool> BuildupPackage(IPackage package, FileInfo moduleFile);

        IPackageModule UpdatePackage(IPackage package, FileInfo moduleFile);
    }
}
