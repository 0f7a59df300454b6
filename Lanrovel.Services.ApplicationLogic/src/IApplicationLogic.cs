namespace Lanrovel.Services.ApplicationLogic
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;

    using Lanrovel.Engineering;
    using Lanrovel.Model.Communication;
    using Lanrovel.Model.ConnectionManager;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.ProjectManager;

    /// <summary>
    /// Service to provide the central application logic.
    /// </summary>
    [Service]
    public interface IApplicationLogic
    {
        /// <summary>
        /// Checks whether a given connection is currently mapped onto any device controller instance.
        /// </summary>
        /// <param name="connection">The connection to be checked.</param>
        /// <returns>If the connection is in use "true", otherwise "false".</returns>
        bool IsConnectionInUse(IConnection connection);

        /// <summary>
        /// Closes all communication channels which are not mapped onto any device controller instance.
        /// </summary>
        void CloseUnusedCommunicationChannels();

        /// <summary>
        /// Creates a new device according to a given identification result object.
        /// </summary>
        /// <param name="identificationResult">The identification result.</param>
        /// <returns>The created device.</returns>
        IDevice CreateDevice(IIdentificationResult identificationResult);

        /// <summary>
        /// Adds a new device to the project item.
        /// </summary>
        /// <param name="connection">The connection to be used to identify the new device.</param>
        /// <returns>The adjusted device.</returns>
        IDevice AddDevice(IConnection connection);

        /// <summary>
        /// Adds a new device to the project item.
        /// </summary>
        /// <param name="connection">The connection to be used to identify the new device.</param>
        /// <param name="identificationProcessHandler">Interface to handle the identification process.</param>
        /// <returns>The new identified device.</returns>
        IDevice AddDevice(
            IConnection connection,
            IIdentificationProcessHandler identificationProcessHandler);

        /// <summary>
        /// Adds an offline device to the project item.
        /// </summary>
        /// <param name="device">The created and officially initialized device instance.</param>
        void AddDevice(IDevice device);

        /// <summary>
        /// Adds a new device to the project item according to an identification result.
        /// </summary>
        /// <param name="identificationResult">The identification result.</param>
        /// <returns>The added device.</returns>
        IDevice AddDevice(IIdentificationResult identificationResult);

        /// <summary>
        /// Adds a new device to the project item according to a given device description.
        /// </summary>
        /// <param name="deviceDescription">The device description.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns>The added device.</returns>
        IDevice AddDevice(IDeviceDescription deviceDescription, string deviceName);

        /// <summary>
        /// Creates a new device according to a given ldaFile.
        /// </summary>
        /// <param name="ldaFile">The LDA file.</param>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns>
        /// The created device.
        /// </returns>
        IDevice AddDevice(FileInfo ldaFile, string deviceName);

        /// <summary>
        /// Opens the device specified by an LDA file.
        /// </summary>
        /// <param name="ldaFile">The LDA file.</param>
        void AddDevice(FileInfo ldaFile);

        /// <summary>
        /// Removes a device from the project item.
        /// </summary>
        /// <param name="device">The device to be removed.</param>
        void RemoveDevice(IDevice device);

        /// <summary>
        /// Removes multiple devices from the project item.
        /// </summary>
        /// <param name="devices">The devices to be removed.</param>
        void RemoveDevices(IEnumerable<IDevice> devices);

        /// <summary>
        /// Check whether the given devices can be removed.
        /// </summary>
        /// <param name="devices">The devices to be checked.</param>
        /// <returns>"True" if the devices can be removed, otherwise "false".</returns>
        bool CanRemoveDevices(IEnumerable<IDevice> devices);

        /// <summary>
        /// Gets the list of unidentified devices.
        /// </summary>
        ReadOnlyCollection<IUnidentifiedDevice> UnidentifiedDevices { get; }

        /// <summary>
        /// Adds an unidentified device to the project.
        /// </summary>
        /// <param name="connection">The connection to be used to identify the new device.</param>
        /// <returns>The created unidentified device.</returns>
        IUnidentifiedDevice AddUnidentifiedDevice(IConnection connection);

        /// <summary>
        /// Adds an unidentified device to the project.
        /// </summary>
        /// <param name="identificationResult">The identification result.</param>
        /// <returns>The created unidentified device.</returns>
        IUnidentifiedDevice AddUnidentifiedDevice(IIdentificationResult identificationResult);

        /// <summary>
        /// Removes a given unidentified device from the project.
        /// </summary>
        /// <param name="unidentifiedDevice">The unidentified device to be removed.</param>
        void RemoveUnidentifiedDevice(IUnidentifiedDevice unidentifiedDevice);

        /// <summary>
        /// Prepares all item-contained instances for shut down.
        /// </summary>
        void ShutDown();

        /// <summary>
        /// Restores a set of device connections.
        /// </summary>
        /// <param name="connectionInformationList">
        /// The list of connection information objects to be restored.
        /// </param>
        /// <returns>
        /// The list of restored connections.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="connectionInformationList" /> equals null.
        /// </exception>
        IEnumerable<IConnection> RestoreConnections(IEnumerable<ConnectionInformation> connectionInformationList);

        /// <summary>
        /// Stores all current device connections.
        /// </summary>
        void StoreConnections();

        /// <summary>
        /// Stores the details of the selected offline device (if any).
        /// </summary>
        void StoreOfflineDeviceDetails();

        /// <summary>
        /// Stores the details of the last selected tab.
        /// </summary>
        void StoreLastSelectedTabDetails();

        /// <summary>
        /// Stores the details of the selected device.
        /// </summary>
        /// <param name="connectionInformationList">
        /// The list of connection information objects to be restored.
        /// </param>
        /// <param name="offlineDeviceInformation">
        /// The details of the selected offline device.
        /// </param>
        void StoreSelectedDeviceDetails(
            IEnumerable<ConnectionInformation> connectionInformationList,
            OfflineDeviceInformation offlineDeviceInformation);

        /// <summary>
        /// Gets the selected online devices list.
        /// </summary>
        /// <param name="connectionInformationList">
        /// The list of connection information objects to be restored.
        /// </param>
        /// <returns>
        /// Returns the list of device indices which are selected.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="connectionInformationList" /> equals null.
        /// </exception>
        List<string> GetSelectedOnlineDeviceIndices(IEnumerable<ConnectionInformation> connectionInformationList);

        /// <summary>
        /// Gets the selected offline devices list.
        /// </summary>
        /// <param name="offlineDeviceInformation">
        /// The list of connection information objects to be restored.
        /// </param>
        /// <returns>
        /// Returns the list of device indices which are selected.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="offlineDeviceInformation" /> equals null.
        /// </exception>
        List<string> GetSelectedOfflineDeviceIndices(OfflineDeviceInformation offlineDeviceInformation);

        /// <summary>
        /// Restores the link between the offline device and the devices in the list
        /// of connection information objects
        /// </summary>
        /// <param name="connectionInformationList">
        /// The list of connection information objects to be restored
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="connectionInformationList" /> equals null.
        /// </exception>
        void StoreLinkedDevicesDetails(IEnumerable<ConnectionInformation> connectionInformationList);

        /// <summary>
        /// Gets or sets a value indicating whether view only mode is active.
        /// </summary>
        /// <value>
        /// A value indicating whether view only mode is active.
        /// </value>
        [Obsolete("Please use the property 'ApplicationSwitches'.")]
        bool IsViewOnlyModeActive { get; set; }

        /// <summary>
        /// Removes the specified elements of the project.
        /// </summary>
        /// <param name="elements">
        /// The project elements which will be removed.
        /// </param>
        void RemoveProjectElements(IEnumerable<IProjectElement> elements);

        /// <summary>
        /// Occurs before the project elements will be removed.
        /// </summary>
        event EventHandler<RemovingProjectElementsEventArgs> RemovingProjectElements;

        /// <summary>
        /// Checks the ability to work 'device1' A on 'device2' B.
        /// </summary>
        /// <param name="device1">ProductKey of device.</param>
        /// <param name="device2">ProductKey of device.</param>
        /// <returns>True if compatible. False if not compatible.</returns>
        bool AreDevicesCompatible(IDevice device1, IDevice device2);

        /// <summary>
        /// Checks the ability to work 'device' A on 'deviceType' B.
        /// </summary>
        /// <param name="device">Product key of device.</param>
        /// <param name="encodedType">Encoded type of device.</param>
        /// <returns>True if compatible. False if not compatible.</returns>
        bool AreDevicesCompatible(IDevice device, string encodedType);

        /// <summary>
        /// Occurs when the event <see cref="Closing"/> of the main window is raised.
        /// </summary>
        event CancelEventHandler ApplicationClosing;

        /// <summary>
        /// Raises the <see cref="ApplicationClosing"/> event.
        /// </summary>
        /// <returns>True when an event handler has canceld the handling.</returns>
        bool OnApplicationClosing();
    }
}
