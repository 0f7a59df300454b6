/*
 * Hosts one custom tab as a Windows Forms control. Initialize must run once after construction,
 * before any other member is used: it sets the help provider, device, description and tab
 * configuration, then builds the layout. The layout control comes from the layout manager and
 * fills the canvas. Showing and hiding the tab start and stop that layout control.
 */
using Lanrovel.Engineering;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.CustomTabs;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.CustomTabs;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Unity;
using System.Windows.Forms;

namespace Lanrovel.AddIn.CustomTabs
{
    [HelpContextType(HelpTargetContext.AddIn)]
    [HelpDialogReferenceName("HI_00000014")]
	public partial class CustomTabsCanvas : BasicDialogHelpControl, IAddInControl
    {
        private

            CustomTabUI uiDescription;
            /// <summary>
            /// Backing field for UILayoutManager, filled lazily by injection.
            /// </summary>
            IUILayoutManager uiLayoutManager;
            /// <summary>
            /// Set by DrawUI; OnShowAddInControl and OnHideAddInControl dereference it, so calling
            /// them before Initialize throws.
            /// </summary>
            ILayoutControl layoutControl;

        public CustomTabsCanvas()
        {
            InitializeComponent();
        }

        public void Initialize(IAddInControlDescription controlDescription, IDevice device, CustomTabUI uiDescription)
        {
            IHelpProviderFactory factory = SystemManager.GetService<IHelpProviderFactory>();
            HelpProvider = factory.GetDeviceHelpProvider(device);

            Device = device;
            AddInControlDescription = controlDescription;
            this.uiDescription = uiDescription;
            DrawUI();
        }

        private void DrawUI()
        {
            layoutControl =
                UILayoutManager.CreateControl
                (
                new ReadOnlyCollection<CustomTabUIElement>(uiDescription.UIElements),
                Device
                );

            Control control = layoutControl as Control;
            // A layout control that is not a Windows Forms Control is not added to the canvas, yet
            // it still receives the start and stop calls.
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                Controls.Add(control);
            }
        }

        public IDevice Device
        {
            get;
            private set;
        }
        [Dependency]
        public IUILayoutManager UILayoutManager
        {
            get
            {
                // Follows the same lazy injection pattern as the add-in's configuration manager: a
                // null field triggers injection, and null is returned if nothing is set.
                if (uiLayoutManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return uiLayoutManager;
            }
            set
            {
                uiLayoutManager = value;
            }
        }

        public string AddInText
        {
            get
            {
                // Relies on Initialize having stored the tab configuration; before that,
                // uiDescription is null and this getter throws.
                return uiDescription.FileInfo.TabName;
            }
        }

        public Control AddInControl
        {
            get
            {
                return this;
            }
        }

        public IAddInControlDescription AddInControlDescription
        {
            get;
            private set;
        }

        public void OnShowAddInControl()
        {
            layoutControl.StartControl();
        }

        public void OnHideAddInControl()
        {
            layoutControl.StopControl();
        }
    }
}
