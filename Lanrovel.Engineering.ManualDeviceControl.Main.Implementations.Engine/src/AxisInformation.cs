namespace Lanrovel.Engineering.ManualDeviceControl.Main.Implementations.Engine
{
    using Main.Services.Contracts;

    /// <summary>
    /// Provides information about an axis.
    /// </summary>
    /// <seealso cref="IAxisInformation" />
    internal class AxisInformation : IAxisInformation
    {
        /// <summary>
        /// Stores the values unchanged; no range check is made, so any number the strategy reports
        /// is kept as given.
        /// </summary>
        public AxisInformation(int number, string name)
        {
            this.Number = number;
            // The name is used as the display name as is and may be null if the strategy supplies
            // none.
            this.DisplayName = name;
        }

        #region IAxisInformation Members

        /// <summary>
        /// Gets a human-readable display name for the item that can be presented to end users.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the number of the axis.
        /// Count of axes starts by 0.
        /// => 1 => Axis 1
        /// => 2 => Axis 2
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public int Number { get; }

        #endregion
    }
}
