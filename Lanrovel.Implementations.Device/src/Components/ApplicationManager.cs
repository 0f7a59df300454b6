using System;

using Lanrovel.Engineering;
using Lanrovel.Implementations.Device.Description;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.ProjectManager;
using LanrovelDocumentPackage;
using DorsaVo;
using Unity;

namespace Lanrovel.Implementations.Device.Components
{
    /// <summary>
    /// Access to applications inside a device.
    /// </summary>
    [Component]
    internal class ApplicationManager : IApplicationManager
    {
        /// <summary>
        /// Tracing is bound in the constructor; the services below are filled lazily by injection.
        /// </summary>
        private readonly ITracing tracing;
        private IProjectManager projectManager;
        private IObjectFactory objectFactory;

        /// <summary>
        /// Constructor of ApplicationManager.
        /// </summary>
        public ApplicationManager()
        {
            tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Access to the project management service.
        /// </summary>
        [Dependency]
        public IProjectManager ProjectManager
        {
            get
            {
                // Service injection runs on first access when the container has not set the
                // property yet, so the getter may still return null if injection finds no service.
                if (projectManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return projectManager;
            }

            set
            {
                projectManager = value;
            }
        }

        /// <summary>
        /// Access to the project object factory service.
        /// </summary>
        [Dependency]
        public IObjectFactory ObjectFactory
        {
            get
            {
                if (objectFactory == null)
                {
                    SystemManager.InjectServices(this);
                }

                return objectFactory;
            }

            set
            {
                objectFactory = value;
            }
        }

        /// <summary>
        /// Gets the application inside a device.
        /// </summary>
        /// <param name="device">A Device.</param>
        /// <returns>An Application or null.</returns>
        public IApplication GetApplication(IDevice device)
        {
            tracing.EnterService(device);
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            IApplication application = null;
            // Only the first application found under the device is returned; further ones are
            // ignored.
            var applications = ProjectManager.GetElementsByType<IApplication>(device, false);
            if (applications.Count > 0)
            {
                application = applications[0];
            }

            tracing.LeaveService(application);
            return application;
        }

        /// <summary>
        /// Gets the device containing a specified application.
        /// </summary>
        /// <param name="application">An application.</param>
        /// <returns>A Device or null.</returns>
        public IDevice GetDevice(IApplication application)
        {
            tracing.EnterService(application);
            if (application == null)
            {
                throw new ArgumentNullException("application");
            }

            var device = ProjectManager.GetParent(application) as IDevice;
            tracing.LeaveService(device);
            return device;
        }

        /// <summary>
        /// Inserts an application into a device.
        /// </summary>
        /// <param name="description">An application description.</param>
        /// <param name="device">A device.</param>
        /// <returns>An Application.</returns>
        public IApplication InsertApplication(IApplicationDescription description, IDevice device)
        {
            tracing.EnterService(description, device);
            if (description == null)
            {
                throw new ArgumentNullException("description");
            }

            if (device == null)
            {
                throw new ArgumentNullException("device");
            }

            // The cast throws InvalidCastException for descriptions of any other type, so only
            // descriptions created by the description manager can be inserted.
            var descriptionLocal = (LxdApplicationDescription)description;

            // A preview carries only summary data; it has to be resolved before its application
            // data is used to create the project object.
            if (descriptionLocal.IsPreview)
            {
                descriptionLocal.ResolvePreview();
            }

            var application = ObjectFactory.CreateDeviceApplication(descriptionLocal.LxdApplication);

            // The application is inserted into the device before the description is attached to
            // it.
            ProjectManager.Insert(device, application);
            DescriptionDataElement.GetInstance(application).Description = description;

            tracing.LeaveService(application);
            return application;
        }

        /// <summary>
        /// Returns, if a device supports storing of applications.
        /// </summary>
        /// <param name="device">A device.</param>
        /// <returns>True, if the device supports storing of applications, otherwise false.</returns>
        public bool ApplicationSupportedBy(IDevice device)
        {
            tracing.EnterService(device);
            var applicationSupported = false;
            // Without a strategy manager service or a matching strategy the device counts as not
            // supporting applications; a null device is not rejected here.
            var xstrategyManager = SystemManager.GetService<IDeviceStrategyManager>();
            if (xstrategyManager != null)
            {
                var strategy = xstrategyManager.GetStrategy<global::Lanrovel.Strategies.Device.IApplicationIdentification>(device);
                if (strategy != null)
                {
                    applicationSupported = true;
                }
            }

            tracing.LeaveService(applicationSupported);
            return applicationSupported;
        }
    }
}
