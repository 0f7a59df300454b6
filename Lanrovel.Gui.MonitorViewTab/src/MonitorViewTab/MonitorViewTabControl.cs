using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.MonitorViewTab;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.Notification;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.WriteAccessProtection;
using Unity;
using Lanrovel.Gui.MonitorViewTabControl.Properties;

namespace Lanrovel.Gui.MonitorViewTab
{
    /// <summary>
    /// This control shows a tab bar with two possible screens:
    /// 1. Monitor Window
    /// 2. Favorite Lists (dependend on the device functions)
    /// </summary>
    public partial class MonitorViewTabControl : UserControl
    {
        #region Fields

        private readonly IFavoriteChangeNotifier favoriteChangeNotifier;
        private const string NameofParameterListControl1 = "parameterListControl1";
        private const string NameofParameterListControl2 = "parameterListControl2";
        /// <summary>
        /// Passed to WriteFavorites with every favourite slot written.
        /// </summary>
        private const int FavoritesParameterIndex = 9756;
        private IParameterManager parameterManager;
        private INavigator navigator;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructior of the MonitorViewTabControl class.
        /// </summary>
        public MonitorViewTabControl()
        {
            InitializeComponent();

            // Define the ContextId for the Online Monitor
            parameterListControl1.ViewContext = "Favorites_1";
            // Each list gets its own context name so the two lists are kept apart.
            parameterListControl2.ViewContext = "Favorites_2";

            // ToolTip der Tabs
            tabPageFavoriteLists.ToolTipText = Resources.FavoritesViewToolTip;
            tabPageMonitorWindow.ToolTipText = Resources.MonitorViewToolTip;

            // Drag event handles
            parameterListControl1.AllowDrop = true;
            parameterListControl1.AllowDrag = false;
            // The lists accept drops but do not start drags, so they can only receive parameters.
            parameterListControl1.DragDrop += ParameterListControl_DragDrop;
            parameterListControl1.DragEnter += ParameterListControl_DragEnter;
            parameterListControl2.AllowDrop = true;
            parameterListControl2.AllowDrag = false;
            parameterListControl2.DragDrop += ParameterListControl_DragDrop;
            parameterListControl2.DragEnter += ParameterListControl_DragEnter;

            // Register write access protection events
            WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            ApplicationLogic = SystemManager.GetService<IApplicationLogic>();
            // Lets the lists turn editing on or off when the selected device is locked or
            // unlocked.
            WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManager_WriteAccessProtectionStateChanged;

            // Register Notivivation service for Favotive changed in context menu
            this.favoriteChangeNotifier = SystemManager.GetService<IFavoriteChangeNotifier>();
            // Favourites changed from a context menu elsewhere must be reloaded here.
            favoriteChangeNotifier.MenuFavoritesModified += FavoriteChangeNotifier_MenuFavoritesModified;

            this.parameterListControl1.HideParameterInfoPanel();
            this.parameterListControl2.HideParameterInfoPanel();
            // FindController depends on ParameterListExtension, which is still null here; the
            // lists get the fallback controller until a later RefreshParameterList.
            this.parameterListControl1.Initialize(FindController());
            this.parameterListControl2.Initialize(FindController());

            // Insert the monitor view and bring it to front
            monitorViewControl.BringToFront();

            // Proof if the selected element in the navigator is a device or all selected elements is a list of device
            if (Navigator.SelectedElements.Count == 1)
            {
                // Only a single selected device is used; any other selection leaves Device null.
                Device = Navigator.SelectedElements[0] as IDevice;
                if (Device != null)
                {
                    ParameterListExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(Device);
                }
            }

            // With Device null this does nothing, and the lists stay empty.
            InitParameterLists();
            UpdateView();

            Configuration.ConfigurationValueChanged += Configuration_configurationValueChanged;
        }

        private void FavoriteChangeNotifier_MenuFavoritesModified(object sender, EventArgs e)
        {
            RefreshParameterList();
        }

        #endregion

        #region Parameters
        
        /// <summary>
        /// Gets or sets the parameter manager.
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager
        {
            get
            {
                // Services are injected lazily on first read, and only once SystemManager is
                // ready; before that this returns null.
                if (this.parameterManager == null && SystemManager.IsInitialized)
                {
                    SystemManager.InjectServices(this);
                }
                return this.parameterManager;
            }

            set
            {
                this.parameterManager = value;
            }
        }

        private void ParameterListControl_DragDrop(object sender, DragEventArgs e)
        {
            if (Device == null)
            {
                return;
            }
            // Drops onto a write-protected device are ignored so the favourites on the device stay
            // unchanged.
            if (WriteAccessProtectionManager.IsWriteProtected(Device))
            {
                return;
            }
            IApplicationController controller =
                SystemManager.GetService<IApplicationController>();
            if (controller != null)
            {
                // While this switch is set, the favourites cannot be changed by drag and drop.
                if (controller.IsSwitchSet(ApplicationSwitches.ControlInformationClientIsConnected))
                {
                    return;
                }
            }

            IParameter droppedParameter = GetDroppedParameter(e.Data);

            if (ParameterListExtension != null && droppedParameter != null)
            {
                // Check if the dragged element is already included and shift the favorites in between
                Dictionary<int, IParameter> allFavorites =
                        ParameterListExtension.ReadAllFavorites(Device);
                // Slot numbers start at 1, so FirstOrDefault's 0 means the parameter is not yet a
                // favourite.
                int alreadyIncludedIndex =
                    allFavorites
                        .Where(x => x.Value == droppedParameter)
                        .Select(x => x.Key)
                        .FirstOrDefault();

                // Get the dropped position
                int ndx;
                int index;
                DataGridView dataGridView;
                ndx = GetRowIndex(sender, e, out index, out dataGridView);

                // Drop slot, 1 to 8; -1 when the drop missed a row or no extension is present.
                int lastIndex = ndx;
                if (ndx < 1)
                {
                    return;
                }

                // Moving an existing favourite shifts each favourite between the target slot and
                // the old slot by one place toward the old slot. For example, moving slot 6 to
                // slot 2 writes slot 5 to 6, 4 to 5, 3 to 4 and 2 to 3; then the dropped parameter
                // goes into slot 2.
                if (alreadyIncludedIndex > 0)
                {
                    // dragged to same position?
                    if (alreadyIncludedIndex == lastIndex || lastIndex == -1)
                    {
                        return;
                    }

                    int step = (lastIndex < alreadyIncludedIndex) ? +1 : -1;
                    while (lastIndex != alreadyIncludedIndex)
                    {
                        // Reads from the favourites read before any write, so a write in this loop
                        // does not change what is read next.
                        IParameter param = allFavorites[lastIndex];
                        ParameterListExtension.WriteFavorites(Device, FavoritesParameterIndex, lastIndex + step, param);
                        lastIndex += step;
                    }
                }

                // Write favorite
                ParameterListExtension.WriteFavorites(Device, FavoritesParameterIndex, ndx, droppedParameter);
                RefreshParameterList();

                // Select the moved parameter in the list
                if (index >= 0)
                {
                    // The lists were filled again by the refresh, so the row is picked by its grid
                    // index.
                    dataGridView.Rows[index].Selected = true;
                }
            }
        }

        /// <summary>
        /// Gets the index of the row that was dropped on.
        /// </summary>
        /// <param name="sender">The dragged object.</param>
        /// <param name="e">The DragEventArgs</param>
        /// <param name="dataGridRowIndex">The datagrid row index.</param>
        /// <param name="dataGrid">The datagrid.</param>
        /// <returns>The parmaeters index</returns>
        private int GetRowIndex(object sender, DragEventArgs e, out int dataGridRowIndex, out DataGridView dataGrid)
        {
            int parameterIndex = -1;
            dataGridRowIndex = -1;

            var control = sender as ParameterListControl;
            // Screen coordinates from the drag event are mapped into each nested control in turn
            // to find the grid under the cursor.
            var panel = control?.GetChildAtPoint(control.PointToClient(new Point(e.X, e.Y))) as Panel;
            dataGrid = panel?.GetChildAtPoint(panel.PointToClient(new Point(e.X, e.Y))) as DataGridView;
            if (dataGrid != null)
            {
                Point localCoordinates = dataGrid.PointToClient(new Point(e.X, e.Y));
                dataGridRowIndex = dataGrid.HitTest(localCoordinates.X, localCoordinates.Y).RowIndex;
                if (ParameterListExtension != null && dataGridRowIndex >= 0)
                {
                    // The second list holds slots 5 to 8 and the first holds slots 1 to 4. For
                    // example, row 2 in the second list is slot 7. A miss gives row -1, and the
                    // slot stays -1.
                    parameterIndex = control.Name == NameofParameterListControl2 ? dataGridRowIndex + 5 : dataGridRowIndex + 1;
                }
            }

            return parameterIndex;
        }

        /// <summary>
        /// Gets the dropped parameter.
        /// The dragged object is a path but somewhere in the text is included the navigator id of the parameter
        /// All other parameters are hidden in the expand section (+).
        /// </summary>
        /// <param name="droppedContent"> The content of the drag</param>
        /// <returns>the parameter</returns>
        private IParameter GetDroppedParameter(IDataObject droppedContent)
        {
            IParameter param = null;

            String content = droppedContent.GetData(DataFormats.Text) as String;
            if (String.IsNullOrWhiteSpace(content))
            {
                return null;
            }

            // The greedy ".+" takes the rest of the line after the last "$Parameter$" marker, so
            // each line gives one candidate id.
            var regex = new Regex(@"\$Device\$.*\$Parameter\$.+");
            MatchCollection matches = regex.Matches(content);
            foreach (var match in matches)
            {
                String val = match.ToString();
                // Found case-insensitively, though the regex itself only matches the exact case.
                int index = val.IndexOf("$Parameter$", StringComparison.OrdinalIgnoreCase);
                if (index >= 0)
                {
                    ParameterId paramId = ParameterId.FromIdString(val.Substring(index + "$Parameter$".Length));
                    if (paramId != null)
                    {
                        param = this.ParameterManager.GetParameter(Device, paramId);
                        if (param != null)
                        {
                            // The first id that resolves to a parameter of the current device
                            // wins; later lines are ignored.
                            break;
                        }
                    }
                }
            }
            return param;
        }

        private void ParameterListControl_DragEnter(object sender, DragEventArgs e)
        {
            string data = e.Data.GetData(DataFormats.Text) as string;
            if (data == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // Only text holding a parameter marker shows the copy cursor; the full check happens
            // on the drop.
            if (data.Contains("$Parameter$"))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }

            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// WriteAccessProtectionManager event handler WriteAccessProtectionStateChanged which is triggered when protection got activated/deactivated.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void WriteAccessProtectionManager_WriteAccessProtectionStateChanged(object sender, DeviceEventArgs e)
        {
            // Protection changes for other devices do not affect these lists.
            if (e.Device != Device)
            {
                return;
            }

            parameterListControl1.AllowEdit = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device) !=
                                              WriteProtectionState.Locked;
            parameterListControl2.AllowEdit = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device) !=
                                              WriteProtectionState.Locked;

            // Remark witch parameter is changeable
            this.ApplyWriteProtectionOnParameterList();
        }

        private void ApplyWriteProtectionOnParameterList()
        {
            this.parameterListControl1.ApplyWriteProtection(this.WriteAccessProtectionManager.IsWriteProtected(this.Device));
            this.parameterListControl2.ApplyWriteProtection(this.WriteAccessProtectionManager.IsWriteProtected(this.Device));
        }
        #endregion
        /// <summary>
        /// The event handler for a changed configuration.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">The event arguments</param>
        private void Configuration_configurationValueChanged(object sender, SetConfigEventArgs e)
        {
            // Only the KeypadView setting makes the lists reload, and only when the device
            // supports favourites.
            if (e.ConfigKey == "KeypadView" && this.ParameterListExtension != null)
            {
                // A reload reads from the device and can take time, so the wait cursor is shown.
                Cursor.Current = Cursors.WaitCursor;
                RefreshParameterList();
            }
        }

        /// <summary>
        /// Refresh cof the parameter list.
        /// </summary>
        /// <param name="parameterListName">Name of the ParameterListControl.</param>
        private void RefreshParameterList(string parameterListName = "All")
        {
            // Any name other than the two list names, including the default "All", reloads both
            // lists.
            if (parameterListName == NameofParameterListControl1)
            {
                // Calling Initialize again picks up a controller for the current
                // ParameterListExtension before the list is filled.
                this.parameterListControl1.Initialize(FindController());
            }
            else if (parameterListName == NameofParameterListControl2)
            {
                this.parameterListControl2.Initialize(FindController());
            }
            else
            {
                this.parameterListControl1.Initialize(FindController());
                this.parameterListControl2.Initialize(FindController());
            }
            InitParameterLists(parameterListName);
        }

        #region Properties
        private IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        private IApplicationLogic ApplicationLogic { get; set; }

        /// <summary>
        /// Gets or sets the navigator service.
        /// </summary>
        [Dependency]
        public INavigator Navigator
        {
            get
            {
                if (this.navigator == null && SystemManager.IsInitialized)
                {
                    SystemManager.InjectServices(this);
                }
                return this.navigator;
            }

            set
            {
                // Unsubscribing from the old navigator stops selection events from an old instance
                // reaching this control.
                if (this.navigator != null)
                {
                    this.navigator.SelectionChanged -= Navigator_SelectionChanged;
                }
                this.navigator = value;
                if (this.navigator != null)
                {
                    this.navigator.SelectionChanged += Navigator_SelectionChanged;
                }
                // Runs on every injection, so the tabs match the selection as soon as a navigator
                // is set.
                UpdateView();
            }
        }

        /// <summary>
        /// Gets or sets function strategy to get favorites.
        /// </summary>
        public IParameterListExtension ParameterListExtension { get; set; }

        /// <summary>
        /// Gets or sets configuration.
        /// </summary>
        [Dependency]
        public IConfiguration Configuration { get; set; }

        /// <summary>
        /// Gets current device.
        /// </summary>
        public IDevice Device { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// Prepare the view according to the selected device type.
        /// </summary>
        private void UpdateView()
        {
            if (Navigator == null)
            {
                return;
            }

            // Proof if the device support the functions
            if (Device != null)
            {
                // The Favourites tab is shown only when the device has the parameter list
                // function.
                if (ParameterListExtension == null)
                {
                    ConfigureMonitorViewOnly();
                }
                else
                {
                    ConfigureTabView();
                }
            }
            else
            {
                ConfigureMonitorViewOnly();
            }
        }

        /// <summary>
        /// The selection in the navigator was changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Navigator_SelectionChanged(object sender, EventArgs e)
        {
            // Proof if the selected element in the navigator is a device or all selected elements is a list of device
            if (Navigator.SelectedElements.Count == 1)
            {
                // Several elements selected clears the device; one non-device element also ends
                // with Device null.
                Device = Navigator.SelectedElements[0] as IDevice;
                if (Device != null)
                {
                    ParameterListExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IParameterListExtension>(Device);
                }
            }
            else
            {
                Device = null;
                ParameterListExtension = null;
            }

            // The lists are reloaded first, then the tabs are shown or hidden.
            RefreshParameterList();
            UpdateView();
        }

        public void ResumeCommunication()
        {
            this.monitorViewControl?.ResumeCommunication();
        }

        public void SuspendCommunication()
        {
            this.monitorViewControl?.SuspendCommunication();
        }
        #endregion

        private void btnMonitorView_Click(object sender, EventArgs e)
        {
            monitorViewControl.BringToFront();
        }

        private void btnFavoritesView_Click(object sender, EventArgs e)
        {
            parameterListTablePanel.BringToFront();
        }

        /// <summary>
        /// Configure the tab view for the monitor window only.
        /// </summary>
        private void ConfigureMonitorViewOnly()
        {
            // The monitor tab is selected before the tab headers are hidden, so the favourites
            // page is not left showing with no way back.
            tabControl1.SelectedTab = tabPageMonitorWindow;
            tabControl1.TabsVisible = false;
        }

        /// <summary>
        /// Configure the tab view for the two table view.
        /// </summary>
        private void ConfigureTabView()
        {
            tabControl1.TabsVisible = true;
        }

        /// <summary>
        /// Find the right controller to write favorites
        /// </summary>
        /// <returns>The controller for this device</returns>
        private IParameterListController FindController()
        {
            if (ParameterListExtension != null)
            {
                return ParameterListExtension.GetFavoritesListController();
            }
            else
            {
                // Used when the device does not support favourites, so the lists still have a
                // controller.
                return new FavoritesParListController(false);
            }
        }

        /// <summary>
        /// Initialize the parameterListControls
        /// </summary>
        private void InitParameterLists(string parameterListName = "All")
        {
            if (Device != null)
            {
                // Check Application
                IApplicationController applicationSwitch = SystemManager.GetService<IApplicationController>();
                if (applicationSwitch != null)
                {
                    bool controlInformationClientIsConnected = applicationSwitch.IsSwitchSet(ApplicationSwitches.ControlInformationClientIsConnected);
                    // This is set first and can be overridden by the write protection state below.
                    parameterListControl1.AllowEdit = !controlInformationClientIsConnected;
                    parameterListControl2.AllowEdit = !controlInformationClientIsConnected;
                }

                if (ParameterListExtension != null)
                {
                    Dictionary<int, IParameter> favorites = ParameterListExtension.ReadFavorites(Device);
                    //Check if favorites is no null and plausibility
                    if (favorites != null && favorites.Count == 8)
                    {
                        if (parameterListName == NameofParameterListControl1)
                        {
                            this.parameterListControl1.FillList(favorites.Values.Take(4));
                        }
                        else if (parameterListName == NameofParameterListControl2)
                        {
                            this.parameterListControl2.FillList(favorites.Values.Skip(4).Take(4));
                        }
                        else
                        {
                            // Bring favorites to the list
                            this.parameterListControl1.FillList(favorites.Values.Take(4));
                            this.parameterListControl2.FillList(favorites.Values.Skip(4).Take(4));
                        }
                    }
                }

                // Check write protection
                if (WriteAccessProtectionManager.HasWriteAccessProtectionState(Device))
                {
                    parameterListControl1.AllowEdit = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device) != WriteProtectionState.Locked;
                    parameterListControl2.AllowEdit = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device) != WriteProtectionState.Locked;
                }

                this.ApplyWriteProtectionOnParameterList();
            }
        }

        /// <summary>
        /// Tab control draw item to modify the view.
        /// </summary>
        /// <param name="sender">The tab control.</param>
        /// <param name="e">The draw item event parameters</param>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;

            // The image ID to be drawn on it
            int idx;
            // The image list holds the normal images first, then the selected images. With 2 tabs,
            // tab 1 selected uses image 3.
            if (tabControl1.TabPages[e.Index] == tabControl1.SelectedTab)
            {
                // This is the active tab, show the *_selected image
                idx = e.Index + tabControl1.TabPages.Count;
            }
            else
            {
                // This is not the active tab, show the regular image
                idx = e.Index;
            }

            // The image is centred in the tab; the width and height are left at the full bounds
            // because DrawImageUnscaled draws at the image's own size.
            Rectangle imageBounds = new Rectangle(e.Bounds.X + (e.Bounds.Width - this.imageList1.Images[idx].Width) / 2,
                                                  e.Bounds.Y + (e.Bounds.Height - this.imageList1.Images[idx].Height) / 2,
                                                  e.Bounds.Width,
                                                  e.Bounds.Height);

            // Solid brush the color of the button face
            SolidBrush backBrush =
                    new SolidBrush(
                        SystemColors.Control);

            // If we are working on the selected tab, make the
            // background white
            if (tabControl1.SelectedIndex == e.Index)
            {
                backBrush.Color = Color.White;
            }

            // fill in the brush
            g.FillRectangle(backBrush,
                            e.Bounds);

            // Image of the Image List
            g.DrawImageUnscaled(this.imageList1.Images[idx], imageBounds);
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // After selection the favorites tab, refresh the both parameter list control.
            if (tabControl1.SelectedIndex == 1)
            {
                RefreshParameterList();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Every event handler is removed so the long-lived services do not keep this disposed
            // control alive.
            if (disposing)
            {
                if (Configuration != null)
                {
                    Configuration.ConfigurationValueChanged -= Configuration_configurationValueChanged;
                }
                if (WriteAccessProtectionManager != null)
                {
                    WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManager_WriteAccessProtectionStateChanged;
                }

                if (this.navigator != null)
                {
                    this.navigator.SelectionChanged -= Navigator_SelectionChanged;
                }

                if (this.favoriteChangeNotifier != null)
                {
                    this.favoriteChangeNotifier.MenuFavoritesModified -= FavoriteChangeNotifier_MenuFavoritesModified;
                }
            }
            base.Dispose(disposing);
        }
    }
}
