/*
 * Backs the dialog that changes the device's download password. ChangePasswordOK checks the three
 * entered fields in a fixed order and requires an online connection, reporting the first problem
 * through Comment, whose setter also shows or hides the error icon. Only after every check passes
 * does it pause background communication, verify the old password, store the new one and restart
 * the password timer. Once that device sequence has begun, background communication is restarted
 * whatever the outcome.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Common;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.View;
using Lanrovel.SafetyParameterEditor.Properties;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ChangePasswordViewModel : Observable<ChangePasswordViewModel>
    {
        /// <summary>
        /// All four text fields start empty rather than null, so the checks in ChangePasswordOK see
        /// defined strings before any user input.
        /// </summary>
        private string oldPassword = string.Empty, newPassword = string.Empty, confirmPassword = string.Empty, comment = string.Empty;

        private bool? dialogResult;

        private ImageSource messageImageSource;

        /// <summary>
        /// The error icon bitmap is built once per instance from the system icon handle. The
        /// Comment setter switches MessageImageSource between it and null.
        /// </summary>
        BitmapSource bs = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

        [Import]
        private IDeviceFunctions DeviceFunctions;

        [Import]
        private IDeviceCommunication DeviceCommunication;

        [Import]
        private IPasswordManager PasswordManager;

        [Import]
        private IDialogService dialogService;

        private static readonly PropertyChangedEventArgs OldPasswordProperty = CreateArgs(x => x.OldPassword);

        private static readonly PropertyChangedEventArgs NewPasswordProperty = CreateArgs(x => x.NewPassword);

        private static readonly PropertyChangedEventArgs ConfirmPasswordProperty = CreateArgs(x => x.ConfirmPassword);

        private static readonly PropertyChangedEventArgs CommentProperty = CreateArgs(x => x.Comment);

        private static readonly PropertyChangedEventArgs DialogResultProperty = CreateArgs(x => x.DialogResult);

        private static readonly PropertyChangedEventArgs MessageImageSourceProperty = CreateArgs(x => x.MessageImageSource);

        public ImageSource MessageImageSource
        {
            get { return this.messageImageSource; }
            set
            {
                this.messageImageSource = value;
                OnPropertyChanged(MessageImageSourceProperty);
            }
        }

        public ICommand ChangePasswordCommand => new RelayCommand(obj => ChangePasswordOK());

        public ICommand TextChangedCommand => new RelayCommand(obj => BlankStringOK());

        public string OldPassword
        {
            get { return this.oldPassword; }
            set
            {
                this.oldPassword = value;
                OnPropertyChanged(OldPasswordProperty);
            }
        }

        public string NewPassword
        {
            get { return this.newPassword; }
            set
            {
                this.newPassword = value;
                OnPropertyChanged(NewPasswordProperty);
            }
        }

        public string ConfirmPassword
        {
            get { return this.confirmPassword; }
            set
            {
                this.confirmPassword = value;
                OnPropertyChanged(ConfirmPasswordProperty);
            }
        }

        /// <summary>
        /// Every message assignment in ChangePasswordOK goes through this setter, which is the only
        /// place the icon is shown or cleared.
        /// </summary>
        public string Comment
        {
            get { return this.comment; }
            set
            {
                this.comment = value;
                OnPropertyChanged(CommentProperty);

                if (string.IsNullOrEmpty(this.comment))
                {
                    MessageImageSource = null;

                }
                else
                {
                    MessageImageSource = this.bs;
                }
            }
        }

        public bool? DialogResult
        {
            get { return this.dialogResult; }
            set
            {
                this.dialogResult = value;
                OnPropertyChanged(DialogResultProperty);
            }
        }

        private void ChangePasswordOK()
        {
            // This is reset first so that only a fully successful change ends with DialogResult
            // true; every failure path leaves it null.
            this.DialogResult = null;

            if (string.IsNullOrEmpty(this.OldPassword))
            {
                this.Comment = Resources.OldPasswordEmpty;
                return;
            }

            if (string.IsNullOrEmpty(this.NewPassword))
            {
                this.Comment = Resources.NewPasswordEmpty;
                return;
            }

            if (string.IsNullOrEmpty(this.ConfirmPassword))
            {
                this.Comment = Resources.ConfirmPasswordEmpty;
                return;
            }

            if (this.NewPassword == this.OldPassword)
            {
                this.Comment = Resources.OldNewUnequal;
                return;
            }

            if (this.NewPassword != this.ConfirmPassword)
            {
                this.Comment = Resources.NewConfirmEqual;
                return;
            }

            // Six characters is the minimum: "pass1" (5 characters) is rejected, while "pass12" (6
            // characters) continues to the connection check.
            if (this.NewPassword.Length < 6)
            {
                this.Comment = Resources.DownloadPasswordLength;
                return;
            }

            // The connection state is checked after all local validation, so an offline device is
            // only reported once the entered passwords are acceptable. A missing
            // DeviceCommunication import counts as offline.
            if (this.DeviceCommunication == null || this.DeviceCommunication.ConnectionState != ConnectionState.Online)
            {
                this.Comment = Resources.DeviceOffline;
                return;
            }

            // This clears any earlier message, and with it the icon, before the device calls
            // start.
            this.Comment = string.Empty;

            try
            {
                // Background communication is stopped before verifying or writing. A failed stop
                // ends with ChangePasswordFailed without touching the password.
                var stop = this.DeviceFunctions.StopBackgroundCommunication();
                if (stop.Success)
                {
                    // The old password must verify on the device before SetDownloadPassword is
                    // called; if verification fails, the new password is never written.
                    var verified = this.DeviceFunctions.VerifyDownloadPassword(this.OldPassword, false);
                    if (verified.Success)
                    {
                        var isSet = this.DeviceFunctions.SetDownloadPassword(this.NewPassword);
                        if (isSet.Success)
                        {
                            // The password timer is reset to its default and started only after
                            // the device has accepted the new password.
                            this.PasswordManager.ResetTimerToDefault();
                            this.PasswordManager.StartTimer();
                            this.DialogResult = true;
                            dialogService.ShowMessage(Resources.ChangePasswordSuccess, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                        else
                        {
                            this.Comment = Resources.ChangePasswordFailed;
                            this.DialogResult = null;
                        }
                    }
                    else
                    {
                        this.Comment = Resources.OldPasswordVerificationFailed;
                        this.DialogResult = null;
                    }
                }
                else
                {
                    this.Comment = Resources.ChangePasswordFailed;
                    this.DialogResult = null;
                }
            }
            finally
            {
                // This runs after every path through the try block, including a failed stop or a
                // thrown exception, so background communication is always asked to restart.
                this.DeviceFunctions.RestartBackgroundCommunication();
            }
        }

        /// <summary>
        /// The message is cleared only when one is showing, so ordinary typing raises no extra
        /// change notifications.
        /// </summary>
        private void BlankStringOK()
        {
            if (!string.IsNullOrEmpty(this.Comment))
            {
                this.Comment = string.Empty;
            }
        }
    }
}
