/*
 * Shows the homing settings as a parameter dialog: the designer builds controls that bind to
 * device parameters through the inherited parameterMonitorComponent, and bitmapSwitch_SubPage,
 * bound to I0x500A:070, is given one sub-panel association per fixed value. The constructor must
 * call InitializeComponent before the SetAssociation calls, because bitmapSwitch_SubPage only
 * exists after that call. A separate value component bound to I500A:70 shows or hides
 * labelHomingProcedure, which starts hidden, each time a verified, error-free value arrives.
 * OnShow, called by the shell, fills two labels with parameter display names taken from the
 * current Device.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.ParameterToolbox;

namespace Lanrovel.ParameterDialogs.Devicei900.Motion
{
    /// <summary>
    /// Parameter dialog for the homing settings.
    /// </summary>
    public class HomingControl : ParameterDialogBase
    {
        #region Constructors, destructors and initializtion functions

        //---------------------------------------------------------------------
        /// <summary>
        /// Standard constructor
        /// </summary>
        public HomingControl()
        {
            // This call is required by Windows Forms designer.
            InitializeComponent();

            // Set Visual Association...
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CwTorqueLimit_Minus_2/CwTorqueLimit_Minus_2", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)(-2), ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CcwTorqueLimit_Minus_1/CcwTorqueLimit_Minus_1", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)(-1), ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            // Value 0 gets a panel of its own, although the result handler below keeps
            // labelHomingProcedure hidden for 0.
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CcwTorqueLimit_0/CcwTorqueLimit_0", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)0, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);

            // The explicit Int16 casts box every fixed value as Int16 rather than int, so all
            // entries carry the same value type.
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CcwLimitSwitchCwTP_1/CcwLimitSwitchCwTP_1", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)1, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CwLimitSwitchCcwTP_2/CwLimitSwitchCcwTP_2", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)2, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);

            // No association is registered here for 4, 6 to 16, 20 or 22 to 32, so only the listed
            // values have a panel path.
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CwRpCcwRnTP_3/CwRpCcwRnTP_3", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)3, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CcwRpCwRnTP_5/CcwRpCwRnTP_5", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)5, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);

            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CcwLimitSwitch_17/CcwLimitSwitch_17", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)17, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CwLimitSwitch_18/CwLimitSwitch_18", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)18, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CwRpCcwRn_19/CwRpCcwRn_19", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)19, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CcwRpCwRn_21/CcwRpCwRn_21", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)21, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);

            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CcwTP_33/CcwTP_33", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)33, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.Motion.HomingPanels.Homing_CwTP_34/CwTP_34", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (System.Int16)34, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);

            bitmapSwitch_SubPage.SetAssociation("", ParameterDialogs.Devicei900.Common.AssociationType.EPanel, null, ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);

            // The label starts hidden. The handler leaves it unchanged when it rejects a result,
            // so the label keeps its last state until a usable value arrives.
            labelHomingProcedure.Visible = false;
        }

        //---------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container holds designer-created components such as
            // parameterValueComponent0x500ASub70, which is constructed with this container, so
            // disposing the container releases them along with the dialog.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs even when components is null, so the base dialog always does its
            // own cleanup.
            base.Dispose(disposing);
        }


        //---------------------------------------------------------------------
        /// <summary>
        /// Required method for designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomingControl));
            this.labelMainSettings = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl0x050A_070 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500A_084 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500A_080 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500A_081 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500A_082 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelHomingProcedure = new System.Windows.Forms.Label();
            this.parameterValueComponent0x500ASub70 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.labelBehaviorNote = new System.Windows.Forms.Label();
            this.parameterControl0x500B_082 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500B_081 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label2DDF_5Name = new System.Windows.Forms.Label();
            this.label2DDF_6Name = new System.Windows.Forms.Label();
            this.bitmapSwitch_SubPage = new Lanrovel.ParameterDialogs.Devicei900.Common.BitmapSwitch();
            this.SuspendLayout();
            // 
            // labelMainSettings
            // 
            resources.ApplyResources(this.labelMainSettings, "labelMainSettings");
            this.labelMainSettings.Name = "labelMainSettings";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl0x050A_070
            // 
            this.parameterControl0x050A_070.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x050A_070, "parameterControl0x050A_070");
            this.parameterControl0x050A_070.Name = "parameterControl0x050A_070";
            this.parameterControl0x050A_070.ParameterId = "I0x500A:070";
            this.parameterControl0x050A_070.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500A_084
            // 
            resources.ApplyResources(this.parameterControl0x500A_084, "parameterControl0x500A_084");
            this.parameterControl0x500A_084.Name = "parameterControl0x500A_084";
            this.parameterControl0x500A_084.ParameterId = "I0x500A:084";
            this.parameterControl0x500A_084.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500A_080
            // 
            this.parameterControl0x500A_080.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x500A_080, "parameterControl0x500A_080");
            this.parameterControl0x500A_080.Name = "parameterControl0x500A_080";
            this.parameterControl0x500A_080.ParameterId = "I0x500A:080";
            this.parameterControl0x500A_080.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500A_081
            // 
            this.parameterControl0x500A_081.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x500A_081, "parameterControl0x500A_081");
            this.parameterControl0x500A_081.Name = "parameterControl0x500A_081";
            this.parameterControl0x500A_081.ParameterId = "I0x500A:081";
            this.parameterControl0x500A_081.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500A_082
            // 
            resources.ApplyResources(this.parameterControl0x500A_082, "parameterControl0x500A_082");
            this.parameterControl0x500A_082.Name = "parameterControl0x500A_082";
            this.parameterControl0x500A_082.ParameterId = "I0x500A:082";
            this.parameterControl0x500A_082.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelHomingProcedure
            // 
            resources.ApplyResources(this.labelHomingProcedure, "labelHomingProcedure");
            this.labelHomingProcedure.Name = "labelHomingProcedure";
            // 
            // parameterValueComponent0x500ASub70
            // 
            this.parameterValueComponent0x500ASub70.ParameterId = "I500A:70";
            this.parameterValueComponent0x500ASub70.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x500ASub70.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x500ASub70_ParameterResultNotified);
            // 
            // labelBehaviorNote
            // 
            resources.ApplyResources(this.labelBehaviorNote, "labelBehaviorNote");
            this.labelBehaviorNote.Name = "labelBehaviorNote";
            // 
            // parameterControl0x500B_082
            // 
            resources.ApplyResources(this.parameterControl0x500B_082, "parameterControl0x500B_082");
            this.parameterControl0x500B_082.Name = "parameterControl0x500B_082";
            this.parameterControl0x500B_082.ParameterId = "I0x500B:082";
            this.parameterControl0x500B_082.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500B_081
            // 
            this.parameterControl0x500B_081.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl0x500B_081, "parameterControl0x500B_081");
            this.parameterControl0x500B_081.Name = "parameterControl0x500B_081";
            this.parameterControl0x500B_081.ParameterId = "I0x500B:081";
            this.parameterControl0x500B_081.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // label2DDF_5Name
            // 
            resources.ApplyResources(this.label2DDF_5Name, "label2DDF_5Name");
            this.label2DDF_5Name.Name = "label2DDF_5Name";
            // 
            // label2DDF_6Name
            // 
            resources.ApplyResources(this.label2DDF_6Name, "label2DDF_6Name");
            this.label2DDF_6Name.Name = "label2DDF_6Name";
            // 
            // bitmapSwitch_SubPage
            // 
            resources.ApplyResources(this.bitmapSwitch_SubPage, "bitmapSwitch_SubPage");
            this.bitmapSwitch_SubPage.CurrentPanel = null;
            this.bitmapSwitch_SubPage.CurrentPictureBox = null;
            this.bitmapSwitch_SubPage.Name = "bitmapSwitch_SubPage";
            this.bitmapSwitch_SubPage.ParameterId = "I0x500A:070";
            this.bitmapSwitch_SubPage.ParameterMonitor = parameterMonitorComponent;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2DDF_6Name);
            this.Controls.Add(this.label2DDF_5Name);
            this.Controls.Add(this.parameterControl0x500B_082);
            this.Controls.Add(this.parameterControl0x500B_081);
            this.Controls.Add(this.labelBehaviorNote);
            this.Controls.Add(this.labelHomingProcedure);
            this.Controls.Add(this.bitmapSwitch_SubPage);
            this.Controls.Add(this.parameterControl0x500A_082);
            this.Controls.Add(this.parameterControl0x500A_081);
            this.Controls.Add(this.parameterControl0x500A_080);
            this.Controls.Add(this.parameterControl0x500A_084);
            this.Controls.Add(this.parameterControl0x050A_070);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelMainSettings);
            this.Name = "HomingControl";
            this.Controls.SetChildIndex(this.labelMainSettings, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x050A_070, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500A_084, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500A_080, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500A_081, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500A_082, 0);
            this.Controls.SetChildIndex(this.bitmapSwitch_SubPage, 0);
            this.Controls.SetChildIndex(this.labelHomingProcedure, 0);
            this.Controls.SetChildIndex(this.labelBehaviorNote, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500B_081, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500B_082, 0);
            this.Controls.SetChildIndex(this.label2DDF_5Name, 0);
            this.Controls.SetChildIndex(this.label2DDF_6Name, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Designer variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMainSettings;
        private System.Windows.Forms.Label label1;
        private ParameterControl parameterControl0x050A_070;
        private ParameterControl parameterControl0x500A_084;
        private ParameterControl parameterControl0x500A_080;
        private ParameterControl parameterControl0x500A_081;
        private ParameterControl parameterControl0x500A_082;
        /// <summary>
        /// Bound to I0x500A:070, and it receives the value-to-panel associations registered in the
        /// constructor.
        /// </summary>
        private  Lanrovel.ParameterDialogs.Devicei900.Common.BitmapSwitch  bitmapSwitch_SubPage;
        private Label labelHomingProcedure;
        /// <summary>
        /// This component is not added to Controls and has nothing to display. It is bound to
        /// I500A:70 and only feeds parameterValueComponent0x500ASub70_ParameterResultNotified.
        /// </summary>
        private ParameterValueComponent parameterValueComponent0x500ASub70;
        private Label labelBehaviorNote;
        private ParameterControl parameterControl0x500B_082;
        private ParameterControl parameterControl0x500B_081;
        /// <summary>
        /// The Text set from resources is replaced in OnShow by the display names of 0x2DDF
        /// subindex 5 and 6.
        /// </summary>
        private Label label2DDF_5Name;
        private Label label2DDF_6Name;
        #endregion
                

        /// <summary>
        /// Returns the base class's ParameterDialogContainer unchanged, so code outside the class
        /// can reach the shell container.
        /// </summary>
        public Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer GetContainer()
        {
            return this.ParameterDialogContainer;
        }

        private void parameterValueComponent0x500ASub70_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
        {
            // Checks every link of the chain from event args to value, so a missing result or a
            // null value is ignored and the label stays as it was.
            if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
            {
                return;
            }
            else if(e.ParameterResult.HasError)
            {
                // Results that carry an error are dropped without changing the label's visibility.
                return;
            }
            else if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                // Unverified values are ignored as well, so only a value marked IsVerified can
                // show or hide the label.
                return;
            }
            else
            {
                // Convert.ToInt32 turns the boxed value into an int whatever its numeric type. For
                // example, a boxed Int16 of -2 becomes -2, matches the first test and shows the
                // label, while 0 or 4 falls through to the else branch and hides it.
                int homingOption = Convert.ToInt32(e.ParameterResult.ParameterValue.Value);

                // If Value 0x050A:070 is one of (-2, -1, 1, 2, 3, 5, 17, 18, 19, 21, 33, 34)
                if ((homingOption == (Convert.ToSByte("-2"))) || (homingOption == (Convert.ToSByte("-1"))) || (homingOption == 1)
                   || (homingOption == 2) || (homingOption == 3) || (homingOption == 5) || (homingOption == 17)
                   || (homingOption == 18) || (homingOption == 19) || (homingOption == 21) || (homingOption == 33)
                   || (homingOption == 34))
                {
                    // Visible labelHomingProcedure
                    labelHomingProcedure.Visible = true;
                }
                else
                {
                    // Invisible labelHomingProcedure
                    labelHomingProcedure.Visible = false;
                }
            }
        }

        /// <summary>
        /// Will be called by shell (after OnInitialize, but before activating this dialog)
        /// </summary>
        public override void OnShow()
        {
            // The base OnShow runs first, then the two labels are filled.
            base.OnShow();

            // Convert.ToByte("5") gives subindex 5 of index 0x2DDF, and the label shows the part
            // of that parameter's display name after the colon, as reported for this Device.
            label2DDF_5Name.Text = Defines.GetParameterDisplayNameAfterColon(this.Device, new IndexId(0x2DDF, Convert.ToByte("5")));
            // Same lookup for subindex 6. It runs on every OnShow, so the text follows whichever
            // Device the dialog currently has.
            label2DDF_6Name.Text = Defines.GetParameterDisplayNameAfterColon(this.Device, new IndexId(0x2DDF, Convert.ToByte("6")));
        }
    }
}
