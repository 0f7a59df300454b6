namespace Lanrovel.Setup.Frame.Gui.Content.DenyOldInfo
{
    using Lanrovel.Setup.Frame.Contracts;
    using Lanrovel.Setup.Frame.Contracts.EventArguments;

    /// <summary>
    /// The deny old install view model mockup.
    /// </summary>
    public class DenyOldInstallViewModelMockup1 : DenyOldInstallViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DenyOldInstallViewModelMockup1"/> class.
        /// </summary>
        public DenyOldInstallViewModelMockup1()
            : base(null, null)
        {
        }

        /// <summary>
        /// Gets the header.
        /// </summary>
        public override string Header => string.Format(TextData.Header, "1.2.3.4");

        /// <summary>
        /// Gets the sub header.
        /// </summary>
        public override string SubHeader => string.Format(TextData.SubHeader, "My Super Software");
    }
}
