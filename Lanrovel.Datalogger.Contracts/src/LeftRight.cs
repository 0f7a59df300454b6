namespace Lanrovel.Datalogger.Contracts.Model
{
    #region LeftRight Enum

    /// <summary>
    /// Slider side to set.
    /// </summary>
    public enum LeftRight
    {
        /// <summary>
        /// Set Left Slider
        /// </summary>
        SetLeft,
        /// <summary>
        /// Set Right Slider
        /// </summary>
        SetRight,
        Left = SetLeft, Right = SetRight
    }

    #endregion
}
