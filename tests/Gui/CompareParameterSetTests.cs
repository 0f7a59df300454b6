/*
 * Builds a reference parameter set from the simulated drive's own values with one value changed.
 * It checks that the compare controller lists exactly that difference, and that taking it over
 * writes the reference value into the device and empties the list. xUnit creates the class anew
 * for each test, so each test gets a fresh drive.
 */
using System.Collections.Generic;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.Gui.CompareParameterSet;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Lanrovel.Tests.Parameters;
using Xunit;

namespace Lanrovel.Tests.Gui
{
    [Collection("SystemManager")]
    public class CompareParameterSetTests
    {
        private readonly IParameterManager parameters = SystemManager.GetService<IParameterManager>();
        private readonly IDevice device = SimulatedDrive.Create();

        /// <summary>
        /// The device's values against a reference set (as read from a file) in which code 11 differs.
        /// </summary>
        private CompareController CompareWithReference(double referenceValue)
        {
            // Parameters whose read failed are dropped, so both sets hold the same readable
            // parameters.
            var actual = this.parameters.Read(this.parameters.GetParameters(this.device)).Where(r => !r.HasError).Select(r => r.ParameterValue).ToList();
            // Every value except code 11, subindex 0 passes through unchanged, so the two sets
            // differ only there.
            var reference = actual.Select(v => v.Parameter.Id == new CodeId(11, 0) ? this.parameters.CreateParameterValue(v.Parameter, referenceValue) : v).ToList();
            return new CompareController(CompareController.ReferenceType.File, this.device, "Drive", actual, "Reference.gdc", reference);
        }

        [Fact]
        public void ComparedSetsListOnlyTheDifferingValue()
        {
            var controller = this.CompareWithReference(99.5);

            var difference = Assert.Single(controller.CompareParameterValues);
            Assert.Equal(new CodeId(11, 0), difference.ActualValue.Parameter.Id);
            Assert.Equal(99.5, difference.ReferenceValue.Value);
            Assert.Equal("The values are different.", difference.DifferenceText);
            Assert.IsType<CodeCompareListController>(controller.ParameterListController);
        }

        [Fact]
        public void SelectedReferenceValueIsTakenOverIntoTheDevice()
        {
            var controller = this.CompareWithReference(42.0);
            // Only a difference marked as selected is taken over.
            controller.CompareParameterValues.Single().TakeoverSelected = true;

            string report = controller.TakeoverParameterValues();

            Assert.Contains("The parameterisation finished successfully.", report);
            // After the takeover the device matches the reference, so no differences remain.
            Assert.Empty(controller.CompareParameterValues);
            Assert.Equal(42.0, this.parameters.Read(this.parameters.GetParameter(this.device, new CodeId(11, 0))).ParameterValue.Value);
        }
    }
}
