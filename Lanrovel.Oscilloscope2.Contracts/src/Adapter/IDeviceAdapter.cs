using System;
using System.Xml;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Contracts.Adapter
{
    /// <summary>
    /// The Scope tool requires initial communication to the frame/client application and to a hardware device.
    /// One adapter per device and one adapter instance to communicate to the hardware device is required.
    /// To retrieve an IDeviceAdapter implementation, specific to the underlying hardware device and
    /// method to communicate with this hardware device, the frame/client application uses the
    /// IAdapterFactory implementation of the Scope tool as follows:
    /// <example>
    /// <code>
    /// IDeviceAdapter deviceAdapter = frameApp.DeviceAdapterFactory.CreateDeviceAdapter(this);
    /// </code>
    /// </example>
    /// </summary>
    public interface IDeviceAdapter
    {
        /// <summary>
        /// Releases the adapter's connection to the device; call when the device facade is cleaned
        /// up.
        /// </summary>
        void Cleanup();

        #region System features

        /// <summary>
        /// Version of the firmware running on the connected device.
        /// </summary>
        System.Version FirmwareVersion();

        /// <summary>
        /// Last known connection state; changes are announced by ConnectionStateChanged.
        /// </summary>
        ConnectionState ConnectionState { get; }

        event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        #endregion

        /// <summary>
        /// Indicates if device state is readonly. If IsReadOnly is set to true, write access to the device is not possible.
        /// This may be either the consequence of the set mode, a device setting that prevents write access or a communicaion issue.
        /// It is up to the scope tool's user interface, device facade or adapter to prevent any parameter changes.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Start or end writing block of parameter changes to the device
        /// </summary>
        bool IsParameterBlockWritingActive { get; set; }

        /// <summary>
        /// Transfers all buffered changes of write access to the device. 
        /// </summary>
        void CommitWritingParameterValues();

        /// <summary>
        /// Sets the scaled parameter represented by name to the new value.
        /// </summary>
        /// <param name="parameterAddress">the address value of a given parameter whose value shall be set</param>
        /// <param name="value">new value to be set</param>
        void WriteParameterValue(IAddress parameterAddress, INumber value);

        /// <summary>
        /// Sets the raw (unscaled) value of the hardware device parameter, represented by parameter address to the new value.
        /// </summary>
        /// <param name="parameterAddress">the address value of the hardware device parameter whose value shall be set</param>
        /// <param name="rawValue">new value to be set</param>
        void WriteParameterRawValue(IAddress parameterAddress, INumber rawValue);

        /// <summary>
        /// Retrieves the scaled value of the parameter represented by name.
        /// </summary>
        /// <param name="parameterAddress">the address value of a given parameter whose value shall be read.</param>
        /// <returns>the current value</returns>
        INumber ReadParameterValue(IAddress parameterAddress);

        /// <summary>
        /// Retrieves the raw (unscaled) value of the hardware device parameter.
        /// </summary>
        /// <param name="parameterAddress">the address value of the hardware device parameter whose raw value shall be read</param>
        /// <returns>the current value</returns>
        INumber ReadParameterRawValue(IAddress parameterAddress);

        /// <summary>
        /// Lets callers check an address before reading or writing it.
        /// </summary>
        bool HasParameter(IAddress parameterAddress);

        /// <summary>
        /// Returns the named collection of recordable signals offered by the device.
        /// </summary>
        ISignalSourceCollection GetSignalSourceCollection(string name);

        /// <summary>
        /// Reads a property value from the device description by its name.
        /// </summary>
        INumber GetDescriptionPropertyValue(string propertyName);

        /// <summary>
        /// Check before calling GetFileSize or UploadFile for a file on the device.
        /// </summary>
        bool FileExists(string fileName);
        /// <summary>
        /// Size in bytes, held in 32 bits, so a file is limited to uint.MaxValue bytes.
        /// </summary>
        uint GetFileSize(string fileName);
        /// <summary>
        /// The whole file is returned in one array, so memory use grows with the file size.
        /// </summary>
        byte[] UploadFile(string fileName);

        /// <summary>
        /// Returns the raw bytes of a symbol file; how they are interpreted is left to the caller.
        /// </summary>
        byte[] LoadSymbolFile(string fileName);

        /// <summary>
        /// The argument is a file name pattern, so the adapter chooses which matching description
        /// file to load.
        /// </summary>
        XmlDocument LoadDescriptionFile(string fileNamePattern);

        /// <summary>
        /// Type, version, name and address path of the connected device.
        /// </summary>
        IDeviceIdentificationData DeviceIdentificationData { get; }
        /// <summary>
        /// Device type text in an encoded form, produced by the adapter.
        /// </summary>
        string GetEncodedType();
    }
}
