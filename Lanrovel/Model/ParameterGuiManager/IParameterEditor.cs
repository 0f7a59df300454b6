namespace Lanrovel.Model.ParameterGuiManager
{
    using System.Windows.Forms;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// An editor a parameter control opens for its parameter.
    /// </summary>
    public interface IParameterEditor
    {
        /// <summary>
        /// Gets or sets the notification that receives the results of the editor's writes.
        /// </summary>
        IParameterResultNotification ParameterResultNotification { get; set; }

        /// <summary>
        /// Starts the editor on a parameter and the value it shows first.
        /// </summary>
        void Initialize(IParameter parameter, IParameterValue initialValue);

        DialogResult ShowDialog(IWin32Window owner);
    }
}
