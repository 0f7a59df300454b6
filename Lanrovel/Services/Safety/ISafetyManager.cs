/*
 * Declares the service for the safety data a project keeps for a device. It tells whether a device
 * has a parameterised safety option for a host application. It holds the safety parameter set with
 * its CRC, the download, loader and edit passwords, the drive mode and the parameter-set version,
 * and can upload the data from the device. It also registers the safety editors opened for
 * devices.
 */
using System;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Packages;
using Lanrovel.Model.Safety;

namespace Lanrovel.Services.Safety
{
    /// <summary>
    /// The safety data the project keeps for each device (parameter set, checksum, passwords) and
    /// the safety editors open for devices.
    /// </summary>
    [Service]
    public interface ISafetyManager
    {
        bool HasParameterisedSafetyOption(IDevice device, HostApplication application);

        byte[] CalculateSafetyPassword(string password);

        bool HasSafetyParameterset(IDevice device);

        byte[] InitializeDefaultSafetyParameterset(IDevice device);

        /// <summary>
        /// The CRC is a 64-bit unsigned value, matching the ulong that SetSafetyParameterset takes
        /// with the set.
        /// </summary>
        ulong GetSafetyParametersetCrc(IDevice device);

        bool IsDownloadPasswordRequired(IDevice device);

        byte[] GetDownloadPassword(IDevice device);

        void SetDownloadPassword(IDevice device, byte[] passwordValue);

        bool IsLoaderPasswordRequired(IDevice device);

        byte[] GetLoaderPassword(IDevice device);

        void SetLoaderPassword(IDevice device, byte[] passwordValue);

        /// <summary>
        /// Unlike the download and loader passwords, which are byte arrays, the edit password is a
        /// plain string.
        /// </summary>
        string GetEditPassword(IDevice device);

        void SetEditPassword(IDevice device, string passwordValue);

        ISafetyData UploadSafetyData(IDevice device, CancelationToken cancelationToken);

        void RegisterSafetyEditor(IDevice device, ISafetyEditor safetyEditor);

        void UnregisterSafetyEditor(ISafetyEditor safetyEditor);

        void StoreSafetyData(IDevice device);

        void SetModified(IDevice device);

        byte[] GetSafetyParameterset(IDevice device);

        /// <summary>
        /// The parameter set and its CRC are passed in one call, so they are set as a pair.
        /// </summary>
        void SetSafetyParameterset(IDevice device, byte[] parameterset, ulong crc);

        DriveMode GetDriveMode(IDevice device);

        void SetDriveMode(IDevice device, DriveMode value);

        Version GetParametersetVersion(IDevice device);

        void SetParametersetVersion(IDevice device, Version value);
    }
}
