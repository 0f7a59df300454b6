using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    /// <summary>
    /// The interface represents a facade to the underlying Adapter and communication implementation. It 
    /// represents the differences of the individual hardware devices or a software device like the Device Control Engineer which provides an Instance of this facedj.
    /// A facade does not provide any implementation for dedicated user interface elements.
    /// </summary>
    public interface IDeviceFacade
    {
        /// <summary>
        /// Object handed in by the host application for this device; its type depends on the host.
        /// </summary>
        object ContextObject { get; }

        /// <summary>
        /// The implementation instance of the device adapter. The DeviceAdapter uses the IScopeToolImplementation
        /// container to connect the adapter instance with the core tool implementations.
        /// </summary>
        IDeviceAdapter DeviceAdapter { get; }

        /// <summary>
        /// Ensures that the created FrameAdapter instance gets freed.
        /// </summary>
        void Cleanup();

        #region Real-time view and control
        /// <summary>
        /// Returns the number of supported curves of the Device in real-time mode.
        /// The Scope tool will not exceed this number.
        /// </summary>
        int ChannelCount { get; }

        /// <summary>
        /// Returns the maximum sample rate of the Device.
        /// The Scope tool will not exceed this number.
        /// </summary>
        UInt64 MaximumSampleRate { get; }

        /// <summary>
        /// Returns the minimum sample rate of the Device.
        /// </summary>
        UInt64 MinimumSampleRate { get; }

        /// <summary>
        /// Returns the default sample rates.
        /// </summary>
        ReadOnlyCollection<ulong> DefaultSampleRates { get; }

        /// <summary>
        /// Returns the hint text of the Device sample rate.
        /// </summary>
        String SampleRateHintText { get; }

        /// <summary>
        /// Returns the time base values the device allows for the settings of the given
        /// oscillogram.
        /// </summary>
        IEnumerable<ulong> CalculateAllowedTimeBaseValues(IOscillogram onlineOscillogram);

        /// <summary>
        /// Names accepted by GetSignalSourceCollection.
        /// </summary>
        IEnumerable<string> SignalSourceCollectionNames { get; }

        /// <summary>
        /// Creates a real signal source collection using a device adapter if the name is available.
        /// Otherwise returns null.
        /// </summary>
        /// <param name="name">The name of the signal source collection</param>
        /// <returns>The created signal source collection</returns>
        ISignalSourceCollection GetSignalSourceCollection(string name);

        /// <summary>
        /// When popUpAllowed is false the facade must not open a dialog while resolving the
        /// collection.
        /// </summary>
        ISignalSourceCollection GetSignalSourceCollection(string name, bool popUpAllowed);

        /// <summary>
        /// Returns every collection the facade can provide.
        /// </summary>
        ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections();

        /// <summary>
        /// Virtual signal sources are left out unless requested.
        /// </summary>
        ReadOnlyCollection<ISignalSourceCollection> GetAllSignalSourceCollections(bool includeVirtualSignalSources);

        /// <summary>
        /// Removes the signal source represented by its name from the signal source cache.
        /// </summary>
        /// <param name="name">the name of the signal source</param>
        void RemoveSignalSourceFromCache(string name);

        /// <summary>
        /// Returns true if the facade supports loading external signal source files.
        /// </summary>
        /// <returns>true if supported; otherwise false.</returns>
        bool IsExternalSignalSourceFileLoadSupported { get; }
        #endregion

        #region Offline view, real-time control
        /// <summary>
        /// Writes the oscillogram to the device. Allows OFFLINE - devices to bind source tdx file
        /// to the current online-settings.
        /// </summary>
        /// <param name="oscillogram">The oscillogram to be transferred to the hardware device</param>
        void WriteOscillogramSettings(IOnlineOscillogram oscillogram);

        /// <summary>
        /// Starts the recording process of the device with the current configuration.
        /// </summary>
        void StartRecording();

        /// <summary>
        /// Stops the recording process of the device.
        /// </summary>
        void StopRecording();

        /// <summary>
        /// Reads the current state of the oscilloscope device (i.e. recording, cancelled, finished, ready to record)
        /// </summary>
        /// <returns>OscilloscopeStates representing the state of the device/oscilloscope</returns>
        OscilloscopeStates ReadOscilloscopeStatus();

        /// <summary>
        /// Returns the device specific values of the Scope tool independed OscilloscopeStates
        /// </summary>
        /// <returns>OscilloscopeStates independed state of the oscilloscope</returns>
        OscilloscopeStates TranslateDeviceValue(INumber value);

        /// <summary>
        /// Indicates if the device is currently recording.
        /// </summary>
        /// <returns>true if the device is currently recording; otherwise false.</returns>
        bool CheckIfDeviceIsRecording();

        /// <summary>
        /// Indicates if the device is currently recording.
        /// </summary>
        /// <returns>true if the device is currently recording; otherwise false.</returns>
        bool CheckIfDeviceIsRecording(OscilloscopeStates state);

        /// <summary>
        /// Checks if configuration of the recording values (like sample rate, trigger conditions, ...)
        /// is allowed within the specific state.
        /// </summary>
        /// <returns>true if configuration is allowed; otherwise false.</returns>
        bool CheckIfRecordingConfigurationIsAllowed();

        /// <summary>
        /// Uploads the recorded oscillogram data from the device.
        /// </summary>
        /// <param name="oscillogram">The (empty) oscillogram to be updated with the uploaded data from the hardware device</param>
        void UploadOscillogramData(IOnlineOscillogram oscillogram);

        /// <summary>
        /// Uploads the recorded oscillogram data from the device.
        /// </summary>
        /// <param name="oscillogram">The (empty) oscillogram to be updated with the uploaded data from the hardware device</param>
        void UploadOscillogramSettings(IOnlineOscillogram oscillogram);

        /// <summary>
        /// True if oscillogram is covered by device memory and can be transferred to a host client.
        /// False if data is lost, e.g. memory overrun.
        /// </summary>
        /// <returns>true if data is readable; otherwise false</returns>
        bool CheckIfOscillogramIsAvailable();

        /// <summary>
        /// Checks if the given sample Rate is allowed to use
        /// </summary>
        /// <param name="sampleRate">the sample rate which shall be verified</param>
        /// <returns>true if the sample rate is allowed; otherwise false</returns>
        bool ValidateSampleRate(ulong sampleRate);

        /// <summary>
        /// Builds the triggers the device supports, with the active trigger among them.
        /// </summary>
        ReadOnlyCollection<ITrigger> CreateTriggerSet(ITrigger activeTrigger);

        /// <summary>
        /// Returns the allowed trigger edges of the given device.
        /// </summary>
        IEnumerable<TriggerEdge> AllowedTriggerEdges { get; }

        /// <summary>
        /// Returns the trigger condition label of the given device.
        /// </summary>
        string TriggerConditionLabel { get; }

        /// <summary>
        /// Returns the SystemEventNames of the given device.
        /// </summary>
        ReadOnlyCollection<string> SystemEventNames { get; }

        /// <summary>
        /// Gets the device specific file name of the last settings.
        /// </summary>
        string OscilloscopeLastSettingsFileName { get; }

        /// <summary>
        /// Group under which oscillograms of this device are stored in the project.
        /// </summary>
        string OscillogramGroupName { get; }

        #endregion
    }
}
