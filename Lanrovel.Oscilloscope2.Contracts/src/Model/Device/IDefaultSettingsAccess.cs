namespace Lanrovel.Oscilloscope2.Contracts.Model.Device
{
    /// <summary>
    /// An interface which provides various methods to load the default settings of the oscilloscope.
    /// The interface is only located in a device specific implementation which does a lot of data read, in the case that
    /// load the device specific default settings. Each device has different default settings therefore this interface
    /// exists. This interface shall be implemented in the DeviceFacade classes of the various devices.
    /// </summary>
    public interface IDefaultSettingsAccess
    {
        /// <summary>
        /// Method to load the default and the horizontal time base settings of the device specific channels from the device. 
        /// The default settings for the Summation Method and the Scaling signal shall be loaded too.
        /// </summary>
        void LoadDefaultChannelSettings();

        /// <summary>
        /// Method to load the device specific default settings of the oscilloscope (e.g. sample rate, title,..). 
        /// </summary>
        void LoadDefaultSettings();
     }
}
