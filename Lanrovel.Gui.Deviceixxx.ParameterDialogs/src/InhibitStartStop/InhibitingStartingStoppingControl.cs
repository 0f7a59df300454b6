/*
 * Builds a parameter page for inhibiting, starting and stopping a drive, made of parameter
 * controls, value-name labels, status LEDs on bits of 2DB8:1 and a combo box of timing-diagram
 * examples. The constructor creates and wires the controls through InitializeComponent. Initialize
 * then reads names and existence flags from the device, fills the labels, sets navigation Tags and
 * builds the example list. Combo box items and exampleCases are filled side by side, so item i and
 * case i belong together. Setting SelectedIndex at the end of Initialize makes the change handler
 * pick the first diagram, and every link click goes through one handler that navigates by the
 * control's Tag.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Gui.GraphicsToolbox;
using Lanrovel.GuiToolbox;
using System.Drawing;
using System.Runtime;
using System.ComponentModel;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.InhibitStartStop
{
    /// <summary>
    /// Page controls inhibiting, starting and stopping. Control parameter for controlling and status monitoring.
    /// Forwards parameters to specialized control pages.
    /// </summary>
    public class InhibitingStartingStoppingControl : ParameterDialogBase
    {
        /// <summary>
        /// InitializeComponent never creates or assigns this container, so it stays null unless
        /// something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Link-enabled, and Initialize gives it the basic setup page as its Tag, so its link
        /// leaves the usual function and terminal setup target.
        /// </summary>
        private ParameterControl parameterControl_2824_000;
        private ParameterControl parameterControl_2631_001;
        private ParameterControl parameterControl_2631_002;
        private ParameterControl parameterControl_2631_003;
        /// <summary>
        /// Unlike the 2631 controls, this one gets no LanrovelLayout and no LinkClicked handler, so
        /// it only displays its value.
        /// </summary>
        private ParameterControl parameterControl_2DDD;
        private ParameterControl parameterControl_2631_037;
        private System.Windows.Forms.Label labelText2;
        private ParameterControl parameterControl_2631_008;
        private ParameterControl parameterControl_2631_007;
        private ParameterControl parameterControl_2631_006;
        private ParameterControl parameterControl_2631_011;
        private ParameterControl parameterControl_2631_010;
        private ParameterControl parameterControl_2631_009;
        private ParameterControl parameterControl_2631_013;
        /// <summary>
        /// Display only, like parameterControl_2DDD: no link handler is attached in
        /// InitializeComponent.
        /// </summary>
        private ParameterControl parameterControl_2B0E_000;
        /// <summary>
        /// This control and parameterControl_2911_006 are children of panel1, so they are visible
        /// only while the Example 7 diagram is selected.
        /// </summary>
        private ParameterControl parameterControl_2911_005;
        private ParameterControl parameterControl_2911_006;
        /// <summary>
        /// Reference number 1 sits directly on the page, while reference numbers 2 and 3 live
        /// inside panel1 and hide with it.
        /// </summary>
        private ReferenceNumberControl referenceNumberControl1;
        private ReferenceNumberControl referenceNumberControl2;
        private ReferenceNumberControl referenceNumberControl3;
        /// <summary>
        /// DropDownList style means the user can only pick among the entries Initialize adds and
        /// cannot type free text.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxExample;
        private System.Windows.Forms.PictureBox pictureBoxDiagramm;
        private ParameterDialogLabel parameterDialogLabelInput;
        private ParameterDialogLabel parameterDialogLabelExample;
        private ParameterDialogLabel parameterDialogLabelOutput;
        private ParameterDialogLabel parameterDialogLabelOutputLine2;
        private ParameterDialogLabel parameterDialogLabelOutputLine3;
        private ParameterDialogLabel parameterDialogLabelOutputLine1;
        private ParameterDialogLabel pDL_2824;
        private ParameterDialogLabel pDL_2631_037;
        private ParameterControl parameterControl_2838_003;
        private ParameterDialogLabel pDL_2838_003;
        /// <summary>
        /// Container for the setpoint controls and reference numbers 2 and 3. The combo box handler
        /// shows it only for case 5.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// All ten LEDs watch the same parameter 2DB8:1, each through its own BitIndex. This first
        /// one sets no BitIndex and keeps the control's default.
        /// </summary>
        private LedControl ledControlI0x2DB8_1_0;
        private LedControl ledControlI0x2DB8_1_1;
        private LedControl ledControlI0x2DB8_1_2;
        /// <summary>
        /// The LEDs for bits 5 to 8 are shown or hidden in Initialize according to the existence of
        /// 2631:6 to 2631:9.
        /// </summary>
        private LedControl ledControlI0x2DB8_1_5;
        private LedControl ledControlI0x2DB8_1_6;
        private LedControl ledControlI0x2DB8_1_7;
        private LedControl ledControlI0x2DB8_1_8;
        private LedControl ledControlI0x2DB8_1_9;
        private LedControl ledControlI0x2DB8_1_10;
        private LedControl ledControlI0x2DB8_1_12;
        private ParameterDialogLabel pDL_2602_003;
        private ParameterControl parameterControl_2602_003;
        /// <summary>
        /// Maps each combo box position to a diagram case. Entry i must be added right after item
        /// i, otherwise the handler shows the wrong image.
        /// </summary>
        private readonly System.Collections.Generic.List<int> exampleCases = new System.Collections.Generic.List<int>();

        /// <summary>
        /// InitializeComponent attaches SelectedIndexChanged while the combo box is still empty, so
        /// no diagram switch happens until Initialize selects an item.
        /// </summary>
        public InhibitingStartingStoppingControl()
        {
            // This call is required by the Windows form designer.
            this.InitializeComponent();
        }

        #region IPageWindow overrides for initialization and cleanup

        /// <summary>
        /// Initializes the Control and displays the parameter values.
        /// </summary>
        /// <param name="device">The device the parameters of which are to be displayed.</param>
        /// <param name="description">Describes the differences to a standard parameter page.</param>
        /// <param name="container">The container hosting the parameter page.</param>
        public override void Initialize(
            IDevice device,
            IParameterDialogDescription description,
            IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // These four ids feed the existence checks that gate Examples 3, 4, 6b and 7 and the
            // LEDs for bits 5 to 8.
            IndexId indexStartForward = new IndexId(0x2631, 6); // "I0x2631:6"
            IndexId indexStartReverse = new IndexId(0x2631, 7); // "I0x2631:7"
            IndexId indexRunForward = new IndexId(0x2631, 8); // "I0x2631:8"
            IndexId indexRunReverse = new IndexId(0x2631, 9); // "I0x2631:9"

            // The value name of value 0 is wrapped as "= name [0]"; a lookup result of "X" gives
            // the text "= X [0]".
            this.pDL_2824.Text = string.Format("= {0} [0]", Defines.GetParameterValueName(device, new IndexId(0x2824, 0), 0)); // "I0x2824:0"
            // When 2631:37 is missing, only the label is hidden here. Its value name is then never
            // looked up.
            if (Defines.ExistsParameter(device, new IndexId(0x2631, 37)))
            {
                // 0x25 is 37, the same sub-index that the existence check tests.
                this.pDL_2631_037.Text = string.Format("= {0} [0]", Defines.GetParameterValueName(device, new IndexId(0x2631, 0x25), 0)); // "I0x2631:37"
                this.pDL_2631_037.Visible = true;
            }
            else
            {
                this.pDL_2631_037.Visible = false;
            }

            // Not gated by an existence check, and unlike the other value-name labels it names
            // value 1, so it reads "= name [1]".
            this.pDL_2838_003.Text = string.Format("= {0} [1]", Defines.GetParameterValueName(device, new IndexId(0x2838, 3), 1)); // "I0x2838:3"

            // The label keeps its designer visibility when the parameter exists. It is only ever
            // hidden here, never set visible.
            if (Defines.ExistsParameter(device, new IndexId(0x2602, 3)))
            {
                // Only reached when 2602:3 exists, so the value-name lookup never runs for a
                // device without it.
                this.pDL_2602_003.Text = string.Format("= {0} [0]", Defines.GetParameterValueName(device, new IndexId(0x2602, 3), 0)); // "I0x2602:3"
            }
            else
            {
                this.pDL_2602_003.Visible = false; // this label does not make sense
            }

            // these controls will provide a link to the same specialized control page
            this.parameterControl_2824_000.Tag = "PdIdBasicSetup";
            // Both setpoint controls sit in panel1, so their shared link to the setpoint selection
            // page can only be clicked while Example 7 is shown.
            this.parameterControl_2911_005.Tag = "PdIdSetpointSelection";
            this.parameterControl_2911_006.Tag = "PdIdSetpointSelection";
            // The 2838:3 link opens the starting and stopping behaviour page, while the value-name
            // label next to it shows value 1.
            this.parameterControl_2838_003.Tag = "PdIdStartingStoppingBehaviorSetup";
            // 2602:3 is read-only on this page (AllowEdit is false), so the link is the way to
            // change it.
            this.parameterControl_2602_003.Tag = "PdIdKeypadSetup";

            // The three output lines are the names of values 50, 69 and 71 of 2634:2.
            this.parameterDialogLabelOutputLine1.Text = Defines.GetParameterValueName(device, new IndexId(0x2634, 2), 50);
            this.parameterDialogLabelOutputLine2.Text = Defines.GetParameterValueName(device, new IndexId(0x2634, 2), 69);
            this.parameterDialogLabelOutputLine3.Text = Defines.GetParameterValueName(device, new IndexId(0x2634, 2), 71);

            // "enable" unknown => fallback solution
            string funtionEnable = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 1));
            // A null, empty or "???" display name is replaced by an English default. The same test
            // repeats for each sub-index below, and each result is only used in the example texts.
            if (string.IsNullOrEmpty(funtionEnable) || funtionEnable.Equals("???"))
            {
                funtionEnable = "Enable";
            }

            // "enable running" unknown => fallback solution
            string funtionRun = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 2));
            if (string.IsNullOrEmpty(funtionRun) || funtionRun.Equals("???"))
            {
                funtionRun = "Enable running";
            }

            // "QSP" unknown => fallback solution
            string funtionQSP = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 3));
            // The Quick Stop name appears only in the Example 6b entry.
            if (string.IsNullOrEmpty(funtionQSP) || funtionQSP.Equals("???"))
            {
                funtionQSP = "Quick Stop";
            }

            // "start forward" unknown => fallback solution
            string funtionStartF = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 6));
            if (string.IsNullOrEmpty(funtionStartF) || funtionStartF.Equals("???"))
            {
                funtionStartF = "Start forward";
            }

            // "start reverse" unknown => fallback solution
            string funtionStartR = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 7));
            if (string.IsNullOrEmpty(funtionStartR) || funtionStartR.Equals("???"))
            {
                funtionStartR = "Start reverse";
            }

            // "run forward" unknown => fallback solution
            string funtionRunF = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 8));
            if (string.IsNullOrEmpty(funtionRunF) || funtionRunF.Equals("???"))
            {
                funtionRunF = "Run forward";
            }

            // "run reverse" unknown => fallback solution
            string funtionRunR = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 9));
            if (string.IsNullOrEmpty(funtionRunR) || funtionRunR.Equals("???"))
            {
                funtionRunR = "Run reverse";
            }

            // "JOG forward" unknown => fallback solution
            string functionJogF = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 10));
            // The JOG names for sub-indices 10 and 11 appear only in the Example 7 entry.
            if (string.IsNullOrEmpty(functionJogF) || functionJogF.Equals("???"))
            {
                functionJogF = "JOG forward";
            }

            // "JOG reverse" unknown => fallback solution
            string functionJogR = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 11));
            if (string.IsNullOrEmpty(functionJogR) || functionJogR.Equals("???"))
            {
                functionJogR = "JOG reverse";
            }

            // "invert rotation" unknown => fallback solution
            string funtionInverse = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 13));
            // The invert rotation name appears only in the Example 2 entry.
            if (string.IsNullOrEmpty(funtionInverse) || funtionInverse.Equals("???"))
            {
                funtionInverse = "Invert rotation";
            }

            // Examples 1 and 2 are added on every device, so they always hold positions 0 and 1.
            this.comboBoxExample.Items.Add(string.Format("Trigger for \"{0}\" and \"{1}\"", funtionEnable, funtionRun));                //Example 1
            // Each case number is added straight after its item so the two lists keep the same
            // positions.
            this.exampleCases.Add(0);
            this.comboBoxExample.Items.Add(string.Format("Trigger for \"{0}\" and \"{1}\"", funtionRun, funtionInverse));               //Example 2
            this.exampleCases.Add(1);


            // These four flags drive both the optional examples below and the visibility of the
            // LEDs for bits 5 to 8.
            bool existsStartForward = Defines.ExistsParameter(device, indexStartForward);
            bool existsStartReverse = Defines.ExistsParameter(device, indexStartReverse);

            bool existsRunForward = Defines.ExistsParameter(device, indexRunForward);
            bool existsRunReverse = Defines.ExistsParameter(device, indexRunReverse);

            // Example 3 needs both run directions. Examples 6b and 7 further down need only run
            // forward. On a device with only run forward, those two come straight after Example 2.
            if (existsRunForward && existsRunReverse) //Only if both parameters for running the drive are available
            {
                this.comboBoxExample.Items.Add(string.Format("Trigger for \"{0}\", \"{1}\" and \"{2}\"", funtionRun, funtionRunF, funtionRunR));      //Example 3
                // With both run and both start parameters present, exampleCases ends as
                // [0,1,2,3,4,5], one entry for each of the six items.
                this.exampleCases.Add(2);
            }

            // Example 4 needs both start directions. When present it follows Example 3, or Example
            // 2 if Example 3 was skipped.
            if (existsStartForward && existsStartReverse) //Only if both parameters for starting the drive are available
            {
                this.comboBoxExample.Items.Add(string.Format("Trigger for \"{0}\", \"{1}\" and \"{2}\"", funtionRun, funtionStartF, funtionStartR)); //Example 4
                // On a device with only the two start parameters, exampleCases ends as [0,1,3], so
                // combo position 2 shows the Example 4 diagram.
                this.exampleCases.Add(3);
            }

            if (existsRunForward) //Only if the parameter for running the drive forward is available
            {
                this.comboBoxExample.Items.Add(string.Format("Trigger for \"{0}\", \"{1}\" and \"{2}\"", funtionRun, funtionRunF, funtionQSP));      //Example 6b
                // On a device with run forward only, exampleCases ends as [0,1,4,5]: position 2
                // maps to case 4 (Example 6b) and position 3 to case 5 (Example 7).
                this.exampleCases.Add(4);
                this.comboBoxExample.Items.Add(string.Format("Trigger for \"{0}\", \"{1}\", \"{2}\" and \"{3}\"", funtionRun, funtionRunF, functionJogF, functionJogR));      //Example 7
                this.exampleCases.Add(5);
            }

            //Hide unnecessary information
            this.ledControlI0x2DB8_1_5.Visible = existsStartForward;
            // Each flag sets the matching LED. The LEDs for bits 0, 1, 2, 9, 10 and 12 are not
            // touched and keep their designer visibility.
            this.ledControlI0x2DB8_1_6.Visible = existsStartReverse;
            this.ledControlI0x2DB8_1_7.Visible = existsRunForward;
            this.ledControlI0x2DB8_1_8.Visible = existsRunReverse;

            // Setting the index only after the items exist raises SelectedIndexChanged, which
            // loads the first diagram and hides panel1. At least two items are always added, so
            // index 0 is always valid.
            this.comboBoxExample.SelectedIndex = 0;
        }


        /// <summary>
        /// Swaps the timing diagram and shows the JOG panel only for the Example 7 entry.
        /// </summary>
        private void comboBoxExample_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The image is chosen by the case recorded in exampleCases for the selected entry:
            // case 2 always shows Example 3, case 5 always shows Example 7. Initialize records
            // the case next to each Items.Add call.
            int selectedIndex = this.comboBoxExample.SelectedIndex;
            // A valid position is translated through exampleCases, and anything else becomes -1.
            // With [0,1,4,5] and selectedIndex 3, the value is 5 and the JOG diagram with panel1
            // is shown.
            switch (selectedIndex >= 0 && selectedIndex < this.exampleCases.Count ? this.exampleCases[selectedIndex] : -1)
            {
                case 0:
                    this.pictureBoxDiagramm.Visible = true;
                    // Case 0 shows the same image the designer assigns at start-up.
                    pictureBoxDiagramm.Image = Resource.Example_1_Enable_Enable_running_600_575;
                    this.panel1.Visible = false;
                    break;
                // Cases 1 to 4 differ only in the image. Each one makes the picture box visible
                // again after a possible default branch and hides panel1.
                case 1:
                    pictureBoxDiagramm.Image = Resource.Example_2_Enable_running_Invert_rotation_600_575;
                    this.pictureBoxDiagramm.Visible = true;
                    this.panel1.Visible = false;
                    break;
                // Only reachable when both run parameters exist, since only then is case 2
                // recorded.
                case 2:
                    pictureBoxDiagramm.Image = Resource.Example_3_Enable_running_Run_forward_Run_reverse_600_575;
                    this.pictureBoxDiagramm.Visible = true;
                    this.panel1.Visible = false;
                    break;
                // Only reachable when both start parameters exist.
                case 3:
                    pictureBoxDiagramm.Image = Resource.Example_4_Enable_running_Start_forward_Start_reverse_600_575;
                    this.pictureBoxDiagramm.Visible = true;
                    this.panel1.Visible = false;
                    break;
                // Reachable whenever run forward exists. Case 5 becomes reachable under the same
                // condition.
                case 4:
                    pictureBoxDiagramm.Image = Resource.Example_6b_Enable_running_Run_forward_Quick_stop_600_575;
                    this.pictureBoxDiagramm.Visible = true;
                    this.panel1.Visible = false;
                    break;
                case 5:
                    pictureBoxDiagramm.Image = Resource.Example_7_Enable_running_Run_forward_JOG_forward_JOG_reverse_600_575;
                    this.pictureBoxDiagramm.Visible = true;
                    // panel1 holds the 2911:5 and 2911:6 controls with reference numbers 2 and 3.
                    // It is shown only for the JOG diagram of case 5.
                    this.panel1.Visible = true;
                    break;
                // Covers SelectedIndex -1, for example after the items are cleared. Both the
                // diagram and the panel are then hidden.
                default:
                    this.pictureBoxDiagramm.Visible = false;
                    this.panel1.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Releases the resources used by the control.
        /// </summary>
        /// <param name="disposing">true if managed resources are to be released.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer adds nothing to components, so it can be null here.
            if (disposing && this.components != null)
            {
                // Runs only on an explicit Dispose call, when disposing is true, and only if a
                // container was assigned.
                this.components.Dispose();
            }
            // The base class releases its own resources after the components container.
            base.Dispose(disposing);
        }

        #endregion

        #region 347914: Synchronizing control panels fpr the IDS interface and the standard device

        /// <summary>
        /// Handles the LinkClicked event.
        /// </summary>
        /// <param name="sender">The control the event is from.</param>
        /// <param name="e">The event data.</param>
        private void parameterControl_FunctionAndIoSetup_LinkClicked(object sender, EventArgs e)
        {
            // Every link-enabled control on the page shares this handler. The 2631 controls
            // receive no Tag in Initialize, so their links take the else branch.
            Control control = sender as Control;
            // A Tag that is not a string becomes null through "as". Like a missing or empty Tag,
            // it falls through to the function and terminal setup page.
            if (control != null && control.Tag != null && !string.IsNullOrEmpty(control.Tag as string))
            {
                // The Tag string is passed unchanged as the page id, so the Tags set in Initialize
                // must match the page ids the container knows.
                ParameterDialogContainer.NavigateTo(control.Tag as string);
            }
            else
            {
                //go to "Setup for function selection and terminal configuration"
                ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Each SetChildIndex(…, 0) call moves its control to the front. The last control listed,
        /// pDL_2602_003, ends up frontmost, so reordering these lines changes which control
        /// overlaps which.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InhibitingStartingStoppingControl));
            this.parameterControl_2824_000 = new ParameterControl();
            this.parameterControl_2631_001 = new ParameterControl();
            this.parameterControl_2631_002 = new ParameterControl();
            this.parameterControl_2631_003 = new ParameterControl();
            this.parameterControl_2DDD = new ParameterControl();
            this.parameterControl_2631_037 = new ParameterControl();
            this.labelText2 = new System.Windows.Forms.Label();
            this.parameterControl_2631_008 = new ParameterControl();
            this.parameterControl_2631_007 = new ParameterControl();
            this.parameterControl_2631_006 = new ParameterControl();
            this.parameterControl_2631_011 = new ParameterControl();
            this.parameterControl_2631_010 = new ParameterControl();
            this.parameterControl_2631_009 = new ParameterControl();
            this.parameterControl_2631_013 = new ParameterControl();
            this.parameterControl_2B0E_000 = new ParameterControl();
            this.parameterControl_2911_005 = new ParameterControl();
            this.parameterControl_2911_006 = new ParameterControl();
            this.referenceNumberControl1 = new ReferenceNumberControl();
            this.referenceNumberControl2 = new ReferenceNumberControl();
            this.referenceNumberControl3 = new ReferenceNumberControl();
            this.comboBoxExample = new System.Windows.Forms.ComboBox();
            this.pictureBoxDiagramm = new System.Windows.Forms.PictureBox();
            this.parameterDialogLabelInput = new ParameterDialogLabel();
            this.parameterDialogLabelExample = new ParameterDialogLabel();
            this.parameterDialogLabelOutput = new ParameterDialogLabel();
            this.parameterDialogLabelOutputLine2 = new ParameterDialogLabel();
            this.parameterDialogLabelOutputLine3 = new ParameterDialogLabel();
            this.parameterDialogLabelOutputLine1 = new ParameterDialogLabel();
            this.pDL_2824 = new ParameterDialogLabel();
            this.pDL_2631_037 = new ParameterDialogLabel();
            this.parameterControl_2838_003 = new ParameterControl();
            this.pDL_2838_003 = new ParameterDialogLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ledControlI0x2DB8_1_0 = new LedControl();
            this.ledControlI0x2DB8_1_1 = new LedControl();
            this.ledControlI0x2DB8_1_2 = new LedControl();
            this.ledControlI0x2DB8_1_5 = new LedControl();
            this.ledControlI0x2DB8_1_6 = new LedControl();
            this.ledControlI0x2DB8_1_7 = new LedControl();
            this.ledControlI0x2DB8_1_8 = new LedControl();
            this.ledControlI0x2DB8_1_9 = new LedControl();
            this.ledControlI0x2DB8_1_10 = new LedControl();
            this.ledControlI0x2DB8_1_12 = new LedControl();
            this.pDL_2602_003 = new ParameterDialogLabel();
            this.parameterControl_2602_003 = new ParameterControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDiagramm)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterControl_2824_000
            // 
            this.parameterControl_2824_000.LanrovelLayout = 1;
            this.parameterControl_2824_000.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2824_000, "parameterControl_2824_000");
            this.parameterControl_2824_000.Name = "parameterControl_2824_000";
            this.parameterControl_2824_000.ParameterId = "I2824:0";
            this.parameterControl_2824_000.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2824_000.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_001
            // 
            this.parameterControl_2631_001.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_001, "parameterControl_2631_001");
            this.parameterControl_2631_001.Name = "parameterControl_2631_001";
            this.parameterControl_2631_001.ParameterId = "I2631:1";
            this.parameterControl_2631_001.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_001.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_002
            // 
            this.parameterControl_2631_002.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_002, "parameterControl_2631_002");
            this.parameterControl_2631_002.Name = "parameterControl_2631_002";
            this.parameterControl_2631_002.ParameterId = "I2631:2";
            this.parameterControl_2631_002.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_002.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_003
            // 
            this.parameterControl_2631_003.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_003, "parameterControl_2631_003");
            this.parameterControl_2631_003.Name = "parameterControl_2631_003";
            this.parameterControl_2631_003.ParameterId = "I2631:3";
            this.parameterControl_2631_003.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_003.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2DDD
            // 
            resources.ApplyResources(this.parameterControl_2DDD, "parameterControl_2DDD");
            this.parameterControl_2DDD.Name = "parameterControl_2DDD";
            this.parameterControl_2DDD.ParameterId = "I2DDD";
            this.parameterControl_2DDD.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2631_037
            // 
            this.parameterControl_2631_037.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_037, "parameterControl_2631_037");
            this.parameterControl_2631_037.Name = "parameterControl_2631_037";
            this.parameterControl_2631_037.ParameterId = "I2631:37";
            this.parameterControl_2631_037.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_037.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // labelText2
            // 
            resources.ApplyResources(this.labelText2, "labelText2");
            this.labelText2.Name = "labelText2";
            // 
            // parameterControl_2631_008
            // 
            this.parameterControl_2631_008.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_008, "parameterControl_2631_008");
            this.parameterControl_2631_008.Name = "parameterControl_2631_008";
            this.parameterControl_2631_008.ParameterId = "I2631:8";
            this.parameterControl_2631_008.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_008.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_007
            // 
            this.parameterControl_2631_007.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_007, "parameterControl_2631_007");
            this.parameterControl_2631_007.Name = "parameterControl_2631_007";
            this.parameterControl_2631_007.ParameterId = "I2631:7";
            this.parameterControl_2631_007.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_007.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_006
            // 
            this.parameterControl_2631_006.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_006, "parameterControl_2631_006");
            this.parameterControl_2631_006.Name = "parameterControl_2631_006";
            this.parameterControl_2631_006.ParameterId = "I2631:6";
            this.parameterControl_2631_006.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_006.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_011
            // 
            this.parameterControl_2631_011.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_011, "parameterControl_2631_011");
            this.parameterControl_2631_011.Name = "parameterControl_2631_011";
            this.parameterControl_2631_011.ParameterId = "I2631:11";
            this.parameterControl_2631_011.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_011.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_010
            // 
            this.parameterControl_2631_010.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_010, "parameterControl_2631_010");
            this.parameterControl_2631_010.Name = "parameterControl_2631_010";
            this.parameterControl_2631_010.ParameterId = "I2631:10";
            this.parameterControl_2631_010.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_010.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_009
            // 
            this.parameterControl_2631_009.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_009, "parameterControl_2631_009");
            this.parameterControl_2631_009.Name = "parameterControl_2631_009";
            this.parameterControl_2631_009.ParameterId = "I2631:9";
            this.parameterControl_2631_009.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_009.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2631_013
            // 
            this.parameterControl_2631_013.LanrovelLayout = 1;
            resources.ApplyResources(this.parameterControl_2631_013, "parameterControl_2631_013");
            this.parameterControl_2631_013.Name = "parameterControl_2631_013";
            this.parameterControl_2631_013.ParameterId = "I2631:13";
            this.parameterControl_2631_013.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2631_013.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2B0E_000
            // 
            resources.ApplyResources(this.parameterControl_2B0E_000, "parameterControl_2B0E_000");
            this.parameterControl_2B0E_000.Name = "parameterControl_2B0E_000";
            this.parameterControl_2B0E_000.ParameterId = "I2B0E:0";
            this.parameterControl_2B0E_000.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControl_2911_005
            // 
            this.parameterControl_2911_005.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_005, "parameterControl_2911_005");
            this.parameterControl_2911_005.Name = "parameterControl_2911_005";
            this.parameterControl_2911_005.ParameterId = "I2911:5";
            this.parameterControl_2911_005.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2911_005.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // parameterControl_2911_006
            // 
            this.parameterControl_2911_006.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2911_006, "parameterControl_2911_006");
            this.parameterControl_2911_006.Name = "parameterControl_2911_006";
            this.parameterControl_2911_006.ParameterId = "I2911:6";
            this.parameterControl_2911_006.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2911_006.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // referenceNumberControl1
            // 
            resources.ApplyResources(this.referenceNumberControl1, "referenceNumberControl1");
            this.referenceNumberControl1.Name = "referenceNumberControl1";
            this.referenceNumberControl1.ReferenceNumber = 1;
            // 
            // referenceNumberControl2
            // 
            resources.ApplyResources(this.referenceNumberControl2, "referenceNumberControl2");
            this.referenceNumberControl2.Name = "referenceNumberControl2";
            this.referenceNumberControl2.ReferenceNumber = 2;
            // 
            // referenceNumberControl3
            // 
            resources.ApplyResources(this.referenceNumberControl3, "referenceNumberControl3");
            this.referenceNumberControl3.Name = "referenceNumberControl3";
            this.referenceNumberControl3.ReferenceNumber = 3;
            // 
            // comboBoxExample
            // 
            this.comboBoxExample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExample.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxExample, "comboBoxExample");
            this.comboBoxExample.Name = "comboBoxExample";
            this.comboBoxExample.SelectedIndexChanged += new System.EventHandler(this.comboBoxExample_SelectedIndexChanged);
            // 
            // pictureBoxDiagramm
            // 
            this.pictureBoxDiagramm.Image = Resource.Example_1_Enable_Enable_running_600_575;
            resources.ApplyResources(this.pictureBoxDiagramm, "pictureBoxDiagramm");
            this.pictureBoxDiagramm.Name = "pictureBoxDiagramm";
            this.pictureBoxDiagramm.TabStop = false;
            // 
            // parameterDialogLabelInput
            // 
            resources.ApplyResources(this.parameterDialogLabelInput, "parameterDialogLabelInput");
            this.parameterDialogLabelInput.Name = "parameterDialogLabelInput";
            // 
            // parameterDialogLabelExample
            // 
            resources.ApplyResources(this.parameterDialogLabelExample, "parameterDialogLabelExample");
            this.parameterDialogLabelExample.Name = "parameterDialogLabelExample";
            // 
            // parameterDialogLabelOutput
            // 
            resources.ApplyResources(this.parameterDialogLabelOutput, "parameterDialogLabelOutput");
            this.parameterDialogLabelOutput.Name = "parameterDialogLabelOutput";
            // 
            // parameterDialogLabelOutputLine2
            // 
            resources.ApplyResources(this.parameterDialogLabelOutputLine2, "parameterDialogLabelOutputLine2");
            this.parameterDialogLabelOutputLine2.Name = "parameterDialogLabelOutputLine2";
            // 
            // parameterDialogLabelOutputLine3
            // 
            resources.ApplyResources(this.parameterDialogLabelOutputLine3, "parameterDialogLabelOutputLine3");
            this.parameterDialogLabelOutputLine3.Name = "parameterDialogLabelOutputLine3";
            // 
            // parameterDialogLabelOutputLine1
            // 
            resources.ApplyResources(this.parameterDialogLabelOutputLine1, "parameterDialogLabelOutputLine1");
            this.parameterDialogLabelOutputLine1.Name = "parameterDialogLabelOutputLine1";
            // 
            // pDL_2824
            // 
            resources.ApplyResources(this.pDL_2824, "pDL_2824");
            this.pDL_2824.Name = "pDL_2824";
            // 
            // pDL_2631_037
            // 
            resources.ApplyResources(this.pDL_2631_037, "pDL_2631_037");
            this.pDL_2631_037.Name = "pDL_2631_037";
            // 
            // parameterControl_2838_003
            // 
            this.parameterControl_2838_003.LanrovelLayout = 1;
            this.parameterControl_2838_003.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2838_003, "parameterControl_2838_003");
            this.parameterControl_2838_003.Name = "parameterControl_2838_003";
            this.parameterControl_2838_003.ParameterId = "I2838:3";
            this.parameterControl_2838_003.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2838_003.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // pDL_2838_003
            // 
            resources.ApplyResources(this.pDL_2838_003, "pDL_2838_003");
            this.pDL_2838_003.Name = "pDL_2838_003";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.parameterControl_2911_005);
            this.panel1.Controls.Add(this.parameterControl_2911_006);
            this.panel1.Controls.Add(this.referenceNumberControl2);
            this.panel1.Controls.Add(this.referenceNumberControl3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ledControlI0x2DB8_1_0
            // 
            this.ledControlI0x2DB8_1_0.BitExpression = null;
            resources.ApplyResources(this.ledControlI0x2DB8_1_0, "ledControlI0x2DB8_1_0");
            this.ledControlI0x2DB8_1_0.Name = "ledControlI0x2DB8_1_0";
            this.ledControlI0x2DB8_1_0.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_0.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_0.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_1
            // 
            this.ledControlI0x2DB8_1_1.BitExpression = null;
            this.ledControlI0x2DB8_1_1.BitIndex = 1;
            resources.ApplyResources(this.ledControlI0x2DB8_1_1, "ledControlI0x2DB8_1_1");
            this.ledControlI0x2DB8_1_1.Name = "ledControlI0x2DB8_1_1";
            this.ledControlI0x2DB8_1_1.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_1.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_1.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_2
            // 
            this.ledControlI0x2DB8_1_2.BitExpression = null;
            this.ledControlI0x2DB8_1_2.BitIndex = 2;
            resources.ApplyResources(this.ledControlI0x2DB8_1_2, "ledControlI0x2DB8_1_2");
            this.ledControlI0x2DB8_1_2.Name = "ledControlI0x2DB8_1_2";
            this.ledControlI0x2DB8_1_2.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_2.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_2.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_5
            // 
            this.ledControlI0x2DB8_1_5.BitExpression = null;
            this.ledControlI0x2DB8_1_5.BitIndex = 5;
            resources.ApplyResources(this.ledControlI0x2DB8_1_5, "ledControlI0x2DB8_1_5");
            this.ledControlI0x2DB8_1_5.Name = "ledControlI0x2DB8_1_5";
            this.ledControlI0x2DB8_1_5.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_5.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_5.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_6
            // 
            this.ledControlI0x2DB8_1_6.BitExpression = null;
            this.ledControlI0x2DB8_1_6.BitIndex = 6;
            resources.ApplyResources(this.ledControlI0x2DB8_1_6, "ledControlI0x2DB8_1_6");
            this.ledControlI0x2DB8_1_6.Name = "ledControlI0x2DB8_1_6";
            this.ledControlI0x2DB8_1_6.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_6.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_6.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_7
            // 
            this.ledControlI0x2DB8_1_7.BitExpression = null;
            this.ledControlI0x2DB8_1_7.BitIndex = 7;
            resources.ApplyResources(this.ledControlI0x2DB8_1_7, "ledControlI0x2DB8_1_7");
            this.ledControlI0x2DB8_1_7.Name = "ledControlI0x2DB8_1_7";
            this.ledControlI0x2DB8_1_7.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_7.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_7.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_8
            // 
            this.ledControlI0x2DB8_1_8.BitExpression = null;
            this.ledControlI0x2DB8_1_8.BitIndex = 8;
            resources.ApplyResources(this.ledControlI0x2DB8_1_8, "ledControlI0x2DB8_1_8");
            this.ledControlI0x2DB8_1_8.Name = "ledControlI0x2DB8_1_8";
            this.ledControlI0x2DB8_1_8.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_8.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_8.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_9
            // 
            this.ledControlI0x2DB8_1_9.BitExpression = null;
            this.ledControlI0x2DB8_1_9.BitIndex = 9;
            resources.ApplyResources(this.ledControlI0x2DB8_1_9, "ledControlI0x2DB8_1_9");
            this.ledControlI0x2DB8_1_9.Name = "ledControlI0x2DB8_1_9";
            this.ledControlI0x2DB8_1_9.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_9.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_9.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_10
            // 
            this.ledControlI0x2DB8_1_10.BitExpression = null;
            this.ledControlI0x2DB8_1_10.BitIndex = 10;
            resources.ApplyResources(this.ledControlI0x2DB8_1_10, "ledControlI0x2DB8_1_10");
            this.ledControlI0x2DB8_1_10.Name = "ledControlI0x2DB8_1_10";
            this.ledControlI0x2DB8_1_10.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_10.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_10.TextRequired = false;
            // 
            // ledControlI0x2DB8_1_12
            // 
            this.ledControlI0x2DB8_1_12.BitExpression = null;
            this.ledControlI0x2DB8_1_12.BitIndex = 12;
            resources.ApplyResources(this.ledControlI0x2DB8_1_12, "ledControlI0x2DB8_1_12");
            this.ledControlI0x2DB8_1_12.Name = "ledControlI0x2DB8_1_12";
            this.ledControlI0x2DB8_1_12.ParameterId = "I2DB8:1";
            this.ledControlI0x2DB8_1_12.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_1_12.TextRequired = false;
            // 
            // pDL_2602_003
            // 
            resources.ApplyResources(this.pDL_2602_003, "pDL_2602_003");
            this.pDL_2602_003.Name = "pDL_2602_003";
            // 
            // parameterControl_2602_003
            // 
            this.parameterControl_2602_003.AllowEdit = false;
            this.parameterControl_2602_003.LanrovelLayout = 1;
            this.parameterControl_2602_003.LinkEnabled = true;
            resources.ApplyResources(this.parameterControl_2602_003, "parameterControl_2602_003");
            this.parameterControl_2602_003.Name = "parameterControl_2602_003";
            this.parameterControl_2602_003.ParameterId = "I2602:3";
            this.parameterControl_2602_003.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControl_2602_003.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControl_FunctionAndIoSetup_LinkClicked);
            // 
            // InhibitingStartingStoppingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pDL_2602_003);
            this.Controls.Add(this.parameterControl_2602_003);
            this.Controls.Add(this.ledControlI0x2DB8_1_12);
            this.Controls.Add(this.ledControlI0x2DB8_1_10);
            this.Controls.Add(this.ledControlI0x2DB8_1_9);
            this.Controls.Add(this.ledControlI0x2DB8_1_8);
            this.Controls.Add(this.ledControlI0x2DB8_1_7);
            this.Controls.Add(this.ledControlI0x2DB8_1_6);
            this.Controls.Add(this.ledControlI0x2DB8_1_5);
            this.Controls.Add(this.ledControlI0x2DB8_1_2);
            this.Controls.Add(this.ledControlI0x2DB8_1_1);
            this.Controls.Add(this.ledControlI0x2DB8_1_0);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pDL_2838_003);
            this.Controls.Add(this.pDL_2631_037);
            this.Controls.Add(this.pDL_2824);
            this.Controls.Add(this.parameterDialogLabelOutputLine1);
            this.Controls.Add(this.parameterDialogLabelOutputLine3);
            this.Controls.Add(this.parameterDialogLabelOutputLine2);
            this.Controls.Add(this.parameterDialogLabelOutput);
            this.Controls.Add(this.parameterDialogLabelInput);
            this.Controls.Add(this.parameterDialogLabelExample);
            this.Controls.Add(this.pictureBoxDiagramm);
            this.Controls.Add(this.comboBoxExample);
            this.Controls.Add(this.referenceNumberControl1);
            this.Controls.Add(this.parameterControl_2B0E_000);
            this.Controls.Add(this.parameterControl_2631_013);
            this.Controls.Add(this.parameterControl_2631_011);
            this.Controls.Add(this.parameterControl_2631_010);
            this.Controls.Add(this.parameterControl_2631_009);
            this.Controls.Add(this.parameterControl_2631_008);
            this.Controls.Add(this.parameterControl_2631_007);
            this.Controls.Add(this.parameterControl_2631_006);
            this.Controls.Add(this.labelText2);
            this.Controls.Add(this.parameterControl_2DDD);
            this.Controls.Add(this.parameterControl_2838_003);
            this.Controls.Add(this.parameterControl_2631_037);
            this.Controls.Add(this.parameterControl_2631_003);
            this.Controls.Add(this.parameterControl_2631_002);
            this.Controls.Add(this.parameterControl_2631_001);
            this.Controls.Add(this.parameterControl_2824_000);
            this.Name = "InhibitingStartingStoppingControl";
            this.Controls.SetChildIndex(this.parameterControl_2824_000, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_001, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_002, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_003, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_037, 0);
            this.Controls.SetChildIndex(this.parameterControl_2838_003, 0);
            this.Controls.SetChildIndex(this.parameterControl_2DDD, 0);
            this.Controls.SetChildIndex(this.labelText2, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_006, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_007, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_008, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_009, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_010, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_011, 0);
            this.Controls.SetChildIndex(this.parameterControl_2631_013, 0);
            this.Controls.SetChildIndex(this.parameterControl_2B0E_000, 0);
            this.Controls.SetChildIndex(this.referenceNumberControl1, 0);
            this.Controls.SetChildIndex(this.comboBoxExample, 0);
            this.Controls.SetChildIndex(this.pictureBoxDiagramm, 0);
            this.Controls.SetChildIndex(this.parameterDialogLabelExample, 0);
            this.Controls.SetChildIndex(this.parameterDialogLabelInput, 0);
            this.Controls.SetChildIndex(this.parameterDialogLabelOutput, 0);
            this.Controls.SetChildIndex(this.parameterDialogLabelOutputLine2, 0);
            this.Controls.SetChildIndex(this.parameterDialogLabelOutputLine3, 0);
            this.Controls.SetChildIndex(this.parameterDialogLabelOutputLine1, 0);
            this.Controls.SetChildIndex(this.pDL_2824, 0);
            this.Controls.SetChildIndex(this.pDL_2631_037, 0);
            this.Controls.SetChildIndex(this.pDL_2838_003, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_0, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_1, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_2, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_5, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_6, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_7, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_8, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_9, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_10, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_1_12, 0);
            this.Controls.SetChildIndex(this.parameterControl_2602_003, 0);
            this.Controls.SetChildIndex(this.pDL_2602_003, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDiagramm)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
	}
}
