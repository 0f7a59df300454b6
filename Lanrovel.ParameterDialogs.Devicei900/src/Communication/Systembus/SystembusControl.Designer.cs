namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Lanrovel.GuiToolbox;
    using Lanrovel.Gui.ParameterDialogs;
    using Lanrovel.Gui.ParameterToolbox;

    /// <summary>
    /// Systembus control derived from ParameterDialogBase.
    /// </summary>
    public class SystembusControl : ParameterDialogBase
    {
        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x2371Sub9;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanel1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2371Sub9;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.Label labeltext2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label labelOut;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label labelIn;
        private System.Windows.Forms.Label label29;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub167;
        private System.Windows.Forms.Label label30;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub166;
        private System.Windows.Forms.Label label31;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub165;
        private System.Windows.Forms.Label label32;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub164;
        private System.Windows.Forms.Label label33;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub163;
        private System.Windows.Forms.Label label34;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub162;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub161;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub160;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub157;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub156;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub155;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub154;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub153;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub152;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub151;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub150;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelTable;
        private GridControlMaster gridControlMaster1;
        private GridControl gridControl1;
        private System.Windows.Forms.Label labelTorque;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x5021Sub10;
        private System.Windows.Forms.Label labelSrc;

        /// <summary>
        /// Initializes a new instance of the SystembusControl
        /// </summary>
        public SystembusControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the controller
        /// </summary>
        /// <param name="device">Device of the parameter</param>
        /// <param name="description">Parameter dialog description</param>
        /// <param name="container">Parameter dialog container</param>
        public override void Initialize(Lanrovel.Model.Device.IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            if (Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, (Lanrovel.Model.Parameter.ParameterId)new Lanrovel.Model.Parameter.IndexId(0x5021, 150))) //application has the systembus dialog. 
            {
                this.panel1.Visible = true;
                if (!Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.ExistsParameter(device, (Lanrovel.Model.Parameter.ParameterId)new Lanrovel.Model.Parameter.IndexId(0x5021, 166))) //Application does not have the parameter I5021:166 .
                {
                    this.parameterControl0x5021Sub166.ParameterId = "I5021:168";//hack, the existing parameter now becomes Systembus Extended DeviceControl
                    this.parameterControl0x5021Sub167.ParameterId = "I5021:167";//hack, the existing parameter now becomes Systembus Extended DeviceStatus
                }
                this.parameterControl0x2371Sub9.Tag = "PdIdOnboardEtherCAT";
                this.labelIn.Text = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(device, (Lanrovel.Model.Parameter.ParameterId)new Lanrovel.Model.Parameter.IndexId(0x5021, 150));
                this.labelOut.Text = Lanrovel.Engineering.Device.ControllerPlatform.Gui.Defines.GetParameterDisplayNameInFrontOfColon(device, (Lanrovel.Model.Parameter.ParameterId)new Lanrovel.Model.Parameter.IndexId(0x5021, 160));
            }
            else //application doesnot have the systembus parameter
            {
                this.panel1.Visible = false; //hides the header portion i.e., the matrix portion
            }
            base.Initialize(device, description, container);  //This sets the device member of the control. Needs to be called before usage of the device, otherwise this.device may be null.  
            this.parameterControl0x2371Sub9.Tag = "PdIdOnboardEtherCAT";
            gridControl1.GridLoadComplete += GridControl1_GridLoadComplete;
            gridControl1.Initialize(device);
            gridControlMaster1.Initialize(device);
        }

        private void GridControl1_GridLoadComplete(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Callback function that is called when the dialog is shown
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();//refresh mandatory as matrix data has to reloade each time dialog is opened
            if (gridControl1 != null) //grid might be null if Systembus is not supported by the conrol
            {
                gridControl1.RefreshGridData();
            }
            if (gridControlMaster1 != null) //gridControl1 might be null if Systembus is not supported by the conrol
            {
                gridControlMaster1.RefreshGridData();
            }
        }

        /// <summary>
        /// Gets a list with additional toolstip items.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<ToolStripItem> ToolStripItems
        {
            get
            {
                this.toolStripButtonRefresh = ParameterDialogBase.CreateToolStripButton(
                   Resource.ReloadMatrixData, Resource.ic_refresh_32x32, this.toolStripButtonRefresh_Click
                    );
                this.toolStripButtonRefresh.Alignment = ToolStripItemAlignment.Right;

                var items = new List<ToolStripItem> { this.toolStripButtonRefresh };

                //Disable Refresh button when the control is working in Offline mode
                Lanrovel.Services.Navigator.INavigator navigator = Lanrovel.Engineering.SystemManager.GetService<Lanrovel.Services.Navigator.INavigator>();
                if (navigator.SelectedOfflineDevices.Count != 0)
                {
                    this.toolStripButtonRefresh.Enabled = false;
                }
                return items;
            }
        }

        /// <summary>
        /// Handler of the refresh button to trigger re-reading
        /// </summary>
        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {

            if (gridControl1 != null) //gridControl1 might be null if Systembus is not supported by the conrol
            {
                gridControl1.RefreshGridData();
            }

            if (gridControlMaster1 != null) //gridControl1 might be null if Systembus is not supported by the conrol
            {
                gridControlMaster1.RefreshGridData();
            }
        }

        /// <summary>
        /// Handle LinkClicked event of source and parameter control objects
        /// </summary>
        private void parameterControl_LinkClicked(object sender, EventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            ParameterControl control = sender as ParameterControl;

            if (control == null)
            {
                return;
            }

            if (control.Tag == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(control.Tag.ToString());
        }

        /// <summary>
        /// Handle LinkClicked event of linkLabelSRC object
        /// </summary>
        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            LinkLabel linkLabel = sender as LinkLabel;
            if (linkLabel == null)
            {
                return;
            }

            if (linkLabel.Tag == null)
            {
                return;
            }

            this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
        }

        private void parameterValueComponent0x2371Sub9_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }

            if (e.ParameterResult.HasError)
            {
                return;
            }

            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) != 1)
            {
                this.panelTable.Visible = false;
            }
            else
            {
                this.panelTable.Visible = true;
            }
        }

        /// <summary>
        /// Handle the click on the Show All Link. Pressing the Link will Show notconnected slaves, than hide the link
        /// </summary>
        private void linkLabelShowAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.gridControl1.ShowAllSlaves = true;
            this.gridControl1.RefreshGridData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label34")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label33")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label32")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label31")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label30")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label29")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label27")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label25")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label24")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label23")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label22")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label21")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label20")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label19")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label18")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label17")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labeltext2")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelText")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "pictureBox1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterMonitorComponent")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterValueComponent0x2371Sub9")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "expandablePanel1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x2371Sub9")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "gridControl1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "gridControl1.DeviceSlaveList")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "gridControl1.DataGridView1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "gridControlMaster1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "gridControlMaster1.DataGridView1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub161")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub162")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub163")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub164")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub165")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub166")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub167")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub150")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub151")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub152")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub153")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub154")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub155")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub156")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub157")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub160")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "flowLayoutPanel1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label17")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "panel1")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelText")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label18")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label19")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label20")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label21")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "label22")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelTitle")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "parameterControl0x5021Sub10")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelOut")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelIn")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelSrc")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelTorque")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labeltext2")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "labelSrc")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This is a generated function that cannot be reduced. Causes no harm.")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystembusControl));
            this.parameterValueComponent0x2371Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.labelOut = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.labelIn = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.parameterControl0x5021Sub167 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label30 = new System.Windows.Forms.Label();
            this.parameterControl0x5021Sub166 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label31 = new System.Windows.Forms.Label();
            this.parameterControl0x5021Sub165 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label32 = new System.Windows.Forms.Label();
            this.parameterControl0x5021Sub164 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label33 = new System.Windows.Forms.Label();
            this.parameterControl0x5021Sub163 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label34 = new System.Windows.Forms.Label();
            this.parameterControl0x5021Sub162 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub161 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub160 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub157 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub156 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub155 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub154 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub153 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub152 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub151 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x5021Sub150 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanel1 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelTable = new System.Windows.Forms.Panel();
            this.labelTorque = new System.Windows.Forms.Label();
            this.parameterControl0x5021Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelSrc = new System.Windows.Forms.Label();
            this.labelText = new System.Windows.Forms.Label();
            this.parameterControl0x2371Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labeltext2 = new System.Windows.Forms.Label();
            this.gridControlMaster1 = new Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus.GridControlMaster();
            this.gridControl1 = new Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus.GridControl();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.expandablePanel1.SuspendLayout();
            this.panelTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // parameterValueComponent0x2371Sub9
            // 
            this.parameterValueComponent0x2371Sub9.ParameterId = "I2371:9";
            this.parameterValueComponent0x2371Sub9.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x2371Sub9.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x2371Sub9_ParameterResultNotified);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.expandablePanel1);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.labelOut);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.labelIn);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub167);
            this.panel1.Controls.Add(this.label30);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub166);
            this.panel1.Controls.Add(this.label31);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub165);
            this.panel1.Controls.Add(this.label32);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub164);
            this.panel1.Controls.Add(this.label33);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub163);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub162);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub161);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub160);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub157);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub156);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub155);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub154);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub153);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub152);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub151);
            this.panel1.Controls.Add(this.parameterControl0x5021Sub150);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // labelOut
            // 
            resources.ApplyResources(this.labelOut, "labelOut");
            this.labelOut.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelOut.Name = "labelOut";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // labelIn
            // 
            resources.ApplyResources(this.labelIn, "labelIn");
            this.labelIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelIn.Name = "labelIn";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // parameterControl0x5021Sub167
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub167, "parameterControl0x5021Sub167");
            this.parameterControl0x5021Sub167.Name = "parameterControl0x5021Sub167";
            this.parameterControl0x5021Sub167.ParameterId = "I5021:167";
            this.parameterControl0x5021Sub167.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // parameterControl0x5021Sub166
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub166, "parameterControl0x5021Sub166");
            this.parameterControl0x5021Sub166.Name = "parameterControl0x5021Sub166";
            this.parameterControl0x5021Sub166.ParameterId = "I5021:166";
            this.parameterControl0x5021Sub166.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // parameterControl0x5021Sub165
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub165, "parameterControl0x5021Sub165");
            this.parameterControl0x5021Sub165.Name = "parameterControl0x5021Sub165";
            this.parameterControl0x5021Sub165.ParameterId = "I5021:165";
            this.parameterControl0x5021Sub165.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // parameterControl0x5021Sub164
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub164, "parameterControl0x5021Sub164");
            this.parameterControl0x5021Sub164.Name = "parameterControl0x5021Sub164";
            this.parameterControl0x5021Sub164.ParameterId = "I5021:164";
            this.parameterControl0x5021Sub164.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // parameterControl0x5021Sub163
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub163, "parameterControl0x5021Sub163");
            this.parameterControl0x5021Sub163.Name = "parameterControl0x5021Sub163";
            this.parameterControl0x5021Sub163.ParameterId = "I5021:163";
            this.parameterControl0x5021Sub163.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // parameterControl0x5021Sub162
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub162, "parameterControl0x5021Sub162");
            this.parameterControl0x5021Sub162.Name = "parameterControl0x5021Sub162";
            this.parameterControl0x5021Sub162.ParameterId = "I5021:162";
            this.parameterControl0x5021Sub162.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub161
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub161, "parameterControl0x5021Sub161");
            this.parameterControl0x5021Sub161.Name = "parameterControl0x5021Sub161";
            this.parameterControl0x5021Sub161.ParameterId = "I5021:161";
            this.parameterControl0x5021Sub161.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub160
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub160, "parameterControl0x5021Sub160");
            this.parameterControl0x5021Sub160.Name = "parameterControl0x5021Sub160";
            this.parameterControl0x5021Sub160.ParameterId = "I5021:160";
            this.parameterControl0x5021Sub160.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub157
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub157, "parameterControl0x5021Sub157");
            this.parameterControl0x5021Sub157.Name = "parameterControl0x5021Sub157";
            this.parameterControl0x5021Sub157.ParameterId = "I5021:157";
            this.parameterControl0x5021Sub157.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub156
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub156, "parameterControl0x5021Sub156");
            this.parameterControl0x5021Sub156.Name = "parameterControl0x5021Sub156";
            this.parameterControl0x5021Sub156.ParameterId = "I5021:156";
            this.parameterControl0x5021Sub156.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub155
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub155, "parameterControl0x5021Sub155");
            this.parameterControl0x5021Sub155.Name = "parameterControl0x5021Sub155";
            this.parameterControl0x5021Sub155.ParameterId = "I5021:155";
            this.parameterControl0x5021Sub155.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub154
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub154, "parameterControl0x5021Sub154");
            this.parameterControl0x5021Sub154.Name = "parameterControl0x5021Sub154";
            this.parameterControl0x5021Sub154.ParameterId = "I5021:154";
            this.parameterControl0x5021Sub154.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub153
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub153, "parameterControl0x5021Sub153");
            this.parameterControl0x5021Sub153.Name = "parameterControl0x5021Sub153";
            this.parameterControl0x5021Sub153.ParameterId = "I5021:153";
            this.parameterControl0x5021Sub153.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub152
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub152, "parameterControl0x5021Sub152");
            this.parameterControl0x5021Sub152.Name = "parameterControl0x5021Sub152";
            this.parameterControl0x5021Sub152.ParameterId = "I5021:152";
            this.parameterControl0x5021Sub152.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub151
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub151, "parameterControl0x5021Sub151");
            this.parameterControl0x5021Sub151.Name = "parameterControl0x5021Sub151";
            this.parameterControl0x5021Sub151.ParameterId = "I5021:151";
            this.parameterControl0x5021Sub151.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x5021Sub150
            // 
            resources.ApplyResources(this.parameterControl0x5021Sub150, "parameterControl0x5021Sub150");
            this.parameterControl0x5021Sub150.Name = "parameterControl0x5021Sub150";
            this.parameterControl0x5021Sub150.ParameterId = "I5021:150";
            this.parameterControl0x5021Sub150.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.Controls.Add(this.panelTable);
            this.expandablePanel1.Controls.Add(this.labelText);
            this.expandablePanel1.Controls.Add(this.parameterControl0x2371Sub9);
            this.expandablePanel1.Controls.Add(this.pictureBox1);
            this.expandablePanel1.Controls.Add(this.labeltext2);
            this.expandablePanel1.ExpandedHeight = 699;
            resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
            this.expandablePanel1.Name = "expandablePanel1";
            // 
            // panelTable
            // 
            this.panelTable.Controls.Add(this.gridControlMaster1);
            this.panelTable.Controls.Add(this.gridControl1);
            this.panelTable.Controls.Add(this.labelTorque);
            this.panelTable.Controls.Add(this.parameterControl0x5021Sub10);
            this.panelTable.Controls.Add(this.labelSrc);
            resources.ApplyResources(this.panelTable, "panelTable");
            this.panelTable.Name = "panelTable";
            // 
            // labelTorque
            // 
            resources.ApplyResources(this.labelTorque, "labelTorque");
            this.labelTorque.Name = "labelTorque";
            // 
            // parameterControl0x5021Sub10
            // 
            this.parameterControl0x5021Sub10.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Default;
            resources.ApplyResources(this.parameterControl0x5021Sub10, "parameterControl0x5021Sub10");
            this.parameterControl0x5021Sub10.Name = "parameterControl0x5021Sub10";
            this.parameterControl0x5021Sub10.ParameterId = "I5021:10";
            this.parameterControl0x5021Sub10.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelSrc
            // 
            resources.ApplyResources(this.labelSrc, "labelSrc");
            this.labelSrc.Name = "labelSrc";
            // 
            // labelText
            // 
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            // 
            // parameterControl0x2371Sub9
            // 
            this.parameterControl0x2371Sub9.AllowEdit = false;
            this.parameterControl0x2371Sub9.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.Classic;
            this.parameterControl0x2371Sub9.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl0x2371Sub9, "parameterControl0x2371Sub9");
            this.parameterControl0x2371Sub9.Name = "parameterControl0x2371Sub9";
            this.parameterControl0x2371Sub9.ParameterId = "I2371:9";
            this.parameterControl0x2371Sub9.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl0x2371Sub9.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus.Resource.message_info_40x40;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labeltext2
            // 
            resources.ApplyResources(this.labeltext2, "labeltext2");
            this.labeltext2.Name = "labeltext2";
            // 
            // gridControlMaster1
            // 
            resources.ApplyResources(this.gridControlMaster1, "gridControlMaster1");
            this.gridControlMaster1.Name = "gridControlMaster1";
            this.gridControlMaster1.ShowAllSlaves = false;
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ShowAllSlaves = false;
            // 
            // SystembusControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "SystembusControl";
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.expandablePanel1.ResumeLayout(false);
            this.expandablePanel1.PerformLayout();
            this.panelTable.ResumeLayout(false);
            this.panelTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
