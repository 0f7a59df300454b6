/*
 * Reads a device's safety parameter set version as one byte from code 15016, subindex 0, through
 * the injected parameter communication. It returns the value as an int, or null when it cannot be
 * read. Device must be set before the call.
 */
using System;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering.StrategyLibrary;
using Lanrovel.SystemFacade.Parameter;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.Safety;
using Unity;

namespace Lanrovel.Engineering.StrategyLibrary.SafetyParameterset
{
    internal class SafetyParametersetSM30x : ISafetyParametersetStrategy, IDeviceStrategy
    {
        #region Dependencies

        [Dependency]
        public IParameterCommunication ParameterCommunication { get; set; }

        #endregion
        #region ISafetyParametersetStrategy Members

        public int? ReadSafetyParametersetVersion()
        {
            try
            {
                IResult<ParameterId, byte> version = ParameterCommunication.ReadByte(Device, new CodeId(15016, 0));
                // A null result, an error result and any exception (caught below) all yield null,
                // so callers cannot tell these cases apart.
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
