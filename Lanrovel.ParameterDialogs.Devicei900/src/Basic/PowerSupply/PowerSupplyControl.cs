/*
 * Builds a WinForms parameter page with four expandable panels of parameter controls, and keeps a
 * column of reference voltage labels in step with the device's 0x2540 sub 1 value. Initialize runs
 * after construction: it reads the defaults of 0x2540 sub 2 and sub 5 from the parameter manager
 * and puts the labels into their base state. Later, each result for 0x2540 sub 1 reaches the
 * handler through parameterValueComponent_0x2540Sub1, and the handler picks a fixed set of
 * voltages for subs 3, 4, 6 and 7. The two default fields are shared by Initialize and the
 * handler, so the sub 2 and sub 5 labels always show the latest values Initialize read.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.PowerSupply {
    using Gui.ParameterDialogs;
    using Gui.ParameterToolbox;
    using Lanrovel.Services.Parameter;
    using System;
    using Model.Device;
    using Model.Parameter;

    public class PowerSupplyControl : ParameterDialogBase {
        /// <summary>
        /// Set only in Initialize, and only when the system manager is initialized; it stays null
        /// otherwise.
        /// </summary>
        IParameterManager parameterManager;
        /// <summary>
        /// Owns parameterValueComponent_0x2540Sub1, which is created with this container, so
        /// Dispose releases it through this field.
        /// </summary>
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Panel panelMain;
        Lanrovel.GuiToolbox.ExpandablePanel expandablePanelLineVoltageSetup;
        System.Windows.Forms.Label label5;
        ParameterControl parameterControl0x2540Sub1;
        Lanrovel.GuiToolbox.ExpandablePanel expandablePanelDcLinkSetup;
        ParameterControl parameterControl0x6079Sub0;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel14;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel15;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel12;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel13;
        /// <summary>
        /// These six labels show the per-type reference values next to the 0x2540 sub 2 to sub 7
        /// controls; only the handler and Initialize change their Text and Visible.
        /// </summary>
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel0x2540Sub7;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel0x2540Sub6;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel0x2540Sub5;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel0x2540Sub4;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel0x2540Sub3;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel0x2540Sub2;
        ParameterControl parameterControl0x2540Sub6;
        ParameterControl parameterControl0x2540Sub7;
        ParameterControl parameterControl0x2540Sub5;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel5;
        ParameterControl parameterControl0x2540Sub3;
        ParameterControl parameterControl0x2540Sub4;
        ParameterControl parameterControl0x2540Sub2;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel4;
        /// <summary>
        /// Shown only when the handler recognises the 0x2540 sub 1 value; hidden in the base state.
        /// </summary>
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelFactorySettings;
        /// <summary>
        /// Watches 0x2540 sub 1 through the shared monitor and raises ParameterResultNotified,
        /// which drives the label switch below.
        /// </summary>
        ParameterValueComponent parameterValueComponent_0x2540Sub1;
        Lanrovel.GuiToolbox.ExpandablePanel expandablePanelBrakeResistorSetup;
        ParameterControl parameterControl0x2550Sub11;
        ParameterControl parameterControl0x2550Sub10;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel6;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel3;
        ParameterControl parameterControl0x2550Sub8;
        ParameterControl parameterControl0x2550Sub4;
        ParameterControl parameterControl0x2550Sub3;
        ParameterControl parameterControl0x2550Sub2;
        ParameterControl parameterControl0x2550Sub1;
        System.Windows.Forms.Label label1;
        Lanrovel.GuiToolbox.ExpandablePanel expandablePanel24Vsetup;
        System.Windows.Forms.Label label2;
        ParameterControl parameterControl0x2539Sub0;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel8;
        Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel7;
        ParameterControl parameterControl0x2539Sub1;
        ParameterControl parameterControl0x2550Sub7;
        ParameterControl parameterControl0x2550Sub6;
        System.Windows.Forms.PictureBox pbi900_x5_200x200;
        System.Windows.Forms.PictureBox pbi900_x105_200x200;
        System.Windows.Forms.PictureBox pbi900_x100_x101_200x200;
        System.Windows.Forms.Label lblTopView24VSetup;
        System.Windows.Forms.Label lblBottomView;
        System.Windows.Forms.Label lblTopView;
        System.Windows.Forms.Label lblDCLink;

        public PowerSupplyControl() {
            // Creates and lays out all child controls; the reference labels stay in their designer
            // state until Initialize runs.
            InitializeComponent();
        }

        int parameter0x2540Sub2FactorySetting = 430; //default value for i900 devices. Will be updated while this dialog gets initialized
        int parameter0x2540Sub5FactorySetting = 795; //default value for i900 devices. Will be updated while this dialog gets initialized

        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container) {
            // The base call comes first, presumably so base state such as the parameter monitor is
            // in place before this page reads parameters.
            base.Initialize(device, description, container);

            // When the system manager is not ready, parameterManager is not assigned, and the
            // check below ends the method without touching any label.
            if (Engineering.SystemManager.IsInitialized) {
                parameterManager = Engineering.SystemManager.GetService<IParameterManager>();
            }
            //If paramManager is null, it will throw a null reference exception, so we stop here
            if (parameterManager == null) return;
            // Both parameters are looked up on the same device passed to Initialize; only their
            // DefaultValue is used here, not the live device value.
            IParameter p2540Sub2 = parameterManager.GetParameter(device, new IndexId(0x2540, 2));
            IParameter p2540Sub5 = parameterManager.GetParameter(device, new IndexId(0x2540, 5));
            //Get factory settings
            parameter0x2540Sub2FactorySetting = Convert.ToInt32(p2540Sub2.DefaultValue.Value);
            parameter0x2540Sub5FactorySetting = Convert.ToInt32(p2540Sub5.DefaultValue.Value);
            // Puts the labels into the same state as the handler's default branch: sub 2 and sub 5
            // show their defaults, and the rest stay hidden until a recognised supply type is
            // reported.
            parameterDialogLabelFactorySettings.Visible = false;
            parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
            parameterDialogLabel0x2540Sub2.Visible = true;
            parameterDialogLabel0x2540Sub3.Visible = false;
            parameterDialogLabel0x2540Sub4.Visible = false;
            parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
            parameterDialogLabel0x2540Sub5.Visible = true;
            parameterDialogLabel0x2540Sub6.Visible = false;
            parameterDialogLabel0x2540Sub7.Visible = false;
        }

        /// <summary>
        /// Maps each reported 0x2540 sub 1 value to the reference voltages shown beside the DC link
        /// controls. Every guard below returns without changing any label, so the previous display
        /// stays in place on a missing or failed result.
        /// </summary>
        void parameterValueComponent_0x2540Sub1_ParameterResultNotified(object sender, Model.Parameter.ParameterResultEventArgs e) {
            if (e == null) return;
            if (e.ParameterResult == null) return;
            if (e.ParameterResult.ParameterValue == null) return;
            if (e.ParameterResult.ParameterValue.Value == null) return;
            if (e.ParameterResult.HasError) return;

            // -1 is not one of the handled cases, so it selects the default branch.
            int PSUType = -1;

            // An unverified value keeps -1, so the labels fall back to the base state even if a
            // value is present. Only a verified DeviceValue is converted.
            if (e.ParameterResult.ParameterValue.IsVerified) {
                PSUType = Convert.ToInt32(e.ParameterResult.ParameterValue.DeviceValue);
            }

            // Sub 2 and sub 5 always show the stored defaults; only subs 3, 4, 6 and 7 differ by
            // case. For example, a value of 1 gives "285 V", "430 V", "800 V" and "790 V" for subs
            // 3, 4, 6 and 7. Values not listed, such as 3, go to default.
            switch (PSUType) {
                case 0:
                    parameterDialogLabelFactorySettings.Visible = true;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Text = VoltageFormat(200);
                    parameterDialogLabel0x2540Sub3.Visible = true;
                    parameterDialogLabel0x2540Sub4.Text = VoltageFormat(225);
                    parameterDialogLabel0x2540Sub4.Visible = true;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Text = VoltageFormat(800);
                    parameterDialogLabel0x2540Sub6.Visible = true;
                    parameterDialogLabel0x2540Sub7.Text = VoltageFormat(790);
                    parameterDialogLabel0x2540Sub7.Visible = true;
                    break;
                case 1:
                    parameterDialogLabelFactorySettings.Visible = true;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Text = VoltageFormat(285);
                    parameterDialogLabel0x2540Sub3.Visible = true;
                    parameterDialogLabel0x2540Sub4.Text = VoltageFormat(430);
                    parameterDialogLabel0x2540Sub4.Visible = true;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Text = VoltageFormat(800);
                    parameterDialogLabel0x2540Sub6.Visible = true;
                    parameterDialogLabel0x2540Sub7.Text = VoltageFormat(790);
                    parameterDialogLabel0x2540Sub7.Visible = true;
                    break;
                case 2:
                    parameterDialogLabelFactorySettings.Visible = true;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Text = VoltageFormat(490);
                    parameterDialogLabel0x2540Sub3.Visible = true;
                    parameterDialogLabel0x2540Sub4.Text = VoltageFormat(535);
                    parameterDialogLabel0x2540Sub4.Visible = true;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Text = VoltageFormat(800);
                    parameterDialogLabel0x2540Sub6.Visible = true;
                    parameterDialogLabel0x2540Sub7.Text = VoltageFormat(790);
                    parameterDialogLabel0x2540Sub7.Visible = true;
                    break;
                // Case 4 is the only case whose sub 6 and sub 7 values are not 800 and 790; it
                // shows "60 V" and "50 V".
                case 4:
                    parameterDialogLabelFactorySettings.Visible = true;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Text = VoltageFormat(10);
                    parameterDialogLabel0x2540Sub3.Visible = true;
                    parameterDialogLabel0x2540Sub4.Text = VoltageFormat(15);
                    parameterDialogLabel0x2540Sub4.Visible = true;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Text = VoltageFormat(60);
                    parameterDialogLabel0x2540Sub6.Visible = true;
                    parameterDialogLabel0x2540Sub7.Text = VoltageFormat(50);
                    parameterDialogLabel0x2540Sub7.Visible = true;
                    break;
                // Cases 10, 11 and 12 share "50 V" for sub 3 and differ only in sub 4: 100, 200
                // and 250.
                case 10:
                    parameterDialogLabelFactorySettings.Visible = true;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Text = VoltageFormat(50);
                    parameterDialogLabel0x2540Sub3.Visible = true;
                    parameterDialogLabel0x2540Sub4.Text = VoltageFormat(100);
                    parameterDialogLabel0x2540Sub4.Visible = true;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Text = VoltageFormat(800);
                    parameterDialogLabel0x2540Sub6.Visible = true;
                    parameterDialogLabel0x2540Sub7.Text = VoltageFormat(790);
                    parameterDialogLabel0x2540Sub7.Visible = true;
                    break;
                case 11:
                    parameterDialogLabelFactorySettings.Visible = true;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Text = VoltageFormat(50);
                    parameterDialogLabel0x2540Sub3.Visible = true;
                    parameterDialogLabel0x2540Sub4.Text = VoltageFormat(200);
                    parameterDialogLabel0x2540Sub4.Visible = true;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Text = VoltageFormat(800);
                    parameterDialogLabel0x2540Sub6.Visible = true;
                    parameterDialogLabel0x2540Sub7.Text = VoltageFormat(790);
                    parameterDialogLabel0x2540Sub7.Visible = true;
                    break;
                case 12:
                    parameterDialogLabelFactorySettings.Visible = true;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Text = VoltageFormat(50);
                    parameterDialogLabel0x2540Sub3.Visible = true;
                    parameterDialogLabel0x2540Sub4.Text = VoltageFormat(250);
                    parameterDialogLabel0x2540Sub4.Visible = true;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Text = VoltageFormat(800);
                    parameterDialogLabel0x2540Sub6.Visible = true;
                    parameterDialogLabel0x2540Sub7.Text = VoltageFormat(790);
                    parameterDialogLabel0x2540Sub7.Visible = true;
                    break;
                // Matches the state Initialize sets up, so an unrecognised or unverified value
                // gives the same display as a freshly opened page.
                default:
                    parameterDialogLabelFactorySettings.Visible = false;
                    parameterDialogLabel0x2540Sub2.Text = VoltageFormat(parameter0x2540Sub2FactorySetting);
                    parameterDialogLabel0x2540Sub2.Visible = true;
                    parameterDialogLabel0x2540Sub3.Visible = false;
                    parameterDialogLabel0x2540Sub4.Visible = false;
                    parameterDialogLabel0x2540Sub5.Text = VoltageFormat(parameter0x2540Sub5FactorySetting);
                    parameterDialogLabel0x2540Sub5.Visible = true;
                    parameterDialogLabel0x2540Sub6.Visible = false;
                    parameterDialogLabel0x2540Sub7.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Formats with the current culture and no digit grouping, e.g. 795 gives "795 V". It is
        /// used for every voltage label this class writes.
        /// </summary>
        string VoltageFormat(int val) {
            return String.Format("{0} V", val);
        }

        protected override void Dispose(bool disposing) {
            // components holds only the non-visual parts; child controls are released by
            // base.Dispose through the Controls collection.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. Each ParameterControl is bound to the base class's
        /// parameterMonitorComponent by an "Iindex:sub" ParameterId, and most sizes and texts come
        /// from the resource file. Layout is suspended while the panels are filled and resumed at
        /// the end. The 0x2540 sub 1 handler is attached here, so it can fire only after this
        /// method has run.
        /// </summary>
        void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSupplyControl));
            panelMain = new System.Windows.Forms.Panel();
            expandablePanel24Vsetup = new Lanrovel.GuiToolbox.ExpandablePanel();
            lblTopView24VSetup = new System.Windows.Forms.Label();
            pbi900_x5_200x200 = new System.Windows.Forms.PictureBox();
            parameterControl0x2539Sub1 = new ParameterControl();
            label2 = new System.Windows.Forms.Label();
            expandablePanelBrakeResistorSetup = new Lanrovel.GuiToolbox.ExpandablePanel();
            lblBottomView = new System.Windows.Forms.Label();
            pbi900_x105_200x200 = new System.Windows.Forms.PictureBox();
            parameterControl0x2550Sub6 = new ParameterControl();
            parameterControl0x2550Sub7 = new ParameterControl();
            parameterDialogLabel8 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel7 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterControl0x2550Sub11 = new ParameterControl();
            parameterControl0x2550Sub10 = new ParameterControl();
            parameterDialogLabel6 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterControl0x2550Sub8 = new ParameterControl();
            parameterControl0x2550Sub4 = new ParameterControl();
            parameterControl0x2550Sub3 = new ParameterControl();
            parameterControl0x2550Sub2 = new ParameterControl();
            parameterControl0x2550Sub1 = new ParameterControl();
            label1 = new System.Windows.Forms.Label();
            expandablePanelDcLinkSetup = new Lanrovel.GuiToolbox.ExpandablePanel();
            lblDCLink = new System.Windows.Forms.Label();
            lblTopView = new System.Windows.Forms.Label();
            pbi900_x100_x101_200x200 = new System.Windows.Forms.PictureBox();
            parameterDialogLabel14 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel15 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel12 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel13 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel0x2540Sub7 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel0x2540Sub6 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel0x2540Sub5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel0x2540Sub4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel0x2540Sub3 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel0x2540Sub2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterControl0x2540Sub6 = new ParameterControl();
            parameterControl0x2540Sub7 = new ParameterControl();
            parameterControl0x2540Sub5 = new ParameterControl();
            parameterDialogLabel5 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterControl0x2540Sub3 = new ParameterControl();
            parameterControl0x2540Sub4 = new ParameterControl();
            parameterControl0x2540Sub2 = new ParameterControl();
            parameterDialogLabel4 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabelFactorySettings = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
            parameterControl0x6079Sub0 = new ParameterControl();
            expandablePanelLineVoltageSetup = new Lanrovel.GuiToolbox.ExpandablePanel();
            parameterControl0x2540Sub1 = new ParameterControl();
            label5 = new System.Windows.Forms.Label();
            parameterControl0x2539Sub0 = new ParameterControl();
            parameterValueComponent_0x2540Sub1 = new ParameterValueComponent(components);
            panelMain.SuspendLayout();
            expandablePanel24Vsetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbi900_x5_200x200).BeginInit();
            expandablePanelBrakeResistorSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbi900_x105_200x200).BeginInit();
            expandablePanelDcLinkSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbi900_x100_x101_200x200).BeginInit();
            expandablePanelLineVoltageSetup.SuspendLayout();
            SuspendLayout();
            //
            // panelMain
            //
            panelMain.Controls.Add(expandablePanel24Vsetup);
            panelMain.Controls.Add(expandablePanelBrakeResistorSetup);
            panelMain.Controls.Add(expandablePanelDcLinkSetup);
            panelMain.Controls.Add(expandablePanelLineVoltageSetup);
            resources.ApplyResources(panelMain, "panelMain");
            panelMain.Name = "panelMain";
            //
            // expandablePanel24Vsetup
            //
            expandablePanel24Vsetup.Controls.Add(lblTopView24VSetup);
            expandablePanel24Vsetup.Controls.Add(pbi900_x5_200x200);
            expandablePanel24Vsetup.Controls.Add(parameterControl0x2539Sub1);
            expandablePanel24Vsetup.Controls.Add(label2);
            resources.ApplyResources(expandablePanel24Vsetup, "expandablePanel24Vsetup");
            expandablePanel24Vsetup.ExpandedHeight = 290;
            expandablePanel24Vsetup.Name = "expandablePanel24Vsetup";
            //
            // lblTopView24VSetup
            //
            resources.ApplyResources(lblTopView24VSetup, "lblTopView24VSetup");
            lblTopView24VSetup.Name = "lblTopView24VSetup";
            //
            // pbi900_x5_200x200
            //
            pbi900_x5_200x200.Image = Resource.i900_x5_200x200;
            resources.ApplyResources(pbi900_x5_200x200, "pbi900_x5_200x200");
            pbi900_x5_200x200.Name = "pbi900_x5_200x200";
            pbi900_x5_200x200.TabStop = false;
            //
            // parameterControl0x2539Sub1
            //
            resources.ApplyResources(parameterControl0x2539Sub1, "parameterControl0x2539Sub1");
            parameterControl0x2539Sub1.Name = "parameterControl0x2539Sub1";
            parameterControl0x2539Sub1.ParameterId = "I2539:1";
            parameterControl0x2539Sub1.ParameterMonitor = parameterMonitorComponent;
            //
            // label2
            //
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            //
            // expandablePanelBrakeResistorSetup
            //
            expandablePanelBrakeResistorSetup.Controls.Add(lblBottomView);
            expandablePanelBrakeResistorSetup.Controls.Add(pbi900_x105_200x200);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub6);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub7);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterDialogLabel8);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterDialogLabel7);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub11);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub10);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterDialogLabel6);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterDialogLabel3);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub8);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub4);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub3);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub2);
            expandablePanelBrakeResistorSetup.Controls.Add(parameterControl0x2550Sub1);
            expandablePanelBrakeResistorSetup.Controls.Add(label1);
            resources.ApplyResources(expandablePanelBrakeResistorSetup, "expandablePanelBrakeResistorSetup");
            expandablePanelBrakeResistorSetup.ExpandedHeight = 360;
            expandablePanelBrakeResistorSetup.Name = "expandablePanelBrakeResistorSetup";
            //
            // lblBottomView
            //
            resources.ApplyResources(lblBottomView, "lblBottomView");
            lblBottomView.Name = "lblBottomView";
            //
            // pbi900_x105_200x200
            //
            pbi900_x105_200x200.Image = Resource.i900_x105_200x200;
            resources.ApplyResources(pbi900_x105_200x200, "pbi900_x105_200x200");
            pbi900_x105_200x200.Name = "pbi900_x105_200x200";
            pbi900_x105_200x200.TabStop = false;
            //
            // parameterControl0x2550Sub6
            //
            parameterControl0x2550Sub6.LanrovelLayout = 1;
            resources.ApplyResources(parameterControl0x2550Sub6, "parameterControl0x2550Sub6");
            parameterControl0x2550Sub6.Name = "parameterControl0x2550Sub6";
            parameterControl0x2550Sub6.ParameterId = "I2550:6";
            parameterControl0x2550Sub6.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2550Sub7
            //
            resources.ApplyResources(parameterControl0x2550Sub7, "parameterControl0x2550Sub7");
            parameterControl0x2550Sub7.Name = "parameterControl0x2550Sub7";
            parameterControl0x2550Sub7.ParameterId = "I2550:7";
            parameterControl0x2550Sub7.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterDialogLabel8
            //
            resources.ApplyResources(parameterDialogLabel8, "parameterDialogLabel8");
            parameterDialogLabel8.Name = "parameterDialogLabel8";
            //
            // parameterDialogLabel7
            //
            resources.ApplyResources(parameterDialogLabel7, "parameterDialogLabel7");
            parameterDialogLabel7.Name = "parameterDialogLabel7";
            //
            // parameterControl0x2550Sub11
            //
            parameterControl0x2550Sub11.LanrovelLayout = 0;
            resources.ApplyResources(parameterControl0x2550Sub11, "parameterControl0x2550Sub11");
            parameterControl0x2550Sub11.Name = "parameterControl0x2550Sub11";
            parameterControl0x2550Sub11.ParameterId = "I2550:11";
            parameterControl0x2550Sub11.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2550Sub10
            //
            parameterControl0x2550Sub10.LanrovelLayout = 0;
            resources.ApplyResources(parameterControl0x2550Sub10, "parameterControl0x2550Sub10");
            parameterControl0x2550Sub10.Name = "parameterControl0x2550Sub10";
            parameterControl0x2550Sub10.ParameterId = "I2550:10";
            parameterControl0x2550Sub10.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterDialogLabel6
            //
            resources.ApplyResources(parameterDialogLabel6, "parameterDialogLabel6");
            parameterDialogLabel6.Name = "parameterDialogLabel6";
            //
            // parameterDialogLabel3
            //
            resources.ApplyResources(parameterDialogLabel3, "parameterDialogLabel3");
            parameterDialogLabel3.Name = "parameterDialogLabel3";
            //
            // parameterControl0x2550Sub8
            //
            resources.ApplyResources(parameterControl0x2550Sub8, "parameterControl0x2550Sub8");
            parameterControl0x2550Sub8.Name = "parameterControl0x2550Sub8";
            parameterControl0x2550Sub8.ParameterId = "I2550:8";
            parameterControl0x2550Sub8.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2550Sub4
            //
            resources.ApplyResources(parameterControl0x2550Sub4, "parameterControl0x2550Sub4");
            parameterControl0x2550Sub4.Name = "parameterControl0x2550Sub4";
            parameterControl0x2550Sub4.ParameterId = "I2550:4";
            parameterControl0x2550Sub4.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2550Sub3
            //
            resources.ApplyResources(parameterControl0x2550Sub3, "parameterControl0x2550Sub3");
            parameterControl0x2550Sub3.Name = "parameterControl0x2550Sub3";
            parameterControl0x2550Sub3.ParameterId = "I2550:3";
            parameterControl0x2550Sub3.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2550Sub2
            //
            resources.ApplyResources(parameterControl0x2550Sub2, "parameterControl0x2550Sub2");
            parameterControl0x2550Sub2.Name = "parameterControl0x2550Sub2";
            parameterControl0x2550Sub2.ParameterId = "I2550:2";
            parameterControl0x2550Sub2.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2550Sub1
            //
            resources.ApplyResources(parameterControl0x2550Sub1, "parameterControl0x2550Sub1");
            parameterControl0x2550Sub1.Name = "parameterControl0x2550Sub1";
            parameterControl0x2550Sub1.ParameterId = "I2550:1";
            parameterControl0x2550Sub1.ParameterMonitor = parameterMonitorComponent;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // expandablePanelDcLinkSetup
            //
            expandablePanelDcLinkSetup.Controls.Add(lblDCLink);
            expandablePanelDcLinkSetup.Controls.Add(lblTopView);
            expandablePanelDcLinkSetup.Controls.Add(pbi900_x100_x101_200x200);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel14);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel15);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel12);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel13);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel0x2540Sub7);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel0x2540Sub6);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel0x2540Sub5);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel0x2540Sub4);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel0x2540Sub3);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel0x2540Sub2);
            expandablePanelDcLinkSetup.Controls.Add(parameterControl0x2540Sub6);
            expandablePanelDcLinkSetup.Controls.Add(parameterControl0x2540Sub7);
            expandablePanelDcLinkSetup.Controls.Add(parameterControl0x2540Sub5);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel5);
            expandablePanelDcLinkSetup.Controls.Add(parameterControl0x2540Sub3);
            expandablePanelDcLinkSetup.Controls.Add(parameterControl0x2540Sub4);
            expandablePanelDcLinkSetup.Controls.Add(parameterControl0x2540Sub2);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel4);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabelFactorySettings);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel2);
            expandablePanelDcLinkSetup.Controls.Add(parameterDialogLabel1);
            expandablePanelDcLinkSetup.Controls.Add(parameterControl0x6079Sub0);
            resources.ApplyResources(expandablePanelDcLinkSetup, "expandablePanelDcLinkSetup");
            expandablePanelDcLinkSetup.ExpandedHeight = 385;
            expandablePanelDcLinkSetup.Name = "expandablePanelDcLinkSetup";
            //
            // lblDCLink
            //
            resources.ApplyResources(lblDCLink, "lblDCLink");
            lblDCLink.Name = "lblDCLink";
            //
            // lblTopView
            //
            resources.ApplyResources(lblTopView, "lblTopView");
            lblTopView.Name = "lblTopView";
            //
            // pbi900_x100_x101_200x200
            //
            pbi900_x100_x101_200x200.Image = Resource.i900_x100_x101_200x200;
            resources.ApplyResources(pbi900_x100_x101_200x200, "pbi900_x100_x101_200x200");
            pbi900_x100_x101_200x200.Name = "pbi900_x100_x101_200x200";
            pbi900_x100_x101_200x200.TabStop = false;
            //
            // parameterDialogLabel14
            //
            resources.ApplyResources(parameterDialogLabel14, "parameterDialogLabel14");
            parameterDialogLabel14.Name = "parameterDialogLabel14";
            //
            // parameterDialogLabel15
            //
            resources.ApplyResources(parameterDialogLabel15, "parameterDialogLabel15");
            parameterDialogLabel15.Name = "parameterDialogLabel15";
            //
            // parameterDialogLabel12
            //
            resources.ApplyResources(parameterDialogLabel12, "parameterDialogLabel12");
            parameterDialogLabel12.Name = "parameterDialogLabel12";
            //
            // parameterDialogLabel13
            //
            resources.ApplyResources(parameterDialogLabel13, "parameterDialogLabel13");
            parameterDialogLabel13.Name = "parameterDialogLabel13";
            //
            // parameterDialogLabel0x2540Sub7
            //
            resources.ApplyResources(parameterDialogLabel0x2540Sub7, "parameterDialogLabel0x2540Sub7");
            parameterDialogLabel0x2540Sub7.Name = "parameterDialogLabel0x2540Sub7";
            //
            // parameterDialogLabel0x2540Sub6
            //
            resources.ApplyResources(parameterDialogLabel0x2540Sub6, "parameterDialogLabel0x2540Sub6");
            parameterDialogLabel0x2540Sub6.Name = "parameterDialogLabel0x2540Sub6";
            //
            // parameterDialogLabel0x2540Sub5
            //
            resources.ApplyResources(parameterDialogLabel0x2540Sub5, "parameterDialogLabel0x2540Sub5");
            parameterDialogLabel0x2540Sub5.Name = "parameterDialogLabel0x2540Sub5";
            //
            // parameterDialogLabel0x2540Sub4
            //
            resources.ApplyResources(parameterDialogLabel0x2540Sub4, "parameterDialogLabel0x2540Sub4");
            parameterDialogLabel0x2540Sub4.Name = "parameterDialogLabel0x2540Sub4";
            //
            // parameterDialogLabel0x2540Sub3
            //
            resources.ApplyResources(parameterDialogLabel0x2540Sub3, "parameterDialogLabel0x2540Sub3");
            parameterDialogLabel0x2540Sub3.Name = "parameterDialogLabel0x2540Sub3";
            //
            // parameterDialogLabel0x2540Sub2
            //
            resources.ApplyResources(parameterDialogLabel0x2540Sub2, "parameterDialogLabel0x2540Sub2");
            parameterDialogLabel0x2540Sub2.Name = "parameterDialogLabel0x2540Sub2";
            //
            // parameterControl0x2540Sub6
            //
            resources.ApplyResources(parameterControl0x2540Sub6, "parameterControl0x2540Sub6");
            parameterControl0x2540Sub6.Name = "parameterControl0x2540Sub6";
            parameterControl0x2540Sub6.ParameterId = "I2540:6";
            parameterControl0x2540Sub6.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2540Sub7
            //
            resources.ApplyResources(parameterControl0x2540Sub7, "parameterControl0x2540Sub7");
            parameterControl0x2540Sub7.Name = "parameterControl0x2540Sub7";
            parameterControl0x2540Sub7.ParameterId = "I2540:7";
            parameterControl0x2540Sub7.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2540Sub5
            //
            resources.ApplyResources(parameterControl0x2540Sub5, "parameterControl0x2540Sub5");
            parameterControl0x2540Sub5.Name = "parameterControl0x2540Sub5";
            parameterControl0x2540Sub5.ParameterId = "I2540:5";
            parameterControl0x2540Sub5.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterDialogLabel5
            //
            resources.ApplyResources(parameterDialogLabel5, "parameterDialogLabel5");
            parameterDialogLabel5.Name = "parameterDialogLabel5";
            //
            // parameterControl0x2540Sub3
            //
            resources.ApplyResources(parameterControl0x2540Sub3, "parameterControl0x2540Sub3");
            parameterControl0x2540Sub3.Name = "parameterControl0x2540Sub3";
            parameterControl0x2540Sub3.ParameterId = "I2540:3";
            parameterControl0x2540Sub3.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2540Sub4
            //
            resources.ApplyResources(parameterControl0x2540Sub4, "parameterControl0x2540Sub4");
            parameterControl0x2540Sub4.Name = "parameterControl0x2540Sub4";
            parameterControl0x2540Sub4.ParameterId = "I2540:4";
            parameterControl0x2540Sub4.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterControl0x2540Sub2
            //
            resources.ApplyResources(parameterControl0x2540Sub2, "parameterControl0x2540Sub2");
            parameterControl0x2540Sub2.Name = "parameterControl0x2540Sub2";
            parameterControl0x2540Sub2.ParameterId = "I2540:2";
            parameterControl0x2540Sub2.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterDialogLabel4
            //
            resources.ApplyResources(parameterDialogLabel4, "parameterDialogLabel4");
            parameterDialogLabel4.Name = "parameterDialogLabel4";
            //
            // parameterDialogLabelFactorySettings
            //
            resources.ApplyResources(parameterDialogLabelFactorySettings, "parameterDialogLabelFactorySettings");
            parameterDialogLabelFactorySettings.Name = "parameterDialogLabelFactorySettings";
            //
            // parameterDialogLabel2
            //
            resources.ApplyResources(parameterDialogLabel2, "parameterDialogLabel2");
            parameterDialogLabel2.Name = "parameterDialogLabel2";
            //
            // parameterDialogLabel1
            //
            resources.ApplyResources(parameterDialogLabel1, "parameterDialogLabel1");
            parameterDialogLabel1.Name = "parameterDialogLabel1";
            //
            // parameterControl0x6079Sub0
            //
            resources.ApplyResources(parameterControl0x6079Sub0, "parameterControl0x6079Sub0");
            parameterControl0x6079Sub0.Name = "parameterControl0x6079Sub0";
            parameterControl0x6079Sub0.ParameterId = "I6079:0";
            parameterControl0x6079Sub0.ParameterMonitor = parameterMonitorComponent;
            //
            // expandablePanelLineVoltageSetup
            //
            expandablePanelLineVoltageSetup.Controls.Add(parameterControl0x2540Sub1);
            expandablePanelLineVoltageSetup.Controls.Add(label5);
            resources.ApplyResources(expandablePanelLineVoltageSetup, "expandablePanelLineVoltageSetup");
            expandablePanelLineVoltageSetup.ExpandedHeight = 147;
            expandablePanelLineVoltageSetup.Name = "expandablePanelLineVoltageSetup";
            //
            // parameterControl0x2540Sub1
            //
            parameterControl0x2540Sub1.LanrovelLayout = 1;
            resources.ApplyResources(parameterControl0x2540Sub1, "parameterControl0x2540Sub1");
            parameterControl0x2540Sub1.Name = "parameterControl0x2540Sub1";
            parameterControl0x2540Sub1.ParameterId = "I2540:1";
            parameterControl0x2540Sub1.ParameterMonitor = parameterMonitorComponent;
            //
            // label5
            //
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            //
            // parameterControl0x2539Sub0
            //
            resources.ApplyResources(parameterControl0x2539Sub0, "parameterControl0x2539Sub0");
            parameterControl0x2539Sub0.Name = "parameterControl0x2539Sub0";
            parameterControl0x2539Sub0.ParameterId = "I2539:0";
            parameterControl0x2539Sub0.ParameterMonitor = parameterMonitorComponent;
            //
            // parameterValueComponent_0x2540Sub1
            //
            parameterValueComponent_0x2540Sub1.ParameterId = "I2540:1";
            parameterValueComponent_0x2540Sub1.ParameterMonitor = parameterMonitorComponent;
            parameterValueComponent_0x2540Sub1.ParameterResultNotified += new EventHandler<Model.Parameter.ParameterResultEventArgs>(parameterValueComponent_0x2540Sub1_ParameterResultNotified);
            //
            // PowerSupplyControl
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelMain);
            Name = "PowerSupplyControl";
            Controls.SetChildIndex(panelMain, 0);
            panelMain.ResumeLayout(false);
            expandablePanel24Vsetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbi900_x5_200x200).EndInit();
            expandablePanelBrakeResistorSetup.ResumeLayout(false);
            expandablePanelBrakeResistorSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pbi900_x105_200x200).EndInit();
            expandablePanelDcLinkSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbi900_x100_x101_200x200).EndInit();
            expandablePanelLineVoltageSetup.ResumeLayout(false);
            expandablePanelLineVoltageSetup.PerformLayout();
            ResumeLayout(false);
        }
    }
}
