using System.Windows.Controls;

namespace Lanrovel.SafetyParameterEditor.Views
{
    public partial class InitializationErrorControl : UserControl
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="InitializationErrorControl" /> class.
        /// </summary>
        /// <param name="initializationError"> The initialization error. </param>
        public InitializationErrorControl(string initializationError)
        {
            this.InitializeComponent();
            // The message is shown as given. A null or empty string leaves the panel blank.
            this.ErrorText.Text = initializationError;
        }
    }
}
