/*
 * Declares the service-level read of channel parameters with exactly the signatures of
 * IDeviceCommunicationAdapter, so an implementation can pass each call straight through; a batch
 * read gives one ErrorInfo per parameter, keyed by IParameter.
 */
namespace Lanrovel.Datalogger.Contracts.Services
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Lanrovel.Datalogger.Contracts.Model.DomainModel;

    /// <summary>
    /// Reads the channels' parameters from a device.
    /// </summary>
    public interface ICommunicationService
    {
        ErrorInfo ReadParameter(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, IParameter parameter);

        Dictionary<IParameter, ErrorInfo> ReadParameters(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters);

        void SetParametersOffline(string deviceDisplayName, string deviceId, IDeviceIdentity deviceReferenceId, ReadOnlyCollection<IParameter> parameters);
    }
}
