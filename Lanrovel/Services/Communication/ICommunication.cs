using Lanrovel.Engineering;

namespace Lanrovel.Services.Communication
{
    /// <summary>
    /// The program's communication with the devices.
    /// </summary>
    [Service]
    public interface ICommunication
    {
        /// <summary>
        /// Resumes the cyclic data updates that a transfer suspended.
        /// </summary>
        void ResumeDataChange(bool forceResume = false);
    }
}
