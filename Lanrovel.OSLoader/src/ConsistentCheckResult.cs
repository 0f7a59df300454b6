namespace Lanrovel.OSLoader
{
    /// <summary>
    /// Whether firmware and device go together; if not, the failed check with the device's value
    /// and the one the firmware expects, where they are known.
    /// </summary>
    public class ConsistentCheckResult
    {
        internal ConsistentCheckResult(bool consistent)
        {
            this.Consistent = consistent;
        }

        internal ConsistentCheckResult(CodeCheckErrors error)
            : this(error, null, null)
        {
        }

        internal ConsistentCheckResult(CodeCheckErrors error, string deviceValue, string expectedValue)
        {
            this.Error = error;
            this.DeviceValue = deviceValue;
            this.ExpectedValue = expectedValue;
        }

        public bool Consistent { get; }

        internal CodeCheckErrors Error { get; }

        public string DeviceValue { get; }

        public string ExpectedValue { get; }
    }
}
