/*
 * Gives the folder named Custom under the application's startup directory, against which picture
 * and parameter-list file paths are resolved.
 */
using System.IO;
using System.Windows.Forms;

namespace Lanrovel.Implementations.CustomTabs
{
    static class Common
    {
        #region Properties

        public static string UIConfigurationFolder
        {
            get
            {
                return Path.Combine(Application.StartupPath, "Custom");
            }
        }

        #endregion
    }
}
