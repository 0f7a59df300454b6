/*
 * Hosts the controller settings of one or two axes on a tab control, with each axis shown by its
 * own ControllerSettingsBaseControl on its own tab page. Initialize builds both axis controls
 * against the same device, giving the second an index offset of 2048, and it must run before the
 * control is shown. Online communication runs only for the axis whose tab is selected. Show, hide
 * and tab changes start and stop it, and the second axis starts only when isDoubleAxis is set.
 */
using System;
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
    public class ControllerSettingsDoubleAxis : BasicDialogHelpControl, IAddInControl
    {
        /// <summary>
        /// Control for axis one, created in Initialize with offset 0 and docked into tabPageAxis1.
        /// It stays null until Initialize runs, which the show and hide handlers check for.
        /// </summary>
        private ControllerSettingsBaseControl baseControl1;
        private ControllerSettingsBaseControl baseControl2;

        /// <summary>
        /// Copied from the Initialize argument. When it is false the second axis is never started,
        /// although its control and tab page still exist.
        /// </summary>
        private bool isDoubleAxis;
        /// <summary>
        /// Last tab index the change handler acted on. It starts at 0, matching the designer's
        /// initial SelectedIndex, so a change event for the first tab at startup does nothing.
        /// </summary>
        private int selectedTabIndex;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageAxis1;
        private System.Windows.Forms.TabPage tabPageAxis2;

        /// <summary>
        ///  Initializes new instance of the <see cref="ControllerSettingsDoubleAxis"/> class.
        ///</summary>
        public ControllerSettingsDoubleAxis()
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
            // Help for this dialog is resolved through the provider that the factory returns for
            // this particular device.
            this.HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

            //setup first axis
            baseControl1 = new ControllerSettingsBaseControl();
            baseControl1.Initialize(device, 0);

            baseControl1.Dock = DockStyle.Fill;
            tabPageAxis1.Controls.Add(baseControl1);

            //setup second axis
            baseControl2 = new ControllerSettingsBaseControl();
            // Same device as axis one, but with the given index offset of 2048 passed to the base
            // control instead of 0.
            baseControl2.Initialize(device, 2048); //use for starting index 2.048
            baseControl2.Dock = DockStyle.Fill;
            tabPageAxis2.Controls.Add(baseControl2);

            // Both tab pages are filled at this point whether or not isDoubleAxis is set.
            trace.Info("TabPages loaded for ControllerSettings for i700");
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
            // Hiding stops both axes whatever tab is selected. The null checks cover a hide that
            // arrives before Initialize.
            if (baseControl1 != null)
            {
                baseControl1.StopOnlineCommunication();
            }
            if (baseControl2 != null)
            {
                baseControl2.StopOnlineCommunication();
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
            // Only the selected tab starts communicating: with tabPageAxis2 selected, axis one
            // stays stopped. InitializeMode follows StartOnlineCommunication, the same order the
            // tab handler uses.
            if( baseControl1 != null && tabControl1.TabPages.IndexOf(tabPageAxis1) == tabControl1.SelectedIndex)
            {
                baseControl1.StartOnlineCommunication();
                baseControl1.InitializeMode();
            }
            if (isDoubleAxis && baseControl2 != null && tabControl1.TabPages.IndexOf(tabPageAxis2) == tabControl1.SelectedIndex)
            {
                baseControl2.StartOnlineCommunication();
                baseControl2.InitializeMode();
            }

        }

        #region Event Handler
        
        //When tabpage changes start and stop online read calls
        void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is done when the index did not change, so an axis that is already running is
            // not restarted.
            if(this.selectedTabIndex == this.tabControl1.SelectedIndex)
                return;

            this.selectedTabIndex = this.tabControl1.SelectedIndex;
            // Each axis is started when its tab becomes selected and stopped otherwise, so at most
            // one axis communicates at a time.
            if( tabControl1.TabPages.IndexOf(tabPageAxis1) == this.selectedTabIndex)
            {
                baseControl1.StartOnlineCommunication();
                baseControl1.InitializeMode();
            }
            else
            {
                baseControl1.StopOnlineCommunication();
            }
            // Both base controls are used here without null checks, so tab changes must only
            // happen after Initialize. When isDoubleAxis is false, the second axis takes the stop
            // branch even if its tab is selected.
            if (isDoubleAxis && tabControl1.TabPages.IndexOf(tabPageAxis2) == this.selectedTabIndex)
            {
                baseControl2.StartOnlineCommunication();
                baseControl2.InitializeMode();
            }
            else
            {
                baseControl2.StopOnlineCommunication();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControllerSettingsDoubleAxis));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageAxis1 = new System.Windows.Forms.TabPage();
            this.tabPageAxis2 = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageAxis1);
            this.tabControl1.Controls.Add(this.tabPageAxis2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageAxis1
            // 
            resources.ApplyResources(this.tabPageAxis1, "tabPageAxis1");
            this.tabPageAxis1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAxis1.Name = "tabPageAxis1";
            this.tabPageAxis1.Tag = "axisA";
            // 
            // tabPageAxis2
            // 
            resources.ApplyResources(this.tabPageAxis2, "tabPageAxis2");
            this.tabPageAxis2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAxis2.Name = "tabPageAxis2";
            this.tabPageAxis2.Tag = "axisB";
            // 
            // ControllerSettingsDoubleAxis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.DoubleBuffered = true;
            this.Name = "ControllerSettingsDoubleAxis";
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
