using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Action;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.HelpManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.UserMenu;
using Unity;

namespace Lanrovel.AddIn.UserMenu
{
    [HelpContextType(HelpTargetContext.Default, "UserMenu")]
    [HelpDialogReferenceName("HI_00000028")]
    public class UserMenuAddInControl : BasicDialogHelpControl, IAddInControl
    {
        private ReadOnlyCollection<IParameter> userMenuList;
        private IDevice currentDevice;
        private bool isControlActive;
        private IUserMenu userMenu;
        private IGenericAction applyFactorySettingAction;
        private IContainer components;
        private ParameterListControl parameterListControl;
        private BackgroundWorker backgroundWorker;
        private Label labelLoading;
        private Label labelMessage;

        public UserMenuAddInControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the user menu service if it exists.
        /// </summary>
        [Dependency]
        public IUserMenu UserMenu
        {
            get
            {
                // The [Dependency] setter is filled by injection on first access, so the service
                // is resolved lazily.
                if (userMenu == null)
                {
                    SystemManager.InjectServices(this);
                }

                return userMenu;
            }

            set
            {
                userMenu = value;
            }
        }

        #region IAddInControl implementation

        public void Initialize(IAddInControlDescription addInControlDescription, IDevice device)
        {
            AddInControlDescription = addInControlDescription;
            this.currentDevice = device;

            IActionManager actionManager = SystemManager.GetService<IActionManager>();
            // Null when the action is not registered or is not an IGenericAction; UpdateActions
            // then does nothing.
            applyFactorySettingAction = actionManager.Get("ApplyFactorySetting") as IGenericAction;
        }

        public Control AddInControl => this;

        public IAddInControlDescription AddInControlDescription { get; private set; }

        public void OnShowAddInControl()
        {
            // Loads on first show, or again when the service asks for a refresh. The list stays
            // hidden until the load completes. If a load is already running, its completion shows
            // the list.
            if (userMenuList == null || this.UserMenu.RefreshUserMenuOnShow(currentDevice))
            {
                parameterListControl.Visible = false;
                if (!backgroundWorker.IsBusy)
                {
                    backgroundWorker.RunWorkerAsync();
                }
            }

            isControlActive = true;
            parameterListControl.ResumeCommunication(); 
            UpdateActions();
        }

        public void OnHideAddInControl()
        {
            isControlActive = false;
            parameterListControl.SuspendCommunication(); 
            UpdateActions();
        }

        #endregion

        #region Handling of application specific menus

        private void UpdateActions()
        {
            // apply factory settings menu
            if (applyFactorySettingAction != null)
            {
                // The shared action is bound to this page only while it is shown. Hiding clears
                // the handler so the action cannot act on a hidden page.
                if (isControlActive)
                {
                    applyFactorySettingAction.ExecuteImplementation = ApplyFactorySetting;

                    // enable action if we have at least one parameter with write access
                    bool enabled = false;
                    // Enabled only if at least one selected parameter is writable, so an empty
                    // selection leaves the action disabled.
                    foreach (IParameter param in parameterListControl.SelectedParameters)
                    {
                        if (param.Attributes.HasWriteAccess())
                        {
                            enabled = true;
                            break;
                        }
                    }

                    applyFactorySettingAction.Enabled = enabled;
                }
                else
                {
                    applyFactorySettingAction.ExecuteImplementation = null;
                }
            }
        }

        private void ApplyFactorySetting(IAction action)
        {
            // Any edit in progress is ended before defaults are written to the same selection.
            parameterListControl.CancelEdit();
            parameterListControl.WriteDefaultValue(parameterListControl.SelectedParameters);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Runs on a worker thread. It only stores the result; all control access happens in
        /// RunWorkerCompleted on the UI thread.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the user menu parameter list from the user menu service.
            userMenuList = this.UserMenu.GetParameters(currentDevice);
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null or empty result shows the message in place of the list, which stays hidden.
            if (userMenuList == null || userMenuList.Count == 0)
            {
                labelMessage.Visible = true;
                labelLoading.Visible = false;
                return;
            }

            labelMessage.Visible = false;

            // The first index or code parameter picks the controller for the whole list. Other
            // parameter kinds are skipped, and if none match, no controller is set.
            foreach (IParameter param in userMenuList)
            {
                if (param is IIndexParameter)
                {
                    IndexListController parameterListController = new IndexListController();
                    parameterListControl.Initialize(parameterListController);
                    break;
                }
                else if (param is ICodeParameter)
                {
                    ParListController parameterListController = new ParListController();
                    parameterListControl.Initialize(parameterListController);
                    break;
                }
            }

            parameterListControl.FillList(userMenuList);

            // show parameter list
            parameterListControl.Visible = true;
            parameterListControl.ResumeCommunication();
        }

        #endregion

        private void parameterListControl_SelectedParametersChanged(object sender, EventArgs e)
        {
            UpdateActions();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UserMenuAddInControl));
            this.parameterListControl = new ParameterListControl();
            this.backgroundWorker = new BackgroundWorker();
            this.labelLoading = new Label();
            this.labelMessage = new Label();
            this.SuspendLayout();

            // parameterListControl
            resources.ApplyResources(this.parameterListControl, "parameterListControl");
            this.parameterListControl.IsInfoVisible = true;
            this.parameterListControl.Name = "parameterListControl";
            this.parameterListControl.SelectedParametersChanged += new EventHandler(this.parameterListControl_SelectedParametersChanged);

            // backgroundWorker
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);

            // labelLoading
            resources.ApplyResources(this.labelLoading, "labelLoading");
            this.labelLoading.Name = "labelLoading";

            // labelMessage
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.Name = "labelMessage";

            // UserMenuAddInControl
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.parameterListControl);
            this.Controls.Add(this.labelLoading);
            this.Name = "UserMenuAddInControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
