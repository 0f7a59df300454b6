/*
 * Add-ins are registered from a directory or an assembly and listed. Control descriptions are
 * created for an add-in and looked up per context object, and shutting down is announced to
 * subscribers by an event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;

namespace Lanrovel.Services.AddInManagement
{
    /// <summary>
    /// Loads the add-ins and collects their controls for a context object.
    /// </summary>
    [Service]
    public interface IAddInManager
    {
        void RegisterAddInFiles(string addInDirectoryPath);

        void RegisterAssembly(Assembly assembly);

        ICollection<IAddIn> AddIns { get; }

        IAddInControlDescription CreateAddInControlDescription(IAddIn addIn, string systemName, string text, int displayOrder, Image image = null);

        /// <summary>
        /// Takes the context as object, so any kind of context can be asked for its add-in
        /// controls.
        /// </summary>
        IEnumerable<IAddInControlDescription> GetAddInControlDescriptions(object context);

        void ShutDown();

        event EventHandler<EventArgs> OnBeforeShutDown;
    }
}
