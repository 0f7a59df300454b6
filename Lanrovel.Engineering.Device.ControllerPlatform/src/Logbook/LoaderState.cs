namespace Lanrovel.Engineering.Device.ControllerPlatform.Logbook
{
	/// <summary>
	/// Defines the state of the logbook loader.
	/// </summary>
	public enum LoaderState
	{
		/// <summary>
		/// Undefined state.
		/// </summary>
		None,

		/// <summary>
		/// Loader is initializing.
		/// </summary>
		Initializing,

		/// <summary>
		/// Device is exporting, loader is reading log data.
		/// </summary>
		Reading,
        
        /// <summary>
        /// Logbook is read successfully.
        /// </summary>
        Finished,

		/// <summary>
		/// Error occurred during the logbook read process.
		/// </summary>
		Failed,

		/// <summary>
		/// Loading was aborted.
		/// </summary>
		Aborted,

		/// <summary>
		/// The strategies' name for <see cref="Initializing"/>.
		/// </summary>
		Connecting = Initializing,

		/// <summary>
		/// The strategies' name for <see cref="Finished"/>.
		/// </summary>
		Ready = Finished
	}
}
