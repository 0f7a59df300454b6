namespace Lanrovel.Datalogger.Contracts.Model
{
    #region TriggerEdge

    /// <summary>
    /// The supported trigger edges.
    /// </summary>
    public enum TriggerEdge
    {
        /// <summary>
        /// ForceTrig
        /// </summary>
        ForceTrig = 0,

        /// <summary>
        /// LowHigh
        /// </summary>
        LowHigh = 1,

        /// <summary>
        /// HighLow
        /// </summary>
        HighLow = 2,

        /// <summary>
        /// Changing
        /// </summary>
        Changing = 3,

        /// <summary>
        /// Off
        /// </summary>
        Off = 0xFF,
        None = ForceTrig, Rising = LowHigh, RisingEdge = LowHigh, PosEdge = LowHigh, Falling = HighLow, FallingEdge = HighLow, NegEdge = HighLow, Both = Changing, SignChange = Changing, ChangeEdge = Changing
    }

    #endregion
}
