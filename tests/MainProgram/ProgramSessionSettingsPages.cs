using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// A device's settings tab in the running program: a page of its tree opened and values entered into the page's
    /// own parameter controls.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Adds the simulation's device at the connection as Add online device does, opens its Settings tab on the
        /// page given and enters each value into the page's control named before it (pairs of control name and
        /// entry), as a user types it and presses Enter once the control shows the device's value and takes entries;
        /// the device is removed again afterwards.
        /// </summary>
        /// <returns>For each entry, the device's value of the control's parameter once the entry is settled, with
        /// " (refused)" where the control marked the entry as refused.</returns>
        public string[] EnterOnSettingsPage(string connectionPath, string pageId, params string[] controlsAndEntries)
        {
            AddOnlineDevice(connectionPath);
            try
            {
                var tab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Settings");
                mainForm.AddInTabs.SelectedTab = tab;
                var container = tab.Controls.OfType<ParameterDialogContainer>().Single();
                if (!container.NavigateTo(pageId))
                {
                    throw new InvalidOperationException("No page " + pageId);
                }

                return EnterIntoControls(container.CurrentDialog, controlsAndEntries);
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        /// <summary>
        /// Enters each value into the page's control named before it (pairs of control name and entry), as a user
        /// types it and presses Enter once the control shows the device's value and takes entries.
        /// </summary>
        /// <returns>For each entry, the device's value of the control's parameter once the entry is settled, with
        /// " (refused)" where the control marked the entry as refused.</returns>
        private static string[] EnterIntoControls(Control page, string[] controlsAndEntries)
        {
            var results = new List<string>();
            for (var i = 0; i + 1 < controlsAndEntries.Length; i += 2)
            {
                var control = (ParameterControl)page.Controls.Find(controlsAndEntries[i], true).Single();
                var box = (TextBox)control.Controls.Find("textBoxValue", false).Single();
                Pump(() => control.Parameter != null && !box.ReadOnly && box.Text == ValueText(control.Parameter));
                var before = ValueText(control.Parameter);
                box.Text = controlsAndEntries[i + 1];
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
                var refused = box.BackColor != System.Drawing.SystemColors.Window;
                // The parameter manager writes on a worker thread, which hands the control its result.
                Pump(() => refused || (ValueText(control.Parameter) != before && box.Text == ValueText(control.Parameter)));
                results.Add(ValueText(control.Parameter) + (refused ? " (refused)" : string.Empty));
            }

            return results.ToArray();
        }

        private static string ValueText(IParameter parameter) => ParameterManager.Read(parameter, ParameterValueDataSource.Device).ParameterValue?.ValueText;

        /// <summary>
        /// Lets the program handle its messages until the condition holds, five seconds at most.
        /// </summary>
        private static void Pump(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
