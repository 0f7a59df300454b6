using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.AddInManagement;

namespace Lanrovel.Implementations.AddInManagement
{
    /// <summary>
    /// Class that will be used to initialized a fully working AddInManager.
    /// To be accessible from add-ins until the end of the program run this class is implemented as singleton-object.
    /// </summary>
    [Component(LifetimeType.Session)]
    internal class AddInManager : IAddInManager
    {
        /// <summary>
        /// Reference to the tracing object.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// The list of loaded add-ins.
        /// </summary>
        private readonly List<IAddIn> addIns = new List<IAddIn>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AddInManager"/> class.
        /// </summary>
        public AddInManager()
        {
            this.tracing = SystemManager.GetTracing(this);
        }

        /// <summary>
        /// Registers the assembly. Searches for types that implement the IAddIn interface and loads them.
        /// </summary>
        /// <param name="assembly">the type that should be checked for IAddIns.</param>
        public void RegisterAssembly(Assembly assembly)
        {
            this.tracing.EnterService(assembly);
            if (assembly == null)
            {
                throw new ArgumentNullException(nameof(assembly));
            }

            // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot be
            // loaded, so then no add-in from that assembly is registered; RegisterAddInFiles
            // catches and traces it.
            foreach (Type type in assembly.GetTypes())
            {
                // Interfaces, abstract classes and static classes cannot be instantiated by
                // Activator, so only concrete classes are considered.
                if (!type.IsClass || type.IsAbstract)
                {
                    continue;
                }

                // Every class can have maximal ONE IAddIn. Therefore one IAddIn interface is checked at most. 
                Type[] interfaceTypes = type.GetInterfaces().Where(interfaceType => interfaceType == typeof(IAddIn)).ToArray();
                // Yields at most one instance, because the filter matches only IAddIn itself; the
                // class needs a public parameterless constructor or Activator throws and the rest
                // of the assembly is skipped.
                object[] interfaceInstance = interfaceTypes.Select(interfaceType => Activator.CreateInstance(type)).ToArray();
                IAddIn[] addInInterfaces = interfaceInstance.OfType<IAddIn>().ToArray();
                foreach (IAddIn addInInterface in addInInterfaces)
                {
                    // An add-in is added to the list only after StartUpAddIn returns; if it
                    // throws, that add-in is never listed and never shut down.
                    addInInterface.StartUpAddIn();
                    this.addIns.Add(addInInterface);
                }
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// Correctly shuts down the application and frees remaining resources.
        /// </summary>
        public void ShutDown()
        {
            this.tracing.EnterService();
            // Subscribers are notified while every add-in is still running, so they can still use
            // them.
            this.RaiseOnBeforeShutDown();
            // A throwing ShutDownAddIn stops the loop, so later add-ins are not shut down and the
            // list is not cleared.
            foreach (IAddIn addIn in this.addIns)
            {
                addIn.ShutDownAddIn();
            }

            // Clearing lets a repeated call skip ShutDownAddIn, though OnBeforeShutDown is raised
            // again.
            this.addIns.Clear();
            this.tracing.LeaveService();
        }

        /// <summary>
        /// Raise the OnBeforeShutDown event in order to notify all interested classes that Shutdown procedure is being triggered.
        /// </summary>
        private void RaiseOnBeforeShutDown()
        {
            this.tracing.EnterService();
            // Null when nobody has subscribed.
            if (this.OnBeforeShutDown != null)
            {
                this.OnBeforeShutDown(this, new EventArgs());
            }

            this.tracing.LeaveService();
        }

        /// <summary>
        /// The event that is triggered before the ShutDown routine is executed.
        /// </summary>
        public event EventHandler<EventArgs> OnBeforeShutDown;

        /// <summary>
        /// Gets a list of all loaded Add-Ins.
        /// </summary>
        public ICollection<IAddIn> AddIns
        {
            get
            {
                this.tracing.EnterService();
                this.tracing.LeaveService(this.addIns);
                // Callers get a read-only view of the live list, so later registrations or a
                // shutdown show up in it.
                return this.addIns.AsReadOnly();
            }
        }

        /// <summary>
        /// Create a new instance of the IAddInControlDescription class.
        /// </summary>
        /// <param name="addIn">The IAddIn object.</param>
        /// <param name="systemName">The system name of the control.</param>
        /// <param name="text">Display text for the control.</param>
        /// <param name="displayOrder">Display order for app store display in ribbon.</param>
        /// <param name="image">The image that will be displayed on a button or tile for this control.</param>
        /// <returns>The new instance of the IAddInControlDescription.</returns>
        public IAddInControlDescription CreateAddInControlDescription(IAddIn addIn, string systemName, string text, int displayOrder, Image image)
        {
            return new AddInToolControlDescription(addIn, systemName, text, displayOrder, image);
        }

        /// <summary>
        /// Gets a collection of AddIn controls for given context.
        /// </summary>
        /// <param name="context">The context for which the controls should be returned.</param>
        /// <returns>The control descriptions.</returns>
        public IEnumerable<IAddInControlDescription> GetAddInControlDescriptions(object context)
        {
            List<IAddInControlDescription> controls = new List<IAddInControlDescription>();
            // Without a selection there is nothing to offer, so an empty list is returned rather
            // than null.
            if (context == null)
            {
                return controls;
            }

            // Iterate all AddIns that are registered in the system
            foreach (IAddIn addIn in this.AddIns)
            {
                // One failing add-in must not hide the controls of the others; its error is traced
                // and the loop goes on.
                try
                {
                    // Get the add-in specific control descriptions for the given context object, e.g. the selected TreeNode
                    ReadOnlyCollection<IAddInControlDescription> addInControlDescriptions = addIn.GetControlDescriptions(context);
                    if (addInControlDescriptions != null)
                    {
                        // Fill the result collection with all add-in control descriptions that were found
                        foreach (IAddInControlDescription addInControlDescriptionn in addInControlDescriptions)
                        {
                            controls.Add(addInControlDescriptionn);
                        }
                    }
                }
                catch (Exception e)
                {
                    this.tracing.Exception("Collect add-in control descriptions failed.", e);
                }
            }

            // Support Ribbon-UI: Sort descriptions by DisplayOrder before returning
            return controls.OrderBy(description => description.DisplayOrder);
        }

        /// <summary>
        /// Loads all available add-ins from the given directory.
        /// </summary>
        /// <param name="addInDirectoryPath">Path of the add-in directory to register add-ins from.</param>
        public void RegisterAddInFiles(string addInDirectoryPath)
        {
            this.tracing.EnterService(addInDirectoryPath);
            DirectoryInfo dllDirectory = new DirectoryInfo(addInDirectoryPath);
            // A missing folder is not an error; nothing is registered.
            if (!dllDirectory.Exists)
            {
                this.tracing.LeaveService();
                return;
            }

            // Iterate all dlls in this directory
            foreach (var dll in dllDirectory.GetFiles("*.dll"))
            {
                // Each dll is handled on its own, so one failing file, such as a non-.NET dll,
                // leaves the others loadable.
                try
                {
                    // Load assembly
                    this.RegisterAssembly(Assembly.LoadFrom(dll.FullName));
                }
                catch (Exception e)
                {
                    this.tracing.Exception("Exception during registration of add-in dll occurred.", e);
                }
            }

            this.tracing.LeaveService();
        }
    }
}
