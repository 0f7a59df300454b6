using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Xunit;

namespace Lanrovel.Tests.Gui
{
    /// <summary>
    /// The parameter controls and the dialog container, bound through their parameter monitor to
    /// a device's parameters. The parameter layer of the program is not in the build yet; the
    /// device's parameters come from <see cref="DeviceParameterManager"/> below.
    /// </summary>
    [Collection("SystemManager")]
    public class ParameterToolboxTests : IDisposable
    {
        private readonly DeviceParameterManager manager = DeviceParameterManager.Use();

        public void Dispose() => this.manager.Dispose();

        [Fact]
        public void ParameterControlShowsTheDeviceValueAndWritesAnEnteredOne()
        {
            using (var monitor = new ParameterMonitorComponent())
            using (var control = new ParameterControl { ParameterId = "I0x6071:0", ParameterMonitor = monitor })
            {
                var parameter = Start(monitor);

                this.manager.Change(parameter, 42);
                Assert.Equal("42", control.ValueText);
                Assert.Equal("Target torque", ((Control)control.Controls.Find("labelName", false).Single()).Text);

                Enter(control, "57");
                Assert.Equal((short)57, this.manager.Values[parameter]);
                Assert.Equal("57", control.ValueText);
            }
        }

        [Theory]
        [InlineData("101")]
        [InlineData("-1")]
        [InlineData("abc")]
        public void EntryOutsideTheLimitsIsRefused(string entry)
        {
            using (var monitor = new ParameterMonitorComponent())
            using (var control = new ParameterControl { ParameterId = "I0x6071:0", ParameterMonitor = monitor })
            {
                var parameter = Start(monitor);
                this.manager.Change(parameter, 10);

                var box = Enter(control, entry);
                Assert.Equal((short)10, this.manager.Values[parameter]);
                Assert.NotEqual(System.Drawing.SystemColors.Window, box.BackColor);
            }
        }

        [Fact]
        public void LedShowsTheParameterBitInItsColour()
        {
            using (var monitor = new ParameterMonitorComponent())
            using (var led = new LedControl { ParameterId = "I0x6071:0", BitExpression = "(value & 0x0002) == 0x0002", LedColor = LedColorStyle.Red, ParameterMonitor = monitor })
            {
                var parameter = this.Start(monitor);

                this.manager.Change(parameter, 42);
                Assert.True(led.LedState);
                Assert.Equal(System.Drawing.Color.Red, led.CurrentColor);

                this.manager.Change(parameter, 40);
                Assert.False(led.LedState);
            }
        }

        [Fact]
        public void DialogContainerListsItsDialogsAndOpensOne()
        {
            var device = new TestDevice();
            using (var container = new ParameterDialogContainer())
            {
                container.Initialize(device, null, new List<ParameterDialogDescription>
                {
                    new ParameterDialogDescription("Overview", "Overview", typeof(TestDialog), new[]
                    {
                        new ParameterDialogDescription("Torque", "Torque", typeof(TestDialog)),
                    }),
                });
                container.OnShowAddInControl();

                Assert.Equal(new[] { "Overview" }, container.DialogNodes.Cast<TreeNode>().Select(node => node.Text));
                Assert.Equal("Torque", container.DialogNodes[0].Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal("Overview", container.CurrentDialog.Description.Id);

                Assert.True(container.NavigateTo("Torque"));
                var dialog = (TestDialog)container.CurrentDialog;
                Assert.Equal("Torque", dialog.Description.Id);
                Assert.Same(device, dialog.Device);
                this.manager.Change(this.manager.GetParameter(device, new IndexId(0x6071, 0)), 12);
                Assert.Equal("12", dialog.TorqueControl.ValueText);
                Assert.False(container.NavigateTo("Unknown"));
            }
        }

        /// <summary>
        /// Binds the monitor to a new device and starts it; returns the device's torque parameter.
        /// </summary>
        private IParameter Start(ParameterMonitorComponent monitor)
        {
            var device = new TestDevice();
            monitor.Initialize(device);
            monitor.Start();
            return this.manager.GetParameter(device, new IndexId(0x6071, 0));
        }

        /// <summary>
        /// Types a value into the control's value box and presses Enter.
        /// </summary>
        private static TextBox Enter(ParameterControl control, string text)
        {
            var box = (TextBox)control.Controls.Find("textBoxValue", false).Single();
            box.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
            return box;
        }

        public class TestDialog : ParameterDialogBase
        {
            private readonly ParameterMonitorComponent parameterMonitorComponent = new ParameterMonitorComponent();

            public TestDialog()
            {
                this.TorqueControl = new ParameterControl { ParameterId = "I0x6071:0", ParameterMonitor = this.parameterMonitorComponent };
                this.Controls.Add(this.TorqueControl);
            }

            public ParameterControl TorqueControl { get; }
        }

        private class TestDevice : IDevice
        {
            public string SystemName => "Drive";

            public string Id { get; } = Guid.NewGuid().ToString();

            public string DisplayName => "Drive";
        }
    }
}
