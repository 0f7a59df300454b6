using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.ParameterList;

namespace Lanrovel.Tests.MainProgram
{
    /// <summary>
    /// The parameter list (114) and user menu (120) tabs of the selected device in the main program.
    /// </summary>
    public partial class ProgramSession
    {
        /// <summary>
        /// Adds the simulation's device at the connection online, as Add online device does, and reads the names its
        /// User menu tab lists once the name awaited is among them; the device is removed again.
        /// </summary>
        public string[] ReadUserMenuTab(string connection, string awaited)
        {
            AddOnlineDeviceAndListTabs(connection);
            try
            {
                return UserMenuNames(awaited);
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        /// <summary>
        /// Adds the simulated i500 online; in its All parameters tab chooses its menu's group 0, the favourites, runs
        /// the tab's Config User Menu, adds the parameters named in the selection dialog and confirms; then reads the
        /// names its User menu tab lists. The device is removed again.
        /// </summary>
        public string[] AddToFavouritesAndReadUserMenuTab(params string[] names)
        {
            AddOnlineDeviceAndListTabs("Device 2");
            try
            {
                var page = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(tab => tab.Text == "All parameters");
                mainForm.AddInTabs.SelectedTab = page;
                var tree = Descendants(page).OfType<ParameterMenuTreeControl>().First().Controls.OfType<TreeView>().Single();
                tree.ExpandAll();
                tree.SelectedNode = Nodes(tree.Nodes).Single(node => node.Text == "Group 0 - Favorites");
                var configure = Descendants(page).OfType<ToolStrip>().SelectMany(strip => strip.Items.Cast<ToolStripItem>()).First(item => item.Name == "tsbConfigUserMenu");
                Answer(configure.PerformClick, form => AddParameters(form as ParameterSelectionForm, names));
                return UserMenuNames(names.Last());
            }
            finally
            {
                RemoveSelectedDevice();
            }
        }

        /// <summary>
        /// The selection dialog: each parameter named chosen among the device's and added, then OK.
        /// </summary>
        private static bool AddParameters(ParameterSelectionForm form, string[] names)
        {
            if (form == null)
            {
                return false;
            }

            var offered = Find<ParameterSelectionControl>(form, "parameterSelection", control => true).DataGridViewParameterSelect;
            foreach (var name in names)
            {
                offered.ClearSelection();
                offered.Rows.Cast<DataGridViewRow>().First(row => (string)row.Cells[1].Value == name).Selected = true;
                Find<Button>(form, "buttonRight", button => true).PerformClick();
            }

            return Click(form, form.AcceptButton);
        }

        /// <summary>
        /// Opens the User menu tab and reads the names its list shows, once the name awaited is among them.
        /// </summary>
        private string[] UserMenuNames(string awaited)
        {
            OpenTabAndReadTexts("User menu", awaited);
            var grid = Descendants(mainForm.AddInTabs.SelectedTab).OfType<DataGridView>().First(candidate => candidate.Visible);
            var name = grid.Columns.Cast<DataGridViewColumn>().Single(column => column.HeaderText == "Name").Index;
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[name].Value as string).ToArray();
        }
    }
}
