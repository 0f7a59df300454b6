using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Datalogger.Contracts.Model.Application;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Core;
using Lanrovel.Datalogger.Core.Controls;
using Lanrovel.Datalogger.Implementation.Services;
using Lanrovel.Engineering;
using Lanrovel.Gui.CustomPrintDialog;
using Lanrovel.Gui.Print;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;
using Lanrovel.Tests.Datalogger;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The tools' tabs (oscilloscope and datalogger) of a device selected in the main program, opened as the user opens
    /// them.
    /// </summary>
    public partial class ProgramSession
    {
        private Control OpenTab(string tab)
        {
            var page = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(p => p.Text == tab);
            mainForm.AddInTabs.SelectedTab = page;
            return page.Controls.Cast<Control>().Single();
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(Nodes(node.Nodes)));

        private static T Property<T>(object owner, string name) =>
            (T)owner.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);

        private static void Click(Control owner, string button) => Find<ToolStrip>(owner).Items[button].PerformClick();

        /// <summary>
        /// In the selected drive's Datalogger tab: chooses channel 1 in the channel grid (its row selected as a right
        /// click does, then the menu's Choose channel), selects the drive's parameter at the code in the dialog's
        /// parameter tree and confirms; records it with the tab's Start until the samples are drawn.
        /// </summary>
        private OnlineDataSet RecordInDataloggerTab(int code, int samples)
        {
            var control = OpenTab("Datalogger");
            var online = Property<OnlineDataSet>(control, "OnlineDataSet");
            var channels = Find<ChannelControl>(control);
            var grid = Find<Xceed.Grid.GridControl>(channels);
            grid.SelectedRows.Clear();
            grid.SelectedRows.Add(grid.DataRows[0]);
            var choose = (ToolStripMenuItem)typeof(ChannelControl).GetField("toolStripMenuItemChooseChannel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(channels);
            Answer(choose.PerformClick, form =>
            {
                var tree = Find<TreeView>(form, "treeView", candidate => true);
                var parameter = tree == null ? null : Nodes(tree.Nodes).FirstOrDefault(node => (node.Tag as XmlNode)?.Attributes["code"]?.Value == code.ToString(CultureInfo.InvariantCulture));
                if (parameter == null)
                {
                    return false;
                }

                parameter.TreeView.SelectedNode = parameter;
                return Click(form, Find<Button>(form, "btnOk", button => button.Enabled));
            });
            using (var drawn = new ManualResetEvent(false))
            {
                EventHandler changed = (sender, e) =>
                {
                    if (online.Channels.GetChannel(1).CurvePointCollection.Count >= samples)
                    {
                        drawn.Set();
                    }
                };
                online.CurvesDataChanged += changed;
                Click(control, "startButton");
                var end = DateTime.Now.AddSeconds(30);
                while (!drawn.WaitOne(10) && DateTime.Now < end)
                {
                    Application.DoEvents();
                }

                online.CurvesDataChanged -= changed;
            }

            Click(control, "stopButton");
            return online;
        }

        /// <summary>
        /// Sets the online drive's C11 and records it in its Datalogger tab.
        /// </summary>
        /// <returns>The samples of the channel.</returns>
        public int[] RecordDriveInDataloggerTab(double value) => WithOnlineDrive(device =>
        {
            WriteC11(device, value);
            return DataloggerTests.Values(RecordInDataloggerTab(11, 3).Channels.GetChannel(1));
        });

        /// <summary>
        /// Records the online drive's C11 in its Datalogger tab, then prints the recording through the print dialog the
        /// session's host gives: its report is made and drawn onto pages, as a preview does.
        /// </summary>
        /// <returns>The report's texts and table cells, then its number of images and of pages.</returns>
        public string[] PrintDataloggerRecording() => WithOnlineDrive(device =>
        {
            var online = RecordInDataloggerTab(11, 2);
            var control = mainForm.AddInTabs.SelectedTab.Controls[0];
            var engineer = Property<ISession>(control, "Session").GetSystemService<EngineerService>();
            var channel = online.Channels.GetChannel(1);
            var printData = new PrintData { Graph = engineer.GetGraphBitmap(Find<AxTrView20Lib.AxTrend>(control), true, false), TimeConfiguration = "Sample rate: 100 ms", TriggerConfiguration = string.Empty };
            printData.SetChannelConfigurations(new IChannelConfiguration[] { new ChannelConfiguration { ChannelNumber = 1, ChannelName = channel.Variable.DisplayName, DeviceName = "Drive", Unit = channel.Variable.UserUnit } });
            printData.SetLegends(new ILegend[] { new Legend { ChannelNumber = 1, ChannelSymbol = new Bitmap(16, 16), CurveColor = Color.Blue } });
            using (var dialog = (CommonPrintDialog)engineer.GetPrintDialog(printData))
            {
                var document = (ReportDocument)typeof(CommonPrintDialog).GetProperty("Document", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                // Under Mono the page set-up wants an installed printer, which this machine has not: the report's
                // parts are made as the maker makes them after it.
                var builder = new ReportBuilder(document);
                builder.StartLinearLayout(Direction.Down);
                foreach (var part in new[] { "AddTimeConfiguration", "AddChannelConfiguration", "AddGraph" })
                {
                    document.ReportMaker.GetType().GetMethod(part, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document.ReportMaker, new object[] { builder });
                }

                builder.FinishLinearLayout();
                var texts = document.Sections.Concat(document.PageHeaderSections).OfType<TextSection>().SelectMany(section => section.Texts)
                    .Concat(document.Sections.OfType<SectionTable>().SelectMany(table => table.RowTexts.SelectMany(row => row)));
                var images = document.Sections.OfType<SectionImage>().Count() + document.Sections.OfType<SectionTable>().Count(table => table.Columns.Any(column => column is ReportImageColumn));
                return texts.Concat(new[] { images.ToString(), Gui.PrintTests.Preview(document).ToString() }).ToArray();
            }
        });

        /// <summary>
        /// Adds the simulation's device at the connection online as the Add online device command does (the
        /// identification dialog identifies it), has the caller set its values, opens its Oscilloscope tab (declining
        /// the offer to load the recording the device holds) and records the signal sources named on channels 1, 2, ...
        /// (ten values each): each channel's signal source chosen in the channel list (its name double-clicked, the
        /// source selected in the signal source dialog) and its Auto box ticked, then the settings view's Start
        /// recording and the tool bar's Load oscillogram; then the caller's step on the tab; the device is removed again
        /// afterwards.
        /// </summary>
        /// <returns>The tabs of the device; each channel's recorded values; the numbers of the channels whose colour the
        /// chart shows, as drawn on a picture of it; then what the caller's step gives.</returns>
        public string[][] RecordInOscilloscopeTab(string connection, Action<IDevice> prepare, string[] signalSources, Func<Control, string[][]> then = null)
        {
            var tabs = AddOnlineDeviceAndListTabs(connection).Skip(1).ToArray();
            var device = (IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            try
            {
                prepare(device);
                var control = OpenTab("Oscilloscope");
                var view = (IOscilloscopeView)control;
                Answer(() => WaitUntil(() => control.Enabled), form => Click(form, form.Controls.Find("AutoUploadCheckBox", true).Any() ? form.CancelButton : null));
                var channels = Find<DataGridView>(control, "dataGridView", grid => true);
                for (var row = 0; row < signalSources.Length; row++)
                {
                    var source = signalSources[row];
                    Answer(
                        () => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(channels, new object[] { new DataGridViewCellEventArgs(channels.Columns["NameColumn"].Index, row) }),
                        form => ChooseSignalSource(form, source));
                    channels.Rows[row].Cells["AutoScaleColumn"].Value = true;
                }

                var oscillogram = (IOnlineOscillogram)view.ToolBase.Oscillograms.SelectedOscillogram;
                oscillogram.SampleRate = 125000;
                oscillogram.TimeBase = 112500;
                Button(control, "tsStartRecording").PerformClick();
                Button(control, "tsLoadOscillogram").PerformClick();
                var recorded = oscillogram.Channels.Where(channel => channel.SignalSource != null).ToList();
                var chart = Find<AxTrView20Lib.AxTrend>(control);
                using (var picture = new Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(picture, new Rectangle(Point.Empty, chart.Size));
                    var colours = new HashSet<int>(Enumerable.Range(0, picture.Width).SelectMany(x => Enumerable.Range(0, picture.Height).Select(y => picture.GetPixel(x, y).ToArgb())));
                    return new[] { tabs }
                        .Concat(recorded.Select(channel => channel.RecordedValues.Select(value => value.Value.ToDouble().ToString(CultureInfo.InvariantCulture)).ToArray()))
                        .Concat(new[] { recorded.Where(channel => colours.Contains(channel.Color)).Select(channel => channel.Number.ToString(CultureInfo.InvariantCulture)).ToArray() })
                        .Concat(then?.Invoke(control) ?? new string[0][]).ToArray();
                }
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        /// <summary>
        /// Records the simulated i500's ("Device 2") output frequency, set to the value given, and its status word in its
        /// Oscilloscope tab (see RecordInOscilloscopeTab).
        /// </summary>
        public string[][] RecordI500InOscilloscopeTab(double frequency, Func<Control, string[][]> then = null) => RecordInOscilloscopeTab(
            "Device 2",
            device => ParameterManager.Write(ParameterManager.CreateParameterValue(ParameterManager.GetParameter(device, new IndexId(11741, 0)), frequency)),
            new[] { "Output frequency", "Statusword" },
            then);

        /// <summary>
        /// Records the simulated i500 in its Oscilloscope tab, saves the recording with the tool bar's Save, the comment
        /// box left empty, into a new file chosen in the file dialog, and loads that file with the tool bar's Load.
        /// </summary>
        /// <returns>After what RecordInOscilloscopeTab gives: the recording's tab title and the file name Save proposes;
        /// the loaded oscillogram's comments; then each of its channels' values.</returns>
        public string[][] SaveI500RecordingAndLoadIt(double frequency) => RecordI500InOscilloscopeTab(frequency, control =>
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".los");
            var oscillograms = ((IOscilloscopeView)control).ToolBase.Oscillograms;
            var titles = Descendants(control).OfType<TabControl>().Single(tabControl => tabControl.TabPages.Cast<TabPage>().Any(page => page.Tag is IOscillogram));
            var title = titles.SelectedTab.Text;
            string proposed = null;
            Answer(Button(control, "tsSave").PerformClick, form =>
            {
                proposed = proposed ?? form.Controls.OfType<ComboBox>().FirstOrDefault(box => box.DropDownStyle == ComboBoxStyle.DropDown)?.Text;
                return SaveAs(form, file);
            });
            Answer(Button(control, "tsLoad").PerformClick, form => SaveAs(form, file, "Open"));
            var loaded = oscillograms.Oscillograms.OfType<IArchivedOscillogram>().Single();
            File.Delete(file);
            return new[] { new[] { title, proposed }, new[] { loaded.Comments } }
                .Concat(loaded.Channels.Where(channel => channel.SignalSource != null).Select(channel => channel.RecordedValues.Select(value => value.Value.ToDouble().ToString(CultureInfo.InvariantCulture)).ToArray()))
                .ToArray();
        });

        private static ToolStripItem Button(Control control, string name) => Descendants(control).OfType<ToolStrip>().Select(strip => strip.Items[name]).Single(item => item != null);

        /// <summary>
        /// Adds the simulation's device at the connection online as the Add online device command does, opens its
        /// Oscilloscope tab and records the signal sources named on its first channels, one a channel (each chosen as
        /// the i500's step chooses it), the values at the sample rate given (ns) with Start recording, then, once the
        /// device holds the recording, the tool bar's Load oscillogram; the device is removed again afterwards.
        /// </summary>
        /// <returns>The tabs of the device, then each channel's recorded values, then the uploaded trigger's index.</returns>
        public string[][] RecordInOscilloscopeTab(string connection, ulong sampleRate, uint values, params string[] sources) =>
            RecordInOscilloscopeTab(connection, sampleRate, values, null, sources);

        /// <summary>
        /// Records as the step above, triggered by the rising edge of the first channel's value across the set point,
        /// with the delay given (in percent of the values, negative: before the trigger), chosen in the tab's settings
        /// (see ChooseChannelTriggerInOscilloscopeTab).
        /// </summary>
        public string[][] RecordWithRisingTriggerInOscilloscopeTab(string connection, ulong sampleRate, uint values, int setPoint, int delay, params string[] sources) =>
            RecordInOscilloscopeTab(connection, sampleRate, values, (toolBase, oscillogram) => ChooseChannelTriggerInOscilloscopeTab(1, TriggerEdge.Rising, setPoint, delay), sources);

        /// <summary>
        /// In the selected device's Oscilloscope tab: the settings' Trigger selection button, the channel trigger chosen
        /// in the dialog's list and the channel of that number below it, OK; then the edge chosen, and the set point and
        /// the delay each typed into its box, taken with Return and the box left.
        /// </summary>
        private void ChooseChannelTriggerInOscilloscopeTab(uint channel, TriggerEdge edge, int setPoint, int delay)
        {
            var control = mainForm.AddInTabs.SelectedTab.Controls[0];
            Answer(Find<Button>(control, "TriggerSelectionButton", button => true).PerformClick, form =>
            {
                var triggers = Descendants(form).OfType<ListBox>().Single();
                triggers.SelectedItem = triggers.Items.OfType<IChannelTrigger>().Single();
                var channels = Descendants(form).OfType<ComboBox>().Single();
                channels.SelectedItem = channels.Items.Cast<object>().Single(item => item.ToString().StartsWith(channel + ":"));
                return Click(form, form.AcceptButton);
            });
            var edges = Find<ComboBox>(control, "TriggerEdgeComboBox", box => true);
            edges.SelectedItem = edges.Items.Cast<object>().Single(item => Property<TriggerEdge>(item, "Value") == edge);
            foreach (var box in new[] { Tuple.Create("TriggerValueTextBox", setPoint), Tuple.Create("DelayTextBox", delay) })
            {
                var textBox = Find<TextBox>(control, box.Item1, candidate => true);
                textBox.Text = box.Item2.ToString(CultureInfo.CurrentCulture);
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(textBox, new object[] { new KeyEventArgs(Keys.Return) });
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(textBox, new object[] { EventArgs.Empty });
            }
        }

        private string[][] RecordInOscilloscopeTab(string connection, ulong sampleRate, uint values, Action<Lanrovel.Oscilloscope2.Contracts.IToolBase, IOnlineOscillogram> trigger, string[] sources)
        {
            var tabs = AddOnlineDeviceAndListTabs(connection).Skip(1).ToArray();
            try
            {
                var control = OpenTab("Oscilloscope");
                var view = (IOscilloscopeView)control;
                Answer(() => WaitUntil(() => control.Enabled), form => Click(form, form.Controls.Find("AutoUploadCheckBox", true).Any() ? form.CancelButton : null));
                var channels = Find<DataGridView>(control, "dataGridView", grid => true);
                for (var row = 0; row < sources.Length; row++)
                {
                    Answer(
                        () => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(channels, new object[] { new DataGridViewCellEventArgs(channels.Columns["NameColumn"].Index, row) }),
                        form => ChooseSignalSource(form, sources[row]));
                }

                var oscillogram = (IOnlineOscillogram)view.ToolBase.Oscillograms.SelectedOscillogram;
                oscillogram.SampleRate = sampleRate;
                oscillogram.TimeBase = (values - 1) * sampleRate / 10;
                trigger?.Invoke(view.ToolBase, oscillogram);
                ToolStripItem Button(string name) => Descendants(control).OfType<ToolStrip>().Select(strip => strip.Items[name]).Single(item => item != null);
                // A message (an error, no recording to load) is closed, and the values are missing.
                Func<Form, bool> close = form => form.BeginInvoke((Action)form.Close) != null;
                Answer(Button("tsStartRecording").PerformClick, close);
                // Until the device has written its recording (without the messages that would offer to load it).
                var end = DateTime.Now.AddSeconds(30);
                while (!view.ToolBase.DeviceFacade.CheckIfOscillogramIsAvailable() && DateTime.Now < end)
                {
                    Thread.Sleep(10);
                }

                Answer(Button("tsLoadOscillogram").PerformClick, close);
                return new[] { tabs }.Concat(oscillogram.Channels.Take(sources.Length).Select(channel => (channel.RecordedValues ?? Enumerable.Empty<IRecordedValue>()).Select(value => value.Value.ToDouble().ToString(CultureInfo.InvariantCulture)).ToArray()))
                    .Concat(new[] { new[] { oscillogram.Trigger.TriggerIndex.ToString(CultureInfo.InvariantCulture) } }).ToArray();
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        private static void WaitUntil(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The signal source dialog: the signal source of that name selected in its list and OK clicked.
        /// </summary>
        private static bool ChooseSignalSource(Form form, string name)
        {
            var row = Descendants(form).OfType<DataGridView>().SelectMany(grid => grid.Rows.Cast<DataGridViewRow>())
                .FirstOrDefault(candidate => candidate.Tag is ISignalSource && ((candidate.Cells[0].Value as string)?.EndsWith(name) ?? false));
            if (row == null)
            {
                return false;
            }

            // Its tab is selected first (which fills its list anew), the row then taken on the next turn.
            var page = (TabPage)Ancestors(row.DataGridView).FirstOrDefault(parent => parent is TabPage);
            if (page != null && ((TabControl)page.Parent).SelectedTab != page)
            {
                ((TabControl)page.Parent).SelectedTab = page;
                return false;
            }

            row.Selected = true;
            return Click(form, form.AcceptButton);
        }

        private static IEnumerable<Control> Ancestors(Control control) => control.Parent == null ? Enumerable.Empty<Control>() : new[] { control.Parent }.Concat(Ancestors(control.Parent));

        /// <summary>
        /// Adds the simulation's "Device 8400" online as the Add online device command does, opens its Oscilloscope tab
        /// and records the signal sources of those names on channels 1, 2, ... (each chosen in the channel list: its name
        /// double-clicked, the source selected in its tab of the signal source dialog) every millisecond for a second:
        /// the settings view's Start recording, then, once the device has recorded, the tool's offer to load its new
        /// recording accepted; the device is removed again afterwards. Where a value is given, the recording is triggered
        /// by channel 1 rising through it, half of it before the trigger (delay -50 %); else it is forced.
        /// </summary>
        /// <returns>The tabs of the signal source dialog, each channel's recorded values (one line a channel), then the
        /// uploaded trigger's index.</returns>
        public string[] Record8400InOscilloscopeTab(int? risingThrough, params string[] sources)
        {
            AddOnlineDeviceAndListTabs("Device 8400");
            try
            {
                var control = OpenTab("Oscilloscope");
                var view = (IOscilloscopeView)control;
                Func<Form, Func<Form, IButtonControl>, bool> offer = (form, button) => Click(form, form.Controls.Find("AutoUploadCheckBox", true).Any() ? button(form) : null);
                Answer(() => WaitUntil(() => control.Enabled), form => offer(form, f => f.CancelButton));
                var channels = Find<DataGridView>(control, "dataGridView", grid => true);
                var tabs = new List<string>();
                for (var channel = 0; channel < sources.Length; channel++)
                {
                    Answer(
                        () => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(channels, new object[] { new DataGridViewCellEventArgs(channels.Columns["NameColumn"].Index, channel) }),
                        form =>
                        {
                            tabs = Descendants(form).OfType<TabControl>().SelectMany(tab => tab.TabPages.Cast<TabPage>()).Select(page => page.Text).ToList();
                            return ChooseSignalSource(form, sources[channel]);
                        });
                }

                var oscillogram = (IOnlineOscillogram)view.ToolBase.Oscillograms.SelectedOscillogram;
                oscillogram.SampleRate = 1000000;
                oscillogram.TimeBase = 100000000;
                var recorded = Enumerable.Range(1, sources.Length).Select(number => oscillogram.Channels[(uint)number]).ToList();
                if (risingThrough.HasValue)
                {
                    var trigger = view.ToolBase.ModelFactory.CreateTrigger<IChannelTrigger>();
                    trigger.TriggerChannel = recorded[0];
                    trigger.TriggerEdge = TriggerEdge.Rising;
                    trigger.TriggerValue = recorded[0].SignalSource.NumberSet.CreateNumber(risingThrough.Value);
                    trigger.Delay = -50;
                    oscillogram.Trigger = trigger;
                }

                Answer(
                    () =>
                    {
                        Descendants(control).OfType<ToolStrip>().Select(strip => strip.Items["tsStartRecording"]).Single(item => item != null).PerformClick();
                        WaitUntil(() => recorded.All(channel => channel.RecordedValues?.Count > 0));
                    },
                    form => offer(form, f => f.AcceptButton));
                return tabs.Concat(recorded.Select(channel => string.Join(" ", (channel.RecordedValues ?? Enumerable.Empty<IRecordedValue>()).Select(value => value.Value.ToDouble().ToString(CultureInfo.InvariantCulture)))))
                    .Concat(new[] { oscillogram.Trigger.TriggerIndex.ToString(CultureInfo.InvariantCulture) }).ToArray();
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        private sealed class ChannelConfiguration : IChannelConfiguration
        {
            public int ChannelNumber { get; set; }
            public string ChannelName { get; set; }
            public string DeviceName { get; set; }
            public string Unit { get; set; }
            public string YDiv { get; set; }
            public string YOffset { get; set; }
            public string YPosition { get; set; }
        }

        private sealed class Legend : ILegend
        {
            public int ChannelNumber { get; set; }
            public Image ChannelSymbol { get; set; }
            public Color CurveColor { get; set; }
        }
    }
}
