namespace Lanrovel.Setup.Frame.Gui.Content.DenyOldInfo
{
    using Lanrovel.Setup.Frame.Contracts;
    using Lanrovel.Setup.Frame.Contracts.EventArguments;

    using Prism.Mvvm;

    /// <summary>
    /// The deny old install view model.
    /// </summary>
    public class DenyOldInstallViewModel : BindableBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DenyOldInstallViewModel"/> class.
        /// </summary>
        /// <param name="controller">
        /// The controller.
        /// </param>
        /// <param name="versionHelper">
        /// The version helper.
        /// </param>
        public DenyOldInstallViewModel(ISetupController controller, IVersionHelper versionHelper)
        {
            // Both may be null, as the mockup passes null; the properties fall back to formatting
            // a null argument.
            this.controller = controller;
            // Header formats the middle part of the display version, while SubHeader formats the
            // product title; both use format strings from TextData.
            this.versionHelper = versionHelper;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the header.
        /// </summary>
        public virtual string Header => string.Format(TextData.Header, this.versionHelper?.GetDisplayVersion(this.controller).Middle);

        /// <summary>
        /// Gets the sub header.
        /// </summary>
        public virtual string SubHeader => string.Format(TextData.SubHeader, this.controller?.Messages?.ProductTitle);

        #endregion

        #region Fields

        /// <summary>
        /// The setup controller.
        /// </summary>
        private readonly ISetupController controller;

        /// <summary>
        /// The version helper.
        /// </summary>
        private readonly IVersionHelper versionHelper;

        #endregion
    }
}
