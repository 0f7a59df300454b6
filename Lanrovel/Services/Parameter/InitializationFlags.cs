using System;

namespace Lanrovel.Services.Parameter
{
    /// <summary>
    /// What the controller settings initialization of a motor sets.
    /// </summary>
    [Flags]
    public enum InitializationFlags
    {
        None = 0,

        /// <summary>
        /// Only the parameters that have no value yet are initialized.
        /// </summary>
        OnlyInitializeMissingParameters = 1,

        /// <summary>The i900 encoder wizard: the controller settings calculated from the chosen encoder.</summary>
        AutoCalc = 2,

        /// <summary>The i900 resolver wizard: the settings set again after the feedback changed.</summary>
        SetAfterChangeEncoderFeedback = 4,
    }
}
