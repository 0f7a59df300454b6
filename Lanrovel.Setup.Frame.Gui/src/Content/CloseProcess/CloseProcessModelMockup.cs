namespace Lanrovel.Setup.Frame.Gui.Content.CloseProcess
{
    /// <summary>
    /// The close process view model mockup.
    /// </summary>
    internal class CloseProcessModelMockup : CloseProcessModel
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CloseProcessModelMockup"/> class.
        /// </summary>
        public CloseProcessModelMockup()
            : base(null, null)
        {
            // Together with the overrides below, the designer shows the error text and the process
            // list at once.
            this.ProcessNameDetectionErrorMessage = "An serious error occured";
        }

        /// <summary>
        /// Gets the forbidden process names.
        /// </summary>
        public override string[] ForbiddenProcessNames =>
            new[]
            {
                "ForbiddenProcess 1",
                "ForbiddenProcessName 2"
            };

        /// <summary>
        /// Gets a value indicating whether process name detection error.
        /// </summary>
        public override bool ProcessNameDetectionError
        {
            // Fixed to true and the setter ignores writes, so the getter of the base class cannot
            // reset it.
            get => true;
            protected set
            {
            }
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public override string Message =>
            "Setup cannot be performed while another Lanrovel Engineering Tool is running. Please quit these programs.";

        /// <summary>
        /// Gets a value indicating whether process name detection ok.
        /// </summary>
        public override bool ProcessNameDetectionOk => true;
    }
}
