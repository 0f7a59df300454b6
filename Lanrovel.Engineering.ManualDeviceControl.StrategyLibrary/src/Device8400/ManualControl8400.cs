/*
 * Runs a device's manual speed mode by reading and writing its parameters through the base
 * strategy's Write and ReadWithCache helpers. RunAction switches manual control on, restarts a
 * rolling keep-alive counter, sets the speed and finally writes ControllerInhibit 1. StopAction
 * writes speed 0 and keeps the counter moving while the drive ramps down. It then writes
 * ControllerInhibit 0 and switches manual control off. The keep-alive period is derived from the
 * device's Timeout parameter, and five preconditions test status bits before operation. The flag
 * disableCheckInhibitController links the run and stop paths to the software inhibit precondition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Engineering.ManualDeviceControl.StrategyLibrary.Device8400
{
    [StrategyComponent]
    public class ManualControl8400 : ManualControlBaseStrategy
    {
        const ushort FallbackKeepAliveMilliseconds = 500;

        const double FallbackRampSeconds = 2.0;

        /// <summary>
        /// Keeps the keep-alive period below the device timeout: a Timeout of 500 ms gives 500 ×
        /// 0.7 = 350 ms between keep-alives.
        /// </summary>
        const double KeepAliveFearFactor = 0.7;
        /// <summary>
        /// Lower bound applied to the Timeout value: a read of 20 is raised to 50, giving a 35 ms
        /// interval.
        /// </summary>
        const ushort MinKeepAliveMilliseconds = 50;

        /// <summary>
        /// RunAction sets this flag, and StopAction, OnUnexpectedStop and RestoreDeviceState clear
        /// it. While it is true, OnConditionRuntimeIsControllerInhibited passes without reading the
        /// device.
        /// </summary>
        bool disableCheckInhibitController;
        /// <summary>
        /// Counter written to ManualControlActive on each keep-alive; it runs from 1 to 10000 and
        /// then wraps to 1.
        /// </summary>
        ushort keepAliveValue;

        #region Constructor

        public ManualControl8400()
            : base(SystemManager.GetService<IParameterManager>(), new AxisDetector8400())
        { }


        #endregion

        #region Properties

        public override string ElectricalUnit
        {
            get { return "A"; }
        }

        public override double MaxSpeed
        {
            get { return 100; }
        }

        public override double MinSpeed
        {
            get { return -100; }
        }

        public override string SpeedUnit
        {
            get { return "%"; }
        }

        public override IEnumerable<double> SpeedValues
        {
            get { return new double[] { -20, -10, -5, -2, -1, 0, 1, 2, 5, 10, 20 }; }
        }

        public override bool SupportsElectricalCurrent
        {
            get { return false; }
        }

        #endregion

        #region ManualControlStrategy8300

        /// <summary>
        /// Each callback reads its listed parameter with parameters.Single(), so every precondition
        /// must name exactly one parameter. On a null read, each bit-mask test compares null and
        /// returns false, while the remote-control check returns true.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IPrecondition> CreatePreconditions()
        {
            yield return new ParameterPrecondition(
                Guid.Parse("D170C834-38F7-4891-8891-9465585A719D"),
                PreconditionType.Hardware,
                OnConditionIsControllerInhibited,
                TextData.PreconditionControllerInhibited,
                parameters: Parameters.ParameterC150);

            yield return new ParameterPrecondition(
                Guid.Parse("1FD7D017-B25B-4B76-86FD-9C1BA629B2B0"),
                PreconditionType.Hardware,
                OnConditionRemoteControlIsNotActive,
                TextData.PreconditionNoRemoteControl,
                parameters: Parameters.ManualControlOnOff);

            yield return new ParameterPrecondition(
                Guid.Parse("13C06DB6-BB0D-4ED6-916E-98FBD7B1C9CF"),
                PreconditionType.Software,
                OnConditionRuntimeIsControllerInhibited,
                TextData.PreconditionControllerInhibitedSoftware,
                parameters: Parameters.ControllerInhibitStatus);

            yield return new ParameterPrecondition(
                Guid.Parse("1025787D-7237-4371-82E4-D27B41061979"),
                PreconditionType.Software,
                OnConditionNoError,
                TextData.PreconditionNoError,
                parameters: Parameters.ErrorState);

            yield return new ParameterPrecondition(
                Guid.Parse("8163A1CA-D392-4C63-ADD6-73C35784FB0C"),
                PreconditionType.Software,
                OnConditionIsFirstBitNotSet,
                TextData.PreconditionHardware,
                parameters: Parameters.ControllerInhibitStatus);
        }

        /// <summary>
        /// The axis argument isn't used; every axis gets the same list.
        /// </summary>
        protected override IEnumerable<ParameterId> GetAllParameters(int axis)
        {
            return new CodeId[]
            {
                Parameters.ControllerInhibit,
                Parameters.ErrorState,
                Parameters.ManualControlActive,
                Parameters.ManualControlOnOff,
                Parameters.ControllerInhibitStatus,
                Parameters.ParameterC150,
                Parameters.Speed,
                Parameters.Timeout,
            };
        }

        public override double GetElectricalCurrent(int axis)
        {
            // not supported by AxisDetector8400
            return 0;
        }

        public override double GetElectricalMaxCurrent(int axis)
        {
            // not supported by AxisDetector8400
            return 0;
        }

        public override TimeSpan GetKeepAliveInterval(int axisnumber)
        {
            return TimeSpan.FromMilliseconds(GetKeepAliveMilliseconds() * KeepAliveFearFactor);
        }


        public override void OnUnexpectedStop(int axisNumber)
        {
            // Sends one more counter value, then switches manual control off; unlike StopAction,
            // this path writes neither speed nor ControllerInhibit.
            KeepAliveAction(axisNumber);

            Write(ParameterManager.GetParameter(Device, Parameters.ManualControlOnOff), (ushort)0);
            disableCheckInhibitController = false;
        }

        #endregion

        #region ManualControlStrategy

        protected override bool GetIsRunning(int axis)
        {
            // A null C150 read makes the mask test false, so the axis reports not running. Running
            // needs bit 0x80 of C150 clear and ManualControlOnOff equal to 2, the value RunAction
            // writes.
            var codeC150Value = this.ReadWithCache<ushort>(Parameters.ParameterC150);
            var onOffValue = this.ReadWithCache<ushort>(Parameters.ManualControlOnOff).GetValueOrDefault();

            var isControllerEnabled = (codeC150Value & 0x80) == 0;
            var isRemoteControlActive = onOffValue == 2;

            return isControllerEnabled && isRemoteControlActive;
        }

        protected override void KeepAliveAction(int axisNumber)
        {
            // The check catches 10001 and wraps it to 1, so the counter never exceeds 10000. After
            // RunAction resets it to 0, the first value sent is 1.
            keepAliveValue++;

            if (keepAliveValue > 10000)
            {
                keepAliveValue = 1;
            }

            // runtime write (cannot be checked with result)
            Write(ParameterManager.GetParameter(Device, Parameters.ManualControlActive), keepAliveValue);
        }

        protected override void RestoreDeviceState()
        {
            disableCheckInhibitController = false;
        }

        protected override void RunAction(int axisNumber, double speed, CancellationToken token)
        {
            // Cancellation is checked between writes. A cancel ends the sequence where it is, and
            // earlier writes and the flag stay in place.
            if (token.IsCancellationRequested)
                return;
            // runtime write (cannot be checked with result)
            disableCheckInhibitController = true;
            // From this point on, the software inhibit precondition returns true without reading
            // ControllerInhibitStatus.
            Write(ParameterManager.GetParameter(Device, Parameters.ManualControlOnOff), (ushort)0x2);

            if (token.IsCancellationRequested)
                return;

            keepAliveValue = 0;
            KeepAliveAction(axisNumber);

            if (token.IsCancellationRequested)
                return;

            SetSpeedAction(axisNumber, speed, token);

            if (token.IsCancellationRequested)
                return;

            // ControllerInhibit is written 1 only after manual mode, keep-alive and speed are in
            // place; StopAction and TakeControlAction write 0.
            Write(ParameterManager.GetParameter(Device, Parameters.ControllerInhibit), (byte)1);
        }

        protected override void SetCurrentAction(int axisNumber, double current, CancellationToken token)
        {
            // do nothing since current setting is not supported
        }

        protected override void SetSpeedAction(int axisNumber, double current, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return;

            var param = ParameterManager.GetParameter(Device, Parameters.Speed);
            // The speed is scaled by 100 and rounded: 12.34 becomes 1234, and 5 becomes 500.
            var currentDouble = Convert.ToDouble(current * 100);
            var currentUshort = (ushort)Math.Round(currentDouble);
            Write(param, currentUshort, true);
        }

        protected override void StopAction(int axisNumber)
        {
            double rampSeconds;

            try
            {
                // A missing value or any read exception falls back to 2 seconds.
                var rampSecondsValue = this.ReadWithCache<double>(Parameters.RampSeconds);
                rampSeconds = rampSecondsValue ?? FallbackRampSeconds;
            }
            catch (Exception)
            {
                rampSeconds = FallbackRampSeconds;
            }

            // Passing CancellationToken.None means the zero speed is written unconditionally.
            SetSpeedAction(axisNumber, 0, CancellationToken.None);

            var keepAliveCycle = GetKeepAliveInterval(axisNumber);
            // Counts enough keep-alive cycles to cover the ramp. For example, 2 s / 0.35 s = 5.71,
            // which rounds up to 6 cycles. A zero or negative ramp gives no cycles.
            var rampCycles = Convert.ToInt32(Math.Ceiling(rampSeconds / keepAliveCycle.TotalSeconds));
            for (var i = 0; i < rampCycles; ++i)
            {
                KeepAliveAction(axisNumber);
                // Blocks the calling thread for each cycle, about 2.1 s in total in the example
                // above.
                Thread.Sleep(keepAliveCycle);
            }

            // The controller is inhibited only once the drive has ramped down.
            // runtime write (cannot be checked with result)
            Write(ParameterManager.GetParameter(Device, Parameters.ControllerInhibit), (byte)0);
            // As in OnUnexpectedStop, one more keep-alive goes out before manual control is
            // switched off.
            KeepAliveAction(axisNumber);
            Write(ParameterManager.GetParameter(Device, Parameters.ManualControlOnOff), (ushort)0);
            disableCheckInhibitController = false;
        }

        protected override void TakeControlAction(int axisNumber, CancellationToken token)
        {
            // runtime write (cannot be checked with result)
            Write(ParameterManager.GetParameter(Device, Parameters.ControllerInhibit), (byte)0);
        }

        #endregion

        #region Private methods

        double GetKeepAliveMilliseconds()
        {
            try
            {
                var timeout = this.ReadWithCache<ushort>(Parameters.Timeout);
                // Takes the larger of 50 and the read value, and a missing value uses 500. Any
                // exception returns 500 directly, bypassing the lower bound.
                return System.Math.Max(MinKeepAliveMilliseconds, timeout ?? FallbackKeepAliveMilliseconds);
            }
            catch (Exception)
            {
                return FallbackKeepAliveMilliseconds;
            }
        }

        private bool OnConditionIsControllerInhibited(ParameterId[] parameters)
        {
            var value = this.ReadWithCache<ushort>(parameters.Single());
            // Passes when bit 0x80 is set; GetIsRunning requires the same bit to be clear.
            return (value & 0x80) == 0x80;
        }

        private bool OnConditionIsFirstBitNotSet(ParameterId[] parameters)
        {
            var value = this.ReadWithCache<ushort>(parameters.Single());
            return (value & 0x01) == 0;
        }

        private bool OnConditionNoError(ParameterId[] parameters)
        {
            var value = this.ReadWithCache<ushort>(parameters.Single());
            // The mask covers two bits at once, so the check fails if either bit is set.
            return (value & 0x41) == 0;
        }

        private bool OnConditionRemoteControlIsNotActive(ParameterId[] parameters)
        {
            var value = this.ReadWithCache<ushort>(parameters.Single());
            // Passes for any value other than 2, including a null read.
            return value != 0x02;
        }

        private bool OnConditionRuntimeIsControllerInhibited(ParameterId[] parameters)
        {
            // Bypassed while a run is in progress, so the device's status bits are ignored until
            // stop.
            if (disableCheckInhibitController)
                return true;

            var value = this.ReadWithCache<ushort>(parameters.Single());
            return (value & 0x20) == 0x20;
        }

        #endregion
    }
}
