/*
 * Trigger settings: a delay given in two forms, the trigger sources keyed by a byte number, and a
 * changed flag, with separate events for source, delay and property changes; clipboard support
 * comes from the base interface.
 */
using System;
using System.Collections.Generic;

namespace Lanrovel.Datalogger.Contracts.Model.Specification
{
    public interface ITriggerSpecifications : Lanrovel.Datalogger.Contracts.Model.Application.IClipboardData
    {
        event EventHandler<PropertyChangedEventArgs> TriggerSourceChanged;
        event EventHandler<PropertyChangedEventArgs> TriggerDelayChanged;
        event EventHandler<PropertyChangedEventArgs> TriggerPropertiesChanged;

        int TriggerDelay { get; set; }
        long TriggerDelayPoint { get; set; }
        /// <summary>
        /// Keyed by the same trigger source number that the get, add and update methods take.
        /// </summary>
        Dictionary<byte, ITriggerSource> TriggerSources { get; }
        bool IsTriggerSpecificationChanged { get; set; }

        ITriggerSource GetTriggerSource(byte triggerSourceNumber);
        void AddTriggerSource(byte triggerSourceNumber, ITriggerSource triggerSource);
        void UpdateTriggerSource(byte triggerSourceNumber, ITriggerSource triggerSource);
    }
}
