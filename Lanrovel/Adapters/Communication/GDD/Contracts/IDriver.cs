using System.Collections.Generic;

namespace Lanrovel.Adapters.Communication.GDD.Contracts
{
    /// <summary>
    /// A GDD device driver, loaded by the GDD communication adapter from a driver folder: it
    /// scans for the devices it reaches, connects to them and reads and writes their parameters.
    /// </summary>
    public interface IDriver
    {
        string Name { get; }

        void Initialize();

        void ShutDown();

        IEnumerable<string> Scan();

        ConnectResult Connect(string connectionId);

        void Disconnect(string connectionId);

        IDictionary<string, object> ConnectionProperties(string connectionId);

        ReadParameterResult ReadParameter(ParameterId parameterId);

        IEnumerable<ReadParameterResult> ReadParameters(IEnumerable<ParameterId> parameterIds);

        WriteParameterResult WriteParameter(ParameterId parameterId, object data);

        IEnumerable<WriteParameterResult> WriteParameters(IDictionary<ParameterId, object> parameterValues);
    }
}
