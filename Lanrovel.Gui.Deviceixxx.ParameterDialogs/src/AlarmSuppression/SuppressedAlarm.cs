namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression
{
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// One row of the alarm suppression table: an entry of 0x285C (10332) and the alarm it suppresses.
    /// </summary>
    public class SuppressedAlarm
    {
        public int Number { get; set; }

        public string Address { get; set; }

        public ParameterId ParameterId { get; set; }

        public uint Value { get; set; }

        public string HexValue { get; set; }

        public string FaultMessage { get; set; }
    }
}
