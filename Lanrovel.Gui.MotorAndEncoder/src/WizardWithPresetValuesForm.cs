/*
 * Implements a Windows Forms wizard that walks the user through selecting a motor and, depending
 * on the device and motor, a thermal sensor and a feedback system, then through applying preset
 * parameter values and finishing. Initialize must run before the form loads: it captures the UI
 * cultures, resolves the services and builds the step list. The Load handler then starts bgwLoad,
 * which reads the motor description index on a worker thread. The completion handler then shows
 * the motor selection panel. From then on every filter text box re-runs RefreshSelectMotorPanel,
 * which rebuilds the motor grid from the cached rows. A shared WizardReport gathers the protocol
 * text that RefreshRtfBox renders into rtbxProtocol.
 */
namespace Lanrovel.Gui.MotorAndEncoder
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;

    using Lanrovel.Engineering;
    using Lanrovel.Engineering.ComponentModel;
    using Lanrovel.Engineering.OEMManagement;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Encoder;
    using Lanrovel.Model.Motor;
    using Lanrovel.Model.Parameter;
    using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
    using Lanrovel.Services.Device;
    using Lanrovel.Services.Encoder;
    using Lanrovel.Services.Motor;
    using Lanrovel.Services.Parameter;

    using DorsaVo;

    #endregion

    public partial class WizardWithPresetValuesForm : Form
    {
        private IMotorCommissioningWithPresetValuesService motorCommissioningWithPresetValuesService;

        private IMotorThermalSensorCommissioningService motorThermalSensorCommissioningService;

        /// <summary>
        /// Parsed value of tbC86, set by RefreshSelectMotorPanel; it is 0 when the box is empty or
        /// the text cannot be parsed.
        /// </summary>
        private int c86Value;

        /// <summary>
        /// Lower bound of the rated power filter, reset to 0 on every refresh so that an empty box
        /// puts no lower limit on the list.
        /// </summary>
        private double ratedPowerMin;

        private IMotorDescription selectedMotorDescription;

        private ThermalSensorScenarioData thermalSensorScenarioData;

        internal const string StringPleaseSelect = "PleaseSelect";

        /// <summary>
        /// Placeholder entry for the thermal sensor selection, paired with the StringPleaseSelect
        /// key.
        /// </summary>
        private ThermalSensorOptionItem pleaseSelectItem;

        private ThermalSensorOptionItem selectedThermalSensorOptionItem;

        private const string ItemKeyProductKey = "Product key";

        private const string ItemKeyManufacturerProductKey = "Manufacturer product key";

        private const string ItemKeyEncoderInterface = "Encoder Interface";

        private const string ItemKeyIncrementsPerRevolution = "Increments / revolution";

        private const string ItemKeyAbsoluteRevolutions = "Absolute revolutions";

        /// <summary>
        ///     Dynamically calculated font size according to the font factors 
        /// </summary>
        private SizeF currentScaleFactor = new SizeF(1.0f, 1.0f);

        /// <summary>
        ///     Property is used for the dynamically calculated font size if the window is being maximized. 
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // The factors are multiplied rather than replaced, so repeated scaling adds up: 1.25
            // followed by 1.2 leaves 1.5 in each direction.
            this.currentScaleFactor = new SizeF(this.currentScaleFactor.Width * factor.Width, this.currentScaleFactor.Height * factor.Height);
        }

        private IFeedbackCommissioningService feedbackCommissioningService;

        private IEncoderDescriptionManager encoderDescriptionManager;

        private FeedbackConfigurationData feedbackConfigurationData;

        private IParameterManager parameterManager;

        private IDevice myDevice;

        private readonly ITracing tracing;

        private readonly Label lblPleaseWait;

        private readonly Font validInputFont;

        private readonly Color validInputForeColor;

        private Font invalidInputFont;

        private readonly Color invalidInputForeColor;

        private WizardReport wizardReport;

        private int stepIndexSelectMotor;

        private int stepIndexThermalSensor;

        private int stepIndexMotorFeedbackSystem;

        private int stepIndexUsePresetValues;

        private int stepIndexFinish;

        private CultureInfo myCurrentCulture;

        private CultureInfo myCurrentUiCulture;

        /// <summary>
        /// Parameter values gathered per area and keyed by ParameterId; each entry is a result
        /// object pairing a string with the parameter value.
        /// </summary>
        private SortedDictionary<ParameterId, IResult<string, IParameterValue>> motorParameterData;

        private SortedDictionary<ParameterId, IResult<string, IParameterValue>> feedbackParameterData;

        private SortedDictionary<ParameterId, IResult<string, IParameterValue>> plantParameterData;

        /// <summary>
        /// C6 can come from two sources, the motor and the feedback system, so each is kept
        /// separately.
        /// </summary>
        private IParameterValue c6ParameterDataResultingFromMotor;

        private IParameterValue c6ParameterDataResultingFromFeedbackSystem;

        private IParameterValue c11ParameterDataResultingFromMotor;

        private bool feedbackSupported;

        /// <summary>
        /// Requests the thermal sensor step; InitializeStepList reads it when it rebuilds the step
        /// list.
        /// </summary>
        private bool showThermalSensorStep;

        /// <summary>
        /// Records whether the current step list really contains the thermal sensor step, as set by
        /// the last InitializeStepList call.
        /// </summary>
        private bool thermalSensorStepIsShown;

        private const int DgvSizeCorrectionValue = 4;

        /// <summary>
        /// Pixel margins and row height used by AddToStepList to stack the step panels inside
        /// panelStepList.
        /// </summary>
        private const int StepListPanelVerticalBorderWidth = 5;

        private const int StepListPanelHorizontalBorderWidth = 3;

        private const int SingleStepPanelHeight = 33;

        /// <summary>
        /// Index into stepListPanelList of the highlighted step; it is written only through the
        /// ActiveStep setter.
        /// </summary>
        private int activeStep;

        private List<Panel> stepListPanelList;

        private bool initializingThermalSensorPanel;

        #region Controls

        /// <summary>
        /// Controls created by InitializeComponent; the constructor and Initialize assign images,
        /// texts and positions to several of them.
        /// </summary>
        private BackgroundWorker bgwLoad;
        private StatusStrip statusStrip;
        private Panel panelStepList;
        private Panel panelStepFinish;
        private Label lblProtocol;
        private RichTextBox rtbxProtocol;
        private Panel panelCompleted;
        private RichTextBox rtbxCompleted;
        private PictureBox pbxCompleted;
        private Label lblCompleted;
        private Button btnCompletedClose;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private Panel panelStepSelectMotor;
        private Panel panelMotorIndexIsEmpty;
        private Label lblMotorIndexIsEmptyInfo;
        private PictureBox pbxMotorIndexIsEmptyInfo;
        private RichTextBox rtbxMotorIndexIsEmptyInfo;
        private ListView lvMotorDetails;
        private ColumnHeader columnParameter;
        private ColumnHeader columnValue;
        private Label lblRatedPowerUnit;
        private Button btnSelectMotorCancel;
        private Label lblDots;
        private Button btnSelectMotorNext;
        private Label lblMotorName;
        private Label lblRatedPower;
        private Label lblFilterCriteria;
        private Label lblC86;
        private TextBox tbMotorName;
        private TextBox tbC86;
        private TextBox tbRatedPowerMax;
        private TextBox tbRatedPowerMin;
        private DataGridView dgvMotors;
        private Panel panelStepPresetValues;
        private TabControl tcPresetValues;
        private TabPage tpMotorParameters;
        private TabPage tpPlantParameters;
        private RichTextBox rtbxPresetValues;
        private PictureBox pbxPresetValues;
        private Label lblPresetValues;
        private Button btnPresetValuesCancel;
        private Button btnPresetValuesNext;
        private CheckBox cbxUsePresetValuesMotorParameter;
        private CheckBox cbxUsePresetValueC6;
        private Label lblPresetValueC6;
        private DataGridView dgvMotorParameters;
        private BackgroundWorker bgwFinish;
        private DataGridView dgvPlantParameters;
        private Label lblPresetValueC11;
        private CheckBox cbxUsePresetValuesPlantParameter;
        private CheckBox cbxUsePresetValueC11;
        private DataGridViewTextBoxColumn dgvMotorParametersColumnCode;
        private DataGridViewTextBoxColumn dgvMotorParametersColumnSubCode;
        private DataGridViewTextBoxColumn dgvMotorParametersColumnName;
        private DataGridViewTextBoxColumn dgvMotorParametersColumnValue;
        private DataGridViewTextBoxColumn dgvMotorParametersColumnUnit;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dgvMotorsColumnC86;
        private DataGridViewTextBoxColumn dgvMotorsColumnName;
        private DataGridViewTextBoxColumn dgvMotorsColumnRatedPower;
        private Panel panelBackgroundPresetValues;
        private Panel panelBackgroundFinish;
        private Panel panelStepMotorFeedbackSystem;
        private Button btnMotorFeedbackSystemCancel;
        private Button btnMotorFeedbackSystemNext;
        private Panel panelEncoderIndexIsEmpty;
        private Label lblEncoderIndexIsEmptyInfo;
        private PictureBox pbxEncoderIndexIsEmptyInfo;
        private RichTextBox rtbxEncoderIndexIsEmptyInfo;
        private CheckBox checkBoxOnlyAbsoluteEncoders;
        private ComboBox comboBoxEncoderInterface;
        private ListView lvEncoderDetails;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label lblType;
        private Label lblOnlyAbsoluteEncoders;
        private Label lblEncoderInterface;
        private Label lblEncoderFilterCriteria;
        private Label lblIncrementsPerRevolution;
        private TextBox tbType;
        private TextBox tbIncrementsPerRevolution;
        private DataGridView dgvEncoder;
        private DataGridViewTextBoxColumn dgvColumnType;
        private DataGridViewTextBoxColumn dgvColumnInterface;
        private DataGridViewTextBoxColumn dgvColumnIncrementsPerRevolution;
        private DataGridViewTextBoxColumn dgvColumnAbsoluteRevolutions;
        private Label lblEncoderDescription;
        private BackgroundWorker bgwLoadEncoderIndex;
        private RadioButton radioButtonEncoder;
        private RadioButton radioButtonResolver;
        private RadioButton radioButtonNoFeedback;
        private Label labelSelection;
        private ComboBox comboBoxEncoderTerminal;
        private CheckBox cbUseMotorFeedbackForPositionControl;
        private Panel panelFilterCriteriaEncoder;
        private TabPage tpFeedbackParameters;
        private Panel panelNoMotorParameter;
        private Panel panelMotorParameter;
        private PictureBox pictureBoxNoMotorParameter;
        private Label labelNoMotorParameter;
        private Panel panelC6Change;
        private PictureBox pbxC6Change;
        private Label labelC6Change;
        private Panel panelNoOperationZeroLoadParameter;
        private PictureBox pictureBoxNoOperationZeroLoadParameter;
        private Label labelNoOperationZeroLoadParameter;
        private Panel panelOperationZeroLoadParameter;
        private Panel panelNoFeedbackParameter;
        private PictureBox pictureBoxNoFeedbackParameter;
        private Label labelNoFeedbackParameter;
        private Panel panelFeedbackParameter;
        private DataGridView dgvFeedbackParameters;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private CheckBox cbxUsePresetValuesFeedbackParameter;
        private Panel panelStepThermalSensor;
        private Panel panelHead;
        private Label lblMotorContext;
        private Label lblThermalSensorValue;
        private Label lblInverterNameAndVersion;
        private Label lblProblemDescription;
        private Label lblTheInverter;
        private Panel panelLanrovelMotorWithPt1000And2Ptc;
        private RadioButton rbtnPt1000And2xPtc_2;
        private RadioButton rbtnPt1000And2xPtc_1;
        private Label lblPt1000And2xPtc_2;
        private Label lblPt1000And2PtcInterpolationPoint2;
        private Label lblPt1000And2xPtc_1;
        private Label lblPt1000And2PtcInterpolationPoint1;
        private Panel panelLanrovelMotorWithPt1000;
        private Label lblPt1000_2;
        private Label lblPt1000InterpolationPoint2;
        private Label lblPt1000InterpolationPoint1;
        private Label lblPt1000_1;
        private Button btnThermalSensorCancel;
        private Button btnThermalSensorNext;
        private Panel panelThermalSensor;
        private Button buttonThermalSensorHelp;
        private Panel panelThermalSensorHeadLine;
        private PictureBox pictureBoxWarning;
        private Label labelThermalSensor;
        private ComboBox comboBoxThermalSensor;
        private Panel panelUnknownThermalSensor;
        private PictureBox pbxUnknownSensor;
        private CheckBox cbxConfirmWithoutSensorParameterizationForUnknownSensor;
        private Label lblUnknownSensor_1;
        private Label lblUnknownSensor_2;
        private Panel panelHeadUnknownThermalSensor;
        private Label lblMotorContext_2;
        private Label lblThermalSensorValue_2;
        private Label lblHeadUnknownSensor_1;
        private Panel panelMotorWithPt1000NoSpecificCharacteristicAvailable;
        private PictureBox pbxPt1000NoSpecific;
        private CheckBox cbxConfirmWithoutSensorParameterization;
        private Label lblPt1000NoSpecific_1;
        private Label lblPt1000NoSpecific_2;
        private Panel panelUnsupportedSensor;
        private PictureBox pbxUnsupportedSensor;
        private CheckBox cbxUnsupportedSensor;
        private Label lblUnsupportedSensor_1;
        private Label lblUnsupportedSensor_2;

        #endregion

        #region Construction

        public WizardWithPresetValuesForm()
        {
            InitializeComponent();

            // Shared dialog setup is applied right after InitializeComponent, before the extra
            // label is added and before styles are read from lblC86.
            FormLayout.InitializeCommonDialog(this, false);

            // The wait label is created in code at a fixed size and position and covers the form
            // area while bgwLoad reads the motor index; bgwLoad_RunWorkerCompleted hides it.
            lblPleaseWait = new Label
                                {
                                    BorderStyle = BorderStyle.FixedSingle,
                                    Name = nameof(lblPleaseWait),
                                    Text = Resource.PleaseWaitWhileLoadingMotorData,
                                    AutoSize = false,
                                    Size = new Size(458, 124),
                                    Location = new Point(199, 166),
                                    TextAlign = ContentAlignment.MiddleCenter
                                };
            Controls.Add(lblPleaseWait);

            // Filter boxes switch between these two styles. Valid input uses the lblC86 label
            // style, and invalid input shows as italic blue text.
            this.validInputFont = lblC86.Font;
            this.validInputForeColor = lblC86.ForeColor;

            this.invalidInputFont = new Font(this.validInputFont, FontStyle.Italic);
            this.invalidInputForeColor = Color.Blue;


            this.pbxMotorIndexIsEmptyInfo.Image = CommonResources.ImageInfo;
            this.rtbxMotorIndexIsEmptyInfo.Text = Resource.MotorDescriptionIndexIsEmptyText.ReplaceProductNames();

            this.lblMotorIndexIsEmptyInfo.Text = Resource.MotorDescriptionIndexIsEmptyLabel;

            this.pbxEncoderIndexIsEmptyInfo.Image = CommonResources.ImageInfo;
            this.rtbxEncoderIndexIsEmptyInfo.Text = Resource.EncoderDescriptionIndexIsEmptyText.ReplaceProductNames();

            this.lblEncoderIndexIsEmptyInfo.Text = Resource.EncoderDescriptionIndexIsEmptyLabel;

            this.pbxCompleted.Image = CommonResources.ImageInfo;
            this.pbxC6Change.Image = CommonResources.ImageInfo;

            // Tracing is used by RefreshRtfBox to log each failing stage instead of letting the
            // exception escape.
            this.tracing = SystemManager.GetTracing(this);
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Must be called before the form is shown: bgwLoad_DoWork copies the cultures stored here
        /// onto its worker thread, and the Load handler starts that worker.
        /// </summary>
        public void Initialize(IDevice device)
        {
            // The cultures are stored because the BackgroundWorker thread does not run with the UI
            // thread's culture.
            this.myCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            this.myCurrentUiCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            this.myDevice = device;

            this.parameterManager = SystemManager.GetService<IParameterManager>();
            this.motorCommissioningWithPresetValuesService = SystemManager.GetService<IMotorCommissioningWithPresetValuesService>();
            this.motorThermalSensorCommissioningService = SystemManager.GetService<IMotorThermalSensorCommissioningService>();
            this.feedbackCommissioningService = SystemManager.GetService<IFeedbackCommissioningService>();
            this.encoderDescriptionManager = SystemManager.GetService<IEncoderDescriptionManager>();

            // Decides whether InitializeStepList adds the feedback system step for this device.
            this.feedbackSupported = this.feedbackCommissioningService.FeedbackSupported(device);

            this.wizardReport = new WizardReport(System.Threading.Thread.CurrentThread.CurrentCulture, 300u, 1400u, 6700u, 7700u);

            // The step list must exist before ActiveStep is set below, because the setter indexes
            // stepListPanelList.
            this.InitializeStepList();

            this.pbxPresetValues.Image = CommonResources.ImageRequest;

            this.wizardReport.ReportNewStep(Resource.StepTextSelectMotor);
            // On this first call the setter clears panel 0 (activeStep still holds its default of
            // 0) and then highlights the select motor step.
            this.ActiveStep = this.stepIndexSelectMotor;

            // dynamically adjust position of comboBoxEncoderTerminal to prevent overlapping with radioButtonEncoder 
            var newLocationX = this.radioButtonEncoder.Location.X + this.radioButtonEncoder.Width + 5;
            // Example: with the radio button at X 20 and 80 pixels wide, the combo box moves to X
            // 105 and keeps its Y.
            this.comboBoxEncoderTerminal.Location = new Point(newLocationX, this.comboBoxEncoderTerminal.Location.Y);

            this.panelThermalSensor.Visible = false;
            this.pbxUnknownSensor.Image = CommonResources.ImageWarning;
            this.pbxUnsupportedSensor.Image = CommonResources.ImageWarning;
            this.pbxPt1000NoSpecific.Image = CommonResources.ImageWarning;

            // position of warning icon is behind the thermal sensor label
            this.pictureBoxWarning.Location = new Point(this.labelThermalSensor.Location.X + this.labelThermalSensor.Size.Width + 2, this.pictureBoxWarning.Location.Y);
        }

        /// <summary>
        /// The motor chosen in the select motor step.
        /// </summary>
        private ISelectableMotor SelectedMotor { get; set; }

        /// <summary>
        /// Rows for every motor in the description index. bgwLoad fills this list once, and
        /// RefreshSelectMotorPanel only reads it.
        /// </summary>
        private readonly SortedList<string, MotorDataForDataGridView> dgvDataOfAllMotors =
            new SortedList<string, MotorDataForDataGridView>();

        /// <summary>
        /// Replaced with a new list on each refresh and keyed by the Ldp of the motor index entry,
        /// so the grid rows come out in Ldp order.
        /// </summary>
        private SortedList<string, MotorDataForDataGridView> dgvDataOfFilteredMotors =
            new SortedList<string, MotorDataForDataGridView>();

        /// <summary>
        /// Upper bound of the rated power filter; double.MaxValue means no upper limit when the box
        /// is empty.
        /// </summary>
        private double ratedPowerMax = double.MaxValue;

        private readonly SortedList<string, EncoderDataForDataGridView>
            dgvDataOfSuitableEncoders = new SortedList<string, EncoderDataForDataGridView>();

        private SortedList<string, EncoderDataForDataGridView>
            dgvDataOfFilteredEncoders = new SortedList<string, EncoderDataForDataGridView>();

        private readonly SortedList<string, string> allAvailableEncoderInterfaces =
            new SortedList<string, string>();

        /// <summary>
        /// Starts loading the motor data off the UI thread; RunWorkerAsync throws if the worker is
        /// already busy.
        /// </summary>
        private void SelectEncoderWizardForm_Load(object sender, EventArgs e)
        {
            this.bgwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Rebuilds the step list from scratch and numbers the steps in display order. With neither
        /// optional step shown, select motor is 0, preset values 1 and finish 2; with both shown,
        /// the indexes run from 0 to 4. An index for a step that is left out keeps whatever value
        /// it held before.
        /// </summary>
        private void InitializeStepList()
        {
            if (this.stepListPanelList == null)
            {
                this.stepListPanelList = new List<Panel>();
            }

            // Both the panel list and the container are cleared, so a rebuild does not stack new
            // panels below the old ones.
            this.stepListPanelList.Clear();
            this.panelStepList.Controls.Clear();

            var stepIndex = 0;

            this.AddToStepList(Resource.StepTextSelectMotor);
            this.stepIndexSelectMotor = stepIndex++;

            if (this.showThermalSensorStep)
            {
                this.AddToStepList(Resource.StepTextThermalSensor);
                this.stepIndexThermalSensor = stepIndex++;
                this.thermalSensorStepIsShown = true;
            }
            else
            {
                this.thermalSensorStepIsShown = false;
            }

            if (this.feedbackSupported)
            {
                this.AddToStepList(Resource.StepTextMotorFeedbackSystem);
                this.stepIndexMotorFeedbackSystem = stepIndex++;
            }

            this.AddToStepList(Resource.StepTextUsePresetValues);
            this.stepIndexUsePresetValues = stepIndex++;

            this.AddToStepList(Resource.StepTextFinish);
            // Finish is the last step, so the counter is not advanced past it.
            this.stepIndexFinish = stepIndex;

            this.pbxPresetValues.Image = CommonResources.ImageRequest;
        }

        #endregion

        #region Common Events

        /// <summary>
        /// Builds the protocol RTF from the report by adding a paragraph end and a closing brace.
        /// It then assigns the RTF to rtbxProtocol and scrolls to the end. Each stage catches and
        /// traces its own exception. The first two stages return early, so a string that failed to
        /// build or load never reaches the scroll step. A failed scroll still ends with Refresh.
        /// </summary>
        private void RefreshRtfBox()
        {
            string rtfText;
            try
            {
                rtfText = this.wizardReport.RtfStringBuilderText + @"\par }";
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Converting StringBuilder to string failed.", ex);
                return;
            }

            try
            {
                this.rtbxProtocol.Rtf = rtfText;
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Assigning string to Rtf failed.", ex);
                return;
            }

            try
            {
                // Putting the caret after the last character and calling ScrollToCaret keeps the
                // newest protocol entry in view.
                this.rtbxProtocol.Select(rtbxProtocol.Text.Length, 0);
                this.rtbxProtocol.ScrollToCaret();
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Refreshing RtfBox failed.", ex);
            }

            this.rtbxProtocol.Refresh();
        }

        /// <summary>
        /// Shared ProgressChanged handler. BackgroundWorker raises it on the thread that started
        /// the worker, so the rich text box can be updated here directly.
        /// </summary>
        private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.RefreshRtfBox();
        }

        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies only the current selection of the protocol box to the clipboard.
            this.rtbxProtocol.Copy();
        }

        #endregion

        #region StepList

        /// <summary>
        /// Appends one step panel with a white, left-aligned label below the existing ones. The top
        /// is 5 + count × 33, so the third step (count 2) sits at Y 71. The width is the container
        /// width minus 7, so a 200-pixel container gives 193-pixel panels.
        /// </summary>
        private void AddToStepList(string text)
        {
            if (this.stepListPanelList == null)
            {
                this.stepListPanelList = new List<Panel>();
            }

            const int discrepancyInPanelWidth = 2 * StepListPanelHorizontalBorderWidth;
            var panelStep = new Panel
                                {
                                    Location = new Point(StepListPanelHorizontalBorderWidth, StepListPanelVerticalBorderWidth + (this.stepListPanelList.Count * SingleStepPanelHeight)),
                                    Name = "panel" + this.stepListPanelList.Count.ToString(),
                                    Size = new Size(this.panelStepList.Width - discrepancyInPanelWidth - 1, SingleStepPanelHeight)
                                };
            this.stepListPanelList.Add(panelStep);
            this.panelStepList.Controls.Add(panelStep);

            var labelStep = new Label
                                {
                                    AutoSize = false,
                                    Dock = DockStyle.Fill,
                                    Location = new Point(0, 0),
                                    Name = "label" + Convert.ToString(this.stepListPanelList.Count - 1, CultureInfo.InvariantCulture),
                                    TabIndex = 0,
                                    Text = text,
                                    TextAlign = ContentAlignment.MiddleLeft,
                                    ForeColor = Color.White,
                                    Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0)
                                };
            panelStep.Controls.Add(labelStep);
            return;
        }

        /// <summary>
        /// Write-only. It returns the previously active panel to the container's background color
        /// and then colors the new one DodgerBlue. Both the old and the new index must be valid
        /// positions in stepListPanelList.
        /// </summary>
        private int ActiveStep
        {
            set
            {
                this.stepListPanelList[this.activeStep].BackColor = this.panelStepList.BackColor;
                this.activeStep = value;
                this.stepListPanelList[this.activeStep].BackColor = Color.DodgerBlue;
            }
        }

        #endregion

        #region bgwLoad

        /// <summary>
        /// Runs on a worker thread, so the cultures stored by Initialize are applied first, before
        /// any resources or formatting are used. The motor index is passed to
        /// FillDgvDataOfAllMotors; RefreshSelectMotorPanel reads the results on the UI thread once
        /// the worker completes.
        /// </summary>
        private void bgwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;

            var motorDescriptionManager = SystemManager.GetService<IMotorDescriptionManager>();
            FillDgvDataOfAllMotors(motorDescriptionManager.MotorDescriptionIndex);
        }

        /// <summary>
        /// Runs on the UI thread after loading. It swaps the wait label for the select motor panel
        /// and then fills the grid with the unfiltered list.
        /// </summary>
        private void bgwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.lblPleaseWait.Visible = false;
            this.panelStepSelectMotor.Visible = true;
            this.RefreshSelectMotorPanel();
        }

        #endregion

        #region SelectMotor Events

        /// <summary>
        /// Each of the four filter boxes rebuilds the whole filtered grid on every text change.
        /// </summary>
        private void tbC86_TextChanged(object sender, EventArgs e)
        {
            this.RefreshSelectMotorPanel();
        }

        private void tbRatedPowerMin_TextChanged(object sender, EventArgs e)
        {
            this.RefreshSelectMotorPanel();
        }

        private void tbRatedPowerMax_TextChanged(object sender, EventArgs e)
        {
            this.RefreshSelectMotorPanel();
        }

        private void tbMotorName_TextChanged(object sender, EventArgs e)
        {
            this.RefreshSelectMotorPanel();
        }

        /// <summary>
        /// Turns the four filter boxes into a filtered, Ldp-ordered motor grid. It selects the
        /// first row and shows Next only when exactly one row is selected. Each box is parsed on
        /// its own and styled valid or invalid. The filter itself then tests the raw name and C86
        /// text plus the two parsed power bounds.
        /// </summary>
        private void RefreshSelectMotorPanel()
        {
            // With an empty motor index there is nothing to filter. The info panel is shown, the
            // filter controls are disabled and Cancel is hidden. The state of Next is left to
            // EnableBtnSelectMotorNext, and the grid is not touched.
            if (this.dgvDataOfAllMotors.Count == 0)
            {
                this.panelMotorIndexIsEmpty.Visible = true;
                this.EnableBtnSelectMotorNext();
                this.btnSelectMotorCancel.Visible = false;

                this.tbC86.Enabled = false;
                this.tbMotorName.Enabled = false;
                this.tbRatedPowerMax.Enabled = false;
                this.tbRatedPowerMin.Enabled = false;
                this.lvMotorDetails.Enabled = false;
                return;
            }

            // Clearing the rows first detaches the cached DataGridViewRow objects, so the same
            // instances can be added to the grid again below.
            this.dgvMotors.Rows.Clear();
            this.dgvDataOfFilteredMotors = new SortedList<string, MotorDataForDataGridView>();

            this.c86Value = 0;
            if (!string.IsNullOrEmpty(this.tbC86.Text))
            {
                // Text that parses but is negative, such as "-5", is still styled as invalid.
                if (int.TryParse(this.tbC86.Text, NumberStyles.Integer, this.myCurrentCulture, out this.c86Value) && 0 <= this.c86Value)
                {
                    this.tbC86.Font = this.validInputFont;
                    this.tbC86.ForeColor = this.validInputForeColor;
                }
                else
                {
                    this.tbC86.Font = this.invalidInputFont;
                    this.tbC86.ForeColor = this.invalidInputForeColor;
                }
            }
            else
            {
                this.tbC86.Font = this.validInputFont;
                this.tbC86.ForeColor = this.validInputForeColor;
            }

            this.ratedPowerMin = 0;
            if (!string.IsNullOrEmpty(this.tbRatedPowerMin.Text))
            {
                // Commas become dots before parsing with CiEnUs, so "1,5" and "1.5" both give 1.5.
                // A failed parse leaves 0 in ratedPowerMin, which is the same as no lower bound.
                if (double.TryParse(this.tbRatedPowerMin.Text.Replace(",", "."), NumberStyles.Float, CiEnUs, out this.ratedPowerMin))
                {
                    this.tbRatedPowerMin.Font = this.validInputFont;
                    this.tbRatedPowerMin.ForeColor = this.validInputForeColor;
                }
                else
                {
                    this.tbRatedPowerMin.Font = this.invalidInputFont;
                    this.tbRatedPowerMin.ForeColor = this.invalidInputForeColor;
                }
            }
            else
            {
                this.tbRatedPowerMin.Font = this.validInputFont;
                this.tbRatedPowerMin.ForeColor = this.validInputForeColor;
            }

            this.ratedPowerMax = double.MaxValue;
            if (!string.IsNullOrEmpty(this.tbRatedPowerMax.Text))
            {
                // A failed parse sets ratedPowerMax to 0 (the TryParse out value), so unparsable
                // maximum text keeps only motors whose rated power is at most 0.
                if (double.TryParse(this.tbRatedPowerMax.Text.Replace(",", "."), NumberStyles.Float, CiEnUs, out this.ratedPowerMax))
                {
                    this.tbRatedPowerMax.Font = this.validInputFont;
                    this.tbRatedPowerMax.ForeColor = this.validInputForeColor;
                }
                else
                {
                    this.tbRatedPowerMax.Font = this.invalidInputFont;
                    this.tbRatedPowerMax.ForeColor = this.invalidInputForeColor;
                }
            }
            else
            {
                this.tbRatedPowerMax.Font = this.validInputFont;
                this.tbRatedPowerMax.ForeColor = this.validInputForeColor;
            }

            foreach (var motorDataForDataGridView in this.dgvDataOfAllMotors.Values)
            {
                // The name matches case-insensitively as a substring: "ab" matches a motor named
                // "XABY".
                if (string.IsNullOrEmpty(this.tbMotorName.Text)
                    || motorDataForDataGridView.MotorName.ToUpperInvariant().Contains(this.tbMotorName.Text.ToUpperInvariant()))
                {
                    // The C86 test compares the typed text, not c86Value, against the formatted
                    // code as a substring, so "12" matches both 120 and 312.
                    if (string.IsNullOrEmpty(this.tbC86.Text)
                        || motorDataForDataGridView.C86Code.ToString(LXD.NUMERICFORMATPROVIDER).Contains(this.tbC86.Text))
                    {
                        // Both bounds are inclusive: a minimum of 1.5 and a maximum of 3 keep
                        // motors with 1.5 ≤ P ≤ 3. A rated power of NaN passes both tests, because
                        // every comparison with NaN is false.
                        if (!(this.ratedPowerMin > motorDataForDataGridView.RatedPowerValue) && !(this.ratedPowerMax < motorDataForDataGridView.RatedPowerValue))
                        {
                            // SortedList.Add throws on a duplicate key, so every motor that passes
                            // the filter must have a distinct Ldp.
                            this.dgvDataOfFilteredMotors.Add(motorDataForDataGridView.MotorDescriptionIndexEntry.Ldp, motorDataForDataGridView);
                        }
                    }
                }
            }

            foreach (var idv in this.dgvDataOfFilteredMotors)
            {
                this.dgvMotors.Rows.Add(idv.Value.DataGridViewRow);
            }

            if (0 < this.dgvMotors.RowCount)
            {
                this.dgvMotors.Rows[0].Selected = true;
            }

            this.dgvMotors.Refresh();

            // Because only row 0 is selected above, Next normally appears exactly when the filter
            // left at least one motor.
            this.btnSelectMotorNext.Visible = (1 == this.dgvMotors.SelectedRows.Count);
            this.btnSelectMotorCancel.Visible = true;
        }

        #endregion
    }
}
