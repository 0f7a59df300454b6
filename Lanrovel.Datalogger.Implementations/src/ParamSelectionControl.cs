namespace Lanrovel.Datalogger.Implementations.Adapters
{
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    using Lanrovel.Datalogger.Contracts.Model.DomainModel;
    using Lanrovel.Datalogger.Contracts.Session;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.ParameterList;
    using Lanrovel.Model.Device;

    /// <summary>
    /// User control that hosts the parameter selection control and exposes its selection grid,
    /// detail grid and detail table once a device is bound.
    /// </summary>
    public class ParamSelectionControl : UserControl, IParameterSelectionControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The embedded parameter selection control.
        /// </summary>
        private Gui.ParameterList.ParameterSelectionControl parameterSelectionControl1;

        public ParamSelectionControl()
        {
            InitializeComponent();
            // The grid stays null until GetParameterSelectionControl binds a device whose
            // parameter list extension has a tree menu.
            this.DataGridViewParameterSelect = null;
        }

        /// <summary>
        /// Gets or Sets Property of System.Windows.Forms.DataGridView type in ParamSelectionControl class.
        /// </summary>
        public DataGridView DataGridViewParameterSelect
        {
            get;
            set;
        }

        /// <summary>
        /// Gets Parameter selection control
        /// </summary>
        public IParameterSelectionControl GetParameterSelectionControl(IDeviceIdentity deviceReferenceId, ISession session)
        {
            // Setting the Selected Device 
            IDevice device = Utility.GetDeviceFromDeviceIdentity(session, deviceReferenceId, false);
            IParameterListExtension functionStrategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(device);
            // A device with no parameter list extension, or one with no tree menu, skips binding.
            // The grid properties then keep their earlier values.
            if (functionStrategy != null && functionStrategy.HasTreeMenu)
            {
                this.parameterSelectionControl1.Initialize(device, true);
                this.DataGridViewParameterSelect = this.parameterSelectionControl1.DataGridViewParameterSelect;
                if (this.DataGridViewParameterSelect != null)
                {
                    // The detail grid and table are taken over only when the selection grid
                    // exists. Otherwise they keep any earlier values.
                    this.DetailDataGridView = this.parameterSelectionControl1.DetailGridView;
                    this.DetailDataTable = this.parameterSelectionControl1.DetailGridDT;
                    this.DataGridViewParameterSelect.AllowUserToResizeRows = false;
                    // One row at a time, so each selection yields a single parameter.
                    this.DataGridViewParameterSelect.MultiSelect = false;
                }
            }

            // Returns this instance on every path, so the result does not show whether binding
            // took place.
            return this;
        }

        /// <summary>
        /// Gets or Sets Property of System.Windows.Forms.DataGridViewRow type in ParamSelectionControl class.
        /// </summary>
        public DataGridViewRow DetailDataGridViewRow
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or Sets Property of System.Windows.Forms.DataGridView type in ParamSelectionControl class
        /// </summary>
        public DataGridView DetailDataGridView { get; set; }

        /// <summary>
        /// Gets or Sets Property of System.DataTable type in ParamSelectionControl class
        /// </summary>
        public DataTable DetailDataTable { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Represent boolean value</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamSelectionControl));
            this.parameterSelectionControl1 = new Gui.ParameterList.ParameterSelectionControl();
            this.SuspendLayout();
            // 
            // parameterSelectionControl1
            // 
            resources.ApplyResources(this.parameterSelectionControl1, "parameterSelectionControl1");
            this.parameterSelectionControl1.Name = "parameterSelectionControl1";
            // 
            // ParamSelectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.parameterSelectionControl1);
            this.Name = "ParamSelectionControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
