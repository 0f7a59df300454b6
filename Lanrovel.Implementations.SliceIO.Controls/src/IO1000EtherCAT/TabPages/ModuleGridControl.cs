/*
 * Builds a three-column parameter grid (title, value, unit) for one slice I/O device module and
 * keeps its value cells in step with the device's parameters. InitTabControl resolves the module,
 * the description of the device hosting it and an IModuleDataAccess strategy. CreateGrid then
 * picks one row builder by module kind or specific module type; each builder looks parameters up
 * by an index derived from the slot offset plus a subindex. Each value cell a builder fills is
 * bound to an IGridValueProvider in gridValueProviders and mapped from its parameter in
 * cellsByParameter, and these two collections route parameter notifications, edit events and
 * online/offline switches back to the right cells. After building, UpdateParameterSubscription
 * subscribes the parameters found in the grid rows, Notify pushes results into the providers, and
 * SetOffline unsubscribes them all and marks every provider offline.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Implementations.SliceIO.Controls.Common;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Services.Parameter;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Services.Action;
using Lanrovel.Strategies.Device;
using Lanrovel.Strategies.SliceIO;
using Unity;

#endregion

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    ///     Represents a tab control showing the module configuration for modules.
    /// </summary>
    [HelpContextType(HelpTargetContext.Dialog)]
    [HelpDialogReferenceName("HI_00000027")] // SliceModuleParameter
    public class ModuleGridControl : BasicDialogHelpControl, IAddInControl, IParameterSubscriber, IModuleGridControl
    {
        #region Fields

        /// <summary>
        ///     Holds the cell per parameter dictionary.
        /// </summary>
        private readonly Dictionary<IParameter, List<DataGridViewCell>> cellsByParameter =
            new Dictionary<IParameter, List<DataGridViewCell>>(511);

        /// <summary>
        ///     Last focused IGridValueProvider
        /// </summary>
        private IGridValueProvider currentProvider;

        /// <summary>
        ///     Holds the grid value providers.
        /// </summary>
        private readonly List<IGridValueProvider> gridValueProviders = new List<IGridValueProvider>();

        /// <summary>
        ///     Holds the relevant grid column index for titles.
        /// </summary>
        private int titleIndex;

        /// <summary>
        ///     Holds the relevant grid column index for units.
        /// </summary>
        private int unitIndex;

        /// <summary>
        ///     Holds the module data access strategy.
        /// </summary>
        private IModuleDataAccess moduleDataAccessStrategy;

        /// <summary>
        ///     Holds the subscribed parameters
        /// </summary>
        private readonly List<IParameter> subscribedParameters = new List<IParameter>();

        /// <summary>
        ///     Holds the relevant grid column for titles.
        /// </summary>
        private DataGridViewTextBoxColumn titleColumn;

        /// <summary>
        ///     Holds the slice module.
        /// </summary>
        private IDeviceModule module;

        /// <summary>
        ///     Holds the relevant grid column for units.
        /// </summary>
        private DataGridViewTextBoxColumn unitColumn;

        /// <summary>
        ///     Holds the relevant grid column index for values.
        /// </summary>
        private int valueIndex;

        /// <summary>
        ///     Holds the relevant grid column for values.
        /// </summary>
        private DataGridViewTextBoxColumn valueColumn;

        /// <summary>
        ///     Holds the components of this control.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Checks whether the encoded type belongs to a module with a specific channel configuration.
        /// </summary>
        /// <param name="encodedType">The encoded type of the module.</param>
        private delegate bool CheckEncodedType(string encodedType);

        #endregion

        #region EnDis

        /// <summary>
        ///     Gets or sets the unity DescriptionManager
        /// </summary>
        [Dependency]
        public IDescriptionManager DescriptionManager { get; set; }

        /// <summary>
        ///     Gets or sets the unity Strategymanager
        /// </summary>
        [Dependency]
        public IDeviceStrategyManager DeviceStrategyManager { get; set; }

        /// <summary>
        ///     Gets or sets the unity DeviceModuleManager
        /// </summary>
        [Dependency]
        public IDeviceModuleManager DeviceModuleManager { get; set; }

        /// <summary>
        ///     Gets or sets the unity ParameterManager
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }

        /// <summary>
        ///     Gets or sets the unity ConnectionManager
        /// </summary>
        [Dependency]
        public IConnectionManager ConnectionManager { get; set; }

        /// <summary>
        ///     Gets or sets the unity ActionManager
        /// </summary>
        [Dependency]
        public IActionManager ActionManager { get; set; }

        #endregion
        
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ModuleGridControl" /> class.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Reviewed. Suppression is OK here.")]
        public ModuleGridControl()
        {
            // Services are injected only when the system manager is initialized; otherwise every
            // [Dependency] property stays null, and UpdateParameterSubscription's null check on
            // ParameterManager then makes it return without subscribing anything.
            if (Engineering.SystemManager.IsInitialized)
            {
                Engineering.SystemManager.InjectServices(this);
            }

            // InitializeComponent creates the grid field and hooks the edit, key and mouse
            // handlers, so it must run before any builder or handler touches grid.
            InitializeComponent();
        }

        #endregion

        #region IModuleGridControl Members

        #region Public / Protected / Internal Properties

        /// <summary>
        ///     Gets the add in text of this add in.
        /// </summary>
        public string AddInText
        {
            get { return Resources.ModuleConfiguration; }
        }

        /// <summary>
        ///     Gets the control of this add in.
        /// </summary>
        public Control AddInControl
        {
            get { return this; }
        }

        /// <summary>
        ///     Gets the description of this add in.
        /// </summary>
        public IAddInControlDescription AddInControlDescription { get; set; }

        /// <summary>
        ///     Indicates if the license is required for this control.
        /// </summary>
        public bool LicenceRequired
        {
            // No licence check is requested for this add-in control; the property always returns
            // false.
            get { return false; }
        }

        #endregion

        #region Public / Protected / Internal Methods

        /// <summary>
        ///     Executed when the tab control is shown.
        /// </summary>
        public void OnShowAddInControl()
        {
            // Showing the tab only re-renders every registered provider's cell from the value it
            // already holds; subscriptions are not changed here, that happens in CreateGrid,
            // SetOnline and SetOffline.
            UpdateCells();
        }

        /// <summary>
        ///     Executed when the tab control is hidden.
        /// </summary>
        public void OnHideAddInControl()
        {
        }

        #endregion

        #endregion

        #region Public / Protected / Internal Methods

        /// <summary>
        ///     Initializes this ModuleGridControl.
        /// </summary>
        /// <param name="context">The device module.</param>
        public void InitTabControl(object context)
        {
            // Any context that is not an IDeviceModule leaves the control empty: module stays
            // null, no strategy is resolved, no columns or rows are built and nothing is
            // subscribed.
            module = context as IDeviceModule;
            if (module == null)
            {
                return;
            }

			// The help provider is resolved per module, so the dialog help follows the module
			// shown in this control rather than the generic reference named in the class
			// attributes.
			IHelpProviderFactory factory = Engineering.SystemManager.GetService<IHelpProviderFactory>();
			HelpProvider = factory.GetDeviceModuleHelpProvider(module);

            // The device that hosts the module is looked up first because the description, and
            // with it the data access strategy, is chosen per device and not per module.
            IDevice device = DeviceModuleManager.GetDevice(module);

            // our device description of the module in the config
            IDeviceDescription deviceDescription = DescriptionManager.GetDescription(device);

            // our module strategy
            moduleDataAccessStrategy = GetModuleDataAccessStrategy(deviceDescription);

            // CreateGrid reads both module and moduleDataAccessStrategy, so it has to follow the
            // two assignments above; calling it with either one unset would fail on the first
            // strategy call.
            CreateGrid();
        }
        #endregion

        #region Non-Public Methods

        /// <summary>
        /// Asks the device strategy manager for the IModuleDataAccess implementation registered for
        /// the given device description; CreateGrid and the channel builders call into the returned
        /// object directly.
        /// </summary>
        private IModuleDataAccess GetModuleDataAccessStrategy(IDeviceDescription deviceDescription)
        {
            return DeviceStrategyManager.GetStrategy<IModuleDataAccess>(deviceDescription);
        }

        /// <summary>
        ///     Creates the columns for the grid.
        /// </summary>
        /// <param name="dataGridView">The grid to be used.</param>
        private void CreateColumns(DataGridView dataGridView)
        {
			// The title column is read-only with a fixed width of 220 and no auto sizing, so long
			// captions are clipped rather than widening the grid.
			titleColumn = new DataGridViewTextBoxColumn
			{
				Name = Resources.Title,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				ReadOnly = true,
				Width = 220
			};
			// Columns.Add returns the position of the new column; the stored titleIndex,
			// valueIndex and unitIndex are what every builder uses to address cells, so on an
			// empty column collection these three calls give 0, 1 and 2.
			titleIndex = dataGridView.Columns.Add(titleColumn);

			// The value column is the only one not marked read-only, and it is not sortable so
			// that headlines, free lines and their value rows keep the order in which the builders
			// added them.
			valueColumn = new ParameterValueColumn
			{
				Name = Resources.Value,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				ReadOnly = false,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				Width = 250
			};
			// valueIndex addresses the cell each IGridValueProvider is bound to and the column
			// grid_PreviewKeyDown and grid_KeyDown check before starting an edit.
			valueIndex = dataGridView.Columns.Add(valueColumn);

			unitColumn = new DataGridViewTextBoxColumn
			{
				Name = Resources.Unit,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				ReadOnly = true,
				Width = 150
			};
			// The unit column is created for every module, and each builder then sets
			// unitColumn.Visible depending on whether its rows carry units.
			unitIndex = dataGridView.Columns.Add(unitColumn);
		}

        /// <summary>
        ///     Creates the grid.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Reviewed. Suppression is OK here.")]
        private void CreateGrid()
        {
            // BeginInit/EndInit wrap the whole rebuild, and EndInit sits in a finally block so the
            // grid leaves initialization mode even when a builder throws; in that case the
            // exception still propagates and the subscription after the finally block is skipped.
            ISupportInitialize supportInitialize = grid;
            supportInitialize.BeginInit();
            try
            {
                // remove grid rows
                grid.Rows.Clear();

                // create grid columns
                CreateColumns(grid);

                // The tests run in a fixed order and the first match wins: digital, analog,
                // counter, then the specific module types. A digital or analog module that is
                // neither input nor output, or a module matching no test, gets only the empty
                // columns.
                if (moduleDataAccessStrategy.IsDigital(module))
                {
                    if (moduleDataAccessStrategy.IsInput(module))
                    {
                        // digital input
                        CreateDigitalInputGrid();
                    }
                    else if (moduleDataAccessStrategy.IsOutput(module))
                    {
                        // digital output
                        CreateDigitalOutputGrid();
                    }
                }
                else if (moduleDataAccessStrategy.IsAnalog(module))
                {
                    // The analog branch mirrors the digital one; input is tested before output, so
                    // a module reporting both is built as an input grid.
                    if (moduleDataAccessStrategy.IsInput(module))
                    {
                        // analog input
                        CreateAnalogInputGrid();
                    }
                    else if (moduleDataAccessStrategy.IsOutput(module))
                    {
                        // analog output
                        CreateAnalogOutputGrid();
                    }
                }
                else if (moduleDataAccessStrategy.IsCounter(module))
                {
                    // all counter modules
                    CreateCounterGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(
                    module,
                    SliceIOModuleType.Epm_S620))
                {
                    // PWM
                    CreateEpmS620ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(
                    module,
                    SliceIOModuleType.Epm_S310))
                {
                    // digital relay module
                    CreateEpmS310ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(
                    module,
                    SliceIOModuleType.Epm_S207))
                {
                    // digital relay module
                    CreateEpmS207ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(
                    module,
                    SliceIOModuleType.Epm_S604))
                {
                    // SSI
                    CreateEpmS604ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(
                    module,
                    SliceIOModuleType.Epm_S640))
                {
                    // RS232
                    CreateEpmS640ModuleGrid();
                }
                else if (moduleDataAccessStrategy.IsSpecifiedModule(
                    module,
                    SliceIOModuleType.Epm_S650))
                {
                    // RS485
                    CreateEpmS650ModuleGrid();
                }

                // update cells
                UpdateCells();
            }
            finally
            {
                // UpdateCells has already rendered every provider inside the try block;
                // UpdateParameterSubscription runs after EndInit so GetParametersInView scans the
                // finished rows.
                supportInitialize.EndInit();
            }

            // subscribe the parameters
            UpdateParameterSubscription();
        }

        /// <summary>
        ///     Creates a grid headline.
        /// </summary>
        /// <param name="headline">The headline.</param>
        private void CreateGridHeadline(string headline)
        {
            // A headline row has an empty value cell and shows the unit caption in its unit cell;
            // it has no provider and no parameter, so GetValueProvider returns null for its cells
            // and no edit or update ever reaches them.
            DataGridViewRow gridRow = AddNewRow(grid);
            gridRow.Cells[titleIndex].Value = headline;
            gridRow.Cells[titleIndex].Style.BackColor = HeadLineBackColor;
            gridRow.Cells[valueIndex].Style.BackColor = HeadLineBackColor;
            // The unit caption is written even when the builder has hidden the unit column; it is
            // then simply not shown.
            gridRow.Cells[unitIndex].Value = Resources.Unit;
            gridRow.Cells[unitIndex].Style.BackColor = HeadLineBackColor;
            // All three cells are read-only so the key handlers, which test ReadOnly before
            // calling BeginEdit, never open an editor on a headline.
            gridRow.Cells[titleIndex].ReadOnly = true;
            gridRow.Cells[valueIndex].ReadOnly = true;
            gridRow.Cells[unitIndex].ReadOnly = true;
        }

        /// <summary>
        ///     Creates a channel headline.
        /// </summary>
        /// <param name="headline">The headline.</param>
        private void CreateChannelHeadline(string headline)
        {
            // A channel headline differs from the grid headline by its lighter read-only color and
            // by clearing the unit cell instead of showing the unit caption.
            DataGridViewRow gridRow = AddNewRow(grid);
            gridRow.Cells[titleIndex].Value = headline;
            gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            gridRow.Cells[valueIndex].Value = string.Empty;
            gridRow.Cells[valueIndex].Style.BackColor = OfflineReadonlyBackColor;
            gridRow.Cells[unitIndex].Value = string.Empty;
            gridRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
            gridRow.Cells[titleIndex].ReadOnly = true;
            gridRow.Cells[valueIndex].ReadOnly = true;
            gridRow.Cells[unitIndex].ReadOnly = true;
        }

        /// <summary>
        ///     Creates a free line.
        /// </summary>
        private void CreateFreeLine()
        {
            // A free line is a read-only spacer; its cells keep the empty strings AddNewRow wrote
            // and it is never registered with any parameter or provider.
            DataGridViewRow gridRow = AddNewRow(grid);
            gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            gridRow.Cells[valueIndex].Style.BackColor = OfflineReadonlyBackColor;
            gridRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
            gridRow.Cells[titleIndex].ReadOnly = true;
            gridRow.Cells[valueIndex].ReadOnly = true;
            gridRow.Cells[unitIndex].ReadOnly = true;
        }

        /// <summary>
        ///     Adds a new row to the grid.
        /// </summary>
        /// <param name="gridView">The grid view.</param>
        /// <returns>A <see cref="DataGridViewRow" /> object.</returns>
        private static DataGridViewRow AddNewRow(DataGridView gridView)
        {
            // Rows.Add returns the position of the new row; one empty string is passed per column
            // created by CreateColumns, and the row is read back by that position so callers can
            // style its cells.
            int index = gridView.Rows.Add("", "", "");
            return gridView.Rows[index];
        }

        /// <summary>
        ///     Creates the grid for the digital input module.
        /// </summary>
        private void CreateDigitalInputGrid()
        {
            // hide the unit column
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;

            // create title row
            CreateGridHeadline(Resources.DigitalInput);

            // go through all channels
            for (int i = 1; i <= moduleDataAccessStrategy.GetNumberOfChannels(module); i++)
            {
                // new free line
                CreateFreeLine();

                // create channel header
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DigitalInput, i));

                // get device the slice module is connected to
                IDevice device = DeviceModuleManager.GetDevice(module);

                // get parameters
                IParameter parameterInputDigital = ParameterManager.GetParameter(
                    device,
                    new IndexId(24576 + slotOffset - 1, i));

                // create grid row
                if (parameterInputDigital != null)
                {
                    // create grid row
                    DataGridViewRow gridRow = AddNewRow(grid);
                    // Free line and channel headline are added before the parameter lookup, so a
                    // channel whose parameter is missing still shows its headline with no state
                    // row under it.
                    gridRow.Cells[titleIndex].Value = Resources.ChannelState;
                    gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    // The parameter is found at index 24576 + slotOffset - 1 with the channel
                    // number as subindex; with slotOffset 2, channel 3 reads IndexId(24577, 3).
                    // The provider shows bit 0 of that value as the bool texts "False" or "True".
                    RegisterGridValueProvider(
                        new BitGridValueProvider(
                            gridRow.Cells[valueIndex],
                            parameterInputDigital.DefaultValue,
                            0,
                            false.ToString(),
                            true.ToString()));
                    // Input states are always read-only here, whatever the parameter's attributes
                    // say, unlike the output grid below which follows write access.
                    gridRow.Cells[valueIndex].ReadOnly = true;
                    // RegisterParameter maps the parameter to this value cell so that Notify and
                    // UpdateParameterCells can reach the provider bound to the cell.
                    RegisterParameter(parameterInputDigital, gridRow.Cells[valueIndex]);
                }
            }
        }

        /// <summary>
        ///     Creates the grid for the digital output module.
        /// </summary>
        private void CreateDigitalOutputGrid()
        {
            // hide the unit column
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;

            // create title row
            CreateGridHeadline(Resources.DigitalOutput);

            // go through all channels
            for (int i = 1; i <= moduleDataAccessStrategy.GetNumberOfChannels(module); i++)
            {
                // new free line
                CreateFreeLine();

                // create channel header
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DigitalOutput, i));

                // get device the slice module is connected to
                IDevice device = DeviceModuleManager.GetDevice(module);

                // get parameters
                IParameter parameterOutputDigital = ParameterManager.GetParameter(
                    device,
                    new IndexId(28672 + slotOffset - 1, i));

                // create grid row
                if (parameterOutputDigital != null)
                {
                    // Outputs use base index 28672 instead of 24576 with the same slot arithmetic
                    // and channel subindex; slotOffset 1, channel 4 reads IndexId(28672, 4).
                    DataGridViewRow gridRow = AddNewRow(grid);
                    gridRow.Cells[titleIndex].Value = Resources.ChannelState;
                    gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    // As for inputs, only bit 0 of the parameter value is shown as "False" or
                    // "True".
                    RegisterGridValueProvider(new BitGridValueProvider(
                        gridRow.Cells[valueIndex],
                        parameterOutputDigital.DefaultValue,
                        0,
                        false.ToString(),
                        true.ToString()));
                    // The state cell is editable only when the parameter's attributes grant write
                    // access.
                    gridRow.Cells[valueIndex].ReadOnly =
                        !ParameterAttributesExtensions.HasWriteAccess(parameterOutputDigital.Attributes);
                    // Registering after the ReadOnly decision has no dependency on it; the order
                    // only matters in that the provider must exist before the parameter refresh
                    // can find it through the cell.
                    RegisterParameter(parameterOutputDigital, gridRow.Cells[valueIndex]);
                }
            }
        }

        /// <summary>
        ///     Creates the grid for the analog input module.
        /// </summary>
        private void CreateAnalogInputGrid()
        {
            // show the unit column
            unitColumn.Visible = true;

            // some shorter version of variables
            string digitalInputString = Resources.AnalogInput;
            // The analog input builder uses the module's own description (not the device's)
            // because it needs the module identity's encoded type to choose the subindex layout.
            IDeviceModuleDescription moduleDescription = DescriptionManager.GetDescription(module);

            // The channel count is read once here, unlike the digital builders which ask the
            // strategy on every loop pass.
            int numberofChannels = moduleDataAccessStrategy.GetNumberOfChannels(module);
            // The slot supplies the offset that, together with a base index, forms every parameter
            // index of this module.
            ISlot slot = DeviceModuleManager.GetSlot(module);

            // all required vars...
            string encodedType = moduleDescription.Identity.EncodedType;
            // slotOffset - 1 is added to each base index, so the first slot (offset 1) uses the
            // base index unchanged.
            int slotOffset = slot.Offset;
            // i is the subindex of the signal function parameter at index 12544 + slotOffset - 1,
            // and is advanced per channel separately from the channel number j.
            int i = 1;
            // additional is the per-channel stride for i; 0 means the default stride of 1.
            int additional = 0;

            // create title row
            CreateGridHeadline(digitalInputString);

            // modules with specific channel configuration
            CheckEncodedType isEncodedType340 = x => x.Equals("67507524");
            
            CheckEncodedType isEncodedType341 = x => x.Equals("67310915");

            CheckEncodedType isEncodedType342 = x => x.Equals("67835203");

            CheckEncodedType isEncodedType343 = x => x.Equals("67900739");

            CheckEncodedType isEncodedType740 = x => x.Equals("335942980");

            CheckEncodedType isEncodedType741 = x => x.Equals("335746371");

            CheckEncodedType isEncodedType742 = x => x.Equals("336336195");

            CheckEncodedType isEncodedType743 = x => x.Equals("336270659");

            // The eight predicates compare the encoded type against fixed strings; matching any of
            // them selects the stride layout handled below. CheckEncodedType is only used for this
            // array.
            CheckEncodedType[] isIO1111 =
            {
                isEncodedType340,
                isEncodedType341,
                isEncodedType342,
                isEncodedType343,
                isEncodedType740,
                isEncodedType741,
                isEncodedType742,
                isEncodedType743
            };

            // For matching types the signal function subindex starts at 5 and steps by 4. For a
            // type in the array but not in the switch, channels 1, 2 and 3 read subindexes 5, 9
            // and 13; for non-matching types i starts at 1 and steps by 1, so channel j reads
            // subindex j.
            if (isIO1111.Any(x => x(encodedType)))
            {
                i = 5;
                additional = 4;

                // The switch re-reads the same EncodedType as encodedType above; only four of the
                // eight matched strings have a case, the other four keep i at 5 and add no
                // configuration rows.
                switch (moduleDescription.Identity.EncodedType)
                {
                    // This case adds one configuration row at subindex 5 and then moves i to 7, so
                    // its channels read signal functions at 7, 11 and 15.
                    case "67507524":

                        CreateFreeLine();

                        // create channel header
                        CreateChannelHeadline(Resources.ModuleConfiguration);

                        // CreateModuleConfigurationRow adds nothing when the parameter does not
                        // exist, so a missing parameter leaves only the configuration headline.
                        CreateModuleConfigurationRow(Resources.ModuleUnitTemp, 12544 + slotOffset - 1, i);
                        i = i + 2;

                        break;
                
                    // This case adds two configuration rows at subindexes 5 and 6, then shifts i
                    // to 7 so channel 1 reads its signal function after them.
                    case "67310915":

                        CreateFreeLine();

                        // create channel header
                        CreateChannelHeadline(Resources.ModuleConfiguration);

                        CreateModuleConfigurationRow(Resources.ModuleUnitTemp, 12544 + slotOffset - 1, i);

                        CreateModuleConfigurationRow(Resources.ModuleFilter, 12544 + slotOffset - 1, i + 1);

                        i = i + 2;

                        break;

                    // No configuration rows are added for this type; i is only shifted to 7,
                    // leaving subindexes 5 and 6 unused by this grid.
                    case "335942980":

                        i = i + 2;

                        break;

                    // Only the filter row is shown, at subindex i + 1 = 6; subindex 5 gets no row,
                    // and i again ends at 7.
                    case "335746371":

                        // new free line
                        CreateFreeLine();

                        // create channel header
                        CreateChannelHeadline(Resources.ModuleConfiguration);

                        // create grid row
                        CreateModuleConfigurationRow(Resources.ModuleFilter, 12544 + slotOffset - 1, i + 1);

                        i = i + 2;

                        break;
                }
            }

            // j is the channel number and the process data subindex, while i is the configuration
            // subindex; the two run at different strides in the stride layout.
            for (int j = 1; j <= numberofChannels; j++)
            {
                // new free line
                CreateFreeLine();

                // create channel header
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", digitalInputString, j));

                // get device the slice module is connected to
                IDevice device = DeviceModuleManager.GetDevice(module);

                // get parameters
                IParameter parameterSFunction = ParameterManager.GetParameter(
                    device,
                    new IndexId(12544 + slotOffset - 1, i));

                // The measured value comes from index 24576 + slotOffset - 1 at subindex j, so it
                // follows the channel number even when the signal function subindex jumps by 4.
                IParameter parameterInputAnalog = ParameterManager.GetParameter(
                    device,
                    new IndexId(24576 + slotOffset - 1, j));

                // create grid row
                if (parameterInputAnalog != null && parameterSFunction != null)
                {
                    // create grid row
                    DataGridViewRow gridRow = AddNewRow(grid);
                    // This row is only built when both the value and the signal function parameter
                    // exist, because the value provider and the unit provider both need the signal
                    // function value.
                    gridRow.Cells[titleIndex].Value = Resources.ChannelState;
                    gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

                    // unit column columns
                    RegisterGridValueProvider(
                        new AnalogValueGridValueProvider(
                            gridRow.Cells[valueIndex],
                            parameterInputAnalog.DefaultValue,
                            parameterSFunction.DefaultValue));
                    gridRow.Cells[valueIndex].ReadOnly =
                        !ParameterAttributesExtensions.HasWriteAccess(parameterInputAnalog.Attributes);
                    // The parameter is stored in the cell's Tag in addition to the
                    // cellsByParameter registration.
                    gridRow.Cells[valueIndex].Tag = parameterInputAnalog;
                    RegisterParameter(parameterInputAnalog, gridRow.Cells[valueIndex]);

                    RegisterGridValueProvider(
                        new AnalogChannelUnitGridValueProvider(
                            gridRow.Cells[unitIndex],
                            parameterSFunction.DefaultValue));
                    // The unit cell is always read-only; it only shows the unit derived from the
                    // signal function.
                    gridRow.Cells[unitIndex].ReadOnly = true;
                    gridRow.Cells[unitIndex].Tag = parameterSFunction;
                    gridRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    // The signal function parameter is registered under the unit cell here and
                    // again under the signal function row's value cell below, so cellsByParameter
                    // holds two cells for it and a notification refreshes both.
                    RegisterParameter(parameterSFunction, gridRow.Cells[unitIndex]);
                }

                // This is the same IndexId as parameterSFunction; it is fetched again so the
                // signal function row appears even when the channel value parameter is missing.
                IParameter parameterSignalFunction = ParameterManager.GetParameter(
                    device,
                    new IndexId(12544 + slotOffset - 1, i));
                if (parameterSignalFunction != null)
                {
                    DataGridViewRow gridRow = AddNewRow(grid);
                    gridRow.Cells[titleIndex].Value = Resources.SignalFunction;
                    gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    gridRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(new DefaultGridValueProvider(
                        gridRow.Cells[valueIndex],
                        parameterSignalFunction.DefaultValue));
                    // The signal function row is the editable counterpart of the unit cell above;
                    // whether it can be edited follows the parameter's write access.
                    gridRow.Cells[valueIndex].ReadOnly =
                        !ParameterAttributesExtensions.HasWriteAccess(parameterSignalFunction.Attributes);
                    gridRow.Cells[valueIndex].Tag = parameterSignalFunction;
                    RegisterParameter(parameterSignalFunction, gridRow.Cells[valueIndex]);
                }

                // With the stride layout i advances by 4 per channel, otherwise by 1; for example
                // i = 7 gives 7, 11, 15 for channels 1 to 3.
                if (additional != 0)
                {
                    i += additional;
                }
                else
                {
                    i++;
                }

            }
        }

        /// <summary>
        ///     Creates the grid for the analog output module.
        /// </summary>
        private void CreateAnalogOutputGrid()
        {
            // show the unit column
            unitColumn.Visible = true;

            // some shorter version of variables
            string digitalOutputString = Resources.AnalogOutput;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;

            // create title row
            CreateGridHeadline(digitalOutputString);

            // set the subindex for the signal function
            int subIndexSignalFunction = 3;

            // go through all channels
            IDevice device = DeviceModuleManager.GetDevice(module);
            // The channel value uses subindex i at index 28672 + slotOffset - 1, while the signal
            // function for that channel uses subindexSignalFunction, which starts at 3: channel 1
            // reads subindex 3, channel 2 reads 4, and so on.
            for (int i = 1; i <= moduleDataAccessStrategy.GetNumberOfChannels(module); i++)
            {
                // new free line
                CreateFreeLine();

                // create channel header
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", digitalOutputString, i));

                // get parameters
                IParameter parameterOutput = ParameterManager.GetParameter(
                    device,
                    new IndexId(28672 + slotOffset - 1, i));

                // Both the output value and its signal function must exist for the combined
                // value/unit row, as in the analog input builder.
                IParameter parameterSFunction = ParameterManager.GetParameter(
                    device,
                    new IndexId(12544 + slotOffset - 1, subIndexSignalFunction));

                // create grid rows
                if (parameterOutput != null && parameterSFunction != null)
                {
                    // create grid row
                    DataGridViewRow gridRow = AddNewRow(grid);
                    gridRow.Cells[titleIndex].Value = Resources.ChannelState;
                    gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    // The value provider gets the output parameter's default value plus the signal
                    // function value; the unit provider in the same row reads only the signal
                    // function.
                    RegisterGridValueProvider(
                        new AnalogValueGridValueProvider(
                            gridRow.Cells[valueIndex],
                            parameterOutput.DefaultValue,
                            parameterSFunction.DefaultValue));
                    gridRow.Cells[valueIndex].ReadOnly =
                        !ParameterAttributesExtensions.HasWriteAccess(parameterOutput.Attributes);
                    gridRow.Cells[valueIndex].Tag = parameterOutput;
                    RegisterParameter(parameterOutput, gridRow.Cells[valueIndex]);

                    RegisterGridValueProvider(
                        new AnalogChannelUnitGridValueProvider(
                            gridRow.Cells[unitIndex],
                            parameterSFunction.DefaultValue));
                    // The unit cell is read-only and tagged with the signal function, which is
                    // also registered under the signal function row's value cell, giving that
                    // parameter two cells.
                    gridRow.Cells[unitIndex].ReadOnly = true;
                    gridRow.Cells[unitIndex].Tag = parameterSFunction;
                    gridRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterParameter(parameterSFunction, gridRow.Cells[unitIndex]);
                }

                // The same parameter as parameterSFunction is fetched again, so the editable
                // signal function row is added even if the output value parameter is missing.
                IParameter parameterSignalFunction = ParameterManager.GetParameter(
                    device,
                    new IndexId(12544 + slotOffset - 1, subIndexSignalFunction));

                if (parameterSignalFunction != null)
                {
                    // create grid row
                    DataGridViewRow gridRow = AddNewRow(grid);
                    gridRow.Cells[titleIndex].Value = Resources.SignalFunction;
                    gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                    gridRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                    RegisterGridValueProvider(new DefaultGridValueProvider(
                        gridRow.Cells[valueIndex],
                        parameterSignalFunction.DefaultValue));
                    // Write access decides whether the signal function value can be edited.
                    gridRow.Cells[valueIndex].ReadOnly =
                        !ParameterAttributesExtensions.HasWriteAccess(parameterSignalFunction.Attributes);
                    gridRow.Cells[valueIndex].Tag = parameterSignalFunction;
                    RegisterParameter(parameterSignalFunction, gridRow.Cells[valueIndex]);
                }

                // increase the parameter subindex
                subIndexSignalFunction++;
            }
        }

        /// <summary>
        ///     Creates the general gid rows.
        /// </summary>
        /// <param name="rowTitle">Title including column size</param>
        /// <param name="index">Parameter index</param>
        /// <param name="subIndex">Parameter Subindex</param>
        private void CreateModuleConfigurationRow(string rowTitle, int index, int subIndex)
        {
            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            // The parameter is looked up before any row is created, so nothing needs to be removed
            // when it is missing.
            IParameter paramter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));

            if (paramter != null)
            {
                // create grid row
                DataGridViewRow gridRow = AddNewRow(grid);
                // Configuration rows leave the unit cell empty but give it the read-only color so
                // it matches the title cell.
                gridRow.Cells[titleIndex].Value = rowTitle;
                gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                gridRow.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;
                RegisterGridValueProvider(new DefaultGridValueProvider(
                    gridRow.Cells[valueIndex],
                    paramter.DefaultValue));
                // The value cell is editable only with write access; the parameter is also kept in
                // the Tag for later lookup from the cell.
                gridRow.Cells[valueIndex].ReadOnly =
                    !ParameterAttributesExtensions.HasWriteAccess(paramter.Attributes);
                gridRow.Cells[valueIndex].Tag = paramter;
                RegisterParameter(paramter, gridRow.Cells[valueIndex]);
            }
        }

        /// <summary>
        ///     Registers a grid value provider.
        /// </summary>
        /// <param name="gridValueProvider">The grid value provider.</param>
        private void RegisterGridValueProvider(IGridValueProvider gridValueProvider)
        {
            // Null providers are ignored, and a provider already in the list (by List.Contains) is
            // not added twice; the list order is registration order, which is the order
            // UpdateCells renders in.
            if (gridValueProvider == null)
            {
                return;
            }

            if (gridValueProviders.Contains(gridValueProvider))
            {
                return;
            }

            gridValueProviders.Add(gridValueProvider);
        }

        /// <summary>
        ///     Gets the grid value provider for the given cell.
        /// </summary>
        /// <param name="cell">The data grid view cell.</param>
        /// <returns>A <see cref="IGridValueProvider" /> object.</returns>
        private IGridValueProvider GetValueProvider(DataGridViewCell cell)
        {
            // Linear search for the first provider bound to this exact cell; headline, channel
            // headline and free line cells have no provider, so the result is null for them and
            // callers must check it.
            return gridValueProviders.Where(gvp => gvp.Cell == cell).FirstOrDefault();
        }

        /// <summary>
        ///     Gets the cell for the given parameter.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>A <see cref="DataGridViewCell" /> object.</returns>
        private IEnumerable<DataGridViewCell> GetCell(IParameter parameter)
        {
            // Uses the dictionary indexer, so the parameter must have been registered by
            // RegisterParameter; an unregistered key throws KeyNotFoundException.
            return cellsByParameter[parameter];
        }

        /// <summary>
        ///     Updates the parameter cells.
        /// </summary>
        /// <param name="parameter">Parameter info.</param>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Reviewed. Suppression is OK here.")]
        private void UpdateParameterCells(IParameter parameter)
        {
            // A null parameter is ignored before the dictionary lookup, which would otherwise
            // throw on a null key.
            if (parameter == null)
            {
                return;
            }

            IEnumerable<DataGridViewCell> cells = GetCell(parameter);
            if (cells == null)
            {
                return;
            }

            // For every cell mapped to the parameter, its provider is looked up and cells without
            // one are dropped; the query runs lazily when the foreach below enumerates it.
            IEnumerable<IGridValueProvider> gridValueProvider = from gridValueProviderInfo in
                                                                    from cell in cells
                                                                    select GetValueProvider(cell)
                                                                where gridValueProviderInfo != null
                                                                select gridValueProviderInfo;

            foreach (IGridValueProvider gridValueProviderInfo in gridValueProvider)
            {
                // UpdateCell redraws the provider's cell from the value it currently holds; no new
                // value is read here.
                gridValueProviderInfo.UpdateCell();
            }
        }

        /// <summary>
        ///     Updates the cells.
        /// </summary>
        private void UpdateCells()
        {
            // Every registered provider re-renders its cell, including providers with no parameter
            // such as the running number selector of the Epm_S310 grid.
            foreach (IGridValueProvider gridValueProvider in gridValueProviders)
            {
                gridValueProvider.UpdateCell();
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        ///     Sets the module grid to online
        /// </summary>
        public void SetOnline()
        {
            // Going online only subscribes the parameters found in the grid; providers are
            // switched to online later, one by one, when Notify receives a result whose data
            // source is the device.
            UpdateParameterSubscription();
        }

        /// <summary>
        ///     Sets the module grid to offline
        /// </summary>
        public void SetOffline()
        {
            // A copy is iterated because subscribedParameters is modified inside the loop, and
            // modifying a List while enumerating it throws.
            List<IParameter> parameters = subscribedParameters.ToList();

            foreach (IParameter parameter in parameters)
            {
                // Each parameter's cells are refreshed before it leaves the subscription list; the
                // cells keep the last value their providers hold.
                UpdateParameterCells(parameter);
                subscribedParameters.Remove(parameter);
            }
            
            // All parameters are unsubscribed in one batch call after the loop, using the copied
            // list.
            ParameterManager.Unsubscribe(this, parameters);
            
            foreach (IGridValueProvider gridValueProvider in gridValueProviders)
            {
                // Every provider is marked offline and redrawn, whether or not it has a parameter,
                // so no cell keeps an online state after this call.
                gridValueProvider.IsOnline = false;
                gridValueProvider.UpdateCell();
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        ///     Is called before a cell needs to be edited.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event info.</param>
        private void CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // While the action manager is doing anything other than idling, every cell edit is
            // cancelled before it starts, so a parameter cannot be changed during a running
            // action.
            if (ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Idle)
            {
                // another action has already started
                e.Cancel = true;

                return;
            }
        }


        /// <summary>
        ///     Is called when a cell is clicked.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event info.</param>
        private void grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index below zero means the column header area was clicked, where there is no
            // cell to edit.
            if (e.RowIndex < 0)
            {
                // some other place was clicked, no action needed
                return;
            }

            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null)
            {
                return;
            }

            // The clicked cell becomes current before BeginEdit(true), so the edit starts on that
            // cell with its content selected; BeginEdit does not open an editor on a read-only
            // cell.
            grid.CurrentCell = cell;

            grid.BeginEdit(true);

            IGridValueProvider gridValueProvider = GetValueProvider(cell);
            if (gridValueProvider != null)
            {
                // The provider is told to begin editing whether or not the grid actually entered
                // edit mode, and it is remembered so grid_MouseDown can return focus to it.
                currentProvider = gridValueProvider;
                gridValueProvider.BeginEdit();
            }
        }

        /// <summary>
        ///     Is executed when the editing of a cell has been finished.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event info.</param>
        private void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null)
            {
                return;
            }

            IGridValueProvider gridValueProvider = GetValueProvider(cell);
            if (gridValueProvider != null)
            {
                currentProvider = gridValueProvider;
                // The provider finishes its own edit first; then the editor panel's controls are
                // cleared so no editor control from this cell stays in the panel.
                gridValueProvider.EndEdit();
            }

            grid.EditorPanel().Controls.Clear();
        }

        /// <summary>
        ///     Is executed when the focus of the cell has been lost.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event info.</param>
        private void grid_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }

            DataGridViewCell cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (cell == null)
            {
                return;
            }

            IGridValueProvider gridValueProvider = GetValueProvider(cell);

            if (gridValueProvider != null)
            {
                currentProvider = gridValueProvider;
                // EndEdit is called on leaving the cell too, so for an edited cell the provider
                // can receive EndEdit from both this handler and grid_CellEndEdit.
                gridValueProvider.EndEdit();
            }
        }

        /// <summary>
        ///     Is executed when a key is pressed, before the event is going to be processed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event info.</param>
        private void grid_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // the common keys for an cell editor: Tab, Right, Left, Up, Down, Return
            // and additional keyboard keys for any other inputs: Control & Shift

            if (e.KeyCode != Keys.Tab
                && e.KeyCode != Keys.Right
                && e.KeyCode != Keys.Left
                && e.KeyCode != Keys.Up
                && e.KeyCode != Keys.Down
                && e.KeyCode != Keys.Return
                && !e.Control // Modifier Control Key
                && e.KeyCode != Keys.ShiftKey // Modifier Shift Key
                && !grid.IsCurrentCellInEditMode
                && grid.CurrentRow != null
                && grid.CurrentCell.ColumnIndex == valueIndex
                && grid.CurrentCell.ReadOnly == false)
            {
                // enable editing
                grid.BeginEdit(true);

                // edit start code
                IGridValueProvider gridValueProvider = GetValueProvider(grid.CurrentCell);
                // Only non-navigation keys start an edit: Tab, arrows, Return, Control
                // combinations and Shift keep their normal grid behavior. The CurrentRow null test
                // comes before the CurrentCell access, so the short-circuit prevents a null
                // dereference when nothing is selected.
                if (gridValueProvider != null)
                {
                    currentProvider = gridValueProvider;
                    gridValueProvider.BeginEdit();
                }
            }
        }

        /// <summary>
        ///     Is called when a key is pressed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event info.</param>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Return outside edit mode jumps to the value cell of the current row, whichever
            // column had focus; the value cell becomes current even when it is read-only, but
            // editing only starts on a writable one.
            if (e.KeyCode == Keys.Return && !grid.IsCurrentCellInEditMode)
            {
                // enable cell editing if the return key was pressed
                DataGridViewRow currentRow = grid.CurrentRow;
                if (currentRow != null)
                {
                    DataGridViewCell cell = currentRow.Cells[valueIndex];
                    grid.CurrentCell = cell;
                    if (!cell.ReadOnly)
                    {
                        grid.BeginEdit(true);
                        IGridValueProvider gridValueProvider = GetValueProvider(cell);
                        if (gridValueProvider != null)
                        {
                            currentProvider = gridValueProvider;
                            gridValueProvider.BeginEdit();
                        }

                        // Handled is set only when editing started, which suppresses the grid's
                        // own Return handling in that case; on a read-only cell Return keeps its
                        // normal behavior.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        ///     Is called when the mouse is clicked.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event info.</param>
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            // A mouse press outside any row, for example on empty grid space, gives a row index
            // below zero; focus is then handed back to the provider last used for editing, if any.
            if (grid.HitTest(e.X, e.Y).RowIndex < 0)
            {
                if (currentProvider != null)
                {
                    currentProvider.SetFocus();
                }

                return;
            }
        }

        #endregion

        #region IParameterSubscriber Members

        /// <summary>
        ///     Notifies the cell about a changed value
        /// </summary>
        /// <param name="parameterResult">Parameter result</param>
        public void Notify(IParameterResult parameterResult)
        {
            // The parameter must be registered, since GetCell uses the dictionary indexer; every
            // provider bound to one of its cells receives the result.
            IEnumerable<DataGridViewCell> cells = GetCell(parameterResult.Parameter);
            if (cells == null)
            {
                return;
            }

            IEnumerable<IGridValueProvider> gridValueProvider = from gridValueProviderInfo in
                                                                    from cell in cells
                                                                    select GetValueProvider(cell)
                                                                where gridValueProviderInfo != null
                                                                select gridValueProviderInfo;
            
            foreach (IGridValueProvider gridValueProviderInfo in gridValueProvider)
            {
                // An error result replaces the value display with the error text; otherwise the
                // provider takes the new parameter value.
                if (parameterResult.HasError)
                {
                    gridValueProviderInfo.SetError(parameterResult.Error.ToString());
                }
                else
                {
                    gridValueProviderInfo.SetParameterValue(parameterResult.ParameterValue);
                }

                // A provider counts as online only when the value came from the device; any other
                // data source turns it offline, and UpdateCell then redraws the cell in that
                // state.
                gridValueProviderInfo.IsOnline = parameterResult.DataSource == ParameterValueDataSource.Device;
                gridValueProviderInfo.UpdateCell();
            }
        }

        #endregion

        #region Parameter Management

        /// <summary>
        ///     Registers a parameter and its <see cref="DataGridViewCell" /> object.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <param name="cell">The data grid view cell.</param>
        private void RegisterParameter(IParameter parameter, DataGridViewCell cell)
        {
            // One parameter can own several cells: the analog signal function is shown in a unit
            // cell and a value cell, the Epm_S310 tick parameters appear under both outputs, and
            // the Epm_S600 subindex 11 parameter feeds three rows. A cell can also be listed under
            // two parameters, as the subtract row shows.
            if (cellsByParameter.ContainsKey(parameter))
            {
                cellsByParameter[parameter].Add(cell);
            }
            else
            {
                cellsByParameter.Add(parameter, new List<DataGridViewCell> { cell });
            }
        }

        /// <summary>
        ///     Updates the parameter subscription
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "Reviewed. Suppression is OK here.")]
        public void UpdateParameterSubscription()
        {
            // Without an injected ParameterManager the method does nothing, which is the case when
            // the control was constructed before the system manager was initialized.
            if (ParameterManager == null)
            {
                // not initialized, exit
                return;
            }

            // get parameter in view
            List<IParameter> parametersInView = GetParametersInView();

            // end polling of old parameters (not in view anymore)
            List<IParameter> oldParameter = (from parameter in subscribedParameters
                                             where !parametersInView.Contains(parameter)
                                             select parameter).ToList();

            // Parameters still subscribed but no longer found in the grid are refreshed, set
            // offline through their providers and removed from the local list before being
            // unsubscribed together.
            foreach (IParameter parameter in oldParameter)
            {
                UpdateParameterCells(parameter);

                IEnumerable<DataGridViewCell> cells = GetCell(parameter);
                // Each cell's provider is looked up through GetValueProvider and then used
                // directly.
                IEnumerable<IGridValueProvider> viewProvider = from cell in cells select GetValueProvider(cell);
                foreach (IGridValueProvider provider in viewProvider)
                {
                    provider.IsOnline = false;
                    provider.UpdateCell();
                }

                // The local list is updated inside the loop, which iterates oldParameter (a
                // separate list), so no enumeration is disturbed.
                subscribedParameters.Remove(parameter);
            }

            // Unsubscribe is called with the whole batch, even when it is empty.
            ParameterManager.Unsubscribe(this, oldParameter);

            // subscribe new parameters (in view)
            List<IParameter> newParameters = new List<IParameter>();
            // Parameters found in the grid but not yet subscribed are collected and added to the
            // local list in the same pass, so a later call does not subscribe them again.
            foreach (IParameter parameter in parametersInView.Where(parameter => !subscribedParameters.Contains(parameter))
                )
            {
                newParameters.Add(parameter);
                subscribedParameters.Add(parameter);
            }

            // All new parameters are subscribed in one call; Notify then starts delivering results
            // for them.
            ParameterManager.Subscribe(this, newParameters);
        }

        /// <summary>
        ///     Gets a list of all parameters in current view.
        /// </summary>
        /// <returns>A <see cref="List{T}" /> object containing <see cref="IParameter" />s.</returns>
        private List<IParameter> GetParametersInView()
        {
            // Every row of the grid is scanned, not only those scrolled into view, so in practice
            // every registered parameter whose cell is still in the grid is returned.
            List<IParameter> result = new List<IParameter>();

            // get parameter in view and activate automatic updating
            int rowCount = grid.RowCount;
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                // Each cell of the row is matched against every cell list in cellsByParameter, a
                // cost of rows × cells × registered cells. The Contains test is evaluated lazily
                // while the loop below adds to result, so a parameter is added once, in the order
                // of its first row.
                var rowEntries = from cell in grid.Rows[rowIndex].Cells.Cast<DataGridViewCell>()
                                 from entry in cellsByParameter
                                 from listCell in entry.Value
                                 where listCell == cell && !result.Contains(entry.Key)
                                 select entry;
                foreach (KeyValuePair<IParameter, List<DataGridViewCell>> keyValuePair in rowEntries)
                {
                    result.Add(keyValuePair.Key);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Counter modules are told apart by the encoded type string of the module identity; a
        /// missing description produces no rows.
        /// </summary>
        private void CreateCounterGrid()
        {
            IDeviceModuleDescription description = DescriptionManager.GetDescription(module);
            if (description == null)
            {
                return;
            }

            string encodedType = description.Identity.EncodedType;
            // Each pair of case labels maps two encoded types to the same builder; a type not
            // listed here leaves the grid with columns only.
            switch (encodedType)
            {
                    // EPM-S600
                case "146880512":

                    // EPM-S600-L
                case "415315968":
                {
                    CreateEpmS600ModuleGrid();
                    break;
                }

                    // old naming of EPM-S601
                case "147011594":

                    // new naming of EPM-S601
                case "415447050":
                {
                    CreateEpmS601ModuleGrid();
                    break;
                }

                    // EPM-S602
                case "146946049":

                    // EPM-S602-L
                case "415381505":
                {
                    CreateEpmS602ModuleGrid();
                    break;
                }

                case "147077259":
                case "415512715":
                {
                    CreateEpmS603ModuleGrid();
                    break;
                }

                // This encoded type leads to the same builder that CreateGrid also calls for the
                // Epm_S604 module type.
                case "2497":
                {
                    CreateEpmS604ModuleGrid();
                    break;
                }
            }
        }

        /// <summary>
        /// Builds per-channel rows for a digital input module that reports a channel state bit, a
        /// tick value and edge settings per channel.
        /// </summary>
        private void CreateEpmS207ModuleGrid()
        {
            // disable the unit column
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;
            // The configuration index uses base 12544 with the usual slot arithmetic; slotOffset 3
            // gives 12546.
            int inputDelayIndex = 12544 + slotOffset - 1;

            // some shorter version of variables
            string digitalInputString = Resources.DigitalInput;
            // The channel count is read once and drives both the loop and the decision to add a
            // free line after a channel.
            int numberOfChannels = moduleDataAccessStrategy.GetNumberOfChannels(module);

            // One free line follows the grid headline, and further free lines are only added
            // between channels.
            CreateGridHeadline(digitalInputString);
            CreateFreeLine();

            for (int i = 1; i <= numberOfChannels; i++)
            {
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DigitalInput, i));

                // create grid row
                CreateBitValueCounterGridRow(Resources.ChannelState, 24576 + slotOffset - 1, 1, i - 1, "False", "True");
                // The tick value shows bits 0 to 15 of subindex i + 2 of the same 24576-based
                // index, so channel 1 reads subindex 3.
                CreateExtractedBitsValueGridRow(Resources.TickValueCurrentChannelStatus, 24576 + slotOffset - 1, i + 2, 0, 15);
                // The input delay sits at subindex i + 2 of the configuration index, the same
                // subindex number as the tick value but a different index.
                CreateDefaultGridRow(Resources.InputDelay, inputDelayIndex, i + 2);
                // Rising and falling edge evaluation are bit i - 1 of configuration subindexes 5
                // and 6, shown as the Inhibit or Released texts.
                CreateBitValueCounterGridRow(Resources.EvaluationRisingEdge, inputDelayIndex, 5, i - 1, Resources.Inhibit, Resources.Released);
                CreateBitValueCounterGridRow(Resources.EvaluationFallingEdge, inputDelayIndex, 6, i - 1, Resources.Inhibit, Resources.Released);

                // The free line is skipped after the last channel so the grid ends with the last
                // channel's rows.
                if (i < numberOfChannels)
                {
                    // new free line
                    CreateFreeLine();
                }
            }
        }

        /// <summary>
        /// Builds the output view with a module status row, a running number selector and, for two
        /// outputs, four groups of state and tick rows that are handed to the selector's provider.
        /// </summary>
        private void CreateEpmS310ModuleGrid()
        {
            // disable the unit column
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;

            // create title row
            int subIndex = 1;
            CreateGridHeadline(Resources.DigitalOutput);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);

            // Items sharing a caption differ only in bit 0x80 of the high byte; for example (0x80
            // << 8) + 0x00 = 32768 and (0x81 << 8) + 0x00 = 33024 both follow a caption already
            // used for 0 and 256.
            CustomComboBoxItem[] comboBoxItemsEPMS310 =
            {
                new CustomComboBoxItem(Resources.AllOk, (0x00 << 8) + 0x00),
                new CustomComboBoxItem(Resources.AllOk, (0x80 << 8) + 0x00),
                new CustomComboBoxItem(Resources.NoNextETS, (0x01 << 8) + 0x00),
                new CustomComboBoxItem(Resources.NoNextETS, (0x81 << 8) + 0x00),
                new CustomComboBoxItem(Resources.NoNewETS, (0x02 << 8) + 0x00),
                new CustomComboBoxItem(Resources.NoNewETS, (0x82 << 8) + 0x00),
                new CustomComboBoxItem(Resources.FIFOFull, (0x03 << 8) + 0x00),
                new CustomComboBoxItem(Resources.FIFOFull, (0x83 << 8) + 0x00)
            };

            // The module status reads subindex 3 of the 24576-based index and is shown read-only
            // with the online read-only color.
            CreateCustomComoBoxGridRow(Resources.ModuleStatus, 24576 + slotOffset - 1, 3, comboBoxItemsEPMS310);

            // create grid row
            DataGridViewRow gridRow = AddNewRow(grid);
            // The running number row has no parameter and is not passed to RegisterParameter; its
            // writable value cell only gets the selection provider registered at the end of this
            // method.
            gridRow.Cells[titleIndex].Value = Resources.RunningNumber;
            gridRow.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            gridRow.Cells[valueIndex].Style.BackColor = OfflineWriteableBackColor;
            gridRow.Cells[valueIndex].ReadOnly = false;

            CreateFreeLine();

            // The four running numbers are kept as strings because they are both the selector's
            // entries and the keys of the row map.
            List<string> runningNumbersHeader = new List<string> { "1", "2", "3", "4" };
            string defaultRaw = Resources.ChannelState;

            CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DigitalOutput, 1));
            // grpRows holds one list per running number, filled by both output loops below.
            List<DataGridViewRow>[] grpRows = new List<DataGridViewRow>[runningNumbersHeader.Count];
            Dictionary<string, List<DataGridViewRow>> runningNrToGridRows =
                new Dictionary<string, List<DataGridViewRow>>();
            // subIndex steps 1, 4, 7, 10 for the state rows while the tick rows use 3 ×
            // runningNumber, that is 3, 6, 9, 12.
            for (int runningNumber = 1; runningNumber <= runningNumbersHeader.Count; runningNumber++)
            {
                grpRows[runningNumber - 1] = new List<DataGridViewRow>();

                // Output 1's state is bit 6 of the state subindex, shown as "False" or "True".
                DataGridViewRow channelRow = CreateBitValueCounterGridRow(defaultRaw, 28672 + slotOffset - 1, subIndex, 6, "False", "True");
                // CreateBitValueCounterGridRow returns null for a missing parameter, and such a
                // row is left out of the group list.
                if (channelRow != null)
                {
                    grpRows[runningNumber - 1].Add(channelRow);
                    // Rows put into a group are forced read-only whatever the parameter's write
                    // access is.
                    channelRow.Cells[valueIndex].ReadOnly = true;
                }

                // CreateDefaultGridViewRow returns null and removes its row when the parameter is
                // missing, so only existing rows go into the group.
                channelRow = CreateDefaultGridViewRow(Resources.TickValueChannelStatus, 28672 + slotOffset - 1, 3 * runningNumber);
                if (channelRow != null)
                {
                    grpRows[runningNumber - 1].Add(channelRow);
                    channelRow.Cells[valueIndex].ReadOnly = true;
                }
                // Advancing by 3 keeps the state subindex in step with 3 × runningNumber - 2.
                subIndex += 3;
            }

            // subIndex is reset so output 2 walks the same subindexes 1, 4, 7, 10 as output 1.
            subIndex = 1;

            CreateFreeLine();
            CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.DigitalOutput, 2));
            for (int runningNumber = 1; runningNumber <= runningNumbersHeader.Count; runningNumber++)
            {
                // create grid row
                DataGridViewRow dataGridViewRow = CreateBitValueCounterGridRow(defaultRaw, 28672 + slotOffset - 1, subIndex, 7, "False", "True");
                if (dataGridViewRow != null)
                {
                    grpRows[runningNumber - 1].Add(dataGridViewRow);
                    dataGridViewRow.Cells[valueIndex].ReadOnly = true;
                }
                // The tick rows use the same subindexes as output 1's, so these parameters end up
                // registered with two cells each.
                dataGridViewRow = CreateDefaultGridViewRow(Resources.TickValueChannelStatus, 28672 + slotOffset - 1, 3 * runningNumber);
                if (dataGridViewRow != null)
                {
                    grpRows[runningNumber - 1].Add(dataGridViewRow);
                    dataGridViewRow.Cells[valueIndex].ReadOnly = true;
                }
                subIndex += 3;
            }

            // Running number "1" maps to group 0 and so on; each group holds up to four rows:
            // output 1 state and tick, then output 2 state and tick.
            for (int runningNumberIndex = 0; runningNumberIndex < runningNumbersHeader.Count; runningNumberIndex++)
            {
                runningNrToGridRows.Add(
                    runningNumbersHeader[runningNumberIndex],
                    grpRows[runningNumberIndex]);
            }

            // The selection provider is bound to the running number cell and receives both the
            // header list and the map from header to row groups.
            RegisterGridValueProvider(
                new PartialGridUpdateSelectionProvider(
                    gridRow.Cells[valueIndex],
                    runningNumbersHeader,
                    runningNrToGridRows));
        }

        /// <summary>
        /// Builds the single-counter grid: five frequency rows, then counter 0's settings, alarms,
        /// limits and its current value.
        /// </summary>
        private void CreateEpmS600ModuleGrid()
        {
            // not an analog module so no unit column necessary
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;

            // create title row
            CreateGridHeadline(Resources.Counter);
            CreateFreeLine();

            CreateChannelHeadline(Resources.ModuleConfiguration);

            // All configuration rows of this module read subindexes of index 12544 + slotOffset -
            // 1.
            int indexConfig = 12544 + slotOffset - 1;

            // Subindexes 2 to 6 are the five frequency rows; the switch only picks the caption for
            // each subindex.
            for (int i = 2; i <= 6; i++)
            {
                string rawText = string.Empty;

                switch (i)
                {
                    case 2:
                        rawText = Resources.FrequencyTrackA;
                        break;
                    case 3:
                        rawText = Resources.FrequencyTrackB;
                        break;
                    case 4:
                        rawText = Resources.FrequencyLatch;
                        break;
                    case 5:
                        rawText = Resources.FrequencyGate;
                        break;
                    case 6:
                        rawText = Resources.FrequencyReset;
                        break;
                }

                // A missing parameter removes the row again, so absent subindexes leave no gap.
                CreateDefaultGridRow(rawText, indexConfig, i);
            }
            
            CreateFreeLine();
            CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.Counter, 0));
            // Subindex 11 feeds three rows: signal processing through mask 0x07, hardware gate
            // through mask 0x78 and gate function through bit 7, so all three cells register under
            // the one parameter.
            CreateSignalEvaluationGridRow(Resources.SignalProcessing, indexConfig, 11);
            CreateHardwareGateFunctionGridRow(Resources.HardwareGate, indexConfig, 11);
            CreateBitValueCounterGridRow(Resources.GateFunction, indexConfig, 11, 7, Resources.CancelGateFunction, Resources.PauseGateFunction);
            // Subindex 10 likewise feeds output switching (mask 0x07), counting direction (bit 3)
            // and reset (mask 0x70).
            CreateOutputGridRow(Resources.OutputSwitches, indexConfig, 10);
            CreateBitValueCounterGridRow(Resources.Counting, indexConfig, 10, 3, Resources.CountingNonInverted, Resources.CountingInverted);
            CreateResetGridRow(Resources.Reset, indexConfig, 10);
            // The counter function uses subindex 9 with mask 0x3F.
            CreateCounterFunctionGridRow(Resources.CounterFunction, indexConfig, 9);
            // The alarms are bits of subindex 8 in the order 1, 0, 2, 3, 4, 5, then bit 6 for the
            // latch value, so gate closed is listed before gate open.
            CreateBitValueCounterGridRow(Resources.AlarmGateClosed, indexConfig, 8, 1, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmGateOpen, indexConfig, 8, 0, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmOverflow, indexConfig, 8, 2, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmDownStream, indexConfig, 8, 3, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmComparison, indexConfig, 8, 4, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmEndValue, indexConfig, 8, 5, "False", "True");
            CreateBitValueCounterGridRow(Resources.LatchValue, indexConfig, 8, 6, "False", "True");
            // Limits come from subindexes 13 (start), 12 (end), 14 (hysteresis) and 15 (output
            // pulse duration).
            CreateDefaultGridRow(Resources.StartValue, indexConfig, 13);
            CreateDefaultGridRow(Resources.EndValue, indexConfig, 12);
            CreateDefaultGridRow(Resources.Hysteresis, indexConfig, 14);
            CreateDefaultGridRow(Resources.OutputPulseDuration, indexConfig, 15);
            
            // The current counter value is read from the 24576-based index at subindex 1.
            CreateDefaultGridRow(Resources.CurrentCounterValue, 24576 + slotOffset - 1, 1);
        }

        /// <summary>
        /// Builds the two-counter grid: four frequency rows, then one block of settings per
        /// counter.
        /// </summary>
        private void CreateEpmS601ModuleGrid()
        {
            // not an analog module so no unit column necessary
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;

            // create title row
            CreateGridHeadline(Resources.Counter);

            int indexConfig = 12544 + slotOffset - 1;

            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);

            // The frequency rows use subindexes 2 to 5.
            for (int i = 2; i <= 5; i++)
            {
                string rawText = string.Empty;

                switch (i)
                {
                    case 2:
                        rawText = Resources.FrequencyZ0TrackA;
                        break;
                    case 3:
                        rawText = Resources.FrequencyZ0TrackB;
                        break;
                    case 4:
                        rawText = Resources.FrequencyZ1TrackA;
                        break;
                    case 5:
                        rawText = Resources.FrequencyZ1TrackB;
                        break;
                }

                CreateDefaultGridRow(rawText, indexConfig, i);
            }

            // one section per counter
            for (int j = 0; j < 2; j++)
            {

                CreateFreeLine();
                // Counters are numbered from 0 in their headlines here.
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.Counter, j));

                // Each block's subindexes are base + 8 × j + j, that is base + 9 × j. Counter 0
                // uses 9, 8, 7, 6, 12, 11, 10, 13; counter 1 uses 18, 17, 16, 15, 21, 20, 19, 22.
                CreateSignalEvaluationGridRow(Resources.SignalProcessing, indexConfig, 9 + (8 * j) + j);

                // Signal processing and gate function share one subindex, as do comparison bit and
                // counting direction.
                CreateBitValueCounterGridRow(Resources.GateFunction, indexConfig, 9 + (8 * j) + j, 7, Resources.CancelGateFunction, Resources.PauseGateFunction);

                CreateOutputGridRow(Resources.ComparisonBitSet, indexConfig, 8 + (8 * j) + j);

                CreateBitValueCounterGridRow(Resources.Counting, indexConfig, 8 + (8 * j) + j, 3, Resources.CountingNonInverted, Resources.CountingInverted);

                CreateCounterFunctionGridRow(Resources.CounterFunction, indexConfig, 7 + (8 * j) + j);

                // The four alarm rows are bits 2 to 5 of one subindex per counter.
                CreateBitValueCounterGridRow(Resources.AlarmOverflow, indexConfig, 6 + (8 * j) + j, 2, "False", "True");
                CreateBitValueCounterGridRow(Resources.AlarmDownStream, indexConfig, 6 + (8 * j) + j, 3, "False", "True");
                CreateBitValueCounterGridRow(Resources.AlarmComparison, indexConfig, 6 + (8 * j) + j, 4, "False", "True");
                CreateBitValueCounterGridRow(Resources.AlarmEndValue, indexConfig, 6 + (8 * j) + j, 5, "False", "True");

                CreateDefaultGridRow(Resources.StartValue, indexConfig, 12 + (8 * j) + j);

                CreateDefaultGridRow(Resources.EndValue, indexConfig, 11 + (8 * j) + j);

                // Unlike the single counter builders this one adds a set value row, at 10 + 9 × j.
                CreateDefaultGridRow(Resources.SetValue, indexConfig, 10 + (8 * j) + j);

                CreateDefaultGridRow(Resources.Hysteresis, indexConfig, 13 + (8 * j) + j);


                // Each counter reads its current value from subindex j + 1 of the 24576-based
                // index.
                CreateDefaultGridRow(
                    Resources.CurrentCounterValue,
                    24576 + slotOffset - 1,
                    j + 1);
            }
        }

        /// <summary>
        /// Builds a single-counter grid with three frequency rows and one counter block without a
        /// hardware gate row.
        /// </summary>
        private void CreateEpmS602ModuleGrid()
        {
            // not an analog module so no unit column necessary
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;
            int indexConfig = 12544 + slotOffset - 1;

            // create title row
            CreateGridHeadline(Resources.Counter);

            CreateFreeLine();

            CreateChannelHeadline(Resources.ModuleConfiguration);

            // Captions for i = 0, 1, 2 go to subindexes i + 2, that is 2, 3 and 4.
            for (int i = 0; i < 3; i++)
            {
                string rawText = string.Empty;

                switch (i)
                {
                    case 0:
                        rawText = Resources.FrequencyTrackA;
                        break;
                    case 1:
                        rawText = Resources.FrequencyTrackB;
                        break;
                    case 2:
                        rawText = Resources.FrequencyReset;
                        break;
                }

                CreateDefaultGridRow(rawText, indexConfig, i + 2);
            }

            CreateFreeLine();
            CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.Counter, 0));
            // Subindex 9 holds signal processing (mask 0x07) and gate function (bit 7).
            CreateSignalEvaluationGridRow(Resources.SignalProcessing, indexConfig, 9);
            CreateBitValueCounterGridRow(Resources.GateFunction, indexConfig, 9, 7, Resources.CancelGateFunction, Resources.PauseGateFunction);
            // Subindex 8 holds the comparison bit setting (mask 0x07), counting direction (bit 3)
            // and reset (mask 0x70).
            CreateOutputGridRow(Resources.ComparisonBitSet, indexConfig, 8);
            CreateBitValueCounterGridRow(Resources.Counting, indexConfig, 8, 3, Resources.CountingNonInverted, Resources.CountingInverted);
            CreateResetGridRow(Resources.Reset, indexConfig, 8);
            // Counter function at 7, alarm bits 2 to 5 at 6, then start 11, end 10 and hysteresis
            // 12.
            CreateCounterFunctionGridRow(Resources.CounterFunction, indexConfig, 7);
            CreateBitValueCounterGridRow(Resources.AlarmOverflow, indexConfig, 6, 2, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmDownStream, indexConfig, 6, 3, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmComparison, indexConfig, 6, 4, "False", "True");
            CreateBitValueCounterGridRow(Resources.AlarmEndValue, indexConfig, 6, 5, "False", "True");
            CreateDefaultGridRow(Resources.StartValue, indexConfig, 11);
            CreateDefaultGridRow(Resources.EndValue, indexConfig, 10);
            CreateDefaultGridRow(Resources.Hysteresis, indexConfig, 12);
            CreateDefaultGridRow(Resources.CurrentCounterValue, 24576 + slotOffset - 1, 1);
        }

        /// <summary>
        /// Builds a two-counter grid with four frequency rows and a short block per counter.
        /// </summary>
        private void CreateEpmS603ModuleGrid()
        {
            // not an analog module so no unit column necessary
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;
            int indexConfig = 12544 + slotOffset - 1;

            // create title row
            CreateGridHeadline(Resources.Counter);
            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);

            // Here the frequency rows sit at subindexes i + 1, that is 1 to 4, one lower than in
            // CreateEpmS601ModuleGrid.
            for (int i = 0; i < 4; i++)
            {
                string rawText = string.Empty;

                switch (i)
                {
                    case 0:
                        rawText = Resources.FrequencyZ0TrackA;
                        break;
                    case 1:
                        rawText = Resources.FrequencyZ0TrackB;
                        break;
                    case 2:
                        rawText = Resources.FrequencyZ1TrackA;
                        break;
                    case 3:
                        rawText = Resources.FrequencyZ1TrackB;
                        break;
                }

                CreateDefaultGridRow(rawText, indexConfig, i + 1);
            }

            // one section per counter
            for (int j = 0; j < 2; j++)
            {
                CreateFreeLine();
                // Counter headlines here are numbered j + 1, so they read Counter 1 and Counter 2.
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.Counter, (j+1)));

                // Signal processing is at 6 + 2 × j (6, then 8) and the counting direction bit 3
                // at 5 + 2 × j (5, then 7).
                CreateSignalEvaluationGridRow(Resources.SignalProcessing, indexConfig, 6 + (j * 2));
                CreateBitValueCounterGridRow(Resources.Counting, indexConfig, 5 + (j * 2), 3, Resources.CountingNonInverted, Resources.CountingInverted);
                CreateDefaultGridRow(
                    Resources.CurrentCounterValue,
                    24576 + slotOffset - 1,
                    j + 1);
            }
        }

        /// <summary>
        /// Builds one configuration block and the current value, using the Counter caption as
        /// headline.
        /// </summary>
        private void CreateEpmS604ModuleGrid()
        {
            // not an analog module so no unit column necessary
            unitColumn.Visible = false;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;
            int indexConfig = 12544 + slotOffset - 1;

            // create title row
            CreateGridHeadline(Resources.Counter);

            CreateFreeLine();
            CreateChannelHeadline(Resources.ModuleConfiguration);
            // Idle time, baud rate and encoder bit length use combo boxes over explicit value
            // tables; scaling at subindex 5 is a plain value row.
            CreateBreakTimeGridRow(Resources.IdleTime, indexConfig, 2);
            CreateBaudRateGridRow(Resources.Baudrate, indexConfig, 3);
            CreateDefaultGridRow(Resources.Scaling, indexConfig, 5);
            CreateBitLengthEncoderGridRow(Resources.BitLenEncoder, indexConfig, 6);
            // Subindex 7 feeds the mode (mask 0x03) and three single bits: 2 for shift direction,
            // 3 for clock edge, 4 for coding.
            CreateProcessModeGridRow(Resources.Mode, indexConfig, 7);
            CreateBitValueCounterGridRow(Resources.SlidingDirection, indexConfig, 7, 2, Resources.LSBFirst, Resources.MSBFirst);
            CreateBitValueCounterGridRow(Resources.EdgeClockSignal, indexConfig, 7, 3, Resources.FallingEdge, Resources.RisingEdge);
            CreateBitValueCounterGridRow(Resources.Coding, indexConfig, 7, 4, Resources.StandardCode, Resources.GrayCode);
            // The SSI function row reads subindex 11 and the current value comes from subindex 1
            // of the 24576-based index.
            CreateDefaultGridRow(Resources.SSIFunction, indexConfig, 11);

            CreateDefaultGridRow(Resources.CurrentCounterValue, 24576 + slotOffset - 1, 1);
        }

        /// <summary>
        /// Builds one block per channel with cycle duration, pulse duration and the interpulse
        /// period computed from both, each with the unit text shown in the unit column.
        /// </summary>
        private void CreateEpmS620ModuleGrid()
        {
            // show the unit column
            unitColumn.Visible = true;

            // get the slot offset of the module
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;
            // Cycle durations come from the configuration index, pulse durations from the
            // 28672-based index, both at subindex i + 1.
            int indexConfig = 12544 + slotOffset - 1;
            
            CreateGridHeadline(Resources.PWM);
            CreateFreeLine();
            // go through all channels
            for (int i = 0; i < moduleDataAccessStrategy.GetNumberOfChannels(module); i++)
            {
                CreateChannelHeadline(string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.PWM, i + 1));

                // create grid row
                CreateMultiplyContentGridRow(Resources.CycleDuration, indexConfig, i + 1, 1, Resources.X20p83ns);
                CreateMultiplyContentGridRow(Resources.PulseDuration, 28672 + slotOffset - 1, i + 1, 1, Resources.X20p83ns);
                // The interpulse row is derived from the configuration and output parameters at
                // the same subindex, so it changes when either of them changes.
                CreateSubtractContentGridRow(Resources.InterpulsePeriod, indexConfig, 28672 + slotOffset - 1, i + 1, Resources.X20p83ns);
                // The channel count is asked again here; the free line is skipped after the last
                // channel.
                if (i < moduleDataAccessStrategy.GetNumberOfChannels(module) - 1)
                {
                    // new free line
                    CreateFreeLine();
                }
            }
        }

        /// <summary>
        /// The RS232 grid shares its body with RS485 and differs only in the number of option rows:
        /// 12 gives subindexes 7 to 17, labeled Option 2 to Option 12.
        /// </summary>
        private void CreateEpmS640ModuleGrid()
        {
            int indexConfig = CreateModuleGridBody(Resources.RS232);
            CreateModuleGridOptions(indexConfig, 12);
        }

        /// <summary>
        /// With 14 options the loop covers subindexes 7 to 19, labeled Option 2 to Option 14, which
        /// is 13 rows.
        /// </summary>
        private void CreateEpmS650ModuleGrid()
        {
            int indexConfig = CreateModuleGridBody(Resources.RS485);
            CreateModuleGridOptions(indexConfig, 14);
        }

        /// <summary>
        /// Builds the shared serial module body and returns the configuration index so
        /// CreateModuleGridOptions can add rows under the same index.
        /// </summary>
        private int CreateModuleGridBody(string headline)
        {
            int slotOffset = DeviceModuleManager.GetSlot(module).Offset;
            int indexConfig = 12544 + slotOffset - 1;

            // disable the unit column
            unitColumn.Visible = false;

            // create title row
            CreateGridHeadline(headline);
            CreateFreeLine();
            CreateChannelHeadline(Resources.CommunicationSetup);
            // Communication setup reads subindexes 3, 4 and 5 as plain value rows.
            CreateDefaultGridRow(Resources.DiagnoseAlarm, indexConfig, 3);
            CreateDefaultGridRow(Resources.Baudrate, indexConfig, 4);
            CreateDefaultGridRow(Resources.Protokoll, indexConfig, 5);
            CreateFreeLine();
            CreateChannelHeadline(Resources.Option1Setup);
            // The four option 1 rows all read subindex 6 and pass the first arguments 0, 2, 4 and
            // 6 with a second argument of 2 to their providers, so one parameter feeds four cells.
            CreateDataBitsGridRow(Resources.Databits, indexConfig, 6);
            CreateParityGridRow(Resources.Parity, indexConfig, 6);
            CreateStopBitsGridRow(Resources.Stopbits, indexConfig, 6);
            CreateFlowControlGridRow(Resources.Flowcontrol, indexConfig, 6);
            CreateFreeLine();

            // The caller needs this index because the option rows continue at subindex 7 of the
            // same parameter index.
            return indexConfig;
        }

        private void CreateModuleGridOptions(int startIndex, int maxOptionsNumber)
        {
            // create title row
            CreateChannelHeadline(Resources.OptionsSettings);
            // Labels start at Option 2 because the four rows above cover the first option.
            int count = 2;

            // i runs from 7 to maxOptionsNumber + 5 inclusive, so the row count is
            // maxOptionsNumber - 1.
            for (int i = 7; i <= maxOptionsNumber + 5; i++)
            {
                CreateDefaultGridRow(
                    string.Format(CultureInfo.CurrentCulture, "{0} {1}", Resources.Option, count),
                    startIndex,
                    i);
                count++;
            }
        }

        /// <summary>
        /// Unlike CreateModuleConfigurationRow, this builder adds the row first and removes it
        /// again when the parameter is missing.
        /// </summary>
        private void CreateDataBitsGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            // A missing parameter removes the row again, as in most other builders.
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }
            // The four data bit items carry the values 0 to 3 in order.
            MaskedBitsComboBoxItem[] dataBits =
            {
                new MaskedBitsComboBoxItem("5 " + Resources.Databits, 0),
                new MaskedBitsComboBoxItem("6 " + Resources.Databits, 1),
                new MaskedBitsComboBoxItem("7 " + Resources.Databits, 2),
                new MaskedBitsComboBoxItem("8 " + Resources.Databits, 3)
            };
            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 0, 2, dataBits));
            // The cell is always writable; write access of the parameter is not checked in the
            // serial option rows.
            row.Cells[valueIndex].ReadOnly = false;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateParityGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }
            // The fourth item's text is the Even caption plus a space, so it differs from the
            // third item's text while both exist in the list.
            MaskedBitsComboBoxItem[] parityBits =
            {
                new MaskedBitsComboBoxItem(Resources.None, 0x00),
                new MaskedBitsComboBoxItem(Resources.Odd, 0x01),
                new MaskedBitsComboBoxItem(Resources.Even, 0x02),
                new MaskedBitsComboBoxItem(Resources.Even + " ", 0x03)
            };
            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 2, 2, parityBits));
            row.Cells[valueIndex].ReadOnly = false;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateStopBitsGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }
            // Stop bit items use the values 1 to 3; there is no item for 0.
            MaskedBitsComboBoxItem[] stopBits =
            {
                new MaskedBitsComboBoxItem(@"1", 0x01),
                new MaskedBitsComboBoxItem(@"1,5", 0x02),
                new MaskedBitsComboBoxItem(@"2", 0x03)
            };
            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 4, 2, stopBits));
            row.Cells[valueIndex].ReadOnly = false;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateFlowControlGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }
            // Flow control items use the values 0 to 2.
            MaskedBitsComboBoxItem[] flowControl =
            {
                new MaskedBitsComboBoxItem(Resources.None, 0x00),
                new MaskedBitsComboBoxItem(Resources.Hardware, 0x01),
                new MaskedBitsComboBoxItem(Resources.XonXoff, 0x02)
            };
            RegisterGridValueProvider(new MaskedBitsGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, 6, 2, flowControl));
            row.Cells[valueIndex].ReadOnly = false;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// The parameter is looked up before the row is added, and the row is removed again when
        /// the parameter is missing.
        /// </summary>
        private void CreateSignalEvaluationGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            DataGridViewRow row = AddNewRow(grid);
            if (parameter == null)
            {
                grid.Rows.Remove(row);

                return;
            }
            // The five signal processing items carry 0 to 4, all inside the 0x07 mask passed
            // below.
            PartialByteComboBoxItem[] partialByteArray =
            {
                new PartialByteComboBoxItem(Resources.CounterDisabled, 0x00),
                new PartialByteComboBoxItem(Resources.EncoderOneFold, 0x01),
                new PartialByteComboBoxItem(Resources.EncoderTwoFold, 0x02),
                new PartialByteComboBoxItem(Resources.EncoderFourFold, 0x03),
                new PartialByteComboBoxItem(Resources.EncoderDirection, 0x04)
            };
            // Read-only follows the parameter's write access; the helper fills the title, creates
            // the provider and registers the cell under parameterValue.Parameter.
            CreatePartialByteGridValueProviderGridRow(
                row,
                rawText,
                parameter.DefaultValue,
                0x07,
                partialByteArray,
                !parameter.Attributes.HasWriteAccess());
            
            // The cell is registered here again under the looked-up parameter, in addition to the
            // registration inside CreatePartialByteGridValueProviderGridRow.
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Returns the created row, or null after removing it when the parameter is missing, so
        /// callers such as the Epm_S310 builder can collect the rows.
        /// </summary>
        private DataGridViewRow CreateBitValueCounterGridRow(
            string rawText,
            int index,
            int subIndexSignalFunction,
            int bitValue,
            string value0Text,
            string value1Text)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;

            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return null;
            }
            // The provider shows the selected bit of the value as one of the two given texts,
            // value0Text for a cleared bit and value1Text for a set bit as the argument names
            // state.
            RegisterGridValueProvider(new BitGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue, bitValue, value0Text, value1Text));
            // Write access decides whether the bit can be toggled in the grid.
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, row.Cells[valueIndex]);
            return row;
        }

        private void CreateOutputGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            // The item array is allocated before the parameter check but only filled when the
            // parameter exists.
            PartialByteComboBoxItem[] partialByteArray = new PartialByteComboBoxItem[4];
            DataGridViewRow row = AddNewRow(grid);
            if (parameter == null)
            {
                grid.Rows.Remove(row);

                return;
            }
            // The four items carry 0x00, 0x01, 0x02 and 0x04, all inside the 0x07 mask.
            partialByteArray[0] = new PartialByteComboBoxItem(Resources.Never, 0x00);
            partialByteArray[1] = new PartialByteComboBoxItem(Resources.CounterMoreThenCompare, 0x01);
            partialByteArray[2] = new PartialByteComboBoxItem(Resources.CounterLessThenCompare, 0x02);
            partialByteArray[3] = new PartialByteComboBoxItem(Resources.CounterEqualToCompare, 0x04);
            CreatePartialByteGridValueProviderGridRow(
                row,
                rawText,
                parameter.DefaultValue,
                0x07,
                partialByteArray,
                !parameter.Attributes.HasWriteAccess());
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateResetGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            PartialByteComboBoxItem[] partialByteArray = new PartialByteComboBoxItem[4];
            DataGridViewRow row = AddNewRow(grid);
            if (parameter == null)
            {
                grid.Rows.Remove(row);

                return;
            }
            // The reset items carry 0x00, 0x10, 0x30 and 0x50, all inside the 0x70 mask used
            // below.
            partialByteArray[0] = new PartialByteComboBoxItem(Resources.ResetInputDisabled, 0x00);
            partialByteArray[1] = new PartialByteComboBoxItem(Resources.HighLevel, 0x10);
            partialByteArray[2] = new PartialByteComboBoxItem(Resources.RisingEdge, 0x30);
            partialByteArray[3] = new PartialByteComboBoxItem(Resources.RisingEdgeOnce, 0x50);
            CreatePartialByteGridValueProviderGridRow(
                row,
                rawText,
                parameter.DefaultValue,
                0x70,
                partialByteArray,
                !parameter.Attributes.HasWriteAccess());
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateCounterFunctionGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            
            DataGridViewRow row = AddNewRow(grid);

            if (parameter == null)
            {
                grid.Rows.Remove(row);

                return;
            }

            // The counter function items are 0 and the six single bits 0x01 to 0x20, which
            // together fill the 0x3F mask.
            PartialByteComboBoxItem[] partialByteArray =
            {
                new PartialByteComboBoxItem(Resources.ContinuousCount, 0x00),
                new PartialByteComboBoxItem(Resources.OnceForwards, 0x01),
                new PartialByteComboBoxItem(Resources.OnceBackwards, 0x02),
                new PartialByteComboBoxItem(Resources.OnceNoMainDirection, 0x04),
                new PartialByteComboBoxItem(Resources.PeriodicForward, 0x08),
                new PartialByteComboBoxItem(Resources.PeriodicBackward, 0x10),
                new PartialByteComboBoxItem(Resources.PeriodicNoDirection, 0x20)
            };

            CreatePartialByteGridValueProviderGridRow(
                row,
                rawText,
                parameter.DefaultValue,
                0x003F,
                partialByteArray,
                !parameter.Attributes.HasWriteAccess());
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Same as CreateDefaultGridViewRow but without returning the row.
        /// </summary>
        private void CreateDefaultGridRow(string rawText, int index, int subIndexSignalFunction)
        {

            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            DataGridViewRow row = AddNewRow(grid);
            if (parameter == null)
            {
                grid.Rows.Remove(row);

                return;
            }
            // The title is only written after the parameter check, since the row is removed
            // otherwise.
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            RegisterGridValueProvider(new DefaultGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue));
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Returns the row so callers can group it, or null after removing the row when the
        /// parameter is missing.
        /// </summary>
        private DataGridViewRow CreateDefaultGridViewRow(string rawText, int index, int subIndexSignalFunction)
        {

            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            DataGridViewRow row = AddNewRow(grid);
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return null;
            }

            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            RegisterGridValueProvider(new DefaultGridValueProvider(row.Cells[valueIndex], parameter.DefaultValue));
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, row.Cells[valueIndex]);
            return row;
        }

        /// <summary>
        /// The two hardware gate items carry 0x00 and 0x08 inside the 0x78 mask.
        /// </summary>
        private void CreateHardwareGateFunctionGridRow(string rawText, int index, int subIndexSignalFunction)
        {

            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            DataGridViewRow row = AddNewRow(grid);

            if (parameter == null)
            {
                grid.Rows.Remove(row);

                return;
            }

            PartialByteComboBoxItem[] partialByteArray =
            {
                new PartialByteComboBoxItem(Resources.GateDeactivate, 0x00),
                new PartialByteComboBoxItem(Resources.GateActivate, 0x08)
            };
            // The row is always writable here; the parameter's write access is not consulted.
            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 0x78, partialByteArray, false);
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateProcessModeGridRow(string rawText, int index, int subIndexSignalFunction)
        {
            // get device the slice module is connected to
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));
            DataGridViewRow row = AddNewRow(grid);
            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }
            // Mode offers only 0x01 and 0x02 inside mask 0x03; there is no item for 0 or 0x03.
            PartialByteComboBoxItem[] partialByteArray =
            {
                new PartialByteComboBoxItem(Resources.MonitoringMode, 0x01),
                new PartialByteComboBoxItem(Resources.MasterMode, 0x02)
            };
            // Like the hardware gate row, the mode row is always writable.
            CreatePartialByteGridValueProviderGridRow(row, rawText, parameter.DefaultValue, 0x03, partialByteArray, false);
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateBreakTimeGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));

            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            // Combo box providers get a parameter value created from the default value instead of
            // the default value object itself.
            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, parameter.DefaultValue, null);
            // Each item value is 48 times its microsecond figure: 1 µs gives 0x30 = 48, 8 µs gives
            // 0x0180 = 384 and 64 µs gives 0x0C00 = 3072.
            CustomComboBoxItem[] breakTimes =
            {
                new CustomComboBoxItem(@"1 µs", 0x30),
                new CustomComboBoxItem(@"2 µs", 0x60),
                new CustomComboBoxItem(@"4 µs", 0xC0),
                new CustomComboBoxItem(@"8 µs", 0x0180),
                new CustomComboBoxItem(@"16 µs", 0x0300),
                new CustomComboBoxItem(@"32 µs", 0x0600),
                new CustomComboBoxItem(@"48 µs", 0x0900),
                new CustomComboBoxItem(@"64 µs", 0x0C00)
            };
            RegisterGridValueProvider(new CustomComboBoxValueProvider(row.Cells[valueIndex], parameterValue, breakTimes));
            row.Cells[valueIndex].ReadOnly = false;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateBaudRateGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));

            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, parameter.DefaultValue, null);
            // Each item value times its frequency gives 48 MHz: 2 MHz gives 0x18 = 24, 500 kHz
            // gives 0x60 = 96 and 125 kHz gives 0x0180 = 384.
            CustomComboBoxItem[] baudRate =
            {
                new CustomComboBoxItem("2 MHz", 0x18),
                new CustomComboBoxItem("1.5 MHz", 0x20),
                new CustomComboBoxItem("1 MHz", 0x30),
                new CustomComboBoxItem("500 kHz", 0x60),
                new CustomComboBoxItem("250 kHz", 0xC0),
                new CustomComboBoxItem("125 kHz", 0x0180)
            };
            RegisterGridValueProvider(new CustomComboBoxValueProvider(row.Cells[valueIndex], parameterValue, baudRate));
            row.Cells[valueIndex].ReadOnly = false;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        private void CreateBitLengthEncoderGridRow(string rawText, int index, int subIndex)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));

            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, parameter.DefaultValue, null);
            // Each item value is the bit count minus one: 8 Bit gives 0x07 and 32 Bit gives 0x1F.
            CustomComboBoxItem[] bitLengthEncoder =
            {
                new CustomComboBoxItem("8 Bit", 0x07),
                new CustomComboBoxItem("9 Bit", 0x08),
                new CustomComboBoxItem("10 Bit", 0x09),
                new CustomComboBoxItem("11 Bit", 0x0A),
                new CustomComboBoxItem("12 Bit", 0x0B),
                new CustomComboBoxItem("13 Bit", 0x0C),
                new CustomComboBoxItem("14 Bit", 0x0D),
                new CustomComboBoxItem("15 Bit", 0x0E),
                new CustomComboBoxItem("16 Bit", 0x0F),
                new CustomComboBoxItem("17 Bit", 0x10),
                new CustomComboBoxItem("18 Bit", 0x11),
                new CustomComboBoxItem("19 Bit", 0x12),
                new CustomComboBoxItem("20 Bit", 0x13),
                new CustomComboBoxItem("21 Bit", 0x14),
                new CustomComboBoxItem("22 Bit", 0x15),
                new CustomComboBoxItem("23 Bit", 0x16),
                new CustomComboBoxItem("24 Bit", 0x17),
                new CustomComboBoxItem("25 Bit", 0x18),
                new CustomComboBoxItem("26 Bit", 0x19),
                new CustomComboBoxItem("27 Bit", 0x1A),
                new CustomComboBoxItem("28 Bit", 0x1B),
                new CustomComboBoxItem("29 Bit", 0x1C),
                new CustomComboBoxItem("30 Bit", 0x1D),
                new CustomComboBoxItem("31 Bit", 0x1E),
                new CustomComboBoxItem("32 Bit", 0x1F)
            };
            RegisterGridValueProvider(new CustomComboBoxValueProvider(row.Cells[valueIndex], parameterValue, bitLengthEncoder));
            row.Cells[valueIndex].ReadOnly = false;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// The provider gets the start and end bit positions, so the Epm_S207 tick row shows bits 0
        /// to 15 of its parameter.
        /// </summary>
        private void CreateExtractedBitsValueGridRow(string rawText, int index, int subIndexSignalFunction, int startBitInValue, int endBitInValue)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));

            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }

            RegisterGridValueProvider(
                new ExtractedBitsValueProvider(row.Cells[valueIndex], parameter.DefaultValue, startBitInValue, endBitInValue));
            // Read-only follows the parameter's write access.
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Used for the Epm_S310 module status, whose items are passed in by the caller.
        /// </summary>
        private void CreateCustomComoBoxGridRow(string rawText, int index, int subIndex, CustomComboBoxItem[] comboBoxItems)
        {
            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndex));

            if (parameter == null)
            {
                grid.Rows.Remove(row);
                return;
            }


            IParameterValue parameterValue = ParameterManager.CreateParameterValue(parameter, parameter.DefaultValue, null);
            RegisterGridValueProvider(new CustomComboBoxValueProvider(row.Cells[valueIndex], parameterValue, comboBoxItems));
            // The status cell is always read-only and gets the online read-only color at creation,
            // before any online result has arrived.
            row.Cells[valueIndex].ReadOnly = true;
            row.Cells[valueIndex].Style.BackColor = OnlineReadonlyBackColor;
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Shared tail of the partial byte builders: sets the title, binds a
        /// PartialByteGridValueProvider with the mask and items, applies readOnly and registers the
        /// cell under the value's parameter. The caller must have added the row already.
        /// </summary>
        private void CreatePartialByteGridValueProviderGridRow(
            DataGridViewRow row,
            string rawText,
            IParameterValue parameterValue,
            int bitMask,
            PartialByteComboBoxItem[] partialByteArray,
            bool readOnly)
        {
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            RegisterGridValueProvider(new PartialByteGridValueProvider(row.Cells[valueIndex], parameterValue, bitMask, partialByteArray));
            row.Cells[valueIndex].ReadOnly = readOnly;
            RegisterParameter(parameterValue.Parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// The parameter is checked before the row is added, so a missing parameter leaves no row
        /// to remove.
        /// </summary>
        private void CreateMultiplyContentGridRow(string rawText, int index, int subIndexSignalFunction,  double valueToBeMultiplied, string unitText)
        {

            IDevice device = DeviceModuleManager.GetDevice(module);
            IParameter parameter = ParameterManager.GetParameter(device, new IndexId(index, subIndexSignalFunction));

            if (parameter == null)
            {
                return;
            }

            DataGridViewRow row = AddNewRow(grid);
            row.Cells[titleIndex].Value = rawText;
            row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
            // The unit text is written into the unit column, which the Epm_S620 builder makes
            // visible.
            row.Cells[unitIndex].Value = unitText;
            row.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;

            // The provider gets the factor passed by the caller together with three fixed constant
            // arguments.
            RegisterGridValueProvider(new MultiplyContentGridvalueProvider(row.Cells[valueIndex], parameter.DefaultValue, valueToBeMultiplied, 0x30, 0x007FFFFF, 0x007FFFFF));
            row.Cells[valueIndex].ReadOnly = !parameter.Attributes.HasWriteAccess();
            RegisterParameter(parameter, row.Cells[valueIndex]);
        }

        /// <summary>
        /// Builds a read-only row whose value derives from two parameters at the same subindex of
        /// two different indexes.
        /// </summary>
        private void CreateSubtractContentGridRow(string rawText, int param1, int param2, int subIndex, string unitText)
        {

            DataGridViewRow row = AddNewRow(grid);

            // Any exception while building, for example from reading DefaultValue of a missing
            // parameter, is caught and the row added above is removed.
            try
            {
                row.Cells[titleIndex].Value = rawText;
                row.Cells[titleIndex].Style.BackColor = OfflineReadonlyBackColor;
                row.Cells[unitIndex].Value = unitText;
                row.Cells[unitIndex].Style.BackColor = OfflineReadonlyBackColor;

                IDevice device = DeviceModuleManager.GetDevice(module);
                IParameter parameter1 = ParameterManager.GetParameter(device, new IndexId(param1, subIndex));
                IParameter parameter2 = ParameterManager.GetParameter(device, new IndexId(param2, subIndex));

                // The provider gets both parameter values, a constant 1 and a constant 0x007FFFFF.
                RegisterGridValueProvider(new SubtractContentGridValueProvider(row.Cells[valueIndex], parameter1.DefaultValue, parameter2.DefaultValue, 1, 0x007FFFFF));
                row.Cells[valueIndex].ReadOnly = true;
                // Both parameters are registered under the same cell, so a notification for either
                // one refreshes this row.
                RegisterParameter(parameter1, row.Cells[valueIndex]);
                RegisterParameter(parameter2, row.Cells[valueIndex]);
            }
            catch
            {
                grid.Rows.Remove(row);
            }

        }

        #region Component Designer Generated Code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The parameter, cell and provider collections and the module reference are cleared in
            // the same branch that disposes components.
            if (disposing && (components != null))
            {
                components.Dispose();
                subscribedParameters.Clear();
                cellsByParameter.Clear();
                gridValueProviders.Clear();
                module = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(
                typeof(ModuleGridControl));
            grid = new DataGridView();
            ((ISupportInitialize)(grid)).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grid.ColumnHeadersVisible = false;
            resources.ApplyResources(grid, "grid");
            grid.EnableHeadersVisualStyles = false;
            grid.MultiSelect = false;
            grid.Name = "grid";
            grid.RowHeadersVisible = false;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.ShowCellErrors = false;
            grid.ShowEditingIcon = false;
            grid.ShowRowErrors = false;

            grid.CellBeginEdit +=
                new DataGridViewCellCancelEventHandler(CellBeginEdit);
            grid.CellClick += new DataGridViewCellEventHandler(grid_CellClick);
            grid.CellEndEdit += new DataGridViewCellEventHandler(grid_CellEndEdit);
            grid.CellLeave += new DataGridViewCellEventHandler(grid_CellLeave);
            grid.KeyDown += new KeyEventHandler(grid_KeyDown);
            grid.PreviewKeyDown += new PreviewKeyDownEventHandler(grid_PreviewKeyDown);
            grid.MouseDown += new MouseEventHandler(grid_MouseDown);
            // 
            // ModuleGridControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Inherit;
            Controls.Add(grid);
            Name = "ModuleGridControl";
            ((ISupportInitialize)(grid)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Created in InitializeComponent; every builder, the column creation and all event
        /// handlers work on this one grid.
        /// </summary>
        private DataGridView grid;

        #region color management

        /// <summary>
        ///     Gets the back color for head lines.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color" /> to be used.</value>
        private static readonly Color HeadLineBackColor = SystemColors.ControlDark;


        /// <summary>
        ///     Gets the back color for readonly cells while offline.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color" /> to be used.</value>
        internal static readonly Color OfflineReadonlyBackColor = SystemColors.Control;

        /// <summary>
        ///     Gets the back color for writeable cells while offline.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color" /> to be used.</value>
        internal static readonly Color OfflineWriteableBackColor = SystemColors.Window;

        /// <summary>
        ///     Gets the back color for readonly cells while online.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color" /> to be used.</value>
        internal static readonly Color OnlineReadonlyBackColor = Colors.DeviceReadOnlyValue;

        /// <summary>
        ///     Gets the back color for writeable cells while online.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color" /> to be used.</value>
        internal static readonly Color OnlineWriteableBackColor = Colors.DeviceValue;

        /// <summary>
        ///     Gets the back color for readonly cells while online and an error has occurred while reading
        ///     the device data.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color" /> to be used.</value>
        internal static readonly Color OnlineErrorReadonlyBackColor = Colors.ReadError;

        /// <summary>
        ///     Gets the back color for writeable cells while online and an error has occurred while writing
        ///     the device data.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color" /> to be used.</value>
        internal static readonly Color OnlineErrorWriteableBackColor = Colors.WriteError;

        #endregion

        #endregion
    }
}
