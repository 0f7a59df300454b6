namespace Lanrovel.Gui.Information
{
    using System.Windows.Forms;

    /// <summary>
    /// A warning about a device's description, shown as a section of the information page.
    /// </summary>
    public interface IWarningSection
    {
        Control CreateSectionControl();
    }
}
