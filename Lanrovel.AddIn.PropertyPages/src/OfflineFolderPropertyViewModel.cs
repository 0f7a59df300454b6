/*
 * Exposes an offline folder's description for binding, reading and writing it through an offline
 * frame facade. That facade is marked for Unity property injection, and the constructor passes the
 * view model to SystemManager.InjectServices.
 */
namespace Lanrovel.AddIn.PropertyPages
{
    using Lanrovel.Engineering;
    using Lanrovel.Engineering.WpfInfrastructure;
    using Lanrovel.Model.ProjectManager;
    using Lanrovel.Services.ApplicationLogic;
    using Unity;

    public class OfflineFolderPropertyViewModel : BindableObject
    {
        public OfflineFolderPropertyViewModel(IOfflineFolder offlineFolder)
        {
            OfflineFolder = offlineFolder;

            SystemManager.InjectServices(this);
        }

        [Dependency]
        public IOfflineFrameFacade OfflineFrameFacade { get; set; }

        public IOfflineFolder OfflineFolder { get; private set; }

        /// <summary>
        /// Nothing is cached: each read asks the facade again, and each write updates the facade
        /// first and then raises the change notification for bindings.
        /// </summary>
        public string Description
        {
            get
            {
                return OfflineFrameFacade.GetDescription(OfflineFolder);
            }
            set
            {
                OfflineFrameFacade.UpdateDescription(OfflineFolder, value);
                OnPropertyChanged("Description");
            }
        }
    }
}
