/*
 * Contract for talking to a device. Every method takes the target device as a plain object, and
 * all but GetConnectionState return a CommunicationResult. Parameters are addressed by an address
 * and subaddress pair, and files by path.
 */
using System;
using System.IO;

namespace Lanrovel.Safety.Adapters
{
    public interface ICommunicationAdapter : ISafetyAdapter
    {
        #region public methods

        #region parameter communication

        CommunicationResult ReadParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress);

        /// <summary>
        /// The value arrives untyped as object; the separate Type argument describes it.
        /// </summary>
        CommunicationResult WriteParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress, object value, Type type);

        #endregion parameter communication

        #region file communication

        /// <summary>
        /// The file content comes from the supplied reader, and its length is given separately.
        /// </summary>
        CommunicationResult DownloadFile(object engineeringDevice, string filePath, BinaryReader reader, int length);

        CommunicationResult UploadFile(object engineeringDevice, string filePath, BinaryWriter writer);

        CommunicationResult DeleteFile(object engineeringDevice, string filePath);

        #endregion file communication

        #region states

        /// <summary>
        /// Raised with a ConnectionStateEventArgs naming the device and a state; GetConnectionState
        /// queries the state on demand.
        /// </summary>
        event EventHandler<ConnectionStateEventArgs> ConnectionStateChanged;

        ConnectionState GetConnectionState(object engineeringDevice);

        #endregion states

        #region mode/communication
        CommunicationResult StopBackgroundCommunication(object engineeringDevice, object client);

        CommunicationResult RestartBackgroundCommunication(object engineeringDevice, object client);

        CommunicationResult ActivateOpticalTracking(object engineeringDevice);

        CommunicationResult DeactivateOpticalTracking(object engineeringDevice);
        #endregion mode/communication
        #endregion public methods
    }
}
