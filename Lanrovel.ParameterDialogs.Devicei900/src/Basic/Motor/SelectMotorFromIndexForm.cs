using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.Motor;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.Motor;
using Lanrovel.Engineering;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Gui.Common;

using Resource=Lanrovel.ParameterDialogs.Devicei900.Resource;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
    /// <summary>
    /// <para>
    /// The form that is used by the <see cref="MotorSelectionDialog"/> as the <see cref="SelectMotorForm"/> this form is replaced by
    /// if the motor description index contains no motor description index entries. If this is the case the selection of a motor cannot
    /// work at all because there is no motor which can be selected.
    /// </para>
    /// </summary>
    public partial class SelectMotorFromIndexForm : Form
    {
        /// <summary>
        /// The <see cref="ITracing"/> service used for this form.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// The hint label to be displayed during the progress of loading the contents of the motor description index.
        /// </summary>
        private readonly Label lblPleaseWait;

        /// <summary>
        /// <para>The dictionary containing <see cref="MotorDataForListView"/> entries for all motors of the motor description index.</para>
        /// </summary>
        private readonly SortedList<string, MotorDataForListView> listViewDataOfAllMotors = new SortedList<string, MotorDataForListView>();

        /// <summary>
        /// 	<para>The <see cref="Font"/> to be used for "valid" user input fields.</para>
        /// </summary>
        private readonly Font validInputFont;

        /// <summary>
        /// 	<para>The <see cref="Color"/> to be used for "valid" user input fields.</para>
        /// </summary>
        private readonly Color validInputForeColor;

        /// <summary>
        /// 	<para>The <see cref="Font"/> to be used for "invalid" user input fields.</para>
        /// </summary>
        private readonly Font invalidInputFont;

        /// <summary>
        /// 	<para>The <see cref="Color"/> to be used for "invalid" user input fields.</para>
        /// </summary>
        private readonly Color invalidInputForeColor;

        /// <summary>
        /// <para>Internal filter setting C86 match (a decimal code assigned to a motor by Lanrovel).</para>
        /// </summary>
        private int c86Value;

        /// <summary>
        /// <para>Internal filter setting rated power value - minimum (RatedPower).</para>
        /// </summary>
        private double ratedPowerMin;

        /// <summary>
        /// <para>Internal filter setting rated power value - maximum (RatedPower).</para>
        /// </summary>
        private double ratedPowerMax = double.MaxValue;

        /// <summary>
        /// <para>The dictionary containing all <see cref="MotorDataForListView"/> entries fulfilling the filter settings. This dictionary
        /// is used to refresh the list view entries showing the motors of the motor description index.</para>
        /// </summary>
        private SortedList<string, MotorDataForListView> listViewDataOfFilteredMotors = new SortedList<string, MotorDataForListView>();

		/// <summary>
		/// <para>Constant format culture used for comparing user input strings to index content, because all index data are
		/// using American/English culture "en-US". User input to numeric input fields must also be compared language independent.</para>
		/// </summary>
		private static readonly CultureInfo FormatCulture = new CultureInfo("en-US", false);

        /// <summary>
        /// <para>The <see cref="CultureInfo"/> currently used.</para>
        /// </summary>
        private readonly CultureInfo myCurrentCulture;

        /// <summary>
        /// <para>The <see cref="IMotorThermalSensorCommissioningService"/> reference.</para>
        /// </summary>
        private IMotorThermalSensorCommissioningService motorThermalSensorCommissioningService;

        /// <summary>
        /// <para>The <see cref="IDevice"/> reference.</para>
        /// </summary>
        private IDevice myDevice;

        /// <summary>
        /// <para>The C87 offset.</para>
        /// </summary>
        private int myOffset;

        /// <summary>
        /// <para>The designation of the current motor (that was selected in parameter 'Motor control / Motor nameplate / Motor type code'
        /// before this dialog was started).</para>
        /// </summary>
        private string myCurrentMotorDesignation;

        /// <summary>
        /// <para>The data which are collected on clicking the OK button and which are valid in the context of the selected motor, the
        /// present thermal sensor parameter values and the currently installed inverter firmware.</para>
        /// </summary>
        private ThermalSensorScenarioData thermalSensorScenarioData;

        /// <summary>
        /// <para>The settings of thermal sensor parameterization determined by the logic of this dialog.</para>
        /// </summary>
        private ThermalSensorSettings thermalSensorSettings;

        /// <summary>
        /// The value of method <see cref="GetTextForThermalSensorOption(string)"/> for a thermal sensor option of
        /// the internal value <see cref="StringPleaseSelect"/>.
        /// </summary>
        private const string StringPleaseSelect = "PleaseSelect";

        /// <summary>
        /// <para>Internal value indicating if the thermal sensor page is to be shown or not.</para>
        /// </summary>
        private bool showThermalSensorPage;

        /// <summary>
        /// <para>The thermal sensor option item representing the entry 'please select'.</para>
        /// </summary>
        private ThermalSensorOptionItem pleaseSelectItem;

        /// <summary>
        /// <para>The currently selected thermal sensor option item.</para>
        /// </summary>
        private ThermalSensorOptionItem selectedThermalSensorOptionItem;

        /// <summary>
        /// <para>Internal flag indicating that the initialization of the thermal sensor user interface
        /// is currently taking place and event handler methods should not have any functionality.</para>
        /// </summary>
        private bool initializingThermalSensorPanel;

        /// <summary>
        /// <para>Value specifying a motor compatibility entry which must not be taken into account by this dialog.</para>
        /// </summary>
        private const string MotorsWithUserPackageIdInstallStrategySupported = "MotorsWithUserPackageIdInstallStrategySupported";

        /// <summary>
        /// <para>The <see cref="IContainer"/> containing required <see cref="IComponent"/> objects.</para>
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// <para>Text box used for motor filter criteria C86 code.</para>
        /// </summary>
        private TextBox tbC86;

        /// <summary>
        /// <para>Text box used for motor filter criteria motor name.</para>
        /// </summary>
        private TextBox tbMotorName;

        /// <summary>
        /// <para>OK button.</para>
        /// </summary>
        private Button btnOK;

        /// <summary>
        /// <para>Cancel button.</para>
        /// </summary>
        private Button btnCancel;

        /// <summary>
        /// <para>Label 'C86'.</para>
        /// </summary>
        private Label lblC86;

        /// <summary>
        /// <para>Label 'Motor name'.</para>
        /// </summary>
        private Label lblMotorName;

        /// <summary>
        /// <para>Used for performing the time consuming operation of filling the contents of the list view.</para>
        /// </summary>
        private BackgroundWorker backgroundWorker1;

        /// <summary>
        /// <para>Label 'Rated power'.</para>
        /// </summary>
        private Label lblRatedPower;

        /// <summary>
        /// <para>Text box used for motor filter criteria rated power minimum value.</para>
        /// </summary>
        private TextBox tbRatedPowerMin;

        /// <summary>
        /// <para>Text box used for motor filter criteria rated power maximum value.</para>
        /// </summary>
        private TextBox tbRatedPowerMax;

        /// <summary>
        /// <para>Label '..'.</para>
        /// </summary>
        private Label lblDots;

        /// <summary>
        /// <para>Label 'Inverter settings for a motor may differ from the respective default values. On the next page you can see your inverter's settings for the selected motor.'.</para>
        /// </summary>
        private Label label1;

        /// <summary>
        /// <para>Label 'Filter criteria'.</para>
        /// </summary>
        private Label lblFilterCriteria;

        /// <summary>
        /// <para>The list view available to select a motor.</para>
        /// </summary>
        private ListView lvMotors;

        /// <summary>
        /// <para>The column header 'C86'.</para>
        /// </summary>
        private ColumnHeader columnC86;

        /// <summary>
        /// <para>The column header 'Name'.</para>
        /// </summary>
        private ColumnHeader columnName;

        /// <summary>
        /// <para>The column header 'Rated power'.</para>
        /// </summary>
        private ColumnHeader columnRatedPower;

        /// <summary>
        /// <para>The panel containing all elements to select a motor.</para>
        /// </summary>
        private Panel panelSelectMotor;

        /// <summary>
        /// <para>The list view available to showall motor details for a motor.</para>
        /// </summary>
        private ListView lvDetails;

        /// <summary>
        /// <para>The column header 'Parameter'.</para>
        /// </summary>
        private ColumnHeader columnParameter;

        /// <summary>
        /// <para>The column header 'Value'.</para>
        /// </summary>
        private ColumnHeader columnValue;

        /// <summary>
        /// <para>The panel containing the description that the motor description index is empty.</para>
        /// </summary>
        private Panel panelDescriptionIndexIsEmpty;

        /// <summary>
        /// <para>The button to close the dialog.</para>
        /// </summary>
        private Button btnClose;

        /// <summary>
        /// <para>The rich text box used to display the description text indicating that the motor description index is empty.</para>
        /// </summary>
        private RichTextBox richTextBoxIndexEmptyInfo;

        /// <summary>
        /// <para>The picture box used to display the info icon for the text displayed in <see cref="richTextBoxIndexEmptyInfo"/>.</para>
        /// </summary>
        private PictureBox pictureBoxIndexEmptyInfo;

        /// <summary>
        /// <para>The label containing the heading for the info text in <see cref="richTextBoxIndexEmptyInfo"/>.</para>
        /// </summary>
        private Label labelIndexEmptyInfo;

        /// <summary>
        /// <para>The panel containing the step with the thermal sensor interface.</para>
        /// </summary>
        private Panel panelStepThermalSensor;

        /// <summary>
        /// <para>The panel containing the head of the page with the thermal sensor interface. Used when a 'known' thermal sensor is available.</para>
        /// </summary>
        private Panel panelHead;

        /// <summary>
        /// <para>Label for motor context like subtype code and internal motor name.</para>
        /// </summary>
        private Label lblMotorContext;

        /// <summary>
        /// <para>Label for 'On drive controller "EVF93xx-xxE" these thermal sensor are supported by the motor selected'.</para>
        /// </summary>
        private Label lblThermalSensorValue;

        /// <summary>
        /// <para>Label for inverter name and version number.</para>
        /// </summary>
        private Label lblInverterNameAndVersion;

        /// <summary>
        /// <para>Label for problem description 'Thermal sensor is supported but no specific settings are available.'.</para>
        /// </summary>
        private Label lblProblemDescription;

        /// <summary>
        /// <para>Label 'On the drive controller'.</para>
        /// </summary>
        private Label lblTheInverter;

        /// <summary>
        /// <para>Panel for a motor with PT1000 and PT1000 characteristic available.</para>
        /// </summary>
        private Panel panelMotorWithPt1000;

        /// <summary>
        /// <para>Label for 'with characteristic for'.</para>
        /// </summary>
        private Label lblPt1000_2;

        /// <summary>
        /// <para>Label for 'interpolation point #2'.</para>
        /// </summary>
        private Label lblPt1000InterpolationPoint2;

        /// <summary>
        /// <para>Label for 'interpolation point #1'.</para>
        /// </summary>
        private Label lblPt1000InterpolationPoint1;

        /// <summary>
        /// <para>Label for 'The motor has a Pt1000 sensor'.</para>
        /// </summary>
        private Label lblPt1000_1;

        /// <summary>
        /// <para>Panel for a motor with PT1000 and 2xPTC and not PT1000 characteristic available.</para>
        /// </summary>
        private Panel panelMotorWithPt1000And2Ptc;

        /// <summary>
        /// <para>Radio button for 'Use specific PT1000 characteristic'.</para>
        /// </summary>
        private RadioButton rbtnPt1000And2xPtc_2;

        /// <summary>
        /// <para>Radio button for 'Use specific 2xPTC characteristic'.</para>
        /// </summary>
        private RadioButton rbtnPt1000And2xPtc_1;

        /// <summary>
        /// <para>Label for '→ provide a specific PT1000 characteristic'.</para>
        /// </summary>
        private Label lblPt1000And2xPtc_2;

        /// <summary>
        /// <para>Label for 'with characteristic for'.</para>
        /// </summary>
        private Label lblPt1000And2PtcInterpolationPoint2;

        /// <summary>
        /// <para>Label for '→ provide a specific 2xPTC characteristic'.</para>
        /// </summary>
        private Label lblPt1000And2xPtc_1;

        /// <summary>
        /// <para>Label for 'with characteristic for'.</para>
        /// </summary>
        private Label lblPt1000And2PtcInterpolationPoint1;

        /// <summary>
        /// <para>Panel for a motor with PT1000 and characteristic not available.</para>
        /// </summary>
        private Panel panelMotorWithPt1000NoSpecificCharacteristicAvailable;

        /// <summary>
        /// <para>Picture box showing the warning icon.</para>
        /// </summary>
        private PictureBox pbxPt1000NoSpecific;

        /// <summary>
        /// <para>Check box for '"Confirm to work without sensor parameterization"'.</para>
        /// </summary>
        private CheckBox cbxConfirmWithoutSensorParameterization;

        /// <summary>
        /// <para>Label for 'If you proceed with the current settings, the drive controller will operate without specific'.</para>
        /// </summary>
        private Label lblPt1000NoSpecific_1;

        /// <summary>
        /// <para>Label for 'motor overload protection. To ensure proper function, please confirm to work sensorless and take precautions.'.</para>
        /// </summary>
        private Label lblPt1000NoSpecific_2;

        /// <summary>
        /// <para>Panel for a motor with PT1000 and 2xPTC and characteristic not available.</para>
        /// </summary>
        private Panel panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable;

        /// <summary>
        /// <para>Label for 'A specific characteristic for 2×PTC that a motor manufacturer may have assigned for parallel'.</para>
        /// </summary>
        private Label lblPt1000And2PtcNoSpecific_1;

        /// <summary>
        /// <para>Label for 'operation of 2×PTC may be wrong.'.</para>
        /// </summary>
        private Label lblPt1000And2PtcNoSpecific_2;

        /// <summary>
        /// <para>The button 'Cancel'.</para>
        /// </summary>
        private Button btnThermalSensorCancel;

        /// <summary>
        /// <para>The button 'OK'.</para>
        /// </summary>
        private Button btnThermalSensorOK;

        /// <summary>
        /// <para>The panel containing the controls of the thermal sensor panel.</para>
        /// </summary>
        private Panel panelThermalSensor;

        /// <summary>
        /// <para>The button 'More information'.</para>
        /// </summary>
        private Button buttonThermalSensorHelp;

        /// <summary>
        /// <para>The warning picture placed adjacent to the parameter name 'Thermal sensor'.</para>
        /// </summary>
        private PictureBox pictureBoxWarning;

        /// <summary>
        /// <para>The label containing the parameter name 'Thermal sensor'.</para>
        /// </summary>
        private Label labelThermalSensor;

        /// <summary>
        /// <para>The combo box to show the thermal sensor options.</para>
        /// </summary>
        private ComboBox comboBoxThermalSensor;

        /// <summary>
        /// <para>The panel containing the head of the page with the thermal sensor interface. Used when a 'unknown' thermal sensor is available.</para>
        /// </summary>
        private Panel panelHeadUnknownThermalSensor;

        /// <summary>
        /// <para>Label for motor context like subtype code and internal motor name of 'Unknown thermal sensor'.</para>
        /// </summary>
        private Label lblMotorContext_2;

        /// <summary>
        /// <para>Label for inverter name and 'Unknown thermal sensor'.</para>
        /// </summary>
        private Label lblThermalSensorValue_2;

        /// <summary>
        /// <para>Label for 'On drive controller "EVF93xx-xxE" thermal sensor specification is not prepared in "EASY Starter"?'.</para>
        /// </summary>
        private Label lblHeadUnknownSensor_1;

        /// <summary>
        /// <para>Panel for a motor with 'Unknown thermal sensor'.</para>
        /// </summary>
        private Panel panelUnknownThermalSensor;

        /// <summary>
        /// <para>Picture box showing the warning icon.</para>
        /// </summary>
        private PictureBox pbxUnknownSensor;

        /// <summary>
        /// <para>Check box for '"Confirm to work without sensor parameterization"'.</para>
        /// </summary>
        private CheckBox cbxConfirmWithoutSensorParameterizationForUnknownSensor;

        /// <summary>
        /// <para>Label for 'A newer version of "EASY Starter" is recommended. You can check for a newer version of "EASY Starter"'.</para>
        /// </summary>
        private Label lblUnknownSensor_1;

        /// <summary>
        /// <para>Label for 'press the <F1> key or [More information...]. To ensure proper function, please confirm to work sensorless and take precautions.'.</para>
        /// </summary>
        private Label lblUnknownSensor_2;

        /// <summary>
        /// the panel where the layout resides for the case
        /// </summary>
        private Panel panelCompatibility;

        /// <summary>
        /// the picture-box which contains the warn/error icon
        /// </summary>
        private PictureBox pictureBoxCompatibility;

        /// <summary>
        /// the label containing the warning text
        /// </summary>
        private Label labelCompatibility;

        /// <summary>
        /// <para>Internal class storing data of a motor to be shown in list view.</para>
        /// </summary>
        internal class MotorDataForListView
        {
            /// <summary>
            /// <para>The C86 code to be used in the logic of the dialog.</para>
            /// </summary>
            internal string C86Code;

            /// <summary>
            /// <para>The motor name to be used in the logic of the dialog.</para>
            /// </summary>
            internal string MotorName;

            /// <summary>
            /// <para>The rated power value to be used in the logic of the dialog.</para>
            /// </summary>
            internal double RatedPowerValue;

            /// <summary>
            /// The stored <see cref="IMotorDescriptionIndexEntry"/> .
            /// </summary>
            internal IMotorDescriptionIndexEntry MotorDescriptionIndexEntry;

            /// <summary>
            /// The stored <see cref="ListViewItem"/> .
            /// </summary>
            internal ListViewItem ListViewItem;
        }

        /// <summary>
        /// the <see cref="ThermalSensorOptionItem"/> offered for the thermal sensor selection
        /// </summary>
        internal class ThermalSensorOptionItem
        {
            /// <summary>
            /// the value set
            /// </summary>
            internal string InternalOptionValue;

            /// <summary>
            /// the gui text shown to the user
            /// </summary>
            internal string GuiText;

            /// <summary>
            /// the text to be shown on gui
            /// </summary>
            /// <returns>the text</returns>
            public override string ToString()
            {
                return GuiText;
            }
        }

        /// <summary>
        /// <para>Initializes a new instance of the <see cref="SelectMotorFromIndexForm"/> class.</para>
        /// </summary>
        internal SelectMotorFromIndexForm()
        {
            // The culture is captured once here and used to pick motor names and format numbers
            // for the whole lifetime of the form.
            myCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            FormLayout.InitializeCommonDialog(this, false);

            // Create label 'Please wait while loading motor data ...'.
            lblPleaseWait = new Label()
                {
                    BorderStyle = BorderStyle.FixedSingle,
                    Name = "lblPleaseWait",
                    Text = "Please wait while loading motor data ...",
                    AutoSize = false,
                    Size = new System.Drawing.Size(458, 124),
                    Location = new System.Drawing.Point(90, 166),
                    TextAlign = ContentAlignment.MiddleCenter
                };
            Controls.Add(lblPleaseWait);

            lblMotorName.Focus();
            validInputFont = lblC86.Font;
            validInputForeColor = lblC86.ForeColor;
            // A derived Font is created here and released in Dispose. The valid font belongs to
            // the label and is not disposed.
            invalidInputFont = new Font(validInputFont, FontStyle.Italic);
            invalidInputForeColor = Color.Blue;

            pictureBoxIndexEmptyInfo.Image = CommonResources.ImageInfo;
            richTextBoxIndexEmptyInfo.Text = Resource.MotorDescriptionIndexIsEmptyText.ReplaceProductNames();
            labelIndexEmptyInfo.Text = Resource.MotorDescriptionIndexIsEmptyLabel;

            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// <para>Initializes the <see cref="SelectMotorFromIndexForm"/>.</para>
        /// </summary>
        /// <param name="device">The <see cref="IDevice"/>.</param>
        /// <param name="parameterOffset">The C87 offset.</param>
        /// <param name="currentMotorDesignation">The designation of the current motor.</param>
        internal void Initialize(IDevice device, int parameterOffset, string currentMotorDesignation)
        {
            myDevice = device;
            myOffset = parameterOffset;
            myCurrentMotorDesignation = currentMotorDesignation;
            motorThermalSensorCommissioningService = SystemManager.GetService<IMotorThermalSensorCommissioningService>();
            panelThermalSensor.Visible = false;

            // Load the warning icon for usage in step thermal sensor.
            pbxPt1000NoSpecific.Image = CommonResources.ImageWarning;
            pbxUnknownSensor.Image = CommonResources.ImageWarning;
        }

        /// <summary>
        /// <para>The <see cref="IMotorDescriptionIndexEntry"/> of the motor selected in the list view, or <see langword="null"/> if
        /// no motor is selected.</para>
        /// </summary>
        internal IMotorDescriptionIndexEntry SelectedMotorDescriptionIndexEntry
        {
            get
            {
                // The Tag holds the index entry set during loading. A null Tag or an empty
                // selection yields null rather than an exception.
                if (0 < lvMotors.SelectedItems.Count && null != lvMotors.SelectedItems[0].Tag)
                {
                    return lvMotors.SelectedItems[0].Tag as IMotorDescriptionIndexEntry;
                }

                return null;
            }
        }

        /// <summary>
        /// <para>The <see cref="ISelectableMotor"/> which corresponds to the <see cref="SelectedMotorDescriptionIndexEntry"/>.</para>
        /// </summary>
        private ISelectableMotor SelectedMotor { get; set; }

        /// <summary>
        /// <para>The settings of thermal sensor parameterization determined by the logic of this dialog.</para>
        /// </summary>
        internal ThermalSensorSettings ThermalSensorSettings
        {
            get
            {
                return thermalSensorSettings;
            }
        }

        /// <summary>
        /// 	<para>The <c>tbC86_TextChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void tbC86_TextChanged(object sender, EventArgs e)
        {
            RefreshSelectMotorPanel(false);
        }

        /// <summary>
        /// 	<para>The <c>tbRatedPowerMin_TextChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void tbRatedPowerMin_TextChanged(object sender, System.EventArgs e)
        {
            RefreshSelectMotorPanel(false);
        }

        /// <summary>
        /// 	<para>The <c>tbRatedPowerMax_TextChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void tbRatedPowerMax_TextChanged(object sender, EventArgs e)
        {
            RefreshSelectMotorPanel(false);
        }

        /// <summary>
        /// 	<para>The <c>tbMotorName_TextChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void tbMotorName_TextChanged(object sender, EventArgs e)
        {
            RefreshSelectMotorPanel(false);
        }

        /// <summary>
        /// <para>Refreshes the displayed motors depending on the filter conditions.</para>
        /// </summary>
        /// <param name="firstRefresh">True when the current motor designation should be taken into account.</param>
        private void RefreshSelectMotorPanel(bool firstRefresh)
        {
            // An empty combined index switches the dialog to the info panel and leaves only Close,
            // which returns Cancel. No filtering is done.
            if (listViewDataOfAllMotors.Count == 0)
            {
                // Index is empty - alert user and disable all controls.
                panelDescriptionIndexIsEmpty.Visible = true;
                btnOK.Visible = false;
                btnCancel.Visible = false;
                btnClose.Visible = true;
                tbC86.Enabled = false;
                tbMotorName.Enabled = false;
                tbRatedPowerMax.Enabled = false;
                tbRatedPowerMin.Enabled = false;
                lvDetails.Enabled = false;
                return;
            }

            btnOK.Visible = true;
            btnCancel.Visible = true;
            btnClose.Visible = false;

            // The ListViewItem objects are created once during loading and re-added here, so their
            // Tag and text survive filter changes. Clearing first is required because an item
            // cannot belong to the list twice.
            lvMotors.Items.Clear();
            listViewDataOfFilteredMotors = new SortedList<string, MotorDataForListView>();

            // Verify if the user intput to C86 field makes sense.
            c86Value = 0;
            if (!string.IsNullOrEmpty(tbC86.Text))
            {
                // Only non-negative integers in invariant format are shown as valid; "-3" and
                // "abc" are shown in italic blue. The styling is the only thing that depends on
                // c86Value.
                if (int.TryParse(tbC86.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out c86Value) && 0 <= c86Value)
                {
                    // user input is a valid positive integer
                    tbC86.Font = validInputFont;
                    tbC86.ForeColor = validInputForeColor;
                }
                else
                {
                    // user input is an invalid string - marked by italic and colored
                    tbC86.Font = invalidInputFont;
                    tbC86.ForeColor = invalidInputForeColor;
                }
            }
            else
            {
                // no user input
                tbC86.Font = validInputFont;
                tbC86.ForeColor = validInputForeColor;
            }

            // Verify if the user intput to rated power minimum field makes sense.
            ratedPowerMin = 0;
            if (!string.IsNullOrEmpty(tbRatedPowerMin.Text))
            {
                // Commas are turned into dots before parsing with the en-US culture, so "1,5" and
                // "1.5" both give 1.5. "1.000,5" becomes "1.000.5", fails to parse and is shown as
                // invalid. When parsing fails, TryParse sets ratedPowerMin to 0, which leaves the
                // lower bound open.
                if (double.TryParse(tbRatedPowerMin.Text.Replace(",", "."), NumberStyles.Float, FormatCulture, out ratedPowerMin))
                {
                    // user input is a valid float
                    tbRatedPowerMin.Font = validInputFont;
                    tbRatedPowerMin.ForeColor = validInputForeColor;
                }
                else
                {
                    // user input is an invalid string - marked by italic and colored
                    tbRatedPowerMin.Font = invalidInputFont;
                    tbRatedPowerMin.ForeColor = invalidInputForeColor;
                }
            }
            else
            {
                // no user input
                tbRatedPowerMin.Font = validInputFont;
                tbRatedPowerMin.ForeColor = validInputForeColor;
            }

            // Verify if the user intput to rated power maximum field makes sense.
            ratedPowerMax = double.MaxValue;
            if (!string.IsNullOrEmpty(tbRatedPowerMax.Text))
            {
                // When parsing fails, TryParse sets ratedPowerMax to 0. In that case only motors
                // with a rated power of 0 or less pass the filter until the text is corrected.
                if (double.TryParse(tbRatedPowerMax.Text.Replace(",", "."), NumberStyles.Float, FormatCulture, out ratedPowerMax))
                {
                    // user input is a valid float
                    tbRatedPowerMax.Font = validInputFont;
                    tbRatedPowerMax.ForeColor = validInputForeColor;
                }
                else
                {
                    // user input is an invalid string - marked by italic and colored
                    tbRatedPowerMax.Font = invalidInputFont;
                    tbRatedPowerMax.ForeColor = invalidInputForeColor;
                }
            }
            else
            {
                // no user input
                tbRatedPowerMax.Font = validInputFont;
                tbRatedPowerMax.ForeColor = validInputForeColor;
            }

            List<ListViewItem> selectListViewItems = new List<ListViewItem>();
            foreach (MotorDataForListView motorDataForListView in listViewDataOfAllMotors.Values)
            {
                // Candidates for preselection are collected from all motors, before any filter is
                // applied, by exact name equality with the designation passed to Initialize.
                if (firstRefresh && !(string.IsNullOrEmpty(myCurrentMotorDesignation)))
                {
                    if (motorDataForListView.MotorName.Equals(myCurrentMotorDesignation))
                    {
                        selectListViewItems.Add(motorDataForListView.ListViewItem);
                    }
                }

                // The name match ignores case by comparing invariant upper-case forms, and it
                // matches anywhere in the name.
                if (string.IsNullOrEmpty(tbMotorName.Text) || motorDataForListView.MotorName.ToUpperInvariant().Contains(tbMotorName.Text.ToUpperInvariant()))
                {
                    // The match is a substring test on the raw text box content, not on the parsed
                    // c86Value. Typing "12" matches C86 codes such as "120" and "312".
                    // Non-Lanrovel motors have an empty C86 code, so any non-empty C86 filter
                    // hides them.
                    if (string.IsNullOrEmpty(tbC86.Text) || motorDataForListView.C86Code.Contains(tbC86.Text))
                    {
                        // Both bounds are inclusive. With min 1.5 and max 3, motors rated exactly
                        // 1.5 or 3 are kept. A motor whose rated power could not be parsed is
                        // stored as 0, so it only passes while the minimum is 0.
                        if (!(ratedPowerMin > motorDataForListView.RatedPowerValue || ratedPowerMax < motorDataForListView.RatedPowerValue))
                        {
                            // combination of locale independent motor type and lanrovel code is required
                            string keyForSortedList = string.Format(
                                "{0}_{1}",
                                (MotorDescriptionType.NonLanrovelMotor == motorDataForListView.MotorDescriptionIndexEntry.MotorDescriptionType) ? "0" : "1",
                                motorDataForListView.MotorDescriptionIndexEntry.Ldp);
                            // The key starts with "0_" for non-Lanrovel motors and "1_" for all
                            // others, so the sorted list shows non-Lanrovel motors first and then
                            // orders by Ldp within each group. For example, "0_X" sorts before
                            // "1_A". A duplicate key here also throws.
                            listViewDataOfFilteredMotors.Add(keyForSortedList, motorDataForListView);
                        }
                    }
                }
            }

            // motors fulfilling the filter criteria are to add at list view
            foreach (MotorDataForListView motorDataForListView in listViewDataOfFilteredMotors.Values)
            {
                lvMotors.Items.Add(motorDataForListView.ListViewItem);
            }

            if (firstRefresh)
            {
                // A motor is preselected only if exactly one motor name equals the current
                // designation. With zero or several matches, nothing is selected and the OK button
                // stays in whatever state UpdateBtnOk left it.
                if (1 == selectListViewItems.Count)
                {
                    // the current motor designation should be selected
                    lvMotors.EnsureVisible(selectListViewItems[0].Index);
                    selectListViewItems[0].Selected = true;
                }
            }
            else
            {
                // either item number 0 should be selected or the OK button disabled.
                if (0 < lvMotors.Items.Count)    
                {
                    // at least one item to select is available
                    lvMotors.Items[0].Selected = true;
                }
                else
                {
                    // no item is available to select
                    btnOK.Enabled = false;
                }
            }
            lvMotors.Refresh();
        }

        /// <summary>
        /// <para>The <c>SelectMotorForm_Shown</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void SelectMotorForm_Shown(object sender, EventArgs e)
        {
            // Loading starts on Shown, so the "please wait" label is already on screen while the
            // index loads.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// <para>Fills the <see cref="listViewDataOfAllMotors"/> dictionary using the provided list of index entries.</para>
        /// </summary>
        /// <param name="listOfAllIndexEntries">The list containing all <see cref="IMotorDescriptionIndexEntry"/> entries.</param>
        private void FillListViewDataOfAllMotors(IList<IMotorDescriptionIndexEntry> listOfAllIndexEntries)
        {
            tracing.Info("Fill list view using {0} motor description index entries", listOfAllIndexEntries.Count);

            listViewDataOfAllMotors.Clear();

            foreach (IMotorDescriptionIndexEntry entry in listOfAllIndexEntries)
            {
                // the C86 code
                string c86 = entry.LanrovelMotorIdC86.ToString(myCurrentCulture);
                if (MotorDescriptionType.NonLanrovelMotor == entry.MotorDescriptionType)
                {
                    c86 = string.Empty;
                }

                // the motor name - there are (possibly) many names for this motor depending on the language
                string name = entry.MotorNameList.ContainsKey(myCurrentCulture) ? entry.MotorNameList[myCurrentCulture]
                    : entry.MotorNameList[DorsaVo.LXD.CiEnUs];

                // the rated power as value
                double ratedPowerValue = 0;
                IResult<IMotorItem> ratedPowerResult = entry.GetMotorItem("RatedPower");
                double parsedRatedPowerValue;
                if (null != ratedPowerResult
                    && !ratedPowerResult.HasError
                    && null != ratedPowerResult.ResultObject
                    && double.TryParse(ratedPowerResult.ResultObject.Value, NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER, out parsedRatedPowerValue))
                {
                    // take over value only if a valid value was provided
                    ratedPowerValue = parsedRatedPowerValue;
                }

                // the array to be shown as list view item
                ListViewItem listViewItem = new ListViewItem(new string[] { c86, name, ratedPowerValue.ToString(myCurrentCulture) }) { Tag = entry };

                MotorDataForListView motorDataForListView = new MotorDataForListView()
                    {
                        C86Code = c86,
                        MotorName = name,
                        RatedPowerValue = ratedPowerValue,
                        MotorDescriptionIndexEntry = entry,
                        ListViewItem = listViewItem
                    };
                // SortedList.Add throws ArgumentException on a duplicate key, so every entry
                // across the product index and the user index must have a distinct Ldp, or the
                // load fails part way.
                listViewDataOfAllMotors.Add(entry.Ldp, motorDataForListView);
            }
        }

        /// <summary>
        /// <para>The <c>backgroundWorker1_DoWork</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread. It only loads the indexes and fills plain data and
            // unattached ListViewItems. Controls are touched only in RunWorkerCompleted, which
            // runs on the UI thread.
            IMotorDescriptionManager motorDescriptionManager = SystemManager.GetService<IMotorDescriptionManager>();
            motorDescriptionManager.LoadDescriptionIndex();
            motorDescriptionManager.LoadUserDescriptionIndex();
            List<IMotorDescriptionIndexEntry> listOfAllIndexEntries = new List<IMotorDescriptionIndexEntry>();
            // Product index entries come first and user index entries second. Both go into one
            // list keyed by Ldp, so an Ldp present in both indexes causes a duplicate-key
            // exception.
            listOfAllIndexEntries.AddRange(motorDescriptionManager.MotorDescriptionIndex.Entries);
            listOfAllIndexEntries.AddRange(motorDescriptionManager.UserMotorDescriptionIndex.Entries);
            FillListViewDataOfAllMotors(listOfAllIndexEntries);
        }

        /// <summary>
        /// <para>The <c>backgroundWorker1_RunWorkerCompleted</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (null != e.Error)
            {
                tracing.Info("Loading the motor description indexes failed: {0}", e.Error);
                MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.Cancel;
                return;
            }

            // The data to fill the list view are ready - make visible the panel containing the contols
            lblPleaseWait.Visible = false;
            panelSelectMotor.Visible = true;

            // Passing true makes this refresh try to select the motor that was current before the
            // dialog opened.
            RefreshSelectMotorPanel(true);
            tbC86.Focus();
        }

        /// <summary>
        /// <para>The <c>backgroundWorker1_ProgressChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// <para>The <c>lvMotors_SelectedIndexChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void lvMotors_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvDetails.Items.Clear();
            // MultiSelect is off, so a count other than 1 means the selection was just cleared.
            // The details list is already empty and the previous SelectedMotor is dropped.
            if (1 != lvMotors.SelectedItems.Count)
            {
                SelectedMotor = null;
                btnOK.Enabled = false;
                return;
            }

            IMotorDescriptionIndexEntry motorDescriptionIndexEntry = lvMotors.SelectedItems[0].Tag as IMotorDescriptionIndexEntry;
            if (null == motorDescriptionIndexEntry)
            {
                SelectedMotor = null;
                return;
            }

            // Without the commissioning service, no selectable motor is created, so the details
            // list stays empty and the OK button is not updated.
            if (null == motorThermalSensorCommissioningService)
            {
                return;
            }

            // SelectedMotor is replaced on every selection. Sensor choices stored on the previous
            // instance do not carry over.
            SelectedMotor = motorThermalSensorCommissioningService.CreateSelectableMotor(motorDescriptionIndexEntry);

            // The motor circuit configuration star or delta
            IResult<IMotorItem> motorCircuitConfiguration = motorDescriptionIndexEntry.GetMotorItem("MotorCircuitConfiguration");
            if (null != motorCircuitConfiguration && motorCircuitConfiguration.ResultObject?.Value != null)
            {
                // Only the exact value "Stern" is shown as star connection; any other non-null
                // value is shown as delta.
                lvDetails.Items.Add(motorCircuitConfiguration.ResultObject.Value.Equals("Stern") ?
                    new ListViewItem(new string[] { Resource.MotorCircuitConfiguration, Resource.StarConnection })
                    : new ListViewItem(new string[] { Resource.MotorCircuitConfiguration, Resource.DeltaConnection }));
            }

            // The isolation class
            IResult<IMotorItem> isolationClass = motorDescriptionIndexEntry.GetMotorItem("IsolationClass");
            if (null != isolationClass?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[] { Resource.IsolationClass, isolationClass.ResultObject.Value }));
            }

            // The motor type code
            IResult<IMotorItem> motorType = motorDescriptionIndexEntry.GetMotorItem("MotorType");
            if (null != motorType?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[] { Resource.MotorType, motorType.ResultObject.Value }));
            }

            // The rated power factor
            IResult<IMotorItem> ratedCosinePhi = motorDescriptionIndexEntry.GetMotorItem("RatedCosinePhi");
            if (null != ratedCosinePhi?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[] { Resource.RatedCosinePhi, GetDoubleValueString(ratedCosinePhi.ResultObject) }));
            }

            // The rated motor current
            IResult<IMotorItem> ratedCurrent = motorDescriptionIndexEntry.GetMotorItem("RatedCurrent");
            if (null != ratedCurrent?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[] 
                    { Resource.RatedCurrent, GetDoubleValueString(ratedCurrent.ResultObject) + " " + (ratedCurrent.ResultObject.Unit ?? string.Empty) }));
            }

            // The rated frequency
            IResult<IMotorItem> ratedFrequency = motorDescriptionIndexEntry.GetMotorItem("RatedFrequency");
            if (null != ratedFrequency?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[]
                    { Resource.RatedFrequency, GetDoubleValueString(ratedFrequency.ResultObject) + " " + (ratedFrequency.ResultObject.Unit ?? string.Empty) }));
            }

            // The rated power
            IResult<IMotorItem> ratedPower = motorDescriptionIndexEntry.GetMotorItem("RatedPower");
            if (null != ratedPower?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[]
                    { Resource.RatedPower, GetDoubleValueString(ratedPower.ResultObject) + " " + (ratedPower.ResultObject.Unit ?? string.Empty) }));
            }

            // The rated speed
            IResult<IMotorItem> ratedSpeed = motorDescriptionIndexEntry.GetMotorItem("RatedSpeed");
            if (null != ratedSpeed?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[]
                    { Resource.RatedSpeed, GetDoubleValueString(ratedSpeed.ResultObject) + " " + (ratedSpeed.ResultObject.Unit ?? string.Empty) }));
            }

            // The rated motor voltage
            IResult<IMotorItem> ratedVoltage = motorDescriptionIndexEntry.GetMotorItem("RatedVoltage");
            if (null != ratedVoltage?.ResultObject)
            {
                lvDetails.Items.Add(new ListViewItem(new string[] 
                    { Resource.RatedVoltage, GetDoubleValueString(ratedVoltage.ResultObject) + " " + (ratedVoltage.ResultObject.Unit ?? string.Empty) }));
            }

            // The motor compatibility entries
            if (MotorHasUnsupportedCompatibilityEntries(SelectedMotor, Category.Information))
            {
                panelCompatibility.Visible = true;
                labelCompatibility.Text = Resource.CompatibilityHint1;
                pictureBoxCompatibility.Image = Resource.message_abort_20x20;
            }
            else if (MotorHasUnsupportedCompatibilityEntries(SelectedMotor, Category.Warning))
            {
                panelCompatibility.Visible = true;
                labelCompatibility.Text = Resource.CompatibilityHint2;
                pictureBoxCompatibility.Image = Resource.message_warning_20x20;
            }
            else
            {
                panelCompatibility.Visible = false;
            }

            // Do the refresh of the thermal sensor content depending upon the settings of the selected motor
            RefreshThermalSensorGuiElements(true);

            // Enable/disable OK button and show a different text on the button
            UpdateBtnOk();
        }

        /// <summary>
        /// <para>Converts the provided <see cref="IMotorItem"/>.<see cref="IMotorItem.Value"/> into a locale dependent formatted value.</para>
        /// </summary>
        /// <param name="item">Any <see cref="IMotorItem"/>.</param>
        /// <returns>The locale dependent formatted value.</returns>
        private string GetDoubleValueString(IMotorItem item)
        {
            if (null == item || null == item.Value)
            {
                return string.Empty;
            }

            double value;
            // The index's numeric format is converted to the UI culture. Text that does not parse
            // as a number is shown unchanged, for example a non-numeric rated value.
            if (double.TryParse(item.Value, NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER, out value))
            {
                return value.ToString(myCurrentCulture);
            }

            return item.Value;
        }

        /// <summary>
        /// <para>Enables/disables OK button and shows a different text on the button.</para>
        /// </summary>
        private void UpdateBtnOk()
        {
            if (null != motorThermalSensorCommissioningService)
            {
                // showThermalSensorPage is stored here and read later by btnOK_Click. OK therefore
                // follows whichever motor was last evaluated by this method.
                showThermalSensorPage = motorThermalSensorCommissioningService.ShowThermalSensorPage(myDevice, SelectedMotor);
                // The button reads "Next" when a second page will follow, and "OK" when clicking
                // it closes the dialog.
                btnOK.Text = showThermalSensorPage ? Resource.Next : Resource.OK;
            }
            else
            {
                // no service available
                btnOK.Text = Resource.OK;
            }

            if (null == SelectedMotor)
            {
                // nothing selected
                btnOK.Enabled = false;
                return;
            }

            if (MotorHasUnsupportedCompatibilityEntries(SelectedMotor, Category.Information))
            {
                btnOK.Enabled = false;
                return;
            }

            // When the sensor combo box is visible, OK needs a real choice; the "please select"
            // entry does not count.
            btnOK.Enabled = !panelThermalSensor.Visible || ThermalSensorSelected;
        }

        /// <summary>
        /// <para>The <c>btnOK_Click</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The same conditions already keep the button disabled, so this return is normally
            // unreachable from the UI.
            if (null == SelectedMotor?.MotorDescriptionIndexEntry || null == motorThermalSensorCommissioningService)
            {
                // nothing available - nothing to do - is already checked in UpdateBtnOk()
                return;
            }

            // The scenario data is fetched again on every click, so it reflects the current device
            // state and offset. SetThermalSensorSettings reads it afterwards.
            thermalSensorScenarioData = motorThermalSensorCommissioningService.GetThermalSensorScenarioData(myDevice, myOffset, SelectedMotor);

            // Check if we have to show the thermal sensor page for the selected motor
            if (showThermalSensorPage)
            {
                this.lblInverterNameAndVersion.Text = thermalSensorScenarioData.InverterNameAndVersion;
                this.lblThermalSensorValue.Text = thermalSensorScenarioData.ThermalSensorText;
                lblThermalSensorValue_2.Text = thermalSensorScenarioData.ThermalSensorText;
                lblMotorContext.Text = string.Format(CultureInfo.CurrentCulture, Resource.OfMotor, thermalSensorScenarioData.MotorContext);
                lblMotorContext_2.Text = string.Format(CultureInfo.CurrentCulture, Resource.OfMotor, thermalSensorScenarioData.MotorContext);

                // These branches are tried in order. If none matches, the panels keep their
                // previous visibility but the page still switches below.
                if (MotorClassification.KnownMotor == thermalSensorScenarioData.MotorClassification
                    && ThermalSensor.PT1000 == thermalSensorScenarioData.ThermalSensor
                    && InverterFirmwareSupportsThermalSensor.Yes == thermalSensorScenarioData.InverterSupportsThermalSensor
                    && thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
                {
                    // Known motor with PT1000 sensor and an inverter which provides a PT1000 sensor characteristic 
                    lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                    lblPt1000InterpolationPoint1.Text = string.Format(CultureInfo.CurrentCulture, Resource.InterpolationPoint1,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Temperature,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Resistance);
                    lblPt1000InterpolationPoint2.Text = string.Format(CultureInfo.CurrentCulture, Resource.InterpolationPoint2,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Temperature,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Resistance);
                    panelHead.Visible = true;
                    panelMotorWithPt1000.Visible = true;
                    panelMotorWithPt1000NoSpecificCharacteristicAvailable.Visible = false;
                    panelMotorWithPt1000And2Ptc.Visible = false;
                    panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Visible = false;
                    panelHeadUnknownThermalSensor.Visible = false;
                    panelUnknownThermalSensor.Visible = false;
                }
                else if (MotorClassification.KnownMotor == thermalSensorScenarioData.MotorClassification
                    && ThermalSensor.PT1000 == thermalSensorScenarioData.ThermalSensor
                    && InverterFirmwareSupportsThermalSensor.Yes == thermalSensorScenarioData.InverterSupportsThermalSensor
                    && !thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
                {
                    // Known motor with PT1000 sensor and an inverter which does not provide a PT1000 sensor characteristic 
                    lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                    pbxPt1000NoSpecific.Image = CommonResources.ImageWarning;
                    // OK on the second page stays disabled until the confirmation check box is
                    // ticked.
                    btnThermalSensorOK.Enabled = false;
                    panelHead.Visible = true;
                    panelMotorWithPt1000.Visible = false;
                    panelMotorWithPt1000NoSpecificCharacteristicAvailable.Visible = true;
                    panelMotorWithPt1000And2Ptc.Visible = false;
                    panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Visible = false;
                    panelHeadUnknownThermalSensor.Visible = false;
                    panelUnknownThermalSensor.Visible = false;
                }
                else if (MotorClassification.KnownMotor == thermalSensorScenarioData.MotorClassification
                    && ThermalSensor.PT1000And2xPTC == thermalSensorScenarioData.ThermalSensor
                    && InverterFirmwareSupportsThermalSensor.Yes == thermalSensorScenarioData.InverterSupportsThermalSensor
                    && thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
                {
                    // Known motor with PT1000And2xPTC sensor and an inverter which provides a PT1000 sensor characteristic 
                    lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                    lblPt1000And2PtcInterpolationPoint1.Text = string.Format(CultureInfo.CurrentCulture, Resource.InterpolationPoint1,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Temperature,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Resistance);
                    lblPt1000And2PtcInterpolationPoint2.Text = string.Format(CultureInfo.CurrentCulture, Resource.InterpolationPoint2,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Temperature,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Resistance);
                    // The first radio button, which selects PTC characteristics in
                    // SetThermalSensorSettings, is reset as the default every time this page is
                    // opened.
                    rbtnPt1000And2xPtc_1.Checked = true;
                    panelHead.Visible = true;
                    panelMotorWithPt1000.Visible = false;
                    panelMotorWithPt1000NoSpecificCharacteristicAvailable.Visible = false;
                    panelMotorWithPt1000And2Ptc.Visible = true;
                    panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Visible = false;
                    panelHeadUnknownThermalSensor.Visible = false;
                    panelUnknownThermalSensor.Visible = false;
                }
                else if (MotorClassification.KnownMotor == thermalSensorScenarioData.MotorClassification
                    && ThermalSensor.PT1000And2xPTC == thermalSensorScenarioData.ThermalSensor
                    && InverterFirmwareSupportsThermalSensor.Yes == thermalSensorScenarioData.InverterSupportsThermalSensor
                    && !thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
                {
                    // Known motor with PT1000And2xPTC sensor and an inverter which does not provide a PT1000 sensor characteristic 
                    lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                    // provide approximated values with typical values
                    lblPt1000And2PtcInterpolationPoint1.Text = string.Format(CultureInfo.CurrentCulture, Resource.InterpolationPoint1,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Temperature,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Resistance);
                    lblPt1000And2PtcInterpolationPoint2.Text = string.Format(CultureInfo.CurrentCulture, Resource.InterpolationPoint2,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Temperature,
                        thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Resistance);
                    // The radio buttons sit on a panel hidden in this branch, so the PTC default
                    // cannot be changed here, and SetThermalSensorSettings ignores it in this case
                    // anyway.
                    rbtnPt1000And2xPtc_1.Checked = true;
                    panelHead.Visible = true;
                    panelMotorWithPt1000.Visible = false;
                    panelMotorWithPt1000NoSpecificCharacteristicAvailable.Visible = false;
                    panelMotorWithPt1000And2Ptc.Visible = false;
                    panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Visible = true;
                    panelHeadUnknownThermalSensor.Visible = false;
                    panelUnknownThermalSensor.Visible = false;
                }
                else if (ThermalSensor.NotKnown == thermalSensorScenarioData.ThermalSensor)
                {
                    // Known motor with new thermal sensor which is not known in the tool's motor description index
                    string nameOfTool = "EASY Starter";
                    lblHeadUnknownSensor_1.Text = string.Format(CultureInfo.CurrentCulture, Resource.PresentToolVersionIsNotPrepared, nameOfTool);
                    lblUnknownSensor_2.Text = string.Format(CultureInfo.CurrentCulture, Resource.NewerToolVersionIsRecommended, nameOfTool);
                    lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                    // OK stays disabled until the check box for the unknown sensor is ticked.
                    btnThermalSensorOK.Enabled = false;
                    panelHead.Visible = false;
                    panelMotorWithPt1000.Visible = false;
                    panelMotorWithPt1000NoSpecificCharacteristicAvailable.Visible = false;
                    panelMotorWithPt1000And2Ptc.Visible = false;
                    panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Visible = false;
                    panelHeadUnknownThermalSensor.Visible = true;
                    panelUnknownThermalSensor.Visible = true;
                }
                else if (ThermalSensor.NotKnown != thermalSensorScenarioData.ThermalSensor
                    && InverterFirmwareSupportsThermalSensor.Yes != thermalSensorScenarioData.InverterSupportsThermalSensor)
                {
                    // Known motor with known thermal sensor type and a not sufficient inverter (too old)
                    lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                    btnThermalSensorOK.Enabled = false;
                    panelHead.Visible = true;
                    panelMotorWithPt1000.Visible = false;
                    panelMotorWithPt1000NoSpecificCharacteristicAvailable.Visible = true;
                    panelMotorWithPt1000And2Ptc.Visible = false;
                    panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Visible = false;
                    panelHeadUnknownThermalSensor.Visible = false;
                    panelUnknownThermalSensor.Visible = false;
                }

                panelSelectMotor.Visible = false;
                panelStepThermalSensor.Visible = true;
            }

            // Without a second page, the dialog closes right away with the settings derived from
            // the scenario data.
            if (!showThermalSensorPage)
            {
                SetThermalSensorSettings();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// <para>The <c>cbxConfirmWithoutSensorParameterization_CheckedChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void cbxConfirmWithoutSensorParameterization_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking the box disables OK again, so the dialog cannot close with OK while the
            // confirmation is withdrawn.
            btnThermalSensorOK.Enabled = cbxConfirmWithoutSensorParameterization.Checked;
        }

        /// <summary>
        /// <para>The <c>cbxConfirmWithoutSensorParameterizationForUnknownSensor_CheckedChanged</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void cbxConfirmWithoutSensorParameterizationForUnknownSensor_CheckedChanged(object sender, EventArgs e)
        {
            btnThermalSensorOK.Enabled = cbxConfirmWithoutSensorParameterizationForUnknownSensor.Checked;
        }

        /// <summary>
        /// <para>The <c>btnThermalSensorOK_Click</c> event handler method.</para>
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event data.</param>
        private void btnThermalSensorOK_Click(object sender, EventArgs e)
        {
            SetThermalSensorSettings();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// <para>Sets the thermal sensor settings depending on the user interface state.</para>
        /// <para>Sets <see cref="thermalSensorSettings"/>.</para>
        /// </summary>
        private void SetThermalSensorSettings()
        {
            // Only known motors yield settings. For any other classification, or when there was no
            // OK click, ThermalSensorSettings is null for the caller.
            if (null == thermalSensorScenarioData || MotorClassification.KnownMotor != thermalSensorScenarioData.MotorClassification)
            {
                thermalSensorSettings = null;
                return;
            }

            thermalSensorSettings = ThermalSensorSettings.CreateThermalSensorSettings(thermalSensorScenarioData);
            if (null == thermalSensorSettings)
            {
                return;
            }

            // Only PT1000 plus 2×PTC with inverter support needs a choice from this page. All
            // other cases keep what CreateThermalSensorSettings produced.
            if (MotorClassification.KnownMotor == thermalSensorScenarioData.MotorClassification
                && ThermalSensor.PT1000And2xPTC == thermalSensorScenarioData.ThermalSensor
                && InverterFirmwareSupportsThermalSensor.Yes == thermalSensorScenarioData.InverterSupportsThermalSensor)
            {
                if (thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
                {
                    // The first radio button selects PTC characteristics. The second selects
                    // PT1000 together with the approximated linear characteristic shown on the
                    // page.
                    if (rbtnPt1000And2xPtc_1.Checked)
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorSettings.ThermalSensorCharacteristic.PTC);
                    }
                    else
                    {
                        thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorSettings.ThermalSensorCharacteristic.PT1000);
                        thermalSensorSettings.SpecificCharacteristic = thermalSensorScenarioData.ApproximatedLinearCharacteristic;
                    }
                }
                else
                {
                    // Without a specific inverter characteristic, PTC is always used; no radio
                    // choice is offered in that case.
                    thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorSettings.ThermalSensorCharacteristic.PTC);
                }
            }
        }

        /// <summary>
        /// shows or hides the thermal sensor panel elements depending on the selected motor
        /// </summary>
        /// <param name="initializeThermalSensorPanel">set true if the panel need to be (re)initialzed</param>
        private void RefreshThermalSensorGuiElements(bool initializeThermalSensorPanel)
        {
            // Each early return clears the combo box and the stored option, so no stale sensor
            // choice from a previous motor survives.
            if (null == SelectedMotor)
            {
                // If no motor is selected we have to hide the control elements
                panelThermalSensor.Visible = false;
                selectedThermalSensorOptionItem = null;
                comboBoxThermalSensor.Items.Clear();
                return;
            }

            if (!DeviceSupportsThermalSensorParameterization)
            {
                // If device is not supporting the thermal sensor parameterization we have to hide the thermal sensor parameterization elements
                panelThermalSensor.Visible = false;
                selectedThermalSensorOptionItem = null;
                comboBoxThermalSensor.Items.Clear();
                // This fixed text is written to the motor as the sensor to use when the device
                // cannot parameterize sensors. The same text is used below when the motor has no
                // sensor description.
                SelectedMotor.SensorToBeUsed = "No thermal sensor parameterization";
                return;
            }

            if (!SelectedMotor.UserHasToSelectThermalSensor)
            {
                // If nothing is to select we have to hide too
                panelThermalSensor.Visible = false;
                selectedThermalSensorOptionItem = null;
                comboBoxThermalSensor.Items.Clear();

                if (null != SelectedMotor.ThermalSensorDescriptionData)
                {
                    // When there is nothing to choose, the sensor is taken from the motor's
                    // description data.
                    SelectedMotor.SensorToBeUsed = SelectedMotor.ThermalSensorDescriptionData.ThermalSensor;
                }
                else
                {
                    SelectedMotor.SensorToBeUsed = "No thermal sensor parameterization";
                }

                return;
            }

            if (initializeThermalSensorPanel)
            {
                // If we should initialize the GUI elements we setup all configured options for the selected motor
                InitializeThermalSensorPanel(SelectedMotor);
            }
        }

        /// <summary>
        /// called when an item is selected in the combo box
        /// </summary>
        /// <param name="sender">the combo box</param>
        /// <param name="e">ignored</param>
        private void comboBoxThermalSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items or removing the first entry can raise this event with no selected
            // item.
            if (null == comboBoxThermalSensor.SelectedItem)
            {
                return;
            }

            // InitializeThermalSensorPanel sets this flag so that setting SelectedIndex to 0 does
            // not write "PleaseSelect" to the motor.
            if (initializingThermalSensorPanel)
            {
                return;
            }

            // The current selection is read as item
            ThermalSensorOptionItem thermalSensorOptionItem = comboBoxThermalSensor.SelectedItem as ThermalSensorOptionItem;
            if (null == thermalSensorOptionItem)
            {
                return;
            }

            selectedThermalSensorOptionItem = thermalSensorOptionItem;
            if (null == selectedThermalSensorOptionItem)
            {
                return;
            }

            // The first selection must remove the prepeared "Please select" text in the list
            if (comboBoxThermalSensor.Items[0] == pleaseSelectItem && thermalSensorOptionItem != pleaseSelectItem)
            {
                comboBoxThermalSensor.Items.RemoveAt(0);
                pictureBoxWarning.Visible = false;
            }

            // Transfer the internal option value to the motor which is to select
            SelectedMotor.SensorToBeUsed = selectedThermalSensorOptionItem.InternalOptionValue;
            UpdateBtnOk();
        }

        /// <summary>
        /// initialize the thermal sensor panel
        /// </summary>
        /// <param name="motor">the selected motor</param>
        private void InitializeThermalSensorPanel(ISelectableMotor motor)
        {
            // The flag must be set before Clear and SelectedIndex change the combo box, and reset
            // at the end. Otherwise the change handler would run on a half-built list.
            initializingThermalSensorPanel = true;
            selectedThermalSensorOptionItem = null;
            panelThermalSensor.Visible = motor.UserHasToSelectThermalSensor;

            // Check for special motors like no headminder required or motors with 2 thermal sensors
            if (panelThermalSensor.Visible)
            {
                comboBoxThermalSensor.Items.Clear();
                pleaseSelectItem = new ThermalSensorOptionItem()
                {
                    GuiText = GetTextForThermalSensorOption(StringPleaseSelect),
                    InternalOptionValue = StringPleaseSelect
                };
                // The placeholder is always item 0, and the warning icon marks the choice as
                // outstanding until the user picks a real option.
                comboBoxThermalSensor.Items.Add(pleaseSelectItem);
                pictureBoxWarning.Visible = true;
                if (null != motor.ThermalSensorOptions)
                {
                    foreach (string option in motor.ThermalSensorOptions)
                    {
                        ThermalSensorOptionItem thermalSensorOptionItem = new ThermalSensorOptionItem()
                        {
                            GuiText = GetTextForThermalSensorOption(option),
                            InternalOptionValue = option
                        };
                        comboBoxThermalSensor.Items.Add(thermalSensorOptionItem);
                    }
                }

                // Starting on the placeholder keeps OK disabled through ThermalSensorSelected
                // until the user chooses.
                comboBoxThermalSensor.SelectedIndex = 0;
            }

            initializingThermalSensorPanel = false;
        }

        /// <summary>
        /// provide the text for a thermal sensor options which is shown in the combo box
        /// </summary>
        /// <param name="thermalSensorValue">the thermal sensor option string supplied in the motor description index entry</param>
        /// <returns>translated item string</returns>
        private static string GetTextForThermalSensorOption(string thermalSensorValue)
        {
            // Only "PleaseSelect" and "No thermal sensor exists" are translated; every other
            // option text is shown as it appears in the index. A null value throws here.
            if (thermalSensorValue.Equals(StringPleaseSelect))
            {
                return Resource.PleaseSelect;
            }

            if (thermalSensorValue.Equals("No thermal sensor exists"))
            {
                return Resource.NoThermalSensorExists;
            }

            return thermalSensorValue;
        }

        /// <summary>
        /// read only property which returns true when a user has selected a thermal sensor
        /// </summary>
        private bool ThermalSensorSelected
        {
            get
            {
                // The current selection is read as item
                ThermalSensorOptionItem thermalSensorOptionItem = comboBoxThermalSensor.SelectedItem as ThermalSensorOptionItem;
                if (null == thermalSensorOptionItem)
                {
                    return false;
                }

                // The placeholder is recognized by its internal value, so it still counts as "not
                // selected" even if its displayed text is localized.
                if (thermalSensorOptionItem.InternalOptionValue.Equals(StringPleaseSelect))
                {
                    // means no entry was made
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// thermal sensor help button event handler
        /// </summary>
        /// <param name="sender">event</param>
        /// <param name="e">event</param>
        private void buttonThermalSensorHelp_Click(object sender, EventArgs e)
        {
            ThermalSensorHelpForm thermalSensorHelpForm = new ThermalSensorHelpForm();
            thermalSensorHelpForm.ShowDialog(this);
        }

        /// <summary>
        /// read only property which returns true when the thermal sensor parameterization is supported by the connected device
        /// </summary>
        private bool DeviceSupportsThermalSensorParameterization
        {
            get
            {
                // The strategy is looked up on every read. With no extension for the device,
                // thermal sensor parameterization is treated as unsupported.
                IMotorThermalSensorCommissioningExtension extension =
                    SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(myDevice);
                if (null == extension)
                {
                    // extension not yet created or no available
                    return false;
                }

                return extension.DeviceSupportsThermalSensorParameterization(myDevice);
            }
        }

        /// <summary>
        /// the list of supported compatibility entries
        /// If a motor has a compatibility entry which is not listed here the OK Button has to be disabled with a description how to resolve
        /// those issues.
        /// </summary>
        private static IList<Tuple<Category, string>> SupportedLxdCompatibilityEntries
        {
            get
            {
                // A new list is built on every read. Only this one Information entry is tolerated;
                // any other compatibility entry counts as unsupported for its category.
                return new List<Tuple<Category, string>>()
                {
                    new Tuple<Category,string>(Category.Information, MotorsWithUserPackageIdInstallStrategySupported)
                };
            }
        }

        /// <summary>
        /// checks if the lxd entry is supported or not
        /// </summary>
        /// <param name="category">the category of the entry</param>
        /// <param name="name">the name as string</param>
        /// <returns>true when supported otherwise false</returns>
        private static bool LxdCompatibilityEntryIsSupported(Category category, string name)
        {
            foreach (Tuple<Category, string> supportedTuple in SupportedLxdCompatibilityEntries)
            {
                // Both category and name must match exactly, case-sensitively, for an entry to
                // count as supported.
                if (supportedTuple.Item1.Equals(category) && supportedTuple.Item2.Equals(name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// verifies if a motor has unsupported compatibility entries
        /// </summary>
        /// <param name="motor">the motor to verify</param>
        /// <param name="category">the category</param>
        /// <returns>true when this compatibility entry exists</returns>
        private static bool MotorHasUnsupportedCompatibilityEntries(ISelectableMotor motor, Category category)
        {
            // A motor with no index entry or no compatibility entries never blocks OK and never
            // shows a hint.
            if (null == motor?.MotorDescriptionIndexEntry?.CompatibilityEntries)
            {
                return false;
            }


            if (motor.MotorDescriptionIndexEntry.CompatibilityEntries.Count == 0)
            {
                // no entries
                return false;
            }

            foreach (ICompatibilityEntry compatibilityEntry in motor.MotorDescriptionIndexEntry.CompatibilityEntries)
            {
                // Only entries of the requested category are checked, so one call answers for
                // Information and another for Warning.
                if (compatibilityEntry.Category == category)
                {
                    // compatibility entry of relevant category
                    if (!LxdCompatibilityEntryIsSupported(category, compatibilityEntry.Name))
                    {
                        // unsupported lxd compatibility entry
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// <para>Additional dispose handling.</para>
        /// </summary>
        /// <param name="disposing"><see langword="true"/> if the method was called after execution, <see langword="false"/> if the method was called from the destructor.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                // The italic font is created in the constructor and is not part of components, so
                // it has to be disposed here explicitly. This only happens when components is
                // non-null.
                invalidInputFont.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// <para>Required method for designer support.</para>
        /// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectMotorFromIndexForm));
            this.tbC86 = new System.Windows.Forms.TextBox();
            this.tbMotorName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblC86 = new System.Windows.Forms.Label();
            this.lblMotorName = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.lblRatedPower = new System.Windows.Forms.Label();
            this.tbRatedPowerMin = new System.Windows.Forms.TextBox();
            this.tbRatedPowerMax = new System.Windows.Forms.TextBox();
            this.lblDots = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFilterCriteria = new System.Windows.Forms.Label();
            this.lvMotors = new System.Windows.Forms.ListView();
            this.columnC86 = new System.Windows.Forms.ColumnHeader();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnRatedPower = new System.Windows.Forms.ColumnHeader();
            this.panelSelectMotor = new System.Windows.Forms.Panel();
            this.panelDescriptionIndexIsEmpty = new System.Windows.Forms.Panel();
            this.labelIndexEmptyInfo = new System.Windows.Forms.Label();
            this.pictureBoxIndexEmptyInfo = new System.Windows.Forms.PictureBox();
            this.richTextBoxIndexEmptyInfo = new System.Windows.Forms.RichTextBox();
            this.panelCompatibility = new System.Windows.Forms.Panel();
            this.labelCompatibility = new System.Windows.Forms.Label();
            this.pictureBoxCompatibility = new System.Windows.Forms.PictureBox();
            this.panelThermalSensor = new System.Windows.Forms.Panel();
            this.labelThermalSensor = new System.Windows.Forms.Label();
            this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
            this.buttonThermalSensorHelp = new System.Windows.Forms.Button();
            this.comboBoxThermalSensor = new System.Windows.Forms.ComboBox();
            this.lvDetails = new System.Windows.Forms.ListView();
            this.columnParameter = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelStepThermalSensor = new System.Windows.Forms.Panel();
            this.panelHeadUnknownThermalSensor = new System.Windows.Forms.Panel();
            this.lblMotorContext_2 = new System.Windows.Forms.Label();
            this.lblThermalSensorValue_2 = new System.Windows.Forms.Label();
            this.lblHeadUnknownSensor_1 = new System.Windows.Forms.Label();
            this.panelUnknownThermalSensor = new System.Windows.Forms.Panel();
            this.pbxUnknownSensor = new System.Windows.Forms.PictureBox();
            this.cbxConfirmWithoutSensorParameterizationForUnknownSensor = new System.Windows.Forms.CheckBox();
            this.lblUnknownSensor_1 = new System.Windows.Forms.Label();
            this.lblUnknownSensor_2 = new System.Windows.Forms.Label();
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable = new System.Windows.Forms.Panel();
            this.pbxPt1000NoSpecific = new System.Windows.Forms.PictureBox();
            this.cbxConfirmWithoutSensorParameterization = new System.Windows.Forms.CheckBox();
            this.lblPt1000NoSpecific_1 = new System.Windows.Forms.Label();
            this.lblPt1000NoSpecific_2 = new System.Windows.Forms.Label();
            this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable = new System.Windows.Forms.Panel();
            this.lblPt1000And2PtcNoSpecific_1 = new System.Windows.Forms.Label();
            this.lblPt1000And2PtcNoSpecific_2 = new System.Windows.Forms.Label();
            this.panelMotorWithPt1000 = new System.Windows.Forms.Panel();
            this.lblPt1000_2 = new System.Windows.Forms.Label();
            this.lblPt1000InterpolationPoint2 = new System.Windows.Forms.Label();
            this.lblPt1000InterpolationPoint1 = new System.Windows.Forms.Label();
            this.lblPt1000_1 = new System.Windows.Forms.Label();
            this.btnThermalSensorCancel = new System.Windows.Forms.Button();
            this.btnThermalSensorOK = new System.Windows.Forms.Button();
            this.panelMotorWithPt1000And2Ptc = new System.Windows.Forms.Panel();
            this.rbtnPt1000And2xPtc_2 = new System.Windows.Forms.RadioButton();
            this.rbtnPt1000And2xPtc_1 = new System.Windows.Forms.RadioButton();
            this.lblPt1000And2xPtc_2 = new System.Windows.Forms.Label();
            this.lblPt1000And2PtcInterpolationPoint2 = new System.Windows.Forms.Label();
            this.lblPt1000And2xPtc_1 = new System.Windows.Forms.Label();
            this.lblPt1000And2PtcInterpolationPoint1 = new System.Windows.Forms.Label();
            this.panelHead = new System.Windows.Forms.Panel();
            this.lblMotorContext = new System.Windows.Forms.Label();
            this.lblThermalSensorValue = new System.Windows.Forms.Label();
            this.lblInverterNameAndVersion = new System.Windows.Forms.Label();
            this.lblProblemDescription = new System.Windows.Forms.Label();
            this.lblTheInverter = new System.Windows.Forms.Label();
            this.panelSelectMotor.SuspendLayout();
            this.panelDescriptionIndexIsEmpty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIndexEmptyInfo)).BeginInit();
            this.panelCompatibility.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompatibility)).BeginInit();
            this.panelThermalSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
            this.panelStepThermalSensor.SuspendLayout();
            this.panelHeadUnknownThermalSensor.SuspendLayout();
            this.panelUnknownThermalSensor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUnknownSensor)).BeginInit();
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPt1000NoSpecific)).BeginInit();
            this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.SuspendLayout();
            this.panelMotorWithPt1000.SuspendLayout();
            this.panelMotorWithPt1000And2Ptc.SuspendLayout();
            this.panelHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbC86
            // 
            resources.ApplyResources(this.tbC86, "tbC86");
            this.tbC86.Name = "tbC86";
            this.tbC86.TextChanged += new System.EventHandler(this.tbC86_TextChanged);
            // 
            // tbMotorName
            // 
            resources.ApplyResources(this.tbMotorName, "tbMotorName");
            this.tbMotorName.Name = "tbMotorName";
            this.tbMotorName.TextChanged += new System.EventHandler(this.tbMotorName_TextChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblC86
            // 
            resources.ApplyResources(this.lblC86, "lblC86");
            this.lblC86.Name = "lblC86";
            // 
            // lblMotorName
            // 
            resources.ApplyResources(this.lblMotorName, "lblMotorName");
            this.lblMotorName.Name = "lblMotorName";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // lblRatedPower
            // 
            resources.ApplyResources(this.lblRatedPower, "lblRatedPower");
            this.lblRatedPower.Name = "lblRatedPower";
            // 
            // tbRatedPowerMin
            // 
            resources.ApplyResources(this.tbRatedPowerMin, "tbRatedPowerMin");
            this.tbRatedPowerMin.Name = "tbRatedPowerMin";
            this.tbRatedPowerMin.TextChanged += new System.EventHandler(this.tbRatedPowerMin_TextChanged);
            // 
            // tbRatedPowerMax
            // 
            resources.ApplyResources(this.tbRatedPowerMax, "tbRatedPowerMax");
            this.tbRatedPowerMax.Name = "tbRatedPowerMax";
            this.tbRatedPowerMax.TextChanged += new System.EventHandler(this.tbRatedPowerMax_TextChanged);
            // 
            // lblDots
            // 
            resources.ApplyResources(this.lblDots, "lblDots");
            this.lblDots.Name = "lblDots";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblFilterCriteria
            // 
            resources.ApplyResources(this.lblFilterCriteria, "lblFilterCriteria");
            this.lblFilterCriteria.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFilterCriteria.Name = "lblFilterCriteria";
            // 
            // lvMotors
            // 
            this.lvMotors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnC86,
            this.columnName,
            this.columnRatedPower});
            this.lvMotors.FullRowSelect = true;
            this.lvMotors.GridLines = true;
            this.lvMotors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvMotors.HideSelection = false;
            resources.ApplyResources(this.lvMotors, "lvMotors");
            this.lvMotors.MultiSelect = false;
            this.lvMotors.Name = "lvMotors";
            this.lvMotors.UseCompatibleStateImageBehavior = false;
            this.lvMotors.View = System.Windows.Forms.View.Details;
            this.lvMotors.SelectedIndexChanged += new System.EventHandler(this.lvMotors_SelectedIndexChanged);
            // 
            // columnC86
            // 
            resources.ApplyResources(this.columnC86, "columnC86");
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnRatedPower
            // 
            resources.ApplyResources(this.columnRatedPower, "columnRatedPower");
            // 
            // panelSelectMotor
            // 
            this.panelSelectMotor.Controls.Add(this.panelDescriptionIndexIsEmpty);
            this.panelSelectMotor.Controls.Add(this.panelCompatibility);
            this.panelSelectMotor.Controls.Add(this.panelThermalSensor);
            this.panelSelectMotor.Controls.Add(this.lvDetails);
            this.panelSelectMotor.Controls.Add(this.label1);
            this.panelSelectMotor.Controls.Add(this.btnClose);
            this.panelSelectMotor.Controls.Add(this.btnCancel);
            this.panelSelectMotor.Controls.Add(this.lblDots);
            this.panelSelectMotor.Controls.Add(this.btnOK);
            this.panelSelectMotor.Controls.Add(this.lblMotorName);
            this.panelSelectMotor.Controls.Add(this.lblRatedPower);
            this.panelSelectMotor.Controls.Add(this.lblFilterCriteria);
            this.panelSelectMotor.Controls.Add(this.lblC86);
            this.panelSelectMotor.Controls.Add(this.tbMotorName);
            this.panelSelectMotor.Controls.Add(this.tbC86);
            this.panelSelectMotor.Controls.Add(this.tbRatedPowerMax);
            this.panelSelectMotor.Controls.Add(this.tbRatedPowerMin);
            this.panelSelectMotor.Controls.Add(this.lvMotors);
            resources.ApplyResources(this.panelSelectMotor, "panelSelectMotor");
            this.panelSelectMotor.Name = "panelSelectMotor";
            // 
            // panelDescriptionIndexIsEmpty
            // 
            resources.ApplyResources(this.panelDescriptionIndexIsEmpty, "panelDescriptionIndexIsEmpty");
            this.panelDescriptionIndexIsEmpty.BackColor = System.Drawing.SystemColors.Control;
            this.panelDescriptionIndexIsEmpty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDescriptionIndexIsEmpty.Controls.Add(this.labelIndexEmptyInfo);
            this.panelDescriptionIndexIsEmpty.Controls.Add(this.pictureBoxIndexEmptyInfo);
            this.panelDescriptionIndexIsEmpty.Controls.Add(this.richTextBoxIndexEmptyInfo);
            this.panelDescriptionIndexIsEmpty.Name = "panelDescriptionIndexIsEmpty";
            // 
            // labelIndexEmptyInfo
            // 
            resources.ApplyResources(this.labelIndexEmptyInfo, "labelIndexEmptyInfo");
            this.labelIndexEmptyInfo.Name = "labelIndexEmptyInfo";
            // 
            // pictureBoxIndexEmptyInfo
            // 
            resources.ApplyResources(this.pictureBoxIndexEmptyInfo, "pictureBoxIndexEmptyInfo");
            this.pictureBoxIndexEmptyInfo.Name = "pictureBoxIndexEmptyInfo";
            this.pictureBoxIndexEmptyInfo.TabStop = false;
            // 
            // richTextBoxIndexEmptyInfo
            // 
            this.richTextBoxIndexEmptyInfo.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBoxIndexEmptyInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBoxIndexEmptyInfo, "richTextBoxIndexEmptyInfo");
            this.richTextBoxIndexEmptyInfo.Name = "richTextBoxIndexEmptyInfo";
            // 
            // panelCompatibility
            // 
            this.panelCompatibility.Controls.Add(this.labelCompatibility);
            this.panelCompatibility.Controls.Add(this.pictureBoxCompatibility);
            resources.ApplyResources(this.panelCompatibility, "panelCompatibility");
            this.panelCompatibility.Name = "panelCompatibility";
            // 
            // labelCompatibility
            // 
            resources.ApplyResources(this.labelCompatibility, "labelCompatibility");
            this.labelCompatibility.Name = "labelCompatibility";
            // 
            // pictureBoxCompatibility
            // 
            resources.ApplyResources(this.pictureBoxCompatibility, "pictureBoxCompatibility");
            this.pictureBoxCompatibility.Name = "pictureBoxCompatibility";
            this.pictureBoxCompatibility.TabStop = false;
            // 
            // panelThermalSensor
            // 
            this.panelThermalSensor.Controls.Add(this.labelThermalSensor);
            this.panelThermalSensor.Controls.Add(this.pictureBoxWarning);
            this.panelThermalSensor.Controls.Add(this.buttonThermalSensorHelp);
            this.panelThermalSensor.Controls.Add(this.comboBoxThermalSensor);
            resources.ApplyResources(this.panelThermalSensor, "panelThermalSensor");
            this.panelThermalSensor.Name = "panelThermalSensor";
            // 
            // labelThermalSensor
            // 
            resources.ApplyResources(this.labelThermalSensor, "labelThermalSensor");
            this.labelThermalSensor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelThermalSensor.Name = "labelThermalSensor";
            // 
            // pictureBoxWarning
            // 
            this.pictureBoxWarning.Image = Lanrovel.ParameterDialogs.Devicei900.Resource.message_warning_20x20;
            resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
            this.pictureBoxWarning.Name = "pictureBoxWarning";
            this.pictureBoxWarning.TabStop = false;
            // 
            // buttonThermalSensorHelp
            // 
            resources.ApplyResources(this.buttonThermalSensorHelp, "buttonThermalSensorHelp");
            this.buttonThermalSensorHelp.Name = "buttonThermalSensorHelp";
            this.buttonThermalSensorHelp.UseVisualStyleBackColor = true;
            this.buttonThermalSensorHelp.Click += new System.EventHandler(this.buttonThermalSensorHelp_Click);
            // 
            // comboBoxThermalSensor
            // 
            this.comboBoxThermalSensor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxThermalSensor.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxThermalSensor, "comboBoxThermalSensor");
            this.comboBoxThermalSensor.Name = "comboBoxThermalSensor";
            this.comboBoxThermalSensor.SelectedIndexChanged += new System.EventHandler(this.comboBoxThermalSensor_SelectedIndexChanged);
            // 
            // lvDetails
            // 
            this.lvDetails.BackColor = System.Drawing.SystemColors.Control;
            this.lvDetails.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnParameter,
            this.columnValue});
            this.lvDetails.GridLines = true;
            this.lvDetails.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            resources.ApplyResources(this.lvDetails, "lvDetails");
            this.lvDetails.MultiSelect = false;
            this.lvDetails.Name = "lvDetails";
            this.lvDetails.TabStop = false;
            this.lvDetails.UseCompatibleStateImageBehavior = false;
            this.lvDetails.View = System.Windows.Forms.View.Details;
            // 
            // columnParameter
            // 
            resources.ApplyResources(this.columnParameter, "columnParameter");
            // 
            // columnValue
            // 
            resources.ApplyResources(this.columnValue, "columnValue");
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // panelStepThermalSensor
            // 
            this.panelStepThermalSensor.Controls.Add(this.panelHeadUnknownThermalSensor);
            this.panelStepThermalSensor.Controls.Add(this.panelUnknownThermalSensor);
            this.panelStepThermalSensor.Controls.Add(this.panelMotorWithPt1000NoSpecificCharacteristicAvailable);
            this.panelStepThermalSensor.Controls.Add(this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable);
            this.panelStepThermalSensor.Controls.Add(this.panelMotorWithPt1000);
            this.panelStepThermalSensor.Controls.Add(this.btnThermalSensorCancel);
            this.panelStepThermalSensor.Controls.Add(this.btnThermalSensorOK);
            this.panelStepThermalSensor.Controls.Add(this.panelMotorWithPt1000And2Ptc);
            this.panelStepThermalSensor.Controls.Add(this.panelHead);
            resources.ApplyResources(this.panelStepThermalSensor, "panelStepThermalSensor");
            this.panelStepThermalSensor.Name = "panelStepThermalSensor";
            // 
            // panelHeadUnknownThermalSensor
            // 
            this.panelHeadUnknownThermalSensor.BackColor = System.Drawing.Color.Gainsboro;
            this.panelHeadUnknownThermalSensor.Controls.Add(this.lblMotorContext_2);
            this.panelHeadUnknownThermalSensor.Controls.Add(this.lblThermalSensorValue_2);
            this.panelHeadUnknownThermalSensor.Controls.Add(this.lblHeadUnknownSensor_1);
            resources.ApplyResources(this.panelHeadUnknownThermalSensor, "panelHeadUnknownThermalSensor");
            this.panelHeadUnknownThermalSensor.Name = "panelHeadUnknownThermalSensor";
            // 
            // lblMotorContext_2
            // 
            resources.ApplyResources(this.lblMotorContext_2, "lblMotorContext_2");
            this.lblMotorContext_2.Name = "lblMotorContext_2";
            // 
            // lblThermalSensorValue_2
            // 
            resources.ApplyResources(this.lblThermalSensorValue_2, "lblThermalSensorValue_2");
            this.lblThermalSensorValue_2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblThermalSensorValue_2.Name = "lblThermalSensorValue_2";
            // 
            // lblHeadUnknownSensor_1
            // 
            resources.ApplyResources(this.lblHeadUnknownSensor_1, "lblHeadUnknownSensor_1");
            this.lblHeadUnknownSensor_1.Name = "lblHeadUnknownSensor_1";
            // 
            // panelUnknownThermalSensor
            // 
            this.panelUnknownThermalSensor.Controls.Add(this.pbxUnknownSensor);
            this.panelUnknownThermalSensor.Controls.Add(this.cbxConfirmWithoutSensorParameterizationForUnknownSensor);
            this.panelUnknownThermalSensor.Controls.Add(this.lblUnknownSensor_1);
            this.panelUnknownThermalSensor.Controls.Add(this.lblUnknownSensor_2);
            resources.ApplyResources(this.panelUnknownThermalSensor, "panelUnknownThermalSensor");
            this.panelUnknownThermalSensor.Name = "panelUnknownThermalSensor";
            // 
            // pbxUnknownSensor
            // 
            resources.ApplyResources(this.pbxUnknownSensor, "pbxUnknownSensor");
            this.pbxUnknownSensor.Name = "pbxUnknownSensor";
            this.pbxUnknownSensor.TabStop = false;
            // 
            // cbxConfirmWithoutSensorParameterizationForUnknownSensor
            // 
            resources.ApplyResources(this.cbxConfirmWithoutSensorParameterizationForUnknownSensor, "cbxConfirmWithoutSensorParameterizationForUnknownSensor");
            this.cbxConfirmWithoutSensorParameterizationForUnknownSensor.Name = "cbxConfirmWithoutSensorParameterizationForUnknownSensor";
            this.cbxConfirmWithoutSensorParameterizationForUnknownSensor.UseVisualStyleBackColor = true;
            this.cbxConfirmWithoutSensorParameterizationForUnknownSensor.CheckedChanged += new System.EventHandler(this.cbxConfirmWithoutSensorParameterizationForUnknownSensor_CheckedChanged);
            // 
            // lblUnknownSensor_1
            // 
            resources.ApplyResources(this.lblUnknownSensor_1, "lblUnknownSensor_1");
            this.lblUnknownSensor_1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUnknownSensor_1.Name = "lblUnknownSensor_1";
            // 
            // lblUnknownSensor_2
            // 
            resources.ApplyResources(this.lblUnknownSensor_2, "lblUnknownSensor_2");
            this.lblUnknownSensor_2.Name = "lblUnknownSensor_2";
            // 
            // panelMotorWithPt1000NoSpecificCharacteristicAvailable
            // 
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.Controls.Add(this.pbxPt1000NoSpecific);
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.Controls.Add(this.cbxConfirmWithoutSensorParameterization);
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.Controls.Add(this.lblPt1000NoSpecific_1);
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.Controls.Add(this.lblPt1000NoSpecific_2);
            resources.ApplyResources(this.panelMotorWithPt1000NoSpecificCharacteristicAvailable, "panelMotorWithPt1000NoSpecificCharacteristicAvailable");
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.Name = "panelMotorWithPt1000NoSpecificCharacteristicAvailable";
            // 
            // pbxPt1000NoSpecific
            // 
            resources.ApplyResources(this.pbxPt1000NoSpecific, "pbxPt1000NoSpecific");
            this.pbxPt1000NoSpecific.Name = "pbxPt1000NoSpecific";
            this.pbxPt1000NoSpecific.TabStop = false;
            // 
            // cbxConfirmWithoutSensorParameterization
            // 
            resources.ApplyResources(this.cbxConfirmWithoutSensorParameterization, "cbxConfirmWithoutSensorParameterization");
            this.cbxConfirmWithoutSensorParameterization.Name = "cbxConfirmWithoutSensorParameterization";
            this.cbxConfirmWithoutSensorParameterization.UseVisualStyleBackColor = true;
            this.cbxConfirmWithoutSensorParameterization.CheckedChanged += new System.EventHandler(this.cbxConfirmWithoutSensorParameterization_CheckedChanged);
            // 
            // lblPt1000NoSpecific_1
            // 
            resources.ApplyResources(this.lblPt1000NoSpecific_1, "lblPt1000NoSpecific_1");
            this.lblPt1000NoSpecific_1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPt1000NoSpecific_1.Name = "lblPt1000NoSpecific_1";
            // 
            // lblPt1000NoSpecific_2
            // 
            resources.ApplyResources(this.lblPt1000NoSpecific_2, "lblPt1000NoSpecific_2");
            this.lblPt1000NoSpecific_2.Name = "lblPt1000NoSpecific_2";
            // 
            // panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable
            // 
            this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Controls.Add(this.lblPt1000And2PtcNoSpecific_1);
            this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Controls.Add(this.lblPt1000And2PtcNoSpecific_2);
            resources.ApplyResources(this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable, "panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable");
            this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.Name = "panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable";
            // 
            // lblPt1000And2PtcNoSpecific_1
            // 
            resources.ApplyResources(this.lblPt1000And2PtcNoSpecific_1, "lblPt1000And2PtcNoSpecific_1");
            this.lblPt1000And2PtcNoSpecific_1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPt1000And2PtcNoSpecific_1.Name = "lblPt1000And2PtcNoSpecific_1";
            // 
            // lblPt1000And2PtcNoSpecific_2
            // 
            resources.ApplyResources(this.lblPt1000And2PtcNoSpecific_2, "lblPt1000And2PtcNoSpecific_2");
            this.lblPt1000And2PtcNoSpecific_2.Name = "lblPt1000And2PtcNoSpecific_2";
            // 
            // panelMotorWithPt1000
            // 
            this.panelMotorWithPt1000.Controls.Add(this.lblPt1000_2);
            this.panelMotorWithPt1000.Controls.Add(this.lblPt1000InterpolationPoint2);
            this.panelMotorWithPt1000.Controls.Add(this.lblPt1000InterpolationPoint1);
            this.panelMotorWithPt1000.Controls.Add(this.lblPt1000_1);
            resources.ApplyResources(this.panelMotorWithPt1000, "panelMotorWithPt1000");
            this.panelMotorWithPt1000.Name = "panelMotorWithPt1000";
            // 
            // lblPt1000_2
            // 
            resources.ApplyResources(this.lblPt1000_2, "lblPt1000_2");
            this.lblPt1000_2.Name = "lblPt1000_2";
            // 
            // lblPt1000InterpolationPoint2
            // 
            resources.ApplyResources(this.lblPt1000InterpolationPoint2, "lblPt1000InterpolationPoint2");
            this.lblPt1000InterpolationPoint2.Name = "lblPt1000InterpolationPoint2";
            // 
            // lblPt1000InterpolationPoint1
            // 
            resources.ApplyResources(this.lblPt1000InterpolationPoint1, "lblPt1000InterpolationPoint1");
            this.lblPt1000InterpolationPoint1.Name = "lblPt1000InterpolationPoint1";
            // 
            // lblPt1000_1
            // 
            resources.ApplyResources(this.lblPt1000_1, "lblPt1000_1");
            this.lblPt1000_1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPt1000_1.Name = "lblPt1000_1";
            // 
            // btnThermalSensorCancel
            // 
            resources.ApplyResources(this.btnThermalSensorCancel, "btnThermalSensorCancel");
            this.btnThermalSensorCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnThermalSensorCancel.Name = "btnThermalSensorCancel";
            this.btnThermalSensorCancel.UseVisualStyleBackColor = true;
            // 
            // btnThermalSensorOK
            // 
            resources.ApplyResources(this.btnThermalSensorOK, "btnThermalSensorOK");
            this.btnThermalSensorOK.Name = "btnThermalSensorOK";
            this.btnThermalSensorOK.UseVisualStyleBackColor = true;
            this.btnThermalSensorOK.Click += new System.EventHandler(this.btnThermalSensorOK_Click);
            // 
            // panelMotorWithPt1000And2Ptc
            // 
            this.panelMotorWithPt1000And2Ptc.Controls.Add(this.rbtnPt1000And2xPtc_2);
            this.panelMotorWithPt1000And2Ptc.Controls.Add(this.rbtnPt1000And2xPtc_1);
            this.panelMotorWithPt1000And2Ptc.Controls.Add(this.lblPt1000And2xPtc_2);
            this.panelMotorWithPt1000And2Ptc.Controls.Add(this.lblPt1000And2PtcInterpolationPoint2);
            this.panelMotorWithPt1000And2Ptc.Controls.Add(this.lblPt1000And2xPtc_1);
            this.panelMotorWithPt1000And2Ptc.Controls.Add(this.lblPt1000And2PtcInterpolationPoint1);
            resources.ApplyResources(this.panelMotorWithPt1000And2Ptc, "panelMotorWithPt1000And2Ptc");
            this.panelMotorWithPt1000And2Ptc.Name = "panelMotorWithPt1000And2Ptc";
            // 
            // rbtnPt1000And2xPtc_2
            // 
            resources.ApplyResources(this.rbtnPt1000And2xPtc_2, "rbtnPt1000And2xPtc_2");
            this.rbtnPt1000And2xPtc_2.Name = "rbtnPt1000And2xPtc_2";
            this.rbtnPt1000And2xPtc_2.UseVisualStyleBackColor = true;
            // 
            // rbtnPt1000And2xPtc_1
            // 
            resources.ApplyResources(this.rbtnPt1000And2xPtc_1, "rbtnPt1000And2xPtc_1");
            this.rbtnPt1000And2xPtc_1.Checked = true;
            this.rbtnPt1000And2xPtc_1.Name = "rbtnPt1000And2xPtc_1";
            this.rbtnPt1000And2xPtc_1.TabStop = true;
            this.rbtnPt1000And2xPtc_1.UseVisualStyleBackColor = true;
            // 
            // lblPt1000And2xPtc_2
            // 
            resources.ApplyResources(this.lblPt1000And2xPtc_2, "lblPt1000And2xPtc_2");
            this.lblPt1000And2xPtc_2.Name = "lblPt1000And2xPtc_2";
            // 
            // lblPt1000And2PtcInterpolationPoint2
            // 
            resources.ApplyResources(this.lblPt1000And2PtcInterpolationPoint2, "lblPt1000And2PtcInterpolationPoint2");
            this.lblPt1000And2PtcInterpolationPoint2.Name = "lblPt1000And2PtcInterpolationPoint2";
            // 
            // lblPt1000And2xPtc_1
            // 
            resources.ApplyResources(this.lblPt1000And2xPtc_1, "lblPt1000And2xPtc_1");
            this.lblPt1000And2xPtc_1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblPt1000And2xPtc_1.Name = "lblPt1000And2xPtc_1";
            // 
            // lblPt1000And2PtcInterpolationPoint1
            // 
            resources.ApplyResources(this.lblPt1000And2PtcInterpolationPoint1, "lblPt1000And2PtcInterpolationPoint1");
            this.lblPt1000And2PtcInterpolationPoint1.Name = "lblPt1000And2PtcInterpolationPoint1";
            // 
            // panelHead
            // 
            this.panelHead.BackColor = System.Drawing.Color.Gainsboro;
            this.panelHead.Controls.Add(this.lblMotorContext);
            this.panelHead.Controls.Add(this.lblThermalSensorValue);
            this.panelHead.Controls.Add(this.lblInverterNameAndVersion);
            this.panelHead.Controls.Add(this.lblProblemDescription);
            this.panelHead.Controls.Add(this.lblTheInverter);
            resources.ApplyResources(this.panelHead, "panelHead");
            this.panelHead.Name = "panelHead";
            // 
            // lblMotorContext
            // 
            resources.ApplyResources(this.lblMotorContext, "lblMotorContext");
            this.lblMotorContext.Name = "lblMotorContext";
            // 
            // lblThermalSensorValue
            // 
            resources.ApplyResources(this.lblThermalSensorValue, "lblThermalSensorValue");
            this.lblThermalSensorValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblThermalSensorValue.Name = "lblThermalSensorValue";
            // 
            // lblInverterNameAndVersion
            // 
            resources.ApplyResources(this.lblInverterNameAndVersion, "lblInverterNameAndVersion");
            this.lblInverterNameAndVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblInverterNameAndVersion.Name = "lblInverterNameAndVersion";
            // 
            // lblProblemDescription
            // 
            resources.ApplyResources(this.lblProblemDescription, "lblProblemDescription");
            this.lblProblemDescription.Name = "lblProblemDescription";
            // 
            // lblTheInverter
            // 
            resources.ApplyResources(this.lblTheInverter, "lblTheInverter");
            this.lblTheInverter.Name = "lblTheInverter";
            // 
            // SelectMotorFromIndexForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelSelectMotor);
            this.Controls.Add(this.panelStepThermalSensor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectMotorFromIndexForm";
            this.Shown += new System.EventHandler(this.SelectMotorForm_Shown);
            this.panelSelectMotor.ResumeLayout(false);
            this.panelSelectMotor.PerformLayout();
            this.panelDescriptionIndexIsEmpty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIndexEmptyInfo)).EndInit();
            this.panelCompatibility.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompatibility)).EndInit();
            this.panelThermalSensor.ResumeLayout(false);
            this.panelThermalSensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
            this.panelStepThermalSensor.ResumeLayout(false);
            this.panelHeadUnknownThermalSensor.ResumeLayout(false);
            this.panelHeadUnknownThermalSensor.PerformLayout();
            this.panelUnknownThermalSensor.ResumeLayout(false);
            this.panelUnknownThermalSensor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxUnknownSensor)).EndInit();
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.ResumeLayout(false);
            this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxPt1000NoSpecific)).EndInit();
            this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.ResumeLayout(false);
            this.panelMotorWithPt1000And2PtcNoSpecificCharacteristicAvailable.PerformLayout();
            this.panelMotorWithPt1000.ResumeLayout(false);
            this.panelMotorWithPt1000.PerformLayout();
            this.panelMotorWithPt1000And2Ptc.ResumeLayout(false);
            this.panelMotorWithPt1000And2Ptc.PerformLayout();
            this.panelHead.ResumeLayout(false);
            this.panelHead.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
