/*
 * Holds an oscillogram's recording settings as independent settable values; nothing here relates
 * them, so for example ValueCount isn't kept at or below ValueCountMax, nor TimeBase at or below
 * TimeBaseMax.
 */
using System;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    /// <summary>
    /// A snapshot of an oscillogram's recording settings.
    /// </summary>
    internal class OscillogramSetup : IOscillogramSettings
    {
        public ulong SampleRate { get; set; }

        public ulong TimeBase { get; set; }

        public ITrigger Trigger { get; set; }

        public ulong TimeBaseMax { get; set; }

        public uint ValueCount { get; set; }

        public uint ValueCountMax { get; set; }

        public bool IsUploaded { get; set; }

        public DateTime UploadTime { get; set; }
    }
}
