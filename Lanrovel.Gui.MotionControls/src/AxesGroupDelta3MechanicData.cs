/*
 * Shows the mechanic-data page for a three-axis delta group and picks its kinematics picture from
 * the device. Initialize first runs the base setup. It then reads one index parameter for the
 * first entry of indexList through the IIndexParameterManager service, and selectImage swaps or
 * clears the picture from that value. Only after that does it call Initialize on the shared
 * parameterMonitorComponentBase with the device, so an exception earlier in the method skips that
 * call for all ten bound fields. InitializeComponent binds each field to its "SubNOffset3" id.
 */
namespace Lanrovel.Gui.MotionControls
{
    using Gui.MotionControlBase;
    using Gui.ParameterToolbox;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;
    using System;
    using System.Collections.ObjectModel;
    using System.Windows.Forms;

    /// <summary>Mechanic data of axes group delta 3 move group</summary>
    public class AxesGroupDelta3MechanicData : MotionBaseControl
    {
        #region construction and destruction

        /// <summary>Constructor</summary>
        public AxesGroupDelta3MechanicData()
        {
            InitializeComponent();
        }

        /// <summary>Initializes datafields</summary>
        /// <param name="motionControlHandler">Handler for communication</param>
        /// <param name="indexList">Indices of the physical axes of this axes group, beginning with the highest axis</param>
        /// <param name="motionMenuDescription">Menu-Descriptor</param>            
        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            // Every exception here is swallowed and Initialize simply ends. Examples are an empty
            // indexList, or a value that does not fit a ushort, such as 70000, which makes
            // Convert.ToUInt16 throw. The picture then keeps whatever it showed before.
            try
            {
                // base initialization
                base.Initialize(motionControlHandler, indexList, motionMenuDescription); 
                                                 
                // get mechanic variant
                IIndexParameterManager indexParameterManager = Engineering.SystemManager.GetService<IIndexParameterManager>();
                IIndexParameter indexParameter = indexParameterManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 3);
                IParameterResult indexParameterResult = indexParameterManager.Read(indexParameter);    

                // check result for getting variant and select right image
                if (!indexParameterResult.HasError && indexParameterResult.ParameterValue != null &&
                    indexParameterResult.ParameterValue.Value!=null)
                {
                        // A read of 17 converts to 17 and selects the four-axis picture. A read of
                        // 2 keeps the three-axis one.
                        selectImage(Convert.ToUInt16(indexParameterResult.ParameterValue.Value));                                                                                  
                }
                else
                {
                    // Passing 0 falls to the default case, so an error result or a null value
                    // clears the picture instead of leaving the designer's three-axis image in
                    // place.
                    selectImage(0);// unvalid parameter
                } 

                // Runs last, after the picture is settled, and is reached only when nothing above
                // threw.
                parameterMonitorComponentBase.Initialize(motionControlHandler.Device);
            }
            catch
            {
                // any exception...do nothing                
            }
        }
        
        /// <summary>checks the mechanic axes group variant and load the selected Image</summary>
        /// <param name="uiAxesGroup">Axes-Group number</param>
        private void selectImage(ushort uiAxesGroup)
        {                                                      
            // Only the values 2 and 17 are mapped. Every other value, including the fallback 0,
            // clears the picture.
            switch (uiAxesGroup)
            {
                case 2: // 3 Axes Delta-Roboter
                    // This is the image the designer already assigns, so the value 2 leaves the
                    // page as constructed.
                    this.pbMotor.BackgroundImage = Resources.Delta3dof_Kinematikparameter_400Pxl;
                    // Refresh forces an immediate repaint, so the swapped background appears
                    // without waiting for the next paint cycle.
                    this.pbMotor.Refresh();                               
                    break;
                case 17: // 4 Axes Delta-Roboter
                    this.pbMotor.BackgroundImage = Resources.Delta3_4dof_Kinematikparameter_400Pxl;
                    this.pbMotor.Refresh();                              
                    break;             
                default:
                    // A null background leaves the box empty rather than showing a drawing for the
                    // wrong mechanic variant.
                    this.pbMotor.BackgroundImage = null;
                    this.pbMotor.Refresh();
                    break;
            }
        }    
        #endregion construction and destruction

        #region components

        /// <summary>Designer components container</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>Releases the unmanaged resources used by the Control and optionally releases the managed resources.</summary>
        /// <param name="disposing">
        ///   <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal and only when one
            // exists.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion components

        #region designer block

        private ParameterControl pcSub8;
        private ParameterControl pcL3;
        private ParameterControl pcL2;
        private ParameterControl pcA2Off;
        private ParameterControl pcA4Off;
        private PictureBox pbMotor;
        private ParameterControl pcL1;
        private ParameterControl pcH0;
        /// <summary>
        /// pcOff3Sub11, like pcSub8, sets LanrovelLayout to 1. The other parameter fields on this
        /// page leave it unset.
        /// </summary>
        private ParameterControl pcOff3Sub11;
        private ParameterControl pcOff3Sub10;
        private ParameterControl pcOff3Sub9;
        private Label label2;
        private Label label1;
        private Label label5;

        /// <summary>Initializes the GUI components</summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxesGroupDelta3MechanicData));
            this.pcSub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcL3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcL2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcA2Off = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcA4Off = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pbMotor = new System.Windows.Forms.PictureBox();
            this.pcL1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcH0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcOff3Sub11 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcOff3Sub10 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcOff3Sub9 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMotor)).BeginInit();
            this.SuspendLayout();
            // 
            // pcSub8
            // 
            this.pcSub8.LanrovelLayout = 1;
            resources.ApplyResources(this.pcSub8, "pcSub8");
            this.pcSub8.Name = "pcSub8";
            this.pcSub8.ParameterId = "Sub8Offset3";
            this.pcSub8.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcL3
            // 
            resources.ApplyResources(this.pcL3, "pcL3");
            this.pcL3.Name = "pcL3";
            this.pcL3.ParameterId = "Sub7Offset3";
            this.pcL3.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcL2
            // 
            resources.ApplyResources(this.pcL2, "pcL2");
            this.pcL2.Name = "pcL2";
            this.pcL2.ParameterId = "Sub6Offset3";
            this.pcL2.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcA2Off
            // 
            resources.ApplyResources(this.pcA2Off, "pcA2Off");
            this.pcA2Off.Name = "pcA2Off";
            this.pcA2Off.ParameterId = "Sub3Offset3";
            this.pcA2Off.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcA4Off
            // 
            resources.ApplyResources(this.pcA4Off, "pcA4Off");
            this.pcA4Off.Name = "pcA4Off";
            this.pcA4Off.ParameterId = "Sub5Offset3";
            this.pcA4Off.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pbMotor
            // 
            this.pbMotor.BackgroundImage = Lanrovel.Gui.MotionControls.Resources.Delta3dof_Kinematikparameter_400Pxl;
            resources.ApplyResources(this.pbMotor, "pbMotor");
            this.pbMotor.Name = "pbMotor";
            this.pbMotor.TabStop = false;
            // 
            // pcL1
            // 
            resources.ApplyResources(this.pcL1, "pcL1");
            this.pcL1.Name = "pcL1";
            this.pcL1.ParameterId = "Sub4Offset3";
            this.pcL1.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcH0
            // 
            resources.ApplyResources(this.pcH0, "pcH0");
            this.pcH0.Name = "pcH0";
            this.pcH0.ParameterId = "Sub2Offset3";
            this.pcH0.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcOff3Sub11
            // 
            this.pcOff3Sub11.LanrovelLayout = 1;
            resources.ApplyResources(this.pcOff3Sub11, "pcOff3Sub11");
            this.pcOff3Sub11.Name = "pcOff3Sub11";
            this.pcOff3Sub11.ParameterId = "Sub11Offset3";
            this.pcOff3Sub11.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcOff3Sub10
            // 
            resources.ApplyResources(this.pcOff3Sub10, "pcOff3Sub10");
            this.pcOff3Sub10.Name = "pcOff3Sub10";
            this.pcOff3Sub10.ParameterId = "Sub10Offset3";
            this.pcOff3Sub10.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcOff3Sub9
            // 
            resources.ApplyResources(this.pcOff3Sub9, "pcOff3Sub9");
            this.pcOff3Sub9.Name = "pcOff3Sub9";
            this.pcOff3Sub9.ParameterId = "Sub9Offset3";
            this.pcOff3Sub9.ParameterMonitor = this.parameterMonitorComponentBase;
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
            // AxesGroupDelta3MechanicData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pcOff3Sub11);
            this.Controls.Add(this.pcOff3Sub10);
            this.Controls.Add(this.pcOff3Sub9);
            this.Controls.Add(this.pcSub8);
            this.Controls.Add(this.pcL3);
            this.Controls.Add(this.pcL2);
            this.Controls.Add(this.pcA2Off);
            this.Controls.Add(this.pcA4Off);
            this.Controls.Add(this.pbMotor);
            this.Controls.Add(this.pcL1);
            this.Controls.Add(this.pcH0);
            this.Name = "AxesGroupDelta3MechanicData";
            ((System.ComponentModel.ISupportInitialize)(this.pbMotor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion designer block
    }
}
