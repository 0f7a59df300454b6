using System;

namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
    /// <summary>
    /// Carries the oscillogram that a raised event refers to, fixed for the lifetime of the event
    /// data.
    /// </summary>
    public class OscillogramEventArgs : EventArgs
    {
        /// <summary>
        /// Returns the oscillogram which is affected by the event.
        /// </summary>
        public IOscillogram Oscillogram { get; private set; }

        /// <summary>
        /// Constructor of the OscillogramEventArgs object.
        /// </summary>
        public OscillogramEventArgs(IOscillogram oscillogram)
        {
            // Stored as passed, so a null oscillogram reaches handlers unchanged.
            Oscillogram = oscillogram;
        }
    }
}
