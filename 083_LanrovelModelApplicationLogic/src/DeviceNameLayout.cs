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

        TypeDesignationOnly
    }
}
// End of File
