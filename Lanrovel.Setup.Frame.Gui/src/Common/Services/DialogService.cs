/*
 * Shows dialogs for the GUI, using the MaterialDesign DialogHost for in-window dialogs and Windows
 * Forms dialogs for choosing folders and files. In-window dialogs are resolved through the
 * resolver, configured and passed to Open. Open closes the last tracked session if it is still
 * open, shows the new content and records the new session. Only one session is tracked at a time,
 * and it is held through a weak reference. Controls that implement ICloseable get a callback that
 * closes their own session. The folder and save dialogs block until they are closed and update
 * their ref argument only on OK.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using System.IO;

using Contracts = Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Gui.Common.Dialogs.ErrorDialog;
using Lanrovel.Setup.Frame.Contracts.Gui;
using Lanrovel.Setup.Frame.Contracts;
using Lanrovel.Setup.Frame.Gui.Common.Dialogs.ConfirmationDialog;

using MaterialDesignThemes.Wpf;

namespace Lanrovel.Setup.Frame.Gui.Common.Services
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// Weak, so an ended session is not kept alive here; it starts empty and is set each time a
        /// dialog opens.
        /// </summary>
        private readonly WeakReference<DialogSession> session;
        private readonly IResolver resolver;

        public DialogService(Contracts.IResolver resolver)
        {
            this.session = new WeakReference<DialogSession>(null);
            this.resolver = resolver;
        }

        public async Task<Contracts.Gui.DialogResult> ShowConfirmationAsync(string caption, string question, Contracts.Gui.DialogIcon icon, Contracts.Gui.DialogButtons buttons)
        {
            var ctrl = this.resolver.Resolve<ConfirmationDialogControl>();
            ctrl.Caption = caption;
            ctrl.Message = question;
            ctrl.IconType = icon;
            ctrl.ButtonMode = buttons;

            // DialogHost.Show yields the close parameter, and only a boxed true counts, so false,
            // null or a string all map to Cancel.
            var result = (await this.Open(ctrl)) as bool? == true;

            return result ? Contracts.Gui.DialogResult.OK : Contracts.Gui.DialogResult.Cancel;
        }

        public async Task ShowDialogAsync<T>() where T : class
        {
            var ctrl = this.resolver.Resolve<T>();
            await this.Open(ctrl);
        }

        public async Task ShowErrorAsync(Exception error)
        {
            // Closes a dialog that may be open before the error dialog takes its place.
            DialogHost.CloseDialogCommand.Execute(null, null);
            var ctrl = this.resolver.Resolve<ErrorDialogControl>();
            ctrl.Error = error;
            await this.Open(ctrl);
        }

        public Contracts.Gui.DialogResult ShowOpenFolderDialogModal(ref string path, string description = null)
        {
            using (var dlg = new FolderBrowserDialog())
            {
                // A preset path is used only if it names an existing folder; otherwise the dialog
                // keeps its own start folder.
                if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(path))
                {
                    dlg.SelectedPath = path;
                }
                if (!string.IsNullOrWhiteSpace(description))
                {
                    dlg.Description = description;
                }
                var result = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? Contracts.Gui.DialogResult.OK : Contracts.Gui.DialogResult.Cancel;
                if (result == Contracts.Gui.DialogResult.OK)
                {
                    path = dlg.SelectedPath;
                }
                return result;
            }
        }

        public Contracts.Gui.DialogResult ShowSaveFileDialog(ref string filePath, string filter)
        {
            using (var dlg = new SaveFileDialog())
            {
                dlg.RestoreDirectory = true;
                dlg.OverwritePrompt = true;
                dlg.Filter = filter;

                // Both the start folder and the suggested name are applied only if the path's
                // directory exists; for "report.txt", GetDirectoryName returns an empty string,
                // Directory.Exists is false, and nothing is preset.
                if (!string.IsNullOrWhiteSpace(filePath))
                {
                    var directory = Path.GetDirectoryName(filePath);
                    if (Directory.Exists(directory))
                    {
                        dlg.InitialDirectory = directory;
                        dlg.FileName = filePath;

                    }
                }
                var result = dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK ? Contracts.Gui.DialogResult.OK : Contracts.Gui.DialogResult.Cancel;
                if (result == Contracts.Gui.DialogResult.OK)
                {
                    filePath = dlg.FileName;
                }
                return result;
            }
        }

        private async Task<object> Open(object ctrl)
        {
            // Only one dialog is shown at a time, so one that is still open is closed before the
            // next one opens.
            if (this.session.TryGetTarget(out DialogSession s) && !s.IsEnded)
            {
                s.Close();
            }

            var res = await DialogHost.Show(ctrl, (_, e) =>
            {
                // The session becomes known only in the opened handler, which lets a later Open
                // call close it.
                this.session.SetTarget(e.Session);
                if (ctrl is ICloseable closable)
                {
                    // Lets the content close its own dialog without a reference to the DialogHost.
                    closable.SetCloseCallback(() => e.Session.Close());

                }
            });

            return res;
        }
    }
}
