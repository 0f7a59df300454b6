namespace Lanrovel.ParameterDialogs.Devicei900.Motion
{
    using Lanrovel.Gui.ParameterDialogs;

    public partial class ManualJogControlVM : ParameterDialogBase
    {
        #region Constructor
        /// <summary>   Initializes a new instance of the Lanrovel.ParameterDialogs.Devicei900.Motion.ManualJogControlVM class. </summary>
        public ManualJogControlVM()
        {
            // Builds the jog fields, diagrams and an LED for bit 21 of I500C:5.
            this.InitializeComponent();
        }
        #endregion
    }
}
