/*
 * One trigger source: its type, channel number, variable and edge, with the trigger level readable
 * and settable in both internal and user units, and an event for property changes.
 */
using System;

namespace Lanrovel.Datalogger.Contracts.Model.Specification
{
    public interface ITriggerSource 
    {
        TriggerType TriggerType { get; }
        int ChannelNumber { get; }
        Type SystemMappedDataType { get; }
        double TriggerValueIntern { get; set; }
        double TriggerValueUser { get; set; }
        TriggerEdge TriggerEdge { get; set; }
        event EventHandler<EventArgs> TriggerSourcePropertiesChanged;
        Lanrovel.Datalogger.Contracts.Model.DomainModel.IVariable Variable { get; }               
    }
}
