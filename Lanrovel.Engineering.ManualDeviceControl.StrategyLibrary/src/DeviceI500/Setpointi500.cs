/*
 * Runs manual setpoint control of a device by reading and writing the parameters in Parameters.
 * The abstract base holds the shared sequence, and the two subclasses only choose the target and
 * actual-value parameters, the operation mode value and the setpoint limits. Control is taken by
 * clearing the movement control word and switching keypad control to the manual fixed setpoint
 * mode. A run clamps and writes the target, then starts movement, and stopping clears the control
 * word again. The only state the class keeps itself is a keepalive counter, while preconditions
 * gate starting and ongoing operation on status and control-source values.
 */
namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.DeviceI500
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
    using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    public abstract class Setpointi500 : SetpointBaseStrategy
    {
        /// <summary>
        /// Last value written to P2602_KeepAliveCounter. RunAction resets it to 0 so the first
        /// write of a run is 1, and KeepAliveAction keeps it within 1 to 10000.
        /// </summary>
        int keepAliveCounter;

        protected Setpointi500(IParameterManager pm, IAxisDetector axes) : base(pm, axes) { }


        /// <summary>
        /// Resolves IParameterManager from SystemManager and pairs it with a new AxisDetectori500,
        /// so the strategy can be created without arguments.
        /// </summary>
        protected Setpointi500() : this(SystemManager.GetService<IParameterManager>(), new AxisDetectori500())
        { }

        public override double MaxRampValue => 3600;

        public override double MinRampValue => 0;

        public override string RampUnit => TextData.RampUnit;

        protected override IndexId StopMethodParameter => Parameters.P2838_StopMethod;

        /// <summary>
        /// Reads P2602_Timeout as seconds, so 2.5 gives 2.5 s. When the read yields no value, the
        /// interval falls back to one second. The axis number is ignored here, as in every method
        /// of this class.
        /// </summary>
        public override TimeSpan GetKeepAliveInterval(int axisnumber)
        {
            var timeout = ReadWithCache<double>(Parameters.P2602_Timeout);
            return TimeSpan.FromSeconds(timeout ?? 1);
        }

        /// <summary>
        /// Falls back to 0 when the ramp time read yields no value.
        /// </summary>
        public override double GetRampValue(int axisNumber)
        {
            return ReadWithCache<double>(Parameters.P2602_RampTime) ?? 0;
        }

        /// <summary>
        /// Returns an empty string when there is no parameter manager or the device lacks the stop
        /// method parameter. Otherwise it returns the parameter's display text, which is null if
        /// the read or its value comes back null.
        /// </summary>
        public override string GetStopMethodDescription()
        {
            var param = ParameterManager?.GetParameter(Device, StopMethodParameter);
            return param == null ? "" : ParameterManager.Read(param)?.ParameterValue?.ValueText;
        }

        public override double GetTargetSetpoint(int axisNumber)
        {
            return ReadWithCache<double>(SetpointTargetParameter) ?? 0;
        }

        /// <summary>
        /// True only when the device has the movement control word and the operation mode reads
        /// exactly SetpointModeValue (1 for PID, 2 for torque). An unreadable mode gives null,
        /// which compares unequal, so the result is false.
        /// </summary>
        public override bool IsSupported()
        {
            if(ParameterManager.GetParameter(Device, Parameters.P2602_MovementControlWord) != null)
            {
                var opmode = (int?)ReadWithCache<byte>(Parameters.P282B_MovementOperationMode);
                var setOpMode = SetpointModeValue;
                return opmode == setOpMode;
            }
            return false;
        }

        /// <summary>
        /// Writes KeypadControlOff (0) to keypad control, the same value RestoreDeviceState writes.
        /// </summary>
        public override void OnUnexpectedStop(int axisNumber)
        {
            var param = ParameterManager.GetParameter(Device, Parameters.P2602_KeypadControl);
            Write(param, Parameters.Values.KeypadControlOff);
        }

        /// <summary>
        /// Writes the value as given; SetTargetSetpoint below likewise writes without the clamping
        /// that RunAction applies.
        /// </summary>
        public override void SetRampValue(int axisNumber, double value, CancellationToken cancelToken)
        {
            var param = ParameterManager.GetParameter(Device, Parameters.P2602_RampTime);
            Write(param, value);
        }

        public override void SetTargetSetpoint(int axisNumber, double setpoint, CancellationToken cancelToken)
        {
            var param = ParameterManager.GetParameter(Device, SetpointTargetParameter);
            Write(param, setpoint);
        }

        protected override IEnumerable<IPrecondition> CreatePreconditions()
        {
            // Performing checks: this one fails when the active control source reads 8. Each
            // lambda takes p.Single(), which works only because every precondition here names
            // exactly one parameter.
            yield return new ParameterPrecondition(new Guid("{A2605815-7DE0-45CB-897E-1CB3444A2949}"), PreconditionType.Performing,
                p => RunSingleParameterCondition<byte>(p.Single(), (byte val) => val != 8),
                TextData.PreconditionKeypad, DisplayType.Toast, Parameters.P282B_ActiveControlSource);

            // Masks the low three bits: 0x0027 gives 7 and fails, while 0x0023 gives 3 and passes.
            yield return new ParameterPrecondition(new Guid("{36B41F5A-5757-4E3D-8208-5DF604D0F193}"), PreconditionType.Performing,
                p => RunSingleParameterCondition<ushort>(p.Single(), (ushort val) => (val & 0b111) != 7),
                TextData.PreconditionControllerInhibited, DisplayType.Toast, Parameters.P6041_DeviceStatusWordCia);

            // Starting checks: the P282A status byte must lie in 3 to 9 inclusive, so 6, the value
            // GetIsRunning looks for, passes and 2 fails.
            yield return new ParameterPrecondition(new Guid("{702D7587-D2EB-4556-AF52-2C4D642AD29A}"), PreconditionType.Starting,
                   p => RunSingleParameterCondition<byte>(p.Single(), (byte val) => val >= 3 && val <= 9),
                   TextData.PreconditionRunReadySwitchOn, DisplayType.Toast, Parameters.P282A_DeviceStatusWord);

            // Requires control source 9, the same value TakeControlAction waits for.
            yield return new ParameterPrecondition(new Guid("{BFF7623D-14ED-4E0D-958A-7794EDC9D58F}"), PreconditionType.Starting,
                   p => RunSingleParameterCondition<byte>(p.Single(), (byte val) => val == 9),
                   TextData.PreconditionRunManualMode, DisplayType.Toast, Parameters.P282B_ActiveControlSource);

            // Bit 3 must be clear, and the next three checks need bits 4, 5 and 15 set. For
            // example, 0x8030 satisfies all four, while 0x8038 fails only this one.
            yield return new ParameterPrecondition(new Guid("{66F96229-5130-47D6-B376-41379E69DC93}"), PreconditionType.Starting,
                   p => RunSingleParameterCondition<ushort>(p.Single(), (ushort val) => (val & (1 << 3)) == 0),
                   TextData.PreconditionRunFault, DisplayType.Toast, Parameters.P6041_DeviceStatusWordCia);

            yield return new ParameterPrecondition(new Guid("{646799C7-0AED-469B-941A-508DBB2AB905}"), PreconditionType.Starting,
                   p => RunSingleParameterCondition<ushort>(p.Single(), (ushort val) => (val & (1 << 4)) == 1 << 4),
                   TextData.PreconditionRunVoltage, DisplayType.Toast, Parameters.P6041_DeviceStatusWordCia);

            yield return new ParameterPrecondition(new Guid("{7528C96A-CCC2-4D9D-9084-F01EE88C78BF}"), PreconditionType.Starting,
                   p => RunSingleParameterCondition<ushort>(p.Single(), (ushort val) => (val & (1 << 5)) == 1 << 5),
                   TextData.PreconditionRunQuickStop, DisplayType.Toast, Parameters.P6041_DeviceStatusWordCia);

            yield return new ParameterPrecondition(new Guid("{D02EAE59-0BF7-4654-B20D-177F37B75EC6}"), PreconditionType.Starting,
                   p => RunSingleParameterCondition<ushort>(p.Single(), (ushort val) => (val & (1 << 15)) == 1 << 15),
                   TextData.PreconditionRunSto, DisplayType.Toast, Parameters.P6041_DeviceStatusWordCia);
        }

        /// <summary>
        /// The same nine parameters for every axis, including the subclass-specific target and
        /// actual setpoint parameters and the stop method.
        /// </summary>
        protected override IEnumerable<ParameterId> GetAllParameters(int axis)
        {
            return new[]
            {
                Parameters.P2602_KeypadControl,
                Parameters.P282B_MovementOperationMode,
                Parameters.P282B_ActiveControlSource,
                Parameters.P2602_RampTime,
                Parameters.P6041_DeviceStatusWordCia,
                Parameters.P282A_DeviceStatusWord,
                SetpointTargetParameter,
                SetpointCurrentParameter,
                StopMethodParameter
            };
        }

        /// <summary>
        /// A cached byte read of P282A; null or any value other than 6 counts as not running.
        /// </summary>
        protected override bool GetIsRunning(int axis)
        {
            var statusword = (int?)ReadWithCache<byte>(Parameters.P282A_DeviceStatusWord);
            // 0110 - Operation Enabled
            return statusword == 0b0110;
        }

        /// <summary>
        /// Increments before writing and wraps after 10000: a counter at 10000 becomes 10001,
        /// exceeds the limit and is written as 1. As a result, this method never writes 0.
        /// </summary>
        protected override void KeepAliveAction(int axisNumber)
        {
            var param = ParameterManager.GetParameter(Device, Parameters.P2602_KeepAliveCounter);
            keepAliveCounter++;
            if (keepAliveCounter > 10000)
            {
                keepAliveCounter = 1;
            }
            Write(param, keepAliveCounter);
        }

        /// <summary>
        /// Leaves keypad control untouched only when it reads KeypadControlFullControl (1). Any
        /// other value, including an unreadable one, is replaced with Off (0), so the manual fixed
        /// setpoint (2) that TakeControlAction sets is switched off.
        /// </summary>
        protected override void RestoreDeviceState()
        {
            var value = (int?)ReadWithCache<byte>(Parameters.P2602_KeypadControl);
            const int keypadFullcontrol = Parameters.Values.KeypadControlFullControl;
            if (value == keypadFullcontrol)
            {
                // everything is ok -> do nothing
                return;
            }

            var param = ParameterManager.GetParameter(Device, Parameters.P2602_KeypadControl);
            Write(param, Parameters.Values.KeypadControlOff);
        }

        /// <summary>
        /// Clamps into the subclass borders before writing: with the PID limits of -300 to 300, 350
        /// becomes 300 and -500 becomes -300. The target is written before movement is requested.
        /// </summary>
        protected override void RunAction(int axisNumber, double setpoint, CancellationToken token)
        {
            double min, max;
            GetSetpointBorders(out min, out max);
            double newSetpoint = Math.Min(Math.Max(setpoint, min), max);
            var targetParam = ParameterManager.GetParameter(Device, SetpointTargetParameter);
            Write(targetParam, newSetpoint);

            var param = ParameterManager.GetParameter(Device, Parameters.P2602_MovementControlWord);
            // Restarting the counter here makes the first keepalive of the run write 1.
            keepAliveCounter = 0;
            KeepAliveAction(axisNumber);
            // Hands WaitForValue the movement control word with value 1 and the check that P282A
            // reads 6, the value GetIsRunning treats as running.
            WaitForValue<byte>(param, Parameters.P282A_DeviceStatusWord, 1, val => val == 6, token);
        }

        /// <summary>
        /// Writes 0 to the movement control word, the same write that TakeControlAction begins
        /// with.
        /// </summary>
        protected override void StopAction(int axisNumber)
        {
            Write(ParameterManager.GetParameter(Device, Parameters.P2602_MovementControlWord), (byte)0);
        }

        /// <summary>
        /// Clears the movement control word before switching keypad control. It then hands
        /// WaitForValue the keypad parameter with KeypadControlManualFixedSetpoint (2) and the
        /// check that the active control source reads 9.
        /// </summary>
        protected override void TakeControlAction(int axisNumber, CancellationToken cancelToken)
        {
            // Stop previous movement
            Write(ParameterManager.GetParameter(Device, Parameters.P2602_MovementControlWord), (byte)0);

            var param = ParameterManager.GetParameter(Device, Parameters.P2602_KeypadControl);
            WaitForValue<byte>(param, Parameters.P282B_ActiveControlSource, Parameters.Values.KeypadControlManualFixedSetpoint, val => val == 9, cancelToken);
        }
    }

    /// <summary>
    /// PID setpoints in operation mode 1, clamped to -300..300 in RunAction; every preset value
    /// lies inside those limits.
    /// </summary>
    [StrategyComponent]
    public class ManualPIDSetpointi500 : Setpointi500, IManualPIDSetpoint
    {
        /// <summary>
        /// The -200.0 literal makes the array double[], and a new array is built on each access.
        /// </summary>
        public override double[] AvailableSetpointValues => new[]
        {
            -200.0,
            -100,
            -50,
            -20,
            -10,
            0,
            10,
            20,
            50,
            100,
            200
        };

        public override SetpointMode Mode => SetpointMode.IndividualSetting;

        public override string SetpointFormat => "0.00";

        public override string SetpointUnit => Resources.PIDUnit;

        protected override IndexId SetpointCurrentParameter => Parameters.P401F_CurrentPid;

        /// <summary>
        /// IsSupported compares this with P282B_MovementOperationMode.
        /// </summary>
        protected override byte SetpointModeValue => 1;

        protected override IndexId SetpointTargetParameter => Parameters.P2602_TargetPid;

        public override void GetSetpointBorders(out double min, out double max)
        {
            min = -300;
            max = 300;
        }
    }

    /// <summary>
    /// Torque setpoints in operation mode 2, with limits of -400 to 400 and the same presets as the
    /// PID variant.
    /// </summary>
    [StrategyComponent]
    public class ManualSetTorquei500 : Setpointi500, IManualSetTorque
    {
        public override double[] AvailableSetpointValues => new[]
        {
            -200.0,
            -100,
            -50,
            -20,
            -10,
            0,
            10,
            20,
            50,
            100,
            200
        };

        public override SetpointMode Mode => SetpointMode.SetParameter;

        public override string SetpointFormat => "0.0";

        public override string SetpointUnit => Resources.TorqueUnit;

        protected override IndexId SetpointCurrentParameter => Parameters.P6077_CurrentTorque;

        protected override byte SetpointModeValue => 2;

        protected override IndexId SetpointTargetParameter => Parameters.P2602_TargetTorque;

        public override void GetSetpointBorders(out double min, out double max)
        {
            min = -400;
            max = 400;
        }
    }
}
