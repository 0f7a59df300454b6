/*
 * Subclass of SetpointViewModel with fixed values and no device function attached. The constructor
 * fills the model's settable properties with sample data, and the overrides return constant
 * strings and flags, so every bound property has content without a device.
 */
using System;
using Lanrovel.Engineering.ManualDeviceControl.Gui.Common;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;
using Lanrovel.Engineering.ManualDeviceControl.Strategies.Contracts.Setpoint;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.ConstantSetpoint.Gui.MovementExecution.ViewModel
{
    internal class SetpointMockup : SetpointViewModel
    {
        public SetpointMockup()
        {
            // MockupAxis has a non-blank display name, so ShowAxisName becomes true.
            CurrentAxis = new MockupAxis();
            // Setting this raises the condition and button bindings through UpdateBinding.
            RunConditionResults = new IConditionResult[]
            {
                new ConditionResult ("Precondition 1", true, null),
                new ConditionResult ("Precondition 2", false, null),
                new ConditionResult ("Precondition 3", false, new NotImplementedException()),
            };
            AvailableValues = new[] { -1.0, 0.0, 20.0 };
            // This call goes through the overridden RampTime setter, which discards the value, so
            // RampTime still reads 12.567.
            RampTime = 10;
            StopMethodDescription = "The selected stop method";
        }
        public override string DeviceName
        {
            get { return "Device 01"; }
        }
        public override string HeaderSetpointValue
        {
            get { return "Set frequency"; }
        }
        /// <summary>
        /// Replaces the base formatting, so SetpointFormat and Unit do not shape this text.
        /// </summary>
        public override string ProgressText
        {
            get { return "Running with 200 miles per hour"; }
        }
        public override bool ShowProgress { get { return true; } }
        /// <summary>
        /// This and HasNoInvalidConditions, and likewise IsBusy and IsIdle, are each fixed to true
        /// instead of being derived from one another.
        /// </summary>
        public override bool HasInvalidConditions
        {
            get { return true; }
        }
        public override bool HasNoInvalidConditions
        {
            get { return true; }
        }
        public override bool IsBusy
        {
            get { return true; }
        }
        public override bool IsIdle
        {
            get { return true; }
        }

        public override double RampTime
        {
            get { return 12.567; }
            set { }
        }
        public override string RampUnit
        {
            get { return "s"; }
        }
        public override string SetpointFormat
        {
            get { return "00.00"; }
        }
        public override string Unit
        {
            get { return "Hz"; }
        }

        private class MockupAxis : IAxisInformation
        {
            public string DisplayName
            {
                get { return "Axis01"; }
            }
            public int Number
            {
                get { return 3; }
            }
        }
    }
}
