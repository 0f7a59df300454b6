/*
 * Builds a homing settings page from designer-created parameter controls that all share the
 * inherited parameterMonitorComponent. A BitmapSwitch bound to parameter I0x6098:000 gets one
 * fixed-value panel for each of thirteen values. A label starts hidden and is shown when a
 * verified read of that parameter reports one of twelve of those values. The constructor must call
 * InitializeComponent before SetAssociation, because the switch is created there. OnShow fills two
 * name labels from the device each time the page is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;

using Lanrovel.ParameterDialogs.Devicei900.Common;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced
{
    public class HomingControl : ParameterDialogBase
    {
        /// <summary>
        /// Owns parameterValueComponent0x6098Sub0, which is constructed with this container, so
        /// Dispose releases it through here.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelMainSettings;
        private System.Windows.Forms.Label label1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x6098_0;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x607C_000;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x503F_080;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500D_081;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500D_082;
        /// <summary>
        /// Bound to the same parameter as parameterControl0x6098_0; SetAssociation in the
        /// constructor maps each of its values to a panel.
        /// </summary>
        private Lanrovel.ParameterDialogs.Devicei900.Common.BitmapSwitch bitmapSwitch_SubPage;
        private System.Windows.Forms.Label labelHomingProcedure;
        /// <summary>
        /// A non-visual reader whose ParameterResultNotified event drives the visibility of
        /// labelHomingProcedure.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent0x6098Sub0;
        private System.Windows.Forms.Label labelBehaviorNote;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500E_082;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x500E_081;
        private System.Windows.Forms.Label label2DDF_5Name;
        private System.Windows.Forms.Label label2DDF_6Name;

        public HomingControl()
        {
            // Must run first: every field used below is null until the designer code creates it.
            InitializeComponent();

            // Each call pairs a panel path with the fixed sbyte value that selects it; for
            // example, a parameter value of 17 selects the CcwLimitSwitch_17 panel.
            this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CwTorqueLimit_Minus_2/CwTorqueLimit_Minus_2", Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (sbyte)(-2), Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CcwTorqueLimit_Minus_1/CcwTorqueLimit_Minus_1", Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel, (sbyte)(-1), Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            // Value 0 gets a panel here but is not in the list that shows labelHomingProcedure, so
            // its panel appears with the label hidden.
            this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CcwTorqueLimit_0/CcwTorqueLimit_0",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)0 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CcwLimitSwitchCwTP_1/CcwLimitSwitchCwTP_1",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)1 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CwLimitSwitchCcwTP_2/CwLimitSwitchCcwTP_2",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)2 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CwRpCcwRnTP_3/CwRpCcwRnTP_3",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)3 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
            this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CcwRpCwRnTP_5/CcwRpCwRnTP_5",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)5 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CcwLimitSwitch_17/CcwLimitSwitch_17",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)17 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CwLimitSwitch_18/CwLimitSwitch_18",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)18 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CwRpCcwRn_19/CwRpCcwRn_19",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)19 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CcwRpCwRn_21/CcwRpCwRn_21",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)21 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CcwTP_33/CcwTP_33",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)33 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.CiA402Advanced.HomingPanels.Homing_CwTP_34/CwTP_34",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,(sbyte)34 ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);
			this.bitmapSwitch_SubPage.SetAssociation("",Lanrovel.ParameterDialogs.Devicei900.Common.AssociationType.EPanel,null ,Lanrovel.ParameterDialogs.Devicei900.Common.AssociationKind.EFixedValue);

            // Hidden until the first verified result arrives, so the label is not shown before the
            // parameter value is known.
            this.labelHomingProcedure.Visible = false;
        }

        /// <summary>
        /// Returns the container held by the base dialog, so code outside the class can reach it.
        /// </summary>
        public Lanrovel.Gui.ParameterDialogs.IParameterDialogContainer GetContainer()
        {
            return base.ParameterDialogContainer;
        }

        #region Dialog methods

        public override void OnShow()
        {
            // The base handling runs before the labels are filled.
            base.OnShow();

            // Refreshed on every show rather than once in the constructor, so the text comes from
            // whatever base.Device is at that time.
            this.label2DDF_5Name.Text = Defines.GetParameterDisplayNameAfterColon(base.Device, new IndexId(11743, 5));
            this.label2DDF_6Name.Text = Defines.GetParameterDisplayNameAfterColon(base.Device, new IndexId(11743, 6));
        }

        #endregion

        private void parameterValueComponent0x6098Sub0_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Any missing level of the result returns early and leaves the label's current
            // visibility unchanged.
            if ((e == null) || (e.ParameterResult == null) || (e.ParameterResult.ParameterValue == null) || (e.ParameterResult.ParameterValue.Value == null))
            {
                return;
            }

            // Error results and unverified values also return early, so the label keeps the state
            // set by the last good read.
            if (e.ParameterResult.HasError)
            {
                return;
            }
            if (!e.ParameterResult.ParameterValue.IsVerified)
            {
                return;
            }

            // The boxed value is converted to int so it can be compared with the codes below.
            int Value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value);
            // These are the same codes that have panels, except 0. For example, 5 shows the label,
            // while 0 or 4 hides it.
            if (Value == -2 || Value == -1 || Value == 1 || Value == 2 || Value == 3 || Value == 5 ||
                Value == 17 || Value == 18 || Value == 19 || Value == 21 || Value == 33 || Value == 34)
            {
                this.labelHomingProcedure.Visible = true;
            }
            else
            {
                this.labelHomingProcedure.Visible = false;
            }

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    // Disposes the value component registered with this container.
                    components.Dispose();
                }
            }
            // Call the parent Dispose Method	
            base.Dispose(disposing);

        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomingControl));
            this.labelMainSettings = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl0x6098_0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x607C_000 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x503F_080 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500D_081 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500D_082 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.labelHomingProcedure = new System.Windows.Forms.Label();
            this.parameterValueComponent0x6098Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.labelBehaviorNote = new System.Windows.Forms.Label();
            this.parameterControl0x500E_082 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl0x500E_081 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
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
            // parameterControl0x6098_0
            // 
            this.parameterControl0x6098_0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.PropertyGridStyles.EPropertyGridStyle.propertyValueResult3Manually;
            resources.ApplyResources(this.parameterControl0x6098_0, "parameterControl0x6098_0");
            this.parameterControl0x6098_0.Name = "parameterControl0x6098_0";
            this.parameterControl0x6098_0.ParameterId = "I0x6098:000";
            this.parameterControl0x6098_0.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x607C_000
            // 
            resources.ApplyResources(this.parameterControl0x607C_000, "parameterControl0x607C_000");
            this.parameterControl0x607C_000.Name = "parameterControl0x607C_000";
            this.parameterControl0x607C_000.ParameterId = "I0x607C:000";
            this.parameterControl0x607C_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x503F_080
            // 
            this.parameterControl0x503F_080.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.PropertyGridStyles.EPropertyGridStyle.propertyValueResult3Manually;
            resources.ApplyResources(this.parameterControl0x503F_080, "parameterControl0x503F_080");
            this.parameterControl0x503F_080.Name = "parameterControl0x503F_080";
            this.parameterControl0x503F_080.ParameterId = "I0x503F:080";
            this.parameterControl0x503F_080.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500D_081
            // 
            this.parameterControl0x500D_081.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.PropertyGridStyles.EPropertyGridStyle.propertyValueResult3Manually;
            resources.ApplyResources(this.parameterControl0x500D_081, "parameterControl0x500D_081");
            this.parameterControl0x500D_081.Name = "parameterControl0x500D_081";
            this.parameterControl0x500D_081.ParameterId = "I0x500D:081";
            this.parameterControl0x500D_081.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500D_082
            // 
            resources.ApplyResources(this.parameterControl0x500D_082, "parameterControl0x500D_082");
            this.parameterControl0x500D_082.Name = "parameterControl0x500D_082";
            this.parameterControl0x500D_082.ParameterId = "I0x500D:082";
            this.parameterControl0x500D_082.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // labelHomingProcedure
            // 
            resources.ApplyResources(this.labelHomingProcedure, "labelHomingProcedure");
            this.labelHomingProcedure.Name = "labelHomingProcedure";
            // 
            // parameterValueComponent0x6098Sub0
            // 
            this.parameterValueComponent0x6098Sub0.ParameterId = "I6098:000";
            this.parameterValueComponent0x6098Sub0.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterValueComponent0x6098Sub0.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent0x6098Sub0_ParameterResultNotified);
            // 
            // labelBehaviorNote
            // 
            resources.ApplyResources(this.labelBehaviorNote, "labelBehaviorNote");
            this.labelBehaviorNote.Name = "labelBehaviorNote";
            // 
            // parameterControl0x500E_082
            // 
            resources.ApplyResources(this.parameterControl0x500E_082, "parameterControl0x500E_082");
            this.parameterControl0x500E_082.Name = "parameterControl0x500E_082";
            this.parameterControl0x500E_082.ParameterId = "I0x500E:082";
            this.parameterControl0x500E_082.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl0x500E_081
            // 
            this.parameterControl0x500E_081.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.PropertyGridStyles.EPropertyGridStyle.propertyValueResult3Manually;
            resources.ApplyResources(this.parameterControl0x500E_081, "parameterControl0x500E_081");
            this.parameterControl0x500E_081.Name = "parameterControl0x500E_081";
            this.parameterControl0x500E_081.ParameterId = "I0x500E:081";
            this.parameterControl0x500E_081.ParameterMonitor = this.parameterMonitorComponent;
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
            this.bitmapSwitch_SubPage.ParameterId = "I0x6098:000";
            this.bitmapSwitch_SubPage.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2DDF_6Name);
            this.Controls.Add(this.label2DDF_5Name);
            this.Controls.Add(this.parameterControl0x500E_082);
            this.Controls.Add(this.parameterControl0x500E_081);
            this.Controls.Add(this.labelBehaviorNote);
            this.Controls.Add(this.labelHomingProcedure);
            this.Controls.Add(this.bitmapSwitch_SubPage);
            this.Controls.Add(this.parameterControl0x500D_082);
            this.Controls.Add(this.parameterControl0x500D_081);
            this.Controls.Add(this.parameterControl0x503F_080);
            this.Controls.Add(this.parameterControl0x607C_000);
            this.Controls.Add(this.parameterControl0x6098_0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelMainSettings);
            this.Name = "HomingControl";
            this.Controls.SetChildIndex(this.labelMainSettings, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.parameterControl0x6098_0, 0);
            this.Controls.SetChildIndex(this.parameterControl0x607C_000, 0);
            this.Controls.SetChildIndex(this.parameterControl0x503F_080, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500D_081, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500D_082, 0);
            this.Controls.SetChildIndex(this.bitmapSwitch_SubPage, 0);
            this.Controls.SetChildIndex(this.labelHomingProcedure, 0);
            this.Controls.SetChildIndex(this.labelBehaviorNote, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500E_081, 0);
            this.Controls.SetChildIndex(this.parameterControl0x500E_082, 0);
            this.Controls.SetChildIndex(this.label2DDF_5Name, 0);
            this.Controls.SetChildIndex(this.label2DDF_6Name, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
