/*
 * Groups the sampling and trigger settings that IIdentificationDevice's scope setup methods take
 * as their first argument.
 */
using System;

namespace LoadIdentificationAddIn.ContainerClasses
{
    public class ScopeSettings
    {
        public Double SampleRate { get; set; }
        public Int32 SampleCount { get; set; }
        public Int32 TriggerMode { get; set; }
        public Int32 TriggerChannel { get; set; }
        public Double TriggerLevel { get; set; }
        public Int32 TriggerDelay { get; set; }

        public ScopeSettings()
        { }

        public override string ToString()
        {
            // Only rate and count reach the text; the four trigger properties are not printed.
            return String.Format("Sample rate: {0}µs. Sample count: {1}.", SampleRate, SampleCount);
        }

    }
}
