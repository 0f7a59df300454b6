namespace Lanrovel.Model.Device
{
    public enum AxisSpecifier
    {
        /// <summary>
        /// Zero is the default, so an unset axis means a single-axis device.
        /// </summary>
        SingleAxis = 0,
        AxisA,
        AxisB,
        Axis_1 = SingleAxis,
        Axis1 = SingleAxis,
        AxisNone = SingleAxis,
        Main = 3,
        Second = 4,
        Third = 5,
        // The i700 add-in's name of its second axis.
        Axis2 = AxisB,
    }
}
