/*
 * Builds a settings page for up to two analog outputs. Each output sits in an expandable panel
 * whose controls all share one monitor component per output. InitializeComponent lays out the
 * controls and wires the events. Each panel's ExpandedChanged starts or stops its monitor, and
 * four value components report sub 1 and sub 2 of 0x2639 and 0x263A to handlers that switch
 * dependent panels, images and min/max controls. Initialize gives the device to the min/max
 * controls and monitors, sets the panel titles, and hides output 2 when the device lacks it.
 * OnShow reads both function values once, collapses idle outputs and syncs the monitors; OnHide
 * stops both monitors.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.AnalogOutput
{
    using DigitalOutput;
    using Engineering;
    using Gui.ParameterDialogs;
    using Gui.ParameterToolbox;
    using GuiToolbox;
    using Model.Device;
    using Model.Parameter;
    using Services.Parameter;
    using Services.ParameterGuiManager;
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    /// <summary>This class represents the model parameter screen for the Analog Output.</summary>
    public class AnalogOutputControl : ParameterDialogBase
    {
        #region Constants, Enums and Types

        /// <summary>Specifies the index ID for the parameter 'Analog Output 1 Function'</summary>
        private static readonly IndexId ParameterId2639Sub1 = new IndexId(0x2639, 1);

        /// <summary>Specifies the index ID for the parameter 'Analog Output 2 Function'</summary>
        private static readonly IndexId ParameterId263ASub1 = new IndexId(0x263A, 1);

        #endregion

        #region Fields

        /// <summary>
        /// Owns the monitor and value components, since they are constructed with it; disposing it
        /// in Dispose releases them with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelText1;
        /// <summary>
        /// Hosts both expandable panels, with output 2 added before output 1.
        /// </summary>
        private System.Windows.Forms.Panel panelForExpandablePanels;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelAnalogOutput1;
        /// <summary>
        /// Holds everything for output 1 except the function selector parameterControl_2639_001, so
        /// a function value of 0 can hide all of it at once while the selector stays usable.
        /// </summary>
        private System.Windows.Forms.Panel panelAnalogOutput1Depends_2639_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2639_002;
        private System.Windows.Forms.PictureBox pictureBoxSignalFlowAnalogOutput1;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2639_001;
        private System.Windows.Forms.PictureBox pictureBoxAnalogOutput1Converter;
        private System.Windows.Forms.PictureBox pictureBoxAnalogOutput1Configuration;
        /// <summary>
        /// Every output 1 parameter control, value component and min/max control points at this
        /// monitor. It runs only while expandablePanelAnalogOutput1 is expanded and the page is
        /// shown.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentAnalogOutput1;
        private Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent parameterMonitorComponentAnalogOutput2;
        /// <summary>
        /// Reports I2639:1, the output 1 function, to
        /// parameterValueComponent_2639_001_ParameterResultNotified.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2639_001;
        private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelAnalogOutput2;
        private System.Windows.Forms.Panel panelAnalogOutput2Depends_263A_001;
        private System.Windows.Forms.PictureBox pictureBoxAnalogOutput2Converter;
        private System.Windows.Forms.PictureBox pictureBoxAnalogOutput2Configuration;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_263A_002;
        private System.Windows.Forms.PictureBox pictureBoxSignalFlowAnalogOutput2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_263A_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_263A_001;
        /// <summary>
        /// The 2DAB pair belongs to output 2 and the 2DAA pair to output 1. In each pair exactly
        /// one is made visible by the function handler: 001 for functions 1 to 3, 002 for functions
        /// 4 and 5.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2DAB_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2DAA_001;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2DAA_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2DAB_002;
        /// <summary>
        /// The four min/max controls are bound to sub 3 (min) or sub 4 (max) of their output's
        /// index, with sub 2 as ParameterIdFunction. Their Device is null from the designer until
        /// Initialize sets it.
        /// </summary>
        private MinMaxSignalValueControl minMaxSignalValueControlMinAnalog1;
        private MinMaxSignalValueControl minMaxSignalValueControlMaxAnalog2;
        private MinMaxSignalValueControl minMaxSignalValueControlMinAnalog2;
        private MinMaxSignalValueControl minMaxSignalValueControlMaxAnalog1;
        /// <summary>
        /// The two sub 2 value components drive visibility of the configuration image and min/max
        /// controls, not of the whole dependent panel.
        /// </summary>
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_2639_002;
        private Lanrovel.Gui.ParameterToolbox.ParameterValueComponent parameterValueComponent_263A_002;

        #endregion

        #region Construction and Destruction

        /// <summary> Initializes a new instance of the <see cref="AnalogOutputControl"/> class.</summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public AnalogOutputControl()
        {
            // Creates all controls and hooks the ExpandedChanged and ParameterResultNotified
            // handlers; no device is attached until Initialize runs.
            this.InitializeComponent();
        }

        #endregion

        #region Operations

        /// <summary>This method initializes this instance with the specified values.</summary>
        /// <param name="device">Instance that holds the setting parameters read from instrument</param>
        /// <param name="description">Parameter set description</param>
        /// <param name="container">Container that holds the dialog</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            // Base initialization runs before any device-specific setup below.
            base.Initialize(device, description, container);

            // The min/max controls are created with Device null and receive the device only here.
            this.minMaxSignalValueControlMinAnalog1.Device = device;
            this.minMaxSignalValueControlMaxAnalog1.Device = device;
            this.minMaxSignalValueControlMinAnalog2.Device = device;
            this.minMaxSignalValueControlMaxAnalog2.Device = device;

            // Monitors get the device here but are not started; starting is left to the expansion
            // handlers called from OnShow.
            this.parameterMonitorComponentAnalogOutput1.Initialize(device);
            this.parameterMonitorComponentAnalogOutput2.Initialize(device);

            // Output 1 is always titled from the device, while output 2 is titled only once its
            // existence is confirmed below.
            this.expandablePanelAnalogOutput1.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, AnalogOutputControl.ParameterId2639Sub1);

            // Without the service, panel 2 stays visible with its designer title.
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager != null)
            {
                // if Analog Output 2 (i.e. Parameter Id 0x263A) does not exist for a device then hide the panel
                if (parameterManager.GetParameter(device, AnalogOutputControl.ParameterId263ASub1) == null)
                {
                    // A hidden panel 2 can still be expanded. OnShow then reads 0 for the missing
                    // 0x263A through GetParameterValue, collapses it, and so stops monitor 2.
                    this.expandablePanelAnalogOutput2.Visible = false;
                }
                else
                {
                    this.expandablePanelAnalogOutput2.Text = Defines.GetParameterDisplayNameInFrontOfColon(device, AnalogOutputControl.ParameterId263ASub1);
                }
            }
        }

        /// <summary>Initializing depend parameters.</summary>
        public override void OnShow()
        {
            // Runs each time the page is shown, so the collapse and monitor state is re-derived
            // from current device values.
            base.OnShow();
            // Reads synchronously through the parameter manager rather than waiting for a monitor
            // notification, since the monitors are not running yet.
            int analogOutput1FunctionValue = GetParameterValue(this.Device, ParameterId2639Sub1);
            int analogOutput2FunctionValue = GetParameterValue(this.Device, ParameterId263ASub1);

            // A function of 0 only collapses the panel; a nonzero value never expands it, so the
            // panel keeps whatever expansion state it already had.
            if (analogOutput1FunctionValue == 0)
            {
                this.expandablePanelAnalogOutput1.IsExpanded = false;
            }

            // Example: a device without output 2 yields 0 here, so panel 2 collapses and its
            // monitor is stopped by the call below.
            if (analogOutput2FunctionValue == 0)
            {
                this.expandablePanelAnalogOutput2.IsExpanded = false;
            }

            // Both handlers are called directly so each monitor's running state matches its panel
            // even if no ExpandedChanged event fired. The null sender is never read by either
            // handler.
            this.expandablePanelAnalogOutput1_ExpandedChanged(null, new EventArgs());
            this.expandablePanelAnalogOutput2_ExpandedChanged(null, new EventArgs());
        }

        /// <summary>Stops the <see cref="ParameterMonitorComponent"/></summary>
        public override void OnHide()
        {
            // Both monitors are stopped whatever the expansion state, so nothing keeps running
            // while the page is hidden.
            base.OnHide();
            this.parameterMonitorComponentAnalogOutput1.Stop();
            this.parameterMonitorComponentAnalogOutput2.Stop();
        }

        /// <summary>Performs actions on expansion change of analog output 1</summary>
        /// <param name="sender">contains a reference to the control/object that raised the event.</param>
        /// <param name="e">contains the event data</param>
        private void expandablePanelAnalogOutput1_ExpandedChanged(object sender, EventArgs e)
        {
            // Ties the monitor's running state to visibility: the output 1 controls only get
            // values while their panel is open.
            if (this.expandablePanelAnalogOutput1.IsExpanded)
            {
                this.parameterMonitorComponentAnalogOutput1.Start();
            }
            else
            {
                this.parameterMonitorComponentAnalogOutput1.Stop();
            }
        }

        /// <summary>Performs actions on expansion change of analog output 2</summary>
        /// <param name="sender">contains a reference to the control/object that raised the event.</param>
        /// <param name="e">contains the event data</param>
        private void expandablePanelAnalogOutput2_ExpandedChanged(object sender, EventArgs e)
        {
            // Same rule for output 2. This is also reached from OnShow with a null sender.
            if (this.expandablePanelAnalogOutput2.IsExpanded)
            {
                this.parameterMonitorComponentAnalogOutput2.Start();
            }
            else
            {
                this.parameterMonitorComponentAnalogOutput2.Stop();
            }
        }
        /// <summary>
        /// Shows or hide the analog output configuration panel depending on the value of parameter &apos;Function&apos;
        /// </summary>
        /// <param name="sender">One of the <see cref="ParameterValueComponent"/> instances that received the updated parameter value.</param>
        /// <param name="e">Contains the new <see cref="IParameterResult"/> which <see cref="ParameterValueComponent"/> received.</param>
        private void parameterValueComponent_2639_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Null or failed results are ignored, leaving the current visibility and images
            // unchanged.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Convert.ToInt32 with InvariantCulture turns a null value into 0, which hides the
            // panel below.
            int value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);

            // Function 0 hides the whole dependent panel, including the min/max controls whose own
            // visibility the sub 2 handler sets separately.
            if (value != 0)
            {
                this.panelAnalogOutput1Depends_2639_001.Visible = true;
            }
            else
            {
                this.panelAnalogOutput1Depends_2639_001.Visible = false;
            }

            // Any nonzero value outside 1 to 5 leaves the panel visible but keeps the images and
            // 2DAA visibility from the last handled value. For example, 1 then 7 still shows the
            // case 1 image.
            switch (value)
            {
                // Cases 1 to 3 share the volt converter image and show 2DAA_001; only the
                // configuration image differs.
                case 1:
                    this.pictureBoxAnalogOutput1Configuration.Image = Resource.Configuration_1_AOx_0__10V_200x200;
                    this.pictureBoxAnalogOutput1Converter.Image = Resource.Convert_to_V_75x50;
                    this.parameterControl_2DAA_001.Visible = true;
                    this.parameterControl_2DAA_002.Visible = false;
                    break;
                case 2:
                    this.pictureBoxAnalogOutput1Configuration.Image = Resource.Configuration_2_AOx_0__5V_200x200;
                    this.pictureBoxAnalogOutput1Converter.Image = Resource.Convert_to_V_75x50;
                    this.parameterControl_2DAA_001.Visible = true;
                    this.parameterControl_2DAA_002.Visible = false;
                    break;
                case 3:
                    this.pictureBoxAnalogOutput1Configuration.Image = Resource.Configuration_3_AOx_2__10V_200x200;
                    this.pictureBoxAnalogOutput1Converter.Image = Resource.Convert_to_V_75x50;
                    this.parameterControl_2DAA_001.Visible = true;
                    this.parameterControl_2DAA_002.Visible = false;
                    break;
                // Cases 4 and 5 switch to the milliamp converter image and swap the visible 2DAA
                // control to 002.
                case 4:
                    this.pictureBoxAnalogOutput1Configuration.Image = Resource.Configuration_4_AOx_4__20mA_200x200;
                    this.pictureBoxAnalogOutput1Converter.Image = Resource.Convert_to_mA_75x50;
                    this.parameterControl_2DAA_001.Visible = false;
                    this.parameterControl_2DAA_002.Visible = true;
                    break;
                case 5:
                    this.pictureBoxAnalogOutput1Configuration.Image = Resource.Configuration_5_AOx_0__20mA_200x200;
                    this.pictureBoxAnalogOutput1Converter.Image = Resource.Convert_to_mA_75x50;
                    this.parameterControl_2DAA_001.Visible = false;
                    this.parameterControl_2DAA_002.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Shows or hide the analog output configuration panel depending on the value of parameter &apos;Function&apos;
        /// </summary>
        /// <param name="sender">One of the <see cref="ParameterValueComponent"/> instances that received the updated parameter value.</param>
        /// <param name="e">Contains the new <see cref="IParameterResult"/> which <see cref="ParameterValueComponent"/> received.</param>
        private void parameterValueComponent_263A_001_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Mirrors the output 1 handler for I263A:1, driving panelAnalogOutput2Depends_263A_001
            // and the 2DAB controls.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            int value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);

            // As for output 1: a null value converts to 0 and hides the dependent panel.
            if (value != 0)
            {
                this.panelAnalogOutput2Depends_263A_001.Visible = true;
            }
            else
            {
                this.panelAnalogOutput2Depends_263A_001.Visible = false;
            }

            // Values outside 0 to 5 keep the previous images and 2DAB visibility.
            switch (value)
            {
                case 1:
                    this.pictureBoxAnalogOutput2Configuration.Image = Resource.Configuration_1_AOx_0__10V_200x200;
                    this.pictureBoxAnalogOutput2Converter.Image = Resource.Convert_to_V_75x50;
                    this.parameterControl_2DAB_001.Visible = true;
                    this.parameterControl_2DAB_002.Visible = false;
                    break;
                case 2:
                    this.pictureBoxAnalogOutput2Configuration.Image = Resource.Configuration_2_AOx_0__5V_200x200;
                    this.pictureBoxAnalogOutput2Converter.Image = Resource.Convert_to_V_75x50;
                    this.parameterControl_2DAB_001.Visible = true;
                    this.parameterControl_2DAB_002.Visible = false;
                    break;
                case 3:
                    this.pictureBoxAnalogOutput2Configuration.Image = Resource.Configuration_3_AOx_2__10V_200x200;
                    this.pictureBoxAnalogOutput2Converter.Image = Resource.Convert_to_V_75x50;
                    this.parameterControl_2DAB_001.Visible = true;
                    this.parameterControl_2DAB_002.Visible = false;
                    break;
                // Cases 4 and 5 use the milliamp converter image and show 2DAB_002 instead of
                // 2DAB_001.
                case 4:
                    this.pictureBoxAnalogOutput2Configuration.Image = Resource.Configuration_4_AOx_4__20mA_200x200;
                    this.pictureBoxAnalogOutput2Converter.Image = Resource.Convert_to_mA_75x50;
                    this.parameterControl_2DAB_001.Visible = false;
                    this.parameterControl_2DAB_002.Visible = true;
                    break;
                case 5:
                    this.pictureBoxAnalogOutput2Configuration.Image = Resource.Configuration_5_AOx_0__20mA_200x200;
                    this.pictureBoxAnalogOutput2Converter.Image = Resource.Convert_to_mA_75x50;
                    this.parameterControl_2DAB_001.Visible = false;
                    this.parameterControl_2DAB_002.Visible = true;
                    break;
            }
        }

        /// <summary>Gets the value of a parameter. In case of any error, returns 0.</summary>
        /// <param name="device">Device object for the parameter</param>
        /// <param name="parameterId">Id of the parameter</param>
        /// <returns>value of the parameter; or 0 in case of any error</returns>
        private static int GetParameterValue(IDevice device, ParameterId parameterId)
        {
            // Zero is the fallback for every failure path below: no service, null id, parameter
            // not found, or a null or failed read. Callers therefore cannot tell a real 0 from a
            // failure.
            int parameterValue = 0;
            IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
            if ((parameterManager != null) && (parameterId != null))
            {
                // OnShow passes IndexId values here, so a device without the parameter reaches the
                // null check and returns 0.
                IParameter parameter = parameterManager.GetParameter(device, parameterId);
                if (parameter != null)
                {
                    // A direct read through the manager, independent of the monitor components.
                    IParameterResult result = parameterManager.Read(parameter);
                    if ((result != null) && (!result.HasError))
                    {
                        parameterValue = System.Convert.ToInt32(result.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }

            return parameterValue;
        }

        /// <summary>
        ///     Shows or hides the analog output2 configuration picture and min/max controls depending on the value of the parameter
        /// </summary>
        /// <param name="sender">One of the <see cref="ParameterValueComponent"/> instances that received the updated parameter value.</param>
        /// <param name="e">Contains the new <see cref="IParameterResult"/> which <see cref="ParameterValueComponent"/> received.</param>
        private void parameterValueComponent_263A_002_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Sub 2 of 0x263A controls only the configuration image and the two min/max controls
            // for output 2. The image shown is picked by the sub 1 handler, so the two handlers
            // together decide what appears.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // A null value converts to 0 and so hides these controls.
            int value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);

            if (value != 0)
            {
                this.pictureBoxAnalogOutput2Configuration.Visible = true;
                this.minMaxSignalValueControlMinAnalog2.Visible = true;
                this.minMaxSignalValueControlMaxAnalog2.Visible = true;
            }
            else
            {
                this.pictureBoxAnalogOutput2Configuration.Visible = false;
                this.minMaxSignalValueControlMinAnalog2.Visible = false;
                this.minMaxSignalValueControlMaxAnalog2.Visible = false;
            }
        }

        /// <summary>
        /// Shows or hides the configuration <see cref="PictureBox"/> and min/max controls of analog output 1 depending on the value of the parameter.
        /// </summary>
        /// <param name="sender">One of the <see cref="ParameterValueComponent"/> instances that received the updated parameter value.</param>
        /// <param name="e">Contains the new <see cref="IParameterResult"/> which <see cref="ParameterValueComponent"/> received.</param>
        private void parameterValueComponent_2639_002_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            // Output 1 counterpart of the sub 2 handler, for I2639:2.
            if (e.ParameterResult == null || e.ParameterResult.HasError)
            {
                return;
            }

            // Nonzero shows and 0 hides the configuration image and both min/max controls. All of
            // them still sit inside the panel that the sub 1 handler can hide.
            int value = System.Convert.ToInt32(e.ParameterResult.ParameterValue.Value, System.Globalization.CultureInfo.InvariantCulture);

            if (value != 0)
            {
                this.pictureBoxAnalogOutput1Configuration.Visible = true;
                this.minMaxSignalValueControlMinAnalog1.Visible = true;
                this.minMaxSignalValueControlMaxAnalog1.Visible = true;
            }
            else
            {
                this.pictureBoxAnalogOutput1Configuration.Visible = false;
                this.minMaxSignalValueControlMinAnalog1.Visible = false;
                this.minMaxSignalValueControlMaxAnalog1.Visible = false;
            }
        }

        /// <summary>Releases the unmanaged resources that are used by the object and, optionally, releases the managed resources.</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null only if InitializeComponent never ran. Disposing it disposes the
            // monitors and value components created with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call runs on both paths, so base cleanup happens even when disposing is
            // false.
            base.Dispose(disposing);
        }

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalogOutputControl));
            this.labelText1 = new System.Windows.Forms.Label();
            this.panelForExpandablePanels = new System.Windows.Forms.Panel();
            this.expandablePanelAnalogOutput2 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelAnalogOutput2Depends_263A_001 = new System.Windows.Forms.Panel();
            this.minMaxSignalValueControlMaxAnalog2 = new MinMaxSignalValueControl();
            this.parameterMonitorComponentAnalogOutput2 = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.minMaxSignalValueControlMinAnalog2 = new MinMaxSignalValueControl();
            this.parameterControl_2DAB_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxAnalogOutput2Converter = new System.Windows.Forms.PictureBox();
            this.parameterControl_2DAB_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxAnalogOutput2Configuration = new System.Windows.Forms.PictureBox();
            this.parameterControl_263A_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxSignalFlowAnalogOutput2 = new System.Windows.Forms.PictureBox();
            this.parameterControl_263A_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.expandablePanelAnalogOutput1 = new Lanrovel.GuiToolbox.ExpandablePanel();
            this.panelAnalogOutput1Depends_2639_001 = new System.Windows.Forms.Panel();
            this.minMaxSignalValueControlMaxAnalog1 = new MinMaxSignalValueControl();
            this.parameterMonitorComponentAnalogOutput1 = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.minMaxSignalValueControlMinAnalog1 = new MinMaxSignalValueControl();
            this.parameterControl_2DAA_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxAnalogOutput1Converter = new System.Windows.Forms.PictureBox();
            this.parameterControl_2DAA_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxAnalogOutput1Configuration = new System.Windows.Forms.PictureBox();
            this.parameterControl_2639_002 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.pictureBoxSignalFlowAnalogOutput1 = new System.Windows.Forms.PictureBox();
            this.parameterControl_2639_001 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterValueComponent_2639_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_263A_001 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_2639_002 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.parameterValueComponent_263A_002 = new Lanrovel.Gui.ParameterToolbox.ParameterValueComponent(this.components);
            this.panelForExpandablePanels.SuspendLayout();
            this.expandablePanelAnalogOutput2.SuspendLayout();
            this.panelAnalogOutput2Depends_263A_001.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput2Converter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput2Configuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowAnalogOutput2)).BeginInit();
            this.expandablePanelAnalogOutput1.SuspendLayout();
            this.panelAnalogOutput1Depends_2639_001.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput1Converter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput1Configuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowAnalogOutput1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelText1
            // 
            resources.ApplyResources(this.labelText1, "labelText1");
            this.labelText1.Name = "labelText1";
            // 
            // panelForExpandablePanels
            // 
            resources.ApplyResources(this.panelForExpandablePanels, "panelForExpandablePanels");
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelAnalogOutput2);
            this.panelForExpandablePanels.Controls.Add(this.expandablePanelAnalogOutput1);
            this.panelForExpandablePanels.Name = "panelForExpandablePanels";
            // 
            // expandablePanelAnalogOutput2
            // 
            this.expandablePanelAnalogOutput2.Controls.Add(this.panelAnalogOutput2Depends_263A_001);
            this.expandablePanelAnalogOutput2.Controls.Add(this.parameterControl_263A_001);
            resources.ApplyResources(this.expandablePanelAnalogOutput2, "expandablePanelAnalogOutput2");
            this.expandablePanelAnalogOutput2.ExpandedHeight = 425;
            this.expandablePanelAnalogOutput2.Name = "expandablePanelAnalogOutput2";
            this.expandablePanelAnalogOutput2.ExpandedChanged += new System.EventHandler(this.expandablePanelAnalogOutput2_ExpandedChanged);
            // 
            // panelAnalogOutput2Depends_263A_001
            // 
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.minMaxSignalValueControlMaxAnalog2);
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.minMaxSignalValueControlMinAnalog2);
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.parameterControl_2DAB_002);
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.pictureBoxAnalogOutput2Converter);
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.parameterControl_2DAB_001);
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.pictureBoxAnalogOutput2Configuration);
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.parameterControl_263A_002);
            this.panelAnalogOutput2Depends_263A_001.Controls.Add(this.pictureBoxSignalFlowAnalogOutput2);
            resources.ApplyResources(this.panelAnalogOutput2Depends_263A_001, "panelAnalogOutput2Depends_263A_001");
            this.panelAnalogOutput2Depends_263A_001.Name = "panelAnalogOutput2Depends_263A_001";
            // 
            // minMaxSignalValueControlMaxAnalog2
            // 
            this.minMaxSignalValueControlMaxAnalog2.Device = null;
            this.minMaxSignalValueControlMaxAnalog2.Limit = DigitalOutput.MinMaxLimit.Max;
            resources.ApplyResources(this.minMaxSignalValueControlMaxAnalog2, "minMaxSignalValueControlMaxAnalog2");
            this.minMaxSignalValueControlMaxAnalog2.Name = "minMaxSignalValueControlMaxAnalog2";
            this.minMaxSignalValueControlMaxAnalog2.ParameterId = "I263A:4";
            this.minMaxSignalValueControlMaxAnalog2.ParameterIdFunction = "I263A:2";
            this.minMaxSignalValueControlMaxAnalog2.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            // 
            // minMaxSignalValueControlMinAnalog2
            // 
            this.minMaxSignalValueControlMinAnalog2.Device = null;
            resources.ApplyResources(this.minMaxSignalValueControlMinAnalog2, "minMaxSignalValueControlMinAnalog2");
            this.minMaxSignalValueControlMinAnalog2.Name = "minMaxSignalValueControlMinAnalog2";
            this.minMaxSignalValueControlMinAnalog2.ParameterId = "I263A:3";
            this.minMaxSignalValueControlMinAnalog2.ParameterIdFunction = "I263A:2";
            this.minMaxSignalValueControlMinAnalog2.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            // 
            // parameterControl_2DAB_002
            // 
            this.parameterControl_2DAB_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Chart;
            resources.ApplyResources(this.parameterControl_2DAB_002, "parameterControl_2DAB_002");
            this.parameterControl_2DAB_002.Name = "parameterControl_2DAB_002";
            this.parameterControl_2DAB_002.ParameterId = "I2DAB:2";
            this.parameterControl_2DAB_002.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            // 
            // pictureBoxAnalogOutput2Converter
            // 
            this.pictureBoxAnalogOutput2Converter.Image = Resource.Convert_to_V_75x50;
            resources.ApplyResources(this.pictureBoxAnalogOutput2Converter, "pictureBoxAnalogOutput2Converter");
            this.pictureBoxAnalogOutput2Converter.Name = "pictureBoxAnalogOutput2Converter";
            this.pictureBoxAnalogOutput2Converter.TabStop = false;
            // 
            // parameterControl_2DAB_001
            // 
            this.parameterControl_2DAB_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Chart;
            resources.ApplyResources(this.parameterControl_2DAB_001, "parameterControl_2DAB_001");
            this.parameterControl_2DAB_001.Name = "parameterControl_2DAB_001";
            this.parameterControl_2DAB_001.ParameterId = "I2DAB:1";
            this.parameterControl_2DAB_001.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            // 
            // pictureBoxAnalogOutput2Configuration
            // 
            this.pictureBoxAnalogOutput2Configuration.Image = Resource.Configuration_1_AOx_0__10V_200x200;
            resources.ApplyResources(this.pictureBoxAnalogOutput2Configuration, "pictureBoxAnalogOutput2Configuration");
            this.pictureBoxAnalogOutput2Configuration.Name = "pictureBoxAnalogOutput2Configuration";
            this.pictureBoxAnalogOutput2Configuration.TabStop = false;
            // 
            // parameterControl_263A_002
            // 
            this.parameterControl_263A_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Vertical;
            resources.ApplyResources(this.parameterControl_263A_002, "parameterControl_263A_002");
            this.parameterControl_263A_002.Name = "parameterControl_263A_002";
            this.parameterControl_263A_002.ParameterId = "I263A:2";
            this.parameterControl_263A_002.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            // 
            // pictureBoxSignalFlowAnalogOutput2
            // 
            this.pictureBoxSignalFlowAnalogOutput2.Image = Resource.Analog_Output_2_Setup_500x50;
            resources.ApplyResources(this.pictureBoxSignalFlowAnalogOutput2, "pictureBoxSignalFlowAnalogOutput2");
            this.pictureBoxSignalFlowAnalogOutput2.Name = "pictureBoxSignalFlowAnalogOutput2";
            this.pictureBoxSignalFlowAnalogOutput2.TabStop = false;
            // 
            // parameterControl_263A_001
            // 
            this.parameterControl_263A_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Vertical;
            resources.ApplyResources(this.parameterControl_263A_001, "parameterControl_263A_001");
            this.parameterControl_263A_001.Name = "parameterControl_263A_001";
            this.parameterControl_263A_001.ParameterId = "I263A:1";
            this.parameterControl_263A_001.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            // 
            // expandablePanelAnalogOutput1
            // 
            this.expandablePanelAnalogOutput1.Controls.Add(this.panelAnalogOutput1Depends_2639_001);
            this.expandablePanelAnalogOutput1.Controls.Add(this.parameterControl_2639_001);
            resources.ApplyResources(this.expandablePanelAnalogOutput1, "expandablePanelAnalogOutput1");
            this.expandablePanelAnalogOutput1.ExpandedHeight = 430;
            this.expandablePanelAnalogOutput1.Name = "expandablePanelAnalogOutput1";
            this.expandablePanelAnalogOutput1.ExpandedChanged += new System.EventHandler(this.expandablePanelAnalogOutput1_ExpandedChanged);
            // 
            // panelAnalogOutput1Depends_2639_001
            // 
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.minMaxSignalValueControlMaxAnalog1);
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.minMaxSignalValueControlMinAnalog1);
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.parameterControl_2DAA_002);
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.pictureBoxAnalogOutput1Converter);
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.parameterControl_2DAA_001);
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.pictureBoxAnalogOutput1Configuration);
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.parameterControl_2639_002);
            this.panelAnalogOutput1Depends_2639_001.Controls.Add(this.pictureBoxSignalFlowAnalogOutput1);
            resources.ApplyResources(this.panelAnalogOutput1Depends_2639_001, "panelAnalogOutput1Depends_2639_001");
            this.panelAnalogOutput1Depends_2639_001.Name = "panelAnalogOutput1Depends_2639_001";
            // 
            // minMaxSignalValueControlMaxAnalog1
            // 
            this.minMaxSignalValueControlMaxAnalog1.Device = null;
            this.minMaxSignalValueControlMaxAnalog1.Limit = DigitalOutput.MinMaxLimit.Max;
            resources.ApplyResources(this.minMaxSignalValueControlMaxAnalog1, "minMaxSignalValueControlMaxAnalog1");
            this.minMaxSignalValueControlMaxAnalog1.Name = "minMaxSignalValueControlMaxAnalog1";
            this.minMaxSignalValueControlMaxAnalog1.ParameterId = "I2639:4";
            this.minMaxSignalValueControlMaxAnalog1.ParameterIdFunction = "I2639:2";
            this.minMaxSignalValueControlMaxAnalog1.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            // 
            // minMaxSignalValueControlMinAnalog1
            // 
            this.minMaxSignalValueControlMinAnalog1.Device = null;
            resources.ApplyResources(this.minMaxSignalValueControlMinAnalog1, "minMaxSignalValueControlMinAnalog1");
            this.minMaxSignalValueControlMinAnalog1.Name = "minMaxSignalValueControlMinAnalog1";
            this.minMaxSignalValueControlMinAnalog1.ParameterId = "I2639:3";
            this.minMaxSignalValueControlMinAnalog1.ParameterIdFunction = "I2639:2";
            this.minMaxSignalValueControlMinAnalog1.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            // 
            // parameterControl_2DAA_002
            // 
            this.parameterControl_2DAA_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Chart;
            resources.ApplyResources(this.parameterControl_2DAA_002, "parameterControl_2DAA_002");
            this.parameterControl_2DAA_002.Name = "parameterControl_2DAA_002";
            this.parameterControl_2DAA_002.ParameterId = "I2DAA:2";
            this.parameterControl_2DAA_002.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            // 
            // pictureBoxAnalogOutput1Converter
            // 
            this.pictureBoxAnalogOutput1Converter.Image = Resource.Convert_to_V_75x50;
            resources.ApplyResources(this.pictureBoxAnalogOutput1Converter, "pictureBoxAnalogOutput1Converter");
            this.pictureBoxAnalogOutput1Converter.Name = "pictureBoxAnalogOutput1Converter";
            this.pictureBoxAnalogOutput1Converter.TabStop = false;
            // 
            // parameterControl_2DAA_001
            // 
            this.parameterControl_2DAA_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Chart;
            resources.ApplyResources(this.parameterControl_2DAA_001, "parameterControl_2DAA_001");
            this.parameterControl_2DAA_001.Name = "parameterControl_2DAA_001";
            this.parameterControl_2DAA_001.ParameterId = "I2DAA:1";
            this.parameterControl_2DAA_001.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            // 
            // pictureBoxAnalogOutput1Configuration
            // 
            this.pictureBoxAnalogOutput1Configuration.Image = Resource.Configuration_1_AOx_0__10V_200x200;
            resources.ApplyResources(this.pictureBoxAnalogOutput1Configuration, "pictureBoxAnalogOutput1Configuration");
            this.pictureBoxAnalogOutput1Configuration.Name = "pictureBoxAnalogOutput1Configuration";
            this.pictureBoxAnalogOutput1Configuration.TabStop = false;
            // 
            // parameterControl_2639_002
            // 
            this.parameterControl_2639_002.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Vertical;
            resources.ApplyResources(this.parameterControl_2639_002, "parameterControl_2639_002");
            this.parameterControl_2639_002.Name = "parameterControl_2639_002";
            this.parameterControl_2639_002.ParameterId = "I2639:2";
            this.parameterControl_2639_002.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            // 
            // pictureBoxSignalFlowAnalogOutput1
            // 
            this.pictureBoxSignalFlowAnalogOutput1.Image = Resource.Analog_Output_1_Setup_500x50;
            resources.ApplyResources(this.pictureBoxSignalFlowAnalogOutput1, "pictureBoxSignalFlowAnalogOutput1");
            this.pictureBoxSignalFlowAnalogOutput1.Name = "pictureBoxSignalFlowAnalogOutput1";
            this.pictureBoxSignalFlowAnalogOutput1.TabStop = false;
            // 
            // parameterControl_2639_001
            // 
            this.parameterControl_2639_001.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LayoutTypes.Vertical;
            resources.ApplyResources(this.parameterControl_2639_001, "parameterControl_2639_001");
            this.parameterControl_2639_001.Name = "parameterControl_2639_001";
            this.parameterControl_2639_001.ParameterId = "I2639:1";
            this.parameterControl_2639_001.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            // 
            // parameterValueComponent_2639_001
            // 
            this.parameterValueComponent_2639_001.ParameterId = "I2639:1";
            this.parameterValueComponent_2639_001.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            this.parameterValueComponent_2639_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2639_001_ParameterResultNotified);
            // 
            // parameterValueComponent_263A_001
            // 
            this.parameterValueComponent_263A_001.ParameterId = "I263A:1";
            this.parameterValueComponent_263A_001.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            this.parameterValueComponent_263A_001.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_263A_001_ParameterResultNotified);
            // 
            // parameterValueComponent_2639_002
            // 
            this.parameterValueComponent_2639_002.ParameterId = "I2639:2";
            this.parameterValueComponent_2639_002.ParameterMonitor = this.parameterMonitorComponentAnalogOutput1;
            this.parameterValueComponent_2639_002.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_2639_002_ParameterResultNotified);
            // 
            // parameterValueComponent_263A_002
            // 
            this.parameterValueComponent_263A_002.ParameterId = "I263A:2";
            this.parameterValueComponent_263A_002.ParameterMonitor = this.parameterMonitorComponentAnalogOutput2;
            this.parameterValueComponent_263A_002.ParameterResultNotified += new System.EventHandler<Lanrovel.Model.Parameter.ParameterResultEventArgs>(this.parameterValueComponent_263A_002_ParameterResultNotified);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelForExpandablePanels);
            this.Controls.Add(this.labelText1);
            this.MinimumSize = new System.Drawing.Size(1050, 925);
            this.Name = "AnalogOutputControl";
            this.panelForExpandablePanels.ResumeLayout(false);
            this.expandablePanelAnalogOutput2.ResumeLayout(false);
            this.panelAnalogOutput2Depends_263A_001.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput2Converter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput2Configuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowAnalogOutput2)).EndInit();
            this.expandablePanelAnalogOutput1.ResumeLayout(false);
            this.panelAnalogOutput1Depends_2639_001.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput1Converter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAnalogOutput1Configuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSignalFlowAnalogOutput1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
