/*
 * Declares the host-side read of device parameters. A single read returns one ErrorInfo, a batch
 * read returns a dictionary holding an ErrorInfo for each IParameter key, and SetParametersOffline
 * returns nothing. ICommunicationService declares the same three signatures.
 */
namespace Lanrovel.Datalogger.Contracts.Adapters
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// Reads parameters from a device through the host program's communication.
    /// </summary>
    public interface IDeviceCommunicationAdapter
    {
        ErrorInfo ReadParameter(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, IParameter parameter);

        Dictionary<IParameter, ErrorInfo> ReadParameters(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters);

        void SetParametersOffline(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters);
    }
}
