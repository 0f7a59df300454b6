namespace Lanrovel.Gui.ParameterList
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// A list of a device's parameters (address and name) to select from, one or, with
    /// <see cref="MultipleSelect"/>, several; with <see cref="ShowButtons"/> it offers Open and Save
    /// buttons whose clicks it hands on. Written for the build: the part's control is missing.
    /// </summary>
    public class ParameterSelectionControl : UserControl
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            ReadOnly = true,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };

        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, Visible = false };

        public ParameterSelectionControl()
        {
            grid.Columns.Add("Address", "Address");
            grid.Columns.Add("Name", "Name");
            grid.SelectionChanged += (sender, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
            var open = new Button { Text = "Open", AutoSize = true };
            open.Click += (sender, e) => OpenClick?.Invoke(this, EventArgs.Empty);
            var save = new Button { Text = "Save", AutoSize = true };
            save.Click += (sender, e) => SaveClick?.Invoke(this, EventArgs.Empty);
            buttons.Controls.AddRange(new Control[] { open, save });
            Controls.Add(grid);
            Controls.Add(buttons);
        }

        public event EventHandler SelectionChanged;

        public event EventHandler OpenClick;

        public event EventHandler SaveClick;

        public bool MultipleSelect
        {
            get { return grid.MultiSelect; }
            set { grid.MultiSelect = value; }
        }

        public bool ShowButtons
        {
            get { return buttons.Visible; }
            set { buttons.Visible = value; }
        }

        /// <summary>
        /// The selected parameters, in the order of the list.
        /// </summary>
        /// <summary>The grid of the parameters to select.</summary>
        public DataGridView DataGridViewParameterSelect => grid;

        /// <summary>The grid showing the listed parameters' details, and their table (address and name).</summary>
        public DataGridView DetailGridView => grid;

        public System.Data.DataTable DetailGridDT { get; } = new System.Data.DataTable { Columns = { "Address", "Name" } };

        public ReadOnlyCollection<IParameter> SelectedParameters => new ReadOnlyCollection<IParameter>(
            grid.Rows.Cast<DataGridViewRow>().Where(row => row.Selected).Select(row => (IParameter)row.Tag).ToList());

        /// <summary>
        /// Lists the given parameters of the device, or without them all the device's parameters
        /// from the parameter manager, none selected.
        /// </summary>
        /// <summary>
        /// Lists all the device's parameters (the datalogger's selection of a device with a parameter menu).
        /// </summary>
        public void Initialize(IDevice device, bool treeMenu)
        {
            Initialize(device, (IEnumerable<IParameter>)null);
        }

        public void Initialize(IDevice device, IEnumerable<IParameter> parameters)
        {
            grid.Rows.Clear();
            DetailGridDT.Rows.Clear();
            foreach (var parameter in parameters ?? SystemManager.GetService<IParameterManager>().GetParameters(device))
            {
                var row = grid.Rows[grid.Rows.Add(parameter.Id.IdString, parameter.DisplayName)];
                row.Tag = parameter;
                DetailGridDT.Rows.Add(parameter.Id.IdString, parameter.DisplayName);
            }

            grid.ClearSelection();
        }

        public void ClearSelection()
        {
            grid.ClearSelection();
        }
    }
}
