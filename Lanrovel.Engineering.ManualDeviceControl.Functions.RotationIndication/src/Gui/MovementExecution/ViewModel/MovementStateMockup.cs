/*
 * A fixed sample of MovementStateViewModel that fills every displayed property with constant
 * values and needs no device. The constructor sets the editable values and a list of run
 * conditions, and each overridden property returns a constant.
 */
using System;
using Lanrovel.Engineering.ManualDeviceControl.Main.Services.Contracts;

namespace Lanrovel.Engineering.ManualDeviceControl.Functions.RotationIndication.Gui.MovementExecution.ViewModel
{
    internal class MovementStateMockup : MovementStateViewModel
    {
        public MovementStateMockup()
        {
            this.DisplayText = "Running";
            this.ElectricalCurrentUnit = "A";
            this.CurrentAxis = new MockupAxis();
            this.SelectedElectricalCurrent = 4;
            this.SelectedSpeed = 40;

            // The three conditions cover one that passed, one that failed without an error and one
            // that failed with an attached exception.
            this.RunConditionResults = new IConditionResult[]
                                           {
                                               new ConditionResult("Precondition 1", true, null),
                                               new ConditionResult("Precondition 2", false, null),
                                               new ConditionResult("Precondition 3", false, new NotImplementedException())
                                           };
        }

        public override string DeviceName => "Device 01";

        /// <summary>
        /// This and HasNoInvalidConditions both return true, as do IsBusy and IsIdle, so none of
        /// these flags follow RunConditionResults.
        /// </summary>
        public override bool HasInvalidConditions => true;

        public override bool HasNoInvalidConditions => true;

        public override bool IsBusy => true;

        public override bool IsIdle => true;

        public override bool ShowElectricalCurrent => true;

        public override bool ShowLoadElectricalCurrentProgress => true;

        public override bool ShowProgress => true;

        public override string SpeedUnit => "HZ";

        /// <summary>
        /// Nested axis with a constant display name and number 3, assigned to CurrentAxis in the
        /// constructor.
        /// </summary>
        private class MockupAxis : IAxisInformation
        {
            public string DisplayName => "Axis01";

            public int Number => 3;
        }
    }
}
