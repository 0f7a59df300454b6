/*
 * Hosts one device's parameter list as an add-in control. A menu pane on the left (the tree or
 * parameterMenuJalousie) selects a menu item. FillParameterList then picks a list controller,
 * stores that menu's parameters in parameterList.Tag and calls Filter. Filter narrows the
 * parameters by the search box and filter combo, and it caches the last search-plus-filter key in
 * searchTextBox.Tag so an unchanged filter does nothing. UpdateToolBar sets the buttons from
 * write-access protection, view-only mode, execution level and a comparison with a linked offline
 * device; that comparison stores the parameter in currentParameter, which the two device-to-device
 * write buttons act on. Events are subscribed in the constructor and removed in Dispose, and
 * Initialize must supply the device before the menus and toolbar use Device.
 */
#region " Using... "
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterList;
using Lanrovel.GuiToolbox.EditControls.FilterParameters;
using Lanrovel.GuiToolbox.EditControls.Search;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Action;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Notification;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterFileManager;
using Lanrovel.Services.ParameterMenu;
using Lanrovel.Services.WriteAccessProtection;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Services.HelpManager;
using Unity;
using Lanrovel.Gui.PrintParameterList;
using Lanrovel.Model.ParameterMenu;
using Lanrovel.Common.Resources;

#endregion
namespace Lanrovel.AddIn.ParameterList
{
    [HelpDialogReferenceName("HI_00000032")]
    [HelpContextType(HelpTargetContext.DialogWindow, "ParameterList")]
    public partial class ParameterListAddInControl : BasicDialogHelpControl, IAddInControl
    {
        #region private fields

        /// <summary>
        /// Backing field for ParameterFileManager. It is set through the property setter, and the
        /// getter asks SystemManager.InjectServices to call that setter when the field is empty.
        /// </summary>
        private IParameterFileManager parameterFileManager;
        /// <summary>
        /// Backing field for FavoriteChangeNotifier. The getter can replace it with a GetService
        /// lookup on any read.
        /// </summary>
        private IFavoriteChangeNotifier favoriteChangeNotifier;
        /// <summary>
        /// Created lazily by the CompareParameter getter. Nothing else in this class assigns it.
        /// </summary>
        private ICompareParameter compareParameter;
        /// <summary>
        /// Parameter last compared in EnableDisableToolbarButton. Both write-between-devices click
        /// handlers use it as the online-side parameter, so it holds the selection as of the last
        /// toolbar update.
        /// </summary>
        private IParameter currentParameter;
        /// <summary>
        /// Cache for DeviceLinks. While GetService returns null it stays null, and the next read
        /// looks the service up again.
        /// </summary>
        private IDeviceLinks _deviceLinks;
        /// <summary>
        /// Starts true. GetFilterSelection overwrites it (true for ShowAll, false for the four
        /// single filters) just before the print dialog reads it.
        /// </summary>
        private bool allParamsSelected = true;
        /// <summary>
        /// compareParameter, only if NULL Compare Service will be created
        /// </summary>
        [Dependency]
        protected ICompareParameter CompareParameter
        {
            // The property has no setter, so the first read creates one CompareParameter and every
            // later read returns that same instance.
            get
            {
                if (this.compareParameter == null)
                {
                    this.compareParameter = new CompareParameter();
                }
                return this.compareParameter;
            }
        }
        /// <summary>
        /// is created by the DI container during initialization of the instance
        /// </summary>
        [Dependency]
        public IConfiguration Configuration { get; set; }
        /// <summary>
        /// SearchTextBox
        /// </summary>
        private readonly SearchTextBox searchTextBox;
        /// <summary>
        /// ComboBox als Filter
        /// </summary>
        private readonly FilterComboBox comboBoxFilter;
        #endregion
        #region " Specialized constructors... "

        /// <summary>
        /// Mit Designer- und Suchtechnologie-Unterstützung verwenden.
        /// </summary>
        public ParameterListAddInControl()
        {
            // Must run first: the designer creates toolStrip with its seven items, and the Insert
            // indices below depend on them.
            this.InitializeComponent();

            // The search box is created in code rather than by the designer, so it is hosted in
            // the tool strip by a ToolStripControlHost.
            this.searchTextBox = new SearchTextBox
            {
                DefaultText = ResourcesStrings.SearchTextBoxDefaultText
            };
            // Every change of the search text re-runs Filter. Filter refills the list only when
            // the combined search-and-filter key differs from the one cached in searchTextBox.Tag.
            this.searchTextBox.SearchTextChanged += (sender, args) => this.Filter();
            var searchBoxHost = new ToolStripControlHost(this.searchTextBox)
            {
                ControlAlign = ContentAlignment.MiddleLeft,
                Padding = new Padding(10,0,10,0),
                BackColor = this.toolStrip.BackColor
            };

            // The designer adds seven items, so index 6 puts the search box just before
            // toolStripComboBoxKeypadView, which moves to index 7.
            this.toolStrip.Items.Insert(6, searchBoxHost);

            // The filter combo is also hosted through a ToolStripControlHost; its selection drives
            // the attribute checks in Filter.
            this.comboBoxFilter = new FilterComboBox();
            var filterBoxHost = new ToolStripControlHost(this.comboBoxFilter)
            {
                ControlAlign = ContentAlignment.MiddleCenter,
                Padding = new Padding(10, 15, 10, 0),
                BackColor = this.toolStrip.BackColor
            };
            this.comboBoxFilter.FilterSelectedIndexChanged += this.comboBoxFilter_FilterSelectedIndexChanged;
            // Index 7 places the filter box right after the search box and pushes the keypad-view
            // combo to index 8. The resulting order is config button, search box, filter box,
            // keypad combo.
            this.toolStrip.Items.Insert(7, filterBoxHost);

            // The handler is attached before this assignment, so any change event it raises
            // reaches Filter. Here parameterList.Tag holds no parameters yet, so Filter returns
            // early unless ConfigurationViewModified is set.
            this.comboBoxFilter.FilterSelectedValue = FilterTypes.ShowAll;

            // These services are read from SystemManager during construction, so the handlers
            // below can use them without a prior injection call.
            this.AddInManager = SystemManager.GetService<IAddInManager>();
            this.ParameterManager = SystemManager.GetService<IParameterManager>();
            this.ParameterMenu = SystemManager.GetService<IParameterMenu>();
            this.ActionManager = SystemManager.GetService<IActionManager>();
            this.WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            this.ApplicationLogic = SystemManager.GetService<IApplicationLogic>();
            // This subscription has no null check, so GetService must return a write-access
            // protection manager here. Dispose removes the handler again.
            this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged += this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
            // Replaces any injected Configuration with the service instance. The null check below
            // lets the control run without a configuration service.
            this.Configuration = SystemManager.GetService<IConfiguration>();
            if (this.Configuration != null)
            {
                this.Configuration.ConfigurationValueChanged += this.Configuration_configurationValueChanged;
            }
            // Reading FavoriteChangeNotifier can trigger injection or a GetService lookup (see its
            // getter). If both yield null, favorites changes are not followed.
            if (this.FavoriteChangeNotifier != null)
            {
                this.FavoriteChangeNotifier.MonitorWindowFavoritesModified += this.FavoriteChangeNotifier_MonitorWindowFavoritesModified;
            }
        }
        /// <summary>
        /// Reacts on Favorites Change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FavoriteChangeNotifier_MonitorWindowFavoritesModified(object sender, EventArgs e)
        {
            // Initialize makes exactly one pane visible, so this re-runs that pane's selection
            // handler. The handler reloads the list for the current menu item and reselects the
            // parameter remembered for it.
            if (this.parameterMenuJalousie.Visible)
            {
                this.parameterMenuJalousie_SelectedItemChanged(this.parameterMenuJalousie, e);
            }
            else
            {
                this.parameterMenuTree_SelectedItemChanged(this.parameterMenuTree, e);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the ConfigurationView was Modified without the Selection of the ParameterMenu
        /// </summary>
        public bool ConfigurationViewModified { get; set; }
        /// <summary>
        /// reacts when Configurationview has Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Configuration_configurationValueChanged(object sender, Model.Configuration.SetConfigEventArgs e)
        {
            // Only the KeypadView key is handled, and only for devices with a parameter-list
            // extension. Any other key, or a device without an extension, leaves the grid
            // unchanged.
            if (e.ConfigKey == "KeypadView" && SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(this.Device) != null)
            {
                // This flag makes Filter skip both early returns (no parameters, unchanged key),
                // so the rebuilt grid is refilled even when the search and filter stay the same.
                this.ConfigurationViewModified = true;
                // The wait cursor is reset in the finally block of ReInitializeGrid, including
                // when reinitialization throws.
                Cursor.Current = Cursors.WaitCursor;
                this.ReInitializeGrid();
            }
        }
        /// <summary>
        /// Reinitialize the Grid if configurationview has Changed
        /// </summary>
        private void ReInitializeGrid()
        {
            try
            {
                // The controller is chosen again for the current selection, so a keypad-view
                // switch can move between the extension's controller, ParListController and
                // IndexListController.
                this.parameterList.Initialize(this.FindController());
                this.Filter();
                // Setting SelectedIndex raises toolStripComboBoxKeypadView_SelectedIndexChanged
                // whenever the index actually changes. That handler writes the matching KeypadView
                // value back to user configuration.
                if (this.IsSupportKeypadView())
                {
                    this.toolStripComboBoxKeypadView.SelectedIndex = 1;
                }
                else
                {
                    this.toolStripComboBoxKeypadView.SelectedIndex = 0;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are traced and not rethrown, so a grid failure does not propagate out
                // of the configuration change event.
                SystemManager.GetTracing(this).Exception(exc);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Comboboxfilter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFilter_FilterSelectedIndexChanged(object sender, EventArgs e)
        {
            // Any filter combo change runs Filter. The cached key in searchTextBox.Tag decides
            // whether the list is actually refilled.
            this.Filter();
        }
        #endregion
        #region " AddInControl-Members... "
        /// <summary>
        /// Device
        /// </summary>
        public IDevice Device { get; private set; }
        /// <summary>
        /// SupportKeyPad
        /// </summary>
        public bool SupportKeypad { get; set; }
        /// <summary>
        /// AddInManager
        /// </summary>
        private IAddInManager AddInManager { get; set; }
        /// <summary>
        /// ParameterManager
        /// </summary>
        private IParameterManager ParameterManager { get; set; }
        /// <summary>
        /// ParameterMenu
        /// </summary>
        private IParameterMenu ParameterMenu { get; set; }
        /// <summary>
        /// ActionManager
        /// </summary>
        private IActionManager ActionManager { get; set; }
        /// <summary>
        /// WriteAccessProtection 
        /// </summary>
        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }
        /// <summary>
        /// Gets or sets the IParameterFileManager
        /// </summary>
        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            get
            {
                // When the field is empty, SystemManager.InjectServices is asked to set this
                // instance's [Dependency] properties, which reaches the setter below. If injection
                // sets nothing, null is returned.
                if (this.parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return this.parameterFileManager;
            }
            set
            {
                this.parameterFileManager = value;
            }
        }
        /// <summary>
        /// Used to check whether the view-only mode is active
        /// </summary>
        private IApplicationLogic ApplicationLogic { get; set; }
        /// <summary>
        /// DeviceLinks
        /// </summary>
        [Dependency]
        protected IDeviceLinks DeviceLinks { get { return this._deviceLinks ?? (this._deviceLinks = SystemManager.GetService<IDeviceLinks>()); } }
        /// <summary>
        /// FavoriteChangeNotifier
        /// </summary>
        [Dependency]
        public IFavoriteChangeNotifier FavoriteChangeNotifier
        {
            get
            {
                // Injection is tried only while the field is empty and SystemManager is
                // initialized. In every other case, including when a value is already stored, the
                // field is replaced by a fresh GetService lookup.
                if (this.favoriteChangeNotifier == null && SystemManager.IsInitialized)
                {
                    SystemManager.InjectServices(this);
                }
                else
                {
                    this.favoriteChangeNotifier = SystemManager.GetService<IFavoriteChangeNotifier>();
                }
                return this.favoriteChangeNotifier;
            }
            set
            {
                this.favoriteChangeNotifier = value;
            }
        }
        /// <summary>
        /// Assigns the device and the control description.
        /// </summary>
        /// <param name="controlDescription">Enthält die InterfaceDescription</param>
        /// <param name="device">Jeweilliges Device</param>
        public void Initialize(IAddInControlDescription controlDescription, IDevice device)
        {
            // Device must be assigned first, because the extension lookup and FindController below
            // both read it.
            this.Device = device;
            this.AddInControlDescription = controlDescription;
            var keypadView = false;
            // The extension's HasTreeMenu chooses the pane: true shows the tree, and false or no
            // extension shows parameterMenuJalousie.
            var functionStrategyExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(this.Device);
            if (functionStrategyExtension != null)
            {
                keypadView = functionStrategyExtension.HasTreeMenu;
            }
            // No menu item is selected at this point, so unless the extension supplies a
            // controller, FindController returns ParListController.
            this.parameterList.Initialize(this.FindController());

            // The keypad-view combo is shown only when IsSupportKeypadView is true, that is, an
            // extension supporting keypad and a stored KeypadView value of true. It then starts at
            // index 1.
            if (this.IsSupportKeypadView())
            {
                this.toolStripComboBoxKeypadView.SelectedIndex = 1;
                this.toolStripComboBoxKeypadView.Visible = true;
            }
            else
            {
                this.toolStripComboBoxKeypadView.Visible = false;
            }
            // Only the pane that becomes visible is initialized with the device.
            // SelectedMenuDescription, MenuHierarchy and the favorites handlers use Visible to
            // decide which pane to consult.
            if (keypadView)
            {
                this.parameterMenuTree.Initialize(device);
                this.parameterMenuTree.Visible = true;
                this.parameterMenuJalousie.Visible = false;
            }
            else
            {
                this.parameterMenuJalousie.Initialize(device);
                this.parameterMenuTree.Visible = false;
                this.parameterMenuJalousie.Visible = true;
            }
        }
        /// <summary>
        /// Referenz auf das eigentliche Control.
        /// </summary>
        public Control AddInControl
        {
            get { return this; }
        }
        /// <summary>
        /// Contains DescriptionData
        /// </summary>
        public IAddInControlDescription AddInControlDescription { get; private set; }
        /// <summary>
        /// Starts Polling
        /// </summary>
        public void OnShowAddInControl()
        {
            // Communication is resumed before the list's saved configuration is restored.
            // OnHideAddInControl suspends the same communication again.
            this.parameterList.ResumeCommunication();
            this.parameterList.RestoreConfiguration();
        }
        /// <summary>
        /// Ends Polling
        /// </summary>
        public void OnHideAddInControl()
        {
            this.parameterList.SuspendCommunication();
        }
        #endregion
        #region " Events of embedded GUI-Controls... "
        #region ParameterMenuJalousie Events
        /// <summary>
        /// saves the changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parameterMenuJalousie_SelectedItemChanging(object sender, EventArgs e)
        {
            // SelectedItem is read while the change is still pending; the list's current parameter
            // is recorded against the item it returns.
            var selectedMenuDescription = this.parameterMenuJalousie.SelectedItem;
            if (selectedMenuDescription == null)
            {
                return;
            }

            try
            {
                // Storing the current parameter's Id with the menu item lets
                // parameterMenuJalousie_SelectedItemChanged get it back through
                // GetCurrentParameter and reselect that parameter.
                var parameter = this.parameterList.CurrentParameter;
                if (parameter != null)
                {
                    this.parameterMenuJalousie.SetCurrentParameter(selectedMenuDescription, parameter.Id);
                }
            }
            catch (Exception exc)
            {
                // Failures are only traced, so an error while remembering the position does not
                // stop the menu change event.
                SystemManager.GetTracing(this).Exception(exc);
            }
        }
        /// <summary>
        /// Selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [SuppressMessage("Microsoft.Performance", "CA1809")]
        private void parameterMenuJalousie_SelectedItemChanged(object sender, EventArgs e)
        {
            var selectedMenuDescription = this.parameterMenuJalousie.SelectedItem;

            if (selectedMenuDescription == null)
            {
                return;
            }
            IParameter selectedParameter = null;
            // A menu item with no remembered Id yields null here, and the list is filled without
            // setting a current parameter.
            var parameterId = this.parameterMenuJalousie.GetCurrentParameter(selectedMenuDescription);
            if (parameterId != null)
            {
                // The remembered Id is resolved on this control's Device. If no parameter is
                // found, FillParameterList receives null and nothing is reselected.
                selectedParameter = this.ParameterManager.GetParameter(this.Device, parameterId);
            }
            this.FillParameterList(selectedMenuDescription, selectedParameter);
        }
        #endregion
        #region ParameterMenuTree Events
        /// <summary>
        /// Selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parameterMenuTree_SelectedItemChanging(object sender, EventArgs e)
        {
            // Same steps as parameterMenuJalousie_SelectedItemChanging, applied to the tree pane.
            var selectedMenuDescription = this.parameterMenuTree.SelectedItem;
            if (selectedMenuDescription == null)
            {
                return;
            }

            try
            {
                var parameter = this.parameterList.CurrentParameter;
                if (parameter != null)
                {
                    // The current parameter's Id is stored with this tree item so that
                    // parameterMenuTree_SelectedItemChanged can reselect it later.
                    this.parameterMenuTree.SetCurrentParameter(selectedMenuDescription, parameter.Id);
                }
            }
            catch (Exception exc)
            {
                // Failures are traced and not rethrown, as in the jalousie handler.
                SystemManager.GetTracing(this).Exception(exc);
            }
        }
        /// <summary>
        /// Selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [SuppressMessage("Microsoft.Performance", "CA1809")]
        private void parameterMenuTree_SelectedItemChanged(object sender, EventArgs e)
        {
            var selectedMenuDescription = this.parameterMenuTree.SelectedItem;

            if (selectedMenuDescription == null)
            {
                return;
            }
            IParameter selectedParameter = null;
            // As in the jalousie handler, the remembered Id for the item is resolved on Device and
            // passed to FillParameterList for reselection.
            var parameterId = this.parameterMenuTree.GetCurrentParameter(selectedMenuDescription);
            if (parameterId != null)
            {
                selectedParameter = this.ParameterManager.GetParameter(this.Device, parameterId);
            }
            this.FillParameterList(selectedMenuDescription, selectedParameter);
        }
        #endregion
        #region MenuDescription Properties
        /// <summary>
        /// SelectedMenuDescription property. It returns the SelectItem of visible Menu.
        /// </summary>
        /// <value>the SelectedMenu</value>
        IMenuDescription SelectedMenuDescription
        {
            get
            {
                // The jalousie pane is checked first. When neither pane is visible, null is
                // returned, which callers treat as no menu: printing does nothing and
                // IsFavoritesEntry returns false.
                if (this.parameterMenuJalousie.Visible)
                {
                    return this.parameterMenuJalousie.SelectedItem;
                }
                if (this.parameterMenuTree.Visible)
                {
                    return this.parameterMenuTree.SelectedItem;
                }

                return null;
            }
        }
        /// <summary>
        /// Gets the Hierarchy of the SelectedMenu.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="menuDescription">The parameter-menu description.</param>
        /// <returns>the  SelectedMenuHierarchy</returns>
        string MenuHierarchy(IDevice device, IMenuDescription menuDescription)
        {
            // Both branches call parameterMenuJalousie.GetHierarchyName. Only the third argument
            // differs: true while the jalousie pane is visible, false while the tree pane is.
            if (this.parameterMenuJalousie.Visible)
            {
                return this.parameterMenuJalousie.GetHierarchyName(device, menuDescription, true);
            }
            if (this.parameterMenuTree.Visible)
            {
                return this.parameterMenuJalousie.GetHierarchyName(device, menuDescription, false);
            }
            // Null when neither pane is visible; tsbPrint_Click passes the result as PrintTitle.
            return null;
        }
        #endregion

        /// <summary>
        /// Füllt die Parameter in die Parameterliste ein.
        /// </summary>
        private void FillParameterList(IMenuDescription menu, IParameter selectedParameter)
        {
            if (menu == null)
            {
                return;
            }

            try
            {
                // The menu's parameters are not put into the list directly. They are stored in Tag
                // below for Filter to read.
                var parameters = this.ParameterMenu.GetParameters(this.Device, menu);

                // Editability follows view-only mode before the list is reinitialized. For
                // protected devices, UpdateWriteAccessProtectionState below sets AllowEdit again.
                this.parameterList.AllowEdit = !this.ApplicationLogic.IsViewOnlyModeActive;
                this.parameterList.Initialize(this.FindController());

            
                // Filter reads this Tag as a ReadOnlyCollection<IParameter>. Any other type from
                // GetParameters is treated as an empty list there.
                this.parameterList.Tag = parameters;

                // Clearing the cached key matters: with the same search text and filter on a new
                // menu, Filter would otherwise find an equal key and keep the old menu's rows.
                this.ClearLastFilter();
                this.Filter();

                if (selectedParameter != null)
                {
                    // Reselection happens after Filter has filled the rows from the new menu.
                    this.parameterList.CurrentParameter = selectedParameter;
                }

                // Only devices that have a protection state get AllowEdit recomputed.
                // UpdateWriteAccessProtectionState also calls UpdateToolBar, so the toolbar is
                // updated twice on that path.
                if (this.WriteAccessProtectionManager.HasWriteAccessProtectionState(this.Device))
                {
                    this.UpdateWriteAccessProtectionState();
                }
            
                this.UpdateToolBar();
            }
            catch (Exception exc)
            {
                // Errors while loading a menu are traced and not rethrown, and the list keeps
                // whatever state it had reached.
                SystemManager.GetTracing(this).Exception(exc);
            }
        }

        /// <summary>
        /// findCotroller
        /// </summary>
        /// <returns>returns ListController</returns>
        private IParameterListController FindController()
        {
            // The controller supplied by the extension takes priority. Otherwise, any index
            // parameter in the selected menu selects IndexListController, and everything else uses
            // ParListController.
            var functionStrategyExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(this.Device);
            if (functionStrategyExtension != null)
            {
                var controller = functionStrategyExtension.GetParameterListController();
                if (controller != null)
                {
                    return controller;
                }
            }

            // Both panes are read whatever their visibility. When both have a selection, the
            // jalousie item decides the controller.
            var menuParameter = this.parameterMenuJalousie.SelectedItem;
            var menuparameter2 = this.parameterMenuTree.SelectedItem;
            if (menuParameter == null && menuparameter2 == null)
            {
                return new ParListController();
            }
            if (this.ParameterMenu == null)
            {
                return new ParListController();
            }
            IEnumerable<IParameter> parameters = null;
            if (menuParameter != null)
            {
                parameters = this.ParameterMenu.GetParameters(this.Device, menuParameter);
            }
            else if (menuparameter2 != null)
            {
                parameters = this.ParameterMenu.GetParameters(this.Device, menuparameter2);
            }
            // One IIndexParameter among the menu's parameters is enough to switch the whole list
            // to IndexListController.
            if (parameters != null && parameters.OfType<IIndexParameter>().Any())
            {
                return new IndexListController();
            }

            return new ParListController();
        }
        /// <summary>
        /// SelectedParametersChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parameterList_SelectedParametersChanged(object sender, EventArgs e)
        {
            // Each selection change recomputes the toolbar, which includes the offline comparison
            // and the update of currentParameter in EnableDisableToolbarButton.
            this.UpdateToolBar();
        }

        #region " Special Properties... "
        /// <summary>
        /// Gets/sets a value that indicates whether small icons should be displayed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(false)]
        public bool SmallIcons
        {
            get
            {
                // Only the width is checked, so any scaling width other than 16 reports false.
                return this.toolStrip.ImageScalingSize.Width == 16;
            }
            set
            {
                // True selects 16×16 images, and false restores the 32×32 size the designer sets.
                if (value)
                {
                    this.toolStrip.ImageScalingSize = new Size(16, 16);
                }
                else
                {
                    this.toolStrip.ImageScalingSize = new Size(32, 32);
                }
            }
        }
        #endregion
        /// <summary>
        /// Updates the FactorySetting Button Tooltip text.
        /// </summary>
        private void SetFactorySettingButtonToolTip(bool factorySettingEnabled)
        {
            // Enabled is set here. The extended tooltip with the default value is used only when
            // the button is enabled and a selected value exists.
            this.tsbApplyFactorySetting.Enabled = factorySettingEnabled;
            if (!factorySettingEnabled)
            {
                // A disabled button always shows the plain tooltip, whatever is selected.
                this.tsbApplyFactorySetting.ToolTipText = ResourcesStrings.ApplyFactorySettings;
            }
            else if(this.parameterList != null)
            {
                if (this.parameterList.GetSelectedParameterValue() != null)
                {
                    // The first entry of SelectedParameters supplies the default value text and
                    // the unit, joined by a space. Null parts become empty text through the ?.
                    // operators, so a missing unit leaves a trailing space.
                    var parameterValue = this.parameterList?.SelectedParameters[0];
                    this.tsbApplyFactorySetting.ToolTipText = ResourcesStrings.ApplyFactorySettingsEx 
                        + parameterValue?.DefaultValue?.ValueText
                        + " "
                        + parameterValue?.Unit;
                }
                else
                {
                    this.tsbApplyFactorySetting.ToolTipText = ResourcesStrings.ApplyFactorySettings;
                }
            }
        }
        /// <summary>
        /// determines if Factory Setting is enabled
        /// </summary>
        /// <returns>true if factorysetting ist enabled</returns>
        private bool IsFactorySettingEnabled()
        {
            // Starts from whether the device is write-protected. This flag decides whether the
            // per-parameter check below runs at all.
            var enabled = this.WriteAccessProtectionManager.HasWriteAccessProtectionState(this.Device) && this.WriteAccessProtectionManager.IsWriteProtected(this.Device);
            // In the favorites menu, the state ProtectedForActiveFavorites turns the flag back
            // off, so such a device is checked like an unprotected one.
            if (enabled && this.IsFavoritesEntry(this.SelectedMenuDescription))
            {
                enabled = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device) != Model.WriteAccessProtection.WriteProtectionState.ProtectedForActiveFavorites;
            }
            // True needs the flag off, online execution and a selected parameter with write access
            // and a verified default value. Example: an unprotected device online with one such
            // parameter gives true; a write-protected device outside favorites gives false without
            // looking at any parameter.
            if (!enabled && this.ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Online)
            {
                foreach (var item in this.parameterList.SelectedParameters)
                {
                    // The first qualifying selected parameter ends the loop; a selection with none
                    // of them gives false.
                    if (item.Attributes.HasWriteAccess() && item.DefaultValue.IsVerified)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Aktualisiert den ToolBar.
        /// </summary>
        private void UpdateToolBar(IParameterResult parameterResult = null)
        {
            // Disable or enable Tooltale factory setting button.
            var enabled = this.IsFactorySettingEnabled();

            //enable or disable  write Buttons

            if (!this.CompareParameter.IsSelectedOfflineDevice())
            {
                // For a device that is not offline, both write buttons are shown but start
                // disabled with their plain tooltips. Only EnableDisableToolbarButton can enable
                // them, and only when a linked device exists.
                this.tsbWriteValueFromDeviceToLinkedOfflineDevice.Visible = true;
                this.tsbWriteValueFromLinkedOfflineDeviceToDevice.Visible = true;
                this.tsbWriteValueFromDeviceToLinkedOfflineDevice.Enabled = false;
                this.tsbWriteValueFromLinkedOfflineDeviceToDevice.Enabled = false;
                this.tsbWriteValueFromDeviceToLinkedOfflineDevice.ToolTipText = ResourcesStrings.WriteOnlineDeviceToLinkedOfflineDevice;
                this.tsbWriteValueFromLinkedOfflineDeviceToDevice.ToolTipText = ResourcesStrings.WriteLinkedOfflineDeviceToOnlineDevice;
                if (this.CompareParameter.HasLinkedDevice())
                {
                    this.EnableDisableToolbarButton();
                }
            }
            else
            {
                // For an offline device, both device-to-device write buttons are hidden entirely.
                this.tsbWriteValueFromDeviceToLinkedOfflineDevice.Visible = false;
                this.tsbWriteValueFromLinkedOfflineDeviceToDevice.Visible = false;
            }

            // Set the appropriate tooltip text
            this.SetFactorySettingButtonToolTip(enabled);

            // Enable or disable Config-MenuButtons

            var final = false;
            var currentMenu = this.SelectedMenuDescription;
            var isViewOnlyModeActive = this.ApplicationLogic.IsViewOnlyModeActive;
            // Same protection test as in IsFactorySettingEnabled, but without the favorites
            // exception.
            var wap = this.WriteAccessProtectionManager.HasWriteAccessProtectionState(this.Device) && this.WriteAccessProtectionManager.IsWriteProtected(this.Device);
            // The user-menu configuration button needs all of these: no view-only mode, no write
            // protection, the favorites menu selected, and an extension that reports a
            // configuration dialog. If any is missing, it stays disabled.
            if (!isViewOnlyModeActive && !wap && this.IsFavoritesEntry(currentMenu))
            {
                var functionStrategyExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(this.Device);
                if (functionStrategyExtension != null)
                {
                    final = functionStrategyExtension.HasUserMenuConfigurationDialog;
                }
            }
            this.tsbConfigUserMenu.Enabled = final;
        }
        /// <summary>
        /// EnableDisable ToolbarButton if the Parameters have Selected differently.
        /// </summary>
        private void EnableDisableToolbarButton()
        {
            // wap starts as the device's write-protection flag. In the favorites menu,
            // ProtectedForActiveFavorites clears it, so the buttons can still be enabled there.
            var wap = this.WriteAccessProtectionManager.HasWriteAccessProtectionState(this.Device) && this.WriteAccessProtectionManager.IsWriteProtected(this.Device);
            if (wap && IsFavoritesEntry(this.SelectedMenuDescription))
            {
                wap = this.WriteAccessProtectionManager.GetWriteAccessProtectionState(this.Device) != Model.WriteAccessProtection.WriteProtectionState.ProtectedForActiveFavorites;
            }
            // Nothing changes unless the selected value carries a parameter; the buttons then keep
            // the disabled state set by UpdateToolBar.
            var selectedParameterValue = this.parameterList.GetSelectedParameterValue();
            if (selectedParameterValue != null && selectedParameterValue.Parameter != null )
            {
                ICompareParameterResult compareParameterResult = null;
                // The selected value is compared with the linked offline device. currentParameter
                // is updated right after, whether or not the buttons end up enabled.
                compareParameterResult = this.CompareParameter.CompareOffineParameter(selectedParameterValue);
                this.currentParameter = selectedParameterValue.Parameter;
                // The next if is nested inside this one. Enabling therefore requires a comparison
                // result marked as a settings parameter, no effective write protection, and online
                // execution.
                if (compareParameterResult != null && compareParameterResult.IsSettingsParameter)
                    if (!wap && this.ActionManager.ExecutionLevel == ActionManagerExecutionLevel.Online)
                {
                        this.tsbWriteValueFromDeviceToLinkedOfflineDevice.Enabled = true;
                        this.tsbWriteValueFromLinkedOfflineDeviceToDevice.Enabled = true;
                        // Each tooltip shows the value its button would write: the online value
                        // text with its unit for the online-to-offline button, and the compared
                        // offline value text (or "?" when absent) with its unit for the reverse
                        // button.
                        this.tsbWriteValueFromDeviceToLinkedOfflineDevice.ToolTipText = ResourcesStrings.WriteOnlineDeviceToLinkedOfflineDeviceEx
                            + (selectedParameterValue != null ? selectedParameterValue?.ValueText : "?")
                            + " "
                            + (selectedParameterValue != null ? selectedParameterValue.Parameter?.Unit : "");
                        this.tsbWriteValueFromLinkedOfflineDeviceToDevice.ToolTipText =  ResourcesStrings.WriteLinkedOfflineDeviceToOnlineDeviceEx 
                            + (compareParameterResult?.ComparedParameterValue != null ? compareParameterResult?.ComparedParameterValue?.ValueText : "?")
                            + " "
                            + compareParameterResult?.ComparedParameterValue?.Parameter?.Unit;
                    }
            }
        }

        /// <summary>
        /// Setzt den zuletzt ausgeführten Filter zurück.
        /// </summary>
        private void ClearLastFilter()
        {
            // Filter compares its new key with this Tag, and null never equals a built key, so the
            // next Filter call always refills the list.
            this.searchTextBox.Tag = null; //forces a re-filter in future
        }

        /// <summary>
        /// Resets the search text and filter selection and stores the resulting filter
        /// </summary>
        private void ClearFilter()
        {
            this.searchTextBox.Clear();
            var searchText = this.searchTextBox.SearchText;
            this.comboBoxFilter.FilterSelectedValue = FilterTypes.ShowAll;
            var filterVisible = this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Settings);
            var filterReading = this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Reading);
            var filterChange = this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Changes);
            var filterModified = this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Modified);

            this.searchTextBox.Tag = searchText + filterVisible + filterReading + filterChange + filterModified;
        }

        /// <summary>
        /// Führt den Filter neu aus.
        /// </summary>
        private void Filter()
        {
            // ShowAll and None both count as no active filter for the list's visibility marker;
            // every other value marks the filter active.
            if (this.comboBoxFilter.FilterSelectedValue == FilterTypes.ShowAll || this.comboBoxFilter.FilterSelectedValue == FilterTypes.None)
            {
                this.parameterList.FilterActiveVisibility(false);
            }
            else
            {
                this.parameterList.FilterActiveVisibility(true);
            }
            // The menu's parameters come from FillParameterList through Tag. A missing or
            // differently typed Tag yields an empty collection.
            var parameters = this.parameterList.Tag as ReadOnlyCollection<IParameter> ?? new ReadOnlyCollection<IParameter>(Array.Empty<IParameter>());

            // With no parameters there is nothing to show, unless a configuration change forces
            // the empty list to be refilled.
            if (!this.ConfigurationViewModified && parameters.Count == 0)
            {
                return;
            }
                
            var filteredParameters = new List<IParameter>();
            // In keypad view only index parameters that have a DisplayCode become candidates, and
            // the combo is kept visible at index 1.
            if (this.IsSupportKeypadView())
            {
                this.toolStripComboBoxKeypadView.SelectedIndex = 1;
                this.toolStripComboBoxKeypadView.Visible = true;
                //with KeypadView
                foreach (var param in parameters)
                {
                    if (param is IIndexParameter indexParameter)
                    {
                        // Index parameters with a null DisplayCode are left out of the keypad
                        // candidates.
                        if(indexParameter.DisplayCode != null)
                        filteredParameters.Add(indexParameter);
                    }
                }
            }
            else
            {
                // Without keypad view the combo is set to index 0 and filteredParameters stays
                // empty, so the full parameter list is used below.
                this.toolStripComboBoxKeypadView.SelectedIndex = 0;
                // Without KeypadView do nothing                
            }
            var searchText = this.searchTextBox.SearchText;
            // Each flag is true when ShowAll is set or its own filter is set. These flags only
            // build the cache key; the loops below test the filter value directly.
            var filterVisible =  this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Settings);
            var filterReading = this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Reading);
            var filterChange = this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Changes);
            var filterModified =  this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.ShowAll) || this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Modified);
            var currentFilter = this.searchTextBox.Tag as string;

            // Cache key example: search text "pump" with ShowAll gives "pumpTrueTrueTrueTrue". An
            // equal key with no configuration change ends the method without touching the list.
            var newFilter = searchText + string.Concat(filterVisible, filterReading, filterChange, filterModified);
            if (!this.ConfigurationViewModified && currentFilter == newFilter)
            {
                return;
            }

            // The current parameter is captured before FillList replaces the rows and is set again
            // afterwards.
            var selectedParameter = this.parameterList.CurrentParameter;

            var paraVisList = new List<IParameter>();

            // Lowercased after the key was built, so the key keeps the typed casing while matching
            // ignores case.
            searchText = searchText.ToLowerInvariant(); //for case insensitive check of contains only do once

            // If keypad view found no index parameter with a DisplayCode, filteredParameters is
            // empty and the else branch filters the full parameter list instead.
            if (filteredParameters.Count != 0) //list with KeypadView
            {
                foreach (var iparameter in filteredParameters)
                {
                    // Each selected filter flag drops parameters that lack the matching attribute:
                    // Settings needs IsSetting, Reading needs IsReading, Changes needs
                    // IsOtherWriting and Modified needs HasWriteAccess. When several flags are
                    // set, all of them must match.
                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Settings)
                        && !iparameter.Attributes.IsSetting())
                    {
                        continue;
                    }
            
                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Reading)
                        && !iparameter.Attributes.IsReading())
                    {
                        continue;
                    }

                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Changes)
                        && !iparameter.Attributes.IsOtherWriting())
                    {
                        continue;
                    }

                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Modified)
                        && !iparameter.Attributes.HasWriteAccess())
                    {
                        continue;
                    }

                    var contained = false;
                    // An empty search accepts every parameter that passed the attribute checks.
                    if (string.IsNullOrEmpty(searchText))
                    {
                        contained = true;
                    }
                    else
                    {
                        // The active controller decides which texts are searchable. A null result
                        // drops the parameter whenever a search text is entered.
                        var searchTexts = this.parameterList.Controller.GetSearchTexts(iparameter);
                        if (searchTexts == null)
                        {
                            continue;
                        }
                        foreach (var item in searchTexts)
                        {
                            // A match is any non-empty text that contains the search, both
                            // lowercased. For example, "Temp" becomes "temp" and matches "Motor
                            // temperature".
                            if (!string.IsNullOrEmpty(item) && item.ToLowerInvariant().Contains(searchText))
                            {
                                contained = true;
                                break;
                            }
                        }
                    }
                    if (contained)
                    {
                        paraVisList.Add(iparameter);
                    }
                }
            }
            else //list without KeypadView
            {
                // Same attribute and search checks as the keypad branch, applied to every
                // parameter of the menu.
                foreach (var iparameter in parameters)
                {
                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Settings)
                        && !iparameter.Attributes.IsSetting())
                    {
                        continue;
                    }

                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Reading)
                        && !iparameter.Attributes.IsReading())
                    {
                        continue;
                    }

                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Changes)
                        && !iparameter.Attributes.IsOtherWriting())
                    {
                        continue;
                    }

                    if (this.comboBoxFilter.FilterSelectedValue.HasFlag(FilterTypes.Modified)
                        && !iparameter.Attributes.HasWriteAccess())
                    {
                        continue;
                    }

                    var contained = false;
                    if (string.IsNullOrEmpty(searchText))
                    {
                        contained = true;
                    }
                    else
                    {
                        // The texts come from parameterList.Controller, which FillParameterList
                        // and ReInitializeGrid replace before filtering.
                        var searchTexts = this.parameterList.Controller.GetSearchTexts(iparameter);
                        if (searchTexts == null)
                        {
                            continue;
                        }
                        foreach (var item in searchTexts)
                        {
                            if (!string.IsNullOrEmpty(item) && item.ToLowerInvariant().Contains(searchText))
                            {
                                contained = true;
                                break;
                            }
                        }
                    }
                    if (contained)
                    {
                        paraVisList.Add(iparameter);
                    }
                }
            }
            // The key is stored only after a full run, so an early return leaves the previous key
            // in place.
            this.searchTextBox.Tag = newFilter;
            // The list control is locked while FillList replaces its rows with the filtered
            // parameters.
            lock (this.parameterList)
            {
                this.parameterList.FillList(paraVisList);
            }

            // Restores the parameter captured before FillList.
            this.parameterList.CurrentParameter = selectedParameter;

            // The copy drop-down is disabled when no parameter passed the filter, and enabled
            // otherwise.
            if (paraVisList.Count == 0)
            {
                this.tsCopy.Enabled = false;
            }
            else
            {
                this.tsCopy.Enabled = true;
            }
        }

        /// <summary>
        /// returns whether KeypadView is supported or not
        /// </summary>
        /// <returns>returns bool</returns>
        private bool IsSupportKeypadView()
        {
            // Keypad view needs both an extension with IsSupportKeypad and a stored KeypadView
            // value of true. A missing extension, a missing configuration service or a stored
            // false all give false.
            var functionStrategyExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(this.Device);
            if (functionStrategyExtension == null || functionStrategyExtension.IsSupportKeypad == false)
            {
                return false;
            }

            var configurationManager = SystemManager.GetService<IConfiguration>();
            if (configurationManager == null)
            {
                return false;
            }

            // Returns false when the key has never been stored.
            return configurationManager.GetValue("KeypadView", false);
        }
        #endregion

        #region ToolBar-Methods
        /// <summary>
        /// the event-handler for Factory Settings
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Events</param>
        private void tsbApplyFactorySetting_Click(object sender, EventArgs e)
        {
            this.parameterList.ApplyFactorySettings();
        }
        /// <summary>
        /// Parameter printout to PDF
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the events</param>
        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // Printing needs a menu selection; with none, the click does nothing.
            var selectedMenu = this.SelectedMenuDescription;
            if (selectedMenu == null)
            {
                return;
            }

            // For printing, keypad support comes from the extension alone. IsSupportKeypadView
            // also requires the KeypadView configuration value.
            var isSupportKeypad = false;
            var parameterListExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(this.Device);
            if (parameterListExtension != null)
            {
                isSupportKeypad = parameterListExtension.IsSupportKeypad;
            }

            // Only the first parameter of the whole device is examined. IsIndexParameter tells the
            // dialog whether that parameter is an index parameter.
            var examinationParameter = this.ParameterManager.GetParameters(this.Device).FirstOrDefault();

            // Object initializers run in order, so GetFilterSelection (Line3) updates
            // allParamsSelected before AllParamSelected reads it.
            var printParameterListForm = new PrintParameterListDialog(this.parameterList.AllParameters, isSupportKeypad)
            {
                Device = this.Device,
                PrintTitle = this.MenuHierarchy(this.Device, selectedMenu),
                Line2 = selectedMenu.Text,
                Line3 = this.GetFilterSelection(),
                AllParamSelected = this.allParamsSelected,
                ShowAddressAndDisplayCode = this.parameterList.Controller is ParListController,
                IsIndexParameter = examinationParameter is IIndexParameter,
            };
            // The dialog is modal and is disposed once it closes.
            printParameterListForm.ShowDialog(this);
            printParameterListForm.Dispose();
        }
        /// <summary>
        /// Returns filter line for print preview
        /// </summary>
        private string GetFilterSelection()
        {
            // Besides returning the filter line, this sets allParamsSelected for the print dialog.
            // A value not listed here, such as None, returns null and leaves the flag unchanged.
            switch (this.comboBoxFilter.FilterSelectedValue)
            {
                case FilterTypes.ShowAll:
                    this.allParamsSelected = true;
                    // For ShowAll: keypad view with an empty search gives VisibleKeypad; keypad
                    // view with a search gives MultipleFilters; a search without keypad view gives
                    // the SearchFor text, a space and the search; otherwise the combo's
                    // FilterSelection text.
                    if (this.IsSupportKeypadView() && string.IsNullOrEmpty(this.searchTextBox.SearchText.Trim()))
                    {
                        return ResourcesStrings.VisibleKeypad;
                    }

                    var multipleFilter = ResourcesStrings.MultipleFilters;
                    if (this.IsSupportKeypadView())
                    {
                        return multipleFilter;
                    }
                    if (!this.IsSupportKeypadView() && !string.IsNullOrEmpty(this.searchTextBox.SearchText.Trim()))
                    {
                        // Trim is used only for the emptiness test; the printed search text keeps
                        // its original spaces.
                        multipleFilter = ResourcesStrings.SearchFor + " " + this.searchTextBox.SearchText;
                        return multipleFilter;
                    }
                    return this.comboBoxFilter.FilterSelection;

                case FilterTypes.Modified:
                case FilterTypes.Settings:
                case FilterTypes.Reading:
                case FilterTypes.Changes:
                    // A single filter combined with keypad view or a non-empty search prints as
                    // MultipleFilters. A single filter alone prints the combo's FilterSelection
                    // text.
                    this.allParamsSelected = false;
                    var anotherFilter = ResourcesStrings.MultipleFilters;
                    if (this.IsSupportKeypadView())
                    {
                        return anotherFilter;
                    }
                    if (!string.IsNullOrEmpty(this.searchTextBox.SearchText.Trim()))
                    {
                        return anotherFilter;
                    }
                    return this.comboBoxFilter.FilterSelection;
                default:
                    return null;
            }
        }
        /// <summary>
        /// opens config menu dialog by clicked on config button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbConfigUserMenu_Click(object sender, EventArgs e)
        {
            var functionStrategyExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(this.Device);
            if (functionStrategyExtension == null)
            {
                return;
            }

            // After the dialog closes, favorites listeners are notified and the visible pane's
            // selection handler reloads the list, so user-menu edits appear at once.
            functionStrategyExtension.ShowUserMenuConfigurationDialog(this);
            // The ?. skips the notification when no notifier is available.
            this.FavoriteChangeNotifier?.RaiseMenuFavoritesModified();
            if (this.parameterMenuJalousie.Visible)
            {
                this.parameterMenuJalousie_SelectedItemChanged(this.parameterMenuJalousie, e);
            }
            else
            {
                this.parameterMenuTree_SelectedItemChanged(this.parameterMenuTree, e);
            }

        }
        #endregion
        #region WriteAccessProtection
        /// <summary>
        /// Reacts on a writing access protection state change in one of the opened connections.
        /// Sets access rights for parameters
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="deviceEventArgs"></param>
        private void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender, Model.Device.DeviceEventArgs deviceEventArgs)
        {
            // The event is raised for any open connection. Only the device shown here is handled,
            // compared by reference.
            if (deviceEventArgs.Device != this.Device)
            {
                return;
            }

            this.UpdateWriteAccessProtectionState();
        }
        /// <summary>
        /// Updates writing access protection state.
        /// </summary>
        private void UpdateWriteAccessProtectionState()
        {
            // The toolbar is recomputed before AllowEdit, because its buttons depend on the same
            // protection state.
            this.UpdateToolBar(null);

            // In case of the selected menu is the favorites entry:
            //   Favorites menu will handle parameters read-only behavior,
            //   parameters must be editable only in case of ProtectedForFavorites.

            if (this.IsFavoritesEntry(this.SelectedMenuDescription))
            {
                // In the favorites menu AllowEdit is false only for the state
                // ProtectedForFavorites. Every other state, including ProtectedForActiveFavorites,
                // leaves editing on.
                this.parameterList.AllowEdit = !(this.WriteAccessProtectionManager.GetWriteAccessProtectionState(this.Device) == Model.WriteAccessProtection.WriteProtectionState.ProtectedForFavorites);
            }
            else
            {
                // Outside the favorites menu, editing follows IsWriteProtected directly.
                this.parameterList.AllowEdit = !this.WriteAccessProtectionManager.IsWriteProtected(this.Device);
            }
        }
        /// <summary>
        /// Returns whether menu is favorites entry or not.
        /// </summary>
        /// <param name="menu">Parameter menu of selected node.</param>
        /// <returns>True if this menu is Favorites</returns>
        private bool IsFavoritesEntry(IMenuDescription menu)
        {
            if (menu == null)
            {
                return false;
            }
            // The favorites menu is recognized only by its display text containing " 0 - Favor".
            // string.Contains is ordinal, so the match is case-sensitive.
            return menu.Text.Contains(" 0 - Favor");
        }

        #endregion

        /// <summary>
        /// Contextmenu for CopyParameter
        /// </summary>
        /// <param name="sender">the instance raising the event</param>
        /// <param name="e">the event arguments</param>
        private void tsmiCopyParameter_Click(object sender, EventArgs e)
        {
            var parameterValueList = new List<IParameterValue>();
            // Only the first selected parameter is copied. If GetParameterValue gives no
            // IParameterValue, nothing is written to the clipboard.
            if (this.parameterList.GetParameterValue(this.parameterList.SelectedParameters.FirstOrDefault()) is IParameterValue parameterValue)
            {
                parameterValueList.Add(parameterValue);
                this.ParameterFileManager.WriteDataToClipBoard(parameterValueList);
            }
        }
        /// <summary>
        /// Contextmenu for CopyAllParameters
        /// </summary>
        /// <param name="sender">the instance raising the event</param>
        /// <param name="e">the event arguments</param>
        private void tsmiCopyAllParameters_Click(object sender, EventArgs e)
        {
            var parameterValueList = new List<IParameterValue>();
            // Every parameter from AllParameters that yields a value is collected. The clipboard
            // is written only when at least one value was found.
            foreach (var parameter in this.parameterList.AllParameters)
            {
                if (this.parameterList.GetParameterValue(parameter) is IParameterValue parameterValue)
                {
                    parameterValueList.Add(parameterValue);
                }
            }
            if (parameterValueList.Count != 0)
            {
                this.ParameterFileManager.WriteDataToClipBoard(parameterValueList);
            }
        }
        /// <summary>
        /// saves configurationview as user parameter changes
        /// </summary>
        /// <param name="sender">The instance raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void toolStripComboBoxKeypadView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 stores KeypadView false and index 1 stores true in user storage. Any other
            // index, including -1 for no selection, stores nothing.
            var configurationManager = SystemManager.GetService<IConfiguration>();
            if (configurationManager != null)
            {
                if (this.toolStripComboBoxKeypadView.SelectedIndex == 0)
                {
                    configurationManager.SetValue(Model.Configuration.StorageOption.User, "KeypadView", false, true);
                }
                else if (this.toolStripComboBoxKeypadView.SelectedIndex == 1)
                {
                    configurationManager.SetValue(Model.Configuration.StorageOption.User, "KeypadView", true, true);
                }
            }
        }

        /// <summary>
        /// set CompareParameter Image
        /// </summary>
        /// <param name="sender">The instance raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ParameterListAddInControl_Load(object sender, EventArgs e)
        {
            // The images are assigned at load time; this assignment replaces the image the
            // designer gave tsCopy.
            this.tsbWriteValueFromDeviceToLinkedOfflineDevice.Image = Lanrovel.Common.Resources.Icons_32x32.ic_write_value_from_device_to_linked_offline_device_32x32;
            this.tsbWriteValueFromLinkedOfflineDeviceToDevice.Image = Lanrovel.Common.Resources.Icons_32x32.ic_write_value_from_linked_offline_device_to_device_32x32;
            this.tsbApplyFactorySetting.Image = Lanrovel.Common.Resources.Icons_32x32.ic_apply_factory_setting_32x32;
            this.tsbPrint.Image = Lanrovel.Common.Resources.Icons_32x32.ic_print_32x32;
            this.tsCopy.Image = Lanrovel.Common.Resources.Icons_32x32.ic_copy_32x32;
            this.tsbConfigUserMenu.Image = Lanrovel.Common.Resources.Icons_32x32.ic_edit_32x32;
        }

        /// <summary>
        /// Click on tsbWriteValueFromDeviceToLinkedOfflineDevice
        /// </summary>
        /// <param name="sender">The instance raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void tsbWriteValueFromDeviceToLinkedOfflineDevice_Click(object sender, EventArgs e)
        {
            // Uses currentParameter, set by EnableDisableToolbarButton, as the online parameter.
            // Without one, the click does nothing.
            if (this.currentParameter != null)
            {
                // The linked device is found from the parameter's own device, and the offline
                // counterpart is looked up there by the same Id.
                var parameterDevice = ParameterManager.GetDevice(this.currentParameter);
                var linkedDevice = DeviceLinks.GetLinkedDevice(parameterDevice);
                var offlineParameter = ParameterManager.GetParameter(linkedDevice, this.currentParameter.Id);
                if (offlineParameter != null)
                {
                    this.WriteValueFromOnlineToOfflineDevice(offlineParameter);
                }
                else
                {
                    // A linked device without this Id gets a warning, and nothing is written.
                    MessageBox.Show(ResourcesStrings.TheParameterDoesNotExistInTheLinkedOfflineDevice, ResourcesStrings.WriteValueFromDeviceIntoLinkedOfflineDevice, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// WriteValueFromOnlineToOfflineDevice
        /// </summary>
        /// <param name="offlineParameter">The instance raising the event.</param>
        private void WriteValueFromOnlineToOfflineDevice(IParameter offlineParameter)
        {
            // The online value is read through ParameterManager.Read rather than taken from the
            // grid. A null value aborts with an error message.
            var onlineParameterValue = this.ParameterManager.Read(this.currentParameter).ParameterValue;
            if (onlineParameterValue == null)
            {
                MessageBox.Show(ResourcesStrings.WriteErrorValueUnchanged, ResourcesStrings.WriteValueFromDeviceIntoLinkedOfflineDevice, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The write is attempted only when the offline parameter has write access and the
            // converted value is non-null, verified and valid for the offline parameter.
            if (offlineParameter.Attributes.HasWriteAccess())
            {
                var superparameterOffline = this.ParameterManager.CreateParameterValue(offlineParameter, onlineParameterValue.Value, null);
                if (superparameterOffline.Value != null && superparameterOffline.IsVerified && superparameterOffline.IsValid)
                {
                    // Only a write error is reported; a successful write shows no message.
                    var offlineResult = this.ParameterManager.Write(superparameterOffline);
                    if (offlineResult.HasError)
                    {
                        MessageBox.Show(ResourcesStrings.WriteErrorValueUnchanged, ResourcesStrings.WriteValueFromDeviceIntoLinkedOfflineDevice, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // The rejection message shows the online value with the online parameter's
                    // unit.
                    OnValueNotAllowedForDevice(onlineParameterValue, this.currentParameter.Unit, ResourcesStrings.TheValueIsNotAllowedForTheLinkedOfflineDevice, ResourcesStrings.WriteValueFromDeviceIntoLinkedOfflineDevice);
                }
            }
            else
            {
                MessageBox.Show(ResourcesStrings.TheParameterHasNoWriteAccessInTheLinkedOfflineDevice, ResourcesStrings.WriteValueFromDeviceIntoLinkedOfflineDevice, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Click on tsbWriteValueFromLinkedOfflineDeviceToDevice
        /// </summary>
        /// <param name="sender">The instance raising the event.</param>
        /// <param name="e">The event arguments.</param>
        private void tsbWriteValueFromLinkedOfflineDeviceToDevice_Click(object sender, EventArgs e)
        {
            if (this.currentParameter != null)
            {
                var parameterDevice = ParameterManager.GetDevice(this.currentParameter);
                var linkedDevice = DeviceLinks.GetLinkedDevice(parameterDevice);
                var offlineParameter = ParameterManager.GetParameter(linkedDevice, this.currentParameter.Id);
                if (offlineParameter != null)
                {
                    this.WriteValueFromOfflineToOnlineDevice(offlineParameter);
                }
                else
                {
                    MessageBox.Show(ResourcesStrings.TheParameterDoesNotExistInTheLinkedOfflineDevice, ResourcesStrings.WriteValueFromLinkedOfflineDeviceIntoDevice, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// WriteValueFromOfflineToOnlineDevice
        /// </summary>
        /// <param name="offlineParameter">The instance raising the event.</param>
        private void WriteValueFromOfflineToOnlineDevice(IParameter offlineParameter)
        {
            // The offline value must exist and be verified before it is converted for the online
            // parameter.
            var offlineParameterValue = this.ParameterManager.Read(offlineParameter).ParameterValue;
            if (offlineParameterValue != null && offlineParameterValue.IsVerified)
            {
                var newvalOnlineParameter = this.ParameterManager.CreateParameterValue(this.currentParameter, offlineParameterValue.Value, null);
                if (newvalOnlineParameter.IsVerified && newvalOnlineParameter.IsValid)
                {
                    // The online write goes through the list control. The offline write in
                    // WriteValueFromOnlineToOfflineDevice calls ParameterManager.Write directly.
                    this.parameterList.WriteValueFromOfflineToOnlineDevice(newvalOnlineParameter);
                }
                else
                {
                    // The rejection message shows the offline value with the offline parameter's
                    // unit.
                    OnValueNotAllowedForDevice(offlineParameterValue, offlineParameter.Unit, ResourcesStrings.ValueFromLinkedOfflineDeviceIsNotAllowedForThisDevice, ResourcesStrings.WriteValueFromLinkedOfflineDeviceIntoDevice);
                }
            }
            else
            {
                MessageBox.Show(ResourcesStrings.ValueFromLinkedOfflineDeviceIsUnknown, ResourcesStrings.WriteValueFromLinkedOfflineDeviceIntoDevice, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// shows an Informationtextmessagebox
        /// </summary>
        /// <param name="parameterValue">The parameterValue.</param>
        /// <param name="parameterUnit">The parameterUnit.</param>
        /// <param name="text">The string, to show intextbox</param>
        /// <param name="caption">The  caption of messagebox</param>
        private static void OnValueNotAllowedForDevice(IParameterValue parameterValue, string parameterUnit, string text, string caption)
        {
            string textVersion;
            // A null value shows as "? " followed by the unit. Otherwise it shows the normalized
            // formatted value, a space and the unit; for example, a value formatted as 1.5 with
            // unit "s" gives "1.5 s".
            if (parameterValue.Value == null)
            {
                textVersion = "? " + parameterUnit;
            }
            else
            {
                textVersion = string.Format("{0} {1}", parameterValue.GetFormattedValueText(NumberFormat.Normalized), parameterUnit);
            }
            // The caller's text and the value line are joined by a newline and shown as a warning.
            MessageBox.Show(text + Environment.NewLine + textVersion, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        #region IDisposable implementation... 
        /// <summary>
        /// Releases the unmanaged resources used by the Component and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to releases both managed and unmanaged resources; false to releases only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The handler is removed and the manager set to null, so a second Dispose call skips
            // this block.
            if (this.WriteAccessProtectionManager != null)
            {
                this.WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= this.WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
                this.WriteAccessProtectionManager = null;
            }

            if (this.Configuration != null)
            {
                // Configuration is not set to null, so a repeated Dispose removes the handler
                // again; removing a handler that is no longer attached has no effect.
                this.Configuration.ConfigurationValueChanged -= this.Configuration_configurationValueChanged;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Reading FavoriteChangeNotifier here can itself run injection or a GetService lookup,
            // as its getter does on every read.
            if (this.FavoriteChangeNotifier != null)
            {
                this.FavoriteChangeNotifier.MonitorWindowFavoritesModified -= this.FavoriteChangeNotifier_MonitorWindowFavoritesModified;
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
