namespace Lanrovel.Datalogger.Contracts.Model.DomainModel
{
    /// <summary>
    /// Device-specific codes start at 10 and each later member counts on by one, so inserting a
    /// member shifts the value of every member after it.
    /// </summary>
    public enum ErrorId
    {
        /// <summary> No error. </summary>
        NoError,

        // specific DataLogger errors

        /// <summary> Specification load error. </summary>
        SpecificationLoadError = 10,

        /// <summary> Parameter validation failed. </summary>
        ValidationFailed,

        /// <summary> Invalid parameter. </summary>
        InvalidParameter,

        /// <summary> No response to command. </summary>
        NoResponseToCommand,

        /// <summary> Error in reading the parameter. </summary>
        ErrorInReading,

        ///<summary>module mismatch error for Portal module check</summary>
        ModuleMismatched,

        ///<summary>invalid trigger configuration</summary>
        InvalidTriggerConfiguration,

        ///<summary>Product has invalid/not supported product type.</summary>
        InvalidProductType,

        ///<summary>Read Error.</summary>
        FatalReadError,
    }
}
