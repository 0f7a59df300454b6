namespace Lanrovel.Model.ApplicationLogic
{
    /// <summary>
    /// Defines the device name's layout.
    /// </summary>
    public enum DeviceNameLayout
    {
        /// <summary>
        /// Use the default layout
        /// </summary>
        Default,

        /// <summary>
        /// Only use device name.
        /// </summary>
        Name,

        /// <summary>
        /// Use format <code>[Type] Name</code>.
        /// </summary>
        TypeAndName,

        /// <summary>
        /// Only use the type designation.
        /// </summary>
        TypeDesignationOnly,

        /// <summary>
        /// The offline frame's name for <see cref="TypeAndName"/>: the product name, then the device name.
        /// </summary>
        Productname = TypeAndName,

        /// <summary>
        /// The offline frame's name for <see cref="Name"/>: the device name alone.
        /// </summary>
        Invariant = Name
    }
}
// End of File
