namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.CanOpen {
    /// <summary>
    ///   Device state.
    /// </summary>
    public enum DeviceState {
        /// <summary>
        ///   State unknwon.
        /// </summary>
        Unknown,
        /// <summary>
        ///   Error.
        /// </summary>
        Error,
        /// <summary>
        ///   Offline mode.
        /// </summary>
        Offline,
        /// <summary>
        ///   Online mode
        /// </summary>
        Online
    }
}
