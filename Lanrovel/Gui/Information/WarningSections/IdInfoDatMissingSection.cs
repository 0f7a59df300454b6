namespace Lanrovel.Gui.Information.WarningSections
{
    using System.Windows.Forms;

    /// <summary>
    /// Warns that the device holds no application identification file (IdInfo.dat), so its application cannot be matched to a description.
    /// </summary>
    public class IdInfoDatMissingSection : IWarningSection
    {
        public Control CreateSectionControl()
        {
            return new Label { AutoSize = true, Text = "The device holds no application identification (IdInfo.dat): its application is not known." };
        }
    }
}
