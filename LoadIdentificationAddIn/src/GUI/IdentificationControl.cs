using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Services.GciManager;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Manager;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace LoadIdentificationAddIn.GUI
{
    /// <summary>
    /// Class that describes the UI of the AddIn
    /// </summary>
    public partial class IdentificationControl : UserControl, IAddInControl
    {
        #region Declarations
        // set by GCI
        public IDevice Device { get; set; }
        private IDeviceDescription DeviceDescription;
        // other declarations
        private IdentificationManager IdentManager;
        private ITracing Tracer;
        /// <summary>
        /// Windows Forms controls may only be touched from the thread that created them. Work
        /// running on this thread has to reach the UI through Invoke or BeginInvoke.
        /// </summary>
        private Thread WorkerThread;
        /// <summary>
        /// Null until a first result is assigned.
        /// </summary>
        private AnalysisResult LatestResults;
        private string Geraetename;

        // chart variables
        private LineItem[] CurvesBodeAmpMax = new LineItem[1];              // BodePlot Maximale Amplitudenüberhöhung
        /// <summary>
        /// Eleven amplitude slots, one more than the ten frequency, amplitude and phase arrays and
        /// the ten chart colours. The Bode page also has eleven hide check boxes and eleven
        /// tooltips. An index past 9 on a ten-element array throws IndexOutOfRangeException.
        /// </summary>
        private LineItem[] CurvesBodeAmp = new LineItem[11];                // BodePlot Amplitudengänge
        private LineItem[] CurvesBodePha = new LineItem[11];                // BodePlot Phasengänge in Grad

        /// <summary>
        /// Five slots, the same count as the five cBBodeDrzPartHide check boxes.
        /// CurvesBodeDrzCounter indexes this array.
        /// </summary>
        private LineItem[] CurvesBodeDrz = new LineItem[5];

        private LineItem[] CurvesBodeTrq = new LineItem[5];                 // BodePlot Momentengänge in Nm
        private LineItem[] CurvesFriction = new LineItem[10];
        private LineItem[] CurvesTorque = new LineItem[10];
        private LineItem[] CurvesSpeed = new LineItem[10];
        private LineItem[] CurvesCurrent = new LineItem[10];
        private LineItem[] CurvesCurrentSpectral = new LineItem[10];
        private LineItem[] CurvesSpeedStep = new LineItem[10];
        /// <summary>
        /// Each counter indexes a fixed-size array: ten slots, or five for CurvesBodeDrz and
        /// CurvesBodeTrq. It must stay within 0 to length minus 1. All counters start at 0, the
        /// first slot, and the flags below start false.
        /// </summary>
        private int CurvesBodeCounter = 0;
        private int CurvesBodeDrzCounter = 0;
        private int CurvesFrictionCounter = 0;
        private int CurvesSpeedCharts = 0;
        private int CurvesTorqueCharts = 0;
        private int CurvesCurrentSpectralCounter = 0;
        private int CurvesCurrentCounter = 0;
        private int CurvesSpeedStepCounter = 0;
        private bool CurvesBodeAlleGefuellt = false;
        private bool CurvesFrictionAlleGefuellt = false;
        private bool CurvesCurrentAlleGefuellt = false;
        private bool CurvesSpeedStepAlleGefuellt = false;
        /// <summary>
        /// Result objects per slot start null, like the jagged arrays below, so an unused slot
        /// reads as null.
        /// </summary>
        private AnalysisResultPrbs[] CurvesPrbsData = new AnalysisResultPrbs[10];       // PRBS Unterschiede für Amplituden- und Frequenzanzeige nutzen
        private AnalysisResultCurrent[] CurvesCurrentData = new AnalysisResultCurrent[10];
        private AnalysisResultInertia[] CurvesFrictionData = new AnalysisResultInertia[10];
        private AnalysisResultStep[] CurvesSpeedStepData = new AnalysisResultStep[10];
        /// <summary>
        /// Only the outer arrays are allocated here. Every inner array stays null until data is
        /// stored in that slot, so a slot has to be checked for null before it is read. Each time
        /// array is declared beside its value array with the same ten slots.
        /// </summary>
        private double[][] CurvesSpeedTime = new double[10][];
        private double[][] CurvesSpeedSpeed = new double[10][];
        private double[][] CurvesTorqueTime = new double[10][];
        private double[][] CurvesTorqueTorque = new double[10][];
        private double[][] CurvesSpeedStepTime = new double[10][];
        private double[][] CurvesSpeedStepSpeed = new double[10][];
        private double[][] CurvesBodeFrequency = new double[10][];
        private double[][] CurvesBodeAmplitude = new double[10][];
        private double[][] CurvesBodePhase = new double[10][];

        // input validation
        private bool PrbsAmplitude_InputIsValid = false;
        private bool PrbsDuration_InputIsValid = false;
        private bool SpeedInertia1_InputIsValid = false;
        private bool SpeedInertia2_InputIsValid = false;
        private bool SpeedCurrent1_InputIsValid = false;
        private bool SpeedCurrent2_InputIsValid = false;
        private bool SpeedStep1_InputIsValid = false;
        private bool SpeedStep2_InputIsValid = false;
        private bool ToleranceStep_InputIsValid = false;

        /// <summary>
        /// Ten colours, the same count as the ten-slot curve arrays, so a slot index from 0 to 9
        /// can pick its colour. Index 10 would throw IndexOutOfRangeException.
        /// </summary>
        private Color[] ChartColours = new Color[] { Color.DarkRed, Color.DarkBlue, Color.SeaGreen, Color.Orange, Color.DarkGoldenrod, Color.Cyan, Color.Magenta, Color.LimeGreen, Color.CornflowerBlue, Color.Gray };

        // stage done flags per axis
        private bool merkerDonePrbsA = false;
        private bool merkerDonePrbsB = false;
        private bool merkerDoneCCA = false;
        private bool merkerDoneCCB = false;
        private bool merkerDoneInertiaA = false;
        private bool merkerDoneInertiaB = false;
        private bool merkerDoneCurrentA = false;
        private bool merkerDoneCurrentB = false;
        private bool merkerDoneStepOldA = false;
        private bool merkerDoneStepOldB = false;
        private bool merkerDoneStepNewA = false;
        private bool merkerDoneStepNewB = false;
        private bool merkerDonePrbs_CurrentA = false;
        private bool merkerDonePrbs_CurrentB = false;
        private bool merkerDonePrbs_SpeedA = false;
        private bool merkerDonePrbs_SpeedB = false;
        private bool merkerDonePrbs_PositionA = false;
        private bool merkerDonePrbs_PositionB = false;
        #endregion      // Declarations


        //###########################################################################################################
        #region Controls
        private IContainer components = null;
        private TabControl IdentTabControl;
        private TabPage PageSettings;
        private TabPage PageMain;
        private Button btManJogStop;
        private Button btManJogNeg;
        private Button btManJogPos;
        private Button btManJogSetRef;
        private TrackBar trackManJogSpeed;
        private GroupBox grpManJog;
        private Label label1;
        private Button btSettingsDefault;
        private GroupBox grpStepSettings;
        private Label label72;
        private TextBox txtToleranceStep;
        private Label label64;
        private TextBox txtSpeedStep2;
        private ComboBox cbUnitStep;
        private Button btHelpSprung;
        private Label lblEinheitSprung;
        private TextBox txtSpeedStep1;
        private Label label21;
        private GroupBox grpCurrentSettings;
        private ComboBox cbUnitCurrent;
        private TextBox txtSpeedCurrent2;
        private Button btHelpStrom;
        private Label lblEinheitTrapez;
        private TextBox txtSpeedCurrent1;
        private Label label75;
        private GroupBox grpInertiaSettings;
        private TextBox txtSpeedInertia2;
        private ComboBox cbUnitInertia;
        private Button btHelpMasse;
        private Label lblEinheitDreieck;
        private TextBox txtSpeedInertia1;
        private Label label80;
        private GroupBox grpPRBSSettings;
        private Button btHelpPRBS;
        private Label label70;
        private TextBox txtPrbsAmplitude;
        private Label label71;
        private GroupBox grpIdentControl;
        private Panel panelStepResponse;
        private CheckBox checkStepSettingsNew;
        private CheckBox checkStepSettingsOld;
        private CheckBox checkDoStage_StepResponse;
        private CheckBox checkDoStage_Current;
        private CheckBox checkDoStage_Inertia;
        private CheckBox checkDoStage_PRBS;
        private Button btIdentAbort;
        private Button btIdentStart;
        private IdentificationControl9400 Control9400;
#if MISSING_DEVICES
        private IdentificationControl8400 Control8400;
        private IdentificationControli700 Controli700;
        private IdentificationControli900 Controli900;
#endif
        private TabPage PageBodeChart;
        private TabPage PageFrictionChart;
        private TabPage PageMotorCurrentTimeChart;
        private TabPage PageMotorCurrentFrequencyChart;
        private TabPage PageMotorSpeedChart;
        private TabPage PageMotorTorqueChart;
        private ZedGraphControl chartFriction;
        private ZedGraphControl chartMotorCurrentTime;
        private ZedGraphControl chartMotorCurrentFrequency;
        private ZedGraphControl chartMotorSpeed;
        private ZedGraphControl chartMotorTorque;
        private ZedGraphControl chartBode;
        private ParameterMonitorComponent parameterMonitor;
        private PictureBox pbDoneCurrent;
        private PictureBox pbDoneInertia;
        private PictureBox pbDonePrbs;
        private PictureBox pbDoneStepNew;
        private PictureBox pbDoneStepOld;
        private GroupBox grpControlQuality;
        private Label label4;
        private Label label3;
        private Label label6;
        private Label label5;
        private Label label2;
        private Label lblSettlingTimeNew;
        private Label lblRiseTimeNew;
        private Label lblSettlingTimeOld;
        private Label lblRiseTimeOld;
        private Label lblOvershootNew;
        private Label lblOvershootOld;
        private Label lblActiveStage;
        private Label label7;
        private ProgressBar pBarStage;
        private ResultsControl9400 Results9400;
        private ResultsControl8400 Results8400;
#if MISSING_DEVICES
        private ResultsControli700 Resultsi700;
        private ResultsControli900 Resultsi900;
#endif
        private CheckBox checkDoStage_CurrentController;
        private PictureBox pbDoneCurrentController;
        private Button btContinue;
        private TrackBar tBarCurrentTime;
        private TrackBar tBarFriction;
        private TextBox textBox2;
        private TrackBar tBarTorque;
        private Label lblTorqueSmooth;
        private Button btnTorqueDelAll;
        private Button btnCurrentHideAll;
        private Label lblCurrentSmooth;
        private Button btnFrictionDelAll;
        private Label lblFrictionSmooth;
        private Label lblFrictionGraph;
        private Button btnFrictionSave;
        private Button btnSpeedDelAll;
        private Label lblSpeedSmooth;
        private TrackBar tBarSpeed;
        private Button btnBodeDelAll;
        private Label lblBodeGraph;
        private Button btnBodeDel;
        private TextBox txtBode;
        private Button btnFrictionShow;
        private TabPage PageBodeDrzTrq;
        private Button btnBodeDrzDel;
        private ZedGraphControl chartBodeDrz;
        private Label label74;
        private Label label9;
        private Label label10;
        private Label label11;
        private Panel panelRKausmessen;
        private PictureBox pbDonePrbs_Position;
        private PictureBox pbDonePrbs_Speed;
        private CheckBox checkRA_Position;
        private CheckBox checkRA_Speed;
        private CheckBox checkDoStage_RA_ausmessen;
        private PictureBox pbDonePrbs_Current;
        private CheckBox checkRA_Current;
        private RadioButton auswahlAchseB;
        private RadioButton auswahlAchseA;
        private PictureBox pictureBox1;
        private CheckBox PdoCheckBox;
        private CheckBox cBFrictionHide1;
        private CheckBox cBFrictionHide8;
        private CheckBox cBFrictionHide7;
        private CheckBox cBFrictionHide6;
        private CheckBox cBFrictionHide5;
        private CheckBox cBFrictionHide4;
        private CheckBox cBFrictionHide3;
        private CheckBox cBFrictionHide2;
        private CheckBox cBFrictionHide10;
        private CheckBox cBFrictionHide9;
        private Button btnFrictionHideAll;
        private TabPage PageStepSpeedChart;
        private ZedGraphControl chartMotorSpeedTime;
        private CheckBox cBFrictionTorqueHide10;
        private CheckBox cBFrictionTorqueHide9;
        private CheckBox cBFrictionTorqueHide8;
        private CheckBox cBFrictionTorqueHide7;
        private CheckBox cBFrictionTorqueHide6;
        private CheckBox cBFrictionTorqueHide5;
        private CheckBox cBFrictionTorqueHide4;
        private CheckBox cBFrictionTorqueHide3;
        private CheckBox cBFrictionTorqueHide2;
        private CheckBox cBFrictionTorqueHide1;
        private CheckBox cBFrictionSpeedHide10;
        private CheckBox cBFrictionSpeedHide9;
        private CheckBox cBFrictionSpeedHide8;
        private CheckBox cBFrictionSpeedHide7;
        private CheckBox cBFrictionSpeedHide6;
        private CheckBox cBFrictionSpeedHide5;
        private CheckBox cBFrictionSpeedHide4;
        private CheckBox cBFrictionSpeedHide3;
        private CheckBox cBFrictionSpeedHide2;
        private CheckBox cBFrictionSpeedHide1;
        private Button btnStepHideAll;
        private CheckBox cBSpeedStepHide10;
        private CheckBox cBSpeedStepHide9;
        private CheckBox cBSpeedStepHide8;
        private CheckBox cBSpeedStepHide7;
        private CheckBox cBSpeedStepHide6;
        private CheckBox cBSpeedStepHide5;
        private CheckBox cBSpeedStepHide4;
        private CheckBox cBSpeedStepHide3;
        private CheckBox cBSpeedStepHide2;
        private CheckBox cBSpeedStepHide1;
        private Button btnStepLoad;
        private Button btnStepDelAll;
        private Label label12;
        private Label label13;
        private Button btnStepSave;
        private TextBox textBox1;
        private TrackBar tBarStep;
        private Button btnSpectralHideAll;
        private CheckBox cBSpectralHide10;
        private CheckBox cBSpectralHide9;
        private CheckBox cBSpectralHide8;
        private CheckBox cBSpectralHide7;
        private CheckBox cBSpectralHide6;
        private CheckBox cBSpectralHide5;
        private CheckBox cBSpectralHide4;
        private CheckBox cBSpectralHide3;
        private CheckBox cBSpectralHide2;
        private CheckBox cBSpectralHide1;
        private Button btnSpectralLoad;
        private Button btnSpectralDelAll;
        private Label label15;
        private Button btnSpectralSave;
        private TextBox textBox3;
        private CheckBox cBCurrentHide10;
        private CheckBox cBCurrentHide9;
        private CheckBox cBCurrentHide8;
        private CheckBox cBCurrentHide7;
        private CheckBox cBCurrentHide6;
        private CheckBox cBCurrentHide5;
        private CheckBox cBCurrentHide4;
        private CheckBox cBCurrentHide3;
        private CheckBox cBCurrentHide2;
        private CheckBox cBCurrentHide1;
        private CheckBox cBBodeHide10;
        private CheckBox cBBodeHide9;
        private CheckBox cBBodeHide8;
        private CheckBox cBBodeHide7;
        private CheckBox cBBodeHide6;
        private CheckBox cBBodeHide5;
        private CheckBox cBBodeHide4;
        private CheckBox cBBodeHide3;
        private CheckBox cBBodeHide2;
        private CheckBox cBBodeHide1;
        private Button btnBodeLoad;
        private Button btnBodeSave;
        private CheckBox cBBodeDrzPartHide5;
        private CheckBox cBBodeDrzPartHide4;
        private CheckBox cBBodeDrzPartHide3;
        private CheckBox cBBodeDrzPartHide2;
        private CheckBox cBBodeDrzPartHide1;
        private RadioButton radioSelBode1;
        private RadioButton radioSelBode2;
        private RadioButton radioSelBode10;
        private RadioButton radioSelBode9;
        private RadioButton radioSelBode8;
        private RadioButton radioSelBode7;
        private RadioButton radioSelBode6;
        private RadioButton radioSelBode5;
        private RadioButton radioSelBode4;
        private RadioButton radioSelBode3;
        private Button btnBodeHelp;
        /// <summary>
        /// Ten labels per prefix (BP, RK, SA, SP), the same count as the ten curve slots.
        /// </summary>
        private Label BP_NextFill1;
        private Label BP_NextFill2;
        private Label BP_NextFill3;
        private Label BP_NextFill4;
        private Label BP_NextFill5;
        private Label BP_NextFill6;
        private Label BP_NextFill7;
        private Label BP_NextFill8;
        private Label BP_NextFill9;
        private Label BP_NextFill10;
        private Label RK_NextFill1;
        private Label RK_NextFill2;
        private Label RK_NextFill3;
        private Label RK_NextFill4;
        private Label RK_NextFill5;
        private Label RK_NextFill6;
        private Label RK_NextFill7;
        private Label RK_NextFill8;
        private Label RK_NextFill9;
        private Label RK_NextFill10;
        private Label SA_NextFill1;
        private Label SA_NextFill2;
        private Label SA_NextFill3;
        private Label SA_NextFill4;
        private Label SA_NextFill5;
        private Label SA_NextFill6;
        private Label SA_NextFill7;
        private Label SA_NextFill8;
        private Label SA_NextFill9;
        private Label SA_NextFill10;
        private Label SP_NextFill1;
        private Label SP_NextFill2;
        private Label SP_NextFill3;
        private Label SP_NextFill4;
        private Label SP_NextFill5;
        private Label SP_NextFill6;
        private Label SP_NextFill7;
        private Label SP_NextFill8;
        private Label SP_NextFill9;
        private Label SP_NextFill10;
        private RadioButton SA_alsOrdnung;
        private RadioButton SA_inHz;
        private Label Versionslabel;
        private Button btnBodeFit;
        private PictureBox pictureBox2;
        private Label label8;
        private PictureBox pictureBox3;
        private RadioButton fitChooseDMS;
        private PictureBox pictureBox4;
        private RadioButton fitChooseZMS;
        private RadioButton fitChooseEMS;
        private PictureBox pictureBox5;
        private RadioButton fitChooseKA;
        private RadioButton fitChooseSTR;
        private PictureBox pictureBox6;
        /// <summary>
        /// The eleventh Bode hide check box, matching the eleven-element CurvesBodeAmp and
        /// CurvesBodePha arrays.
        /// </summary>
        private CheckBox cBBodeHide11;
        private CheckBox checkBoxAutoSave;
        private Label AutosaveText;
        private TextBox AutosavePfad;
        private RadioButton radioBtnDo_PRBS;
        private RadioButton radioBtnDo_LowMFE;
        private RadioButton radioBtnDo_MFE;
        private RadioButton radioBtnRa_LowMFE;
        private RadioButton radioBtnRa_MFE;
        private RadioButton radioBtnRa_PRBS;
        private Label Strecke_Trapez;
        private Label label14;
        private Label Strecke_Dreieck;
        private Label label16;
        private Panel panel1;
        /// <summary>
        /// Eleven Bode tooltips, like the eleven Bode curve slots. The friction, spectral and step
        /// tooltip groups have ten each.
        /// </summary>
        private ToolTip BodePlot_toolTip11;
        private ToolTip BodePlot_toolTip10;
        private ToolTip BodePlot_toolTip09;
        private ToolTip BodePlot_toolTip08;
        private ToolTip BodePlot_toolTip07;
        private ToolTip BodePlot_toolTip06;
        private ToolTip BodePlot_toolTip05;
        private ToolTip BodePlot_toolTip04;
        private ToolTip BodePlot_toolTip03;
        private ToolTip BodePlot_toolTip02;
        private ToolTip BodePlot_toolTip01;
        private ToolTip Reibung_toolTip01;
        private ToolTip Reibung_toolTip02;
        private ToolTip Reibung_toolTip03;
        private ToolTip Reibung_toolTip04;
        private ToolTip Reibung_toolTip05;
        private ToolTip Reibung_toolTip07;
        private ToolTip Reibung_toolTip08;
        private ToolTip Reibung_toolTip09;
        private ToolTip Reibung_toolTip10;
        private ToolTip Reibung_toolTip06;
        private ToolTip Spectral_toolTip01;
        private ToolTip Spectral_toolTip02;
        private ToolTip Spectral_toolTip03;
        private ToolTip Spectral_toolTip04;
        private ToolTip Spectral_toolTip05;
        private ToolTip Spectral_toolTip06;
        private ToolTip Spectral_toolTip07;
        private ToolTip Spectral_toolTip08;
        private ToolTip Spectral_toolTip09;
        private ToolTip Spectral_toolTip10;
        private ToolTip Step_toolTip01;
        private ToolTip Step_toolTip02;
        private ToolTip Step_toolTip03;
        private ToolTip Step_toolTip04;
        private ToolTip Step_toolTip05;
        private ToolTip Step_toolTip06;
        private ToolTip Step_toolTip07;
        private ToolTip Step_toolTip08;
        private ToolTip Step_toolTip09;
        private ToolTip Step_toolTip10;
        private Button btReset;
        private ToolTip Reset_toolTip;
        private CheckBox checkBoxFolders;
        private CheckBox checkBox_DC_Brake;
        #endregion      // Controls


        //###########################################################################################################
        #region Constructor and Initialisation
        public IdentificationControl()
        {
            // Must run first. The chart setup and label resets below use controls created here and
            // would throw NullReferenceException without it.
            InitializeComponent();

            // Fetched after InitializeComponent, so that call runs untraced. EnterMethod here
            // pairs with LeaveMethod at the end of the constructor.
            Tracer = SystemManager.GetTracing(this);
            Tracer.EnterMethod();

            // Relies on the ZedGraph controls created by InitializeComponent already existing.
            InitialiseCharts();

            // The six control-quality labels, overshoot, rise time and settling time for old and
            // new settings, start empty so nothing shows before a result is written.
            lblOvershootOld.Text = "";
            lblOvershootNew.Text = "";
            lblRiseTimeOld.Text = "";
            lblRiseTimeNew.Text = "";
            lblSettlingTimeOld.Text = "";
            lblSettlingTimeNew.Text = "";

            Tracer.LeaveMethod();
        }

        /// <summary>
        /// Sets up each of the eight charts once, called from the constructor.
        /// </summary>
        private void InitialiseCharts()
        {
            InitialiseBodeChart();
            InitialiseBodeDrzChart();
            InitialiseFrictionChart();
            InitialiseMotorSpeedChart();
            InitialiseMotorTorqueChart();
            InitialiseMotorCurrentTimeChart();
            InitialiseMotorCurrentFrequencyChart();
            InitialiseMotorSpeedStepChart();
        }

        #endregion  // Constructor and Initialisation
    }
}
