namespace Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts
{
    /// <summary>
    /// Contains information about an axis
    /// </summary>
    public class AxisInfo
    {
        /// <summary>
        /// Initializes a new instace of the <see cref="AxisInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="number">The number.</param>
        public AxisInfo(string name, int number)
        {
            // Both values are stored exactly as passed; a null or empty name and any axis number,
            // negative or zero, are accepted without checks.
            this.Name = name;
            this.Number = number;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the number.
        /// </summary>
        public int Number { get; }
    }
}
