/*
 * Tests the motor description editor's view model end to end against a per-test temporary folder:
 * a new motor is filled in, refused values are checked through each property's ErrorString and
 * Validate, and OKCommand saves it as a package that the package manager then opens. Every test
 * fills the mandatory properties the same way, calls OKCommand and then DataCleanup, and
 * re-initializes a fresh view model on the saved file name to check what survives the round trip.
 * The "SystemManager" collection keeps these tests from running in parallel with the others that
 * share the global service locator.
 */
using System;
using System.IO;
using System.Linq;
using Lanrovel.Engineering;
using Lanrovel.MotorDescriptionEditor.ViewModel;
using Lanrovel.MotorDescriptionEditor.ViewModel.PropertyImplementations;
using Lanrovel.Services.Packages;
using Xunit;

namespace Lanrovel.Tests.MotorDescriptionEditor
{
    /// <summary>
    /// The motor description editor's view model: a user motor edited, validated and saved as an
    /// LPK package through the package builder, then opened again.
    /// </summary>
    [Collection("SystemManager")]
    public class MotorDescriptionEditorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own GUID-named folder,
        /// which Initialize is given as the package directory.
        /// </summary>
        private readonly DirectoryInfo work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MotorDescriptionEditor" + Guid.NewGuid().ToString("N")));

        public void Dispose()
        {
            // The delete is recursive, so the packages saved during the test go with the folder.
            work.Delete(true);
        }

        /// <summary>
        /// Searches the properties of every group; Single throws when the name is missing or occurs
        /// twice, so a renamed property fails the test at the lookup rather than at an assertion.
        /// </summary>
        private static IProperty Find(MotorDescriptionEditorViewModel viewModel, string name)
        {
            return viewModel.Groups.SelectMany(g => g.Properties).Single(p => p.Name == name);
        }

        private static string Number(decimal value)
        {
            // Property values are text in the program's regional culture, so decimals are
            // formatted with it; comparing read-back values with Number(...) keeps the test
            // independent of the machine's decimal separator.
            return value.ToString(CultureSettings.RegionalSettings);
        }

        [Fact]
        public void EditedMotorIsValidatedSavedAsPackageAndOpenedAgain()
        {
            var editor = new MotorDescriptionEditorViewModel();
            // An empty package name with true starts a new motor; Initialize reports success as
            // true.
            Assert.True(editor.Initialize(work.FullName, string.Empty, true));

            // Refused values: a name over 25 characters, the maker's name as vendor, a rated power that is no number.
            editor.MotorName.Value = new string('M', 26);
            editor.Manufacturer.Value = "Lanrovel";
            Find(editor, "RatedPower").Value = "fast";
            Assert.NotNull(editor.MotorName.ErrorString);
            Assert.NotNull(editor.Manufacturer.ErrorString);
            Assert.NotNull(Find(editor, "RatedPower").ErrorString);
            // Validate stays false while any property holds an error.
            Assert.False(editor.Validate());

            editor.MotorName.Value = "M1 servo";
            editor.MotorFamily.Value = "M-series";
            editor.Manufacturer.Value = "Acme";
            // Only mandatory properties that are still null get a number; values the editor
            // already supplies are kept, which is why MotorType later reads back as "Servo-SM"
            // though the test never sets it.
            foreach (IProperty property in editor.Groups.SelectMany(g => g.Properties).Where(p => p.IsMandatory))
            {
                property.Value = property.Value ?? Number(1m);
            }

            Find(editor, "RatedPower").Value = Number(0.75m);
            // With all errors replaced by valid values, validation passes.
            Assert.True(editor.Validate());

            bool closed = false;
            // The handler only records that OKCommand raised closeWindow, which it does after a
            // successful save.
            editor.closeWindow += (sender, args) => closed = true;
            editor.OKCommand.Execute(null);
            // DataCleanup follows OK in every test, after the save has already happened.
            editor.DataCleanup();

            Assert.True(closed);
            // OKCommand sets SavedPackageFilePath to the file it wrote.
            var packageFile = new FileInfo(editor.SavedPackageFilePath);
            var package = SystemManager.GetService<IPackageManager>().OpenPackage(packageFile);
            Assert.Equal("UserMotorDescription", package.Manifest.Content);
            // The manifest name joins the motor name with the rated power in kW in brackets: 0.75
            // gives "M1 servo [0.75kW]".
            Assert.Equal("M1 servo [0.75kW]", package.Manifest.Name);

            // Opened again for editing: the saved values come back; a changed value updates the package.
            var reopened = new MotorDescriptionEditorViewModel();
            // With false the named package in the directory is opened for editing instead of
            // starting a new motor.
            Assert.True(reopened.Initialize(work.FullName, packageFile.Name, false));
            Assert.Equal("M1 servo", reopened.MotorName.Value);
            Assert.Equal(Number(0.75m), Find(reopened, "RatedPower").Value);
            Assert.Equal("Servo-SM", Find(reopened, "MotorType").Value);

            Find(reopened, "RatedPower").Value = Number(1.5m);
            reopened.OKCommand.Execute(null);
            reopened.DataCleanup();

            // Saving the reopened motor writes over the same file, and the manifest name follows
            // the new power: 1.5 gives "[1.5kW]".
            Assert.Equal(packageFile.FullName, reopened.SavedPackageFilePath);
            Assert.Equal("M1 servo [1.5kW]", SystemManager.GetService<IPackageManager>().OpenPackage(packageFile).Manifest.Name);
        }
    
        [Fact]
        public void ExistingPackageIsATemplateForANewMotorAndAMissingPackageIsRefused()
        {
            var editor = new MotorDescriptionEditorViewModel();
            editor.Initialize(work.FullName, string.Empty, true);
            editor.MotorName.Value = "M1 servo";
            editor.MotorFamily.Value = "M-series";
            editor.Manufacturer.Value = "Acme";
            // A user package id is set here so the template test can show it is not carried over.
            editor.UserPackageId.Value = "Acme_M1";
            foreach (IProperty property in editor.Groups.SelectMany(g => g.Properties).Where(p => p.IsMandatory))
            {
                // Every empty mandatory value becomes 2, so RatedPower is 2 in the template.
                property.Value = property.Value ?? Number(2m);
            }

            editor.OKCommand.Execute(null);
            editor.DataCleanup();
            // Initialize takes package names relative to the directory, so only the file name is
            // kept.
            string template = Path.GetFileName(editor.SavedPackageFilePath);

            var copy = new MotorDescriptionEditorViewModel();
            // A package name with true uses that package as a template for a new motor: technical
            // values are copied while identity is not.
            Assert.True(copy.Initialize(work.FullName, template, true));
            Assert.Equal(Number(2m), Find(copy, "RatedPower").Value);
            Assert.Null(copy.MotorName.Value);
            // The id may come back as null or empty; both count as cleared.
            Assert.Equal(string.Empty, copy.UserPackageId.Value ?? string.Empty);
            Assert.False(copy.IsInfoVisible);
            copy.DataCleanup();

            // Opening a package that does not exist throws; Assert.Throws demands exactly
            // System.Exception, not a derived type.
            Assert.Throws<Exception>(() => new MotorDescriptionEditorViewModel().Initialize(work.FullName, "Missing.lpk", false));
        }

        [Fact]
        public void ClearedOnlyValueOfAPartitionKeepsAValueEnteredInItsPlace()
        {
            var editor = new MotorDescriptionEditorViewModel();
            editor.Initialize(work.FullName, string.Empty, true);
            editor.MotorName.Value = "M1 servo";
            editor.MotorFamily.Value = "M-series";
            editor.Manufacturer.Value = "Acme";
            foreach (IProperty property in editor.Groups.SelectMany(g => g.Properties).Where(p => p.IsMandatory))
            {
                property.Value = property.Value ?? Number(1m);
            }

            // I2t_x1 is the one value given to this characteristic; every other I2t value stays
            // empty unless mandatory.
            Find(editor, "I2t_x1").Value = Number(0.5m);
            editor.OKCommand.Execute(null);
            editor.DataCleanup();
            string saved = Path.GetFileName(editor.SavedPackageFilePath);

            // The S1 characteristic's only value cleared and another of its values entered.
            var edited = new MotorDescriptionEditorViewModel();
            Assert.True(edited.Initialize(work.FullName, saved, false));
            // Clearing the only value and entering I2t_y1 in the same edit must keep the new value
            // when saved.
            Find(edited, "I2t_x1").Value = null;
            Find(edited, "I2t_y1").Value = Number(0.8m);
            edited.OKCommand.Execute(null);
            edited.DataCleanup();

            var reopened = new MotorDescriptionEditorViewModel();
            Assert.True(reopened.Initialize(work.FullName, saved, false));
            // The cleared value stays empty and the one entered in its place survives the save.
            Assert.Null(Find(reopened, "I2t_x1").Value);
            Assert.Equal(Number(0.8m), Find(reopened, "I2t_y1").Value);
            reopened.DataCleanup();
        }
    }
}
