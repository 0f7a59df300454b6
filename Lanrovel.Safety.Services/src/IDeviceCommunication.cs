/*
 * Reads and writes device parameters by address and subaddress, and moves files through binary
 * readers and writers. It also stops and restarts background communication for a client object.
 * Each operation returns a CommunicationResult. The overloads that take an engineering device
 * object name the target device explicitly.
 */
using System;
using System.IO;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IDeviceCommunication : IAdapterService
    {
        CommunicationResult ReadParameter(int parameterAddress, int parameterSubaddress);

        /// <summary>
        /// The Type argument goes with the untyped value being written.
        /// </summary>
        CommunicationResult WriteParameter(int parameterAddress, int parameterSubaddress, object value, Type type);

        CommunicationResult ReadParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress);

        CommunicationResult WriteParameter(object engineeringDevice, int parameterAddress, int parameterSubaddress, object value, Type type);

        /// <summary>
        /// DownloadFile reads from the given reader and takes a separate length; UploadFile writes
        /// into the given writer.
        /// </summary>
        CommunicationResult DownloadFile(string filePath, BinaryReader reader, int length);

        CommunicationResult UploadFile(string filePath, BinaryWriter writer);

        CommunicationResult DeleteFile(string filePath);

        /// <summary>
        /// The stop and restart calls both take a client object.
        /// </summary>
        CommunicationResult StopBackgroundCommunication(object client);

        CommunicationResult RestartBackgroundCommunication(object client);
        
        ConnectionState ConnectionState { get; }

        ConnectionState GetConnectionState(object engineeringDevice);
    }
}
