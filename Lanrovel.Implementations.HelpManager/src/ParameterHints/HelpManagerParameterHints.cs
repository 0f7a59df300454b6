namespace Lanrovel.Implementations.HelpManager.ParameterHints
{
    using System.Drawing;
    using System.Windows.Forms;

    using DorsaVo;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.HelpManager.ParameterHints;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// The short help texts of parameters (the help text of the parameter's code or object in its
    /// device's description) and the hint window that shows them near the mouse.
    /// </summary>
    [Component]
    internal class HelpManagerParameterHints : IHelpManagerParameterHints, IComponent
    {
        /// <summary>
        /// The hint window; created on the first show and hidden, not disposed, on close.
        /// </summary>
        private ParameterHintForm hintForm;

        /// <summary>
        /// Starts up.
        /// </summary>
        public void StartUp()
        {
            SystemManager.InjectServices(this);
        }

        /// <summary>
        /// Gets the short help text of a parameter in the UI language; empty when its description
        /// has none.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The help text.</returns>
        public string GetText(IParameter parameter)
        {
            var device = SystemManager.GetService<IParameterManager>().GetDevice(parameter);
            var lxdDevice = device == null ? null : SystemManager.GetService<ILxdDescriptionManager>().GetLxd(device);
            LXDLocalizedElement helpText = null;

            var codeParameter = parameter as ICodeParameter;
            if (codeParameter != null)
            {
                // A record's sub-code has its own help text; the sub-codes of an array share the code's.
                var lxdCode = lxdDevice?.CodeList?.GetCode(codeParameter.Code);
                helpText = lxdCode?.GetRecordSubCode(codeParameter.SubCode)?.HelpTextElement ?? lxdCode?.HelpTextElement;
            }

            var indexParameter = parameter as IIndexParameter;
            if (indexParameter != null)
            {
                var lxdObject = lxdDevice?.ObjectList?.GetObject(indexParameter.Index);
                helpText = lxdObject?.GetRecordSubObject(indexParameter.SubIndex)?.HelpTextElement ?? lxdObject?.HelpTextElement;
            }

            return helpText?.GetLocalizedCDATA(CultureSettings.Language) ?? string.Empty;
        }

        /// <summary>
        /// Shows the hint window with the parameter's help text near the mouse.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void ShowParameterHintHelp(IParameter parameter)
        {
            if (this.hintForm == null || this.hintForm.IsDisposed)
            {
                this.hintForm = new ParameterHintForm();
            }

            this.hintForm.SetHint(parameter.FullName, this.GetText(parameter));
            this.hintForm.Location = Cursor.Position + new Size(16, 16);
            this.hintForm.Show();
        }

        /// <summary>
        /// Shows the parameter's help text in the hint window, if the window is open.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void UpdateParameterHintHelp(IParameter parameter)
        {
            if (this.hintForm != null && this.hintForm.Visible)
            {
                this.hintForm.SetHint(parameter.FullName, this.GetText(parameter));
            }
        }

        /// <summary>
        /// Hides the hint window.
        /// </summary>
        public void CloseParameterHintHelp()
        {
            if (this.hintForm != null && !this.hintForm.IsDisposed)
            {
                this.hintForm.Hide();
            }
        }
    }
}
