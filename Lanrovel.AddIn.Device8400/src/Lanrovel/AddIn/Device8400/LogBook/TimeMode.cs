namespace Lanrovel.AddIn.Device8400
{
    /// <summary>
    /// How the logbook shows an entry's time: as the device's operating time, relative to a chosen
    /// entry's time, or as the distance to the neighbouring row.
    /// </summary>
    public enum TimeMode
    {
        Absolute,
        RelativeToTimeBase,
        RelativeToPreviousRow,
    }
}
