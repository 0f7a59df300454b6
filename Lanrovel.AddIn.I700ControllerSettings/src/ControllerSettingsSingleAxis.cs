using System.Windows.Forms;
using System.ComponentModel;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.GUI.HelpManager;

namespace Lanrovel.AddIn.I700ControllerSettings
{
    ///<summary>
    ///  Graphical User Interface for controller settings of i700 servo controller
    ///</summary>
    [HelpContextType(HelpTargetContext.EngineeringGeneral)]
    [HelpDialogReferenceName("HI_00000002")]
    public class ControllerSettingsSingleAxis : BasicDialogHelpControl, IAddInControl
    {
        /// <summary>
        /// The only axis; it uses offset 0.
        /// </summary>
        private ControllerSettingsBaseControl baseControl1;

        /// <summary>
        /// The flag is stored in Initialize and is not read anywhere in this class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private bool isDoubleAxis;

        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  Initializes a new instance of the <see cref="ControllerSettingsSingleAxis"/> class.
        ///</summary>
        public ControllerSettingsSingleAxis()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  Initializes the components.
        ///</summary>
        ///<param name="addInControlDescription">
        ///  IAddInControl Description value.
        ///</param>
        ///<param name="device">
        ///  IDevice device.
        ///</param>
        ///<param name="doubleAxis">
        ///  Is the controller double axis.
        ///</param>
        public void Initialize(IAddInControlDescription addInControlDescription, IDevice device, bool doubleAxis)
        {
            ITracing trace = SystemManager.GetTracing(this);

            trace.Info("Starts ControllerSettings for i700");

            this.AddInControlDescription = addInControlDescription;
            isDoubleAxis = doubleAxis;

            var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
            this.HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

            //setup first axis
            baseControl1 = new ControllerSettingsBaseControl();
            // Offset 0: a single-axis drive uses the parameter indexes unchanged.
            baseControl1.Initialize(device, 0);

            baseControl1.Dock = DockStyle.Fill;
            // There are no tabs here; the axis control fills the whole page.
            this.Controls.Add(baseControl1);

          
            trace.Info("Pages loaded for ControllerSettings for i700");
        }

        /// <summary>
        /// AddInControl for IAddInControl interface.
        /// </summary>   
        public Control AddInControl
        {
            get { return this; }
        }

        /// <summary>
        /// AddInControlDescription for IAddInControl interface.
        /// </summary>
        public IAddInControlDescription AddInControlDescription { get; private set; }

        /// <summary>
        /// Called, when the AddInControl is hidden.
        /// Stops online communication.
        /// </summary>
        public void OnHideAddInControl()
        {
            // Null until Initialize has run, so hiding before Initialize does nothing.
            if (baseControl1 != null)
            {
                baseControl1.StopOnlineCommunication();
            }

        }

        /// <summary>
        /// Called, when the AddInControl is shown. 
        /// Starts online communication.
        /// </summary>
        /// <remarks>
        /// Called from AddInHostForm.OnShownAddInControl().
        /// </remarks>
        public void OnShowAddInControl()
        {
            // With one axis there is no tab to check, so showing the page always starts reading
            // once Initialize has run.
            if(baseControl1 != null)
            {
                baseControl1.StartOnlineCommunication();
                // Called after StartOnlineCommunication, in the same order as the double-axis
                // page.
                baseControl1.InitializeMode();
            }
        }

        #region Component Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSettingsSingleAxis));
            this.SuspendLayout();
            // 
            // ControllerSettingsSingleAxis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.DoubleBuffered = true;
            this.Name = "ControllerSettingsSingleAxis";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
