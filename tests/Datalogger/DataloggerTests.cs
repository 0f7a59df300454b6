/*
 * Each test gets a new datalogger session built on ControllerHost, ToolHost and SimulatedDevice,
 * with an online data set whose channels 1 and 2 read codes 1 and 2 and draw into an AxTrend
 * chart. Record arms a rising-edge trigger on the device's trigger code and runs the measurement
 * while pumping window messages. The tests then compare the recorded values with SimulatedDevice's
 * arithmetic, save to a temporary .ltr file and load it back, edit the saved XML to break limits,
 * follow merge channels to their source, and drive the channel dialog. Dispose stops the
 * datalogger, deletes the file and disposes the chart.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using AxTrView20Lib;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Core;
using Lanrovel.Datalogger.Core.Controls;
using Lanrovel.Datalogger.Core.Dialogs;
using Lanrovel.Datalogger.Implementation.Services;
using Lanrovel.Datalogger.Implementation.Strategies;
using Xunit;

namespace Lanrovel.Tests.Datalogger
{
    /// <summary>
    /// The datalogger's data sets in a session whose services and strategies the session creates,
    /// with the host's adapters of DataloggerHost.cs.
    /// </summary>
    public class DataloggerTests : IDisposable
    {
        private readonly AxTrend trend = new AxTrend();
        private readonly ControllerHost controller = new ControllerHost();
        private readonly ToolHost host = new ToolHost();
        private readonly SimulatedDevice device = new SimulatedDevice();
        private readonly DataloggerSession session;
        private readonly DataSets dataSets;
        private readonly OnlineDataSet online;
        /// <summary>
        /// The GUID in "N" form gives each test instance its own file.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "Datalogger" + Guid.NewGuid().ToString("N") + ".ltr");

        public DataloggerTests()
        {
            session = new DataloggerSession(null, controller, host, device);
            dataSets = new DataSets(trend);
            online = dataSets.CreateOnlineDataSet(session);
            // Loading a file later replaces the active data set, which is how
            // DataSetAndConfigurationSavedToXmlLoadBack reaches the offline set.
            dataSets.ActiveDataSet = online;
            // Channels 1 and 2 read codes 1 and 2, so their samples count up from 1001 and 2001.
            online.Channels.CreateChannel(1, new DeviceVariable(1, "Speed", controller.GetDeviceIdentity));
            online.Channels.CreateChannel(2, new DeviceVariable(2, "Current", controller.GetDeviceIdentity));
        }

        public void Dispose()
        {
            // Stopping again here also covers tests that never started a measurement.
            online.StopDatalogger();
            // File.Delete does not throw when the file was never written.
            File.Delete(file);
            trend.Dispose();
        }

        private void Record(int samples)
        {
            // The trigger variable is a separate instance on code 10, so ControllerHost gives it
            // its own parameter, apart from the channels' parameters.
            var trigger = session.GetSystemService<IDeviceOperations>().GetTriggerSource(TriggerType.VariableTrigger, new DeviceVariable(SimulatedDevice.TriggerCode, "Trigger", controller.GetDeviceIdentity));
            // The trigger fires on a rising edge through the internal value 3.
            trigger.TriggerValueIntern = 3;
            trigger.TriggerEdge = TriggerEdge.RisingEdge;
            online.TriggerSpecifications.UpdateTriggerSource(1, trigger);
            Record(online, samples);
        }

        /// <summary>Records until each channel of the data set holds the samples or the measurement ends.</summary>
        internal static void Record(OnlineDataSet online, int samples)
        {
            // The data set draws the device's samples on a timer of the thread that starts it, as on the program's
            // window thread: that thread's message queue is made before the start (under Mono, a timer of a thread
            // without one never ticks), and its messages are handled until the data set reports the samples drawn
            // or the measurement finished (polling ends by itself after the record time).
            using (var done = new ManualResetEvent(false))
            {
                // Checks that every channel holds the requested number of samples, not only the
                // channel just drawn.
                EventHandler drawn = (sender, e) =>
                {
                    if (online.Channels.ToList().All(channel => channel.CurvePointCollection.Count >= samples))
                    {
                        done.Set();
                    }
                };
                // Ending the measurement also releases the wait, so Record returns even with fewer
                // samples.
                EventHandler finished = (sender, e) => done.Set();
                online.CurvesDataChanged += drawn;
                online.MeasurementFinished += finished;
                Application.DoEvents();
                online.StartDatalogger();
                while (!done.WaitOne(10))
                {
                    Application.DoEvents();
                }

                // The handlers are removed while done is still open, so a later event cannot call
                // Set on a disposed handle.
                online.CurvesDataChanged -= drawn;
                online.MeasurementFinished -= finished;
            }

            online.StopDatalogger();
        }

        internal static int[] Values(IChannel channel)
        {
            // Each y value is converted to int. The device's values are whole numbers such as
            // 1001.
            return Enumerable.Range(0, channel.CurvePointCollection.Count).Select(i => Convert.ToInt32(channel.CurvePointCollection[i].ValueY)).ToArray();
        }

        [Fact]
        public void RecordsTwoChannelsFromTheDeviceOnceTheTriggerFires()
        {
            Record(3);

            var speed = Values(online.Channels.GetChannel(1));
            var current = Values(online.Channels.GetChannel(2));
            Assert.True(speed.Length >= 3 && current.Length >= 3);
            // The channels are read only once the trigger variable has passed 3, on its fourth
            // read, and each read of the device becomes one sample.
            Assert.Equal(4, device.StepAtFirstChannelRead);
            // A range starting at 1001 means every sample is a consecutive read, with none skipped
            // or repeated.
            Assert.Equal(Enumerable.Range(1001, speed.Length), speed);
            Assert.Equal(Enumerable.Range(2001, current.Length), current);
        }

        [Fact]
        public void RecordedSamplesGoToTheChartAsTimeAndValue()
        {
            Record(3);

            // Each sample gives the chart its time as x and its value as y, so no x is a recorded value.
            var values = Values(online.Channels.GetChannel(1)).Concat(Values(online.Channels.GetChannel(2)));
            Assert.True(trend.get_XScDataRangeMax(TrView20Lib.enumXScaleNumber.enumXScaleNumber0) < values.Min());
        }

        [Fact]
        public void DataSetAndConfigurationSavedToXmlLoadBack()
        {
            Record(2);
            // These timing and trigger values are changed after recording and before saving, so
            // the assertions below show they were written to the file.
            online.TimingSpecifications.SampleRateMicroseconds = 50000;
            online.TriggerSpecifications.TriggerDelay = 20;
            dataSets.SaveDataSetToFile(session, online, file, true);

            Assert.Equal(ErrorInfo.NoError.ErrorCode, dataSets.CreateOfflineDataSetFromFile(session, file, true).ErrorCode);

            var offline = (OfflineDataSet)dataSets.ActiveDataSet;
            Assert.Equal(50000, offline.TimingSpecifications.SampleRateMicroseconds);
            // The test never sets the time base; it expects 2000000 µs back from the loaded file.
            Assert.Equal(2000000, offline.TimingSpecifications.TimeBaseMicroseconds);
            Assert.Equal(20, offline.TriggerSpecifications.TriggerDelay);
            Assert.Equal(TriggerType.VariableTrigger, offline.TriggerSpecifications.GetTriggerSource(1).TriggerType);
            Assert.Equal(SimulatedDevice.TriggerCode, offline.TriggerSpecifications.GetTriggerSource(1).Variable.VariableAddress.Address1);
            // ControllerHost captured these variables while the file was loading.
            var variables = controller.LoadedVariables;
            Assert.Equal(new[] { "Speed", "Current" }, variables.Select(variable => variable.DisplayName));
            Assert.Equal(new[] { 1, 2 }, variables.Select(variable => variable.Code));
            // Each sample takes sizeof(int) = 4 bytes, so two samples on channel 1 give 8 bytes.
            Assert.Equal(online.Channels.GetChannel(1).CurvePointCollection.Count * sizeof(int), variables[0].CurveYValues.Count);
        }

        [Fact]
        public void ConfigurationBreakingTheLimitsIsRefused()
        {
            // Saved with false as the last argument and without recording, to get a baseline file
            // whose text is edited below.
            dataSets.SaveDataSetToFile(session, online, file, false);
            var saved = File.ReadAllText(file);
            var strategy = session.GetStrategy<Lanrovel.Datalogger.Contracts.Strategies.IDataloggerConfigurationStrategy>();

            // A channel more than the file's variables.
            File.WriteAllText(file, saved.Replace("</Channels>", "<Channel VariableReference=\"C9S0\" /></Channels>"));
            Assert.Throws<StrategyException>(() => strategy.GetXmlVariableFromConfiguration(file, new OfflineDataSet("Test")));

            // A trigger delay beyond the device's range.
            File.WriteAllText(file, saved.Replace("TriggerDelay=\"0\"", "TriggerDelay=\"500\""));
            // The offline data set uses the session's own timing and trigger specifications, so
            // the delay is checked against the device's range.
            var offline = new OfflineDataSet(file, trend, new DataloggerChannels(), session.GetSystemService<IDeviceOperations>().TimingSpecifications, session.GetSystemService<IDeviceOperations>().TriggerSpecifications, FileType.External);
            Assert.Throws<StrategyException>(() => strategy.LoadTimingTriggerSpecifications(file, offline, null));
        }

        [Fact]
        public void ChannelTriggerValueBeyondTheDataTypeIsRefused()
        {
            var trigger = session.GetSystemService<IDeviceOperations>().GetTriggerSource(TriggerType.ChannelTrigger, online.Channels.GetChannel(1));

            // int.MaxValue + 1.0 is 2147483648, one above the Dint channel's data-type maximum.
            Assert.Throws<StrategyException>(() => trigger.TriggerValueIntern = int.MaxValue + 1.0);
        }

        [Fact]
        public void MergedChannelShowsItsSourceCurveAndGoesWithIt()
        {
            Record(2);
            dataSets.SaveDataSetToFile(session, online, file, true);
            dataSets.CreateOfflineDataSetFromFile(session, file, false);
            var merge = dataSets.MergeDataSet;
            var speed = online.Channels.GetChannel(1);

            // Merge channel 1 is created from the online data set's speed channel.
            var merged = (MergeChannel)merge.Channels.CreateChannel(1, merge, online, speed);

            // The merge channel shares the source's point collection instead of holding a copy.
            Assert.Same(speed.CurvePointCollection, merged.CurvePointCollection);
            Assert.Same(online, merged.MergeSourceDataSet);
            // Removing the source channel also removes the merge channel.
            online.Channels.Remove(1);
            Assert.Null(merge.Channels.GetChannel(1, false));
        }

        [Fact]
        public void MergedChannelAfterAGapGoesWithItsSource()
        {
            Record(2);
            dataSets.SaveDataSetToFile(session, online, file, true);
            dataSets.CreateOfflineDataSetFromFile(session, file, false);
            var merge = dataSets.MergeDataSet;

            // Merge channel number 2 is used while number 1 stays empty.
            merge.Channels.CreateChannel(2, merge, online, online.Channels.GetChannel(1));

            online.Channels.Remove(1);
            Assert.Null(merge.Channels.GetChannel(2, false));
        }

        [Fact]
        public void ChannelDialogRefusesAnotherComponentWhileTheVariablesLoad()
        {
            host.GetComponentHierarchy = new XmlDocument();
            // The root "All Devices" has two children, Drive and Axis.
            host.GetComponentHierarchy.LoadXml("<Component displayname='All Devices' systemname='' deviceidentity='' isdevice='False'>"
                + "<Component displayname='Drive' systemname='Drive' deviceidentity='' isdevice='False'/>"
                + "<Component displayname='Axis' systemname='Axis' deviceidentity='' isdevice='False'/></Component>");
            using (var dialog = new InsertChannelDialog(session, true))
            {
                dialog.Show();
                // As while a list of more than 10000 variables is filled on its worker thread.
                ((ParameterList)typeof(InsertChannelDialog).GetField("parameterListVariables", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).IsLoadingVariables = true;

                // Selects Axis, the second child, while the list is still marked as loading; the
                // assertion expects the selection to be refused.
                dialog.treeComponent.SelectedNode = dialog.treeComponent.Nodes[0].Nodes[1];

                Assert.Null(dialog.treeComponent.SelectedNode);
            }
        }
    }
}
