/*
 * Reads a device's safety parameter set version as an unsigned 16-bit value from index 8468,
 * subindex 1. It returns the value as an int, or null when the read fails. Unlike the SM30x
 * variant, this class is public and marked as a strategy component.
 */
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.Safety;
using Unity;
using System;

namespace Lanrovel.Engineering.StrategyLibrary.SafetyParameterset
{
    [StrategyComponent]
    public class SafetyParametersetiSeries : ISafetyParametersetStrategy, IDeviceStrategy
    {
        #region Dependencies

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        #endregion

        #region ISafetyParametersetStrategy Members

        public int? ReadSafetyParametersetVersion()
        {
            IResult<ParameterId, ushort> version;
            try
            {
                version = ParameterCommunication.ReadUShort(Device, new IndexId(8468, 1));
                // A null result, an error result and any thrown exception (see catch below) all
                // map to null; a ushort always fits in an int.
                if (version != null && !version.HasError)
                {
                    return Convert.ToInt32(version.ResultObject);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region IDeviceStrategy Members

        public IDevice Device { get; set; }

        #endregion
    }
}
