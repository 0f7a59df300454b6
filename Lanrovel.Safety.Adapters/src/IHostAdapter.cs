/*
 * Contract for showing help, either overall, for one parameter or for one topic, and for reading a
 * device's serial number, name and two checksum strings.
 */
namespace Lanrovel.Safety.Adapters
{
    public interface IHostAdapter : ISafetyAdapter
    {
        #region help

        void ShowHelp();

        void ShowHelp(object engineeringDevice, string parameterId);

        void ShowTopicHelp(object engineeringDevice, string topicId);

        #endregion help

        string GetSerialNumber(object engineeringDevice);

        string GetDeviceName(object engineeringDevice);

        string GetChecksum(object engineeringDevice);

        string GetChecksum2(object engineeringDevice);

    }
}
