using System;
using System.Collections.Generic;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Navigator;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Services.Navigator
{
    /// <summary>
    /// The current selection of the project tree (elements, online and offline devices), display texts and
    /// sort order; a navigation control (the tree) registers itself and supplies them.
    /// </summary>
    [Service]
    public interface INavigator
    {
        ReadOnlyCollection<IProjectElement> SelectedElements { get; }

        ReadOnlyCollection<IDevice> SelectedDevices { get; }

        ReadOnlyCollection<IDevice> SelectedOnlineDevices { get; }

        ReadOnlyCollection<IDevice> SelectedOfflineDevices { get; }

        string GetDisplayText(IProjectElement element);

        IList<IProjectElement> GetSortedElements(IProjectElement parent);

        void SelectElement(IProjectElement element);

        void SelectElements(IEnumerable<IProjectElement> elements);

        void Register(INavigationControl navigationControl);

        void Unregister(INavigationControl navigationControl);

        event EventHandler<EventArgs> SelectionChanged;

        event EventHandler DisplayTextsChanged;
    }
}
