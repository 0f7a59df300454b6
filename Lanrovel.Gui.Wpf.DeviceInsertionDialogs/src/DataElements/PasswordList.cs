using System.Collections.Generic;
using Lanrovel.Model.ProjectManager;

#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.DataElements {
    /// <summary>
    /// The project's passwords of the password-protected device files unlocked in the insertion dialog, by
    /// the files' full paths, so that the files stay unlocked while the dialog shows their folder again.
    /// </summary>
    public class PasswordList : IDataElement {
        private readonly Dictionary<string, string> passwords = new Dictionary<string, string>();

        public void Initialize(IProjectElement projectElement) {
        }

        public void SetPassword(string filePath, string password) {
            passwords[filePath] = password;
        }

        public bool TryGetPassword(string filePath, out string password) {
            return passwords.TryGetValue(filePath, out password);
        }

        public void Clear() {
            passwords.Clear();
        }
    }
}
