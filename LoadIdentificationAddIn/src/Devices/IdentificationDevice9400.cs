using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.Device;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using LoadIdentificationAddIn.Communication;
using LoadIdentificationAddIn.Tools;
using LoadIdentificationAddIn.Exceptions;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Interfaces;
using LoadIdentificationAddIn.Properties;

namespace LoadIdentificationAddIn.Devices
{
    /// <summary>
    /// This class collects all device-specific functionalities and provides a single interface for the rest of the add-in.
    /// All methods defined in Lanrovel.AddIns.LoadIdentification.IIdentificationDevice and IDevice that require knowledge about the device family
    /// reside here. So when you are developing functionality for more devices (i. e. 8400 or MotionIPOS+), this is where you should add it.
    /// Add your methods to IdentificationDevice.cs and then implement methods differing by device family here.
    ///
    /// All methods are specified so that they start with a parameter access as defined by the family-specific device manual and return types are
    /// as defined by the .mom file. Decimal places are dealt with in here.
    /// </summary>
    public class IdentificationDevice9400 : IIdentificationDevice
    {
        //Fields


        // 9400 PRBS
        private IParameter ParPrbsCommand;
        private IParameter ParPrbsAmplitude;
        private IParameter ParPrbsCycleTime;

        // 9400 speed control
        private IParameter ParFilterTimeConstant;
        private IParameter ParInertiaMotor;
        private IParameter ParInertiaLoad;
        private IParameter ParSpeedCtrlVp; //9400 specific
        private IParameter ParSpeedCtrlTn; //9400 specific
        private IParameter ParSpeedCtrlTv; //9400 specific
        private IParameter ParMotortemperatur; //9400 specific

        // 9400 Basic Device parameters
        private IParameter ParStatusWord;
        private IParameter ParCommand;
        private IParameter ParCommandCheck;
        private IParameter ParRatedSpeed;
        private IParameter ParRatedSpeedMotor;
        private IParameter ParActualSpeedMotor;
        private IParameter ParRatedSpeedLoad;
        private IParameter ParMaxTorque;
        private IParameter ParMaxDeviceCurrent;
        private IParameter ParFeedRate;
        private IParameter ParTransmissionFactor;
        private IParameter ParRatedPower;
        private IParameter ParRatedCurrent;
        private IParameter ParChopperFreq;
        private IParameter ParStromDCBremse;
        private IParameter ParNennstrom;
        private IParameter ParMaxCurrent;
        private IParameter ParErrorCode;

        // 9400 Winking
        private IParameter ParVorsteuerungStromregler;
        private IParameter ParLssSaturation;
        private IParameter ParPosVp;
        private IParameter ParIVp;
        private IParameter ParITn;
        private IParameter ParFangschaltung;
        private IParameter ParMotorCtrl;
        private IParameter ParMotorStaenderwiderstand;
        private IParameter ParMotorStreuinduktivitaet;
        private IParameter ParMotorHauptinduktivitaet;
        private IParameter ParSchaltfrequenz;
        private IParameter ParImaxLssSaettigungskennlinie;
        private IParameter ParZwischenkreisspannung;
        private IParameter ParMotorRotorwiderstand;
        private IParameter ParMotorCosPhi;
        private IParameter ParMotorNennspannung;
        private IParameter ParMotorNennfrequenz;
        private IParameter ParTestmodusMotorregelung;


        // 9400 manual jog
        private IParameter ParManJogRequest;
        private IParameter ParManJogStartR;
        private IParameter ParManJogStartL;
        private IParameter ParManJogSpeed;
        private IParameter ParManJogRefPosTemplate;
        private IParameter ParManJogAfterRefAction;
        private IParameter ParManJogSetRefPos;
        private IParameter ParManJogRequestReferencing;

        private IParameter ParSwVersion;

        // 9400 profile
        private IParameter ParProfileAcc;
        private IParameter ParProfileDecc;
        private IParameter ParProfileSpeed;
        private IParameter ParProfileTarget;
        private IParameter ParProfileMode;
        private IParameter ParProfileSmoothTime;
        private IParameter ParProfileFollowOnTouch;
        private IParameter ParPositioningRangeType;
        private IParameter ParProfileStart;
        private IParameter ParProfileStop;
        private IParameter ParProfileActive;
        private IParameter ParProfileFinished;

        // 9400 brake
        private IParameter ParBrakeConfig;
        private IParameter ParBrakeRelease;

        private PrbsBackup9400 PrbsBackup;
        private InertiaBackup9400 InertiaBackup;

        // 9400 scope
        private ScopeDataStorage ScopeDataStorage;
        // 9400 scope parameters
        private IParameter ParScopeSourceCH1;
        private IParameter ParScopeSourceCH2;
        private IParameter ParScopeSourceCH3;

        private IParameter ParScopeTypeCH1;
        private IParameter ParScopeTypeCH2;
        private IParameter ParScopeTypeCH3;

        private IParameter ParScopeSegmentCH1;
        private IParameter ParScopeSegmentCH2;
        private IParameter ParScopeSegmentCH3;

        private IParameter ParScopeOffsetCH1;
        private IParameter ParScopeOffsetCH2;
        private IParameter ParScopeOffsetCH3;

        private IParameter ParScopeAdTypeCH1;
        private IParameter ParScopeAdTypeCH2;
        private IParameter ParScopeAdTypeCH3;

        private IParameter ParScopeSampleRate;
        private IParameter ParScopeSampleRate2;
        private IParameter ParScopeSampleCount;
        private IParameter ParScopeState;
        private IParameter ParScopeTriggerMode;
        private IParameter ParScopeTriggerDelay;
        private IParameter ParScopeRecordedSampleCount;

        private IParameter ParScopeTriggerLevel0;
        private IParameter ParScopeTriggerLevel1;
        private IParameter ParScopeTriggerLevel2;

        private IParameter ParScopeTriggerOffset;
        private IParameter ParScopeOffset;

        private IParameter ParScopeTriggerSource;
        private IParameter ParScopeTriggerTaskkontext;
        private IParameter ParScopeTriggerAdressierungsart;
        private IParameter ParScopeTriggerSegmentadr;
        private IParameter ParScopeTriggerAdrOffset;
        private IParameter ParScopeTriggerType;

        private ITracing Tracer;

        /// <summary>
        /// Number of samples requested for inertia estimation while the motor is moving.
        /// </summary>
        public int SampleCountsInertia
        {
            get { return 2000;}
        }

        /// <summary>
        /// Number of samples requested for current analysis.
        /// </summary>
        public int SampleCountsCurrent
        {
            get { return 6400; }
        }

        /// <summary>
        /// Number of samples requested for step response recording.
        /// </summary>
        public int SampleCountsStep
        {
            get { return 3200; }
        }

        /// <summary>
        /// Maximum number of samples for inertia estimation.
        /// </summary>
        public int MaxSampleCountsInertia
        {
            get { return 2730; }
        }

        /// <summary>
        /// Maximum number of samples for current analysis.
        /// </summary>
        public int MaxSampleCountsCurrent
        {
            // The maximum sample counts are the nominal counts plus fixed headroom. For example,
            // 6400 + 1792 = 8192 and 3200 + 896 = 4096.
            get { return SampleCountsCurrent + 1792; }
        }

        /// <summary>
        /// Maximum number of samples for step response recording.
        /// </summary>
        public int MaxSampleCountsStep
        {
            get { return SampleCountsStep + 896; }
        }

        /// <summary>
        /// This class provides access via Parameter Manager, Fileaccess and Networkscanner for the family-specific subclasses
        /// </summary>
        public Communicator Connector { get; private set; }

        /// <summary>
        /// Channel descriptors for the device scope. Each Offset selects the recorded signal, and
        /// the type and width must match the byte widths passed to ExtractChannelData.
        /// </summary>
        private ScopeChannel ChannelActualMotorSpeed = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 6 };
        private ScopeChannel ChannelTorqueSetpoint = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 10 };
        private ScopeChannel ChannelActualMotorTorque = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 15 };
        private ScopeChannel ChannelSpeedSetPoint = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 5 };
        private ScopeChannel ChannelPositionerBusy = new ScopeChannel() { Source = 0x0, Type = 0x001, Segment = 1, Offset = 373 };
        private ScopeChannel ChannelActualMotorCurrent = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 38 };
        private ScopeChannel ChannelDirectVoltage = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 26 };
        private ScopeChannel ChannelOutputDirectCurrentCtrl = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 25 };
        private ScopeChannel ChannelDirectCurrentSet = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 18 };
        private ScopeChannel ChannelActualDirectCurrent = new ScopeChannel() { Source = 0x1, Type = 0x104, Segment = 0, Offset = 19 };

        private double ScopeSampleRate; // Scope sample rate in µs

        public bool mitBremse = false;

        /// <summary>
        /// This member holds a copy of profile positioning settings before prbs execution.
        /// </summary>
        public PosProfile ProfileBackup { get; private set; }

        /// <summary>
        /// This constructor creates an IdentificationDevice, sets up the Connector and initialises all parameters used later.
        /// </summary>
        /// <param name="inDevice">The device this object is supposed to communicate with</param>
        public IdentificationDevice9400(IDevice inDevice)
        {
            Tracer = SystemManager.GetTracing(this);
            Tracer.EnterMethod(inDevice);

            Connector = new Communicator { Device = inDevice };

            InitialiseParameters();

            ScopeDataStorage = new ScopeDataStorage();

            Tracer.LeaveMethod();
        }

    /*
     * Parameter accesses
     */

        /// <summary>
        /// Initialises a parameter you wish to access subsequently. This will always return an IParameter: Either the desired one or a dummy.
        /// </summary>
        /// <param name="address">The address as specified by the manual of the device</param>
        /// <param name="subAddress">The subaddress as specified by the manual of the device</param>
        /// <param name="isIndex">Whether or not address and subaddress designate one parameter (true) or specify an index and a col (false)</param>
        /// <returns>The initialised parameter that is valid as long as connection stays</returns>
        public IParameter InitialiseParam(int address, int subAddress, bool isIndex)
        {
            return Connector.InitialiseParam(address, subAddress, isIndex);
        }

        /// <summary>
        /// This method wraps connector.GetParam(params)
        /// </summary>
        /// <param name="address">Address in device addressing scheme</param>
        /// <param name="subAddress">Subaddress of parameter to read</param>
        /// <param name="isIndex">True: "normal" parameter; False: index and subindex should be accessed via 16bit address</param>
        /// <returns></returns>
        public IParameterResult GetParam(int address, int subAddress, bool isIndex)
        {
            return Connector.GetParam(address,subAddress,isIndex);
        }

        /// <summary>
        /// This method wraps connector.GetParam(params)
        /// </summary>
        /// <param name="param">The previously initialised parameter to read</param>
        /// <returns>The parameter result containing the read value</returns>
        public IParameterResult GetParam(IParameter param)
        {
            return Connector.GetParam(param);
        }

        /// <summary>
        /// This method wraps connector.SetParam(params)
        /// </summary>
        /// <param name="address">Address in device addressing scheme</param>
        /// <param name="subAddress">Subaddress of parameter to read</param>
        /// <param name="isIndex">True: "normal" parameter; False: index and subindex should be accessed via 16bit address</param>
        /// <param name="data">The data to be written to the parameter</param>
        /// <returns></returns>
        public IParameterResult SetParam(int address, int subAddress, bool isIndex, object data)
        {
            return Connector.SetParam(address,subAddress,isIndex,data);
        }

        /// <summary>
        /// This method wraps connector.SetParam(params)
        /// </summary>
        /// <param name="param">The previously initialised parameter to write</param>
        /// <param name="data">The data to be written to the parameter</param>
        /// <returns></returns>
        public IParameterResult SetParam(IParameter param, object data)
        {
            return Connector.SetParam(param, data);
        }

        /// <summary>
        /// This method wraps connector.GetFile(params)
        /// </summary>
        /// <param name="filename">name of the file to be gathered</param>
        public byte[] GetFile(string filename)
        {
            return Connector.GetFile(filename);
        }


    /*
     * Standard get/set methods
     */

        /// <summary>
        /// Reads out the current software version of the communicator device.
        /// </summary>
        /// <returns>whether or not action succeeded</returns>
        public String GetSwVersion()
        {
            Tracer.EnterMethod();
            IParameterResult swVersion = GetParam(ParSwVersion);
            String res = Convert.ToString(swVersion.ParameterValue.Value) + " (9400)";
            Tracer.LeaveMethod(res);
            return res;
        }

        /// <summary>
        /// Gets the Controllerinhibit status.
        /// </summary>
        /// <returns>true, if controller is inhibited</returns>
        public bool GetControllerInhibit()
        {
            Tracer.EnterMethod();
            IParameterResult statusWord = GetParam(ParStatusWord);
            // Bit 7 (0x80) of the status word marks controller inhibit.
            bool returnvar = (Convert.ToUInt32(GetParam(ParStatusWord).ParameterValue.Value) & 0x80) == 0x80;
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }
        /// <summary>
        /// Sets the controller inhibit state
        /// </summary>
        /// <returns></returns>
        public bool SetControllerInhibit(bool state)
        {
            Tracer.EnterMethod(state);

            // Releasing the inhibit with a brake first configures the brake and releases it, then
            // waits 100 ms before command 42 enables the controller. Without a brake, brake
            // control is switched off. Either way, command 41 is issued first.
            if(state == false)
            {
                if (mitBremse)
                {
                    SetCommand(41);
                    SetParam(ParBrakeConfig, (int)1);
                    SetParam(ParBrakeRelease, (int)1);
                    System.Threading.Thread.Sleep(100);
                }
                else
                {
                    SetCommand(41);
                    SetParam(ParBrakeConfig, (int)0);
                }
            }

            if (state == true)
            {
                SetCommand(41);
            }
            else
            {
                SetCommand(42);
            }


            // When inhibiting with a brake, the brake is closed only after command 41, followed by
            // a 100 ms wait.
            if (mitBremse == true && state == true)
            {
                SetParam(ParBrakeRelease, (int)0);
                System.Threading.Thread.Sleep(100);
            }
            Tracer.LeaveMethod();
            return true;
        }

        /// <summary>
        /// Reads out the gefährliche value of torque as specified by Reference 050038c165.
        /// </summary>
        /// <returns>Dangerous torque in Nm</returns>
        public float GetMaxTorque()
        {
            Tracer.EnterMethod();
            IParameterResult maxTorque = GetParam(ParMaxTorque);
            float returnvar = Convert.ToSingle(maxTorque.ParameterValue.Value);
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }
/// <summary>
        /// Calculates the rated torque of the motor from its rated power and rated speed.
        /// </summary>
        /// <returns>Rated torque in Nm</returns>
        public float GetRatedTorque()
        {
            Tracer.EnterMethod();
            IParameterResult ratedPower = GetParam(ParRatedPower);
            float ratedPowerKw = Convert.ToSingle(ratedPower.ParameterValue.Value); // in kW

            IParameterResult speedmotor = GetParam(ParRatedSpeedMotor);
            float speedmotorRPM = Convert.ToSingle(speedmotor.ParameterValue.Value); // in RPM

            // P = T·ω with ω = 2π·n/60, with P converted from kW to W. For example, 1 kW at 3000
            // rpm gives 1000·60/(3000·2π) ≈ 3.18 Nm. A rated speed of 0 gives infinity.
            float returnvar = ratedPowerKw * 1000 * 60 / (speedmotorRPM*2*(float)Math.PI) ; // torque in Nm

            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Reads out the rated current value of the controller as specified by Reference 050038c165.
        /// </summary>
        /// <returns>Rated current in A</returns>
        public float GetRatedCurrent()
        {
            Tracer.EnterMethod();
            IParameterResult ratedCurrent = GetParam(ParRatedCurrent);
            float returnvar = Convert.ToSingle(ratedCurrent.ParameterValue.Value);
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Reads out the rated speed value of the connected motor in RPM.
        /// </summary>
        /// <returns>Rated speed in RPM</returns>
        public int GetRatedSpeedRPM()
        {
            Tracer.EnterMethod();
            IParameterResult ratedSpeedMotor = GetParam(ParRatedSpeedMotor);
            int returnvar = Convert.ToInt32(ratedSpeedMotor.ParameterValue.Value);
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Reads out the actual speed value of the connected motor in RPM.
        /// </summary>
        /// <returns>Actual speed in RPM</returns>
        public int GetActualSpeedRPM()
        {
            Tracer.EnterMethod();
            IParameterResult speedactualMotor = GetParam(ParActualSpeedMotor);
            int returnvar = Convert.ToInt32(speedactualMotor.ParameterValue.Value);
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Sets up the speed controller of the device.
        /// </summary>
        /// <param name="vp">The proportional amplification term</param>
        /// <param name="tn">The integral response time</param>
        /// <returns>Whether or not preconditions could be met</returns>
        public bool SetSpeedCtrlParam(double vp, double tn)
        {
            Tracer.EnterMethod(vp, tn);
            SetParam(ParSpeedCtrlVp, vp);
            SetParam(ParSpeedCtrlTn, tn);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Configures the device in a way that J_motor + J_load = j. Achieved by adjusting J_load only.
        /// </summary>
        /// <param name="j">The inertial mass in kg*cm^2 of motor and load together</param>
        /// <returns>Whether or not configuration could be done</returns>
        public bool SetJParam(double j)
        {
            Tracer.EnterMethod(j);
            IParameterResult jcurrentmotor = GetParam(ParInertiaMotor);
            // Only the load share is written. The motor share stays as the device reports it, so a
            // j smaller than the motor inertia writes a negative load inertia.
            double jload = j - Convert.ToDouble(jcurrentmotor.ParameterValue.Value);
            SetParam(ParInertiaLoad, jload);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Because this class is a AddIn-internal pseudo-factory, it is forced to be a singleton. Please set axis before use.
        /// </summary>
        /// <param name="achse">Uebergebene Achse</param>
        public void SetAxis(int achse)
        {
        }

        /// <summary>
        /// Reads the excitation amplitude currently set in the device.
        /// </summary>
        /// <returns>The current excitation amplitude in rpm</returns>
        public float GetExcitationAmplitude()
        {
            Tracer.EnterMethod();
            IParameterResult result = GetParam(ParPrbsAmplitude);
            float output = Convert.ToSingle(result.ParameterValue.Value);
            Tracer.LeaveMethod(output);
            return output;
        }

        /// <summary>
        /// Reads the excitation offset currently set in the device.
        /// </summary>
        /// <returns>The current excitation offset in rpm</returns>
        public float GetExcitationOffset()
        {
            Tracer.EnterMethod();
            float output = 0;
            Tracer.LeaveMethod(output);
            return output;
        }

        /// <summary>
        /// Reads parameter C0018 (fchop) and transforms it to save XmlDocument.
        /// </summary>
        /// <returns>actual frequency</returns>
        public string GetFchop()
        {
            Tracer.EnterMethod();
            IParameterResult result = GetParam(ParChopperFreq);
            string Output = "x kHz";
            int fchop =Convert.ToInt32(result.ParameterValue.Value); 
            // The default branch comes before case 11 in the text. Only 11 maps to 16 kHz, and
            // every value not listed, including 10, reads as 8 kHz variable.
            switch (fchop)
            {
                case 2:
                    Output = "1 kHz / fix";
                    break;
                case 3:
                    Output = "2 kHz / fix";
                    break;
                case 4:
                    Output = "4 kHz / fix";
                    break;
                case 5:
                    Output = "8 kHz / fix";
                    break;
                case 8:
                    Output = "2 kHz / var.";
                    break;
                case 9:
                    Output = "4 kHz / var.";
                    break;
                default:
                    Output = "8 kHz / var.";
                    break;
                case 11:
                    Output = "16 kHz / var.";
                    break;
            }
            Tracer.LeaveMethod(Output);
            return Output;
        }

        public void Activate_DC_ShortCut_Brake(bool on)
        {
        }

        /// <summary>
        /// Stops a running manual jog process.
        /// </summary>
        /// <returns>Whether or not the motor has been stopped is returned</returns>
        public bool ManJogStop()
        {
            Tracer.EnterMethod();
            SetParam(ParManJogRequest, (int)0);
            SetParam(ParManJogStartL, (int)0);
            SetParam(ParManJogStartR, (int)0);

            SetControllerInhibit(true);

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Starts jogging the motor.
        /// </summary>
        /// <param name="direction">Left = false, Right=true</param>
        /// <returns>whether or not the motor is currently jogging in the desired direction</returns>
        public bool ManJogStart(bool direction)
        {
            Tracer.EnterMethod(direction);
            SetParam(ParManJogRequest, (byte) 1);
            // Add parameters to mode dependent parameters
            if (direction)
            {
                SetParam(ParManJogStartL, (byte)0);
                SetParam(ParManJogStartR, (byte)1);
            }
            else
            {
                SetParam(ParManJogStartR, (byte)0);
                SetParam(ParManJogStartL, (byte)1);
            }

            SetControllerInhibit(false);

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Sets target speed in manual jogging mode.
        /// </summary>
        /// <param name="newSpeed">The speed to be set</param>
        /// <returns>Whether or not configuration could be done</returns>
        public bool SetManJogSpeed(float newSpeed)
        {
            Tracer.EnterMethod(newSpeed);
            IParameterResult ratios = GetParam(ParFeedRate);
            IParameterResult loadRatedSpeed = GetParam(ParRatedSpeedLoad);
            double returnedLoadRatedSpeed = Convert.ToDouble(loadRatedSpeed.ParameterValue.Value);
            double returnedRatios = Convert.ToDouble(ratios.ParameterValue.Value);
            // Turns the requested value into the jog speed unit using the load rated speed per
            // second and the feed rate. For example, newSpeed 0.5 with a rated speed of 3000 and a
            // feed rate of 360 gives 0.5·50·360 = 9000.
            double newSpeedVal = newSpeed * (returnedLoadRatedSpeed / 60 * returnedRatios);
            SetParam(ParManJogSpeed, newSpeedVal);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Sets the actual jogged position as absolute reference position.
        /// </summary>
        /// <returns>True</returns>
        public bool SetRefPos()
        {
            Tracer.EnterMethod();

            // GBASD01-8400BAS  V2.3 
            // STOP/HALT activate (@controller inhibit this isnt necessary)
            SetControllerInhibit(false);
            // INIT1: start homing mode
            SetParam(ParManJogRequestReferencing, (byte) 1);
            // C2642=0  
            //Homing Template -> C2640 0=referencing cam on negative edge -> abs. value is set to 0
            SetParam(ParManJogRefPosTemplate, 0);
            // C2641=2  
            // Definition of process after detection of referencing cam C2600: 2=Store actual position as absolute value
            SetParam(ParManJogAfterRefAction, 2u);
            // Setze Istwert
            SetParam(ParManJogSetRefPos, (byte) 1);
            SetParam(ParManJogSetRefPos, (byte) 0);
            // INIT2=0
            SetParam(ParManJogRequestReferencing, (byte) 0);
            // controller inhibit activate -> referencing mode is still active. Now user can jog manually -> ParProfile...
            SetControllerInhibit(true);

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Sets Filtertime-Constant.
        /// </summary>
        /// <param name="Filtertime">Wert der Filterzeitkonstante</param>
        /// <returns></returns>
        public bool SetSpeedFilterTime(int Filtertime)
        {
            Tracer.EnterMethod();
            // The argument is in ms and the parameter is written in s. For example, 2 becomes
            // 0.002.
            SetParam(ParFilterTimeConstant, (double)Filtertime / 1000);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Reads a number of parameters the IDM might alter to set them back after inertia estimating
        /// </summary>
        /// <returns>Everything worked as planned</returns>
        public bool InertiaCurrentBackupMake()
        {
            Tracer.EnterMethod();
            IParameterResult ParTimeConstant = GetParam(ParFilterTimeConstant);
            IParameterResult ParBrakeConfigCurrent = GetParam(ParBrakeConfig);

            var C0497 = Convert.ToSingle(ParTimeConstant.ParameterValue.Value);
            var C2580 = Convert.ToInt32(ParBrakeConfigCurrent.ParameterValue.Value);

            InertiaBackup = new InertiaBackup9400
            {
                C0497 = C0497, 
                C2580 = C2580
            };

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Writes back the backed-up parameters after inertia estimating
        /// </summary>
        /// <returns>Everything worked as planned</returns>
        public bool InertiaCurrentBackupApply()
        {
            Tracer.EnterMethod();

            SetParam(ParFilterTimeConstant, InertiaBackup.C0497); // Speed Filter Time
         
            //  Brake
            SetParam(ParBrakeConfig, InertiaBackup.C2580);

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Reads a number of parameters the IDM might alter to set them back
        /// </summary>
        /// <returns></returns>
        public bool PrbsBackupMake()
        {
            Tracer.EnterMethod();
            IParameterResult ParTimeConstant = GetParam(ParFilterTimeConstant);
            IParameterResult ParInertiaMotorActual = GetParam(ParInertiaMotor);
            IParameterResult ParInertiaLoadActual = GetParam(ParInertiaLoad);
            IParameterResult ParBrakeConfigCurrent = GetParam(ParBrakeConfig);

            var filterTimeActual = Convert.ToSingle(ParTimeConstant.ParameterValue.Value);
            var inertiaMotorActual = Convert.ToSingle(ParInertiaMotorActual.ParameterValue.Value);
            var inertiaLoadActual = Convert.ToSingle(ParInertiaLoadActual.ParameterValue.Value);
            var C2580 = Convert.ToInt32(ParBrakeConfigCurrent.ParameterValue.Value);

            PrbsBackup = new PrbsBackup9400
            {
                FilterTime = filterTimeActual,
                InertiaMotor = inertiaMotorActual,
                InertiaLoad = inertiaLoadActual,
                C2580 = C2580
            };

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Writes back the backed-up parameters
        /// </summary>
        /// <returns></returns>
        public bool PrbsBackupApply()
        {
            Tracer.EnterMethod();

            SetParam(ParFilterTimeConstant, PrbsBackup.FilterTime); // Speed Filter Time
            SetParam(ParInertiaMotor, PrbsBackup.InertiaMotor); // Trägheitsmoment Motor
            SetParam(ParInertiaLoad, PrbsBackup.InertiaLoad); // Trägheitsmoment Last

            //  Brake
            SetParam(ParBrakeConfig, PrbsBackup.C2580);

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Setzt die Parameter für die Anregung
        /// </summary>
        /// <param name="duration">Die Dauer der Anregung in Sekunden</param>
        /// <param name="amplitude">Die Amplitude in rpm</param>
        /// <returns></returns>
        public bool SetPrbsParams(int duration, float amplitude, int kindOfAnalysis)
        {
            Tracer.EnterMethod(duration, amplitude);
            // The amplitude is written in hundredths. For example, 12.345 rpm becomes 1235.
            SetParam(ParPrbsAmplitude, (int)Math.Round(amplitude * 100));
            bool returnvar = PRBS_Prepare();
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Starts a prbs with already set parameters.
        /// </summary>
        /// <param name="stepNo">Step number of the prbs 4=excitation; 8=Temp raise preparation; 32=Load raise preparation</param>
        /// <returns>Nothing success or failure really</returns>
        public bool PrbsStart(int stepNo, int kindOfAnalysis, int mfeWithLowFreq)
        {
            Tracer.EnterMethod(stepNo);
            if (!GetControllerInhibit())
            {
                SetControllerInhibit(true);
            }
            // stepNo is written in thousands as the PRBS cycle time. For example, 4 becomes 4000.
            // The controller is inhibited beforehand.
            SetParam(ParPrbsCycleTime, stepNo*1000);
            SetParam(ParPrbsCommand, (byte)4);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Stops an eventually already running identification process.
        /// </summary>
        /// <returns>Nothing success or failure really</returns>
        public bool PrbsStop()
        {
            Tracer.EnterMethod();
            if (!GetControllerInhibit())
            {
                SetControllerInhibit(true);
            }
            SetParam(ParPrbsCommand, 0);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Empty function. Needed for compatibility in IdentificationModel with 9300.
        /// </summary>
        /// <returns>Nothing success or failure really</returns>
        public bool PrbsSleep()
        {
            return true;
        }

        /// <summary>
        /// Empty function. Needed for compatibility in IdentificationModel with 9300.
        /// </summary>
        /// <returns>Nothing</returns>
        public bool ActivateMFE(byte on_off)
        {
            return true;
        }

        public void SetSW_Version(byte alt_neu)
        {
            //Nothing
        }

        public bool SetTargetVelocity(int speed)
        {
               //Do nothing in 9400 series.
            return true;
        }

        public double GetSpeedResolution()
        {
            // 2^32 / 960000 ≈ 4473.92 increments per speed unit.
            return 4294967296.0 / 960000.0;
        }

        private double RpmToUps(double rpm)
        {
            int ratio;
            double vorschubPerTour;
            double speedUps;
            IParameterResult feedPerTurn = GetParam(ParFeedRate); // Vorschub per Tour mit 4 Nachkommastellen
            IParameterResult ratioResult = GetParam(ParTransmissionFactor); // Übersetzungsfaktor

            vorschubPerTour = Convert.ToDouble(feedPerTurn.ParameterValue.Value);
            ratio = Convert.ToInt32(ratioResult.ParameterValue.Value);
            // (rpm/60) gives revolutions per second, which is divided by the gear ratio and scaled
            // by the feed per turn. For example, 3000 rpm with ratio 1 and feed 360 gives 18000.
            // The ratio is read as an integer, so a ratio of 0 throws.
            speedUps =  (rpm / 60) / ratio * vorschubPerTour;

            return speedUps;
        }

        /// <summary>
        /// Creates a suitable profile for profile positioning to be executed by the FI frequency inverter
        /// </summary>
        /// <param name="inType">Determines the resulting setpoint trajectory, either ramping, trapezoidal or constant</param>
        /// <param name="inTime">Duration of the identification in seconds</param>
        /// <param name="inSpeed">Maximum velocity of setpoint trajectory</param>
        /// <param name="inSpeedIsRpm">Specifies whether inSpeed is meant in rpm or usr</param>
        /// <returns>A PosProfile object containing the parameters to be set in 9400 before big start</returns>
        public PosProfile GenerateProfile(ProfileTypes inType, double inTime, double inSpeed, bool inSpeedIsRpm)
        {
            Tracer.EnterMethod(inType, inSpeed, inSpeedIsRpm);

            double acc;
            double decc;
            double speed;
            int mode;
            double target;
            double reqComp;
            double duration;
            double movementFeedPerTurn;
            double converter_ratio;
            // Used as the ramp when duration is not positive, for a step as sharp as possible.
            double maxAcc = 214748;
            // Parameters to be read from device
            IParameterResult movementFeedPerTurnResult = GetParam(ParFeedRate);
            IParameterResult ratioResult = GetParam(ParTransmissionFactor);
            movementFeedPerTurn = Convert.ToDouble(movementFeedPerTurnResult.ParameterValue.Value);
            converter_ratio = Convert.ToDouble(ratioResult.ParameterValue.Value);

            duration = inTime;
            // if the speed is given, we have to convert it into the magnitude expected by 9400

            speed = inSpeed;
            if (!inSpeedIsRpm)
                reqComp = speed;
            else 
                reqComp = RpmToUps(inSpeed);
            switch (inType)
            {
                case ProfileTypes.SpeedAsTriangle:
                    if (duration > 0)
                        acc = (reqComp * converter_ratio * 360) / (duration*movementFeedPerTurn);
                    else
                        acc = maxAcc;
                    decc = acc;
                    // Target = speed·duration, scaled as above, so the relative move never
                    // finishes before the ramp is done.
                    target = reqComp * duration * converter_ratio  * 360 / movementFeedPerTurn;
                    break;
                case ProfileTypes.SpeedAsTrapezoid:
                    if (duration > 0)
                        acc = (reqComp * converter_ratio * 360) / (duration * movementFeedPerTurn);
                    else
                        acc = maxAcc;
                    decc = acc;
                    // Adds 5 s of travel at constant speed so the plateau of the trapezoid is long
                    // enough.
                    target = (reqComp * (duration + 5)) * converter_ratio *360 / movementFeedPerTurn;
                    break;
                case ProfileTypes.SpeedAsStep:
                    acc = maxAcc;
                    if(duration > 0)
                        decc = reqComp / duration;
                    else
                        decc = maxAcc;
                    // Travel for half the duration plus 2 s at the step speed, scaled as the
                    // targets above.
                    target = reqComp * (0.5 * duration + 2.0) * converter_ratio * 360 / movementFeedPerTurn;
                    break;
                default:
                    acc = 0;
                    decc = 0;
                    target = 0;
                    break;
            }

            mode = 5; // relative positioning
            
            PosProfile output = new PosProfile
            {
                Acceleration = acc,
                Decceleration = decc,
                Speed = reqComp,
                Mode = mode,
                Target = target,
                SmoothingTime = 0,
            };

            Tracer.LeaveMethod(output);
            return output;
        }

        /// <summary>
        /// Empty function. Needed for compatibility in IdentificationModel with 9300.
        /// </summary>
        /// <returns>Old profile positioning settings</returns>
        public PosProfile ProfileBackupMake()
        {
            Tracer.EnterMethod();
            Tracer.Debug("9400: As the identification runs it's own application, no backup is needed. This method does not do anything.");
            PosProfile output = new PosProfile
            {
                Acceleration = 0,
                Decceleration = 0,
                Speed = 0,
                Mode = 0,
                Target = 0,
                SmoothingTime = 0,
            };
            Tracer.LeaveMethod(output);
            return output;
        }

        /// <summary>
        /// Empty function. Needed for compatibility in IdentificationModel with 9300.
        /// </summary>
        /// <returns>Whether or not restoring all parameters succeeded</returns>
        public bool ProfileBackupApply(PosProfile backup)
        {
            Tracer.EnterMethod(backup);
            Tracer.Debug("This method does not do anything for 9400.");
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Sets parameters for permanent-run-type positioning.
        /// </summary>
        /// <param name="inAcc">Acceleration to be set</param>
        /// <param name="inDecc">Deceleration to be set</param>
        /// <param name="inSpeed">Velocity to be set</param>
        /// <param name="inTarget">Target to be moved -> Which way. Can be any value between -2^31 and 2^31 </param>
        /// <returns>Success of configuration</returns>
        public bool SetProfileParams(double inAcc, double inDecc, double inSpeed, int inMode, double inTarget, double inSmoothingTime)
        {
            Tracer.EnterMethod(inAcc, inDecc, inSpeed, inMode, inTarget, inSmoothingTime);
            SetParam(ParProfileAcc, inAcc);
            SetParam(ParProfileDecc, inDecc);
            SetParam(ParProfileSpeed, inSpeed);
            SetParam(ParProfileMode, inMode);
            SetParam(ParProfileTarget, inTarget);
            SetParam(ParProfileSmoothTime, inSmoothingTime);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Sets parameters for permanent-run-type positioning.
        /// </summary>
        /// <param name="profile">Acceleration to be set</param>
        /// <returns>Success of configuration</returns>
        public bool SetProfileParams(PosProfile profile)
        {
            return SetProfileParams(profile.Acceleration, profile.Decceleration, profile.Speed, profile.Mode, profile.Target, profile.SmoothingTime);
        }

        /// <summary>
        /// Starts profile positioning.
        /// </summary>
        /// <param name="dummy1">ignored</param>
        /// <param name="dummy2">ignored</param>
        /// <param name="dummy3">ignored</param>
        /// <returns>Always true</returns>
        public bool ProfileStart(int dummy1, int dummy2, int dummy3)
        {
            Tracer.EnterMethod();

            SetControllerInhibit(false);
            SetParam(ParProfileStart, 1);
            // Start and stop are pulsed to 1 for 100 ms and then back to 0, so the device sees an
            // edge.
            System.Threading.Thread.Sleep(100);
            SetParam(ParProfileStart, 0);

            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Resets profile positioning execution.
        /// </summary>
        /// <returns>Whether or not action took place</returns>
        public bool ProfileStop()
        {
            Tracer.EnterMethod();
            SetParam(ParProfileStop, 1);
            System.Threading.Thread.Sleep(100);
            SetParam(ParProfileStop, 0);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Checks if profile positioning is currently active
        /// </summary>
        /// <returns>True if working, false if not or reading attempt failed</returns>
        public bool ProfileActive()
        {
            Tracer.EnterMethod();
            IParameterResult profileActive = GetParam(ParProfileActive);
            // A failed read returns false and skips LeaveMethod.
            if (profileActive.HasError)
                return false;
            byte okVal = Convert.ToByte(profileActive.ParameterValue.Value);
            bool returnvar = okVal == 1;
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Checks if profile positioning is performed successfully
        /// </summary>
        /// <returns>True if working, false if not or reading attempt failed</returns>
        public bool ProfileFinished()
        {
            Tracer.EnterMethod();
            IParameterResult profileFinished = GetParam(ParProfileFinished);
            if (profileFinished.HasError)
                return false;
            byte okVal = Convert.ToByte(profileFinished.ParameterValue.Value);
            bool returnvar = okVal == 1;
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Have channel 1 ramped down to zero
        /// </summary>
        /// <returns>True</returns>
        public bool RampDown()
        {
            Tracer.EnterMethod();
            Tracer.LeaveMethod();
            return true;
        }

        /// <summary>
        /// Sets all scope parameters needed to measure one identification pass
        /// </summary>
        /// <param name="settings">General scope settings (sample rate, sample count, trigger)</param>
        /// <param name="ch1">data type of channel 1</param>
        /// <param name="ch2">data type of channel 2</param>
        /// <param name="ch3">data type of channel 3</param>
        /// <returns>Whether or not the parameter writes succeeded</returns>
        public bool SetScopeParams(ScopeSettings settings, ChannelTypes ch1, ChannelTypes ch2, ChannelTypes ch3)
        {
            Tracer.EnterMethod(settings, ch1, ch2, ch3);

            ScopeSampleRate = settings.SampleRate; // Needed when later evaluating the scope data

            // Create data objects containing information for 9400 parameter writes  
            ScopeChannel ScopeCh1 = CreateScopeChannelByType(ch1);
            ScopeChannel ScopeCh2 = CreateScopeChannelByType(ch2);
            ScopeChannel ScopeCh3 = CreateScopeChannelByType(ch3);

            // Set parameters determined by the selected settings, source, and data objects
            bool returnvar = SetScopeParam(settings, ScopeCh1, ScopeCh2, ScopeCh3);

            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }
        /// <summary>
        /// Stub function. Needed for compatibility with 9300 since there scope is not set up by parameter writes.
        /// </summary>
        /// <param name="settings">ignored</param>
        /// <param name="ch1">ignored</param>
        /// <param name="ch2">ignored</param>
        /// <param name="ch3">ignored</param>
        /// <returns>Always true</returns>
        public bool SetScopeInternParams(ScopeSettings settings, String ch1, String ch2, String ch3)
        {
            Tracer.EnterMethod();
            Tracer.LeaveMethod();
            return true;
        }

        /// <summary>
        /// Triggers the logging of one data packet, saving time constraints by waiting until bus connection is established.
        /// </summary>
        /// <returns>Success status</returns>
        public bool ScopeStart()
        {
            Tracer.EnterMethod();

            int minutesPassed;
            int secondsPassed;

            DateTime currentTime = DateTime.Now;
            DateTime startTime = currentTime;

            IParameterResult scopeState = GetParam(ParScopeState);
            int returnedState = Convert.ToInt32(scopeState.ParameterValue.Value);
            
            Tracer.Debug("Scope state before starting attempt is {0} (binary).", Convert.ToString(returnedState, 2));
            SetCommand(730); // Start scope
            scopeState = GetParam(ParScopeState); // Read scope state
            returnedState = Convert.ToInt32(scopeState.ParameterValue.Value);

            Tracer.Debug("Scope state after starting attempt is {0} (binary).", Convert.ToString(returnedState, 2));
            // Waits until bit 1 of the scope state is set. After more than 10 s it shows a warning
            // and stops the scope on every later pass until the bit appears.
            while ((returnedState & 2) != 2)
            {
                System.Threading.Thread.Sleep(1000);
                Tracer.Debug("Scope is active. Waiting...");
                // Check whether we have been waiting for too long (10s) and if so, reset scope state
                currentTime = DateTime.Now;
                // The elapsed time is taken from the minute and second fields only, so it goes
                // wrong when the wait crosses the top of an hour.
                minutesPassed = currentTime.Minute - startTime.Minute;
                secondsPassed = currentTime.Second - startTime.Second + 60 * minutesPassed;
                if (secondsPassed > 10)
                {
                    MessageBox.Show(Resources.ScopeStartWarnung);
                    ScopeStop();
                }
                scopeState = GetParam(ParScopeState); // Read scope state
                returnedState = Convert.ToInt32(scopeState.ParameterValue.Value); // Load return struct into object             
            }

            Tracer.LeaveMethod();
            return true;

        }

        /// <summary>
        /// Terminates one data logging process by issueing a SetCommand(731). Needed for compatibility in IdentificationModel with 9300 as there this is done not automatically.
        /// </summary>
        /// <returns>Success status</returns>
        public bool ScopeStop()
        {
            Tracer.EnterMethod();
            SetCommand(731);
            Tracer.LeaveMethod();
            return true;
        }

        /// <summary>
        /// Checks whether the scope is active or not at this moment
        /// </summary>
        /// <returns></returns>
        public bool ScopeActive()
        {
            Tracer.EnterMethod();
            IParameterResult scopeState = GetParam(ParScopeState);
            int returnedState = Convert.ToInt32(scopeState.ParameterValue.Value);
            Tracer.Debug("Scope state is " + returnedState.ToString("X") + " in Hex.");
            //Maskierung von Bit 4-7, da diese für den 9400 nicht relevant sind.
            returnedState = returnedState & 0x0F;

            // Scope is active if state is 0xx2 or 0xx6 (only the last nibble is needed for evaluation of state).
            bool returnvar;
            if (returnedState == 2 || returnedState == 6)
            {
                returnvar = true;
            }
            else
            {
                returnvar = false;
            }
            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Catches the binary file which contains the logged data during one identification pass and extracts one channel after another.
        /// </summary>
        /// <param name="stage">The identification stage the recorded data belongs to</param>
        /// <param name="info">The number of the pass (1-based)</param>
        /// <returns>Whether or not</returns>
        public bool StoreScopeData(Stages stage, int info, int kindOfAnalysis, int kindOfExitation)
        {
            Tracer.EnterMethod(stage, info);

            // Catch file, decompress it: it comes in various sizes, thus deFileOps() does not know how many chunks there are and crashes if
            // we feed it the whole buffer. Soooo: Find out how much content is there (chunk<x>.ContentLength) and feed it to deFileOps()
            byte[] dlBuffer = Connector.GetFile("Device:\\RAM\\gdozipdata.bin"); // No access = (Length == 2) => return with error
            byte[] dlFile;
            LzwReader.Decompress(dlBuffer, out dlFile); // Decompressed sizes vary

            // The extraction offsets assume a 32768-byte image. A shorter image cannot be
            // unpacked, and extra bytes are dropped.
            if (dlFile.Length != Constants.ScopeDataSize9400)
            {
                Tracer.Warn("Decompressed scope file has wrong size! Is {0} and should be {1}.", dlFile.Length, Constants.ScopeDataSize9400);
                if (dlFile.Length < Constants.ScopeDataSize9400)
                {
                    throw new FileReadException("Decompressed scope file is too short and cannot be saved.");
                }
                else
                {
                    Tracer.Warn("Decompressed scope file contains additional bytes. Truncating...");
                    Array.Resize(ref dlFile, Constants.ScopeDataSize9400);
                }

            }

            IParameterResult scopePointCount = GetParam(ParScopeRecordedSampleCount);
            int scopePointCountReturn = Convert.ToInt32(scopePointCount.ParameterValue.Value);

            // We extract each channel from the incoming file
            double[][] scopeChannelContent;

            // Stage-specific channel sorting
            switch (stage)
            {
                case Stages.Prbs:// Prbs
                    // The widths passed here must match the scope channels set up for this stage.
                    // Speed, torque and current channels are 4-byte values, and PositionerBusy is
                    // a 1-byte flag.
                    scopeChannelContent = ExtractChannelData(dlFile, 2, scopePointCountReturn, new[] { 4, 4 });
                    switch (kindOfAnalysis)
                    {
                        case 0: // Regelkreis
                        default:
                            // info is 1-based, so pass n is stored at index n-1. In this PRBS case
                            // kindOfAnalysis 0 and unknown values fall back to torque setpoint and
                            // actual speed.
                            ScopeDataStorage.PrbsData.Passes[info - 1].TorqueSetpoint = scopeChannelContent[0];
                            ScopeDataStorage.PrbsData.Passes[info - 1].MotorSpeedActual = scopeChannelContent[1];
                            break;
                        case 1: // Strecke
                            ScopeDataStorage.PrbsData.Passes[info - 1].TorqueSetpoint = scopeChannelContent[0];
                            ScopeDataStorage.PrbsData.Passes[info - 1].TorqueActual = scopeChannelContent[1];
                            break;
                        case 2: // Regelkreis zu Drehzahl
                            ScopeDataStorage.PrbsData.Passes[info - 1].MotorSpeedSetpoint = scopeChannelContent[0];
                            ScopeDataStorage.PrbsData.Passes[info - 1].MotorSpeedActual = scopeChannelContent[1];
                            break;
                        case 3: // Regelkreis zu Position
                            ScopeDataStorage.PrbsData.Passes[info - 1].MotorPositionSetpoint = scopeChannelContent[0];
                            ScopeDataStorage.PrbsData.Passes[info - 1].MotorPositionActual = scopeChannelContent[1];
                            break;
                    }
                    break;
                case Stages.Inertia: // Inertia
                    scopeChannelContent = ExtractChannelData(dlFile, 3, scopePointCountReturn, new[] { 4, 4, 1 });
                    ScopeDataStorage.InertiaData.Passes[info - 1].MotorSpeedActual = scopeChannelContent[0];
                    ScopeDataStorage.InertiaData.Passes[info - 1].MotorTorqueActual = scopeChannelContent[1];
                    ScopeDataStorage.InertiaData.Passes[info - 1].PositionerBusy = scopeChannelContent[2];
                    ScopeDataStorage.InertiaData.SampleRate = ScopeSampleRate;
                    break;
                case Stages.CurrentAnalysis:
                    scopeChannelContent = ExtractChannelData(dlFile, 1, scopePointCountReturn, new[] { 4 });
                    ScopeDataStorage.CurrentData.Passes[info - 1].MotorCurrentActual = scopeChannelContent[0];
                    break;
                case Stages.Step:
                    scopeChannelContent = ExtractChannelData(dlFile, 2, scopePointCountReturn, new[] { 4, 1 });
                    ScopeDataStorage.StepResponseData.Passes[info - 1].MotorSpeedActual = scopeChannelContent[0];
                    ScopeDataStorage.StepResponseData.Passes[info - 1].PositionerBusy = scopeChannelContent[1];
                    break;
                case Stages.CurrentController:
                    scopeChannelContent = ExtractChannelData(dlFile, 3, scopePointCountReturn, new[] { 4, 4, 4 });
                    ScopeDataStorage.CurrentCtrlData.Passes[info - 1].ActualDirectCurrent = scopeChannelContent[0];
                    ScopeDataStorage.CurrentCtrlData.Passes[info - 1].DirectVoltage = scopeChannelContent[1];
                    ScopeDataStorage.CurrentCtrlData.Passes[info - 1].DirectCurrentSet = scopeChannelContent[2];
                    break;
                default:
                    throw new ArgumentException(string.Format("Unsupported stage number supplied: Is {0} and should be 1-4.", stage));
            }

            Tracer.LeaveMethod(true);
            return true;
        }

        public ScopeDataStorage ProcessScopeData(StageParameters identParameters, Stages stage, int kindOfAnalysis, int kindOfExitation)
        {
            switch (stage)
            {
                case Stages.Prbs:
                    // Always converts five passes. Each of those pass arrays must already hold
                    // data, or converting it dereferences null.
                    for (int i = 0; i < 5; i++ ) 
                    {
                        ConvertTorqueChannel(ScopeDataStorage.PrbsData.Passes[i].TorqueSetpoint);
                        ConvertSpeedChannel(ScopeDataStorage.PrbsData.Passes[i].MotorSpeedActual);
                    }
                    break;
                case Stages.Prbs_Current:
                    for (int i = 0; i < 5; i++)
                    {
                        ConvertTorqueChannel(ScopeDataStorage.PrbsData.Passes[i].TorqueSetpoint);
                        ConvertTorqueChannel(ScopeDataStorage.PrbsData.Passes[i].TorqueActual);
                    }
                    break;
                case Stages.Prbs_Speed:
                    for (int i = 0; i < 5; i++)
                    {
                        ConvertSpeedChannel(ScopeDataStorage.PrbsData.Passes[i].MotorSpeedSetpoint);
                        ConvertSpeedChannel(ScopeDataStorage.PrbsData.Passes[i].MotorSpeedActual);
                    }
                    break;
                case Stages.Prbs_Position:
                    for (int i = 0; i < 5; i++)
                    {
                        ConvertPositionChannel(ScopeDataStorage.PrbsData.Passes[i].MotorPositionSetpoint);
                        ConvertPositionChannel(ScopeDataStorage.PrbsData.Passes[i].MotorPositionActual);
                    }
                    break; 
                case Stages.Inertia:
                    for (int i = 0; i < 2; i++)
                    {
                        // Each channel is trimmed to the positioner-busy window before it is
                        // scaled, so only samples recorded during motion are kept. Each trim uses
                        // the untrimmed busy flags.
                        ScopeDataStorage.InertiaData.Passes[i].MotorSpeedActual = TrimChannelByFlag(ScopeDataStorage.InertiaData.Passes[i].MotorSpeedActual, ScopeDataStorage.InertiaData.Passes[i].PositionerBusy, 0);
                        ConvertSpeedChannel(ScopeDataStorage.InertiaData.Passes[i].MotorSpeedActual);
                        ScopeDataStorage.InertiaData.Passes[i].MotorTorqueActual = TrimChannelByFlag(ScopeDataStorage.InertiaData.Passes[i].MotorTorqueActual, ScopeDataStorage.InertiaData.Passes[i].PositionerBusy, 0);
                        ConvertTorqueChannel(ScopeDataStorage.InertiaData.Passes[i].MotorTorqueActual);
                    }
                    break;
                case Stages.CurrentAnalysis:
                    for (int i = 0; i < 2; i++)
                    {
                        ConvertMotorCurrentChannel(ScopeDataStorage.CurrentData.Passes[i].MotorCurrentActual);
                    }
                    break;
                case Stages.Step:
                    ScopeDataStorage.StepResponseData.Passes[0].MotorSpeedActual = TrimChannelByFlag(ScopeDataStorage.StepResponseData.Passes[0].MotorSpeedActual, ScopeDataStorage.StepResponseData.Passes[0].PositionerBusy, 100);
                    ConvertSpeedChannel(ScopeDataStorage.StepResponseData.Passes[0].MotorSpeedActual);
                    if ((identParameters.StagesToExecute & Stages.Step2) == Stages.Step2)
                    {
                        ScopeDataStorage.StepResponseData.Passes[1].MotorSpeedActual = TrimChannelByFlag(ScopeDataStorage.StepResponseData.Passes[1].MotorSpeedActual, ScopeDataStorage.StepResponseData.Passes[1].PositionerBusy, 100);
                        ConvertSpeedChannel(ScopeDataStorage.StepResponseData.Passes[1].MotorSpeedActual);
                    }
                    break;
                case Stages.CurrentController:
                    int trimDemand;
                    // Uses the second current-controller pass when it holds data and falls back to
                    // the first otherwise.
                    if (ScopeDataStorage.CurrentCtrlData.Passes[1].ActualDirectCurrent == null) trimDemand = 0; else trimDemand = 1;
                    ConvertCurrentChannel(ScopeDataStorage.CurrentCtrlData.Passes[trimDemand].ActualDirectCurrent);
                    ConvertVoltageChannel(ScopeDataStorage.CurrentCtrlData.Passes[trimDemand].DirectVoltage);
                    ConvertCurrentChannel(ScopeDataStorage.CurrentCtrlData.Passes[trimDemand].DirectCurrentSet);
                    break;
            }
            return ScopeDataStorage;
        }

        /// <summary>
        /// Gets the DriveOffset.
        /// </summary>
        /// <returns>DriveOffset.</returns>
        public int GetOffsetTrigger()
        {
            return Convert.ToInt16(GetParam(ParScopeTriggerOffset).ParameterValue.Value);
        }
      
        /// <summary>
        /// Gets the SegmentOffset.
        /// </summary>
        /// <returns>SegmentOffset.</returns>
        public int GetOffsetdata()
        {
            // The device offset is 1-based, and this converts it to 0-based.
            return Convert.ToInt16(GetParam(ParScopeOffset).ParameterValue.Value) - 1;
        }

        /// <summary>
        /// Will be needed in future.
        /// </summary>
        /// <returns></returns>
        public int GetSymbolFile(string name)
        {
            // Fake method needed to keep compatibility with 9300
            int symbols = 1;
            return symbols;            
        }

    /*
     * Identification device-specific functions
     */

        /// <summary>
        /// Liest die Stromgrenzwertkennlinie aus dem Gerät aus. Vorzeichen muss noch beachtet werden, da in der Liste -0.9 steht.
        /// </summary>
        /// <returns></returns>
        public double GetLhKennlinie(int index)
        {
            Tracer.EnterMethod();
            double tmp = Convert.ToDouble(GetParam(0xB24, index+1, false).ParameterValue.Value);
            tmp = tmp / 10000.0;
            // The stored value carries 4 implied decimals and is returned as its reciprocal. For
            // example, 5000 gives 0.5, and the method returns 2. A stored 0 gives infinity.
            tmp = 1 / tmp;
            return tmp;
        }

        /// <summary>
        /// Liest den Nennstrom des Belastungsgerätes aus
        /// </summary>
        /// <returns>Nennstrom in Ampere</returns>
        public double GetNennstrom()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParNennstrom).ParameterValue.Value);
        }

        public double GetBrakeCurrent()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParStromDCBremse).ParameterValue.Value);
        }

        public void SetBrakeCurrent(double bremsstrom)
        {
            Tracer.EnterMethod();
            SetParam(ParStromDCBremse, bremsstrom);
        }

        public int GetErrorCode()
        {
            Tracer.EnterMethod();
            int returnCode = Convert.ToUInt16(GetParam(ParErrorCode).ParameterValue.Value);
            switch (returnCode)
            {
                case 3:
                case 10:
                case 11:
                case 20:
                case 91:
                case 95:
                case 101:
                    // Maps the listed error codes to -1 and all others to 0, so callers can only
                    // tell whether an error is one that matters for identification.
                    returnCode = -1; // für die Identifikation relevante Fehlercodes
                    break;
                default:
                    returnCode = 0;
                    break;
            }
            Tracer.LeaveMethod(returnCode);
            return returnCode;
        }

        public int GetMotorCtrl()
        {
            Tracer.EnterMethod();
            ushort motorCtrl = Convert.ToUInt16(GetParam(ParMotorCtrl).ParameterValue.Value);
            Tracer.LeaveMethod(motorCtrl);
            return motorCtrl;
        }

        public double GetMotorStaenderwiderstand()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParMotorStaenderwiderstand).ParameterValue.Value);
        }

        public double GetMotorStreuinduktivitaet()
        {
            Tracer.EnterMethod();
            // The raw value is in mH and is returned in H.
            return Convert.ToDouble(GetParam(ParMotorStreuinduktivitaet).ParameterValue.Value) / 1000; //Einheit mH
        }

        public double GetMotorHauptinduktivitaet()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParMotorHauptinduktivitaet).ParameterValue.Value) / 1000; //Einheit mH
        }

        public double GetZwischenkreisspannung()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParZwischenkreisspannung).ParameterValue.Value);
        }

        public double GetMotorRotorwiderstand()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParMotorRotorwiderstand).ParameterValue.Value);
        }

        public double GetImaxLssSaettigungskennlinie()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParImaxLssSaettigungskennlinie).ParameterValue.Value);
        }

        public bool GetVorsteuerungStromregler()
        {
            Tracer.EnterMethod();
            int i = Convert.ToInt32(GetParam(ParVorsteuerungStromregler).ParameterValue.Value);
            if (i == 1)
                return true;
            else
                return false;
        }

        public double GetLssKennlinie(int index)
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(0xB25, index+1, false).ParameterValue.Value);
        }

        public double GetVpP()
        {
            return Convert.ToDouble(GetParam(ParPosVp).ParameterValue.Value);
        }

        public double GetVpI()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParIVp).ParameterValue.Value);
        }

        public double GetTnI()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParITn).ParameterValue.Value);
        }

        public double GetVpN()
        {
            return Convert.ToDouble(GetParam(ParSpeedCtrlVp).ParameterValue.Value);
        }

        public double GetTnN()
        {
            return Convert.ToDouble(GetParam(ParSpeedCtrlTn).ParameterValue.Value);
        }

        public double GetTvN()
        {
            return Convert.ToDouble(GetParam(ParSpeedCtrlTv).ParameterValue.Value);
        }

        public double GetTfiltN()
        {
            return Convert.ToDouble(GetParam(ParFilterTimeConstant).ParameterValue.Value);
        }

        public double GetMotortemperatur()
        {
            return Convert.ToDouble(GetParam(ParMotortemperatur).ParameterValue.Value);
        }

        public string GetSchaltfrequenz()
        {
            Tracer.EnterMethod();
            string fchop = Properties.Resources.NichtZugeordnet;
            switch (Convert.ToInt32(GetParam(ParSchaltfrequenz).ParameterValue.Value))
            {
                case 2:
                    fchop = "1kHz fest";
                    break;
                case 3:
                    fchop = "2kHz fest";
                    break;
                case 4:
                    fchop = "4kHz fest";
                    break;
                case 5:
                    fchop = "8kHz fest";
                    break;
                case 8:
                    fchop = "2kHz var";
                    break;
                case 9:
                    fchop = "4kHz var";
                    break;
                case 10:
                    fchop = "8kHz var";
                    break;
                case 11:
                    fchop = "16kHz var";
                    break;
            }
            return fchop;
        }

        public double GetWRK_U(int index)
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(0xB23, index+1, false).ParameterValue.Value);
        }

        public double GetWRK_I(int index)
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(0xB22, index+1, false).ParameterValue.Value);
        }

        public double GetMaxDeviceCurrent()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParMaxDeviceCurrent).ParameterValue.Value);
        }

        public double GetMotorCosPhi()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParMotorCosPhi).ParameterValue.Value);
        }

        public double GetMotorNennspannung()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParMotorNennspannung).ParameterValue.Value);
        }

        public double GetMotorNennfrequenz()
        {
            Tracer.EnterMethod();
            return Convert.ToDouble(GetParam(ParMotorNennfrequenz).ParameterValue.Value);
        }

        public bool GetLssSaturation()
        {
            if (Convert.ToInt16(GetParam(ParLssSaturation).ParameterValue.Value) == 1)
                return true;
            else
                return false;
        }

        public int GetTestmodusMotorregelung()
        {
            return Convert.ToInt16(GetParam(ParTestmodusMotorregelung).ParameterValue.Value);
        }

        public double GetMaxCurrent()
        {
            return Convert.ToDouble(GetParam(ParMaxCurrent).ParameterValue.Value);
        }

        public void SetSchaltfrequenz(string frequenz)
        {
            Tracer.EnterMethod(frequenz);
            int val;
            switch (frequenz)
            {
                case "1kHz fest":
                    val = 2;
                    break;
                case "2kHz fest":
                    val = 3;
                    break;
                case "4kHz fest":
                    val = 4;
                    break;
                case "8kHz fest":
                    val = 5;
                    break;
                case "2kHz var":
                    val = 8;
                    break;
                case "4kHz var":
                    val = 9;
                    break;
                case "8kHz var":
                    val = 0xA;
                    break;
                case "16kHz var":
                    val = 0xB;
                    break;
                default:
                    val = 0x5;
                    break;
            }

            SetParam(ParSchaltfrequenz, val);
        }

        public void SetNennstrom(double current)
        {
            Tracer.EnterMethod();
            SetParam(ParNennstrom, current);
        }

        public void SetMaxCurrent(double current)
        {
            Tracer.EnterMethod(current);
            SetParam(ParMaxCurrent, current);
        }

        public void SetVorsteuerungStromregler(bool enable)
        {
            Tracer.EnterMethod(enable);
            if (enable)
                SetParam(ParVorsteuerungStromregler, 1);
            else
                SetParam(ParVorsteuerungStromregler, 0);
        }

        public void SetLssSaturation(bool enable)
        {
            Tracer.EnterMethod(enable);
            if (enable)
                SetParam(ParLssSaturation, 1);
            else
                SetParam(ParLssSaturation, 0);
        }

        public void SetICtrlParams(double vp, double tn)
        {
            Tracer.EnterMethod("VP: " + vp + ", Tn: " + tn);
            SetParam(ParIVp, vp);
            SetParam(ParITn, tn);
        }

        public void SetWRK_U(int index, double val)
        {
            Tracer.EnterMethod("Index: "+ index + ", val: "+ val);
            SetParam(0xB23,index+1, false, val);
        }

        public void SetWRK_I(int index, double val)
        {
            Tracer.EnterMethod("Index: "+ index + ", val: "+ val);
            SetParam(0xB22, index+1, false, val);
        }

        public void SetFangschaltung(bool enable)
        {
            Tracer.EnterMethod(enable);
            if (enable)
                SetParam(ParFangschaltung, 1);
            else
                SetParam(ParFangschaltung, 0);
        }

        public void SetTestmodusMotorregelung(int val)
        {
            Tracer.EnterMethod(val);
            SetParam(ParTestmodusMotorregelung, val);
        }

        public void SetAppkikationenable(bool enable)
        {
            Tracer.EnterMethod(enable);
            if (enable == false)
                SetCommand(32);
            else if (enable == true)
                SetCommand(31);
        }

        public void calcICtrlParam()
        {
            Tracer.EnterMethod();
            var lstreu = GetMotorStreuinduktivitaet();
            var rs = GetMotorStaenderwiderstand();
            // Vp = L/0.00034 and Tn = L/R·1000. For example, L = 0.01 H and R = 2 Ω give Vp ≈ 29.4
            // and Tn = 5. A resistance of 0 gives infinity.
            SetICtrlParams(lstreu / 0.00034, lstreu / rs * 1000);
        }

        /// <summary>
        /// Initialises all parameters that are used subsequently. This improves communication/GUI-Responsiveness during identification.
        /// </summary>
        private void InitialiseParameters()
        {
            Tracer.EnterMethod();

            // Initialise 9400 parameters specific for PRBS
            Tracer.Debug("Initialising PRBS parameters...");
            ParPrbsCommand = Connector.InitialiseParam(0x1CE, 0, false);
            ParPrbsAmplitude = Connector.InitialiseParam(0x292, 0, false);
            ParPrbsCycleTime = Connector.InitialiseParam(0x293, 0, false);

            // 9400 speed control
            Tracer.Debug("Initialising speed control parameters...");
            ParFilterTimeConstant = Connector.InitialiseParam(0x1F1, 0, false);
            ParInertiaMotor = Connector.InitialiseParam(0x111, 1, false);
            ParInertiaLoad = Connector.InitialiseParam(0x111, 2, false);
            ParSpeedCtrlVp = Connector.InitialiseParam(0x46, 0, false);
            ParSpeedCtrlTn = Connector.InitialiseParam(0x47, 0, false);
            ParSpeedCtrlTv = Connector.InitialiseParam(0x48, 0, false);
            ParMotortemperatur = Connector.InitialiseParam(0x3F, 0, false);

            // 9400 winking (Ströme)
            Tracer.Debug("Initialising current control parameters...");
            ParMotorCtrl = Connector.InitialiseParam(0x06, 0, false);
            ParSchaltfrequenz = Connector.InitialiseParam(0x12, 0, false);
            ParMaxCurrent = Connector.InitialiseParam(0x16, 0, false);
            ParZwischenkreisspannung = Connector.InitialiseParam(0x35, 0, false);
            ParVorsteuerungStromregler = Connector.InitialiseParam(0x4A, 0, false);
            ParIVp = Connector.InitialiseParam(0x4B, 0, false);
            ParITn = Connector.InitialiseParam(0x4C, 0, false);
            ParMotorHauptinduktivitaet = Connector.InitialiseParam(0x4F, 0, false);
            ParMotorRotorwiderstand = Connector.InitialiseParam(0x52, 0, false);
            ParMotorStaenderwiderstand = Connector.InitialiseParam(0x54, 0, false);
            ParMotorStreuinduktivitaet = Connector.InitialiseParam(0x55, 0, false);
            ParNennstrom = Connector.InitialiseParam(0x58, 0, false);
            ParMotorNennfrequenz = Connector.InitialiseParam(0x59, 0, false);
            ParMotorNennspannung = Connector.InitialiseParam(0x5A, 0, false);
            ParMotorCosPhi = Connector.InitialiseParam(0x5B, 0, false);
            ParErrorCode = Connector.InitialiseParam(0x0B7, 0, false);
            ParTestmodusMotorregelung = Connector.InitialiseParam(0x18E, 0, false);
            ParMaxDeviceCurrent = Connector.InitialiseParam(0x315, 0, false);
            ParFangschaltung = Connector.InitialiseParam(0x3DE, 0, false);
            ParImaxLssSaettigungskennlinie = Connector.InitialiseParam(0xB27, 0, false);
            ParLssSaturation = Connector.InitialiseParam(0xB2B, 0, false);

            // 9400 Basic Device Parameters
            Tracer.Debug("Initialising basic device parameters...");
            ParCommand = Connector.InitialiseParam(0x02, 0, false);
            ParCommandCheck = Connector.InitialiseParam(0x03, 0, false);
            ParStatusWord = Connector.InitialiseParam(0x96, 0, false);
            ParRatedSpeed = Connector.InitialiseParam(0x0B, 0, false);
            ParRatedSpeedMotor = Connector.InitialiseParam(0x57, 0, false);
            // Shares address 0x58 with ParNennstrom.
            ParRatedCurrent = Connector.InitialiseParam(0x58, 0, false);
            ParActualSpeedMotor = Connector.InitialiseParam(0x304, 0, false);
            ParRatedSpeedLoad = Connector.InitialiseParam(0x9EE, 0, false);
            ParMaxTorque = Connector.InitialiseParam(0x39, 1, false);
            // Shares address 0x12 with ParSchaltfrequenz, so both names refer to the same device
            // value.
            ParChopperFreq = Connector.InitialiseParam(0x12, 0, false);
            ParFeedRate = Connector.InitialiseParam(0x9DC, 0, false);
            ParTransmissionFactor = Connector.InitialiseParam(0x9E3, 1, false);
            ParRatedPower = Connector.InitialiseParam(0x51, 0, false);
            ParPosVp = Connector.InitialiseParam(0xFE, 0, false);
            ParStromDCBremse = Connector.InitialiseParam(0x3CE, 0, false);

            // 9400 manual jog
            Tracer.Debug("Initialising manual jog parameters...");
            ParManJogRequest = Connector.InitialiseParam(0x138A, 0, false);
            ParManJogStartR = Connector.InitialiseParam(0xBBF, 0, false);
            ParManJogStartL = Connector.InitialiseParam(0xBC0, 0, false);
            ParManJogSpeed = Connector.InitialiseParam(0xA3C, 0, false);
            ParManJogRefPosTemplate = Connector.InitialiseParam(0xA52, 0, false);
            ParManJogAfterRefAction = Connector.InitialiseParam(0xA51, 0, false);
            ParManJogSetRefPos = Connector.InitialiseParam(0x138B, 0, false);
            ParManJogRequestReferencing = Connector.InitialiseParam(0x138C, 0, false);

            ParSwVersion = Connector.InitialiseParam(0x63, 0, false);

            // 9400 Profilparameter
            Tracer.Debug("Initialising profile parameters...");
            ParProfileAcc = Connector.InitialiseParam(0x1291, 3, false);
            ParProfileDecc = Connector.InitialiseParam(0x1292, 3, false);
            ParProfileSpeed = Connector.InitialiseParam(0x1290, 3, false);
            ParProfileTarget = Connector.InitialiseParam(0x128F, 3, false);
            ParProfileFollowOnTouch = Connector.InitialiseParam(0x1294, 3, false);
            ParProfileMode = Connector.InitialiseParam(0x128E, 3, false);
            ParProfileSmoothTime = Connector.InitialiseParam(0x1293, 3, false);
            ParProfileStart = Connector.InitialiseParam(0x1388, 0, false);
            ParProfileStop = Connector.InitialiseParam(0x1389, 0, false);
            ParProfileActive = Connector.InitialiseParam(0xA77, 8, false);
            ParProfileFinished = Connector.InitialiseParam(0xA77, 12, false);
            ParPositioningRangeType = Connector.InitialiseParam(0x9E0, 0, false);

            // 9400 brake
            ParBrakeConfig = Connector.InitialiseParam(0xA14, 0, false);
            ParBrakeRelease = Connector.InitialiseParam(0xBE0, 0, false);

            // 9400 scope parameters
            Tracer.Debug("Initialising scope parameters...");
            ParScopeSampleRate = Connector.InitialiseParam(0x2DA, 13, false);
            ParScopeSampleRate2 = Connector.InitialiseParam(0x2DA, 14, false);

            ParScopeTriggerMode = Connector.InitialiseParam(0x2DA, 25, false);
            ParScopeTriggerDelay = Connector.InitialiseParam(0x2DA, 18, false);
            ParScopeSampleCount = Connector.InitialiseParam(0x2DA, 24, false);

            ParScopeTriggerLevel0 = Connector.InitialiseParam(0x2DB, 26, false);
            ParScopeTriggerLevel1 = Connector.InitialiseParam(0x2DB, 27, false);
            ParScopeTriggerLevel2 = Connector.InitialiseParam(0x2DB, 28, false);

            ParScopeTriggerSource = Connector.InitialiseParam(0x2DB, 37, false);
            ParScopeTriggerTaskkontext = Connector.InitialiseParam(0x2DB, 38, false);
            ParScopeTriggerAdressierungsart = Connector.InitialiseParam(0x2DB, 39, false);
            ParScopeTriggerSegmentadr = Connector.InitialiseParam(0x2DB, 40, false);
            ParScopeTriggerAdrOffset = Connector.InitialiseParam(0x2DB, 41, false);
            ParScopeTriggerType = Connector.InitialiseParam(0x2DB, 42, false);

            ParScopeRecordedSampleCount = Connector.InitialiseParam(0x2E3, 8, false);
            ParScopeOffset = Connector.InitialiseParam(0x2E3, 9, false);
            ParScopeTriggerOffset = Connector.InitialiseParam(0x2E3, 11, false);

            ParScopeState = Connector.InitialiseParam(0x2E3, 13, false);

            ParScopeSourceCH1 = Connector.InitialiseParam(0x2DB, 7, false);
            ParScopeSourceCH2 = Connector.InitialiseParam(0x2DC, 7, false);
            ParScopeSourceCH3 = Connector.InitialiseParam(0x2DD, 7, false);

            ParScopeAdTypeCH1 = Connector.InitialiseParam(0x2DB, 9, false);
            ParScopeAdTypeCH2 = Connector.InitialiseParam(0x2DC, 9, false);
            ParScopeAdTypeCH3 = Connector.InitialiseParam(0x2DD, 9, false);

            ParScopeSegmentCH1 = Connector.InitialiseParam(0x2DB, 10, false);
            ParScopeSegmentCH2 = Connector.InitialiseParam(0x2DC, 10, false);
            ParScopeSegmentCH3 = Connector.InitialiseParam(0x2DD, 10, false);

            ParScopeOffsetCH1 = Connector.InitialiseParam(0x2DB, 11, false);
            ParScopeOffsetCH2 = Connector.InitialiseParam(0x2DC, 11, false);
            ParScopeOffsetCH3 = Connector.InitialiseParam(0x2DD, 11, false);

            ParScopeTypeCH1 = Connector.InitialiseParam(0x2DB, 12, false);
            ParScopeTypeCH2 = Connector.InitialiseParam(0x2DC, 12, false);
            ParScopeTypeCH3 = Connector.InitialiseParam(0x2DD, 12, false);

            Tracer.LeaveMethod();
        }

        /// <summary>
        /// Writes a device command and waits until the device confirms it.
        /// </summary>
        /// <param name="command">301 = Execute PRBS (deprecated); 302 = Stop PRBS (deprecated)</param>
        private void SetCommand(int command)
        {
            // Writes a command and then polls the check parameter until it echoes the command
            // shifted into the upper 16 bits. For example, 730 is confirmed by 730 << 16 =
            // 0x02DA0000. A command the device has not confirmed after 10 s, as ScopeStart waits,
            // ends in a ParamWriteException.
            Tracer.EnterMethod(command);
            IParameterResult returnStructPar278; // Struct for control of writing act. param

            returnStructPar278 = SetParam(ParCommand, command); // Set device state via SDO Write
            DateTime startTime = DateTime.Now;
            IParameterResult scopeCommand = GetParam(ParCommandCheck);
            UInt32 replyCommand = Convert.ToUInt32(scopeCommand.ParameterValue.Value);
            UInt32 challengeCommand = (UInt32)(command << 16);
            while (!(replyCommand == challengeCommand))
            {
                if ((DateTime.Now - startTime).TotalSeconds > 10)
                {
                    throw new ParamWriteException(string.Format("The device did not confirm command {0}.", command));
                }
                scopeCommand = GetParam(ParCommandCheck);
                replyCommand = Convert.ToUInt32(scopeCommand.ParameterValue.Value);
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Prepares the PRBS, especially getting rid of integration terms before the PRBS starts
        /// </summary>
        /// <returns>True</returns>
        private bool PRBS_Prepare()
        {
            Tracer.EnterMethod();
            Tracer.Debug("Setting time constant and motor/load inertia to zero...");
            // Zeroing the filter time and both inertias removes the feed-forward and filter parts,
            // so the PRBS response reflects the plant itself. PrbsBackupMake must run first so
            // these values can be restored.
            IParameterResult res = SetParam(ParFilterTimeConstant, 0.0F);
            IParameterResult res2 = SetParam(ParInertiaMotor, 0.0F);
            IParameterResult res3 = SetParam(ParInertiaLoad, 0.0F);
            Tracer.LeaveMethod(true);
            return true;
        }

        /// <summary>
        /// Unpacks the recorded scope buffer into one array per channel. Channel data blocks lie
        /// back to back, and each block after the first starts on a 4-byte boundary. After the last
        /// data block there is one validity byte per sample and channel, and a sample is read only
        /// where that byte is 1; other samples stay 0. Each channel is then rotated so that it
        /// starts at the device's scope offset, which turns the ring buffer into chronological
        /// order.
        /// </summary>
        private double[][] ExtractChannelData(byte[] scopeData, int numberOfChannels, int numberOfValues, int[] channelWidth)
        {
            int[] SumWidth = new int[numberOfChannels];
            int[] IsValidWidth = new int[numberOfChannels];
            double[][] scopeChannelContent = new double[numberOfChannels][];
            int offset;

            IParameterResult scopeOffset = GetParam(ParScopeOffset);
            offset = Convert.ToInt32(scopeOffset.ParameterValue.Value);

            // Computes the byte start of each data block from the one before it. For example, 2000
            // samples of width 4 and then width 4 and width 1 give starts 0, 8000 and 16000,
            // because 8000 is already a multiple of 4.
            for (int i = 1; i < numberOfChannels; i++)
            {
                int modulo = numberOfValues * channelWidth[i - 1] % 4;
                if (modulo == 0)
                    SumWidth[i] = SumWidth[i - 1] + numberOfValues * channelWidth[i - 1];
                else
                    SumWidth[i] = (((SumWidth[i - 1] + (numberOfValues * channelWidth[i - 1])) >> 2) << 2) + 4;
                    //This is bitmask operation, cutting of all bits before the iteration
            }

            // The validity bytes start right after the last data block. Each channel's validity
            // area is numberOfValues bytes long, so the later channels follow on from the first.
            IsValidWidth[0] = SumWidth[numberOfChannels - 1] + (numberOfValues * channelWidth[numberOfChannels - 1]);

            for (int i = 1; i < numberOfChannels; i++)
            {
                IsValidWidth[i] = IsValidWidth[i - 1] + numberOfValues;
            }

            for (int i = 0; i < numberOfChannels; i++)
            {
                double[] Channel = new double[numberOfValues];
                int SumWidth_i = SumWidth[i];
                int IsValidWidth_i = IsValidWidth[i];
                for (int j = 0; j < numberOfValues; j++)
                {
                    // Valid bytes are indexed from IsValidWidth, so a recorded sample count too
                    // large for the 32768-byte file makes this read go out of range.
                    if (scopeData[IsValidWidth_i + j] == 1)
                    {
                        switch (channelWidth[i])
                        {
                            case 1:
                                Channel[j] = scopeData[SumWidth_i + j];
                                break;
                            case 2:
                                Channel[j] = BitConverter.ToInt16(scopeData, SumWidth_i + j * 2);
                                break;
                            case 4:
                                Channel[j] = BitConverter.ToInt32(scopeData, SumWidth_i + j * 4);
                                break;
                        }
                    }
                }
                double[] ChannelOffset = new double[numberOfValues];
                // Starting at the device offset and wrapping at numberOfValues rotates the ring
                // buffer. For example, with 5 values and an offset of 3, the source order is 3, 4,
                // 0, 1, 2. An offset that is not below numberOfValues wraps to 0 at the first
                // step.
                int k = offset;
                for (int j = 0; j < numberOfValues; j++)
                {
                    if (!(k < numberOfValues))
                    {
                        k = 0;
                    }
                    ChannelOffset[j] = Channel[k];
                    k++;
                }
                scopeChannelContent[i] = ChannelOffset;
            }

            return scopeChannelContent;
        }

        /// <summary>
        /// Retrieves the lower 32bit from a signal given by samplerate
        /// </summary>
        /// <param name="inRate">Sample rate to take lower part from, eg. 0x0122</param>
        /// <returns>0x0122</returns>
        private UInt32 GetScopeSampleRateStructLow(int inRate)
        {
            Tracer.EnterMethod(inRate);
            UInt32 lRate = (UInt32)inRate;
            // Shifting left by 8 and back right by 8 keeps only the lower 24 bits. For example,
            // 0x12345678 becomes 0x345678.
            lRate = lRate << 8;
            lRate = lRate >> 8;
            Tracer.LeaveMethod(lRate);
            return lRate;
        }

        /// <summary>
        /// Retrieves the high 32bit from a signal given by samplerate
        /// </summary>
        /// <param name="inRate">Sample frequency to take highdword from, eg 0x0012</param>
        /// <returns>000000</returns>
        private UInt32 GetScopeSampleRateStructHigh(int inRate)
        {
            Tracer.EnterMethod(inRate);
            UInt64 hRate = Convert.ToUInt64(inRate);
            // Shifting left by 16 and right by 40 keeps bits 24 to 47 of the input. For example,
            // 0x12345678 gives 0x12.
            hRate = hRate << (32 + 8 - 24);
            hRate = hRate >> 40;
            Tracer.LeaveMethod(hRate);
            return Convert.ToUInt32(hRate);
        }

       
        /// <summary>
        /// Interprets a measurement task and provides 9400-specific access object containing all information for scope parameters
        /// </summary>
        /// <param name="channelTarget">Measurement task as given in ReceiveData method of IdentificationModel</param>
        /// <returns></returns>
        private ScopeChannel CreateScopeChannelByType(ChannelTypes channelTarget)
        {
            Tracer.EnterMethod(channelTarget);
            ScopeChannel returnvar;
            switch(channelTarget)
            {
                case ChannelTypes.MotorSpeedActual:
                    returnvar = ChannelActualMotorSpeed;
                    break;
                case ChannelTypes.MotorTorqueSetpoint:
                    returnvar = ChannelTorqueSetpoint;
                    break;
                case ChannelTypes.MotorTorqueActual:
                    returnvar = ChannelActualMotorTorque;
                    break;
                case ChannelTypes.MotorSpeedSetPoint:
                    returnvar = ChannelSpeedSetPoint;
                    break;
                case ChannelTypes.PositionerBusy:
                    returnvar = ChannelPositionerBusy;
                    break;
                case ChannelTypes.MotorCurrentActual:
                    returnvar = ChannelActualMotorCurrent;
                    break;
                case ChannelTypes.DirectVoltage:
                    returnvar = ChannelDirectVoltage;
                    break;
                case ChannelTypes.OutputDirectCurrentCtrl:
                    returnvar = ChannelOutputDirectCurrentCtrl;
                    break;
                case ChannelTypes.DirectCurrentSet:
                    returnvar = ChannelDirectCurrentSet;
                    break;
                case ChannelTypes.ActualDirectCurrent:
                    returnvar = ChannelActualDirectCurrent;
                    break;
                case ChannelTypes.Inactive:
                default:
                    // Inactive channels get an all-zero descriptor.
                    returnvar = new ScopeChannel {Source = 0, Type = 0, Segment = 0, Offset = 0};
                    break;
            }

            Tracer.LeaveMethod(returnvar);
            return returnvar;
        }

        /// <summary>
        /// Sets all needed parameters in the device
        /// </summary>
        /// <param name="settings">General scope settings as given by ReceiveData</param>
        /// <param name="ch1">Method chain resulting from calling CreateScopeChannelByType()</param>
        /// <param name="ch2">Method chain resulting from calling CreateScopeChannelByType()</param>
        /// <param name="ch3">Method chain resulting from calling CreateScopeChannelByType()</param>
        /// <returns></returns>
        private bool SetScopeParam(ScopeSettings settings, ScopeChannel ch1, ScopeChannel ch2, ScopeChannel ch3)
        {
            Tracer.EnterMethod(settings, ch1, ch2, ch3);

            UInt32 samplerate;
            UInt32 samplerateUpper;

            IParameterResult returnStructParSampleRate;
            IParameterResult returnStructParSampleRateUpper;
            IParameterResult returnStructParSampleCount;

            // Source channel 1-3
            IParameterResult returnStructParScopeSourceCH1;
            IParameterResult returnStructParScopeSourceCH2;
            IParameterResult returnStructParScopeSourceCH3;
            // Type channel 1-3
            IParameterResult returnStructParScopeTypeCH1;
            IParameterResult returnStructParScopeTypeCH2;
            IParameterResult returnStructParScopeTypeCH3;
            // Segment channel 1-3
            IParameterResult returnStructParScopeSegmentCH1;
            IParameterResult returnStructParScopeSegmentCH2;
            IParameterResult returnStructParScopeSegmentCH3;
            // Offset channel 1-3
            IParameterResult returnStructParScopeOffsetCH1;
            IParameterResult returnStructParScopeOffsetCH2;
            IParameterResult returnStructParScopeOffsetCH3;
            // AdType channel 1-3
            IParameterResult returnStructParScopeAdTypeCH1;
            IParameterResult returnStructParScopeAdTypeCH2;
            IParameterResult returnStructParScopeAdTypeCH3;

            Tracer.Debug("Setting scope parameters...");

            // The sample rate is multiplied by 1000 and split into a lower 24-bit word and an
            // upper word.
            samplerate = GetScopeSampleRateStructLow(Convert.ToInt32(settings.SampleRate*1000)); // in us
            samplerateUpper = GetScopeSampleRateStructHigh(Convert.ToInt32(settings.SampleRate*1000));

            // Set Scope parameters
            returnStructParSampleRate = SetParam(ParScopeSampleRate, samplerate);
            returnStructParSampleRateUpper = SetParam(ParScopeSampleRate2, samplerateUpper);
            returnStructParSampleCount = SetParam(ParScopeSampleCount, settings.SampleCount);


            // Source CH1
            returnStructParScopeSourceCH1 = SetParam(ParScopeSourceCH1, ch1.Source);
            // Source CH2
            returnStructParScopeSourceCH2 = SetParam(ParScopeSourceCH2, ch2.Source);
            // Source CH3
            returnStructParScopeSourceCH3 = SetParam(ParScopeSourceCH3, ch3.Source);

            // Type CH1
            returnStructParScopeTypeCH1 = SetParam(ParScopeTypeCH1, ch1.Type);
            // Type CH2
            returnStructParScopeTypeCH2 = SetParam(ParScopeTypeCH2, ch2.Type);
            // Type CH3
            returnStructParScopeTypeCH3 = SetParam(ParScopeTypeCH3, ch3.Type);

            // Segment CH1
            returnStructParScopeSegmentCH1 = SetParam(ParScopeSegmentCH1, ch1.Segment);
            // Segment CH2
            returnStructParScopeSegmentCH2 = SetParam(ParScopeSegmentCH2, ch2.Segment);
            // Segment CH3
            returnStructParScopeSegmentCH3 = SetParam(ParScopeSegmentCH3, ch3.Segment);

            // Offset CH12
            returnStructParScopeOffsetCH1 = SetParam(ParScopeOffsetCH1, ch1.Offset);
            // Offset CH2
            returnStructParScopeOffsetCH2 = SetParam(ParScopeOffsetCH2, ch2.Offset);
            // Offset CH3
            returnStructParScopeOffsetCH3 = SetParam(ParScopeOffsetCH3, ch3.Offset);

            // AdType CH1
            returnStructParScopeAdTypeCH1 = SetParam(ParScopeAdTypeCH1, 0);
            // AdType CH2
            returnStructParScopeAdTypeCH2 = SetParam(ParScopeAdTypeCH2, 0);
            // AdType CH3
            returnStructParScopeAdTypeCH3 = SetParam(ParScopeAdTypeCH3, 0);

            // Set Scope trigger
            switch (settings.TriggerChannel)
            {
                case 1:
                    SetParam(ParScopeTriggerSource, ch1.Source);
                    SetParam(ParScopeTriggerTaskkontext, 0);
                    SetParam(ParScopeTriggerAdressierungsart, 0);
                    SetParam(ParScopeTriggerSegmentadr, ch1.Segment);
                    SetParam(ParScopeTriggerAdrOffset, ch1.Offset);
                    SetParam(ParScopeTriggerType, ch1.Type);
                    break;
                case 2:
                    SetParam(ParScopeTriggerSource, ch2.Source);
                    SetParam(ParScopeTriggerTaskkontext, 0);
                    SetParam(ParScopeTriggerAdressierungsart, 0);
                    SetParam(ParScopeTriggerSegmentadr, ch2.Segment);
                    SetParam(ParScopeTriggerAdrOffset, ch2.Offset);
                    SetParam(ParScopeTriggerType, ch2.Type);
                    break;
                case 3:
                    SetParam(ParScopeTriggerSource, ch3.Source);
                    SetParam(ParScopeTriggerTaskkontext, 0);
                    SetParam(ParScopeTriggerAdressierungsart, 0);
                    SetParam(ParScopeTriggerSegmentadr, ch3.Segment);
                    SetParam(ParScopeTriggerAdrOffset, ch3.Offset);
                    SetParam(ParScopeTriggerType, ch3.Type);
                    break;
            }
            IParameterResult scopeTriggerMode = SetParam(ParScopeTriggerMode, settings.TriggerMode);
            // A trigger delay outside the range -100 to 400 (exclusive) is not written, and only a
            // warning is shown.
            if (settings.TriggerDelay < 400 && settings.TriggerDelay > -100)
            {
                SetParam(ParScopeTriggerDelay, settings.TriggerDelay);
            }
            else
            {
                MessageBox.Show(Resources.ScopeDelayWarnung);
            }

            // Set Scope trigger level
            long triggerlevel = (long)settings.TriggerLevel;
            int[] scopeTriggerLevel = { 0, 0, 0 };
            // fill the uiant fields for the triggerlevel
            scopeTriggerLevel[0] = Convert.ToInt32((triggerlevel & 0xFFFF)) + ((settings.TriggerMode << 16) & 0xFF0000);
            scopeTriggerLevel[1] = Convert.ToInt32((triggerlevel >> 16) & 0xFFFFFF);
            scopeTriggerLevel[2] = Convert.ToInt32((triggerlevel >> (16 + 24)) & 0xFFFFFF);
            IParameterResult returnStructParScopeTriggerLevel0 = SetParam(ParScopeTriggerLevel0, scopeTriggerLevel[0]);
            IParameterResult returnStructParScopeTriggerLevel1 = SetParam(ParScopeTriggerLevel1, scopeTriggerLevel[1]);
            IParameterResult returnStructParScopeTriggerLevel2 = SetParam(ParScopeTriggerLevel2, scopeTriggerLevel[2]);

            // Set unused channels to 0
            for (int i = 734; i < 739; i++)
            {
                SetParam(i, 7, false, 0);
                SetParam(i, 9, false, 0);
                SetParam(i, 10, false, 0);
                SetParam(i, 11, false, 0);
                SetParam(i, 12, false, 0);
            }

            Tracer.LeaveMethod(true);
            return true;
        }

        private void ConvertVoltageChannel(double[] channelData)
        {
            // A fixed factor from raw counts to volts. For example, 1,000,000 counts give about
            // 0.62 V.
            double voltageFactor = 6.202608346939087e-07;
            for (int i = 0; i < channelData.Length; i++)
            {
                channelData[i] = voltageFactor * channelData[i];
            }
        }

        private void ConvertTorqueChannel(double[] channelData)
        {
            IParameterResult ratedTorque = GetParam(ParMaxTorque);
            // Read the correct scale of the actual motor
            float ratedTorqueFloat = Convert.ToSingle(ratedTorque.ParameterValue.Value);
            for (int i = 0; i < channelData.Length; i++)
            {
                // The scope data is normalized to Int32.MaxValue
                double tempscopeTorque = channelData[i] / int.MaxValue;
                // Full scale (int.MaxValue) corresponds to twice the read torque value. For
                // example, half scale with 10 Nm gives 10 Nm.
                channelData[i] = ratedTorqueFloat * 2f * tempscopeTorque;
            }

        }

        private void ConvertSpeedChannel(double[] channelData)
        {
            for (int i = 0; i < channelData.Length; i++)
            {
                // The scope data is normalized to Int32.MaxValue
                double tempscopeSpeed = channelData[i] / int.MaxValue;
                // Full scale corresponds to 480000 speed units.
                channelData[i] = Convert.ToDouble(480000 * tempscopeSpeed);
            }

        }

        private void ConvertCurrentChannel(double[] channelData)
        {
            IParameterResult motorRatedCurrent = GetParam(ParMaxDeviceCurrent);
            // Read the correct scale of the actual motor
            float motorRatedCurrentFloat = Convert.ToSingle(motorRatedCurrent.ParameterValue.Value);
            double ratedMotorCurrentOnRoot2 = motorRatedCurrentFloat * Math.Sqrt(2);
            for (int i = 0; i < channelData.Length; i++)
            {
                // The scope data is normalized to 2^30
                double tempscopeCurrent = channelData[i] / 1073741824.0;
                channelData[i] = Convert.ToDouble(ratedMotorCurrentOnRoot2 * tempscopeCurrent);
            }
            
        }

        private void ConvertPositionChannel(double[] channelData)
        {
            for (int i = 0; i < channelData.Length; i++)
            {
                // The scope data represents a position 0xFFF16832=>?;
                double tempscopeCurrent = channelData[i] * 180 / 0x8000;
                channelData[i] = Convert.ToDouble(tempscopeCurrent);
            }

        }

        private void ConvertMotorCurrentChannel(double[] channelData)
        {
            // Motorstrom ist Gerätestrom * 2
            IParameterResult motorRatedCurrent = GetParam(ParMaxDeviceCurrent);
            // Read the correct scale of the actual motor
            float motorRatedCurrentFloat = Convert.ToSingle(motorRatedCurrent.ParameterValue.Value);
            // Full scale is twice the peak device current, 2·√2·I. For example, I = 10 A gives
            // about 28.3 A.
            double ratedMotorCurrentOnRoot2 = motorRatedCurrentFloat*2*Math.Sqrt(2);
            for (int i = 0; i < channelData.Length; i++)
            {
                // The scope data is normalized to Int32.MaxValue
                double tempscopeCurrent = channelData[i] / int.MaxValue;
                channelData[i] = Convert.ToDouble(ratedMotorCurrentOnRoot2 * tempscopeCurrent);
            }

        }

        /// <summary>
        /// Cuts a channel down to the samples where the flag channel equals 1, plus vorgeschichte
        /// samples before the first one. The search starts at index 5, so a flag set in the first
        /// five samples is ignored. If no flag is set, BeginAction stays 0 and the result holds
        /// only vorgeschichte samples, capped at the channel length.
        /// </summary>
        private double[] TrimChannelByFlag(double[] valueChannel, double[] flagChannel, int vorgeschichte)
        {
            //Zwischenspeichern der positioner busy flag, um die maskierte Datenlaenge pruefen zu koennen
            int busyflagSAMPLES = 0;
            // Noetige Variablen speziell fuer die Anfangsaktion
            bool schonMal = true;
            int BeginAction = 0;
            int offset = 0;
            // Berechnung der noetigen Laenge fuer das neue Array.
            for (int j = 5; j < valueChannel.Length; j++)
            {
                if (flagChannel[j] == 1)
                {
                    busyflagSAMPLES = busyflagSAMPLES + 1;
                    if (schonMal)
                    {
                        BeginAction = j;
                        schonMal = false;
                    }
                }
            }
            // Moves the start back by the pre-history. For example, a first busy sample at 250
            // with vorgeschichte 100 gives a start of 150.
            BeginAction = BeginAction - vorgeschichte;

            //Falls der Start an das Ende des Arrays reicht (ist dann geringer als 0)
            if (BeginAction < 0)
            {
                // When the pre-history reaches past index 0, the shortfall is subtracted from the
                // length, so the window is not widened past the start of the array.
                offset = BeginAction;
                BeginAction = 0;
            }
            // This value is the new array length. The copied source range runs from BeginAction
            // for that many samples, capped at the end of the channel.
            busyflagSAMPLES = busyflagSAMPLES + vorgeschichte + offset;
            if (BeginAction + busyflagSAMPLES > valueChannel.Length)
                busyflagSAMPLES = valueChannel.Length - BeginAction;
            int titel = 0;
            // Das neue reduzierte Arraya aufbauen.
            double[] chTptr = new double[busyflagSAMPLES];
            for (int i = BeginAction; i < BeginAction + busyflagSAMPLES; i++)
            {
                chTptr[titel] = valueChannel[i];
                titel++;
            }

            return chTptr;
        }
    }
}
