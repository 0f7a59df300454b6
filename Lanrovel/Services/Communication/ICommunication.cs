using Lanrovel.Engineering;

namespace Lanrovel.Services.Communication
{
    /// <summary>
    /// The background communication with the devices.
    /// </summary>
    [Service]
    public interface ICommunication
    {
        void SuspendDataChange();

        void ResumeDataChange(bool forceAutoRefresh);
    }
}
