/*
 * Reports the STO state of two axes for a device by reading index 0x6041 subindex 0 as axis A and
 * index 0x6841 subindex 0 as axis B through the injected parameter manager. Device and
 * ParameterManager must both be set before ReadSTOState is called. Lookups and reads run in the
 * order A then B, and the first of those four steps that yields null ends the call with a result
 * holding a single Unknown entry for that axis. Only when all four succeed are both values decoded
 * by GetSTOState, and the second constructor argument of the result is null in every path.
 */
namespace Lanrovel.Engineering.StrategyLibrary
{
    using System.Collections.Generic;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using Lanrovel.Strategies.Device;
    using Unity;

    [StrategyComponent]
    public class STOStateI6041I6841 : ISTOState
    {
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        public IDevice Device { get; set; }

        /// <summary>
        /// Constant true for every device this strategy is attached to.
        /// </summary>
        public bool HasSTOState { get => true; }

        public ISTOStateResult ReadSTOState()
        {
            Dictionary<AxisSpecifier, STOState> states = new Dictionary<AxisSpecifier, STOState>();

            IParameter parameterI6041 = this.ParameterManager.GetParameter(this.Device, new IndexId(0x6041, 0));
            if (parameterI6041 == null)
            {
                states.Add(AxisSpecifier.AxisA, STOState.Unknown);
                return new STOStateResult(states, null);
            }

            IParameterResult readResultT6041 = this.ParameterManager.Read(parameterI6041);
            if (readResultT6041 == null)
            {
                states.Add(AxisSpecifier.AxisA, STOState.Unknown);
                return new STOStateResult(states, null);
            }

            IParameter parameterI6841 = this.ParameterManager.GetParameter(this.Device, new IndexId(0x6841, 0));
            // Reached only after axis A was read successfully, yet this early return carries just
            // the AxisB entry, so axis A's value is not reported.
            if (parameterI6841 == null)
            {
                states.Add(AxisSpecifier.AxisB, STOState.Unknown);
                return new STOStateResult(states, null);
            }

            IParameterResult readResultI6841 = this.ParameterManager.Read(parameterI6841);
            if (readResultI6841 == null)
            {
                states.Add(AxisSpecifier.AxisB, STOState.Unknown);
                return new STOStateResult(states, null);
            }

            // A new dictionary replaces the earlier one, which is still empty whenever control
            // reaches this point.
            states = new Dictionary<AxisSpecifier, STOState>();
            states.Add(AxisSpecifier.AxisA, this.GetSTOState(readResultT6041.ParameterValue.DeviceValue, readResultT6041.ParameterValue.IsVerified));
            states.Add(AxisSpecifier.AxisB, this.GetSTOState(readResultI6841.ParameterValue.DeviceValue, readResultI6841.ParameterValue.IsVerified));

            return new STOStateResult(states, null);
        }

        /// <summary>
        /// The value is converted to UInt16 and bit 15 (0x8000) is tested, for example 0x8237 gives
        /// Activated and 0x0237 gives Deactivated. An unverified value is treated as Activated
        /// whatever its bits, and a number outside 0 to 65535 makes Convert.ToUInt16 throw
        /// OverflowException.
        /// </summary>
        private STOState GetSTOState(object value, bool isVerified)
        {
            if (((System.Convert.ToUInt16(value, CultureSettings.RegionalSettings) & 0x8000) != 0) || (!isVerified))
            {
                return STOState.Activated;
            }
                    
            return STOState.Deactivated;
        }
    }    
}
