/*
 * Panel for a virtual drive's axis mechanic data that shows only the traversing range and the
 * cycle length and switches between a modulo and a limited drawing. Initialize rebinds the
 * traversing-range value component to an id built from the first axis index and reads subindex 30
 * once. After that, the component's change notifications call selectModulo. There is no gear-ratio
 * display, and the drawings are the V2 images.
 */
using System;

namespace Lanrovel.Gui.MotionControls
{
    public class Axis_MechanicData_VirtDrive: MotionControlBase.MotionBaseControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private ParameterToolbox.ParameterControl pcTraversingRange;
        private ParameterToolbox.ParameterControl pcCycleLength;
        private System.Windows.Forms.PictureBox pictureBoxTraversingRange;
        private ParameterToolbox.ParameterValueComponent parameterValueComponentTraversingRange;
        /// <summary>
        /// Owns the value component created in InitializeComponent and is disposed with the
        /// control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBoxRef1_CycleLength;



        public Axis_MechanicData_VirtDrive()
        {
            InitializeComponent();
        }

        #region Component Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Axis_MechanicData_VirtDrive));
            this.pcTraversingRange = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pcCycleLength = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxRef1_CycleLength = new System.Windows.Forms.PictureBox();
            this.pictureBoxTraversingRange = new System.Windows.Forms.PictureBox();
            this.parameterValueComponentTraversingRange = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef1_CycleLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraversingRange)).BeginInit();
            this.SuspendLayout();
            // 
            // pcTraversingRange
            // 
            this.pcTraversingRange.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LCA1;
            resources.ApplyResources(this.pcTraversingRange, "pcTraversingRange");
            this.pcTraversingRange.Name = "pcTraversingRange";
            this.pcTraversingRange.ParameterId = "Sub30Offset0";
            this.pcTraversingRange.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pcCycleLength
            // 
            resources.ApplyResources(this.pcCycleLength, "pcCycleLength");
            this.pcCycleLength.Name = "pcCycleLength";
            this.pcCycleLength.ParameterId = "Sub31Offset0";
            this.pcCycleLength.ParameterMonitor = this.parameterMonitorComponentBase;
            // 
            // pictureBoxRef1_CycleLength
            // 
            resources.ApplyResources(this.pictureBoxRef1_CycleLength, "pictureBoxRef1_CycleLength");
            this.pictureBoxRef1_CycleLength.Name = "pictureBoxRef1_CycleLength";
            this.pictureBoxRef1_CycleLength.TabStop = false;
            // 
            // pictureBoxTraversingRange
            // 
            this.pictureBoxTraversingRange.BackgroundImage = global::Lanrovel.Gui.MotionControls.Resources.Modular_V2_150x100;
            resources.ApplyResources(this.pictureBoxTraversingRange, "pictureBoxTraversingRange");
            this.pictureBoxTraversingRange.Name = "pictureBoxTraversingRange";
            this.pictureBoxTraversingRange.TabStop = false;
            // 
            // parameterValueComponentTraversingRange
            // 
            this.parameterValueComponentTraversingRange.ParameterId = "Sub30Offset0";
            this.parameterValueComponentTraversingRange.ParameterMonitor = this.parameterMonitorComponentBase;
            this.parameterValueComponentTraversingRange.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent1_ParameterResultNotified);
            // 
            // Axis_MechanicData_VirtDrive
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxRef1_CycleLength);
            this.Controls.Add(this.pictureBoxTraversingRange);
            this.Controls.Add(this.pcCycleLength);
            this.Controls.Add(this.pcTraversingRange);
            this.Name = "Axis_MechanicData_VirtDrive";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRef1_CycleLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTraversingRange)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        /// <summary>
        /// Rebinds the value component to "I0x" plus the first index in lowercase hex and ":30",
        /// e.g. index 255 gives "I0xff:30", then sets the initial view from a direct read. An empty
        /// indexList or any other exception ends the method silently.
        /// </summary>
        public override void Initialize(MotionControlBase.IMotionControlHandler motionControlHandler,
            System.Collections.ObjectModel.Collection<int> indexList, MotionControlBase.IMotionMenuDescription motionMenuDescription)
        {
            try
            {
                this.parameterValueComponentTraversingRange.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":30";
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);

                Services.Parameter.IIndexParameterManager indexParameterManager = Engineering.SystemManager.GetService<Services.Parameter.IIndexParameterManager>();
                Model.Parameter.IIndexParameter indexParameter = indexParameterManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 30);
                if (indexParameter != null)
                {
                    Model.Parameter.IParameterResult result = indexParameterManager.Read(indexParameter);
                    if (!result.HasError && result.ParameterValue != null && result.ParameterValue.Value != null)
                    {
                        // 1 means limited and any other readable value means modulo; no parameter
                        // or a failed read falls back to limited.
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
                // If this is reached before selectModulo runs, the designer's modular V2 image
                // stays in place.
                return;
            }
        }


        /// <summary>
        /// The cycle-length control and its reference picture appear only in modulo mode; the
        /// background switches between the modular and limited V2 images, and Refresh repaints it
        /// at once.
        /// </summary>
        private void selectModulo(bool xModulo)
        {
            if (xModulo)
            {
                this.pcCycleLength.Visible = true;
                this.pictureBoxRef1_CycleLength.Visible = true;
                this.pictureBoxTraversingRange.BackgroundImage = Resources.Modular_V2_150x100;
                this.pictureBoxTraversingRange.Refresh();
            }
            else
            {
                this.pcCycleLength.Visible = false;
                this.pictureBoxRef1_CycleLength.Visible = false;
                this.pictureBoxTraversingRange.BackgroundImage = Resources.Limited_V2_150x100;
                this.pictureBoxTraversingRange.Refresh();
            }

        }

        /// <summary>
        /// Applies the same rule to each change notification; a result with an error or no value
        /// leaves the view as it is.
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
    }
}
