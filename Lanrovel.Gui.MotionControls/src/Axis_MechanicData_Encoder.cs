/*
 * Shows an encoder axis's mechanical parameters and keeps two derived views current: a sketch of
 * the traversing range, either modulo or limited, and a read-only gear transmission ratio.
 * Initialize points three value components at subindices 30, 33 and 34 of the axis's first index
 * and reads subindex 30 once to choose the sketch. Later results for those subindices arrive
 * through the notification handlers. The gear handlers share the GearNum and GearDen fields, so
 * each recomputes the ratio from its own new value and the other's last one. The info class
 * creates a new control for each request.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;


namespace Lanrovel.Gui.MotionControls
{
 	/// <summary>
	/// Description of Axis_MechanicData_Encoder.
	/// </summary>
	public partial class Axis_MechanicData_Encoder : MotionBaseControl
	{
        /// <summary>
        /// Assigned in Initialize and used there for the one direct read of the traversing range.
        /// </summary>
        IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Start at 1 so the ratio is 1 until both gear values have been reported.
        /// </summary>
        private uint GearNum = 1;
        private uint GearDen = 1;

        public Axis_MechanicData_Encoder()
		{
			
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
        
        public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
        {
            try
            {
                // Example: indexList[0] = 8192 gives "I0x2000:30"; the index is written in
                // lowercase hex without padding.
                parameterValueComponentTraversingRange.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":30";
                parameterValueComponentGearNum.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":33";
                parameterValueComponentGearDen.ParameterId = "I0x" + Convert.ToString(indexList[0], 16) + ":34";
                
                // The three parameter ids above are rewritten before this base call runs.
                base.Initialize(motionControlHandler, indexList, motionMenuDescription);
                this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();


                // read traversing range value
                IIndexParameter StateParameter = this.indexParameterManager.GetIndexParameter(motionControlHandler.Device, indexList[0], 30);
                IParameterResult Result = this.indexParameterManager.Read(StateParameter);

                // A value of 1 selects the limited sketch; any other readable value selects
                // modulo. An error or missing value falls back to limited.
                if ((Result.HasError == false) && (Result.ParameterValue != null) && (Result.ParameterValue.Value != null))
                {
                    //
                    // Check if the modulo module is selected
                    //
                    if (Convert.ToUInt16(Result.ParameterValue.Value) == 1)
                    {
                        // disable modulo
                        this.selectModulo(false);
                    }
                    else
                    {
                        // enable modulo
                        this.selectModulo(true);
                    }
                }
                else
                {
                    // no module selected by default modulo is disabled
                    // disable modulo
                    this.selectModulo(false);
                }
            }
            catch
            {
            }            
        }

        /// <summary>
        /// Shows or hides the cycle length control and its picture together with swapping the
        /// traversing-range image, then refreshes that picture box so the new image is drawn at
        /// once.
        /// </summary>
        private void selectModulo(bool xModulo)
        {
            if (xModulo == true)
            {
                // enable
                this.pcCycleLength.Visible = true;
                this.pictureBoxRef2_CycleLength.Visible = true;
                this.pictureBoxTraversingRange.BackgroundImage = Resources.Modular_150_100;

                //
                // Redraw the sketch
                //

                this.pictureBoxTraversingRange.Refresh();
            }
            else
            {
                // disable
                this.pcCycleLength.Visible = false;
                this.pictureBoxRef2_CycleLength.Visible = false;
                this.pictureBoxTraversingRange.BackgroundImage = Resources.Limited_150_100;

                //
                // Redraw the sketch
                //

                this.pictureBoxTraversingRange.Refresh();
            }
        }

        /// <summary>
        /// Handles later results for subindex 30 with the same rule as Initialize, except that an
        /// error or missing value leaves the current sketch unchanged.
        /// </summary>
        private void parameterValueComponent1_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            if ((e.ParameterResult.HasError == false) && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.Value != null))
                      {
                          //
                          // Check if the modulo module is selected
                          //
                          if (Convert.ToUInt16(e.ParameterResult.ParameterValue.Value) == 1)
                          {
                              // disable modulo
                              this.selectModulo(false);
                          }
                          else
                          {
                              // enable modulo
                              this.selectModulo(true);
                          }

                      }
        }

        /// <summary>
        /// Example: Num = 3, Den = 2 shows "1.5"; Num = 1, Den = 3 shows "0.3333", because the
        /// format keeps at most four decimals and drops trailing zeros.
        /// </summary>
        private void SetTransmission (uint Num, uint Den)
        {
            if ((Num > 0) &&
                (Den > 0))
            {
                double d = (double)Num / (double)Den;

                this.Transmission.TextBoxText = d.ToString("0.####");
            }
            else
            {
                // A zero numerator or denominator shows "1" rather than dividing.
                this.Transmission.TextBoxText = "1";
            }

        }

        private void parameterValueComponentGearDen_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // Reset first so a failed or empty result counts as 1 instead of keeping the previous
            // denominator.
            GearDen = 1;
            if ((e.ParameterResult.HasError == false) && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.Value != null))
            {
                GearDen = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            }
            SetTransmission(GearNum, GearDen);
            
        }

        private void parameterValueComponentGearNum_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // Reset first so a failed or empty result counts as 1 instead of keeping the previous
            // numerator.
            GearNum = 1;
            if ((e.ParameterResult.HasError == false) && (e.ParameterResult.ParameterValue != null) && (e.ParameterResult.ParameterValue.Value != null))
            {
                GearNum = Convert.ToUInt32(e.ParameterResult.ParameterValue.Value);
            }
            SetTransmission(GearNum, GearDen);
            
        }
    }
	/// <summary>
	/// Registers the control under resource-defined id and name.
	/// </summary>
	public class Axis_MechanicData_EncoderInfo : IMotionControlInfo
    {
        #region IControlInfo Members

        public string Id
        {
            get { return Resources.MechanicDataId; }
        }

        public string DisplayName
        {
            get { return Resources.MechanicDataName; }
        }

        public IMotionControl GetControl()
        {
            return new Axis_MechanicData_Encoder();
        }

        /// <summary>
        /// Accepts every library and version.
        /// </summary>
        public bool CheckDialog(String library, String version)
        {
            return true;
        }
        #endregion
    }

}
