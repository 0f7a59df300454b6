namespace Lanrovel.Model.ParameterFileManager
{
    /// <summary>
    /// The axes a parameter-set file describes.
    /// </summary>
    public enum AxesDeviceType
    {
        /// <summary>No axes type is known.</summary>
        None,

        /// <summary>One axis, or one axis of a multi-axis device.</summary>
        Slave,

        /// <summary>Both axes of a double-axis device.</summary>
        DoubleAxis,

        /// <summary>A device with a single axis.</summary>
        SingleAxisDevice,

        Single = SingleAxisDevice,

        SingleDrive = SingleAxisDevice,
    }
}
