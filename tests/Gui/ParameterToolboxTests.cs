/*
 * Binds parameter controls, an LED, a slider and a text display to a simulated drive through a
 * ParameterMonitorComponent. It checks that they show the drive's values, write entered ones and
 * refuse entries outside the limits, and it also checks the dialog container's navigation and the
 * bit-list editor. A monitor must be initialized with the device and then started before its
 * controls show values; the Start helper does these in that order. Keys are sent by invoking the
 * protected OnKeyDown by reflection. Writes made on a worker thread are awaited with SpinWait for
 * up to five seconds, and a timeout fails the assertion.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ParameterGuiManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterGuiManager;
using Lanrovel.Tests.Parameters;
using Xunit;
using BitListForm = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.BitListForm;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// The parameter controls and the dialog container, bound through their parameter monitor to
    /// the parameters of a simulated drive (offline: its values are the project's).
    /// </summary>
    [Collection("SystemManager")]
    public class ParameterToolboxTests
    {
        /// <summary>
        /// xUnit creates the class anew for every test, so each test gets its own drive.
        /// </summary>
        private readonly IParameterManager manager = SystemManager.GetService<IParameterManager>();
        private readonly IDevice device = SimulatedDrive.Create();

        [Fact]
        public void ParameterControlShowsTheDeviceValueAndWritesAnEnteredOne()
        {
            using (var monitor = new ParameterMonitorComponent())
            using (var control = new ParameterControl { ParameterId = "C11", ParameterMonitor = monitor })
            {
                var acceleration = this.Start(monitor, "C11");
                Assert.Equal(this.manager.Read(acceleration).ParameterValue.ValueText, control.ValueText);
                // The control's labelName child shows the parameter's display name.
                Assert.Equal("Acceleration time", control.Controls.Find("labelName", false).Single().Text);

                // The number is formatted with the program's regional settings, falling back to
                // the current culture when those are null, so the entered text uses the culture
                // the program formats numbers with.
                Enter(control, 12.5.ToString(CultureSettings.RegionalSettings ?? System.Globalization.CultureInfo.CurrentCulture));
                // The parameter manager writes on a worker thread.
                Assert.True(SpinWait.SpinUntil(() => 12.5.Equals(this.manager.Read(acceleration).ParameterValue.Value), 5000));
                // The second wait covers the control's own refresh: its text must follow the
                // written value through the monitor.
                Assert.True(SpinWait.SpinUntil(() => this.manager.Read(acceleration).ParameterValue.ValueText == control.ValueText, 5000));
            }
        }

        /// <summary>
        /// One case is a ParameterControl layout option and the other the vertical layout type;
        /// both are passed as int.
        /// </summary>
        [Theory]
        [InlineData(ParameterControl.LanrovelLayoutOptions.VisualizedParameterName)]
        [InlineData(LayoutTypes.Vertical)]
        public void ParameterControlKeepsItsValueBoxInsideWhenItsDialogScales(int layout)
        {
            // The analog output page's vertical controls are 26 high: their value's row lay below them.
            using (var form = new Form())
            using (var control = new ParameterControl { Width = 300, Height = 26, LanrovelLayout = layout })
            {
                // Showing the form gives the control a handle and a layout before it is scaled.
                form.Controls.Add(control);
                form.Show();
                // Scaling by 1.5 turns width 300 into 450 and height 26 into 39; the value box
                // must then fit inside in both directions.
                control.Scale(new System.Drawing.SizeF(1.5f, 1.5f));

                var box = control.Controls.Find("textBoxValue", false).Single();
                Assert.Equal(450, control.Width);
                // On failure the message gives the box's bounds and the control's size.
                Assert.True(box.Right <= control.Width && box.Bottom <= control.Height, box.Bounds + " outside " + control.Size);
            }
        }

        /// <summary>
        /// "1000" lies above the limits, "-1" below them, and "fast" is not a number; each must
        /// leave the value at 5.0.
        /// </summary>
        [Theory]
        [InlineData("1000")]
        [InlineData("-1")]
        [InlineData("fast")]
        public void EntryOutsideTheLimitsIsRefused(string entry)
        {
            using (var monitor = new ParameterMonitorComponent())
            using (var control = new ParameterControl { ParameterId = "C11", ParameterMonitor = monitor })
            {
                var acceleration = this.Start(monitor, "C11");

                var box = Enter(control, entry);
                Assert.Equal(5.0, this.manager.Read(acceleration).ParameterValue.Value);
                // A refused entry changes the box's background away from the normal window colour.
                Assert.NotEqual(System.Drawing.SystemColors.Window, box.BackColor);
            }
        }

        [Fact]
        public void LedShowsTheParameterBitInItsColour()
        {
            using (var monitor = new ParameterMonitorComponent())
            using (var led = new LedControl { ParameterId = "C12", BitIndex = 0, LedColor = LedColorStyle.Red, ParameterMonitor = monitor })
            {
                var mode = this.Start(monitor, "C12");
                // The LED shows bit 0 of C12, which starts clear.
                Assert.False(led.LedState);

                // Writing 1 sets bit 0; the LED state is checked right after the write, with no
                // wait.
                this.manager.Write(this.manager.CreateParameterValue(mode, 1));
                Assert.True(led.LedState);
                Assert.Equal(System.Drawing.Color.Red, led.CurrentColor);
            }
        }

        [Fact]
        public void SliderShowsAValueWithThreeDecimalPlaces()
        {
            using (var monitor = new ParameterMonitorComponent())
            using (var slider = new SliderControl { ParameterId = "C11", ParameterMonitor = monitor })
            {
                var acceleration = this.Start(monitor, "C11");

                this.manager.Write(this.manager.CreateParameterValue(acceleration, 12.345));
                // The precision argument rounds both sides to three decimal places, so 12.345 must
                // come through the slider's value at that precision.
                Assert.Equal(12.345, slider.Value, 3);
            }
        }

        [Fact]
        public void TextDisplayWhoseTextIsClearedClearsItsParameter()
        {
            using (var text = new TextDisplayControl())
            {
                // The text display takes its ids as a list and is bound directly to the device
                // rather than to a separate monitor; StartControl follows Initialize.
                text.Parameters.Add("C13");
                text.Initialize(this.device);
                text.StartControl();
                // ParseParameterId turns the id text into the id the parameter manager looks up,
                // the same way the controls do.
                var name = this.manager.GetParameter(this.device, ParameterMonitorComponent.ParseParameterId("C13", 0));

                var box = (TextBox)text.Controls.Find("textBox1", false).Single();
                // Return pressed on the cleared box must write an empty string to C13.
                box.Text = string.Empty;
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                // The control writes on a worker thread.
                Assert.True(SpinWait.SpinUntil(() => string.Empty.Equals(this.manager.Read(name).ParameterValue.Value), 5000));
            }
        }

        [Fact]
        public void DialogContainerListsItsDialogsAndOpensOne()
        {
            using (var container = new ParameterDialogContainer())
            {
                // One top node, Overview, with the child Ramps; both use TestDialog, and the
                // second argument is left null.
                container.Initialize(this.device, null, new List<ParameterDialogDescription>
                {
                    new ParameterDialogDescription("Overview", "Overview", typeof(TestDialog), new[]
                    {
                        new ParameterDialogDescription("Ramps", "Ramps", typeof(TestDialog)),
                    }),
                });
                // OnShowAddInControl fills the tree and opens the first dialog, Overview.
                container.OnShowAddInControl();

                Assert.Equal(new[] { "Overview" }, container.DialogNodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.Equal("Ramps", container.DialogNodes[0].Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal("Overview", container.CurrentDialog.Description.Id);

                // NavigateTo finds the nested Ramps by its id and opens it; an unknown id returns
                // false.
                Assert.True(container.NavigateTo("Ramps"));
                var dialog = (TestDialog)container.CurrentDialog;
                Assert.Equal("Ramps", dialog.Description.Id);
                // The opened dialog is given the container's device.
                Assert.Same(this.device, dialog.Device);
                var acceleration = this.manager.GetParameter(this.device, new CodeId(11, 0));
                this.manager.Write(this.manager.CreateParameterValue(acceleration, 7.5));
                // The dialog's control follows the written 7.5 through the dialog's own monitor,
                // so that monitor is bound to the drive once the dialog opens.
                Assert.Equal(this.manager.Read(acceleration).ParameterValue.ValueText, dialog.AccelerationControl.ValueText);
                Assert.False(container.NavigateTo("Unknown"));
            }
        }

        /// <summary>
        /// The parameter GUI manager the program loads hands out the bit-list editor for the
        /// drive's bit field (C14) and none for other parameters.
        /// </summary>
        [Fact]
        public void BitFieldGetsTheBitListEditorWhichWritesTheTickedBits()
        {
            var guiManager = SystemManager.GetService<IParameterGuiManager>();
            // C12 gets no editor.
            Assert.Null(guiManager.GetParameterEditor(this.manager.GetParameter(this.device, new CodeId(12, 0))));

            var word = this.manager.GetParameter(this.device, new CodeId(14, 0));
            IParameterEditor editor = guiManager.GetParameterEditor(word);
            using (var form = Assert.IsType<BitListForm>(editor))
            {
                // The editor is filled with C14's current value before its grid is inspected.
                editor.Initialize(word, this.manager.Read(word).ParameterValue);
                var grid = (DataGridView)form.Controls.Find("grid", true).Single();
                // There is one row per bit of the 16-bit word; column 0 holds the tick and column
                // 2 the bit's name.
                Assert.Equal(16, grid.Rows.Count);
                // In the drive's initial value, bit 0 is set and bit 1 is clear.
                Assert.Equal(new object[] { true, false }, grid.Rows.Cast<DataGridViewRow>().Take(2).Select(row => row.Cells[0].Value));
                Assert.Equal("Quick stop", grid.Rows[1].Cells[2].Value);

                grid.Rows[1].Cells[0].Value = true;
                // A button clicks only on a shown form.
                form.Show();
                ((Button)form.Controls.Find("buttonApply", false).Single()).PerformClick();
                // Ticking bit 1 beside the already set bit 0 gives 1 + 2 = 3. Convert.ToInt32
                // accepts whatever integer type the value comes back as.
                Assert.Equal(3, System.Convert.ToInt32(this.manager.Read(word).ParameterValue.Value));
            }
        }

        /// <summary>
        /// Binds the monitor to the drive and starts it; returns the drive's parameter of the id.
        /// </summary>
        private IParameter Start(ParameterMonitorComponent monitor, string parameterId)
        {
            // Initialize must come before Start, so the monitor knows the device when it starts.
            monitor.Initialize(this.device);
            monitor.Start();
            // The same id parse the controls use gives the parameter they are bound to.
            return this.manager.GetParameter(this.device, ParameterMonitorComponent.ParseParameterId(parameterId, 0));
        }

        /// <summary>
        /// Types a value into the control's value box and presses Enter.
        /// </summary>
        private static TextBox Enter(ParameterControl control, string text)
        {
            // The box is found by name among the control's direct children only.
            var box = (TextBox)control.Controls.Find("textBoxValue", false).Single();
            box.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            // The box is returned so callers can check its background colour.
            return box;
        }

        /// <summary>
        /// Dialog with one C11 parameter control bound to the dialog's own monitor. The container
        /// opens it from the type given in a description, and the control is exposed so the shown
        /// text can be read.
        /// </summary>
        public class TestDialog : ParameterDialogBase
        {
            /// <summary>
            /// The test never initializes or starts this monitor itself.
            /// </summary>
            private readonly ParameterMonitorComponent parameterMonitorComponent = new ParameterMonitorComponent();

            public TestDialog()
            {
                this.AccelerationControl = new ParameterControl { ParameterId = "C11", ParameterMonitor = this.parameterMonitorComponent };
                this.Controls.Add(this.AccelerationControl);
            }

            public ParameterControl AccelerationControl { get; }
        }
    }
}
