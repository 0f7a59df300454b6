/*
 * Builds the D8400 tool through ToolLoader with _frame as its host and registers on the frame a
 * "Parameters" collection of two scalable INT sources, ranged -1000..1000, at indexes 0x2000 and
 * 0x2001. Each test then makes channels from the device facade's copy of that collection and
 * drives one area through the tool's factories: math channels, writing and reading oscillogram
 * files, the settings view's delay box, the status view, the channel list, and the settings and
 * status that the device facade exchanges with the frame's parameter codes. xUnit makes a new
 * instance for each test, so every test runs the constructor and gets its own tool and frame.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Oscilloscope2.Implementations;
using Xunit;

namespace Lanrovel.Tests.Oscilloscope
{
    /// <summary>
    /// The oscilloscope as the program builds it: the 8400 tool loaded from its file with the
    /// tool container (views, base model and presenter factories, number sets).
    /// </summary>
    public class OscilloscopeTests
    {
        /// <summary>
        /// The tool reports through this object; the tests read back its LastError, ParameterValues
        /// and Commits.
        /// </summary>
        private readonly FrameStandIn _frame = new FrameStandIn();
        private readonly IToolBase _tool;

        public OscilloscopeTests()
        {
            // The second argument is null, so the tool is created without a context object.
            _tool = ToolLoader.CreateTool("D8400", null, _frame);
            var numberSet = _tool.GetNumberSet("INT");
            // Must run before CreateChannel, which looks these sources up by index with subindex
            // 1, the same address form used here.
            _frame.Parameters = _tool.ModelFactory.CreateSignalSourceCollection<ISignalSourceCollection>("Parameters", new List<ISignalSource>
            {
                _tool.ModelFactory.CreateSignalSource<IScalableSignalSource>("Speed", numberSet, _tool.ModelFactory.CreateAddress<IIndexAddress>(0x2000, 1), numberSet.CreateNumber(-1000), numberSet.CreateNumber(1000), "rpm"),
                _tool.ModelFactory.CreateSignalSource<IScalableSignalSource>("Current", numberSet, _tool.ModelFactory.CreateAddress<IIndexAddress>(0x2001, 1), numberSet.CreateNumber(-1000), numberSet.CreateNumber(1000), "A"),
            });
        }

        /// <summary>
        /// A channel recording the device parameter at the index, as the signal source selection
        /// takes it from the device's parameters.
        /// </summary>
        private IChannel CreateChannel(uint number, int index, params int[] values)
        {
            // The channel gets a clone of the registered source, addressed as in the constructor,
            // so each channel holds its own source object.
            var signalSource = _tool.DeviceFacade.GetSignalSourceCollection("Parameters")[_tool.ModelFactory.CreateAddress<IIndexAddress>(index, 1)].Clone();
            var channel = _tool.ModelFactory.CreateChannel<IChannel>(number, signalSource);
            // Each raw int becomes a Sample (Quality 1) in the source's number set; the list is
            // wrapped read-only, and setting it replaces the channel's values as a whole.
            channel.RecordedValues = values.Select(v => (IRecordedValue)new Sample { Value = signalSource.NumberSet.CreateNumber(v) }).ToList().AsReadOnly();
            return channel;
        }

        [Fact]
        public void OscilloscopeWindowOpensWithTheDevicesChannelsAndToolbar()
        {
            var window = _tool.OscilloscopeControl;

            // At start the selected oscillogram is an online one holding one channel per device
            // channel.
            Assert.Equal(_tool.DeviceFacade.ChannelCount, _tool.Oscillograms.SelectedOscillogram.Channels.Count());
            Assert.IsAssignableFrom<IOnlineOscillogram>(_tool.Oscillograms.SelectedOscillogram);
            // The toolbar's presenter points back at the same oscilloscope control object.
            Assert.Same(window, ((Lanrovel.Oscilloscope2.Contracts.Presenter.IToolBarPresenter)window.ToolBarView.Presenter).OscilloscopeView);
            // The offline device's state cannot be read; the tool says so quietly.
            Assert.Equal("Error while reading oscilloscope state.", _frame.LastError);
            // The tool settings' auto-load box of a tool without a context object starts unticked.
            Assert.False(_tool.IsOscillogramAutoLoadActive);
        }

        [Fact]
        public void MathChannelComputesFromTwoChannelsAndFollowsThem()
        {
            // Channel 1 records 10, 20, 30 and channel 2 records 1, 2, 3, all raw values.
            var a = CreateChannel(1, 0x2000, 10, 20, 30);
            var b = CreateChannel(2, 0x2001, 1, 2, 3);
            // Channel 3 starts with no source; the math source is built for it and then assigned,
            // and the inputs and operator are set afterwards.
            var math = _tool.ModelFactory.CreateChannel<IChannel>(3u);
            var source = _tool.ModelFactory.CreateSignalSource<IMathSignalSource>(math);
            math.SignalSource = source;
            source.ChannelA = a;
            source.ChannelB = b;
            source.Operator = MathOperator.Sub;

            // The channels' values are taken in their scaling (raw range to -1000..1000).
            var scaleA = (IScaled)a.SignalSource;
            var scaleB = (IScaled)b.SignalSource;
            // The expected value at sample i is A's scaled value minus B's scaled value, so the
            // test does not depend on the scaling factors.
            double Difference(int i) => scaleA.Scale(a.RecordedValues[i].Value).ToDouble() - scaleB.Scale(b.RecordedValues[i].Value).ToDouble();
            // Reading RecordedValues yields the computed results, one for each input sample.
            Assert.Equal(Enumerable.Range(0, 3).Select(Difference), math.RecordedValues.Select(v => v.Value.ToDouble()));
            Assert.Equal("=Ch1 - Ch2", source.Name);

            // Only channel B is changed; the math channel's values follow it without touching the
            // source again.
            b.RecordedValues = Enumerable.Repeat<IRecordedValue>(new Sample { Value = b.SignalSource.NumberSet.CreateNumber(5) }, 3).ToList().AsReadOnly();
            Assert.Equal(Enumerable.Range(0, 3).Select(Difference), math.RecordedValues.Select(v => v.Value.ToDouble()));

            // Inputs of different lengths give no values.
            b.RecordedValues = b.RecordedValues.Take(2).ToList().AsReadOnly();
            // A has 3 samples and B now has 2; the mismatch gives an empty result rather than a
            // shorter one.
            Assert.Empty(math.RecordedValues);

            // The square root takes channel A alone.
            source.Operator = MathOperator.Root;
            // Each expected value is the square root of A's scaled sample; B's values do not take
            // part.
            Assert.Equal(a.RecordedValues.Select(v => System.Math.Sqrt(scaleA.Scale(v.Value).ToDouble())), math.RecordedValues.Select(v => v.Value.ToDouble()));

            // Channel A scaled by the user to 0..100: its raw range runs from 0 to 100.
            var userScaled = (IScalableSignalSource)a.SignalSource;
            // With limits 0..100, the number set's smallest raw value scales to 0 and its largest
            // to 100.
            userScaled.LowerLimit = userScaled.NumberSet.CreateNumber(0);
            userScaled.UpperLimit = userScaled.NumberSet.CreateNumber(100);
            source.Operator = MathOperator.Absolute;
            // A is given exactly the two extremes of its raw range.
            a.RecordedValues = new[] { userScaled.NumberSet.MinValue, userScaled.NumberSet.MaxValue }.Select(v => (IRecordedValue)new Sample { Value = v }).ToList().AsReadOnly();
            // Absolute of the scaled extremes gives 0.0 and 100.0.
            Assert.Equal(new[] { 0.0, 100.0 }, math.RecordedValues.Select(v => v.Value.ToDouble()));

            // The spectrum of a constant signal has no lines (the first two are always 0).
            source.Operator = MathOperator.Fft;
            // Eight equal samples; the result has eight lines, and rounding to six places hides
            // floating-point residue.
            a.RecordedValues = Enumerable.Repeat<IRecordedValue>(new Sample { Value = userScaled.NumberSet.MaxValue }, 8).ToList().AsReadOnly();
            Assert.Equal(Enumerable.Repeat(0.0, 8), math.RecordedValues.Select(v => System.Math.Round(v.Value.ToDouble(), 6)));
        }

        [Fact]
        public void OscillogramSavedAndLoadedBack()
        {
            // The values are chosen so the file round trip can be checked exactly, including a
            // negative one on channel 1.
            var a = CreateChannel(1, 0x2000, 100, -200, 300, 400);
            var b = CreateChannel(2, 0x2001, 1, 2, 3, 4);
            var oscillogram = _tool.ModelFactory.CreateOscillogram<IOnlineOscillogram>(_tool.ModelFactory.CreateChannelList(new[] { a, b }));
            oscillogram.SampleRate = 1000000;
            oscillogram.TimeBase = 300000;
            oscillogram.Comments = "run 1";
            var trigger = _tool.ModelFactory.CreateTrigger<IChannelTrigger>();
            trigger.TriggerChannel = a;
            trigger.TriggerEdge = TriggerEdge.Rising;
            trigger.TriggerValue = a.SignalSource.NumberSet.CreateNumber(150);
            trigger.Delay = 20;
            // Called only after the trigger's channel, edge, value and delay have all been set.
            Tools.InitializeTriggerSetPointValue(_tool, trigger);
            oscillogram.Trigger = trigger;
            oscillogram.IsUploaded = true;
            // Called after every setup value and IsUploaded are set, before writing.
            oscillogram.BackupSetup();

            var stream = new MemoryStream();
            _tool.ModelFactory.GetOscillogramFileWriter(_tool).Write(oscillogram, stream);
            // The stream is rewound so the reader starts at the first byte the writer produced.
            stream.Position = 0;
            var loaded = _tool.ModelFactory.GetOscillogramFileReaders(_tool)[0].Read(stream);

            Assert.NotNull(loaded);
            // A successful read leaves no error on the frame.
            Assert.Null(_frame.LastError);
            // The loaded oscillogram has as many channels as the device; the recorded ones keep their numbers.
            Assert.Equal(8, loaded.Channels.Count());
            Assert.Equal(1000000ul, loaded.SampleRate);
            Assert.Equal(300000ul, loaded.TimeBase);
            Assert.Equal("run 1", loaded.Comments);
            Assert.Equal(new[] { 100.0, -200.0, 300.0, 400.0 }, loaded.Channels[1u].RecordedValues.Select(v => v.Value.ToDouble()));
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, loaded.Channels[2u].RecordedValues.Select(v => v.Value.ToDouble()));
            Assert.Equal("A", ((IScaled)loaded.Channels[2u].SignalSource).Unit);
            var loadedTrigger = Assert.IsAssignableFrom<IChannelTrigger>(loaded.Trigger);
            Assert.Equal(1u, loadedTrigger.TriggerChannel.Number);
            Assert.Equal(TriggerEdge.Rising, loadedTrigger.TriggerEdge);
            // The trigger value 150 set before saving comes back unchanged, as does the delay of
            // 20.
            Assert.Equal(150.0, loadedTrigger.TriggerValue.ToDouble());
            Assert.Equal(20, loadedTrigger.Delay);
        }

        [Fact]
        public void TriggerDelayOutsideTheLimitsIsRefused()
        {
            // The delay limits are taken from this setup: a sample rate of 1000000, a time base of
            // 100000 and a starting delay of 10.
            var oscillogram = _tool.ModelFactory.CreateOscillogram<IOnlineOscillogram>(_tool.ModelFactory.CreateChannelList(new[] { CreateChannel(1, 0x2000, 1, 2) }));
            oscillogram.SampleRate = 1000000;
            oscillogram.TimeBase = 100000;
            oscillogram.Trigger.Delay = 10;
            // Cast to UserControl so its child controls can be searched by name.
            var view = (UserControl)_tool.ViewFactory.CreateView<ISettingsView>(_tool);
            ((ISettingsView)view).Oscillogram = oscillogram;
            ((ISettingsView)view).IsReadOnly = false;
            // Single throws if no control or more than one control has this name.
            var delay = (TextBox)view.Controls.Find("DelayTextBox", true).Single();
            // The user types a delay and presses Return.
            void Enter(string text)
            {
                delay.Text = text;
                // OnKeyDown is protected, so it is called through reflection; Return is the key
                // that makes the box apply its text.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(delay, new object[] { new KeyEventArgs(Keys.Return) });
            }

            Enter("401");
            // 401 lies outside the limits, so the delay keeps its earlier value of 10.
            Assert.Equal(10, oscillogram.Trigger.Delay);

            Enter("-100");
            // A negative delay inside the limits is accepted.
            Assert.Equal(-100, oscillogram.Trigger.Delay);
            view.Dispose();
        }

        [Fact]
        public void RecordingShorterThanTenMillisecondsStartsItsTimePrediction()
        {
            var view = _tool.ViewFactory.CreateView<IStatusView>(_tool);

            // The 8400's presenter gives 0 ms for a time base below one second.
            view.StartRecordingTimePrediction(0);

            // Starting with 0 ms still shows the prediction.
            Assert.True(view.IsRecordingTimePredictionVisible);
            // Reset before disposing, so no prediction is left running on the disposed control.
            view.ResetRecordingTimePrediction();
            ((Control)view).Dispose();
        }

        [Fact]
        public void ArrowKeyInTheChannelListWithoutASelectedRowLeavesTheListRunning()
        {
            var oscillogram = _tool.ModelFactory.CreateOscillogram<IOnlineOscillogram>(_tool.ModelFactory.CreateChannelList(new[] { CreateChannel(1, 0x2000, 1, 2) }));
            var view = _tool.ViewFactory.CreateView<IChannelListView>(_tool);
            view.Oscillogram = oscillogram;
            // The grid is left with no selected row before the key is sent.
            view.SelectedChannel = null;
            var grid = ((Control)view).Controls.Find("dataGridView", true).Single();

            // An exception raised by the handler would come back wrapped from Invoke and fail the
            // test.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });

            // The key leaves the selection empty instead of picking a row.
            Assert.Null(view.SelectedChannel);
            ((Control)view).Dispose();
        }

        [Fact]
        public void RecordingSettingsWrittenAndStatusReadThroughTheDeviceFacade()
        {
            // Eight channels numbered 1 to 8; only channel 1 gets a source.
            var channels = Enumerable.Range(1, 8).Select(n => _tool.ModelFactory.CreateChannel<IChannel>((uint)n)).ToList();
            // Channel 1 records a function block variable at offset 0x1234 of source selection 3.
            var numberSet = _tool.GetNumberSet("INT");
            // The address carries the offset 0x1234 and the number set's string form as its type.
            var variable = _tool.ModelFactory.CreateSignalSource<IScaledFunctionBlockVariableSignalSource>("Block1.Speed", numberSet, _tool.ModelFactory.CreateAddress<ITypedVariableAddress>(0x1234, numberSet.ToString()));
            variable.ChannelType = 3;
            channels[0].SignalSource = variable;
            var oscillogram = _tool.ModelFactory.CreateOscillogram<IOnlineOscillogram>(_tool.ModelFactory.CreateChannelList(channels));
            oscillogram.SampleRate = 2000000;
            oscillogram.Trigger.Delay = 25;

            _tool.DeviceFacade.WriteOscillogramSettings(oscillogram);

            // A sample rate of 2000000 is expected as 2000, one thousandth of the oscillogram's
            // value.
            Assert.Equal(2000.0, _frame.ParameterValues["C00730/001"].ToDouble());
            Assert.Equal(25.0, _frame.ParameterValues["C00742/001"].ToDouble());
            // The whole write ends with exactly one commit.
            Assert.Equal(1, _frame.Commits);
            // Channel 1's offset and source selection are expected under subindex 002, not 001.
            Assert.Equal((double)0x1234, _frame.ParameterValues["C00740/002"].ToDouble());
            Assert.Equal(3.0, _frame.ParameterValues["C00735/002"].ToDouble());

            // Status bits 2 (triggered) and 5 (done) of code 747.
            _frame.ParameterValues["C00747/001"] = _tool.GetNumberSet("UDINT").CreateNumber((1 << 2) | (1 << 5));
            Assert.Equal(OscilloscopeStates.Triggered | OscilloscopeStates.Done, _tool.DeviceFacade.ReadOscilloscopeStatus());
        }

        /// <summary>
        /// A minimal recorded value used to fill channels directly in these tests.
        /// </summary>
        private sealed class Sample : IRecordedValue
        {
            public INumber Value { get; set; }

            public int Quality { get; set; } = 1;
        }
    }
}
