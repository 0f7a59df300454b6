using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Parameter;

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
        /// Adds the simulation's device at the connection online and, in its All parameters tab, enters each value into the
        /// value cell of the parameter named as a user does: clicks the cell, types the value into the cell's editor and
        /// presses Enter. The device's value is written back and the device removed again.
        /// </summary>
        /// <returns>For each entry, the device's value once the list's cell shows it, with " (refused)" where the list
        /// took the entry back without writing it.</returns>
        public string[] EnterInParameterList(string connection, string name, params string[] entries)
        {
            AddOnlineDeviceAndListTabs(connection);
            IParameterValue original = null;
            try
            {
                var page = mainForm.AddInTabs.TabPages.Cast<TabPage>().Single(tab => tab.Text == "All parameters");
                mainForm.AddInTabs.SelectedTab = page;
                var grid = Descendants(page).OfType<DataGridView>().First(candidate => candidate.Visible);
                var row = grid.Rows.Cast<DataGridViewRow>().Single(candidate => (candidate.Tag as IParameter)?.DisplayName == name);
                var parameter = (IParameter)row.Tag;
                original = ParameterManager.Read(parameter, ParameterValueDataSource.Device).ParameterValue;
                var cell = row.Cells[grid.Columns.Cast<DataGridViewColumn>().Single(column => column.HeaderText == "Value").Index];
                var results = new List<string>();
                foreach (var entry in entries)
                {
                    grid.CurrentCell = cell;
                    typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, row.Index) });
                    var box = Descendants(grid.EditingControl).OfType<TextBox>().Single();
                    box.Text = entry;
                    var enter = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
                    box.PreProcessControlMessage(ref enter);
                    // The list marks a value it writes until the parameter manager's worker hands it the result.
                    var written = cell.Style.ForeColor != Color.Empty;
                    Pump(() => cell.Style.ForeColor == Color.Empty && cell.FormattedValue as string == ValueText(parameter));
                    results.Add(ValueText(parameter) + (written ? string.Empty : " (refused)"));
                }

                return results.ToArray();
            }
            finally
            {
                if (original != null)
                {
                    ParameterManager.Write(original);
                }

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
