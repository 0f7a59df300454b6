namespace Lanrovel.AddIn.Device8400
{
    using System;
    using System.Collections.Generic;
    using DorsaVo;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// The layout of a device's logbook entries (written for the build from its callers and the 8400
    /// strategy library's logbook): how many entries its ring buffer holds and which trace values follow
    /// each entry (C164 normed values, then C163 digital values).
    /// </summary>
    public class LogBookSetting
    {
        private static readonly Version HighLineVersionV4 = new Version(4, 0, 0, 0);

        public LogBookSetting(IDevice device, LXDDevice lxdDevice, IParameterManager parameterManager)
        {
            var identification = lxdDevice?.Identity?.LanrovelSoftwareIdentification;
            if (device == null || identification == null)
            {
                return;
            }

            this.TraceItemTypes.Add(new TraceItemType("Normed100", 1, 164));
            this.TraceItemTypes.Add(new TraceItemType("Bool", 2, 163));
            var encodedType = identification.EncodedType;
            var smallBuffer = encodedType.StartsWith("E84AFGSC", StringComparison.Ordinal) || encodedType.StartsWith("E84DFGSL", StringComparison.Ordinal)
                || (encodedType.StartsWith("E84AFGHC", StringComparison.Ordinal) && identification.TypedVersion <= HighLineVersionV4);
            this.MaxRingBufferItems = smallBuffer ? 14 : 50;
        }

        /// <summary>Gets the number of entries the device's ring buffer holds (0 while no description is known).</summary>
        public int MaxRingBufferItems { get; }

        /// <summary>Gets the trace values of each entry, in the order they follow it.</summary>
        public List<TraceItemType> TraceItemTypes { get; } = new List<TraceItemType>();

        /// <summary>
        /// One kind of trace value: its data type ("Normed100" or "Bool"), how many follow an entry and
        /// the code whose subcodes select their sources.
        /// </summary>
        public class TraceItemType
        {
            private readonly string type;

            public TraceItemType(string type, int count, int code)
            {
                this.type = type;
                this.Count = count;
                this.Code = code;
            }

            public int Count { get; }

            public int Code { get; }

            /// <summary>Gets the data type's name.</summary>
            public new string GetType() => this.type;
        }
    }
}
