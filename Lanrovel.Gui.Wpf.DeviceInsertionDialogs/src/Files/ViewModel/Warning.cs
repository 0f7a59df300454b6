/*
 * Warning carrying a fixed text, such as a file's validation message, set once at construction.
 */
#pragma warning disable CS1591

namespace Lanrovel.Gui.Wpf.DeviceInsertionDialogs.Files.ViewModel {
    public class Warning : WarningBase {
        public Warning(string text) {
            Text = text;
        }

        public string Text {
            get;
        }
    }
}
