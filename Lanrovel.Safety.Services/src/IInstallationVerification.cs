/*
 * Creates or updates a validation file for an install directory, using a schema file when
 * updating, and checks an installation's validity.
 */
using System.IO;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IInstallationVerification
    {
        FileInfo CreateValidationFile(DirectoryInfo installDirectory);

        FileInfo UpdateValidationFile(FileInfo verificationFile, FileInfo schemaFile, DirectoryInfo installDirectory);

        OperationResult IsInstallationValid(DirectoryInfo installDirectory);
    }
}
