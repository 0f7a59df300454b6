/*
 * Handles user interaction for the editor through WPF-hosted file dialogs and the custom message
 * box, and is exported to MEF as IDialogService. Each open or save method builds and shows a modal
 * dialog. On confirmation it stores the dialog's filter and filter index in Filter and
 * FilterIndex, then returns the chosen path. On cancel it returns an empty string and leaves those
 * properties as the last confirmed dialog set them. GetWindow resolves windows from the container
 * that composition imports into Container, so it needs that import to be satisfied first.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Lanrovel.Safety.CustomMessageBox;
using Lanrovel.Safety.View;
using Microsoft.Win32;
using System.Windows;

namespace Lanrovel.Safety.CommonSettings
{
    [Export(typeof(IDialogService))]
    public class DialogService : IDialogService
    {
        [Import]
        internal CompositionContainer Container { get; set; }

        public string OpenSaveDialog(string filter)
        {
            // AddExtension appends this when the user types a name without an extension.
            const string defaultExtension = "xml";

            var dlg = new SaveFileDialog
            {
                AddExtension = true,
                CheckPathExists = true,
                DefaultExt = defaultExtension,
                Filter = filter,
                OverwritePrompt = true,
                Title = Resource.SafetyEditorName + " - " + Resource.Save,
                ValidateNames = true
            };

            var result = dlg.ShowDialog();

            // ShowDialog returns a nullable bool; null or false means the user cancelled or closed
            // the dialog.
            if (result != null && result.Value)
            {
                // FilterIndex is one-based: with the filter "XML|*.xml|All|*.*", choosing the
                // second entry stores 2.
                FilterIndex = dlg.FilterIndex;
                Filter = dlg.Filter;
                return dlg.FileName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Works like the single-argument overload, but the caller chooses the default extension
        /// and a proposed file name.
        /// </summary>
        public string OpenSaveDialog(string filter, string defaultExtension, string defaultFileName)
        {
            var dlg = new SaveFileDialog
            {
                AddExtension = true,
                CheckPathExists = true,
                DefaultExt = defaultExtension,
                Filter = filter,
                OverwritePrompt = true,
                Title = Resource.SafetyEditorName + " - " + Resource.Save,
                ValidateNames = true,
                FileName = defaultFileName
            };

            var result = dlg.ShowDialog();

            if (result != null && result.Value)
            {
                FilterIndex = dlg.FilterIndex;
                Filter = dlg.Filter;
                return dlg.FileName;
            }

            return string.Empty;
        }

        public string OpenLoadDialog(string filter)
        {
            const string defaultExtension = "xml";

            // Unlike the save dialogs, this one sets no overwrite prompt.
            var dlg = new OpenFileDialog
            {
                AddExtension = true,
                CheckPathExists = true,
                DefaultExt = defaultExtension,
                Filter = filter,
                Title = Resource.SafetyEditorName + " - " + Resource.Open,
                ValidateNames = true
            };

            var result = dlg.ShowDialog();

            if (result != null && result.Value)
            {
                FilterIndex = dlg.FilterIndex;
                Filter = dlg.Filter;
                return dlg.FileName;
            }

            return string.Empty;
        }

        public MessageBoxResult ShowMessage(string message, string title, MessageBoxButton buttonTypes, MessageBoxImage imageType)
        {
            // The custom box takes the title before the message, the reverse of this method's
            // parameter order.
            return SafetyMessageBoxWindow.Show(title, message, string.Empty, buttonTypes, imageType);
        }

        public int FilterIndex { get; private set; }

        public string Filter { get; private set; }

        /// <summary>
        /// GetExportedValue throws if the container has no export for T or has more than one.
        /// </summary>
        public T GetWindow<T>() where T : IWindow
        {
            return Container.GetExportedValue<T>();
        }
    }
}
