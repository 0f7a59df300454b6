/*
 * Shows which drives an axes group connects. Initialize reads one index parameter from the device
 * and uses its value to pick a picture. It then hides the drive parameter controls pcA1–pcA6 that
 * the picture does not use. Two expandable panels hold parameter controls, one for ACS axes and
 * one for auxiliary axes, and each panel's controls are bound to their own
 * ParameterMonitorComponent. The ExpandedChanged handlers start or stop a panel's monitor as the
 * panel opens or closes. StartCommunication and StopCommunication only touch the monitors of
 * panels that are expanded at that moment.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Services.Parameter;
using Lanrovel.Gui.MotionControls.Properties;
using Lanrovel.Engineering;
using System.Collections.ObjectModel;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.MotionControls
{
    /// <summary>
    /// Owns two monitor components and a picture box, and switches their state based on one device
    /// parameter and on panel expansion.
    /// </summary>
    public class AxesGroupConnectedDrives : 
        MotionBaseControl
    {
        #region Konstruktor

        public AxesGroupConnectedDrives()
        {
            // Builds every child control and wires both ExpandedChanged handlers, so the fields
            // used by Initialize and the handlers exist only after this call.
            InitializeComponent();
        }

        #endregion

        #region Other members

        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            // Any exception ends Initialize without being rethrown, and the steps after the
            // failing one are skipped. For example, an empty indexList fails at indexList[0]
            // before either monitor is initialized.
            try
            {
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);

                // The service is fetched from SystemManager on each call rather than kept in a
                // field.
                IIndexParameterManager indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

                // Uses the first entry of indexList with sub-index 3 on the handler's device. Any
                // further entries in the list are ignored here.
                IIndexParameter param = indexParameterManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 3);
                IParameterResult paramResult = indexParameterManager.Read(param);
                // A failed read or a missing value is treated like the value 0, which clears the
                // picture and hides all six drive controls.
                if (paramResult.HasError || paramResult.ParameterValue == null || paramResult.ParameterValue.Value == null)
                {
                    selectImage(0);
                }
                else
                {
                    // Convert.ToUInt16 throws OverflowException for negative values or values
                    // above 65535. The catch below absorbs it, so neither monitor is initialized
                    // in that case.
                    selectImage(Convert.ToUInt16(paramResult.ParameterValue.Value));
                }

                // The monitors are bound to the device only after the picture is chosen. Starting
                // them from the panel handlers before this point works on uninitialized
                // components.
                this.parameterMonitorComponentACSAxes.Initialize(motionControlHandler.Device);
                this.parameterMonitorComponentAUXAxes.Initialize(motionControlHandler.Device);

            }
            catch
            {
            }
        }

        public override void StartCommunication()
        {
            // The base class starts its own communication before this control starts any panel
            // monitor.
            base.StartCommunication();

            // A collapsed panel's monitor is left idle here. Its ExpandedChanged handler starts it
            // later when the panel is opened.
            if (ExpPanelACSAxis.IsExpanded)
            {   
                parameterMonitorComponentACSAxes.Start(); 
            }  

            if (ExpPanelAuxAxis.IsExpanded)
            {   
                parameterMonitorComponentAUXAxes.Start();
            }  
        }

        public override void StopCommunication()
        {
            // The base class stops first, then the panel monitors.
            base.StopCommunication();

            // Only monitors of expanded panels are stopped, because collapsing a panel already
            // stopped its monitor in the ExpandedChanged handler.
            if (ExpPanelACSAxis.IsExpanded)
            {   
                parameterMonitorComponentACSAxes.Stop(); 
            }  
            if (ExpPanelAuxAxis.IsExpanded)
            {   
                parameterMonitorComponentAUXAxes.Stop();
            }  
        }

        /// <summary>
        /// Wired in InitializeComponent, this keeps the ACS monitor running exactly while its panel
        /// is expanded, independent of StartCommunication.
        /// </summary>
        private void ExpPanelACSAxis_ExpandedChanged(object sender, System.EventArgs e)
        {
             if (ExpPanelACSAxis.IsExpanded)
             {   
                parameterMonitorComponentACSAxes.Start(); 
             }   
             else
             {   
                parameterMonitorComponentACSAxes.Stop();
             }   
        }

        /// <summary>
        /// Same pattern as the ACS panel, applied to the auxiliary-axes monitor.
        /// </summary>
        private void ExpPanelAuxAxis_ExpandedChanged(object sender, System.EventArgs e)
        {
            if (ExpPanelAuxAxis.IsExpanded)
            {   
                parameterMonitorComponentAUXAxes.Start();
            }   
            else
            {   
                parameterMonitorComponentAUXAxes.Stop();
            }  
        }

        /// <summary>
        /// Sets the drive picture for the given code and hides the pcA controls beyond the drives
        /// it shows, also detaching them from their monitor. Visible is never set back to true
        /// here, so a control hidden by one call stays hidden after later calls. For example, 6
        /// shows the Scara4dof picture and hides pcA5 and pcA6, leaving pcA1–pcA4.
        /// </summary>
        private void selectImage(ushort uiAxesGroup)
        {
            switch (uiAxesGroup)
            {
                // Clears the picture entirely and hides all six drive controls; this is also the
                // path taken when the parameter read fails.
                case 0:
                    this.pictureBoxConnectedDrives.BackgroundImage = null;
                    // Refresh repaints immediately instead of waiting for the next paint message.
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA1.Visible = false;
                    pcA1.ParameterMonitor = null;
                    pcA2.Visible = false;
                    pcA2.ParameterMonitor = null;
                    pcA3.Visible = false;
                    pcA3.ParameterMonitor = null;
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                // Codes 2, 3, 5 and 12 share this layout: a picture with pcA1–pcA3 kept and
                // pcA4–pcA6 hidden.
                case 2:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Delta3dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                case 3:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Portal3dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                case 5:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Scara3dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                // Codes 6, 9, 14, 15, 16 and 17 keep pcA1–pcA4 and hide pcA5 and pcA6.
                case 6:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Scara4dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                // Codes 7 and 8 keep only pcA1 and pcA2.
                case 7:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Delta2dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA3.Visible = false;
                    pcA3.ParameterMonitor = null;
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                case 8:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.BeltKinematics2dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA3.Visible = false;
                    pcA3.ParameterMonitor = null;
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                case 9:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.ArticulatedP4dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                // Codes 10 and 11 change only the picture and leave all six drive controls as they
                // are.
                case 10:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Portal6dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    break;
                case 11:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.ArticularRobot6dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    break;
                case 12:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.LinearDelta3_3dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                // Code 13 is the only case that hides just pcA6, keeping five drive controls.
                case 13:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Delta3_5dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                case 14:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Portal4dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                // Shows the same picture as code 14 and hides the same controls.
                case 15:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Portal4dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                case 16:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.LinearDelta3_4dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                case 17:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.Delta3_4dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
                // Unlisted codes, such as 1, 4 or anything above 17, show the BeltKinematics2dof
                // picture like code 8. Unlike code 8, they hide all six drive controls, so the
                // picture appears with no drive values.
                default:
                    this.pictureBoxConnectedDrives.BackgroundImage = Lanrovel.Gui.MotionControls.Properties.Resources.BeltKinematics2dof_Antriebe_400Pxl;
                    this.pictureBoxConnectedDrives.Refresh();
                    pcA1.Visible = false;
                    pcA1.ParameterMonitor = null;
                    pcA2.Visible = false;
                    pcA2.ParameterMonitor = null;
                    pcA3.Visible = false;
                    pcA3.ParameterMonitor = null;
                    pcA4.Visible = false;
                    pcA4.ParameterMonitor = null;
                    pcA5.Visible = false;
                    pcA5.ParameterMonitor = null;
                    pcA6.Visible = false;
                    pcA6.ParameterMonitor = null;
                    break;
            }
        }

        #endregion

        #region Component Designer generated code

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns both ParameterMonitorComponents, since they were
            // constructed with it, so disposing it disposes them too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxesGroupConnectedDrives));
            this.pcAux3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentAUXAxes = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pcAux2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcAux4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcAux1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcAux5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcAux6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ExpPanelACSAxis = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pcUseAsVirtual = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterMonitorComponentACSAxes = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.pictureBoxConnectedDrives = new System.Windows.Forms.PictureBox();
            this.pcA1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcA4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcA3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcA2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcA6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcA5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ExpPanelAuxAxis = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.ExpPanelACSAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectedDrives)).BeginInit();
            this.ExpPanelAuxAxis.SuspendLayout();
            this.SuspendLayout();
            // 
            // pcAux3
            // 
            this.pcAux3.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcAux3, "pcAux3");
            this.pcAux3.Name = "pcAux3";
            this.pcAux3.ParameterId = "Sub59Offset0";
            this.pcAux3.ParameterMonitor = this.parameterMonitorComponentAUXAxes;
            // 
            // pcAux2
            // 
            this.pcAux2.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcAux2, "pcAux2");
            this.pcAux2.Name = "pcAux2";
            this.pcAux2.ParameterId = "Sub58Offset0";
            this.pcAux2.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcAux4
            // 
            this.pcAux4.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcAux4, "pcAux4");
            this.pcAux4.Name = "pcAux4";
            this.pcAux4.ParameterId = "Sub60Offset0";
            this.pcAux4.ParameterMonitor = this.parameterMonitorComponentAUXAxes;
            // 
            // pcAux1
            // 
            this.pcAux1.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcAux1, "pcAux1");
            this.pcAux1.Name = "pcAux1";
            this.pcAux1.ParameterId = "Sub57Offset0";
            this.pcAux1.ParameterMonitor = this.parameterMonitorComponentAUXAxes;
            // 
            // pcAux5
            // 
            this.pcAux5.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcAux5, "pcAux5");
            this.pcAux5.Name = "pcAux5";
            this.pcAux5.ParameterId = "Sub61Offset0";
            this.pcAux5.ParameterMonitor = this.parameterMonitorComponentAUXAxes;
            // 
            // pcAux6
            // 
            this.pcAux6.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcAux6, "pcAux6");
            this.pcAux6.Name = "pcAux6";
            this.pcAux6.ParameterId = "Sub62Offset0";
            this.pcAux6.ParameterMonitor = this.parameterMonitorComponentAUXAxes;
            // 
            // ExpPanelACSAxis
            // 
            this.ExpPanelACSAxis.Controls.Add(this.label2);
            this.ExpPanelACSAxis.Controls.Add(this.label1);
            this.ExpPanelACSAxis.Controls.Add(this.label5);
            this.ExpPanelACSAxis.Controls.Add(this.pcUseAsVirtual);
            this.ExpPanelACSAxis.Controls.Add(this.pictureBoxConnectedDrives);
            this.ExpPanelACSAxis.Controls.Add(this.pcA1);
            this.ExpPanelACSAxis.Controls.Add(this.pcA4);
            this.ExpPanelACSAxis.Controls.Add(this.pcA3);
            this.ExpPanelACSAxis.Controls.Add(this.pcA2);
            this.ExpPanelACSAxis.Controls.Add(this.pcA6);
            this.ExpPanelACSAxis.Controls.Add(this.pcA5);
            resources.ApplyResources(this.ExpPanelACSAxis, "ExpPanelACSAxis");
            this.ExpPanelACSAxis.ExpandedHeight = 440;
            this.ExpPanelACSAxis.Name = "ExpPanelACSAxis";
            this.ExpPanelACSAxis.ExpandedChanged += new System.EventHandler(this.ExpPanelACSAxis_ExpandedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Name = "label5";
            // 
            // pcUseAsVirtual
            // 
            this.pcUseAsVirtual.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcUseAsVirtual, "pcUseAsVirtual");
            this.pcUseAsVirtual.Name = "pcUseAsVirtual";
            this.pcUseAsVirtual.ParameterId = "Sub29Offset0";
            this.pcUseAsVirtual.ParameterMonitor = this.parameterMonitorComponentACSAxes;
            // 
            // pictureBoxConnectedDrives
            // 
            resources.ApplyResources(this.pictureBoxConnectedDrives, "pictureBoxConnectedDrives");
            this.pictureBoxConnectedDrives.Name = "pictureBoxConnectedDrives";
            this.pictureBoxConnectedDrives.TabStop = false;
            // 
            // pcA1
            // 
            this.pcA1.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcA1, "pcA1");
            this.pcA1.Name = "pcA1";
            this.pcA1.ParameterId = "Sub51Offset0";
            this.pcA1.ParameterMonitor = this.parameterMonitorComponentACSAxes;
            // 
            // pcA4
            // 
            this.pcA4.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcA4, "pcA4");
            this.pcA4.Name = "pcA4";
            this.pcA4.ParameterId = "Sub54Offset0";
            this.pcA4.ParameterMonitor = this.parameterMonitorComponentACSAxes;
            // 
            // pcA3
            // 
            this.pcA3.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcA3, "pcA3");
            this.pcA3.Name = "pcA3";
            this.pcA3.ParameterId = "Sub53Offset0";
            this.pcA3.ParameterMonitor = this.parameterMonitorComponentACSAxes;
            // 
            // pcA2
            // 
            this.pcA2.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcA2, "pcA2");
            this.pcA2.Name = "pcA2";
            this.pcA2.ParameterId = "Sub52Offset0";
            this.pcA2.ParameterMonitor = this.parameterMonitorComponentACSAxes;
            // 
            // pcA6
            // 
            this.pcA6.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcA6, "pcA6");
            this.pcA6.Name = "pcA6";
            this.pcA6.ParameterId = "Sub56Offset0";
            this.pcA6.ParameterMonitor = this.parameterMonitorComponentACSAxes;
            // 
            // pcA5
            // 
            this.pcA5.LanrovelLayout = LanrovelLayout.None;
            resources.ApplyResources(this.pcA5, "pcA5");
            this.pcA5.Name = "pcA5";
            this.pcA5.ParameterId = "Sub55Offset0";
            this.pcA5.ParameterMonitor = this.parameterMonitorComponentACSAxes;
            // 
            // ExpPanelAuxAxis
            // 
            this.ExpPanelAuxAxis.Controls.Add(this.pcAux2);
            this.ExpPanelAuxAxis.Controls.Add(this.pcAux3);
            this.ExpPanelAuxAxis.Controls.Add(this.pcAux4);
            this.ExpPanelAuxAxis.Controls.Add(this.pcAux6);
            this.ExpPanelAuxAxis.Controls.Add(this.pcAux1);
            this.ExpPanelAuxAxis.Controls.Add(this.pcAux5);
            resources.ApplyResources(this.ExpPanelAuxAxis, "ExpPanelAuxAxis");
            this.ExpPanelAuxAxis.ExpandedHeight = 122;
            this.ExpPanelAuxAxis.Name = "ExpPanelAuxAxis";
            this.ExpPanelAuxAxis.ExpandedChanged += new System.EventHandler(this.ExpPanelAuxAxis_ExpandedChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ExpPanelAuxAxis);
            this.Controls.Add(this.ExpPanelACSAxis);
            this.Name = "AxesGroupConnectedDrives";
            this.ExpPanelACSAxis.ResumeLayout(false);
            this.ExpPanelACSAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxConnectedDrives)).EndInit();
            this.ExpPanelAuxAxis.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
        #endregion

        #region Membervariablen

        /// <summary>
        /// Container passed to the two monitor components at construction; Dispose releases them
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// First of the six drive controls pcA1–pcA6, all placed in the ACS panel and bound to the
        /// ACS monitor until selectImage detaches them.
        /// </summary>
        private ParameterControl pcA1;
        /// <summary>
        /// Holds the picture box, the labels and pcA1–pcA6. Its expansion state decides whether the
        /// ACS monitor runs.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel ExpPanelACSAxis;
        /// <summary>
        /// The auxiliary-axes controls pcAux1–pcAux6 live in ExpPanelAuxAxis, which selectImage
        /// never changes.
        /// </summary>
        private ParameterControl pcAux3;
        private ParameterControl pcAux2;
        private ParameterControl pcAux4;
        private ParameterControl pcAux1;
        private ParameterControl pcAux5;
        private ParameterControl pcAux6;
        /// <summary>
        /// Its background image is replaced by selectImage; null leaves it blank.
        /// </summary>
        private PictureBox pictureBoxConnectedDrives;
        private ParameterControl pcA6;
        private ParameterControl pcA5;
        private ParameterControl pcA4;
        private ParameterControl pcA3;
        private ParameterControl pcA2;
        /// <summary>
        /// Its expansion state decides whether the auxiliary-axes monitor runs.
        /// </summary>
        private Lanrovel.GuiToolbox.ExpandablePanel ExpPanelAuxAxis;
        private ParameterControl pcUseAsVirtual;
        /// <summary>
        /// Started and stopped by the auxiliary panel handler and by StartCommunication and
        /// StopCommunication. It is bound to the device in Initialize.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponentAUXAxes;
        /// <summary>
        /// Monitor for the ACS panel's controls, including pcUseAsVirtual. It follows the same
        /// start and stop rules as the auxiliary monitor.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponentACSAxes;
        private Label label2;
        private Label label1;
        private Label label5;
        #endregion Membervariablen
    }
}
