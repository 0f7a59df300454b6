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

        /// <summary>
        /// Checks a file read from the device whose last four bytes hold the CRC-32 (IEEE,
        /// little-endian) of the bytes before them.
        /// </summary>
        public static bool ValidateCrc32(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return false;
            }

            var crc = 0xFFFFFFFFu;
            for (var index = 0; index < data.Length - 4; index++)
            {
                crc ^= data[index];
                for (var bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return ~crc == System.BitConverter.ToUInt32(data, data.Length - 4);
        }
    }
}
