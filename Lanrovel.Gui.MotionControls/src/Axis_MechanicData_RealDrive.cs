/*
 * Panel for a real drive's axis mechanic data that switches its traversing-range drawing between a
 * modulo and a limited view and shows the gear ratio as one number. Initialize rebinds three value
 * components to ids built from the first axis index, then reads subindex 30 once to set the
 * starting view. After that, their change notifications drive the panel: the traversing-range
 * handler calls selectModulo, and the gear handlers update the shared GearNum and GearDen fields
 * before SetTransmission rewrites the ratio text.
 */
using System;

namespace Lanrovel.Gui.MotionControls
{
    public class Axis_MechanicData_RealDrive : MotionControlBase.MotionBaseControl
    {
        /// <summary>
        /// Parameter service fetched from the system manager in Initialize; it stays null until
        /// Initialize runs.
        /// </summary>
        private Services.Parameter.IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Container that owns the three ParameterValueComponents created in InitializeComponent;
        /// Dispose releases it when disposing.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Last numerator and denominator received from the gear notifications. Both start at 1, so
        /// the ratio reads 1 until values arrive, and each handler pairs its fresh value with the
        /// other's stored one.
        /// </summary>
        uint GearNum = 1;
        uint GearDen = 1;

        public Axis_MechanicData_RealDrive()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Must run after construction, because the value components it rebinds are created in
        /// InitializeComponent. A null or empty indexList throws inside the try, and the method
        /// returns with nothing set.
        /// </summary>
        public override void Initialize(MotionControlBase.IMotionControlHandler motionControlHandler,
            System.Collections.ObjectModel.Collection<int> indexList, MotionControlBase.IMotionMenuDescription motionMenuDescription)
        {
            try
            {
                // Replaces the designer ids with the first index in lowercase hex plus a subindex,
                // e.g. index 8192 gives "I0x2000:30"; subindices 30, 33 and 34 feed the
                // traversing-range, numerator and denominator handlers.
                this.parameterValueComponentTraversingRange.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":30";
                this.parameterValueComponentGearNum.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":33";
                this.parameterValueComponentGearDen.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":34";
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);

                indexParameterManager = Engineering.SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
                // Reads subindex 30 directly so the view is correct from the start instead of
                // waiting for the first notification.
                Model.Parameter.IIndexParameter indexParameter = indexParameterManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 30);
                if (indexParameter != null)
                {
                    Model.Parameter.IParameterResult result = indexParameterManager.Read(indexParameter);
                    if (!result.HasError && result.ParameterValue != null && result.ParameterValue.Value != null)
                    {
                        // A value of 1 selects the limited view and any other readable value the
                        // modulo view; a failed read or a missing parameter also falls back to
                        // limited.
                        if (Convert.ToUInt16(result.ParameterValue.Value) == 1)
                        {
                            selectModulo(false);
                        }
                        else
                        {
                            selectModulo(true);
                        }
                    }
                    else
                    {
                        selectModulo(false);
                    }
                }
                else
                {
                    selectModulo(false);
                }
            }
            catch
            {
                // Any exception ends Initialize silently and keeps the view set so far, which is
                // the designer's modular image if selectModulo was never reached.
                return;
            }
        }


        /// <summary>
        /// Shows the cycle-length control and its reference picture only in modulo mode and swaps
        /// the traversing-range background between the modular and limited drawings; Refresh
        /// repaints the new image at once.
        /// </summary>
        private void selectModulo(bool xModulo)
        {
            if (xModulo)
            {
                this.pcCycleLength.Visible = true;
                this.pictureBoxRef2_CycleLength.Visible = true;
                this.pictureBoxTraversingRange.BackgroundImage = Resources.Modular_150_100;
                this.pictureBoxTraversingRange.Refresh();
            }
            else
            {
                this.pcCycleLength.Visible = false;
                this.pictureBoxRef2_CycleLength.Visible = false;
                this.pictureBoxTraversingRange.BackgroundImage = Resources.Limited_150_100;
                this.pictureBoxTraversingRange.Refresh();
            }
        }

        /// <summary>
        /// Formats Num/Den with up to four decimals and no trailing zeros in the current culture,
        /// e.g. 3 and 2 give "1.5", 1 and 3 give "0.3333"; if either is 0 the text is "1", which
        /// also avoids dividing by zero.
        /// </summary>
        private void SetTransmission(uint Num, uint Den)
        {
           if((Num > 0)&&(Den > 0))
           {
                double r = Num / (double)Den;
               Transmission.TextBoxText = r.ToString("0.####");
           }
           else
           {
               Transmission.TextBoxText = ("1");
           }   
        
        }

        /// <summary>
        /// Same 1-means-limited rule as Initialize, but a result with an error or no value leaves
        /// the current view unchanged.
        /// </summary>
        private void parameterValueComponent1_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
           if (!e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
           {
                if (Convert.ToUInt16(e.ParameterResult.ParameterValue.Value) == 1)
                {
                    selectModulo(false);
                }
                else
                {
                 selectModulo(true);
                }
            }
        }

        private void parameterValueComponentGearDen_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            // Reset to 1 first, so a result with an error or no value yields a denominator of 1
            // instead of the previous one.
            GearDen = 1;
            if (!e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
              GearDen = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            }

            SetTransmission(GearNum, GearDen);
             
        }

        private void parameterValueComponentGearNum_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e)
        {
            // Mirrors the denominator handler: a failed result leaves GearNum at 1, and the stored
            // GearDen completes the ratio.
            GearNum = 1;
            if (!e.ParameterResult.HasError && e.ParameterResult.ParameterValue != null && e.ParameterResult.ParameterValue.Value != null)
            {
                GearNum = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            }

            SetTransmission(GearNum, GearDen);
        }

       #region Component Designer generated code

        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private ParameterToolbox.ParameterControl pcVirtualMode;
        private ParameterToolbox.ParameterControl pcInertiaMotor;
        private ParameterToolbox.ParameterControl pcGearNumerator;
        private ParameterToolbox.ParameterControl pcGearDenominator;
        private ParameterToolbox.ParameterControl pcTraversingRange;
        private ParameterToolbox.ParameterControl pcFeedConstant;
        private ParameterToolbox.ParameterControl pcCycleLength;
        private ParameterToolbox.ParameterControl pcOrientation;
        private ParameterToolbox.ParameterControl pcPosResolution;
        private ParameterToolbox.ParameterControl pInertiaLoad;
        private ParameterToolbox.ParameterControl pcReferenceTorque;
        private ParameterToolbox.TextDisplayControl Transmission;
        private System.Windows.Forms.PictureBox pbMotor;

        private System.Windows.Forms.PictureBox pictureBox1;

        private System.Windows.Forms.PictureBox pictureBoxTraversingRange;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBoxRef2_CycleLength;
        private System.Windows.Forms.PictureBox pictureBox6;
        private ParameterToolbox.ParameterValueComponent parameterValueComponentTraversingRange;
        private SignalflowToolbox.LineControl lineControl1;
        private SignalflowToolbox.LineControl lineControl2;
        private ParameterToolbox.ParameterValueComponent parameterValueComponentGearDen;
        private ParameterToolbox.ParameterValueComponent parameterValueComponentGearNum;
        private ParameterToolbox.ParameterControl pcAxisMode;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Axis_MechanicData_RealDrive));
            this.pcVirtualMode = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcInertiaMotor = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcGearNumerator = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcGearDenominator = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcTraversingRange = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcFeedConstant = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcCycleLength = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcOrientation = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcPosResolution = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pInertiaLoad = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcReferenceTorque = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.Transmission = new Lanrovel.Gui.ParameterToolbox.TextDisplayControl();
            this.lineControl1 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.lineControl2 = new Lanrovel.Gui.SignalflowToolbox.LineControl();
            this.pictureBoxRef2_CycleLength = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBoxTraversingRange = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbMotor = new System.Windows.Forms.PictureBox();
            this.parameterValueComponentTraversingRange = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentGearDen = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponentGearNum = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.pcAxisMode = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef2_CycleLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraversingRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMotor)).BeginInit();
            this.SuspendLayout();
            // 
            // pcVirtualMode
            // 
            this.pcVirtualMode.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LCA1;
            resources.ApplyResources(this.pcVirtualMode, "pcVirtualMode");
            this.pcVirtualMode.Name = "pcVirtualMode";
            this.pcVirtualMode.ParameterId = "Sub29Offset0";
            this.pcVirtualMode.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcInertiaMotor
            // 
            resources.ApplyResources(this.pcInertiaMotor, "pcInertiaMotor");
            this.pcInertiaMotor.Name = "pcInertiaMotor";
            this.pcInertiaMotor.ParameterId = "Sub38Offset0";
            this.pcInertiaMotor.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcGearNumerator
            // 
            resources.ApplyResources(this.pcGearNumerator, "pcGearNumerator");
            this.pcGearNumerator.Name = "pcGearNumerator";
            this.pcGearNumerator.ParameterId = "Sub33Offset0";
            this.pcGearNumerator.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcGearDenominator
            // 
            resources.ApplyResources(this.pcGearDenominator, "pcGearDenominator");
            this.pcGearDenominator.Name = "pcGearDenominator";
            this.pcGearDenominator.ParameterId = "Sub34Offset0";
            this.pcGearDenominator.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcTraversingRange
            // 
            this.pcTraversingRange.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LCA1;
            resources.ApplyResources(this.pcTraversingRange, "pcTraversingRange");
            this.pcTraversingRange.Name = "pcTraversingRange";
            this.pcTraversingRange.ParameterId = "Sub30Offset0";
            this.pcTraversingRange.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcFeedConstant
            // 
            resources.ApplyResources(this.pcFeedConstant, "pcFeedConstant");
            this.pcFeedConstant.Name = "pcFeedConstant";
            this.pcFeedConstant.ParameterId = "Sub32Offset0";
            this.pcFeedConstant.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcCycleLength
            // 
            resources.ApplyResources(this.pcCycleLength, "pcCycleLength");
            this.pcCycleLength.Name = "pcCycleLength";
            this.pcCycleLength.ParameterId = "Sub31Offset0";
            this.pcCycleLength.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcOrientation
            // 
            this.pcOrientation.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LCA1;
            resources.ApplyResources(this.pcOrientation, "pcOrientation");
            this.pcOrientation.Name = "pcOrientation";
            this.pcOrientation.ParameterId = "Sub35Offset0";
            this.pcOrientation.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcPosResolution
            // 
            resources.ApplyResources(this.pcPosResolution, "pcPosResolution");
            this.pcPosResolution.Name = "pcPosResolution";
            this.pcPosResolution.ParameterId = "Sub36Offset0";
            this.pcPosResolution.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pInertiaLoad
            // 
            resources.ApplyResources(this.pInertiaLoad, "pInertiaLoad");
            this.pInertiaLoad.Name = "pInertiaLoad";
            this.pInertiaLoad.ParameterId = "Sub37Offset0";
            this.pInertiaLoad.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcReferenceTorque
            // 
            resources.ApplyResources(this.pcReferenceTorque, "pcReferenceTorque");
            this.pcReferenceTorque.Name = "pcReferenceTorque";
            this.pcReferenceTorque.ParameterId = "Sub39Offset0";
            this.pcReferenceTorque.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // Transmission
            // 
            this.Transmission.IsReadOnly = true;
            this.Transmission.LabelText = "Transmission";
            resources.ApplyResources(this.Transmission, "Transmission");
            this.Transmission.Name = "Transmission";
            this.Transmission.TextBoxText = "1";
            // 
            // lineControl1
            // 
            this.lineControl1.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Forward;
            this.lineControl1.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.None;
            this.lineControl1.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.None;
            this.lineControl1.BackColor = System.Drawing.Color.Transparent;
            this.lineControl1.HintText = null;
            this.lineControl1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl1, "lineControl1");
            this.lineControl1.Name = "lineControl1";
            this.lineControl1.ParameterId = null;
            // 
            // lineControl2
            // 
            this.lineControl2.ArrowDirection = Lanrovel.Gui.SignalflowToolbox.ArrowDirection.Forward;
            this.lineControl2.ArrowEdge = Lanrovel.Gui.SignalflowToolbox.EdgeType.None;
            this.lineControl2.ArrowType = Lanrovel.Gui.SignalflowToolbox.ArrowType.None;
            this.lineControl2.BackColor = System.Drawing.Color.Transparent;
            this.lineControl2.HintText = null;
            this.lineControl2.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            resources.ApplyResources(this.lineControl2, "lineControl2");
            this.lineControl2.Name = "lineControl2";
            this.lineControl2.ParameterId = null;
            // 
            // pictureBoxRef2_CycleLength
            // 
            resources.ApplyResources(this.pictureBoxRef2_CycleLength, "pictureBoxRef2_CycleLength");
            this.pictureBoxRef2_CycleLength.Name = "pictureBoxRef2_CycleLength";
            this.pictureBoxRef2_CycleLength.TabStop = false;
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBoxTraversingRange
            // 
            this.pictureBoxTraversingRange.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.Modular_150_100;
            resources.ApplyResources(this.pictureBoxTraversingRange, "pictureBoxTraversingRange");
            this.pictureBoxTraversingRange.Name = "pictureBoxTraversingRange";
            this.pictureBoxTraversingRange.TabStop = false;
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pbMotor
            // 
            resources.ApplyResources(this.pbMotor, "pbMotor");
            this.pbMotor.Name = "pbMotor";
            this.pbMotor.TabStop = false;
            // 
            // parameterValueComponentTraversingRange
            // 
            this.parameterValueComponentTraversingRange.ParameterId = "Sub30Offset0";
            this.parameterValueComponentTraversingRange.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentTraversingRange.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent1_ParameterResultNotified);
            // 
            // parameterValueComponentGearDen
            // 
            this.parameterValueComponentGearDen.ParameterId = "Sub34Offset0";
            this.parameterValueComponentGearDen.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentGearDen.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentGearDen_ParameterResultNotified);
            // 
            // parameterValueComponentGearNum
            // 
            this.parameterValueComponentGearNum.ParameterId = "Sub33Offset0";
            this.parameterValueComponentGearNum.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentGearNum.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponentGearNum_ParameterResultNotified);
            // 
            // pcAxisMode
            // 
            this.pcAxisMode.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LCA1;
            resources.ApplyResources(this.pcAxisMode, "pcAxisMode");
            this.pcAxisMode.Name = "pcAxisMode";
            this.pcAxisMode.ParameterId = "Sub27Offset0";
            this.pcAxisMode.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // Axis_MechanicData_RealDrive
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pcAxisMode);
            this.Controls.Add(this.lineControl2);
            this.Controls.Add(this.lineControl1);
            this.Controls.Add(this.pictureBoxRef2_CycleLength);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBoxTraversingRange);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pbMotor);
            this.Controls.Add(this.Transmission);
            this.Controls.Add(this.pcReferenceTorque);
            this.Controls.Add(this.pInertiaLoad);
            this.Controls.Add(this.pcPosResolution);
            this.Controls.Add(this.pcOrientation);
            this.Controls.Add(this.pcCycleLength);
            this.Controls.Add(this.pcFeedConstant);
            this.Controls.Add(this.pcTraversingRange);
            this.Controls.Add(this.pcGearDenominator);
            this.Controls.Add(this.pcGearNumerator);
            this.Controls.Add(this.pcInertiaMotor);
            this.Controls.Add(this.pcVirtualMode);
            this.Name = "Axis_MechanicData_RealDrive";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef2_CycleLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraversingRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMotor)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
       #endregion
    }
}
