/*
 * Links a device to its device application. A file first goes through OpenPreview, and the preview
 * it returns is what the password checks, CanCreateDevice and CreateDevice take. For a device
 * already in the project, GetDeviceApplication and StoreDeviceApplication return its application,
 * and SaveDeviceApplicationFile writes one to a file with ModificationToolData.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.DeviceApplication;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Services.DeviceApplication
{
    /// <summary>
    /// The device applications of the project's devices.
    /// </summary>
    [Service]
    public interface IDeviceApplicationManager
    {
        IDeviceApplicationPreview OpenPreview(FileInfo file);

        IEnumerable<IParameterValue> GetSafetyParameterValues(IDevice device);

        IDeviceApplication GetDeviceApplication(IDevice device);

        IDeviceApplication StoreDeviceApplication(IDevice device);

        void SetIsModified(IDevice device);

        bool HasDevicePassword(IDeviceApplicationPreview deviceApplicationPreview);

        bool VerifyDevicePassword(IDeviceApplicationPreview deviceApplicationPreview, string password);

        IResult<bool> CanCreateDevice(IDeviceApplicationPreview deviceApplicationPreview);

        IDevice CreateDevice(IDeviceApplicationPreview deviceApplicationPreview);

        IDevice CreateDevice(IDeviceApplicationPreview deviceApplicationPreview, bool insertIntoProject);

        /// <summary>
        /// Returns a Version, the same type that the archiveFormat overloads of
        /// IDeviceApplicationBuilder.Save and SaveTemporary take.
        /// </summary>
        Version GetArchiveFormatVersion(IDevice device);

        void SaveDeviceApplicationFile(IDevice device, IDeviceApplication deviceApplication, FileInfo ldaFile, ModificationToolData toolData);
    }
}
