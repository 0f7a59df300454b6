using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.EASYStarter.Commands;
using Lanrovel.Engineering;
using Lanrovel.Gui.MonitorView;
using Lanrovel.Gui.MonitorViewTab;
using Lanrovel.Gui.StatusViewControl;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;

namespace Lanrovel.EASYStarter.Gui
{
    /// <summary>
    /// The main window: the commands in its menu and toolbar, the project tree (the navigator's control), the
    /// add-in tabs of the selected element, and below them the monitor view and the status view area.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The menus and the commands in them, by class name in the order they are shown; a command that is
        /// not built, or whose services are missing, is left out.
        /// </summary>
        private static readonly KeyValuePair<string, string[]>[] Menus =
        {
            new KeyValuePair<string, string[]>("File", new[] { "OpenCommand", "SaveCommand", "SaveAsCommand", "SaveCopyAsCommand" }),
            new KeyValuePair<string, string[]>("Device", new[] { "AddDeviceCommand", "UploadCommand", "DownloadCommand", "SaveParametersetCommand", "RunPlcCommand", "StopPlcCommand", "ResetErrorCommand", "OpticalTrackingCommand", "RemoveProjectElementsCommand" }),
            new KeyValuePair<string, string[]>("Extras", new[] { "SettingsCommand", "LicenseCommand", "SurveyCommand" }),
        };

        private readonly ITracing tracing;
        private readonly MenuStrip menu = new MenuStrip();
        private readonly ToolStrip toolbar = new ToolStrip();
        private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        private readonly Dictionary<CommandBase, List<ToolStripItem>> commandItems = new Dictionary<CommandBase, List<ToolStripItem>>();
        private readonly List<IAddInControl> addInControls = new List<IAddInControl>();
        private IAddInControl shownAddInControl;
        private object addInContext;
        private bool removingAddInTabs;

        public MainForm()
        {
            tracing = SystemManager.GetTracing(this);
            Text = "EASY Starter";
            // The window opens over the screen's working area, as a maximized window has it.
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.WorkingArea;
            AddInTabs.SelectedIndexChanged += (sender, e) => ShowAddInControl(AddInTabs.SelectedTab);
            split.Panel2.Controls.Add(AddInTabs);
            split.Panel2.Controls.Add(MonitorViewArea);
            split.Panel2.Controls.Add(StatusViewArea);
            Controls.Add(split);
            Controls.Add(toolbar);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        public IList<CommandBase> Commands { get; } = new List<CommandBase>();

        public ProjectTreeView ProjectTree { get; private set; }

        /// <summary>
        /// The tabs of the add-ins' controls for the selected element.
        /// </summary>
        public TabControl AddInTabs { get; } = new TabControl { Dock = DockStyle.Fill };

        /// <summary>
        /// The area below the add-in tabs where the monitor view tab of the selected device is shown.
        /// </summary>
        public Panel MonitorViewArea { get; } = new Panel { Dock = DockStyle.Bottom, Height = 120 };

        /// <summary>
        /// The area below the monitor view where the status view of the selected device is shown.
        /// </summary>
        public Panel StatusViewArea { get; } = new Panel { Dock = DockStyle.Bottom, Height = 90 };

        private INavigator Navigator => SystemManager.GetService<INavigator>();

        private IAddInManager AddInManager => SystemManager.GetService<IAddInManager>();

        private ILicenseManager LicenseManager => SystemManager.GetService<ILicenseManager>();

        /// <summary>
        /// Shows the project tree as the navigator's control and creates the commands; called once the framework runs.
        /// </summary>
        public void Initialize()
        {
            // The caption names the product, its version and the licence it runs with.
            Text = LicenseManager.GetApplicationTitle(Text, GetType().Assembly.GetName().Version, ProductState.Product);
            ProjectTree = new ProjectTreeView(SystemManager.GetService<IProjectManager>()) { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(ProjectTree);
            Navigator.Register(ProjectTree);
            Navigator.SelectionChanged += (sender, e) => OnSelectionChanged();
            // The status view follows the navigator's selection.
            var statusView = new StatusView { Dock = DockStyle.Fill };
            StatusViewArea.Controls.Add(statusView);
            statusView.Initialize(null);
            ShowMonitorView();
            ProjectTree.Reload();
            foreach (var group in Menus)
            {
                var menuItem = new ToolStripMenuItem(group.Key);
                foreach (var command in group.Value.Select(CreateCommand).Where(command => command != null))
                {
                    AddCommand(menuItem, command);
                }

                menu.Items.Add(menuItem);
            }

            UpdateCommands();
        }

        /// <summary>
        /// Shows the monitor view tab (the monitor window and the keypad favourites), which follows the navigator's
        /// selection, and starts its monitoring. Where its favourites lists cannot be loaded (their WPF details view
        /// under Mono), the monitor window is shown alone.
        /// </summary>
        private void ShowMonitorView()
        {
            Control monitorView;
            try
            {
                var monitorViewTab = new MonitorViewTabControl();
                monitorViewTab.ResumeCommunication();
                monitorView = monitorViewTab;
            }
            catch (Exception e)
            {
                tracing.Exception("The monitor view's favourites lists are left out: they cannot be loaded.", e);
                var monitorWindow = new MonitorViewControl { AllowDrop = true };
                monitorWindow.ResumeCommunication();
                monitorView = monitorWindow;
            }

            monitorView.Dock = DockStyle.Fill;
            MonitorViewArea.Controls.Add(monitorView);
        }

        private CommandBase CreateCommand(string name)
        {
            var type = typeof(CommandBase).Assembly.GetType(typeof(CommandBase).Namespace + "." + name);
            if (type == null)
            {
                return null;
            }

            try
            {
                return (CommandBase)Activator.CreateInstance(type);
            }
            catch (Exception e)
            {
                tracing.Exception(name + " is left out: its services are missing.", e);
                return null;
            }
        }

        private void AddCommand(ToolStripMenuItem menuItem, CommandBase command)
        {
            Commands.Add(command);
            var item = new ToolStripMenuItem(command.Text) { ShortcutKeys = (Keys)command.Shortcut, ToolTipText = command.Tooltip };
            var button = new ToolStripButton(command.Text) { ToolTipText = command.Tooltip, DisplayStyle = ToolStripItemDisplayStyle.Text };
            item.Click += (sender, e) => Run(command);
            button.Click += (sender, e) => Run(command);
            menuItem.DropDownItems.Add(item);
            if (toolbar.Items.Count > 0 && menuItem.DropDownItems.Count == 1)
            {
                toolbar.Items.Add(new ToolStripSeparator());
            }

            toolbar.Items.Add(button);
            commandItems[command] = new List<ToolStripItem> { item, button };
            command.CanExecuteChanged += (sender, e) => UpdateCommands();
            // A command may report a new tooltip while it is asked whether it can run, so only the tooltip is updated here.
            command.TooltipChanged += (sender, e) => item.ToolTipText = button.ToolTipText = command.Tooltip;
        }

        private void Run(CommandBase command)
        {
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }

            UpdateCommands();
        }

        /// <summary>
        /// Enables, shows and labels each command's menu item and button as the command says now.
        /// </summary>
        public void UpdateCommands()
        {
            foreach (var pair in commandItems)
            {
                foreach (var item in pair.Value)
                {
                    item.Enabled = pair.Key.CanExecute(null);
                    item.Visible = pair.Key.IsVisible;
                }
            }
        }

        private void OnSelectionChanged()
        {
            ShowAddInTabs(Navigator.SelectedElements.FirstOrDefault());
            UpdateCommands();
        }

        /// <summary>
        /// Shows a tab for each add-in control the add-ins offer for the context that the licence allows.
        /// </summary>
        public void ShowAddInTabs(object context)
        {
            ReleaseAddInControls();
            // A tab removed selects another of the element left: no control is made for it then (its Oscilloscope tab, made
            // again, offered its device's recording over the next element's tabs).
            removingAddInTabs = true;
            AddInTabs.TabPages.Clear();
            removingAddInTabs = false;
            addInContext = context;
            foreach (var description in AddInManager.GetAddInControlDescriptions(context))
            {
                if (LicenseManager.HasLicense(description.RequiredLicenceLevel))
                {
                    AddInTabs.TabPages.Add(new TabPage(description.Text) { Tag = description });
                }
            }

            ShowAddInControl(AddInTabs.SelectedTab);
        }

        private void ShowAddInControl(TabPage page)
        {
            if (removingAddInTabs)
            {
                return;
            }

            // The tab left is hidden and a tab chosen again shown again, so that its control reloads what it shows (the user menu's).
            shownAddInControl?.OnHideAddInControl();
            shownAddInControl = addInControls.FirstOrDefault(control => page != null && control.AddInControl.Parent == page);
            shownAddInControl?.OnShowAddInControl();
            if (page == null || page.Controls.Count > 0 || !(page.Tag is IAddInControlDescription description))
            {
                return;
            }

            IAddInControl addInControl;
            try
            {
                addInControl = description.AddIn.GetControl(description, addInContext);
            }
            catch (Exception e)
            {
                // A control whose parts cannot be loaded here (the parameter lists' WPF details view under Mono).
                tracing.Exception("The tab " + description.Text + " is left empty: its control cannot be loaded.", e);
                return;
            }

            if (addInControl?.AddInControl != null)
            {
                addInControls.Add(addInControl);
                addInControl.AddInControl.Dock = DockStyle.Fill;
                page.Controls.Add(addInControl.AddInControl);
                addInControl.OnShowAddInControl();
                shownAddInControl = addInControl;
            }
        }

        private void ReleaseAddInControls()
        {
            foreach (var addInControl in addInControls)
            {
                addInControl.OnHideAddInControl();
                addInControl.AddInControlDescription.AddIn.ReleaseAddInControl(addInControl);
            }

            addInControls.Clear();
            shownAddInControl = null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            split.SplitterDistance = 250;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ReleaseAddInControls();
            AddInManager.ShutDown();
            SystemManager.GetService<IConfiguration>().Save();
            base.OnFormClosed(e);
        }
    }
}
