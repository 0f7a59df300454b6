namespace Lanrovel.Setup.Frame.Gui.Content.Finish
{
    using Lanrovel.Setup.Frame.Contracts;

    /// <summary>
    /// The finish view model mockup.
    /// </summary>
    internal class FinishViewModelMockup : FinishViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FinishViewModelMockup"/> class.
        /// </summary>
        public FinishViewModelMockup():base(null, null, null)
        {
            // Both flags are set so the designer shows the error and warning states together.
            this.Health = ProgressHealth.ErrorsOccurrred | ProgressHealth.WarningsOccurrred;
        }

        /// <summary>
        /// Gets the go bye message.
        /// </summary>
        public override string GoodByeMessage => "You can start EASY-Starter like any other Lanrovel engineering tool from the EASY Navigator.During the installation the Packet-Manager was be called to check if new packages are available. Packages contain device descriptions, device firmware, aids and other engineering tool independent data.";

        /// <summary>
        /// Gets the log entries.
        /// </summary>
        public override LogEntry[] LogEntries => new[]
                                                      {

            
                                                      new LogEntry("Time what is time", null, LogLevelType.Debug), new LogEntry("Time what is time", null, LogLevelType.Error), new LogEntry("Time what is time", null, LogLevelType.Warning), new LogEntry("Time what is time", null, LogLevelType.Debug), new LogEntry("Time what is time", null, LogLevelType.Debug) };

        /// <summary>
        /// Gets a value indicating whether show good bye.
        /// </summary>
        public override bool ShowGoodBye => true;

        /// <summary>
        /// Gets a value indicating whether show log links.
        /// </summary>
        public override bool ShowLogLinks => true;
    }
}
