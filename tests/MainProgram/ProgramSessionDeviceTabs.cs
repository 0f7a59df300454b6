using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// A device's own tabs in the running program: values entered into a page the user reaches through tabs and links,
    /// a value of a slice-I/O station's module grid chosen in the editor its cell opens.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Adds the simulation's device at the connection as Add online device does, opens each tab page or clicks each
        /// link (a link label) of the path in turn, as a user reaches a page, and enters the values into its controls as
        /// <see cref="EnterIntoControls"/> does; the device is removed again afterwards.
        /// </summary>
        public string[] EnterOnTab(string connectionPath, string[] path, params string[] controlsAndEntries)
        {
            AddOnlineDevice(connectionPath);
            var device = (IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            try
            {
                // Each step is looked for below the tab page chosen before it (the IPC's tab and a page in it are
                // both "Settings").
                Control within = mainForm.AddInTabs;
                foreach (var step in path)
                {
                    Control shown = null;
                    Pump(() => (shown = FindControls<Control>(within).Skip(1).FirstOrDefault(control =>
                        control.Text == step && (control is TabPage || (control is LinkLabel && control.Visible)))) != null);
                    if (shown is TabPage page)
                    {
                        ((TabControl)page.Parent).SelectedTab = page;
                        within = page;
                    }
                    else
                    {
                        typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shown, new object[] { System.EventArgs.Empty });
                    }
                }

                // A clicked link opens its page once the click is handled.
                Pump(() => mainForm.AddInTabs.SelectedTab.Controls.Find(controlsAndEntries[0], true).Any());
                return EnterIntoControls(mainForm.AddInTabs.SelectedTab, controlsAndEntries);
            }
            finally
            {
                SystemManager.GetService<IProjectManager>().Remove(device);
            }
        }

        /// <summary>
        /// Adds the simulation's station at the connection as Add online device does, opens its Modules tab, selects
        /// the module in its list, clicks the grid's value cell of the row and chooses the entry in the editor the cell opens, as a user picks it
        /// from the list; the station is removed again afterwards.
        /// </summary>
        /// <returns>The station's value of the parameter (index, sub-index) once the choice is written, marked where the
        /// cell's editor is left in the grid.</returns>
        public string ChooseInModuleGrid(string connectionPath, string module, int row, string entry, int index, int subIndex)
        {
            AddOnlineDevice(connectionPath);
            var device = (IDevice)SystemManager.GetService<INavigator>().SelectedElements.Single();
            try
            {
                mainForm.AddInTabs.SelectedTab = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(page => page.Text == "Modules");
                var modules = FindControls<ListBox>(mainForm.AddInTabs.SelectedTab).Single();
                modules.SelectedItem = modules.Items.Cast<object>().Single(item => item.ToString() == module);
                var grid = FindControls<DataGridView>(mainForm.AddInTabs.SelectedTab).Single();
                var parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
                Pump(() => grid.Rows.Count > row && grid.Rows[row].Cells[1].Value != null);
                var before = ValueText(parameter);
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, row) });
                FindControls<ComboBox>(grid).Single().SelectedItem = entry;
                // The parameter manager writes on a worker thread.
                Pump(() => ValueText(parameter) != before);
                // Ending the edit takes the cell's editor out of the grid again.
                return ValueText(parameter) + (FindControls<ComboBox>(grid).Any() ? " (editor left in the grid)" : "");
            }
            finally
            {
                SystemManager.GetService<IProjectManager>().Remove(device);
            }
        }

        private static System.Collections.Generic.IEnumerable<T> FindControls<T>(Control control) where T : Control =>
            (control is T found ? new[] { found } : new T[0]).Concat(control.Controls.Cast<Control>().SelectMany(FindControls<T>));
    }
}
