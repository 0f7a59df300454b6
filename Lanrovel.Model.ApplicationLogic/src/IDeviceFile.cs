using System.IO;

using Lanrovel.Model.Device;
using Lanrovel.Engineering;

namespace Lanrovel.Model.ApplicationLogic
{
    /// <summary>
    /// Represents a device file.
    /// </summary>
    public interface IDeviceFile
    {
        /// <summary>
        /// Gets the <see cref="FileInfo"/> for the device file.
        /// </summary>
        FileInfo File { get; }

        /// <summary>
        /// Gets the file name.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Indicates whether the file can be added to the device communication view.
        /// </summary>
        bool CanInsert { get; }

        /// <summary>
        /// Gets the PDB id as defined in the device file.
        /// </summary>
        string PdbId { get; }

        /// <summary>
        /// Gets the device type as defined in the device file.
        /// </summary>
        string DeviceTypeName { get; }

        /// <summary>
        /// Gets the number of parameter values as defined in the device file.
        /// </summary>
        int ParameterValueCount { get; }

        /// <summary>
        /// Gets the safety data module checksum as defined in the device file.
        /// </summary>
        string SafetyParametersChecksum { get; }

        /// <summary>
        /// Gets the validation message.
        /// </summary>
        string ValidationMessage { get; }

        /// <summary>
        /// Gets the device type as encoded in the device file.
        /// </summary>
        string EncodedType { get; }

        /// <summary>
        /// Gets the device description selected as the best match (if any).
        /// </summary>
        IDeviceDescription SelectedDeviceDescription { get; }

        /// <summary>
        /// Gets the list of device descriptions matching this device file.
        /// </summary>
        ReadOnlyCollection<IDeviceDescription> MatchingDeviceDescriptions { get; }

        /// <summary>
        /// Indicates whether authentication is required.
        /// </summary>
        bool AuthenticationRequired { get; }

        /// <summary>
        /// Authenticates the device file.
        /// </summary>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <returns>
        /// True if authentication succeeds; otherwise false.
        /// </returns>
        bool Authenticate(string password);
    }
}
// End of File
