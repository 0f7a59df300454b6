using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Windows;
using Microsoft.Practices.Prism.MefExtensions;
using Lanrovel.Safety.View;

namespace Lanrovel.SafetyParameterEditor
{
    /// <summary>
    /// Provides the bootstrapping sequence when a prism application is run.
    /// </summary>
    public class BootstrapperAddressVerification : MefBootstrapper, IDisposable
    {
        #region Fields

        /// <summary>
        /// Stays null when the parameterless constructor is used, so catalog configuration would
        /// then fail on FullName.
        /// </summary>
        private readonly DirectoryInfo baseSafetyDirectory;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BootstrapperAddressVerification"/> class.
        /// </summary>
        public BootstrapperAddressVerification()
        {
            // parameterless constructor needed for VSTest style of test usage
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BootstrapperAddressVerification"/> class.
        /// </summary>
        /// <param name="baseSafetyDirectory">The base safety directory.</param>
        public BootstrapperAddressVerification(DirectoryInfo baseSafetyDirectory)
        {
            this.baseSafetyDirectory = baseSafetyDirectory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the shell from the verification window export rather than a control, so the shell
        /// is always the window behind IVerificationWindow.
        /// </summary>
        protected override DependencyObject CreateShell()
        {
            // Exports the container itself so parts that import CompositionContainer can resolve
            // further exports; this must precede the first GetExportedValue call.
            AttributedModelServices.ComposeExportedValue(this.Container, this.Container);
            return this.Container.GetExportedValue<IVerificationWindow>().Window;
        }

        /// <summary>
        /// Configures the default composable catalogs that will be used to discover parts and exports.
        /// </summary>
        /// <remarks>
        /// The catalog will contain all parts for all imports made to the containers host.
        /// </remarks>
        protected override void ConfigureAggregateCatalog()
        {
            // The base catalogs are added first; the directory catalog then adds the adapter
            // assemblies on top of them.
            base.ConfigureAggregateCatalog();

            // adapter dlls for communication
            var safetyCatalog = new DirectoryCatalog(this.baseSafetyDirectory.FullName);
            this.AggregateCatalog.Catalogs.Add(safetyCatalog);
        }

        /// <summary>
        /// Exposes the Prism container so callers can resolve exports after Run has completed.
        /// </summary>
        public CompositionContainer MainContainer => this.Container;

        /// <summary>
        /// Clears only the shell reference; the container and its parts are left as they are.
        /// </summary>
        public void ResetMainControl()
        {
            this.Shell = null;
        }

        public virtual T GetExportedValue<T>()
        {
            return this.MainContainer.GetExportedValue<T>();
        }

        #endregion

        #region IDisposable Member

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Guards the case where Run was never called and no container exists.
                if (this.MainContainer != null)
                {
                    this.MainContainer.Dispose();
                }
            }
        }

        #endregion
    }
}
