/*
 * Declares what the identification stages need from a drive: raw parameter access, controller
 * inhibit, jog and profile motion, PRBS excitation, scope setup and readout, and motor and
 * controller parameter accessors. Most commands report success as a bool, while parameter reads
 * return IParameterResult. Backup members come in Make/Apply pairs. The scope members take a
 * Stages value and analysis and excitation kinds, so one device object serves every stage.
 */
using LoadIdentificationAddIn.Communication;
using LoadIdentificationAddIn.ContainerClasses;
using Lanrovel.Model.Parameter;
using System;

namespace LoadIdentificationAddIn.Interfaces
{
    /// <summary>
    /// Interface for the identification device
    /// </summary>
    public interface IIdentificationDevice
    {
        Communicator Connector { get; }

        #region Backup / Restore Stuff

        PosProfile ProfileBackup { get; }

        #endregion

        #region Sample counts

        /// <summary>
        /// Each stage has a current and a maximum sample count, both read-only to callers.
        /// </summary>
        int SampleCountsInertia { get; }
        int SampleCountsCurrent { get; }
        int SampleCountsStep { get; }
        int MaxSampleCountsInertia { get; }
        int MaxSampleCountsCurrent { get; }
        int MaxSampleCountsStep { get; }

        #endregion

        #region IO

        /// <summary>
        /// InitialiseParam, GetParam and SetParam share the address, subAddress and isIndex triple;
        /// an IParameter from InitialiseParam can go to the overloads that take one.
        /// </summary>
        IParameter InitialiseParam(int address, int subAddress, bool isIndex);
        IParameterResult GetParam(int address, int subAddress, bool isIndex);
        IParameterResult GetParam(IParameter param);
        IParameterResult SetParam(IParameter param, object data);
        IParameterResult SetParam(int address, int subAddress, bool isIndex, object data);
        byte[] GetFile(string filename);

        #endregion

        #region Controller inhibit
        bool GetControllerInhibit();
        bool SetControllerInhibit(bool state);
        #endregion

        #region Device Properties
        Single GetMaxTorque();

        Single GetRatedTorque();

        Single GetRatedCurrent();

        int GetRatedSpeedRPM();

        int GetActualSpeedRPM();

        /// <summary>
        /// SetSpeedCtrlParam reports success, while SetICtrlParams takes the same gain and
        /// reset-time pair but returns nothing.
        /// </summary>
        bool SetSpeedCtrlParam(Double vp, Double tn);

        bool SetJParam(Double j);

        void SetAxis(int achse);

        float GetExcitationAmplitude();

        float GetExcitationOffset();

        string GetFchop();

        string GetSwVersion();
        #endregion

        #region jog control

        bool ManJogStop();
        /// <summary>
        /// ManJogStart takes only a direction flag; the speed is set separately through
        /// SetManJogSpeed.
        /// </summary>
        bool ManJogStart(bool direction);
        bool SetManJogSpeed(float newSpeed);
        bool SetRefPos();

        #endregion

        #region filter control
        bool SetSpeedFilterTime(int Filtertime);
        #endregion

        #region prbs

        bool InertiaCurrentBackupMake();
        bool InertiaCurrentBackupApply();
        bool PrbsBackupMake();
        bool SetTargetVelocity(int speed);
        double GetSpeedResolution();
        bool PrbsBackupApply();
        /// <summary>
        /// kindOfAnalysis is a plain int, so a cast from Constants.KindOfPrbsAnalysis, None = -1
        /// included, is not checked by the type.
        /// </summary>
        bool SetPrbsParams(int duration, float amplitude, int kindOfAnalysis);
        /// <summary>
        /// mfeWithLowFreq is passed as an int rather than a bool.
        /// </summary>
        bool PrbsStart(int stepNo, int kindOfAnalysis, int mfeWithLowFreq);
        bool PrbsStop();
        bool PrbsSleep();
        /// <summary>
        /// The switch is passed as a byte here, while Activate_DC_ShortCut_Brake takes a Boolean.
        /// </summary>
        bool ActivateMFE(Byte on_off);
        void Activate_DC_ShortCut_Brake(Boolean on_off);
        void SetSW_Version(Byte alt_neu);

        #endregion

        #region profile stuff
        /// <summary>
        /// Takes the same speed and unit-flag pair that StageParameters keeps for each stage.
        /// </summary>
        PosProfile GenerateProfile(ProfileTypes inType, Double inTime, Double inSpeed, bool inSpeedIsRpm);
        /// <summary>
        /// ProfileBackupMake returns a PosProfile that ProfileBackupApply accepts, so the object
        /// read before a stage can be written back unchanged.
        /// </summary>
        PosProfile ProfileBackupMake();
        bool ProfileBackupApply(PosProfile backup);
        /// <summary>
        /// The field-by-field overload has the same six values as the properties of PosProfile,
        /// which the second overload takes whole.
        /// </summary>
        bool SetProfileParams(Double inAcc, Double inDecc, Double inSpeed, int inMode, Double inTarget, double inSmoothingTime);
        bool SetProfileParams(PosProfile profile);
        #endregion

        #region Profile actions
        /// <summary>
        /// ProfileStart takes a type, a pass and a timeout; ProfileActive and ProfileFinished are
        /// separate queries.
        /// </summary>
        bool ProfileStart(Int32 type, Int32 pass, Int32 timeoutTime);
        bool ProfileStop();
        bool ProfileActive();
        bool ProfileFinished();

        #endregion

        #region Additional DriveStuff
       
        // Not available for all applications, as variables have to be present
        // Variables for reset of TargetVelocity
        // not available anymore, as RampDown is not active per default
        bool RampDown();
        #endregion

        #region Set scope values
        /// <summary>
        /// The scope channels can be chosen either as ChannelTypes codes or as name strings.
        /// </summary>
        bool SetScopeParams(ScopeSettings settings, ChannelTypes ch1, ChannelTypes ch2, ChannelTypes ch3);

        bool SetScopeInternParams(ScopeSettings settings, String ch1, String ch2, String ch3);
        #endregion

        #region Scope Actions
        bool ScopeStart();

        bool ScopeStop();

        bool ScopeActive();
        #endregion

        #region Read Scope data
        /// <summary>
        /// kindOfExitation lines up with Constants.KindOfExitation, where PRBS is 0 and MFE is 1.
        /// </summary>
        bool StoreScopeData(Stages stage, int info, int kindOfAnalysis, int kindOfExitation);

        /// <summary>
        /// Also receives StageParameters and returns the processed data as a ScopeDataStorage.
        /// </summary>
        ScopeDataStorage ProcessScopeData(StageParameters identParameters, Stages stage, int kindOfAnalysis, int kindOfExitation);
        #endregion

        #region Scopedata retrieval
        Int32 GetOffsetTrigger();
        Int32 GetOffsetdata();
        #endregion

        #region Read Symbol File
        Int32 GetSymbolFile(String name);
        #endregion

        #region parameter I/O

        Double GetNennstrom();
        void SetNennstrom(Double current);
        void SetMaxCurrent(Double current);
        Double GetMaxCurrent();
        #endregion

        #region Motor Identification Parameter I/O

        int GetErrorCode();
        void SetVorsteuerungStromregler(bool enable);
        void SetLssSaturation(bool enable);
        bool GetLssSaturation();
        void SetICtrlParams(double vp, double tn);
        int GetMotorCtrl();
        double GetMotorStaenderwiderstand();
        double GetMotorStreuinduktivitaet();
        double GetMotorHauptinduktivitaet();
        double GetImaxLssSaettigungskennlinie();
        /// <summary>
        /// These characteristic curves and the WRK_U/WRK_I accessors handle one point per call,
        /// addressed by an int index.
        /// </summary>
        double GetLssKennlinie(int index);
        double GetLhKennlinie(int index);
        double GetZwischenkreisspannung();
        double GetMotorRotorwiderstand();
        double GetWRK_U(int index);
        void SetWRK_U(int index, double val);
        double GetWRK_I(int index);
        void SetWRK_I(int index, double val);
        double GetVpP();
        double GetVpI();
        double GetTnI();
        double GetVpN();
        double GetTnN();
        double GetTvN();
        double GetTfiltN();
        double GetMotortemperatur();
        double GetMaxDeviceCurrent();
        /// <summary>
        /// The value goes as a string both ways, like GetFchop and the SCHALTFREQUENZ constant.
        /// </summary>
        string GetSchaltfrequenz();
        double GetBrakeCurrent();
        void SetBrakeCurrent(double bremsstrom);
        void SetSchaltfrequenz(string frequenz);
        bool GetVorsteuerungStromregler();
        double GetMotorCosPhi();
        double GetMotorNennspannung();
        double GetMotorNennfrequenz();
        void SetTestmodusMotorregelung(int val);
        int GetTestmodusMotorregelung();
        void SetFangschaltung(bool enable);
        void SetAppkikationenable(bool enable);
        /// <summary>
        /// Returns nothing, so the outcome can only be seen through the matching getters.
        /// </summary>
        void calcICtrlParam();
        #endregion
    }
}
