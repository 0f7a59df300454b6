namespace Lanrovel.Model.AddInManagement
{
    using System.Windows.Forms;

    /// <summary>
    /// A control an add-in shows in the program's tabs.
    /// </summary>
    public interface IAddInControl
    {
        Control AddInControl { get; }

        IAddInControlDescription AddInControlDescription { get; }

        void OnShowAddInControl();

        void OnHideAddInControl();
    }
}
