namespace Lanrovel.Implementations.DeviceApplication.DeviceStrategies
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.DeviceApplication;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.DeviceApplication;

    using ElviLia;

    /// <summary>Base class of the device specific device application strategies.</summary>
    internal abstract class LdaDeviceStrategyBase
    {
        /// <summary>Loads the application description of the deviceapplication.</summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns>An instance of <see cref="IApplicationDescription"/> or possibly null.</returns>
        public virtual IApplicationDescription GetApplicationDescription(DeviceApplicationPreview deviceApplicationPreview)
        {
            // Families without application descriptions keep null, which callers must handle.
            return null;
        }

        /// <summary>
        /// Determines whether this instance [can insert device] the specified device application.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns><c>IResult{bool}</c> where the boolean indicates the result.</returns>
        public virtual IResult<bool> CanInsertDevice(DeviceApplicationPreview deviceApplicationPreview)
        {
            // By default every device can be inserted with no message.
            return new Result<bool>(true, null);
        }

        /// <summary>
        /// Called after a device is added to the system by a device application.
        /// <para>
        /// NOTE: The device exists only within the memory and is not not yet commited to disk.
        /// </para>
        /// </summary>
        /// <param name="device">The added device.</param>
        /// <param name="deviceApplication">The device application widthin the inserted devcie is contained.</param>
        public virtual void DeviceInserted(IDevice device, IDeviceApplication deviceApplication)
        {
        }

        /// <summary>
        /// Called by the save operation pipeline to determine if it is save to save the device applicaton.
        /// </summary>
        /// <param name="device">The device for which the device application is created.</param>
        /// <param name="deviceApplicationFile">File containing all elements of the device application.</param>
        /// <returns>
        /// <c>IResult{bool}</c> where the boolean indicates the result of the pre check; otherwise; false.
        /// </returns>
        public virtual IResult<bool> CanSaveDeviceApplication(IDevice device, IDeviceApplication deviceApplicationFile)
        {
            // By default saving is always allowed.
            return new Result<bool>(true, null);
        }

        /// <summary>
        /// Called by the save operation pipeline to determine if it is save to export the device application to a sd-card.
        /// </summary>
        /// <param name="device">The device for wich the device application is created.</param>
        /// <returns><c>true</c> if an exportation is allowed; otherwise, <c>false</c>.</returns>
        public virtual bool CanExportDeviceApplication(IDevice device)
        {
            // By default export is always allowed.
            return true;
        }

        /// <summary>
        /// Called by the device strategy before a device application is saved by the save operation pipeline.
        /// </summary>
        /// <param name="device">The device that should get saved within the device application.</param>
        /// <param name="deviceApplication">The device application preview file wherein the device should get saved.</param>
        public virtual void SavingDeviceApplication(IDevice device, IDeviceApplication deviceApplication)
        {
        }

        /// <summary>
        /// Checks the compatibility.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <param name="device">The device.</param>
        /// <returns>Returns true if compatible; otherwise; false.</returns>
        public virtual bool CheckCompatibility(DeviceApplicationPreview deviceApplicationPreview, IDevice device)
        {
            // By default every application counts as compatible.
            return true;
        }

        /// <summary>
        /// Returns a readable summary of the application.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns>
        /// Readable summary of the application.
        /// </returns>
        public virtual string GetApplicationInformation(DeviceApplicationPreview deviceApplicationPreview)
        {
            // The default summary is empty, never null.
            return string.Empty;
        }

        /// <summary>
        /// Verifies the device passwords.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns>True if the passwords match; otherwise, false.</returns>
        public virtual bool VerifyPasswords(DeviceApplicationPreview deviceApplicationPreview)
        {
            // By default passwords always count as matching.
            return true;
        }

        /// <summary>
        /// Reads the device password.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <returns>Possibly null value.</returns>
        public virtual string ReadDevicePassword(DeviceApplicationPreview deviceApplicationPreview)
        {
            // Null means no password is known.
            return null;
        }

        /// <summary>
        /// By default no slot maps to a module slot.
        /// </summary>
        public virtual ModuleSlot GetModuleSlot(ISlot slot)
        {
            return ModuleSlot.None;
        }

        /// <summary>
        /// Gets the safety parameter values.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>a <see cref="IEnumerable{IParameterValue}"/> with the safety parameter values.</returns>
        public virtual IEnumerable<IParameterValue> GetSafetyParameterValues(IDevice device)
        {
            // A new empty list, never null, so callers can enumerate without a null check.
            return new List<IParameterValue>();
        }

        /// <summary>
        /// Opens the specified file for read.
        /// </summary>
        /// <param name="deviceApplicationPreview">The device application preview.</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <returns>The opending strem.</returns>
        protected Stream OpenRead(DeviceApplicationPreview deviceApplicationPreview, string fileName, FileType fileType)
        {
            // A null preview throws ArgumentNullException instead of returning null.
            if (deviceApplicationPreview == null)
            {
                throw new ArgumentNullException("deviceApplicationPreview");
            }

            var ldaPreview = deviceApplicationPreview.LDAPreview;
            var fileArea = GetFileArea(fileType);
            // A missing file is passed on as whatever the preview's OpenFile returns; the 8400
            // callers treat that as null.
            return ldaPreview.OpenFile(fileName, fileArea);
        }

        /// <summary>
        /// Gets the file area.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <returns>The file area.</returns>
        protected static FileArea GetFileArea(FileType fileType)
        {
            // Unknown file types fall back to default(FileArea), the first value of that enum,
            // instead of throwing.
            switch (fileType)
            {
                case FileType.ParameterFile:
                    return FileArea.ApplicationParameters;
                case FileType.FirmwareFile:
                    return FileArea.Firmware;
                case FileType.ModuleParameterFile:
                    return FileArea.ModuleParameters;
                default:
                    return default(FileArea);
            }
        }

        /// <summary>
        /// Gets the device application format version.
        /// </summary>
        /// <param name="device">The device for which the device application is created.</param>
        /// <returns>The version of the application format.</returns>
        public virtual Version GetArchiveFormatVersion(IDevice device)
        {
            return new Version(1, 0, 0, 0);
        }
    }
}
