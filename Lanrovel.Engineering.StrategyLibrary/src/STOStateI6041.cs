/*
 * Reads the drive status word at index 0x6041 subindex 0 and reports one safe torque off state
 * under AxisNone. ReadSTOState looks the parameter up through the injected ParameterManager, reads
 * it, and passes the device value and its verification flag to GetSTOState. If the parameter is
 * missing or the read result is null, the state is Unknown. Device must be set before reading.
 */
namespace Lanrovel.Engineering.StrategyLibrary
{
    using System.Collections.Generic;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.Device;
    using Unity;

    /// <summary>
    /// Single-axis variant that reports the state under AxisNone from index 0x6041, subindex 0.
    /// </summary>
    [StrategyComponent]
    public class STOStateI6041 : ISTOState
    {
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        public IDevice Device { get; set; }

        public bool HasSTOState { get => true; }

        public ISTOStateResult ReadSTOState()
        {
            IParameter parameter = this.ParameterManager.GetParameter(this.Device, new IndexId(0x6041, 0));
            // Each path adds exactly one AxisNone entry to this dictionary before returning, and
            // the second STOStateResult argument is always null.
            Dictionary<AxisSpecifier, STOState> states = new Dictionary<AxisSpecifier, STOState>();

            if (parameter == null)
            {
                states.Add(AxisSpecifier.AxisNone, STOState.Unknown);
                return new STOStateResult(states, null);
            }

            IParameterResult readResult = this.ParameterManager.Read(parameter);
            if (readResult == null)
            {
                states.Add(AxisSpecifier.AxisNone, STOState.Unknown);
                return new STOStateResult(states, null);
            }

            states.Add(AxisSpecifier.AxisNone, this.GetSTOState(readResult.ParameterValue.DeviceValue, readResult.ParameterValue.IsVerified));
            return new STOStateResult(states, null);
        }
        /// <summary>
        /// Bit 15 set or an unverified value gives Activated; for example 0x8000 gives Activated
        /// and 0x0001 gives Deactivated if verified.
        /// </summary>
        private STOState GetSTOState(object value, bool isVerified)
        {
            // The value is converted with the regional culture settings before bit 15 is masked.
            if (((System.Convert.ToUInt16(value, CultureSettings.RegionalSettings) & 0x8000) != 0) || (!isVerified))
            {
                return STOState.Activated;
            }

            return STOState.Deactivated;
        }
    }
}
