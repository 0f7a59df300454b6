namespace Lanrovel.Gui.Information.WarningSections
{
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Model.Device;
    using Lanrovel.Services.Device;

    /// <summary>
    /// Warns that a device whose parameters come from the user's parameter database (PDB) is described by
    /// a shipped description instead of a user description (one from the package repository's
    /// UserDeviceDescription modules).
    /// </summary>
    public class NoUserPdbDescriptionSection : IWarningSection
    {
        private const string UserDescriptionModules = "UserDeviceDescription";

        public static bool IsUserPdbDescription(IDeviceDescription description)
        {
            if (description == null)
            {
                return false;
            }

            for (var folder = SystemManager.GetService<IDescriptionManager>().GetDescriptionFile(description)?.Directory; folder != null; folder = folder.Parent)
            {
                if (folder.Name == UserDescriptionModules)
                {
                    return true;
                }
            }

            return false;
        }

        public Control CreateSectionControl()
        {
            return new Label { AutoSize = true, Text = "The device is not described by a user description created from its parameter database (PDB)." };
        }
    }
}
