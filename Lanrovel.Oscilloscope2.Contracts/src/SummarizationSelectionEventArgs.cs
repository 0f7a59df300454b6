using System;

namespace Lanrovel.Oscilloscope2.Contracts
{
    /// <summary>
    /// Supplies an event data class which is used in the CurveSettings panel to indicate that the SummarizationMethod setting has been changed. 
    /// </summary> 
    public class SummarizationSelectionEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction, so every handler of one change sees the same selected method.
        /// </summary>
        public SummarizationMethod SummarizationMethod { get; }

        /// <summary>
        /// The method is taken as given; no check is made that it is one of the declared enum
        /// members.
        /// </summary>
        public SummarizationSelectionEventArgs(SummarizationMethod summarizationMethod)
        {
            SummarizationMethod = summarizationMethod;
        }
    }
}
