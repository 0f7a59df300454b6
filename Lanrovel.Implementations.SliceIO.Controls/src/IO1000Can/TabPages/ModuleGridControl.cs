/*
 * Shows one device module's settings and process values in a three-column grid of title, value and
 * unit, and keeps the value cells in step with device parameters. InitTabControl resolves the
 * module, its device and a module data access strategy, then CreateGrid clears the grid and picks
 * one builder by module kind. Each builder adds headline, spacer and parameter rows, gives every
 * value cell an IGridValueProvider that turns parameter values into cell content, and records
 * which parameter feeds which cell in cellsByParameter. UpdateParameterSubscription subscribes
 * only the parameters of the rows currently on screen, and Notify passes each parameter result on
 * to the providers of that parameter's cells. SetOffline drops every subscription and resets the
 * providers. The grid event handlers start and end provider-driven editing, and CellBeginEdit
 * allows grid editing only at the offline execution level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Unity;
using Lanrovel.Engineering;
using Lanrovel.Implementations.SliceIO.Controls.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.Strategies.SliceIO;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    /// <summary>
    /// Implementation of grid view
    /// </summary>
    [HelpContextType(Lanrovel.Services.HelpManager.HelpTargetContext.Dialog)]
    [HelpDialogReferenceName("HI_00000023")]
    public class ModuleGridControl : Lanrovel.GUI.HelpManager.BasicDialogHelpControl, IAddInControl, IParameterSubscriber, IModuleGridControl
    {
        #region member fields
        /// <summary>
        /// Strategy resolved from the owning device's description in InitTabControl. Every builder
        /// asks it for the module kind, channel count and offsets, so it must be set before
        /// CreateGrid runs.
        /// </summary>
        private IModuleDataAccess moduleDataAccessStrategy;
        /// <summary>
        /// Module this grid shows. It stays null until InitTabControl receives an IDeviceModule,
        /// and Dispose sets it back to null.
        /// </summary>
        private IDeviceModule module;
        /// <summary>
        /// Column positions returned by DataGridViewColumnCollection.Add in CreateColumns. Every
        /// row reads its cells through these three fields rather than fixed numbers, so they are
        /// valid only after CreateColumns has run.
        /// </summary>
        private int titleIndex;
        private int valueIndex;
        private int unitIndex;
        /// <summary>
        /// The columns are kept as fields so builders can switch unitColumn.Visible. Digital,
        /// counter and serial grids hide it; analog and PWM grids show it.
        /// </summary>
        private DataGridViewTextBoxColumn titleColumn;
        private DataGridViewTextBoxColumn valueColumn;
        private DataGridViewTextBoxColumn unitColumn;
        /// <summary>
        /// The single DataGridView built in InitializeComponent. All rows, cell registrations and
        /// event handlers work on this instance.
        /// </summary>
        private DataGridView grid;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Dark colour used only by CreateGridHeadline. InitializeComponent hides the column
        /// headers, so that headline row is the only header-like row the user sees.
        /// </summary>
        private static readonly Color HeadLineBackColor = SystemColors.ControlDark;
        /// <summary>
        /// Builders here use only the two offline colours and the headline colour. The online and
        /// error colours are internal, so other types in this assembly can reach them; this class
        /// never reads them.
        /// </summary>
        internal static readonly Color OfflineReadonlyBackColor = SystemColors.Control;
        internal static readonly Color OfflineWriteableBackColor = SystemColors.Window;
        internal static readonly Color OnlineReadonlyBackColor = Lanrovel.Gui.Common.Colors.DeviceReadOnlyValue;
        internal static readonly Color OnlineWriteableBackColor = Lanrovel.Gui.Common.Colors.DeviceValue;
        internal static readonly Color OnlineErrorReadonlyBackColor = Lanrovel.Gui.Common.Colors.ReadError;
        internal static readonly Color OnlineErrorWriteableBackColor = Lanrovel.Gui.Common.Colors.WriteError;

        /// <summary>
        /// Maps each parameter to every cell it feeds. A four-byte row registers four parameters on
        /// one value cell, and an analog row registers two parameters on its value and unit cells.
        /// The number 511 is only the initial capacity and does not limit the entry count.
        /// </summary>
        private readonly Dictionary<IParameter, List<DataGridViewCell>> cellsByParameter = new Dictionary<IParameter, List<DataGridViewCell>>(511);
        /// <summary>
        /// Parameters subscribed at the parameter manager right now. UpdateParameterSubscription
        /// compares this list with the visible parameters so that only the differences are sent,
        /// and SetOffline empties it.
        /// </summary>
        private readonly List<IParameter> subscribedParameters = new List<IParameter>();
        /// <summary>
        /// Every provider created by the builders, in creation order. GetValueProvider searches it
        /// by cell, and UpdateCells and SetOffline walk all of it.
        /// </summary>
        private readonly List<IGridValueProvider> gridValueProviders = new List<IGridValueProvider>();
        #endregion

        #region Dependency Injection Properties
        /// <summary>
        /// Description manager instance
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        /// Device strategy  manager instance
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager { get; set; }

        /// <summary>
        /// Module manager instance
        /// </summary>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        /// <summary>
        /// Parameter manager instance
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Connection manager instance
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        /// Action manager instance
        /// </summary>
        [Dependency]
        public IActionManager ActionManager { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Standard constructor
        /// </summary>
        public ModuleGridControl()
        {

            // Inject services if the system manager is initialized
            if (SystemManager.IsInitialized) SystemManager.InjectServices(this);

            // Build Control
            InitializeComponent();
        }

        #endregion
        #region IAddInControl

        /// <summary>
        /// Title of the Control embedded into the Module configuration pane
        /// </summary>
        public string AddInText { get { return Resources.ModuleConfiguration; } }

        /// <summary>
        /// Reference to the control
        /// </summary>
        public Control AddInControl { get { return this; } }

        /// <summary>
        /// Description of the add-in control
        /// </summary>
        public IAddInControlDescription AddInControlDescription { get; set; }
        
        /// <summary>
        /// Licence required flag
        /// </summary>
        public bool LicenceRequired { get { return false; } }

        /// <summary>
        /// On show add in control event.
        /// </summary>
        public void OnShowAddInControl()
        {
            // Each time the page is shown, every provider redraws its cell from the state it
            // already holds. The set of subscribed parameters is not touched here.
            UpdateCells();
        }

        /// <summary>
        /// On hide add in control event.
        /// </summary>
        public void OnHideAddInControl()
        { }

        /// <summary>
        /// Initialize the tabControl.
        /// 
        /// Sets the selected module the ModuleGridControl refers to
        /// </summary>
        /// <param name="context">The module to be configured</param>
        public void InitTabControl(object context)
        {
            // Any context that is not an IDeviceModule leaves module null and returns before the
            // help provider, strategy or grid is set up, so the grid stays empty.
            module = context as IDeviceModule;

            // In case there is a problem initializing, return
            if (module == null) return;
            
            // The help provider factory comes from the system manager rather than from an injected
            // property, and it hands out a provider specific to this module.
            var helpProviderFactory = SystemManager.GetService<Lanrovel.Services.HelpManager.Utilities.IHelpProviderFactory>();
            this.HelpProvider = helpProviderFactory.GetDeviceModuleHelpProvider(module);

            // The strategy lookup is keyed on the description of the module's device, not of the
            // module itself.
            IDevice device = DeviceModuleManager.GetDevice(module);
            IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);
            moduleDataAccessStrategy = GetModuleDataAccessStrategy(deviceDescription);

            // This call must come last, because the grid builders read both module and
            // moduleDataAccessStrategy, which are set just above.
            CreateGrid();
        }

        /// <summary>
        /// Gets the module data access strategy.
        /// </summary>
        /// <param name="deviceDescription">The device description.</param>
        /// <returns>The module data access strategy</returns>
        private IModuleDataAccess GetModuleDataAccessStrategy(IDeviceDescription deviceDescription)
        {
            // Returns whatever IModuleDataAccess the device strategy manager resolves for this
            // description; nothing here checks the result for null.
            return DeviceStrategyManager.GetStrategy<IModuleDataAccess>(deviceDescription);
        }

        /// <summary>
        /// Creates the columns "Title", "Value", "Unit"
        /// </summary>
        /// <param name="dataGridView">The data grid view to create the columns at</param>
        private void CreateColumns(DataGridView dataGridView)
        {
            // Titles are read-only at column level. The value column is writable at column level,
            // so each value cell controls editing through its own ReadOnly flag set by the
            // builders.
            titleColumn = new DataGridViewTextBoxColumn { Name = Resources.Title, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, ReadOnly = true, Width = 220 };
            // Add returns the index the new column got, which is stored and used for all later
            // cell access in this column.
            titleIndex = dataGridView.Columns.Add(titleColumn);

            // Value cells live in a ParameterValueColumn rather than a plain text column. Sorting
            // is switched off for it, and with headers hidden the user has no way to reorder the
            // headline, spacer and channel rows.
            valueColumn = new ParameterValueColumn { Name = Resources.Value, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, ReadOnly = false, SortMode = DataGridViewColumnSortMode.NotSortable, Width = 250 };
            valueIndex = dataGridView.Columns.Add(valueColumn);

            // The unit column starts visible; each builder sets its visibility before adding rows.
            unitColumn = new DataGridViewTextBoxColumn { Name = Resources.Unit, AutoSizeMode = DataGridViewAutoSizeColumnMode.None, ReadOnly = true, Width = 150 };
            // After the three Add calls the indices are 0, 1 and 2 on an empty grid; AddNewRow
            // depends on there being exactly these three columns.
            unitIndex = dataGridView.Columns.Add(unitColumn);
        }

        /// <summary>
        /// Creates the grid.
        /// Default method to create the grid. Checks if the current module is a digital or analog input or output 
        /// or a counter.
        /// </summary>
        private void CreateGrid()
        {
            ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
            // The rows are added between BeginInit and EndInit, and EndInit sits in finally so the
            // grid leaves initialisation even if a builder throws.
            try
            {
                // Old rows are cleared, while CreateColumns adds the three columns again on each
                // call.
                grid.Rows.Clear();
                // Columns must exist before any builder runs, because AddNewRow fills three cells
                // per row.
                CreateColumns(grid);

                // Digital modules
                if (moduleDataAccessStrategy.IsDigital(module))
                {
                    // A digital module that reports neither input nor output gets no rows beyond
                    // the columns. The same holds for analog modules below.
                    if (moduleDataAccessStrategy.IsInput(module))
                    {
                        // Digital checks come first, so a module that the strategy reports as both
                        // digital and counter gets the digital grid.
                        CreateDigitalInputGrid();
                    }
                    else if (moduleDataAccessStrategy.IsOutput(module))
                    {
                        CreateDigitalOutputGrid();
                    }
                }
                // Analog modules
                else if (moduleDataAccessStrategy.IsAnalog(module))
                {
                    // Reached only when IsDigital is false.
                    if (moduleDataAccessStrategy.IsInput(module))
                    {
                        // Analog input is handled before output, so a module reporting both is
                        // built as an input.
                        CreateAnalogInputGrid();
                    }
                    else if (moduleDataAccessStrategy.IsOutput(module))
                    {
                        // Analog output grid; reached only when the module is analog and not an
                        // input.
                        CreateAnalogOutputGrid();
                    }
                }
                // Counter modules
                else if (moduleDataAccessStrategy.IsCounter(module))
                {
                    // Counter modules are chosen only when neither the digital nor the analog test
                    // matched. CreateCounterGrid then picks again by the description's encoded
                    // type.
                    CreateCounterGrid();
                }
                // Check for specific modules
                else if (moduleDataAccessStrategy.IsSpecifiedModule(module, SliceIOModuleType.EpmS620))
                {
                    // CreateEpmS620ModuleGrid
                    CreateEpmS620ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(module, SliceIOModuleType.EpmS310))
                {
                    // CreateEpmS310ModuleGrid
                    CreateEpmS310ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(module, SliceIOModuleType.EpmS207))
                {
                    // CreateEpmS207ModuleGrid
                    CreateEpmS207ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(module, SliceIOModuleType.EpmS640))
                {
                    // CreateEpmS640ModuleGrid
                    CreateEpmS640ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(module, SliceIOModuleType.EpmS650))
                {
                    // CreateEpmS650ModuleGrid
                    CreateEpmS650ModuleGrid();
                }
                
                // Update grid cells
                UpdateCells();
            }
            finally
            {
                ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
            }

            // Update parameter subscriptions to prevent unnecessary traffic
            UpdateParameterSubscription();
        }

        #region grid construction methods

        /// <summary>
        /// Creates a first new grid row and colourizes the complete row.
        /// </summary>
        /// <param name="headline">Headline to be shown</param>
        private void CreateGridHeadline(string headline)
        {
            // The headline puts the unit column's caption into its unit cell, taking the place of
            // the hidden column headers; its value cell stays empty.
            DataGridViewRow row = AddNewRow(grid);

            row.Cells[titleIndex].Value = headline;
            row.Cells[titleIndex].Style.BackColor = HeadLineBackColor;
            row.Cells[valueIndex].Style.BackColor = HeadLineBackColor;
            row.Cells[unitIndex].Value = Resources.Unit;
            row.Cells[unitIndex].Style.BackColor = HeadLineBackColor;
            // All three cells are read-only, so clicks or keys on this row never open an editor
            // even though the value column as a whole is writable.
            row.Cells[titleIndex].ReadOnly = true;
            row.Cells[valueIndex].ReadOnly = true;
            row.Cells[unitIndex].ReadOnly = true;
        }

        /// <summary>
        /// Creates a new grid row and colourizes the complete row.
        /// </summary>
        /// <param name="headline">Headline to be shown</param>
        private void CreateChannelHeadline(string headline)
        {
            // Channel and section headlines use the offline read-only colour instead of the dark
            // headline colour, which keeps them visually below the grid headline.
            DataGridViewRow row = AddNewRow(grid);

            // The headline text goes into the title cell only; the value and unit cells are set to
            // empty strings.
            row.Cells[titleIndex].Value = headline;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            row.Cells[valueIndex].Value = string.Empty;
            row.Cells[valueIndex].Style.BackColor = OfflineReadonlyBackColor;
            row.Cells[unitIndex].Value = string.Empty;
            row.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
            // All three cells are locked so this row takes no input.
            row.Cells[titleIndex].ReadOnly = true;
            row.Cells[valueIndex].ReadOnly = true;
            row.Cells[unitIndex].ReadOnly = true;
        }

        /// <summary>
        /// Creates an empty line (row).
        /// Used to have a gap between the different entry categories.
        /// </summary>
        private void CreateFreeLine()
        {
            // Spacer row with the same colour and locking as a channel headline but no text, used
            // to separate blocks.
            DataGridViewRow row = AddNewRow(grid);

            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            row.Cells[valueIndex].Style.BackColor = OfflineReadonlyBackColor;
            row.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
            row.Cells[titleIndex].ReadOnly = true;
            row.Cells[valueIndex].ReadOnly = true;
            row.Cells[unitIndex].ReadOnly = true;
        }

        /// <summary>
        /// Adds a new empty row to the data grid view.
        /// 
        /// Returns the empty, just added row.
        /// </summary>
        /// <param name="gridView">The grid view to add the row to</param>
        /// <returns>The empty, just added row</returns>
        private static DataGridViewRow AddNewRow(DataGridView gridView)
        {
            // The three empty strings match the three columns from CreateColumns. Rows.Add returns
            // the new row's index, and the row is fetched by that index so callers can fill its
            // cells.
            int index = gridView.Rows.Add(new[] {string.Empty, string.Empty, string.Empty});
            // The returned row is the live grid row, so changes callers make to it show up
            // directly in the grid.
            return gridView.Rows[index];
        }

        #endregion

        #region device specific grid construction methods

        /// <summary>
        /// Creates the grid for the specified digital input module.
        /// </summary>
        private void CreateDigitalInputGrid()
        {
            // Digital values are shown as bit texts without units, so the unit column is hidden.
            unitColumn.Visible = false;
            
            // The same resource text heads the grid and, with a channel number, every channel
            // block.
            var titleText = Resources.DigitalInput;

            // Position of this module's first channel in the device-wide bit numbering. Adding the
            // channel number picks both a byte sub-index and a bit within it.
            var moduleOffset = moduleDataAccessStrategy.GetChannelOffset(module);

            CreateGridHeadline(titleText);
            // GetNumberOfChannels is called again at every loop test, not cached.
            for (int channel = 0; channel < moduleDataAccessStrategy.GetNumberOfChannels(module); channel++)
            {
                CreateFreeLine();
                // Channel numbers in headlines count from 1 while the loop variable counts from 0.
                CreateChannelHeadline(string.Format("{0} {1}", titleText, channel + 1));

                var channelOffset = moduleOffset + channel;
                // Eight channels share one sub-index, one bit each. For example, module offset 10
                // and channel 3 give channel offset 13, sub-index 13 / 8 + 1 = 2 and bit 13 % 8 =
                // 5.
                var subIndex = (channelOffset / 8) + 1;
                var bitPosition = channelOffset % 8;

                // The device is looked up again for every channel and is used for both index
                // lookups of that channel.
                Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
                IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6000, subIndex));
                // The state row appears only when the device has a parameter at index 0x6000 with
                // this sub-index. Otherwise the channel block keeps just its spacer and headline.
                if (parameter != null)
                {
                    DataGridViewRow parameterRow = AddNewRow(grid);
                    parameterRow.Cells[titleIndex].Value = Resources.ChannelState;
                    parameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    // BitGridValueProvider receives the parameter's DefaultValue object, the bit
                    // position and the texts shown for 0 and 1, here the bool strings False and
                    // True.
                    RegisterGridValueProvider(
                        new BitGridValueProvider(
                            parameterRow.Cells[valueIndex],
                            parameter.DefaultValue,
                            bitPosition,
                            false.ToString(),
                            true.ToString()));
                    // The state row is read-only regardless of the parameter's access attributes.
                    parameterRow.Cells[valueIndex].ReadOnly = true;
                    // Registering ties the value cell to the parameter, so Notify and the
                    // visible-row subscription logic can find this provider.
                    RegisterParameter(parameter, parameterRow.Cells[valueIndex]);
                }

                // The same sub-index and bit at index 0x6002 give the inverting row.
                parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6002, subIndex));
                if (parameter != null)
                {
                    DataGridViewRow invertingParameterRow = AddNewRow(grid);
                    invertingParameterRow.Cells[titleIndex].Value = Resources.ChannelInverting;
                    invertingParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(
                        new BitGridValueProvider(
                            invertingParameterRow.Cells[valueIndex],
                            parameter.DefaultValue,
                            bitPosition,
                            false.ToString(),
                            true.ToString()));
                    // Unlike every other digital row, the inverting row is editable without
                    // checking the parameter's write access; CellBeginEdit still limits editing to
                    // offline.
                    invertingParameterRow.Cells[valueIndex].ReadOnly = false;
                    RegisterParameter(parameter, invertingParameterRow.Cells[valueIndex]);
                }
            }
        }

        /// <summary>
        /// Creates the grid for the specified digital output module.
        /// </summary>
        private void CreateDigitalOutputGrid()
        {
            // Digital outputs show no unit either. Each channel looks up four indices with the
            // same byte and bit split as the input grid.
            unitColumn.Visible = false;

            var titleText = Resources.DigitalOutput;

            var moduleOffset = moduleDataAccessStrategy.GetChannelOffset(module);

            // The first headline row is added before any channel block.
            CreateGridHeadline(titleText);
            for (int channel = 0; channel < moduleDataAccessStrategy.GetNumberOfChannels(module); channel++)
            {
                CreateFreeLine();
                CreateChannelHeadline(string.Format("{0} {1}", titleText, channel + 1));

                // For example, channel offset 17 selects sub-index 17 / 8 + 1 = 3 and bit 17 % 8 =
                // 1.
                var channelOffset = moduleOffset + channel;
                var subIndex = (channelOffset / 8) + 1;
                var bitPosition = channelOffset % 8;

                // One device lookup serves all four index lookups of this channel.
                Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
                // The state row at 0x6200; unlike the input grid, whether it is editable follows
                // the parameter's write access.
                IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6200, subIndex));
                if (parameter != null)
                {
                    DataGridViewRow parameterRow = AddNewRow(grid);
                    parameterRow.Cells[titleIndex].Value = Resources.ChannelState;
                    parameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(
                        new BitGridValueProvider(
                            parameterRow.Cells[valueIndex],
                            parameter.DefaultValue,
                            bitPosition,
                            false.ToString(),
                            true.ToString()));
                    // When the parameter lacks write access, the cell is read-only.
                    parameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                    RegisterParameter(parameter, parameterRow.Cells[valueIndex]);
                }

                // The inverting row at 0x6202 uses the same sub-index and bit as the state row.
                parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6202, subIndex));
                if (parameter != null)
                {
                    DataGridViewRow invertingParameterRow = AddNewRow(grid);
                    invertingParameterRow.Cells[titleIndex].Value = Resources.ChannelInverting;
                    invertingParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(
                        new BitGridValueProvider(
                            invertingParameterRow.Cells[valueIndex],
                            parameter.DefaultValue,
                            bitPosition,
                            false.ToString(),
                            true.ToString()));
                    invertingParameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                    RegisterParameter(parameter, invertingParameterRow.Cells[valueIndex]);
                }
                
                // The row at 0x6206 shows its bit with the ErrorStateSelection0 and
                // ErrorStateSelection1 texts instead of False and True.
                parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6206, subIndex));
                if (parameter != null)
                {
                    DataGridViewRow parameterRow = AddNewRow(grid);
                    parameterRow.Cells[titleIndex].Value = Resources.ErrorStateSelection;
                    parameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(
                        new BitGridValueProvider(
                            parameterRow.Cells[valueIndex],
                            parameter.DefaultValue,
                            bitPosition,
                            Resources.ErrorStateSelection0,
                            Resources.ErrorStateSelection1));
                    parameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                    RegisterParameter(parameter, parameterRow.Cells[valueIndex]);
                }

                // The row at 0x6207 shows the same bit position of its own parameter with False
                // and True.
                parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6207, subIndex));
                if (parameter != null)
                {
                    DataGridViewRow parameterRow = AddNewRow(grid);
                    parameterRow.Cells[titleIndex].Value = Resources.ErrorState;
                    parameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(
                        new BitGridValueProvider(
                            parameterRow.Cells[valueIndex],
                            parameter.DefaultValue,
                            bitPosition,
                            false.ToString(),
                            true.ToString()));
                    parameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                    RegisterParameter(parameter, parameterRow.Cells[valueIndex]);
                }
            }
        }

        /// <summary>
        /// Creates the grid for the specified analog input module.
        /// </summary>
        private void CreateAnalogInputGrid()
        {
            // Analog channels show a unit next to the value, so the unit column is visible.
            unitColumn.Visible = true;

            var titleText = Resources.AnalogInput;

            // Channel offset used only for the 0x6401 sub-indices in the channel loop.
            var moduleOffset = moduleDataAccessStrategy.GetChannelOffset(module);
            // GetModuleOffset with these flags, plus one, gives the sub-index for all
            // configuration entries of this module; every channel and configuration row below
            // shares it.
            var subIndexUserArea = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true) + 1;
            var numberOfChannels = moduleDataAccessStrategy.GetNumberOfChannels(module);
            // Defaults: channel configuration starts at index 0x3100 with one index per channel.
            // Some encoded types in the switch change the start index, the step and, for one type,
            // the channel count.
            var index = 0x3100;
            var indexOffsetForChannelInit = 1;

            CreateGridHeadline(titleText);

            #region specific controls for analog input module

            // Without a module description the switch is skipped, no configuration block is added,
            // and the channel loop runs with the defaults.
            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);
            if (deviceModuleDescription != null)
            {
                // The switch compares the encoded type string as given. The default branch runs
                // only when no case matches, even though it is written first.
                string pathType = deviceModuleDescription.Identity.EncodedType;
                switch (pathType)
                {
                    default:
                        // The default configuration block holds only the 0x31FF sub-index 0 row.
                        CreateFreeLine();
                        CreateChannelHeadline(Resources.ModuleConfiguration);

                        Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
                        IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x31FF, 0x0000));
                        if (parameter != null)
                        {
                            DataGridViewRow activeModeParameterRow = AddNewRow(grid);
                            // The title comes from the parameter's own DisplayName, not from the
                            // resource texts.
                            activeModeParameterRow.Cells[titleIndex].Value = parameter.DisplayName;
                            activeModeParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                            activeModeParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                            RegisterGridValueProvider(new DefaultGridValueProvider(activeModeParameterRow.Cells[valueIndex], parameter.DefaultValue));
                            activeModeParameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                            // The cell's Tag carries the parameter object, in addition to the
                            // registration in cellsByParameter.
                            activeModeParameterRow.Cells[valueIndex].Tag = parameter;
                            RegisterParameter(parameter, activeModeParameterRow.Cells[valueIndex]);
                        }
                        break;

                    // For "1030", channel indices start at 0x3106 with a step of 6, and the loop
                    // is fixed to four channels, overriding the strategy's count.
                    case "1030":
                        index = 0x3106;
                        indexOffsetForChannelInit = 6;
                        numberOfChannels = 4;
                        
                        CreateFreeLine();
                        CreateChannelHeadline(Resources.ModuleConfiguration);
                        Lanrovel.Model.Device.IDevice deviceSi = DeviceModuleManager.GetDevice(module);

                        // Default value
                        IParameter parameterSi = ParameterManager.GetParameter(deviceSi, new Lanrovel.Model.Parameter.IndexId(0x3104, subIndexUserArea));
                        // Index 0x3104 at the configuration sub-index is the first configuration
                        // row for this type; it is skipped if the device lacks it.
                        if (parameterSi != null)
                        {
                            DataGridViewRow defaultValueParameterRow = AddNewRow(grid);
                            defaultValueParameterRow.Cells[titleIndex].Value = parameterSi.DisplayName;
                            defaultValueParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                            defaultValueParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                            RegisterGridValueProvider(new DefaultGridValueProvider(defaultValueParameterRow.Cells[valueIndex], parameterSi.DefaultValue));
                            defaultValueParameterRow.Cells[valueIndex].ReadOnly = !parameterSi.Attributes.HasWriteAccess();
                            defaultValueParameterRow.Cells[valueIndex].Tag = parameterSi;
                            RegisterParameter(parameterSi, defaultValueParameterRow.Cells[valueIndex]);
                        }

                        // The 0x31FF sub-index 0 row follows; it is requested for every analog
                        // input type.
                        parameterSi = ParameterManager.GetParameter(deviceSi, new Lanrovel.Model.Parameter.IndexId(0x31FF, 0x0000));
                        if (parameterSi != null)
                        {
                            DataGridViewRow activeModeParameterRow = AddNewRow(grid);
                            activeModeParameterRow.Cells[titleIndex].Value = parameterSi.DisplayName;
                            activeModeParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                            activeModeParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                            RegisterGridValueProvider(new DefaultGridValueProvider(activeModeParameterRow.Cells[valueIndex], parameterSi.DefaultValue));
                            activeModeParameterRow.Cells[valueIndex].ReadOnly = !parameterSi.Attributes.HasWriteAccess();
                            activeModeParameterRow.Cells[valueIndex].Tag = parameterSi;
                            RegisterParameter(parameterSi, activeModeParameterRow.Cells[valueIndex]);
                        }
                        break;

                    // For "1035" and "1036", channel indices start at 0x3104 with a step of 6, and
                    // the channel count stays as the strategy reports it.
                    case "1035":
                    case "1036":
                        index = 0x3104;
                        indexOffsetForChannelInit = 6;
                        
                        CreateFreeLine();
                        CreateChannelHeadline(Resources.ModuleConfiguration);
                        Lanrovel.Model.Device.IDevice deviceSi1035 = DeviceModuleManager.GetDevice(module);

                        // These two types get only the 0x31FF sub-index 0 row in their
                        // configuration block.
                        IParameter ch1StatusParameter = ParameterManager.GetParameter(deviceSi1035, new Lanrovel.Model.Parameter.IndexId(0x31FF, 0));
                        if (ch1StatusParameter != null)
                        {
                            DataGridViewRow ch1StatusRow = AddNewRow(grid);
                            ch1StatusRow.Cells[titleIndex].Value = ch1StatusParameter.DisplayName;
                            ch1StatusRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                            ch1StatusRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                            RegisterGridValueProvider(new DefaultGridValueProvider(ch1StatusRow.Cells[valueIndex], ch1StatusParameter.DefaultValue));
                            ch1StatusRow.Cells[valueIndex].ReadOnly = !ch1StatusParameter.Attributes.HasWriteAccess();
                            ch1StatusRow.Cells[valueIndex].Tag = ch1StatusParameter;
                            RegisterParameter(ch1StatusParameter, ch1StatusRow.Cells[valueIndex]);
                        }
                        break;

                    // For "1027", channel indices start at 0x3106 with a step of 6, and the
                    // configuration block has up to three rows: 0x3104, 0x3105 and 0x31FF
                    // sub-index 0.
                    case "1027":

                        index = 0x3106;
                        indexOffsetForChannelInit = 6;
                        
                        CreateFreeLine();
                        CreateChannelHeadline(Resources.ModuleConfiguration);
                        Lanrovel.Model.Device.IDevice deviceSi1027 = DeviceModuleManager.GetDevice(module);

                        // Default value
                        IParameter module1027Parameter = ParameterManager.GetParameter(deviceSi1027, new Lanrovel.Model.Parameter.IndexId(0x3104, subIndexUserArea));
                        if (module1027Parameter != null)
                        {
                            DataGridViewRow defaultValueParameterRow = AddNewRow(grid);
                            defaultValueParameterRow.Cells[titleIndex].Value = module1027Parameter.DisplayName;
                            defaultValueParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                            defaultValueParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                            RegisterGridValueProvider(new DefaultGridValueProvider(defaultValueParameterRow.Cells[valueIndex], module1027Parameter.DefaultValue));
                            defaultValueParameterRow.Cells[valueIndex].ReadOnly = !module1027Parameter.Attributes.HasWriteAccess();
                            defaultValueParameterRow.Cells[valueIndex].Tag = module1027Parameter;
                            RegisterParameter(module1027Parameter, defaultValueParameterRow.Cells[valueIndex]);
                        }

                        // Index 0x3105 at the same configuration sub-index is the second
                        // configuration row.
                        module1027Parameter = ParameterManager.GetParameter(deviceSi1027, new Lanrovel.Model.Parameter.IndexId(0x3105, subIndexUserArea));
                        if (module1027Parameter != null)
                        {
                            DataGridViewRow measurementModeParameterRow = AddNewRow(grid);
                            measurementModeParameterRow.Cells[titleIndex].Value = module1027Parameter.DisplayName;
                            measurementModeParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                            measurementModeParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                            RegisterGridValueProvider(new DefaultGridValueProvider(measurementModeParameterRow.Cells[valueIndex], module1027Parameter.DefaultValue));
                            measurementModeParameterRow.Cells[valueIndex].ReadOnly = !module1027Parameter.Attributes.HasWriteAccess();
                            measurementModeParameterRow.Cells[valueIndex].Tag = module1027Parameter;
                            RegisterParameter(module1027Parameter, measurementModeParameterRow.Cells[valueIndex]);
                        }

                        // The shared 0x31FF sub-index 0 row comes last for this type.
                        module1027Parameter = ParameterManager.GetParameter(deviceSi1027, new Lanrovel.Model.Parameter.IndexId(0x31FF, 0x0000));
                        if (module1027Parameter != null)
                        {
                            DataGridViewRow activeModeParameterRow = AddNewRow(grid);
                            activeModeParameterRow.Cells[titleIndex].Value = module1027Parameter.DisplayName;
                            activeModeParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                            activeModeParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                            RegisterGridValueProvider(new DefaultGridValueProvider(activeModeParameterRow.Cells[valueIndex], module1027Parameter.DefaultValue));
                            activeModeParameterRow.Cells[valueIndex].ReadOnly = !module1027Parameter.Attributes.HasWriteAccess();
                            activeModeParameterRow.Cells[valueIndex].Tag = module1027Parameter;
                            RegisterParameter(module1027Parameter, activeModeParameterRow.Cells[valueIndex]);
                        }
                        break;
                }
            }

            #endregion

            #region general part for all analog input modules

            // Each channel block is a spacer, a numbered headline, a state row with value and
            // unit, and a signal function row. Either row is dropped when its parameters are
            // missing.
            for (int channel = 0; channel < numberOfChannels; channel++)
            {
                CreateFreeLine();
                CreateChannelHeadline(string.Format("{0} {1}", titleText, channel + 1));

                // Per-channel configuration index. For "1030" (0x3106, step 6), channel 2 (channel
                // = 1) uses 0x310C; with the defaults it uses 0x3101.
                var indexForChannelInit = index + (channel * indexOffsetForChannelInit);
                // Values at 0x6401 use a sub-index per channel: module offset + channel + 1, so
                // offset 4 and channel 0 give sub-index 5.
                var subIndexChannelInit = moduleOffset + channel + 1;

                Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
                IParameter analogInputValueParameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6401, subIndexChannelInit));
                // The channel's configuration parameter at the shared configuration sub-index. The
                // same IndexId is looked up again below for the signal function row.
                IParameter physicalValueByte0Parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(indexForChannelInit, subIndexUserArea));
                // The state row needs both parameters. If either is missing the row is skipped,
                // though the signal function row may still appear.
                if (analogInputValueParameter != null && physicalValueByte0Parameter != null)
                {
                    DataGridViewRow channelStatusRow = AddNewRow(grid);
                    channelStatusRow.Cells[titleIndex].Value = Resources.ChannelState;
                    channelStatusRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    // AnalogValueGridValueProvider is built from both the value parameter's and
                    // the configuration parameter's values. The cell is editable only if the
                    // configuration parameter has write access.
                    RegisterGridValueProvider(new AnalogValueGridValueProvider(channelStatusRow.Cells[valueIndex], analogInputValueParameter.DefaultValue, physicalValueByte0Parameter.DefaultValue));
                    channelStatusRow.Cells[valueIndex].ReadOnly = !physicalValueByte0Parameter.Attributes.HasWriteAccess();
                    channelStatusRow.Cells[valueIndex].Tag = analogInputValueParameter;
                    // Only the value parameter is registered for the value cell. The configuration
                    // parameter is registered for the unit cell, so a change to either reaches one
                    // provider in this row.
                    RegisterParameter(analogInputValueParameter, channelStatusRow.Cells[valueIndex]);

                    // The unit cell gets its own provider, fed from the configuration parameter's
                    // value.
                    RegisterGridValueProvider(new AnalogChannelUnitGridValueProvider(channelStatusRow.Cells[unitIndex], physicalValueByte0Parameter.DefaultValue));
                    // The unit cell is never editable; only its provider writes to it.
                    channelStatusRow.Cells[unitIndex].ReadOnly = true;
                    channelStatusRow.Cells[unitIndex].Tag = physicalValueByte0Parameter;
                    channelStatusRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterParameter(physicalValueByte0Parameter, channelStatusRow.Cells[unitIndex]);
                }

                // This is the same IndexId as physicalValueByte0Parameter, so the signal function
                // row shows that configuration parameter through a plain DefaultGridValueProvider.
                var sigFunctionUserAreaParameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(indexForChannelInit, subIndexUserArea));
                if (sigFunctionUserAreaParameter != null)
                {
                    DataGridViewRow signalFunctionParameterRow = AddNewRow(grid);
                    signalFunctionParameterRow.Cells[titleIndex].Value = Resources.SignalFunction;
                    signalFunctionParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    signalFunctionParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(new DefaultGridValueProvider(signalFunctionParameterRow.Cells[valueIndex], sigFunctionUserAreaParameter.DefaultValue));
                    signalFunctionParameterRow.Cells[valueIndex].ReadOnly = !sigFunctionUserAreaParameter.Attributes.HasWriteAccess();
                    signalFunctionParameterRow.Cells[valueIndex].Tag = sigFunctionUserAreaParameter;
                    RegisterParameter(sigFunctionUserAreaParameter, signalFunctionParameterRow.Cells[valueIndex]);
                }
            }

            #endregion
        }

        /// <summary>
        /// Creates the grid for the specified analog output module.
        /// </summary>
        private void CreateAnalogOutputGrid()
        {
            // Analog output values also carry a unit, so the unit column is visible.
            unitColumn.Visible = true;

            var titleText = Resources.AnalogOutput;

            var moduleOffset = moduleDataAccessStrategy.GetChannelOffset(module);
            // Shared configuration sub-index computed the same way as in the analog input grid.
            var subIndexUserArea = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true) + 1;

            CreateGridHeadline(titleText);
            
            // The configuration block with the 0x31FF sub-index 0 row comes before all channels.
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            // The device is looked up once here and reused for all channels.
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x31FF, 0x0000));
            if (parameter != null)
            {
                DataGridViewRow parameterRow = AddNewRow(grid);
                parameterRow.Cells[titleIndex].Value = parameter.DisplayName;
                parameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                parameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                RegisterGridValueProvider(new DefaultGridValueProvider(parameterRow.Cells[valueIndex], parameter.DefaultValue));
                parameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                parameterRow.Cells[valueIndex].Tag = parameter;
                RegisterParameter(parameter, parameterRow.Cells[valueIndex]);
            }

            // The channel count comes from the strategy; there is no per-type override here.
            for (int channel = 0; channel < moduleDataAccessStrategy.GetNumberOfChannels(module); channel++)
            {
                CreateFreeLine();
                CreateChannelHeadline(string.Format("{0} {1}", titleText, channel + 1));

                // The configuration index rises by one per channel: channel 0 uses 0x3102 and
                // channel 3 uses 0x3105.
                var metrologieIndex = 0x3102 + channel;
                // Both per-channel sub-indices equal module offset + channel + 1, so offset 2 and
                // channel 1 give sub-index 4.
                var subIndexChannelInit = moduleOffset + channel + 1;
                var subIndexMetrologie = moduleOffset + channel + 1;

                // Channelstatus
                IParameter digitPosParameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6411, subIndexMetrologie));
                IParameter physicalValueParameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(metrologieIndex, subIndexUserArea));
                // The state row is added only when both the 0x6411 value and the channel's
                // configuration parameter exist.
                if (digitPosParameter != null && physicalValueParameter != null)
                {
                    DataGridViewRow channelStatusRow = AddNewRow(grid);
                    channelStatusRow.Cells[titleIndex].Value = Resources.ChannelState;
                    channelStatusRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    // Editability follows the configuration parameter's write access, while the
                    // Tag and the value registration use the 0x6411 parameter.
                    RegisterGridValueProvider(new AnalogValueGridValueProvider(channelStatusRow.Cells[valueIndex], digitPosParameter.DefaultValue, physicalValueParameter.DefaultValue));
                    channelStatusRow.Cells[valueIndex].ReadOnly = !physicalValueParameter.Attributes.HasWriteAccess();
                    channelStatusRow.Cells[valueIndex].Tag = digitPosParameter;
                    RegisterParameter(digitPosParameter, channelStatusRow.Cells[valueIndex]);

                    // The unit cell gets its own provider and is registered against the
                    // configuration parameter.
                    RegisterGridValueProvider(new AnalogChannelUnitGridValueProvider(channelStatusRow.Cells[unitIndex], physicalValueParameter.DefaultValue));
                    channelStatusRow.Cells[unitIndex].ReadOnly = true;
                    channelStatusRow.Cells[unitIndex].Tag = physicalValueParameter;
                    channelStatusRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterParameter(physicalValueParameter, channelStatusRow.Cells[unitIndex]);
                }

                // Signal Function
                parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(metrologieIndex, subIndexUserArea));
                // The signal function row shows the same configuration IndexId used by the state
                // row above.
                if (parameter != null)
                {
                    DataGridViewRow signalFunctionParameterRow = AddNewRow(grid);
                    signalFunctionParameterRow.Cells[titleIndex].Value = Resources.SignalFunction;
                    signalFunctionParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    signalFunctionParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(new DefaultGridValueProvider(signalFunctionParameterRow.Cells[valueIndex], parameter.DefaultValue));
                    signalFunctionParameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                    signalFunctionParameterRow.Cells[valueIndex].Tag = parameter;
                    RegisterParameter(parameter, signalFunctionParameterRow.Cells[valueIndex]);
                }
                
                // Substitute state selection
                parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6443, subIndexChannelInit));
                // Index 0x6443 at the per-channel sub-index gives the error state selection row.
                if (parameter != null)
                {
                    DataGridViewRow parameterRow = AddNewRow(grid);
                    parameterRow.Cells[titleIndex].Value = Resources.ErrorStateSelection;
                    parameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    parameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(new DefaultGridValueProvider(parameterRow.Cells[valueIndex], parameter.DefaultValue));
                    parameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                    parameterRow.Cells[valueIndex].Tag = parameter;
                    RegisterParameter(parameter, parameterRow.Cells[valueIndex]);
                }

                // Substitute state
                parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x6444, subIndexChannelInit));
                // Index 0x6444 gives the error state row; both of these rows use a plain
                // DefaultGridValueProvider.
                if (parameter != null)
                {
                    DataGridViewRow parameterRow = AddNewRow(grid);
                    parameterRow.Cells[titleIndex].Value = Resources.ErrorState;
                    parameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    parameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(new DefaultGridValueProvider(parameterRow.Cells[valueIndex], parameter.DefaultValue));
                    parameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
                    parameterRow.Cells[valueIndex].Tag = parameter;
                    RegisterParameter(parameter, parameterRow.Cells[valueIndex]);
                }
            }
        }

        /// <summary>
        /// Registers the grid value provider.
        /// </summary>
        /// <param name="gridValueProvider">The grid value provider.</param>
        private void RegisterGridValueProvider(IGridValueProvider gridValueProvider)
        {
            // Null providers are ignored, and the same instance is not added a second time.
            if (gridValueProvider == null) return;
            if (gridValueProviders.Contains(gridValueProvider)) return;

            // The order of addition decides which provider GetValueProvider returns if two ever
            // share a cell.
            gridValueProviders.Add(gridValueProvider);
        }

        /// <summary>
        /// Gets the value provider for the specified cell.
        /// </summary>
        /// <param name="cell">The cell the value provider is associated with.</param>
        /// <returns>Grid value provider instance, if found, <c>null</c> otherwise</returns>
        private IGridValueProvider GetValueProvider(DataGridViewCell cell)
        {
            // Linear search comparing cells by reference. It returns the first provider bound to
            // the cell, or null for headline, spacer and other cells without a provider.
            return gridValueProviders.Where(gvp => gvp.Cell == cell).FirstOrDefault();
        }
        
        #endregion

        /// <summary>
        /// Gets all cells for a given parameter.
        /// </summary>
        /// <param name="parameter">The parameter to access the cells</param>
        /// <returns>List of cells of the grid view that are registered for the parameter</returns>
        private IEnumerable<DataGridViewCell> GetCell(IParameter parameter)
        {
            // Dictionary lookup keyed on the parameter object exactly as it was passed to
            // RegisterParameter.
            return this.cellsByParameter[parameter];
        }

        /// <summary>
        /// Updates the value provider of all cells that hold reference to the passed parameter.
        /// </summary>
        /// <param name="parameter">The parameter instance</param>
        private void UpdateParameterCells(IParameter parameter)
        {
            // Null parameters are ignored.
            if (parameter == null) return;

            IEnumerable<DataGridViewCell> parameterCells = GetCell(parameter);
            if (parameterCells == null) return;

            // Get value providers and fire calculation to obtain the physical values out of the raw values
            foreach (IGridValueProvider valueProvider in parameterCells.Select(GetValueProvider).Where(valueProvider => valueProvider != null))
            {
                // Only redraws each provider from the state it holds; no new value is passed in.
                valueProvider.UpdateCell();
            }
        }

        /// <summary>
        /// Updates all cells in the grid view by iterating over the list of grid value providers
        /// </summary>
        private void UpdateCells()
        {
            // Every provider recomputes its cell text, whether its row is visible or not.
            foreach (var valueProvider in gridValueProviders)
            {
                valueProvider.UpdateCell();
            }
        }

        /// <summary>
        /// Sets visual state of cells to online and invokes parameter subscription update
        /// </summary>
        public void SetOnline()
        {
            // Going online only subscribes the parameters on visible rows; the cells switch to
            // online display when Notify delivers results with a DeviceOnline source.
            UpdateParameterSubscription();
        }

        /// <summary>
        /// Sets visual state of cells to offline, resets the value providers and unsubscribes from all subscribed parameters
        /// </summary>
        public void SetOffline()
        {
            // A copy is iterated because entries are removed from subscribedParameters inside the
            // loop.
            var subscriptionList = subscribedParameters.ToList();
            foreach (var parameter in subscriptionList)
            {
                // Cells are redrawn before their parameter leaves the subscribed list.
                UpdateParameterCells(parameter);
                subscribedParameters.Remove(parameter);
            }

            // The whole copied list is passed to the parameter manager in one unsubscribe call.
            ParameterManager.Unsubscribe(this, subscriptionList);

            // Afterwards every provider, subscribed or not, has its value cleared with null, is
            // marked offline and is redrawn.
            foreach (var valueProvider in gridValueProviders.ToList())
            {
                valueProvider.SetParameterValue(null);
                valueProvider.IsOnline = false;
                valueProvider.UpdateCell();
            }
        }

        #region grid event handler

        /// <summary>
        /// Handles the CellBeginEdit event of the grid.
        /// Check if user is allowed to edit grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event arguments</param>
        private void CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Do not allow editing if we are in online mode
            if (ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Offline)
            {
                // Any execution level other than Offline cancels the grid's own edit, so cell
                // values can only be changed offline.
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Handles the CellEndEdit event of the grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event args</param>
        private void CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Handles the CellClick event of the grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event arguments</param>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column header clicks report row -1 and are ignored.
            if (e.RowIndex < 0) return;

            // Cells are always taken from the live grid row, so the check below only guards the
            // lookup result.
            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null) return;

            // The cell is made current first so that BeginEdit acts on it; the true argument
            // selects the cell's whole content.
            grid.CurrentCell = cell;
            // This call raises CellBeginEdit, which cancels the grid edit when not offline.
            grid.BeginEdit(true);

            // The provider's BeginEdit runs after the grid's, and the provider is remembered so
            // grid_MouseDown can return focus to it.
            var valueProvider = GetValueProvider(cell);
            if (valueProvider != null)
            {
                currentProvider = valueProvider;
                valueProvider.BeginEdit();
            }
        }

        /// <summary>
        /// The provider that last began or ended an edit through the handlers below. grid_MouseDown
        /// uses it; it is not reset anywhere in this class.
        /// </summary>
        private IGridValueProvider currentProvider;

        /// <summary>
        /// Handles the CellEndEdit event of the grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event arguments</param>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Header row events are ignored.
            if (e.RowIndex < 0) return;

            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null) return;

            // The provider for the edited cell, if any, ends its own edit.
            var valueProvider = GetValueProvider(cell);
            if (valueProvider != null)
            {
                currentProvider = valueProvider;
                // The provider ends its edit before the editor panel is emptied.
                valueProvider.EndEdit();
            }

            // Clears the Controls collection of the panel returned by the EditorPanel extension,
            // whether or not the cell had a provider.
            grid.EditorPanel().Controls.Clear();
        }

        /// <summary>
        /// Handles the CellLeave event of the grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event arguments</param>
        private void grid_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving a cell also ends its provider's edit, as CellEndEdit does, but leaves the
            // editor panel's controls in place.
            if (e.RowIndex < 0) return;

            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null) return;

            var valueProvider = GetValueProvider(cell);
            if (valueProvider != null)
            {
                currentProvider = valueProvider;
                valueProvider.EndEdit();
            }
        }

        /// <summary>
        /// Handles the PreviewKeyDown event of the grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event arguments</param>
        private void grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Tab, arrow keys, Enter, any Ctrl combination and Shift on its own are left to the
            // grid; any other key may start an edit.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Right || e.KeyCode == Keys.Left || e.KeyCode == Keys.Up
                || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return || e.Control || e.KeyCode == Keys.ShiftKey) return;

            // Check that no edit is needed
            if (grid.IsCurrentCellInEditMode || grid.CurrentRow == null) return;
            // Typing starts an edit only in the value column.
            if (grid.CurrentCell.ColumnIndex != valueIndex) return;
            // Typing never opens a read-only cell.
            if (grid.CurrentCell.ReadOnly) return;

            // PreviewKeyDown is raised before KeyDown for the same key, so the edit is already
            // open when the grid processes the key.
            grid.BeginEdit(true);

            // The same provider hand-off as a click: the provider begins its edit and is
            // remembered.
            var valueProvider = GetValueProvider(grid.CurrentCell);
            if (valueProvider != null)
            {
                currentProvider = valueProvider;
                valueProvider.BeginEdit();
            }
        }

        /// <summary>
        /// Handles the key down event of the grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event arguments</param>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter pressed while no cell is in edit mode is handled here.
            if (e.KeyCode != Keys.Return ||
                grid.IsCurrentCellInEditMode)
                return;

            // When no row is current there is nothing to move to, so the handler returns.
            var currentRow = grid.CurrentRow;

            if (currentRow == null) return;

            // Enter on any cell of a row jumps to that row's value cell, since titles and units
            // are read-only.
            var currentCell = currentRow.Cells[valueIndex];
            grid.CurrentCell = currentCell;

            // On a read-only value cell the jump still happens, but no edit starts.
            if (!currentCell.ReadOnly)
            {
                grid.BeginEdit(true);

                var valueProvider = GetValueProvider(currentCell);
                if (valueProvider != null)
                {
                    currentProvider = valueProvider;
                    valueProvider.BeginEdit();
                }

                // Handled suppresses the grid's default Enter processing only when an edit was
                // started; on read-only rows the grid handles Enter as usual.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the mouse down event of the grid.
        /// </summary>
        /// <param name="sender">The object which raised the event</param>
        /// <param name="e">The event arguments</param>
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            // HitTest reports row -1 for points outside any row, such as the empty area below the
            // last row.
            var hitTestInfo = grid.HitTest(e.X, e.Y);
            if (hitTestInfo.RowIndex < 0)
            {
                // A click there gives focus back to the last editing provider.
                if (currentProvider != null) currentProvider.SetFocus();
                return;
            }
        }

        #endregion

        /// <summary>
        /// Notifies the ModuleGridControl of a new updated parameter value.
        /// Will only be called if a parameter that is displayed in this module control had a value change.
        /// </summary>
        /// <param name="parameterResult">The parameter read result.</param>
        public void Notify(IParameterResult parameterResult)
        {
            // Finds every cell registered for the result's parameter; a four-byte row therefore
            // receives a result for each of its byte parameters.
            var cells = GetCell(parameterResult.Parameter);

            if (cells == null) return;

            // Get value providers and fire calculation to obtain the physical values out of the raw values
            foreach (IGridValueProvider gridValueProvider in cells.Select(GetValueProvider).
                                                    Where(valueProvider => valueProvider != null))
            {
                // An error result gives the provider the error's string; a successful result gives
                // it the new parameter value.
                if (parameterResult.HasError)
                {
                    gridValueProvider.SetError(parameterResult.Error.ToString());
                }
                else
                {
                    gridValueProvider.SetParameterValue(parameterResult.ParameterValue);
                }

                // The online flag is set per result, so a value from any source other than
                // DeviceOnline marks the provider offline.
                gridValueProvider.IsOnline = (parameterResult.DataSource == ParameterValueDataSource.DeviceOnline);
                // The cell is redrawn after both the value and the online flag have been set.
                gridValueProvider.UpdateCell();
            }
        }

        /// <summary>
        /// Registers the passed parameter for the passed cell
        /// </summary>
        /// <param name="parameter">Instance of a parameter</param>
        /// <param name="cell">Parameter, that was created and associated with the cell</param>
        private void RegisterParameter(IParameter parameter, DataGridViewCell cell)
        {
            // Registering a parameter again appends the cell to its list; no check is made for a
            // cell that is already listed.
            if (this.cellsByParameter.ContainsKey(parameter))
            {
                this.cellsByParameter[parameter].Add(cell);
                return;
            }
            // The first registration of a parameter creates its cell list.
            this.cellsByParameter.Add(parameter, new List<DataGridViewCell> { cell });
        }

        /// <summary>
        /// Invokes update of subscriptions to parameters
        /// </summary>
        public void UpdateParameterSubscription()
        {
            // Guard. Occurs when managers to be injected are not available and Injection fails
            if (this.ParameterManager == null) return;

            // The visible rows define which parameters should be subscribed; parameters only on
            // scrolled-out rows are dropped.
            List<IParameter> parametersInView = GetParametersInView();

            // Unsubscribe all parameters that are subscribed but are not in the view anymore
            List<IParameter> parametersToUnsubscribe = this.subscribedParameters.Where(parameter => !parametersInView.Contains(parameter)).ToList();
            // Each dropped parameter has its cells redrawn, and their providers are marked offline
            // and redrawn again, before the parameter is removed from the list.
            foreach (IParameter parameter in parametersToUnsubscribe)
            {
                this.UpdateParameterCells(parameter);

                //Change status in cell
                //Update object for parameter
                foreach (IGridValueProvider grid in GetCell(parameter).Select(GetValueProvider))
                {
                    grid.IsOnline = false;
                    grid.UpdateCell();
                }

                // Removing inside this loop works because parametersToUnsubscribe is a separate
                // list built with ToList.
                this.subscribedParameters.Remove(parameter);
            }

            // Unsubscribe
            ParameterManager.Unsubscribe(this, parametersToUnsubscribe);

            // Process the parameters that are in the view and need to be subscribed.
            // Ignore parameters that are already subscribed
            var parametersToSubscribe = new List<IParameter>();
            // The Where filter is evaluated lazily against subscribedParameters while the loop
            // adds to it, so each parameter is added once even if it were listed twice.
            foreach (IParameter parameter in parametersInView.Where(parameter => !this.subscribedParameters.Contains(parameter)))
            {
                // Only newly visible parameters go to Subscribe; parameters already subscribed
                // keep their existing subscription.
                parametersToSubscribe.Add(parameter);
                this.subscribedParameters.Add(parameter);
            }

            // Subscribe to parameters
            ParameterManager.Subscribe(this, parametersToSubscribe);
        }

        /// <summary>
        /// Gets the parameters that are currently in the view
        /// </summary>
        /// <returns>List of parameters from the grid view</returns>
        private List<IParameter> GetParametersInView()
        {
            // Collects the distinct parameters behind every cell of the rows currently on screen.
            var parametersInView = new List<IParameter>();

            // Determine how many should be asked
            int displayedRowCount = grid.DisplayedRowCount(true);
            // DisplayedRowCount(true) also counts a partly visible last row, so a first displayed
            // row of 10 with 6 displayed rows scans rows 10 to 15.
            int start = grid.FirstDisplayedScrollingRowIndex;

            // Collect entities in this view
            for (int currentRow = start; currentRow < start + displayedRowCount; currentRow++)
            {
                // Get the parameters for all entries shown in the grid view
                foreach (var entry in from DataGridViewCell cell in this.grid.Rows[currentRow].Cells
                                      from entry in this.cellsByParameter
                                      from listCell in entry.Value
                                      where ReferenceEquals(listCell, cell) && !parametersInView.Contains(entry.Key)
                                      select entry)
                {
                    // Each visible cell is matched by reference against every registered cell
                    // list, so the work grows with visible cells times registered cells; the
                    // Contains test in the query keeps each parameter once.
                    parametersInView.Add(entry.Key);
                }
            }

            // Headline and spacer rows have no registered cells and add nothing to the list.
            return parametersInView;
        }

        /// <summary>
        /// Creates grid entries for the counter modules
        /// </summary>
        private void CreateCounterGrid()
        {
            // Counter grids are chosen by the module description's encoded type string.
            IDeviceModuleDescription deviceModuleDescription = this.DescriptionManager.GetDescription(module);

            // With no description, or a type that none of the cases match, the grid keeps only its
            // columns.
            if (deviceModuleDescription == null) return;

            string pathType = deviceModuleDescription.Identity.EncodedType;

            // Differentiate between different counting modules based on pathType
            switch (pathType)
            {
                // EPM-S600
                case "2241":
                    CreateEpmS600ModuleGrid();
                    return;

                // EPM-S602
                case "2242":
                    CreateEpmS602ModuleGrid();
                    return;

                // EPM-S601
                case "2243":
                    CreateEpmS601ModuleGrid();
                    return;

                // EPM-S603
                case "2244":
                    CreateEpmS603ModuleGrid();
                    return;

                // EPM-S604
                case "2497":
                    CreateEpmS604ModuleGrid();
                    return;
            }
        }

        /// <summary>
        /// Creates the grid for the EPM-S207 counter module
        /// </summary>
        private void CreateEpmS207ModuleGrid()
        {
            // All rows in this grid are bit or raw values, so the unit column is hidden.
            unitColumn.Visible = false;

            var titleText = Resources.DigitalInput;

            var unusedByteModuleOffset = moduleDataAccessStrategy.GetModuleOffset(module, false, false, false, false, true);

            // The sub-index for the 0x5430 rows comes from the strategy's counter offset for this
            // module.
            var inputFilter5430 = moduleDataAccessStrategy.GetCounterIndexOffset(module, 5430);
            var index2 = 0x3102;
            // The configuration rows use the slot's Offset directly as their sub-index, unlike the
            // other builders, which use GetModuleOffset.
            var slot = DeviceModuleManager.GetSlot(module);
            var subIndex2 = slot.Offset;

            CreateGridHeadline(titleText);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            // Shared configuration row at 0x31FF sub-index 0; it is left out if the device has no
            // such parameter.
            CreateAcceptModuleParameterGrid();
            CreateFreeLine();

            // Channels count from 1 here, so headlines use the loop variable directly.
            for (int channel = 1; channel <= moduleDataAccessStrategy.GetNumberOfChannels(module); channel++)
            {
                CreateChannelHeadline(string.Format("{0} {1}", Resources.DigitalInput, channel));

                // All channels read one 0x5430 parameter: channel n's state is bit n + 23 (channel
                // 1 gives bit 24, channel 4 gives bit 27), and every channel block shows bits 0 to
                // 15 of that same value.
                CreateBitValueCounterGridRow(Resources.ChannelState, 0x5430, inputFilter5430, channel + 23, "False", "True");
                CreateExtractedBitsValueGridRow(Resources.TickValueCurrentChannelStatus, 0x5430, inputFilter5430, 0, 15);
                // The input delay index rises per channel from 0x3102: channel 1 uses 0x3102 and
                // channel 2 uses 0x3103.
                CreateDefaultGridRow(Resources.InputDelay, index2, subIndex2);

                // Rising-edge and falling-edge settings share 0x3104 and 0x3105, one bit per
                // channel at bit n - 1, shown with the Inhibit and Released texts.
                CreateBitValueCounterGridRow(Resources.EvaluationRisingEdge, 0x3104, subIndex2, channel - 1, Resources.Inhibit, Resources.Released);
                CreateBitValueCounterGridRow(Resources.EvaluationFallingEdge, 0x3105, subIndex2, channel - 1, Resources.Inhibit, Resources.Released);
                
                CreateFreeLine();
                // Advances the input delay index for the next channel.
                index2++;
            }
        }

        /// <summary>
        /// Creates the grid for EPM-S310 counter module
        /// </summary>
        private void CreateEpmS310ModuleGrid()
        {
            // No units are shown in this grid.
            unitColumn.Visible = false;

            // Sub-indices for the 0x5440 and 0x5640 entries come from the strategy.
            var processDataArea5440 = moduleDataAccessStrategy.GetCounterIndexOffset(module, 5440);
            var processDataArea5640 = moduleDataAccessStrategy.GetCounterIndexOffset(module, 5640);
            
            CreateGridHeadline(Resources.DigitalOutput);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            var parameterId = new Lanrovel.Model.Parameter.IndexId(0x5440, processDataArea5440);
            IParameter modeStatusParameter = ParameterManager.GetParameter(device, parameterId);
            // Without the mode status parameter, the error is traced and the builder stops after
            // the configuration headline, so no channel rows are added.
            if (modeStatusParameter == null)
            {
                SystemManager.GetTracing(this).Error("parameter " + parameterId.IdString + "could not be read.");
                return;
            }
            // Each label appears twice, once with 0x8000 added. All eight values lie inside the
            // 0xff00 mask passed below.
            PartialByteComboBoxItem[] results = new PartialByteComboBoxItem[]{
                new PartialByteComboBoxItem(Resources.AllOk, 0x0000),
                new PartialByteComboBoxItem(Resources.AllOk, 0x8000),
                new PartialByteComboBoxItem(Resources.NoNextETS, 0x0100),
                new PartialByteComboBoxItem(Resources.NoNextETS, 0x8100),
                new PartialByteComboBoxItem(Resources.NoNewETS, 0x0200),
                new PartialByteComboBoxItem(Resources.NoNewETS, 0x8200),
                new PartialByteComboBoxItem(Resources.FIFOFull, 0x0300),
                new PartialByteComboBoxItem(Resources.FIFOFull, 0x8300)
                
                };
            DataGridViewRow modeStatusRow = AddNewRow(grid);
            // The mode status row is read-only regardless of the parameter's write access.
            CreatePartialByteGridValueProviderGridRow(modeStatusRow, Resources.ModeStatus, modeStatusParameter.DefaultValue, 0xff00, results, true);
           
            // The current number row has no parameter behind it; its value cell only gets the
            // selection provider registered further down.
            DataGridViewRow setNumberRow = AddNewRow(grid);
            setNumberRow.Cells[titleIndex].Value = Resources.CurrentNumber;
            setNumberRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            setNumberRow.Cells[valueIndex].Style.BackColor = OfflineWriteableBackColor;
            setNumberRow.Cells[valueIndex].ReadOnly = false;

            CreateFreeLine();

            // Four groups named "1" to "4". Group g collects the rows that read sub-index
            // processDataArea5640 + g.
            List<string> groups = new List<string>() { "1", "2", "3", "4"};
            
            CreateChannelHeadline(string.Format("{0} {1}", Resources.DigitalOutput, 1));

            // rows[g - 1] gathers group g's rows from both output blocks: two rows from output 1
            // and two from output 2.
            List<DataGridViewRow>[] rows = new List<DataGridViewRow>[groups.Count];
            Dictionary<string, List<DataGridViewRow>> groupRows = new Dictionary<string, List<DataGridViewRow>>();
            for (int channel = 1; channel <= groups.Count; channel++)
            {
                rows[channel - 1] = new List<DataGridViewRow>();

                DataGridViewRow commonRow;

                // Output 1's state is bit 31 of the 0x5640 value at processDataArea5640 + channel;
                // an offset of 8 with channel 2 gives sub-index 10.
                commonRow = CreateBitValueCounterGridRow(Resources.ChannelState, 0x5640, processDataArea5640 + channel, 31, "False", "True");
                rows[channel - 1].Add(commonRow);
                // Forced read-only after creation, overriding the flag the helper set from write
                // access.
                commonRow.Cells[valueIndex].ReadOnly = true;

                // Bits 0 to 15 of the same value, also forced read-only.
                commonRow = CreateExtractedBitsValueGridRow(Resources.TickValueChannelStatus, 0x5640, processDataArea5640 + channel, 0, 15);
                rows[channel - 1].Add(commonRow);
                commonRow.Cells[valueIndex].ReadOnly = true;
            }

            CreateFreeLine();

            CreateChannelHeadline(string.Format("{0} {1}", Resources.DigitalOutput, 2));

            for (int channel = 1; channel <= groups.Count; channel++)
            {
                DataGridViewRow commonRow;

                // Output 2 reads bit 30 of the same four sub-indices, and its rows join the same
                // group lists.
                commonRow = CreateBitValueCounterGridRow(Resources.ChannelState, 0x5640, processDataArea5640 + channel, 30, "False", "True");
                rows[channel - 1].Add(commonRow);
                commonRow.Cells[valueIndex].ReadOnly = true;

                commonRow = CreateExtractedBitsValueGridRow(Resources.TickValueChannelStatus, 0x5640, processDataArea5640 + channel, 0, 15);
                rows[channel - 1].Add(commonRow);
                commonRow.Cells[valueIndex].ReadOnly = true;
            }
            
            // Maps each group name to its row list; groups and rows share the same position.
            for (int groupIndex = 0; groupIndex < groups.Count; groupIndex++)
            {
                groupRows.Add(groups[groupIndex], rows[groupIndex]);
            }

            // The selection provider on the current number cell gets the group names and their
            // rows. No parameter is registered for this cell, so only UpdateCells and the edit
            // handlers reach this provider.
            RegisterGridValueProvider(
                new PartialGridUpdateUsingSelectionProvider(
                    setNumberRow.Cells[valueIndex],
                    groups,
                    groupRows));

            // Colours and editability of the current number cell are set once more after its
            // provider exists.
            setNumberRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            setNumberRow.Cells[valueIndex].Style.BackColor = OfflineWriteableBackColor;
            setNumberRow.Cells[valueIndex].ReadOnly = false;
        }

        /// <summary>
        /// Creates the grid for EPM-S600 module
        /// </summary>
        private void CreateEpmS600ModuleGrid()
        {
            // Counter grids show no units.
            unitColumn.Visible = false;

            var index2 = 0x3101;
            // Every configuration row of this builder uses module offset + 1 as its sub-index.
            var moduleOffset = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true);

            CreateGridHeadline(Resources.Counter);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            CreateAcceptModuleParameterGrid();

            // Five frequency rows at 0x3101 to 0x3105, titled by their position in the loop.
            for (int i = 0; i < 5; i++)
            {
                string titleText = string.Empty;

                switch (i)
                {
                    case 0:
                        titleText = Resources.FrequencyTrackA;
                        break;
                    case 1:
                        titleText = Resources.FrequencyTrackB;
                        break;
                    case 2:
                        titleText = Resources.FrequencyLatch;
                        break;
                    case 3:
                        titleText = Resources.FrequencyGate;
                        break;
                    case 4:
                        titleText = Resources.FrequencyReset;
                        break;
                }

                // CreateDefaultGridRow removes a row whose parameter is missing, so fewer than
                // five frequency rows may remain.
                CreateDefaultGridRow(titleText, index2, moduleOffset + 1);
                index2++;
            }

            CreateFreeLine();

            // Counter common values
            CreateChannelHeadline(string.Format("{0} {1}", Resources.Counter, 0));
            // Index 0x310A holds three settings: signal processing in mask 0x0007, the hardware
            // gate in mask 0x0078 and the gate function in bit 7.
            CreateSignalEvaluationGridRow(Resources.SignalProcessing, 0x310A, moduleOffset + 1);
            CreateHardwareGateFunctionGridRow(Resources.HardwareGate, 0x310A, moduleOffset + 1);
            CreateBitValueCounterGridRow(Resources.GateFunction, 0x310A, moduleOffset + 1, 7, Resources.CancelGateFunction, Resources.PauseGateFunction);
            // Index 0x3109 holds the output switches in mask 7, the counting direction in bit 3
            // and the reset in mask 0x0070.
            CreateOutputGridRow(Resources.OutputSwitches, 0x3109, moduleOffset + 1);
            CreateBitValueCounterGridRow(Resources.Counting, 0x3109, moduleOffset + 1, 3, Resources.CountingNonInverted, Resources.CountingInverted);
            CreateResetGridRow(Resources.Reset, 0x3109, moduleOffset + 1);
            // The counter function at 0x3108 uses mask 0x003F.
            CreateCounterFunctionGridRow(Resources.CounterFunction, 0x3108, moduleOffset + 1);
            // Alarm flags at 0x3107: gate closed is bit 1, gate open bit 0, then bits 2 to 5 and
            // the latch value at bit 6.
            CreateBitValueCounterGridRow(Resources.AlarmGateClosed, 0x3107, moduleOffset + 1, 1, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmGateOpen, 0x3107, moduleOffset + 1, 0, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmOverflow, 0x3107, moduleOffset + 1, 2, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmDownStream, 0x3107, moduleOffset + 1, 3, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmComparison, 0x3107, moduleOffset + 1, 4, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmEndValue, 0x3107, moduleOffset + 1, 5, "False", "True");
            CreateBitValueCounterGridRow(Resources.LatchValue, 0x3107, moduleOffset + 1, 6, "False", "True");

            // Start value bytes are 0x310F to 0x3112, with byte0 at 0x310F; end value bytes are
            // 0x310B to 0x310E.
            CreateFourByteGridRow(Resources.StartValue, 0x310F, 0x3110, 0x3111, 0x3112, moduleOffset + 1);
            CreateFourByteGridRow(Resources.EndValue, 0x310B, 0x310C, 0x310D, 0x310E, moduleOffset + 1);

            CreateDefaultGridRow(Resources.Hysteresis, 0x3113, moduleOffset + 1);
            CreateDefaultGridRow(Resources.OutputPulseDuration, 0x3114, moduleOffset + 1);
            // The counter value sits at 0x5400, with a sub-index the strategy computes separately.
            CreateDefaultGridRow(Resources.CurrentCounterValue, 0x5400, moduleDataAccessStrategy.GetCounterIndex5400Offset(module));
        }

        /// <summary>
        /// Creates the grid for EPM-S601 module
        /// </summary>
        private void CreateEpmS601ModuleGrid()
        {
            unitColumn.Visible = false;

            var index2 = 0x3101;
            var moduleOffset = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true);
            // Counter values at 0x5400 use counterOffset plus the counter number.
            var counterOffset = moduleDataAccessStrategy.GetCounterIndex5400Offset(module);

            CreateGridHeadline(Resources.Counter);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            CreateAcceptModuleParameterGrid();

            // Four frequency rows at 0x3101 to 0x3104.
            for (int i = 0; i < 4; i++)
            {
                string titleText = string.Empty;
                switch (i)
                {
                    case 0:
                        titleText = Resources.FrequencyZ0TrackA;
                        break;
                    case 1:
                        titleText = Resources.FrequencyZ0TrackB;
                        break;
                    case 2:
                        titleText = Resources.FrequencyZ1TrackA;
                        break;
                    case 3:
                        titleText = Resources.FrequencyZ1TrackB;
                        break;
                }

                CreateDefaultGridRow(titleText, index2, moduleOffset + 1);
                index2++;
            }

            // index2 walks down and then up through each counter's block: counter 0 starts at
            // 0x3108 and counter 1 at 0x311A.
            index2 = 0x3108;

            for (int i = 0; i < 2; i++)
            {
                CreateFreeLine();

                // Counter common values
                CreateChannelHeadline(string.Format("{0} {1}", Resources.Counter, i));
                // For counter 0, signal processing and the gate bit 7 are read at 0x3108.
                CreateSignalEvaluationGridRow(Resources.SignalProcessing, index2, moduleOffset + 1);
                CreateBitValueCounterGridRow(Resources.GateFunction, index2, moduleOffset + 1, 7, Resources.CancelGateFunction, Resources.PauseGateFunction);
                // 0x3107 holds the comparison output and counting bit 3.
                index2--;
                CreateOutputGridRow(Resources.ComparisonBitSet, index2, moduleOffset + 1);
                CreateBitValueCounterGridRow(Resources.Counting, index2, moduleOffset + 1, 3, Resources.CountingNonInverted, Resources.CountingInverted);
                // 0x3106 holds the counter function.
                index2--;
                CreateCounterFunctionGridRow(Resources.CounterFunction, index2, moduleOffset + 1);
                // 0x3105 holds alarm bits 2 to 5.
                index2--;
                CreateBitValueCounterGridRow(Resources.AlarmOverflow, index2, moduleOffset + 1, 2, "False", "True");
                CreateBitValueCounterGridRow(Resources.AlarmDownStream, index2, moduleOffset + 1, 3, "False", "True");
                CreateBitValueCounterGridRow(Resources.AlarmComparison, index2, moduleOffset + 1, 4, "False", "True");
                CreateBitValueCounterGridRow(Resources.AlarmEndValue, index2, moduleOffset + 1, 5, "False", "True");

                // 0x3105 + 12 = 0x3111 for counter 0, and 0x3117 + 12 = 0x3123 for counter 1.
                index2 += 12;

                // C# evaluates arguments left to right, so the start value bytes are 0x3111,
                // 0x3112, 0x3113 and 0x3114, and index2 ends at 0x3114.
                CreateFourByteGridRow(Resources.StartValue, index2, ++index2, ++index2, ++index2, moduleOffset + 1);
                // 0x3114 - 8 = 0x310C; the four pre-increments then give end value bytes 0x310D to
                // 0x3110.
                index2 -= 8;
                CreateFourByteGridRow(Resources.EndValue, ++index2, ++index2, ++index2, ++index2, moduleOffset + 1);
                // 0x3110 - 8 = 0x3108, giving set value bytes 0x3109 to 0x310C.
                index2 -= 8;
                CreateFourByteGridRow(Resources.SetValue, ++index2, ++index2, ++index2, ++index2, moduleOffset + 1);
                // 0x310C + 8 = 0x3114, and the pre-increment below makes the hysteresis index
                // 0x3115.
                index2 += 8;
                CreateDefaultGridRow(Resources.Hysteresis, ++index2, moduleOffset + 1);
                // Counter i's value sits at 0x5400, sub-index counterOffset + i.
                CreateDefaultGridRow(Resources.CurrentCounterValue, 0x5400, counterOffset + i);
                // Counter 1 repeats the pattern from 0x311A: function rows at 0x311A down to
                // 0x3117, start 0x3123 to 0x3126, end 0x311F to 0x3122, set 0x311B to 0x311E and
                // hysteresis 0x3127.
                index2 = 0x311A;
            }
        }

        /// <summary>
        /// Creates the grid for EPM-S602 module
        /// </summary>
        private void CreateEpmS602ModuleGrid()
        {
            unitColumn.Visible = false;

            var index2 = 0x3101;
            var moduleOffset = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true);

            CreateGridHeadline(Resources.Counter);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            CreateAcceptModuleParameterGrid();

            // Three frequency rows at 0x3101 to 0x3103.
            for (int i = 0; i < 3; i++)
            {
                string titleText = string.Empty;
                switch (i)
                {
                    case 0:
                        titleText = Resources.FrequencyTrackA;
                        break;
                    case 1:
                        titleText = Resources.FrequencyTrackB;
                        break;
                    case 2:
                        titleText = Resources.FrequencyReset;
                        break;
                }

                CreateDefaultGridRow(titleText, index2, moduleOffset + 1);
                index2++;
            }

            CreateFreeLine();

            // Counter common values
            CreateChannelHeadline(string.Format("{0} {1}", Resources.Counter, 0));
            // 0x3108 holds signal processing and gate bit 7; 0x3107 the comparison output,
            // counting bit 3 and reset; 0x3106 the counter function; 0x3105 alarm bits 2 to 5.
            CreateSignalEvaluationGridRow(Resources.SignalProcessing, 0x3108, moduleOffset + 1);
            CreateBitValueCounterGridRow(Resources.GateFunction, 0x3108, moduleOffset + 1, 7, Resources.CancelGateFunction, Resources.PauseGateFunction);
            CreateOutputGridRow(Resources.ComparisonBitSet, 0x3107, moduleOffset + 1);
            CreateBitValueCounterGridRow(Resources.Counting, 0x3107, moduleOffset + 1, 3, Resources.CountingNonInverted, Resources.CountingInverted);
            CreateResetGridRow(Resources.Reset, 0x3107, moduleOffset + 1);
            CreateCounterFunctionGridRow(Resources.CounterFunction, 0x3106, moduleOffset + 1);
            CreateBitValueCounterGridRow(Resources.AlarmOverflow, 0x3105, moduleOffset + 1, 2, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmDownStream, 0x3105, moduleOffset + 1, 3, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmComparison, 0x3105, moduleOffset + 1, 4, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmEndValue, 0x3105, moduleOffset + 1, 5, "False", "True");

            // Start value bytes are 0x310D to 0x3110 and end value bytes 0x3109 to 0x310C, each
            // with byte0 first.
            CreateFourByteGridRow(Resources.StartValue, 0x310D, 0x310E, 0x310F, 0x3110, moduleOffset + 1);
            CreateFourByteGridRow(Resources.EndValue, 0x3109, 0x310A, 0x310B, 0x310C, moduleOffset + 1);

            CreateDefaultGridRow(Resources.Hysteresis, 0x3111, moduleOffset + 1);
            // The single counter value at 0x5400 uses the strategy's counter sub-index.
            CreateDefaultGridRow(Resources.CurrentCounterValue, 0x5400, moduleDataAccessStrategy.GetCounterIndex5400Offset(module));

        }

        /// <summary>
        /// Creates the grid for EPM-S603 module
        /// </summary>
        private void CreateEpmS603ModuleGrid()
        {
            unitColumn.Visible = false;

            // Frequency rows here start one lower than in the other counters, at 0x3100 to 0x3103.
            var index2 = 0x3100;
            var moduleOffset = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true);
            var counterOffset = moduleDataAccessStrategy.GetCounterIndex5400Offset(module);

            CreateGridHeadline(Resources.Counter);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            CreateAcceptModuleParameterGrid();

            for (int i = 0; i < 4; i++)
            {
                string titleText = string.Empty;
                switch (i)
                {
                    case 0:
                        titleText = Resources.FrequencyZ0TrackA;
                        break;
                    case 1:
                        titleText = Resources.FrequencyZ0TrackB;
                        break;
                    case 2:
                        titleText = Resources.FrequencyZ1TrackA;
                        break;
                    case 3:
                        titleText = Resources.FrequencyZ1TrackB;
                        break;
                }

                CreateDefaultGridRow(titleText, index2, moduleOffset + 1);
                index2++;
            }

            // Counter 1 uses 0x3105 and then 0x3104. index2 is then set to 0x3107, so counter 2
            // uses 0x3107 and 0x3106.
            index2 = 0x3105;
            for (int i = 0; i < 2; i++)
            {
                CreateFreeLine();

                // Counter common values
                CreateChannelHeadline(string.Format("{0} {1}", Resources.Counter, i + 1));
                // Signal processing sits at the higher index of the pair.
                CreateSignalEvaluationGridRow(Resources.SignalProcessing, index2, moduleOffset + 1);
                index2--;
                // Counting direction bit 3 sits at the lower index of the pair.
                CreateBitValueCounterGridRow(Resources.Counting, index2, moduleOffset + 1, 3, Resources.CountingNonInverted, Resources.CountingInverted);
                // Counter values sit at 0x5400, sub-indices counterOffset and counterOffset + 1.
                CreateDefaultGridRow(Resources.CurrentCounterValue, 0x5400, counterOffset + i);
                index2 = 0x3107;
            }
        }

        /// <summary>
        /// Creates the grid for EPM-S604 module
        /// </summary>
        private void CreateEpmS604ModuleGrid()
        {
            unitColumn.Visible = false;

            // The + 1 is already included here, so the calls below pass moduleOffset unchanged.
            var moduleOffset = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true) + 1;

            CreateGridHeadline(Resources.Counter);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            CreateAcceptModuleParameterGrid();
            // Indices in this method are written in decimal: 12545 and 12546 are 0x3101 and
            // 0x3102. The baud rate uses 0x3103 and 0x3104; the rows after it use 0x3106, 0x3107,
            // 0x3108 and 0x310C.
            CreateBreakTimeGridRow(Resources.PauseTime, 12545, 12546, moduleOffset);
            CreateBaudrateGridRow(Resources.Baudrate, 12547, 12548, moduleOffset);
            CreateDefaultGridRow(Resources.Normalization, 12550, moduleOffset);
            CreateDefaultGridRow(Resources.DataBitLength, 12551, moduleOffset);
            // Index 12552 (0x3108) holds the mode in mask 0x03 and three flags at bits 2, 3 and 4.
            CreateProcessModeGridRow(Resources.Mode, 12552, moduleOffset);
            CreateBitValueCounterGridRow(Resources.SlidingDirection, 12552, moduleOffset, 2, Resources.LSBFirst, Resources.MSBFirst);
            CreateBitValueCounterGridRow(Resources.EdgeClockSignal, 12552, moduleOffset, 3, Resources.FallingEdge, Resources.RisingEdge);
            CreateBitValueCounterGridRow(Resources.Coding, 12552, moduleOffset, 4, Resources.StandardCode, Resources.GrayCode);

            CreateDefaultGridRow(Resources.SSIFunction, 12556, moduleOffset);
            // The current value is at 0x5410, with the strategy's offset for that index.
            CreateDefaultGridRow(Resources.CurrentCounterValue, 0x5410, moduleDataAccessStrategy.GetCounterIndex5410Offset(module));
        }

        /// <summary>
        /// Creates the grid for EPM-S620 module
        /// </summary>
        private void CreateEpmS620ModuleGrid()
        {
            // PWM timings are shown with a unit text, so the unit column is visible.
            unitColumn.Visible = true;
            
            // This offset uses different GetModuleOffset flags than the analog and counter grids,
            // plus one.
            var moduleOffset = moduleDataAccessStrategy.GetModuleOffset(module, false, false, false, false, true) + 1;
            // The first channel's sub-index for the 0x5620 value; it is incremented for each
            // channel.
            var processDataArea5620 = moduleDataAccessStrategy.GetCounterIndexOffset(module, 5620);
            var index2 = 0x3103;

            CreateGridHeadline(Resources.PWM);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            CreateAcceptModuleParameterGrid();
            CreateFreeLine();
            // Channel 1 reads configuration bytes 0x3100 to 0x3103. index2 is set to 0x3107 after
            // every channel, so each later channel reads 0x3104 to 0x3107.
            for (int channel = 0; channel < moduleDataAccessStrategy.GetNumberOfChannels(module); channel++)
            {
                CreateChannelHeadline(string.Format("{0} {1}", Resources.PWM, (channel + 1)));
                // The eight-argument overload: byte0 = index2 (0x3103 for channel 1) down to byte3
                // = index2 - 3, with factor 1.
                CreateMultiplyContentGridRow(Resources.CycleLength, index2, index2 - 1, index2 - 2, index2 - 3, moduleOffset, 1, Resources.X20p83ns);
                // The five-argument overload: one 0x5620 parameter at this channel's process data
                // sub-index, multiplied by 1.
                CreateMultiplyContentGridRow(Resources.PulseLength, 0x5620, processDataArea5620, 1, Resources.X20p83ns);
                // The pulse pause combines the same four configuration bytes with the channel's
                // 0x5620 parameter and is always read-only.
                CreateSubtractContentGridRow(Resources.PulsePause, index2, index2 - 1, index2 - 2, index2 - 3, 0x5620, moduleOffset, processDataArea5620, Resources.X20p83ns);
                CreateFreeLine();
                processDataArea5620++;
                index2 = 0x3107;
            }
        }

        /// <summary>
        /// Creates the grid for EPM-S640 module
        /// </summary>
        private void CreateEpmS640ModuleGrid()
        {
            // The configuration sub-index shared by every row of this serial module grid.
            var subIndexUserArea = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true) + 1;
            // The body returns the next free index, 0x3106, where the option rows start.
            int optionStartIndex = CreateModuleGridBody(Resources.RS232, subIndexUserArea);

            // A maximum option number of 12 gives 11 rows, "Option 2" to "Option 12", at 0x3106 to
            // 0x3110.
            CreateModuleGridOptions(optionStartIndex, 12, subIndexUserArea);
        }

        /// <summary>
        /// Creates the grid for EPM-S650 module
        /// </summary>
        private void CreateEpmS650ModuleGrid()
        {
            var subIndexUserArea = moduleDataAccessStrategy.GetModuleOffset(module, false, true, true, true, true) + 1;

            int optionStartIndex = CreateModuleGridBody(Resources.RS485, subIndexUserArea);
            // 14 gives 13 rows, "Option 2" to "Option 14", at 0x3106 to 0x3112.
            CreateModuleGridOptions(optionStartIndex, 14, subIndexUserArea);
        }

        /// <summary>
        /// Creates the grid body (the grid is split in three parts to use the described functions in EPM-S640 and EPM-S650 grids)
        /// </summary>
        /// <param name="headline">The headline.</param>
        /// <param name="subIndexUserArea">The sub index user area.</param>
        /// <returns>The next start index for the options part of the grid</returns>
        private int CreateModuleGridBody(string headline, int subIndexUserArea)
        {
            unitColumn.Visible = false;

            // Indices in order: 0x3102 diagnose alarm, 0x3103 baud rate, 0x3104 protocol, 0x3105
            // option 1 settings, and 0x3106 is returned.
            var index2 = 0x3102;

            CreateGridHeadline(headline);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            CreateAcceptModuleParameterGrid();

            CreateFreeLine();
            CreateChannelHeadline(Resources.CommunicationSetup);
            CreateDefaultGridRow(Resources.DiagnoseAlarm, index2, subIndexUserArea);
            index2++;
            CreateDefaultGridRow(Resources.Baudrate, index2, subIndexUserArea);
            index2++;
            CreateDefaultGridRow(Resources.Protokoll, index2, subIndexUserArea);
            index2++;

            CreateFreeLine();
            CreateChannelHeadline(Resources.Option1Setup);
            // These four rows read the same 0x3105 parameter; they differ only in the two numbers
            // passed to MaskedBitsGridValueProvider (0/2, 2/2, 4/2, 6/2) and in their item lists.
            CreateDataBitsGridRow(Resources.Databits, index2, subIndexUserArea);
            CreateParityGridRow(Resources.Parity, index2, subIndexUserArea);
            CreateStopBitsGridRow(Resources.Stopbits, index2, subIndexUserArea);
            CreateFlowControlGridRow(Resources.Flowcontrol, index2, subIndexUserArea);
            index2++;

            CreateFreeLine();

            // One past the option 1 index, where CreateModuleGridOptions begins.
            return index2;
        }

        /// <summary>
        /// Creates the options grid part (the grid is split in three parts to use the described functions in EPM-S640 and EPM-S650 grids)
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="maxOptionsNumber">The max options number.</param>
        /// <param name="subIndex">The sub index.</param>
        private void CreateModuleGridOptions(int startIndex, int maxOptionsNumber, int subIndex)
        {
            // The options headline follows the spacer that CreateModuleGridBody adds last.
            CreateChannelHeadline(Resources.OptionsSettings);

            // Numbering starts at 2 because option 1 has its own block in CreateModuleGridBody.
            // startIndex advances even when CreateDefaultGridRow drops a row.
            for (int i = 2; i <= maxOptionsNumber; i++)
            {
                CreateDefaultGridRow(string.Format("{0} {1}", Resources.Option, i), startIndex, subIndex);
                startIndex++;
            }
        }
        #endregion

        #region counter grid construction methods

        /// <summary>
        /// Creates an entry for the counter signal evaluation
        /// </summary>
        /// <param name="rawText">Text of the entry</param>
        /// <param name="index">Index of the parameter</param>
        /// <param name="subIndexSignalFunction">Subindex of the parameter</param>
        private void CreateSignalEvaluationGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            // The signal processing setting of a counter is read from this parameter through mask
            // 0x0007.
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));

            DataGridViewRow row = AddNewRow(grid);

            // Item values 0 to 4, all inside the 0x0007 mask passed below.
            PartialByteComboBoxItem[] cbis = new PartialByteComboBoxItem[]{
                new PartialByteComboBoxItem(Resources.CounterDisabled, 0x0000),
                new PartialByteComboBoxItem(Resources.EncoderOneFold, 0x0001),
                new PartialByteComboBoxItem(Resources.EncoderTwoFold, 0x0002),
                new PartialByteComboBoxItem(Resources.EncoderFourFold, 0x0003),
                new PartialByteComboBoxItem(Resources.EncoderDirection, 0x0004)};
            // Whether the row is editable follows the parameter's write access.
            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 0x0007, cbis, !parameter.Attributes.HasWriteAccess());
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the bit value counter grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        /// <param name="bitValue">The bit value.</param>
        /// <param name="value0Text">The value 0 text.</param>
        /// <param name="value1Text">The value 1 text.</param>
        /// <returns>row having been created</returns>
        private DataGridViewRow CreateBitValueCounterGridRow(string rawText, int index, int subIndexSignalFunction, int bitValue, string value0Text, string value1Text)
        {
            // The title is written before the parameter lookup; the row is returned so callers can
            // group it or override its ReadOnly flag.
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));
            // bitValue is the bit position handed to BitGridValueProvider, together with the texts
            // shown for 0 and 1.
            RegisterGridValueProvider(new BitGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, bitValue, value0Text, value1Text));
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, row.Cells[valueIndex]);

            return row;
        }

        /// <summary>
        /// Creates the output grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateOutputGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));

            // Items 0, 1, 2 and 4 inside mask 7; each non-zero value is a single bit.
            PartialByteComboBoxItem[] cbis = new PartialByteComboBoxItem[4];
            DataGridViewRow row = AddNewRow(grid);
            
            cbis[0] = new PartialByteComboBoxItem(Resources.Never, 0x0000);
            cbis[1] = new PartialByteComboBoxItem(Resources.CounterMoreThenCompare, 0x0001);
            cbis[2] = new PartialByteComboBoxItem(Resources.CounterLessThenCompare, 0x0002);
            cbis[3] = new PartialByteComboBoxItem(Resources.CounterEqualToCompare, 0x0004);

            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 7, cbis, !parameter.Attributes.HasWriteAccess());
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the reset grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateResetGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));

            // Values 0x00, 0x10, 0x30 and 0x50, all inside mask 0x70.
            PartialByteComboBoxItem[] cbis = new PartialByteComboBoxItem[4];
            DataGridViewRow row = AddNewRow(grid);

            cbis[0] = new PartialByteComboBoxItem(Resources.ResetInputDisabled, 0x0000);
            cbis[1] = new PartialByteComboBoxItem(Resources.HighLevel, 0x0010);
            cbis[2] = new PartialByteComboBoxItem(Resources.RisingEdge, 0x0030);
            cbis[3] = new PartialByteComboBoxItem(Resources.RisingEdgeOnce, 0x0050);

            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 0x0070, cbis, !parameter.Attributes.HasWriteAccess());
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the counter function grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateCounterFunctionGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));

            DataGridViewRow row = AddNewRow(grid);

            // Seven items: 0 and the single bits 0x01 to 0x20, all inside mask 0x3F.
            PartialByteComboBoxItem[] cbis = new PartialByteComboBoxItem[7];
            cbis[0] = new PartialByteComboBoxItem(Resources.ContinuousCount, 0x0000);
            cbis[1] = new PartialByteComboBoxItem(Resources.OnceForwards, 0x0001);
            cbis[2] = new PartialByteComboBoxItem(Resources.OnceBackwards, 0x0002);
            cbis[3] = new PartialByteComboBoxItem(Resources.OnceNoMainDirection, 0x0004);
            cbis[4] = new PartialByteComboBoxItem(Resources.PeriodicForward, 0x0008);
            cbis[5] = new PartialByteComboBoxItem(Resources.PeriodicBackward, 0x0010);
            cbis[6] = new PartialByteComboBoxItem(Resources.PeriodicNoDirection, 0x0020);

            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 0x003F, cbis, !parameter.Attributes.HasWriteAccess());
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the four byte grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="byte0">The byte 0.</param>
        /// <param name="byte1">The byte 1.</param>
        /// <param name="byte2">The byte 2.</param>
        /// <param name="byte3">The byte 3.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateFourByteGridRow(string rawText, int byte0, int byte1, int byte2, int byte3, int subIndexSignalFunction)
        {
            // The row is added before the lookups, and any exception in the try removes it again,
            // so a missing byte parameter leaves no row.
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            try
            {
                // Lookups run from byte3 down to byte0, and the provider receives the values in
                // that same order.
                IParameter parameter3 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte3, subIndexSignalFunction));
                IParameter parameter2 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte2, subIndexSignalFunction));
                IParameter parameter1 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte1, subIndexSignalFunction));
                IParameter parameter0 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte0, subIndexSignalFunction));

                RegisterGridValueProvider(new FourByteToWordGridValueProvider(row.Cells[valueIndex], 
                    parameter3.DefaultValue, parameter2.DefaultValue, parameter1.DefaultValue, parameter0.DefaultValue));

                // All four parameters point at the same value cell, so a change to any byte
                // reaches the one provider.
                RegisterParameter(parameter3, row.Cells[valueIndex]);
                RegisterParameter(parameter2, row.Cells[valueIndex]);
                RegisterParameter(parameter1, row.Cells[valueIndex]);
                RegisterParameter(parameter0, row.Cells[valueIndex]);
            }
            catch (Exception)
            {
                grid.Rows.Remove(row);
            }


            row.Cells[valueIndex].ReadOnly = false;
        }

        /// <summary>
        /// Creates the default grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateDefaultGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            // The row is added first to keep its place in order, and removed again if the
            // parameter is missing, so no empty row remains.
            DataGridViewRow row = AddNewRow(grid);

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));

            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            // A plain provider shows the parameter value as it is, and editability follows write
            // access.
            RegisterGridValueProvider(new DefaultGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue));
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();

            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the hardware gate function grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateHardwareGateFunctionGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));

            DataGridViewRow row = AddNewRow(grid);

            // Two items, 0 and 0x08, inside the wider mask 0x0078.
            PartialByteComboBoxItem[] cbis = new PartialByteComboBoxItem[2];
            cbis[0] = new PartialByteComboBoxItem(Resources.GateDeactivate, 0x0000);
            cbis[1] = new PartialByteComboBoxItem(Resources.GateActivate, 0x0008);

            // Always editable: false is passed for readOnly instead of checking write access.
            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 0x0078, cbis, false);
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the accept module parameter grid row.
        /// </summary>
        private void CreateAcceptModuleParameterGrid()
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            // The configuration parameter at 0x31FF sub-index 0, used by the counter, PWM and
            // serial grids; without it, no row is added.
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(0x31FF, 0x0000));
            
            if (parameter == null) return;

            DataGridViewRow activeModeParameterRow = AddNewRow(grid);
            activeModeParameterRow.Cells[titleIndex].Value = parameter.DisplayName;
            activeModeParameterRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            activeModeParameterRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
            // The title comes from the parameter's DisplayName, and editability from its write
            // access.
            RegisterGridValueProvider(new DefaultGridValueProvider(activeModeParameterRow.Cells[valueIndex], parameter.DefaultValue));
            activeModeParameterRow.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, activeModeParameterRow.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the process mode grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateProcessModeGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));

            DataGridViewRow row = AddNewRow(grid);

            // Item values 1 and 2 inside mask 0x03; 0 has no item. The row is always editable.
            PartialByteComboBoxItem[] cbis = new PartialByteComboBoxItem[2];
            cbis[0] = new PartialByteComboBoxItem(Resources.MonitoringMode, 1);
            cbis[1] = new PartialByteComboBoxItem(Resources.MasterMode, 2);

            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 0x03, cbis, false);
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the break time grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="highByteIndex">Index of the high byte.</param>
        /// <param name="lowByteIndex">Index of the low byte.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateBreakTimeGridRow(string rawText, int highByteIndex, int lowByteIndex, int subIndexSignalFunction)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            // Two parameters at separate indices supply the high and low byte; both are registered
            // on the one value cell.
            IParameter parameterHighByte = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(highByteIndex, subIndexSignalFunction));
            IParameter parameterLowByte = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(lowByteIndex, subIndexSignalFunction));

            // Each item pairs a label with a high byte and a low byte value; the provider gets
            // both parameter values and this list.
            HighLowByteComboBoxItem[] cbis = new HighLowByteComboBoxItem[8];
            cbis[0] = new HighLowByteComboBoxItem("1 µs", 0, 48);
            cbis[1] = new HighLowByteComboBoxItem("2 µs", 0, 96);
            cbis[2] = new HighLowByteComboBoxItem("4 µs", 0, 192);
            cbis[3] = new HighLowByteComboBoxItem("8 µs", 1, 128);
            cbis[4] = new HighLowByteComboBoxItem("16 µs", 3, 0);
            cbis[5] = new HighLowByteComboBoxItem("32 µs", 6, 0);
            cbis[6] = new HighLowByteComboBoxItem("48 µs", 9, 0);
            cbis[7] = new HighLowByteComboBoxItem("64 µs", 12, 0);

            RegisterGridValueProvider(new HighLowByteGridValueProvider(row.Cells[valueIndex], parameterHighByte.DefaultValue, parameterLowByte.DefaultValue, cbis));
            // Editable regardless of the parameters' write access.
            row.Cells[valueIndex].ReadOnly = false;

            RegisterParameter(parameterHighByte, row.Cells[valueIndex]);
            RegisterParameter(parameterLowByte, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the baudrate grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="highByteIndex">Index of the high byte.</param>
        /// <param name="lowByteIndex">Index of the low byte.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        private void CreateBaudrateGridRow(string rawText, int highByteIndex, int lowByteIndex, int subIndexSignalFunction)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameterHighByte = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(highByteIndex, subIndexSignalFunction));
            IParameter parameterLowByte = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(lowByteIndex, subIndexSignalFunction));

            // The same high and low byte scheme as the break time row, with six items.
            HighLowByteComboBoxItem[] cbis = new HighLowByteComboBoxItem[6];
            cbis[0] = new HighLowByteComboBoxItem("2 MHz", 0, 24);
            cbis[1] = new HighLowByteComboBoxItem("1,5 MHz", 0, 32);
            cbis[2] = new HighLowByteComboBoxItem("1 MHz", 0, 48);
            cbis[3] = new HighLowByteComboBoxItem("500 kHz", 0, 96);
            cbis[4] = new HighLowByteComboBoxItem("250 kHz", 0, 192);
            cbis[5] = new HighLowByteComboBoxItem("125 kHz", 1, 128);

            RegisterGridValueProvider(new HighLowByteGridValueProvider(row.Cells[valueIndex], parameterHighByte.DefaultValue, parameterLowByte.DefaultValue, cbis));
            row.Cells[valueIndex].ReadOnly = false;

            RegisterParameter(parameterHighByte, row.Cells[valueIndex]);
            RegisterParameter(parameterLowByte, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the data bits grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">The sub index.</param>
        private void CreateDataBitsGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndex));
            // With the parameter missing, the freshly added row is removed and nothing is
            // registered.
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            // Item values 0 to 3 are labelled 5 to 8 data bits.
            MaskedBitsComboBoxItem[] cbis = new MaskedBitsComboBoxItem[4];
            cbis[0] = new MaskedBitsComboBoxItem("5 " + Resources.Databits, 0);
            cbis[1] = new MaskedBitsComboBoxItem("6 " + Resources.Databits, 1);
            cbis[2] = new MaskedBitsComboBoxItem("7 " + Resources.Databits, 2);
            cbis[3] = new MaskedBitsComboBoxItem("8 " + Resources.Databits, 3);

            // The pair 0, 2 sets this row apart from parity (2, 2), stop bits (4, 2) and flow
            // control (6, 2) on the same parameter.
            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 0, 2, cbis));
            row.Cells[valueIndex].ReadOnly = false;

            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the parity grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">The sub index.</param>
        private void CreateParityGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndex));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            MaskedBitsComboBoxItem[] cbis = new MaskedBitsComboBoxItem[4];
            cbis[0] = new MaskedBitsComboBoxItem(Resources.None, 0);
            cbis[1] = new MaskedBitsComboBoxItem(Resources.Odd, 1);
            cbis[2] = new MaskedBitsComboBoxItem(Resources.Even, 2);
            // The fourth label repeats the Even text with a trailing space, so the two entries'
            // strings differ.
            cbis[3] = new MaskedBitsComboBoxItem(Resources.Even + " ", 3);

            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 2, 2, cbis));
            row.Cells[valueIndex].ReadOnly = false;

            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the stop bits grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">The sub index.</param>
        private void CreateStopBitsGridRow(string rawText, int index, int subIndex)
        {

            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndex));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            // Item values 1 to 3; no entry has value 0.
            MaskedBitsComboBoxItem[] cbis = new MaskedBitsComboBoxItem[3];
            cbis[0] = new MaskedBitsComboBoxItem("1", 1);
            cbis[1] = new MaskedBitsComboBoxItem("1,5", 2);
            cbis[2] = new MaskedBitsComboBoxItem("2", 3);

            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 4, 2, cbis));
            row.Cells[valueIndex].ReadOnly = false;

            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the flow control grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndex">The sub index.</param>
        private void CreateFlowControlGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndex));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            // Item values 0 to 2; no entry has value 3.
            MaskedBitsComboBoxItem[] cbis = new MaskedBitsComboBoxItem[3];
            cbis[0] = new MaskedBitsComboBoxItem(Resources.None, 0);
            cbis[1] = new MaskedBitsComboBoxItem(Resources.Hardware, 1);
            cbis[2] = new MaskedBitsComboBoxItem(Resources.XonXoff, 2);

            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 6, 2, cbis));
            row.Cells[valueIndex].ReadOnly = false;

            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the 'extracted bits value' grid entry
        /// </summary>
        /// <param name="rawText">Text of the entry</param>
        /// <param name="index">Index of the parameter</param>
        /// <param name="subIndexSignalFunction">Subindex of the parameter</param>
        /// <param name="startBitInValue">Start bit position in the original value</param>
        /// <param name="endBitInValue">End bit position in the original value</param>
        /// <returns>row having been created</returns>
        private DataGridViewRow CreateExtractedBitsValueGridRow(string rawText, int index, int subIndexSignalFunction, int startBitInValue, int endBitInValue)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));
            // startBitInValue and endBitInValue go to ExtractedBitsValueProvider unchanged; the
            // callers in this class pass 0 and 15.
            RegisterGridValueProvider(new ExtractedBitsValueProvider(row.Cells[valueIndex], parameter.DefaultValue, startBitInValue, endBitInValue));
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, row.Cells[valueIndex]);

            return row;
        }

        /// <summary>
        /// Extracts the instruction of the grid value provider to the constructore to be called from two places
        /// </summary>
        /// <param name="row">Row to set values</param>
        /// <param name="rawText">Raw text</param>
        /// <param name="parameterValue">Instance of parameter value</param>
        /// <param name="bitMask">Bitmask appleid to the values</param>
        /// <param name="partialByteArray">Instance of array of patial bytes</param>
        /// <param name="readOnly">Readonly flag</param>
        private void CreatePartialByteGridValueProviderGridRow(DataGridViewRow row, string rawText, IParameterValue parameterValue,
            int bitMask, PartialByteComboBoxItem[] partialByteArray, bool readOnly)
        {
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            // The provider gets the parameter value, the mask and the items; readOnly comes from
            // the caller.
            RegisterGridValueProvider(new PartialByteGridValueProvider(row.Cells[valueIndex], parameterValue, bitMask, partialByteArray));
            row.Cells[valueIndex].ReadOnly = readOnly;
            // The parameter is taken from the value object rather than passed in separately.
            RegisterParameter(parameterValue.Parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Creates the multiply content grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="index">The index.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        /// <param name="valueToBeMultiplied">The value to be multiplied.</param>
        /// <param name="unitText">The unit text.</param>
        private void CreateMultiplyContentGridRow(string rawText, int index, int subIndexSignalFunction, double valueToBeMultiplied, string unitText)
        {
            Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index, subIndexSignalFunction));
            // Unlike the four-byte overload, a missing parameter returns here before any row is
            // added.
            if (parameter == null) return;

            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            // The unit text is written straight into the unit cell, which has no provider.
            row.Cells[unitIndex].Value = unitText;
            row.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;

            // The constants 0x0030, 8388607 and 8388607 are passed to
            // MultiplyContentGridvalueProvider as given, the same as in the four-byte overload.
            RegisterGridValueProvider(new MultiplyContentGridvalueProvider(row.Cells[valueIndex], parameter.DefaultValue, valueToBeMultiplied, 0x0030, 8388607, 8388607));
            RegisterParameter(parameter, row.Cells[valueIndex]);

            // Always editable, regardless of the parameter's write access.
            row.Cells[valueIndex].ReadOnly = false;
        }

        /// <summary>
        /// Creates the multiply content grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="byte0">The byte0.</param>
        /// <param name="byte1">The byte1.</param>
        /// <param name="byte2">The byte2.</param>
        /// <param name="byte3">The byte3.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        /// <param name="factor">The factor.</param>
        /// <param name="unitText">The unit text.</param>
        private void CreateMultiplyContentGridRow(string rawText, int byte0, int byte1, int byte2, int byte3, int subIndexSignalFunction, double factor, string unitText)
        {
            // The row is added first, and the catch removes it if any lookup or provider
            // construction throws, for example on a null parameter.
            DataGridViewRow row = AddNewRow(grid);

            try
            {
                row.Cells[titleIndex].Value = rawText;
                row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                row.Cells[unitIndex].Value = unitText;
                row.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;

                Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
                IParameter parameter3 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte3, subIndexSignalFunction));
                IParameter parameter2 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte2, subIndexSignalFunction));
                IParameter parameter1 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte1, subIndexSignalFunction));
                IParameter parameter0 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte0, subIndexSignalFunction));

                // factor is handed to FourByteToWordMultiplyGridValueProvider together with the
                // four byte values, highest first.
                RegisterGridValueProvider(new FourByteToWordMultiplyGridValueProvider(row.Cells[valueIndex], parameter3.DefaultValue,
                    parameter2.DefaultValue, parameter1.DefaultValue, parameter0.DefaultValue, factor, 0x0030, 8388607, 8388607));
                row.Cells[valueIndex].ReadOnly = false;

                RegisterParameter(parameter3, row.Cells[valueIndex]);
                RegisterParameter(parameter2, row.Cells[valueIndex]);
                RegisterParameter(parameter1, row.Cells[valueIndex]);
                RegisterParameter(parameter0, row.Cells[valueIndex]);
            }
            catch (Exception)
            {
                grid.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Creates the subtract content grid row.
        /// </summary>
        /// <param name="rawText">The raw text.</param>
        /// <param name="byte0">The byte0.</param>
        /// <param name="byte1">The byte1.</param>
        /// <param name="byte2">The byte2.</param>
        /// <param name="byte3">The byte3.</param>
        /// <param name="index5620">The index5620.</param>
        /// <param name="subIndexSignalFunction">The sub index signal function.</param>
        /// <param name="subIndex5620">The sub index5620.</param>
        /// <param name="unitText">The unit text.</param>
        private void CreateSubtractContentGridRow(string rawText, int byte0, int byte1, int byte2, int byte3, int index5620, int subIndexSignalFunction, int subIndex5620, string unitText)
        {
            DataGridViewRow row = AddNewRow(grid);

            try
            {
                row.Cells[titleIndex].Value = rawText;
                row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                row.Cells[unitIndex].Value = unitText;
                row.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;

                Lanrovel.Model.Device.IDevice device = DeviceModuleManager.GetDevice(module);
                // The extra parameter at index5620 and subIndex5620 joins the four configuration
                // bytes; all five are registered on the value cell.
                IParameter parameter565620 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(index5620, subIndex5620));

                IParameter parameter3 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte3, subIndexSignalFunction));
                IParameter parameter2 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte2, subIndexSignalFunction));
                IParameter parameter1 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte1, subIndexSignalFunction));
                IParameter parameter0 = ParameterManager.GetParameter(device, new Lanrovel.Model.Parameter.IndexId(byte0, subIndexSignalFunction));

                RegisterGridValueProvider(new SubtractContentGridValueProvider(row.Cells[valueIndex],
                    parameter3.DefaultValue, parameter2.DefaultValue, parameter1.DefaultValue,
                    parameter0.DefaultValue, parameter565620.DefaultValue, 1f, 8388607));
                // Always read-only.
                row.Cells[valueIndex].ReadOnly = true;

                RegisterParameter(parameter565620, row.Cells[valueIndex]);
                RegisterParameter(parameter3, row.Cells[valueIndex]);
                RegisterParameter(parameter2, row.Cells[valueIndex]);
                RegisterParameter(parameter1, row.Cells[valueIndex]);
                RegisterParameter(parameter0, row.Cells[valueIndex]);
            }
            catch (Exception)
            {
                grid.Rows.Remove(row);
            }
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Disposes the ModuleGridControl.
        /// </summary>
        /// <param name="disposing">Indicates whether the control is disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The bookkeeping lists and module are cleared in this branch, so no cell,
                // provider or parameter references remain held by them.
                components.Dispose();
                subscribedParameters.Clear();
                cellsByParameter.Clear();
                gridValueProviders.Clear();
                module = null;
            }
            // Base disposal runs whether or not the branch above ran.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls of the ModuleGridControl.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleGridControl));
            this.grid = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AllowUserToResizeRows = false;
            this.grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.ColumnHeadersVisible = false;
            resources.ApplyResources(this.grid, "grid");
            this.grid.EnableHeadersVisualStyles = false;
            this.grid.MultiSelect = false;
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grid.ShowCellErrors = false;
            this.grid.ShowEditingIcon = false;
            this.grid.ShowRowErrors = false;
            this.grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.CellBeginEdit);
            this.grid.CellClick += new DataGridViewCellEventHandler(this.grid_CellClick);
            this.grid.CellEndEdit += new DataGridViewCellEventHandler(this.grid_CellEndEdit);
            this.grid.CellLeave += new DataGridViewCellEventHandler(this.grid_CellLeave);
            this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
            this.grid.PreviewKeyDown += new PreviewKeyDownEventHandler(this.grid_PreviewKeyDown);
            this.grid.MouseDown += new MouseEventHandler(this.grid_MouseDown);
            // 
            // ModuleGridControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.grid);
            this.Name = "ModuleGridControl";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
