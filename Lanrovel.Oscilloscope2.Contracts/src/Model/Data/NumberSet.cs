namespace Lanrovel.Oscilloscope2.Contracts.Model.Data
{
    /// <summary>
    /// The names of the number sets, as their ToString gives them.
    /// </summary>
    public enum NumberSet
    {
        BOOL
    }
}
