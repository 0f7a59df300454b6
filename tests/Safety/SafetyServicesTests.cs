/*
 * Checks the safety editor's services end to end, each test on a new SafetyEditorComposition
 * disposed when it ends. The checks cover loading and checksumming the description, refusing an
 * altered description, saving and reloading parameter sets, refusing tampered files, plausibility
 * rules, coding values, passwords, installation verification and log-on expiry. Most tests start
 * from CreateEditorWithParameterset, which asserts the load and builds a parameter set from the
 * description. Coded turns a plain value into a coded parameter value, which the tests put into or
 * compare with that set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Xunit;

namespace Lanrovel.Tests.Safety
{
    public class SafetyServicesTests
    {
        /// <summary>
        /// Single throws unless exactly one value has the id, so a mistyped id fails the test at
        /// once.
        /// </summary>
        private static IParameterValue Value(SafetyEditorComposition editor, string id) =>
            editor.Get<ISafetyParameterManager>().ParameterValues.Single(v => v.Parameter.Id == id);

        private static SafetyEditorComposition CreateEditorWithParameterset()
        {
            var editor = new SafetyEditorComposition();
            // The load message is passed as the failure text, so a broken description says why.
            Assert.True(editor.LoadResult.Success, editor.LoadResult.Message);
            var description = editor.Get<IDescriptionManager>().SafetyOptionDescription;
            Assert.True(editor.Get<ISafetyParameterManager>().CreateParameterset(description).Success);
            return editor;
        }

        private static IParameterValue Coded(SafetyEditorComposition editor, string id, object value)
        {
            var parameter = Value(editor, id).Parameter;
            // Only ResultObject is taken, so a failed coding shows up later as a null value.
            return editor.Get<IParameterCoder>().EncryptValue(parameter, value).ResultObject;
        }

        [Fact]
        public void DescriptionIsLoadedAndItsChecksumsAreComputed()
        {
            using (var editor = new SafetyEditorComposition())
            {
                Assert.True(editor.LoadResult.Success, editor.LoadResult.Message);
                var manager = editor.Get<IDescriptionManager>();
                var description = manager.SafetyOptionDescription;
                // Pins the test description: five parameters, strategy and version. The three
                // checksums are fixed expected values, so any edit to the description's
                // parameters, defaults or names means updating them.
                Assert.Equal(5, description.Parameters.Count());
                Assert.Equal("BinaryFormatterISeries", description.GetStrategy("BinaryFormatter").Implementation);
                Assert.Equal(new Version(1, 1), description.Version);
                Assert.Equal(new Checksum("0xD85C065D"), manager.CalculateChecksum(description, ChecksumSource.SafetyParameters));
                Assert.Equal(new Checksum("0xEE20A1A4"), manager.CalculateChecksum(description, ChecksumSource.SafetyParameterDefaults));
                Assert.Equal(new Checksum("0x23FA519A"), manager.CalculateChecksum(description, ChecksumSource.SafetyParameterNames));
            }
        }

        [Fact]
        public void FalsifiedDescriptionIsRefused()
        {
            var directory = Path.Combine(Path.GetTempPath(), "falsified-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            try
            {
                var document = XDocument.Load(Path.Combine(SafetyEditorComposition.DescriptionDirectory, "SafetyDocument.xml"));
                // Only the first DefaultValue element is altered; the rest of the document is
                // saved unchanged into a fresh folder.
                document.Descendants("DefaultValue").First().SetAttributeValue("Value", "10200");
                document.Save(Path.Combine(directory, "SafetyDocument.xml"));
                using (var editor = new SafetyEditorComposition(directory))
                {
                    // The altered document is refused with the message DescriptionFalsified, and
                    // no description is kept.
                    Assert.False(editor.LoadResult.Success);
                    Assert.Equal("DescriptionFalsified", editor.LoadResult.Message);
                    Assert.Null(editor.Get<IDescriptionManager>().SafetyOptionDescription);
                }
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void ParametersetIsSavedToAFileVerifiedAndLoadedBack()
        {
            using (var editor = CreateEditorWithParameterset())
            {
                var parameterManager = editor.Get<ISafetyParameterManager>();
                // A non-default value makes the comparison after reload meaningful.
                parameterManager.SetParameterValue(Coded(editor, "I0x2121.1", (ushort)250));
                var file = Path.GetTempFileName();
                try
                {
                    var parametersetManager = editor.Get<IParametersetManager>();
                    // GetTempFileName has already created an empty file, and File.Create truncates
                    // it.
                    using (var stream = File.Create(file))
                    {
                        Assert.True(parametersetManager.Save(stream, parameterManager.ParameterValues).Success);
                    }

                    OperationResult<IParametersetDump> loaded;
                    using (var stream = File.OpenRead(file))
                    {
                        loaded = parametersetManager.Load(stream);
                    }

                    Assert.True(loaded.Success, loaded.Message);
                    Assert.Equal(new Version(1, 1), loaded.ResultObject.SafetyOptionVersion);
                    // Ids and values are compared in order, so the loaded set must keep the saved
                    // order.
                    Assert.Equal(
                        parameterManager.ParameterValues.Select(v => v.Parameter.Id + "=" + v.Value),
                        loaded.ResultObject.ParameterValues.Select(v => v.Parameter.Id + "=" + v.Value));
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        [Theory]
        [InlineData(50, 0x7F)] // a parameter value: the CRC no longer matches
        [InlineData(0, 0x41)] // the file type in the header
        [InlineData(4, 0x02)] // the file version in the header
        public void TamperedParametersetFileIsRefused(int offset, byte value)
        {
            using (var editor = CreateEditorWithParameterset())
            {
                var parametersetManager = editor.Get<IParametersetManager>();
                var stream = new MemoryStream();
                Assert.True(parametersetManager.Save(stream, editor.Get<ISafetyParameterManager>().ParameterValues).Success);
                // ToArray copies the whole stream whatever its position, so each offset indexes
                // the saved file from its start.
                var bytes = stream.ToArray();
                bytes[offset] = value;

                var loaded = parametersetManager.Load(new MemoryStream(bytes));

                // Each single-byte change fails the load with no result, and an
                // InvalidDataException as the inner exception.
                Assert.False(loaded.Success);
                Assert.Null(loaded.ResultObject);
                Assert.IsType<InvalidDataException>(loaded.InnerException);
            }
        }

        [Fact]
        public void PlausibilityCheckOfSm301V14FindsABrokenRule()
        {
            using (var editor = CreateEditorWithParameterset())
            {
                var check = editor.Get<IPlausibilityCheck>();
                var values = editor.Get<ISafetyParameterManager>().ParameterValues.ToList();
                // The default parameter set passes, so the single error below comes from the two
                // changed values.
                Assert.True(check.CheckPlausibility(values).Success);

                // STO is selected, which makes the stop delay irrelevant, yet the delay is changed.
                values[1] = Coded(editor, "I0x2120.1", (byte)0);
                // The list's order is relied on: positions 1 and 2 must hold I0x2120.1 and
                // I0x2121.1.
                values[2] = Coded(editor, "I0x2121.1", (ushort)250);
                var result = check.CheckPlausibility(values);

                Assert.False(result.Success);
                var error = Assert.Single(result.ResultObject);
                // The error names only the delay parameter.
                Assert.StartsWith("Rule 7", error.Message);
                Assert.Equal("I0x2121.1", error.Parameters.Single().Id);
            }
        }

        [Fact]
        public void PlausibilityRulesReportValuesOutOfLimitsAndMissingParameters()
        {
            using (var editor = CreateEditorWithParameterset())
            {
                var values = editor.Get<ISafetyParameterManager>().ParameterValues.ToList();
                values[2] = Coded(editor, "I0x2121.1", (ushort)2000);
                // Drops the fifth of the five values.
                values.RemoveAt(4);

                var result = editor.Get<IPlausibilityCheck>().CheckPlausibility(values);

                Assert.False(result.Success);
                // Substring(0, 6) keeps the "Rule n" prefix. The out-of-range 2000 gives Rule 4
                // and the missing value gives Rule 6, in that order.
                Assert.Equal(new[] { "Rule 4", "Rule 6" }, result.ResultObject.Select(e => e.Message.Substring(0, 6)));
            }
        }

        [Fact]
        public void PlausibilityCheckInTheBackgroundPublishesItsResult()
        {
            using (var editor = CreateEditorWithParameterset())
            using (var done = new System.Threading.ManualResetEventSlim())
            {
                PlausibilityCheckEvent published = null;
                // The handler stores the event before signalling, so once Wait returns the test
                // sees it; the wait allows for the check finishing on another thread.
                editor.EventAggregator.GetEvent<PlausibilityCheckEvent>().Subscribe(e => { published = e; done.Set(); });

                editor.Get<IPlausibilityCheck>().StartPlausibilityCheck(editor.Get<ISafetyParameterManager>().ParameterValues);

                // Gives up after ten seconds, so a check that never publishes fails the test
                // instead of hanging it.
                Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
                Assert.True(published.IsPlausible);
                Assert.Empty(published.PlausibilityMessages);
            }
        }

        [Fact]
        public void DeviceStrategyOfTheDeviceReadsItsName()
        {
            using (var editor = new SafetyEditorComposition())
            {
                // Seeds the adapter so this address and subaddress can be read. TestDevice reports
                // the same name, so the assertion holds whichever source the strategy uses.
                editor.Adapter.Parameters[Tuple.Create(8193, 0)] = "Axis 1";

                var strategy = (Lanrovel.Safety.Strategies.IDeviceInformation)editor.Get<IDeviceStrategyManager>().GetStrategy(editor.Device);

                Assert.Equal("6907000", strategy.EncodedType);
                Assert.Equal("Axis 1", strategy.DeviceName);
            }
        }

        [Fact]
        public void ParameterCoderCodesAndDecodesValues()
        {
            using (var editor = CreateEditorWithParameterset())
            {
                var coder = editor.Get<IParameterCoder>();
                var parameter = Value(editor, "I0x2121.1").Parameter;

                // A ushort and its decimal string both code to a ushort value.
                Assert.Equal((ushort)300, coder.EncryptValue(parameter, (ushort)300).ResultObject.Value);
                Assert.Equal((ushort)40, coder.EncryptValue(parameter, "40").ResultObject.Value);
                // Bad bytes fail through the result, while a non-numeric string throws
                // ArgumentException.
                Assert.False(coder.DecryptValue(parameter, new byte[] { 1, 2, 3 }).Success);
                Assert.Throws<ArgumentException>(() => coder.EncryptValue(parameter, "many"));
            }
        }

        [Fact]
        public void MutingPasswordIsVerifiedAndAWrongOneRefused()
        {
            using (var editor = CreateEditorWithParameterset())
            {
                var muting = editor.Get<IMuting>();
                Assert.True(muting.IsMutingSupported);
                Assert.True(muting.SetMutingPassword("open sesame").Success);

                Assert.True(muting.VerifyMutingPassword("open sesame", false).Success);
                // A password differing by one letter is refused.
                Assert.False(muting.VerifyMutingPassword("open sesam", false).Success);

                editor.Adapter.State = ConnectionState.Offline;
                // When offline, even the right password is refused.
                Assert.False(muting.VerifyMutingPassword("open sesame", false).Success);
            }
        }

        [Fact]
        public void DownloadPasswordIsSetOnTheDeviceAndVerified()
        {
            using (var editor = CreateEditorWithParameterset())
            {
                var deviceFunctions = editor.Get<IDeviceFunctions>();
                // Verification fails while no download password is set.
                Assert.False(deviceFunctions.VerifyDownloadPassword("secret", false).Success);

                Assert.True(deviceFunctions.SetDownloadPassword("secret").Success);

                Assert.True(deviceFunctions.VerifyDownloadPassword("secret", false).Success);
                // Verification is case-sensitive, and the right password with the flag set to true
                // is refused.
                Assert.False(deviceFunctions.VerifyDownloadPassword("Secret", false).Success);
                Assert.False(deviceFunctions.VerifyDownloadPassword("secret", true).Success);
            }
        }

        [Fact]
        public void InstallationIsValidUntilAnInstalledFileChanges()
        {
            var directory = new DirectoryInfo(Path.Combine(Path.GetTempPath(), "installation-" + Guid.NewGuid().ToString("N")));
            directory.Create();
            try
            {
                File.WriteAllText(Path.Combine(directory.FullName, "Module.dll"), "module");
                using (var editor = new SafetyEditorComposition())
                {
                    var verification = editor.Get<IInstallationVerification>();
                    // A directory without a validation file counts as invalid.
                    Assert.False(verification.IsInstallationValid(directory).Success);

                    verification.CreateValidationFile(directory);
                    Assert.True(verification.IsInstallationValid(directory).Success);

                    // Only the content changes and the file name stays the same; the failure
                    // message names that file.
                    File.WriteAllText(Path.Combine(directory.FullName, "Module.dll"), "changed");
                    var result = verification.IsInstallationValid(directory);

                    Assert.False(result.Success);
                    Assert.Equal("The file Module.dll was changed.", Assert.Single(result.Messages));
                }
            }
            finally
            {
                // Deleting recursively also removes the validation file the test created.
                directory.Delete(true);
            }
        }

        [Fact]
        public void PasswordManagerExpiresTheLogOnWhenTheConnectionChanges()
        {
            using (var editor = new SafetyEditorComposition())
            {
                var passwordManager = editor.Get<IPasswordManager>();
                var logOns = new List<bool>();
                passwordManager.LogOnStatusChanged += (sender, e) => logOns.Add(e.UserLoggedIn);
                // No log-on has happened yet, so the password counts as expired.
                Assert.True(passwordManager.PasswordExpired);

                passwordManager.StartTimer();
                Assert.False(passwordManager.PasswordExpired);
                Assert.True(passwordManager.PasswordSetStopwatch.IsRunning);

                // The asserts right after Publish rely on the subscriber running before Publish
                // returns.
                editor.EventAggregator.GetEvent<ConnectionStateChangedEvent>().Publish(ConnectionState.Offline);

                Assert.True(passwordManager.PasswordExpired);
                Assert.False(passwordManager.PasswordSetStopwatch.IsRunning);
                // LogOnStatusChanged fires twice: true when the timer starts, false when going
                // offline expires the log-on.
                Assert.Equal(new[] { true, false }, logOns);
            }
        }
    }
}
