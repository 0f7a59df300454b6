using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A trigger that fires on a system event of the device (message, warning, trip, ...).
    /// </summary>
    internal class SystemEventTrigger : Trigger, ISystemEventTrigger
    {
        public override string DisplayText
        {
            get { return SystemEvent; }
        }

        public string SystemEvent { get; set; }
    }
}
