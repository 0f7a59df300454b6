namespace Lanrovel.Oscilloscope2.Contracts
{
    /// <summary>
    /// Defines if both methods (DeltaY and Root Mean Square) are used to calculate the y-axis scalings.
    /// If the selection requires settings for all channels at the same time, the settings shall be applied to all channels at once.
    /// If the selection requires adjustment of setttings, the the settings of the channels are adjusted.
    /// Until now, the method must be global and channel related settings are not used.
    /// </summary>
    public enum SummarizationMethod
    {
        /// <summary>
        /// The DeltaY method is to using the DeltaY values of the channel to get the y-axis scalings with the delta values.
        /// </summary>
        DeltaY,
        /// <summary>
        /// The RootMeanSquare method is to use the RootMeanSquare values of the curve to get the y-axis scalings with the delta values.
        /// </summary>
        RootMeanSquare,
        // The spellings of the views and presenters: the values at the cursors, or accumulated
        // between them.
        StaticValues = DeltaY,
        Difference = DeltaY,
        Accumulated = RootMeanSquare,
    }
}
