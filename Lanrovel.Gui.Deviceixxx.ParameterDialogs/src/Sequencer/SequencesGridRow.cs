using System;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    /// <summary>
    /// Represents the row of the sequencer.
    /// </summary>
    public class SequencesGridRow
    {
        /// <summary>
        /// Eight slots are allocated here, against nine in the segments row. The two arrays start
        /// the same length, with every element null, and an index into one matches the same index
        /// in the other.
        /// </summary>
        public SequencesGridRow()
        {
            // Assigning through the setter can replace this array with one of another length or
            // with null.
            ParameterSequences = new IParameter[8];
            ParameterValuesSequences = new IParameterValue[8];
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
        /// Gets or sets the parameters array.
        /// </summary>
        public IParameter[] ParameterSequences {get;set;}

        /// <summary>
        /// Gets or sets the parameters value array.
        /// </summary>
        public IParameterValue[] ParameterValuesSequences { get; set; }
    }
}
