using System;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// Represents the row of the sequencer.
    /// </summary>
    public class SegmentsGridRow
    {
        /// <summary>
        /// Nine slots are allocated here, while the sequences row allocates eight. Both arrays
        /// start with every element null and the same length, so a column index reads from one
        /// array and writes to the other at the same position.
        /// </summary>
        public SegmentsGridRow()
        {
            // A setter may replace this array with one of another length or with null, so the
            // nine-slot size holds only until it is replaced.
            ParameterSequences = new IParameter[9];
            ParameterValuesSequences = new IParameterValue[9];
        }

        /// <summary>
        /// Gets or sets the row index.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the row description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the unit.
        /// </summary>
        public string Unit { get; set; }

        /// <summary>
        /// Gets or sets the parameters array.
        /// </summary>
        public IParameter[] ParameterSequences {get;set;}

        /// <summary>
        /// Gets or sets the parameters value array.
        /// </summary>
        public IParameterValue[] ParameterValuesSequences { get; set; }
    }
}
