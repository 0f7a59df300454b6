using System.Windows.Forms;

namespace Lanrovel.Model.AddInManagement
{
    /// <summary>
    /// A control an add-in shows in the main window's tab area.
    /// </summary>
    public interface IAddInControl
    {
        Control AddInControl { get; }

        IAddInControlDescription AddInControlDescription { get; }

        void OnShowAddInControl();

        void OnHideAddInControl();
    }
}
