namespace Lanrovel.Gui.Information.WarningSections
{
    using System.Windows.Forms;

    /// <summary>
    /// Warns that no user description matches the application on the device.
    /// </summary>
    public class NoMatchingUserDescriptionSection : IWarningSection
    {
        public Control CreateSectionControl()
        {
            return new Label { AutoSize = true, Text = "No user description matches the application on the device." };
        }
    }
}
