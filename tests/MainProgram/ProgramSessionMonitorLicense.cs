using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Licenses;
using Lanrovel.Gui.MonitorView;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The main window's monitor view and the licence dialog.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Adds the simulated drive to the project and selects it, drops its C11 onto the monitor window's first
        /// slot as the parameter list drags it, and writes the given value; the device is removed again afterwards.
        /// </summary>
        /// <returns>The slot's headline, its value after the drop and its value after the write.</returns>
        public string[] MonitorParameterAndWrite(double value)
        {
            var projectManager = SystemManager.GetService<IProjectManager>();
            var parameterManager = SystemManager.GetService<IParameterManager>();
            var device = Lanrovel.Tests.Parameters.SimulatedDrive.Create();
            projectManager.Insert(projectManager.CurrentProject, device);
            try
            {
                SystemManager.GetService<INavigator>().SelectElement(device);
                var slot = DropOnFirstSlot("$Device$Simulated drive$Parameter$C11:0");
                var dropped = slot.Text;
                parameterManager.Write(parameterManager.CreateParameterValue((IParameter)slot.Tag, value));
                return new[] { slot.Headline, dropped, slot.Text };
            }
            finally
            {
                projectManager.Remove(device);
            }
        }

        /// <summary>
        /// Adds the simulated i900 online (selected, as the command leaves it), drops its velocity actual value 0x606C,
        /// which the simulation moves, onto the monitor window's first slot as the parameter list drags it, and watches
        /// the slot for three seconds while the device stays selected; the device is removed again afterwards.
        /// </summary>
        /// <returns>The slot's texts in the order shown.</returns>
        public string[] MonitorMovingValue()
        {
            AddOnlineDevice("Device 4");
            try
            {
                var slot = DropOnFirstSlot("$Device$Servo inverter$Parameter$I606C:0");
                var texts = new List<string> { slot.Text };
                var end = System.DateTime.Now.AddSeconds(3);
                WaitUntil(() =>
                {
                    if (slot.Text != texts.Last())
                    {
                        texts.Add(slot.Text);
                    }

                    return System.DateTime.Now > end;
                });
                return texts.ToArray();
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        /// <summary>
        /// Adds the simulated i900 online, subscribes a subscriber to its moving velocity actual value 0x606C for two
        /// seconds, unsubscribes it and watches two seconds more; the device is removed again afterwards.
        /// </summary>
        /// <returns>How many values the subscriber was given while subscribed, and how many afterwards.</returns>
        public int[] SubscribeMovingValueAndUnsubscribe()
        {
            AddOnlineDevice("Device 4");
            var device = (Lanrovel.Model.Device.IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            try
            {
                var parameterManager = SystemManager.GetService<IParameterManager>();
                var parameter = parameterManager.GetParameter(device, new IndexId(0x606C, 0));
                var subscriber = new CountingSubscriber();
                parameterManager.Subscribe(subscriber, parameter);
                var end = System.DateTime.Now.AddSeconds(2);
                WaitUntil(() => System.DateTime.Now > end);
                var subscribed = subscriber.Count;
                parameterManager.Unsubscribe(subscriber, parameter);
                end = System.DateTime.Now.AddSeconds(2);
                WaitUntil(() => System.DateTime.Now > end);
                return new[] { subscribed, subscriber.Count - subscribed };
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        private class CountingSubscriber : IParameterSubscriber
        {
            public int Count { get; private set; }

            public void Notify(IParameterResult parameterResult) => this.Count++;
        }

        /// <summary>
        /// Drops a parameter onto the monitor window's first slot, as the parameter list drags it.
        /// </summary>
        private ParameterTextView DropOnFirstSlot(string dragged)
        {
            var monitorWindow = Descendants(mainForm.MonitorViewArea).OfType<MonitorViewControl>().Single();
            var slot = monitorWindow.Controls.OfType<ParameterTextView>().First();
            var point = slot.PointToScreen(new Point(slot.Width / 2, slot.Height / 2));
            var data = new DataObject(DataFormats.Text, dragged);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(monitorWindow, new object[] { new DragEventArgs(data, 0, point.X, point.Y, DragDropEffects.Copy, DragDropEffects.Copy) });
            return slot;
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Descendants(child)));
        }

        /// <summary>
        /// Opens the licence dialog, lists what it shows, then enters a user, a company and the licence number.
        /// </summary>
        /// <returns>The level, type and validity shown, and whether a trial can be activated; then whether the
        /// number is shown as valid (not red) and whether it can be applied.</returns>
        public object[] EnterLicenseNumber(string licenseNumber)
        {
            using (var form = new LicenseEditorForm())
            {
                form.Show();
                T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();
                var shown = new object[]
                {
                    Find<TextBox>("textBoxLicenseLevel").Text, Find<TextBox>("textBoxLicenseType").Text,
                    Find<TextBox>("textBoxValidity").Text, Find<CheckBox>("checkBoxTestLicense").Enabled,
                };
                Find<TextBox>("textBoxUserName").Text = "User";
                Find<TextBox>("textBoxCompanyName").Text = "Company";
                Find<TextBox>("textBoxLicenseNumber").Text = licenseNumber;
                return shown.Concat(new object[] { Find<TextBox>("textBoxLicenseNumber").ForeColor != Color.Red, Find<Button>("buttonApply").Enabled }).ToArray();
            }
        }
    }
}
