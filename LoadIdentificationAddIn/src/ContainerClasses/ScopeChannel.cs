/*
 * Describes one scope channel as four integer properties, none of them checked.
 */
using System;

namespace LoadIdentificationAddIn.ContainerClasses
{
    /// <summary>
    /// Stores the channels of the scope
    /// </summary>
    public class ScopeChannel
    {
        public Int32 Source { get; set; }
        public Int32 Type { get; set; }
        public Int32 Segment { get; set; }
        public Int32 Offset { get; set; }

        public ScopeChannel()
        { }

        public override string ToString()
        {
            // Type is printed in hexadecimal while the other fields stay decimal, e.g. a Type of
            // 26 appears as 1A.
            return String.Format("Source: {0}. Type: {1}. Segment: {2}. Offset: {3}.", Source, Type.ToString("X"), Segment, Offset);
        }
    }
}
