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
    }
}
