/*
 * Contract for drivers: Initialize and Shutdown frame a driver's life, and Scan reports connection
 * strings in ScanResult.Connections. Connect and Disconnect take such a string, and parameters are
 * read or written singly or in batches. Each call returns a DriverResult-based status.
 */
using System.Collections.Generic;
using Soltano.Logger.Contracts;

namespace Soltano.Driver.Contracts
{
    /// <summary>
    /// Defines the <see cref="IDriver" />
    /// </summary>
    public interface IDriver
    { 
        string Name { get; }
        string Id { get; }

        DriverResult Initialize();
        void Shutdown();

        uint MonitoringReadCycle { get; }
        ScanResult Scan(string configData);
        DriverResult Connect(string connection, string configData);
        DriverResult Disconnect(string connection);
        ReadParameterResult ReadParameter(Parameter parameter);
        ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters);
        WriteParameterResult WriteParameter(Parameter parameter, object data);
        WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter);
        void InitLog(ISoltanoLog log, ISoltanoLogSvc logSvc);
    }
}
