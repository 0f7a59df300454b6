using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Windows;
using Lanrovel.SafetyParameterEditor.Views;
using Microsoft.Practices.Prism.MefExtensions;

namespace Lanrovel.SafetyParameterEditor
{
    using System;

    /// <summary>
    ///   Provides the bootstrapping sequence when a prism application is run.
    /// </summary>
    public class Bootstrapper : MefBootstrapper, IDisposable
    {
        #region Fields

        /// <summary>
        /// Null when the parameterless constructor is used; ConfigureAggregateCatalog would then
        /// throw on FullName.
        /// </summary>
        private readonly DirectoryInfo baseSafetyDirectory;

        #endregion

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the <see cref="Bootstrapper" /> class.
        /// </summary>
        public Bootstrapper()
        {
            // parameterless constructor needed for VSTest style of test usage
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="Bootstrapper" /> class.
        /// </summary>
        /// <param name="baseSafetyDirectory">The base safety directory.</param>
        public Bootstrapper(DirectoryInfo baseSafetyDirectory)
        {
            this.baseSafetyDirectory = baseSafetyDirectory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the shell or main window object.
        /// </summary>
        /// <returns>SafetyParameterEditor control</returns>
        protected override DependencyObject CreateShell()
        {
            // When hosted without a WPF application, one is created so application resources and
            // dispatching are available to the control.
            if (Application.Current == null)
            {
                var application = new SafetyEditorApplication();
                // Explicit shutdown keeps the created application alive when windows close, so the
                // host decides when it ends.
                application.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }

            // Registers the container as an export so DialogFactory and other parts can import it;
            // this must run before the control is resolved.
            AttributedModelServices.ComposeExportedValue(this.Container, this.Container);
            return this.Container.GetExportedValue<SafetyParameterEditorControl>();
        }

        /// <summary>
        ///   Configures the default composable catalogs that will be used to discover parts and exports.
        /// </summary>
        /// <remarks>
        ///   The catalog will contain all parts for all imports made to the containers host.
        /// </remarks>
        protected override void ConfigureAggregateCatalog()
        {
            // The base catalogs are added first; every assembly in the safety directory is then
            // scanned for adapter exports.
            base.ConfigureAggregateCatalog();

            //// adapter dlls for communication
            var safetyCatalog = new DirectoryCatalog(this.baseSafetyDirectory.FullName);
            this.AggregateCatalog.Catalogs.Add(safetyCatalog);
        }

        /// <summary>
        /// Null before Run and after ResetMainControl, or when the shell is not this control type.
        /// </summary>
        public SafetyParameterEditorControl MainControl => this.Shell as SafetyParameterEditorControl;

        public CompositionContainer MainContainer => this.Container;

        /// <summary>
        /// Drops the shell reference only; the container stays alive until Dispose.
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
                // Null if Run was never called, so disposing an unstarted bootstrapper does not
                // throw.
                if (this.MainContainer != null)
                {
                    this.MainContainer.Dispose();
                }
            }
        }

        #endregion
    }
}
