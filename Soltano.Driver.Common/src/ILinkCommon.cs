/*
 * Defines the contract for a disposable link: connecting, disconnecting and reconnecting the bus,
 * reading and writing one or many parameters, and sending request frames or receiving response
 * frames within a timeout, each reported as a DriverResult or a type derived from it.
 */
using System;
using System.Collections.Generic;
using Soltano.Driver.Contracts;

namespace Soltano.Driver.Common
{
    public interface ILinkCommon : IDisposable
    {
        uint ReferenceCnt { get; set; }

        ReadParameterResult ReadParameter(Parameter parameter);

        WriteParameterResult WriteParameter(Parameter parameter, object data);

        ReadParametersResult ReadParameters(IEnumerable<Parameter> parameters);

        WriteParametersResult WriteParameters(IDictionary<Parameter, object> valuesPerParameter);

        DriverResult Connect(bool extendSetup);

        DriverResult Disconnect();

        DriverResult ReconnectBus();

        bool IsConnectionError(uint errCode);

        TransmitRqstFrameRes TransmitRqstFrame(byte[] data, int timeout);

        ReceiveRespFrameRes ReceiveRespFrame(uint bufferSize, int timeout);
    }
}
