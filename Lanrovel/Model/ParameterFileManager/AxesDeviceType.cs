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

        DoubleAxes = DoubleAxis,

        /// <summary>A device with a single axis.</summary>
        SingleAxisDevice,

        /// <summary>A task-based device (double axis): its parameters are saved for the axis chosen.</summary>
        TaskBasedAxis = DoubleAxis,

        /// <summary>A basic device, which has no axis to choose.</summary>
        BasicDevice = SingleAxisDevice,

        Single = SingleAxisDevice,

        SingleDrive = SingleAxisDevice,

        /// <summary>The i700 add-in's name of a device with a single axis.</summary>
        SingleAxis = SingleAxisDevice,
    }
}
