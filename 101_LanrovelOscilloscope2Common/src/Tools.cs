using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Common
{
    /// <summary>
    /// Helpers shared by the tools.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// Sets the trigger's set point, the value shown to the user, from its raw trigger value:
        /// scaled by the trigger's channel or signal source where that is scalable, and rounded to
        /// the given number of decimal places.
        /// </summary>
        public static void InitializeTriggerSetPointValue(IToolBase toolBase, ITriggerWithValue trigger, int digits = 3)
        {
            if (trigger?.TriggerValue == null)
            {
                return;
            }

            var signalSource = (trigger as IChannelTrigger)?.TriggerChannel?.SignalSource ?? (trigger as ISignalSourceTrigger)?.SignalSource;
            var setPoint = signalSource is IScaled scaled ? scaled.Scale(trigger.TriggerValue) : trigger.TriggerValue;
            trigger.TriggerSetPointValue = setPoint.NumberSet.IsFloat ? Math.Round(setPoint, digits) : setPoint;
        }
    }
}
