using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.Licenses;
using Lanrovel.Services.Navigator;
using Lanrovel.Services.ProjectManager;
using Unity;

namespace Lanrovel.EASYStarter.Commands
{
    /// <summary>
    /// The base of the main window's commands: their texts and shortcut for the menu and toolbar, whether
    /// they can run, and the services they work with, injected when the command is created.
    /// </summary>
    public abstract class CommandBase : BindableObject, System.Windows.Input.ICommand, IDisposable
    {
        protected CommandBase()
        {
            Tracing = SystemManager.GetTracing(this);
            SystemManager.InjectServices(this);
            Navigator.SelectionChanged += NavigatorOnSelectionChanged;
        }

        [Dependency]
        public IProjectManager ProjectManager { get; set; }

        [Dependency]
        public INavigator Navigator { get; set; }

        /// <summary>
        /// The licence service (010's framework types are internal, so they are looked up, not injected).
        /// </summary>
        internal ILicenseManager LicenseManager => SystemManager.GetService<ILicenseManager>();

        internal ILicensedFeatures LicensedFeatures => SystemManager.GetService<ILicensedFeatures>();

        [Dependency]
        public IApplicationController ApplicationController { get; set; }

        protected ITracing Tracing { get; }

        /// <summary>
        /// The main window, the owner of the commands' dialogs: the program initialises the framework with it.
        /// </summary>
        public Form MainForm => SystemManager.Main as Form;

        public abstract string Text { get; }

        public abstract string Tooltip { get; }

        public virtual Shortcut Shortcut => Shortcut.None;

        /// <summary>
        /// Whether the command is shown at all.
        /// </summary>
        public virtual bool IsVisible => true;

        /// <summary>
        /// In view-only mode the program writes nothing to the devices.
        /// </summary>
        public bool IsViewOnly => ApplicationController.IsSwitchSet(ApplicationSwitches.ViewOnlyMode);

        public abstract void Execute(object parameter);

        public virtual bool CanExecute(object parameter)
        {
            return !IsViewOnly;
        }

        public event EventHandler CanExecuteChanged;

        public event EventHandler TooltipChanged;

        public void OnCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void OnTooltipChanged()
        {
            TooltipChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A new selection may enable or disable the command.
        /// </summary>
        protected virtual void NavigatorOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            OnCanExecuteChanged();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Navigator.SelectionChanged -= NavigatorOnSelectionChanged;
            }
        }
    }
}
