namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The axis of a two-axis device whose parameters a parameter file's download writes.
    /// </summary>
    public enum ParameterAxis
    {
        All,
        Axis1,
        Axis2
    }
}
