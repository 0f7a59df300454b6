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
        /// the offer to load the recording the device holds) and records the signal sources named on channels 1, 2, ...:
        /// each channel's signal source chosen in the channel list (its name double-clicked, the source selected in its
        /// tab of the signal source dialog), where asked its Auto box ticked; the values at the sample rate given (ns),
        /// with the caller's trigger, by the settings view's Start recording, then, once the device holds the recording,
        /// the tool bar's Load oscillogram (a message is closed, and the values are missing), or, where asked, the tool's
        /// offer to load its new recording accepted; then the caller's step on the tab; the device is removed again
        /// afterwards.
        /// </summary>
        /// <returns>The tabs of the device; the tabs of the signal source dialog; each channel's recorded values; then
        /// what the caller's step gives.</returns>
        private string[][] RecordInOscilloscopeTab(
            string connection,
            string[] sources,
            ulong sampleRate,
            uint values,
            Action<IDevice> prepare = null,
            bool autoScale = false,
            Action trigger = null,
            bool loadWhenOffered = false,
            Func<Control, IOnlineOscillogram, IEnumerable<string[]>> then = null)
        {
            var tabs = AddOnlineDeviceAndListTabs(connection).Skip(1).ToArray();
            var device = (IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            try
            {
                prepare?.Invoke(device);
                var control = OpenTab("Oscilloscope");
                var view = (IOscilloscopeView)control;
                Func<Form, Func<Form, IButtonControl>, bool> offer = (form, button) => Click(form, form.Controls.Find("AutoUploadCheckBox", true).Any() ? button(form) : null);
                Answer(() => WaitUntil(() => control.Enabled), form => offer(form, f => f.CancelButton));
                var channels = Find<DataGridView>(control, "dataGridView", grid => true);
                var sourceTabs = new string[0];
                for (var row = 0; row < sources.Length; row++)
                {
                    Answer(
                        () => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(channels, new object[] { new DataGridViewCellEventArgs(channels.Columns["NameColumn"].Index, row) }),
                        form =>
                        {
                            sourceTabs = Descendants(form).OfType<TabControl>().SelectMany(tab => tab.TabPages.Cast<TabPage>()).Select(page => page.Text).ToArray();
                            return ChooseSignalSource(form, sources[row]);
                        });
                    if (autoScale)
                    {
                        channels.Rows[row].Cells["AutoScaleColumn"].Value = true;
                    }
                }

                var oscillogram = (IOnlineOscillogram)view.ToolBase.Oscillograms.SelectedOscillogram;
                oscillogram.SampleRate = sampleRate;
                oscillogram.TimeBase = (values - 1) * sampleRate / 10;
                trigger?.Invoke();
                var recorded = oscillogram.Channels.Take(sources.Length).ToList();
                if (loadWhenOffered)
                {
                    Answer(
                        () =>
                        {
                            Button(control, "tsStartRecording").PerformClick();
                            WaitUntil(() => recorded.All(channel => channel.RecordedValues?.Count > 0));
                        },
                        form => offer(form, f => f.AcceptButton));
                }
                else
                {
                    Func<Form, bool> close = form => form.BeginInvoke((Action)form.Close) != null;
                    Answer(Button(control, "tsStartRecording").PerformClick, close);
                    // Until the device has written its recording (without the messages that would offer to load it).
                    var end = DateTime.Now.AddSeconds(30);
                    while (!view.ToolBase.DeviceFacade.CheckIfOscillogramIsAvailable() && DateTime.Now < end)
                    {
                        Thread.Sleep(10);
                    }

                    Answer(Button(control, "tsLoadOscillogram").PerformClick, close);
                }

                return new[] { tabs, sourceTabs }
                    .Concat(recorded.Select(channel => (channel.RecordedValues ?? Enumerable.Empty<IRecordedValue>()).Select(value => value.Value.ToDouble().ToString(CultureInfo.InvariantCulture)).ToArray()))
                    .Concat(then?.Invoke(control, oscillogram) ?? new string[0][]).ToArray();
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        /// <summary>
        /// The trigger of a recording: channel 1's value rising through the set point, half of the values before it
        /// (delay -50 %), chosen in the tab's settings (see ChooseChannelTriggerInOscilloscopeTab); none (forced) where no
        /// set point is given.
        /// </summary>
        private Action RisingTrigger(int? setPoint)
        {
            if (setPoint == null)
            {
                return null;
            }

            return () => ChooseChannelTriggerInOscilloscopeTab(1, TriggerEdge.Rising, setPoint.Value, -50);
        }

        /// <summary>
        /// The uploaded trigger's index, read after a recording.
        /// </summary>
        private static IEnumerable<string[]> TriggerIndex(Control control, IOnlineOscillogram oscillogram) =>
            new[] { new[] { oscillogram.Trigger.TriggerIndex.ToString(CultureInfo.InvariantCulture) } };

        /// <summary>
        /// Records the simulated i500's ("Device 2") output frequency, set to the value given, and its status word, ten
        /// values each on the scale its Auto box gives (see RecordInOscilloscopeTab); then the numbers of the channels
        /// whose colour the chart shows, as drawn on a picture of it, and what the caller's step gives.
        /// </summary>
        public string[][] RecordI500InOscilloscopeTab(double frequency, Func<Control, string[][]> then = null) => RecordInOscilloscopeTab(
            "Device 2",
            new[] { "Output frequency", "Statusword" },
            125000,
            10,
            device => ParameterManager.Write(ParameterManager.CreateParameterValue(ParameterManager.GetParameter(device, new IndexId(11741, 0)), frequency)),
            autoScale: true,
            then: (control, oscillogram) =>
            {
                var chart = Find<AxTrView20Lib.AxTrend>(control);
                using (var picture = new Bitmap(chart.Width, chart.Height))
                {
                    chart.DrawToBitmap(picture, new Rectangle(Point.Empty, chart.Size));
                    var colours = new HashSet<int>(Enumerable.Range(0, picture.Width).SelectMany(x => Enumerable.Range(0, picture.Height).Select(y => picture.GetPixel(x, y).ToArgb())));
                    return new[] { oscillogram.Channels.Take(2).Where(channel => colours.Contains(channel.Color)).Select(channel => channel.Number.ToString(CultureInfo.InvariantCulture)).ToArray() }
                        .Concat(then?.Invoke(control) ?? new string[0][]);
                }
            });

        /// <summary>
        /// Records the simulated i500 in its Oscilloscope tab, saves the recording with the tool bar's Save, the comment
        /// box left empty, into a new file chosen in the file dialog, and loads that file with the tool bar's Load.
        /// </summary>
        /// <returns>After what RecordI500InOscilloscopeTab gives: the recording's tab title and the file name Save proposes;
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
        /// The signal source dialog: the signal source of that name selected in its list (where none is, in the
        /// manufacturer view's) and OK clicked.
        /// </summary>
        private static bool ChooseSignalSource(Form form, string name)
        {
            var row = Descendants(form).OfType<DataGridView>().SelectMany(grid => grid.Rows.Cast<DataGridViewRow>())
                .FirstOrDefault(candidate => candidate.Tag is ISignalSource && ((candidate.Cells[0].Value as string)?.EndsWith(name) ?? false));
            if (row == null)
            {
                // Not listed: the manufacturer view's collections (Ctrl+D, E, B, U, G in the dialog's list) are shown,
                // the source sought among them on the next turn.
                var list = Descendants(form).OfType<DataGridView>().FirstOrDefault();
                foreach (var key in list == null ? new Keys[0] : new[] { Keys.D, Keys.E, Keys.B, Keys.U, Keys.G })
                {
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new KeyEventArgs(Keys.Control | key) });
                }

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
        /// Records the signal sources of those names of the simulated i900 ("Device 4") or i700 ("Device I700"), 200
        /// values a millisecond apart, loaded with Load oscillogram, triggered as RisingTrigger sets it (see
        /// RecordInOscilloscopeTab).
        /// </summary>
        /// <returns>The tabs of the device and of the signal source dialog, each channel's recorded values, then the
        /// uploaded trigger's index.</returns>
        public string[][] RecordISeriesInOscilloscopeTab(string connection, int? risingThrough, params string[] sources) =>
            RecordInOscilloscopeTab(connection, sources, 1000000, 200, trigger: RisingTrigger(risingThrough), then: TriggerIndex);

        /// <summary>
        /// Records the simulated 8400's ("Device 8400") signal sources of those names every millisecond for a second,
        /// triggered as RisingTrigger sets it, the tool's offer to load the new recording accepted (see
        /// RecordInOscilloscopeTab).
        /// </summary>
        /// <returns>The tabs of the device and of the signal source dialog, each channel's recorded values, then the
        /// uploaded trigger's index.</returns>
        public string[][] Record8400InOscilloscopeTab(int? risingThrough, params string[] sources) =>
            RecordInOscilloscopeTab("Device 8400", sources, 1000000, 1001, trigger: RisingTrigger(risingThrough), loadWhenOffered: true, then: TriggerIndex);

        /// <summary>
        /// Adds the simulation's device at the connection online, opens its Oscilloscope tab (declining the offer to load
        /// the recording the device holds) and types the delay into the settings' delay box, which keeps the focus; then
        /// selects the project tree's Online folder, as the user does, and the device again, and opens its tab anew.
        /// </summary>
        /// <returns>Whether the main form still stands; the delay box's text in the tab opened again.</returns>
        public string[] SelectAnotherElementWhileTheDelayIsTyped(string connection, int delay)
        {
            AddOnlineDeviceAndListTabs(connection);
            var deviceNode = mainForm.ProjectTree.SelectedNode;
            Func<TextBox> open = () =>
            {
                var tab = OpenTab("Oscilloscope");
                Answer(() => WaitUntil(() => tab.Enabled), form => Click(form, form.Controls.Find("AutoUploadCheckBox", true).Any() ? form.CancelButton : null));
                return Find<TextBox>(tab, "DelayTextBox", candidate => true);
            };
            var box = open();
            box.Focus();
            box.Text = delay.ToString(CultureInfo.CurrentCulture);
            mainForm.ProjectTree.SelectedNode = mainForm.ProjectTree.Nodes[0];
            mainForm.ProjectTree.SelectedNode = deviceNode;
            var shown = new[] { (!mainForm.IsDisposed && mainForm.Visible).ToString(), open().Text };
            RemoveSelectedDevice();
            return shown;
        }

        /// <summary>
        /// Adds the simulation's device at the connection online and, as the user does, opens its Oscilloscope tab and at
        /// once its Datalogger tab; then the Oscilloscope tab again, whose offer to load the recording the device holds is
        /// declined, the Datalogger tab, and the project tree's Online folder. Waits two seconds after each.
        /// </summary>
        /// <returns>How many offers to load a recording were shown in the Datalogger tab, in the Oscilloscope tab, and
        /// once the folder was selected; then how many Oscilloscope tabs' controls the main window keeps.</returns>
        public int[] OffersToLoadTheRecording(string connection)
        {
            AddOnlineDeviceAndListTabs(connection);
            var deviceNode = mainForm.ProjectTree.SelectedNode;
            var offers = new List<int>();
            Action<Action> count = action =>
            {
                var shown = 0;
                Answer(
                    () =>
                    {
                        action();
                        var end = DateTime.Now.AddSeconds(2);
                        WaitUntil(() => DateTime.Now > end);
                    },
                    form => form.Controls.Find("AutoUploadCheckBox", true).Any() && ++shown > 0 && Click(form, form.CancelButton));
                offers.Add(shown);
            };
            OpenTab("Oscilloscope");
            count(() => OpenTab("Datalogger"));
            count(() => OpenTab("Oscilloscope"));
            OpenTab("Datalogger");
            count(() => mainForm.ProjectTree.SelectedNode = mainForm.ProjectTree.Nodes[0]);
            var controls = (IEnumerable<Lanrovel.Model.AddInManagement.IAddInControl>)mainForm.GetType().GetField("addInControls", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mainForm);
            offers.Add(controls.Count(control => control.AddInControlDescription.Text == "Oscilloscope"));
            mainForm.ProjectTree.SelectedNode = deviceNode;
            RemoveSelectedDevice();
            return offers.ToArray();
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
