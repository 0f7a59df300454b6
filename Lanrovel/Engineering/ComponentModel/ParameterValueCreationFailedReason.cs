namespace Lanrovel.Engineering.ComponentModel
{
    /// <summary>
    /// Why no value could be made for a parameter.
    /// </summary>
    public enum ParameterValueCreationFailedReason
    {
        ParameterNotFound,

        /// <summary>The motor commissioning's name of <see cref="ParameterNotFound"/>.</summary>
        NoParameter = ParameterNotFound,

        ParsingFailed,

        NotAvailableInDevice,

        /// <summary>The source value is not initialized or not verified yet.</summary>
        NotInitializedOrVerified,

        /// <summary>The value of an enum or flag parameter does not apply to the device.</summary>
        EnumOrFlagParameterIsNotApplicable,
    }
}
