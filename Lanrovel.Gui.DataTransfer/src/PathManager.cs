using System;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The folders the dialogs offer first: the user's device files are in the documents folder.
    /// </summary>
    internal static class PathManager
    {
        public static string GetPath(Pathname pathname) => Environment.GetFolderPath(Environment.SpecialFolder.Personal);
    }

    internal enum Pathname
    {
        MyDevices
    }
}
