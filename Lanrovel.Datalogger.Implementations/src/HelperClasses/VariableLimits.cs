namespace Lanrovel.Datalogger.Implementations.Adapters.HelperClasses
{
    /// <summary>
    /// The range of raw values a data type holds.
    /// </summary>
    public struct VariableLimits
    {
        public VariableLimits(double lowerLimit, double upperLimit)
        {
            this.LowerLimit = lowerLimit;
            this.UpperLimit = upperLimit;
        }

        public double LowerLimit { get; }

        public double UpperLimit { get; }
    }
}
