using System;
using System.Collections.Generic;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Model.Navigator
{
    /// <summary>
    /// The control that shows the project tree and holds its selection.
    /// </summary>
    public interface INavigationControl
    {
        Lanrovel.Engineering.ReadOnlyCollection<IProjectElement> SelectedElements { get; }

        string GetDisplayText(IProjectElement element);

        IList<IProjectElement> GetSortedElements(IProjectElement parent);

        void SelectElements(IEnumerable<IProjectElement> elements);

        event EventHandler<EventArgs> SelectionChanged;

        event EventHandler DisplayTextsChanged;
    }
}
