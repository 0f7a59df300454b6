namespace LoadIdentificationAddIn
{
    /// <summary>
    /// The axes of a double-axis drive, as SetAxis takes them (axis B's parameters lie 0x800 above axis A's).
    /// </summary>
    public static class Axis
    {
        public const int AxisA = 0;
        public const int AxisB = 1;
    }
}
