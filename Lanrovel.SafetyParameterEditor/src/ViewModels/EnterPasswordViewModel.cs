/*
 * Backs a password-entry dialog: the view binds Password and CheckDefaultPassword, runs
 * EnterPasswordCommand to validate, and watches DialogResult and Comment to close or show an
 * error. The check goes through the imported device functions. A successful check drives the
 * imported password manager's timer: it is started for an ordinary download password. For the
 * default password, the entered text is stored as the new download password and the timer is
 * stopped. The Comment setter keeps MessageImageSource in step with the message, and
 * TextChangedCommand clears the message.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Lanrovel.Safety.Common;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.SafetyParameterEditor.Properties;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    /// <summary>
    /// NonShared makes the MEF container build a new instance for every import, so password text
    /// and messages do not carry over between dialogs.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class EnterPasswordViewModel : Observable<EnterPasswordViewModel>
    {
        private Boolean checkDefaultPassword;

        private Nullable<Boolean> dialogResult;

        /// <summary>
        /// These event args are built once per type from property selectors and reused by every
        /// instance on each change notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs PasswordProperty = CreateArgs(x => x.Password);
        private static readonly PropertyChangedEventArgs CommentProperty = CreateArgs(x => x.Comment);
        private static readonly PropertyChangedEventArgs CheckDefaultPasswordProperty = CreateArgs(x => x.CheckDefaultPassword);
        private static readonly PropertyChangedEventArgs DialogResultProperty = CreateArgs(x => x.DialogResult);
        private static readonly PropertyChangedEventArgs MessageImageSourceProperty = CreateArgs(x => x.MessageImageSource);

        private String password = String.Empty;
        private String comment = String.Empty;
        private ImageSource messageImageSource;
        /// <summary>
        /// Built once per instance from the system error icon; Int32Rect.Empty takes the whole
        /// icon. The Comment setter shows this image while a message is present.
        /// </summary>
        private BitmapSource bs = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

        /// <summary>
        /// MEF fills field imports after the constructor runs, so these are null until composition
        /// and the commands only work on a composed instance.
        /// </summary>
        [Import]
        private IDeviceFunctions DeviceFunctions;

        [Import]
        private IPasswordManager PasswordManager;

        #region public object EnterPasswordCommand

        public EnterPasswordViewModel() { }

        /// <summary>
        /// Each read builds a new RelayCommand that ignores its parameter; it holds no state, so
        /// every returned instance behaves alike.
        /// </summary>
        public ICommand EnterPasswordCommand
        {
            get
            {
                return new RelayCommand(obj => {
                    EnterPassword_OK();
                });
            }
        }

        #endregion

        #region public object TextChangedCommand

        public ICommand TextChangedCommand
        {
            get
            {
                return new RelayCommand(obj => 
                {
                    BlankString_OK();
                });
            }
        }

        #endregion

        #region Observable Properties

        public String Password
        {
            get
            {
                return password;
            }

            set
            {
                password = value;
                OnPropertyChanged(PasswordProperty);
            }
        }

        public ImageSource MessageImageSource
        {
            get
            {
                return messageImageSource;
            }

            set
            {
                messageImageSource = value;
                OnPropertyChanged(MessageImageSourceProperty);
            }
        }

        public String Comment
        {
            get
            {
                return comment;
            }

            set
            {
                comment = value;
                OnPropertyChanged(CommentProperty);

                // Keeps the error icon in step with the message: any non-empty Comment shows it,
                // an empty one hides it.
                if (string.IsNullOrEmpty(comment))
                {
                    MessageImageSource = null;
                }
                else
                {
                    MessageImageSource = bs;
                }
            }
        }

        public Boolean CheckDefaultPassword
        {
            get
            {
                return checkDefaultPassword;
            }

            set
            {
                checkDefaultPassword = value;
                OnPropertyChanged(CheckDefaultPasswordProperty);
            }
        }

        public Nullable<Boolean> DialogResult
        {
            get
            {
                return dialogResult;
            }

            // The setter raises the notification even when the value is unchanged, so setting null
            // again after a second failure still notifies the view.
            set
            {
                dialogResult = value;
                OnPropertyChanged(DialogResultProperty);
            }
        }
        #endregion

        #region Private Interface

        /// <summary>
        /// Validates the entered password and sets DialogResult: true closes the dialog, null keeps
        /// it open with Comment holding the reason.
        /// </summary>
        private void EnterPassword_OK()
        {
            // An empty password is rejected before any device call. DialogResult is left as it
            // was, so the dialog stays open with only the message shown.
            if (String.IsNullOrEmpty(Password))
            {
                Comment = Resources.PasswordNotEmpty;
                return;
            }

            // Clearing here also hides the icon, so a message from an earlier attempt does not
            // remain after a successful check.
            Comment = string.Empty;

            // verify either the factory password or the entered, time-limited download password
            Boolean success = DeviceFunctions.VerifyDownloadPassword(Password, CheckDefaultPassword).Success;

            // The timer is reset and started before DialogResult is set, so it is already running
            // when the view reacts to true.
            if (!success)
            {
                Comment = Resources.VerifyPasswordFailed;
            }
            else if (!CheckDefaultPassword)
            {
                PasswordManager.ResetTimerToDefault();
                PasswordManager.StartTimer();
            }

            // Example: a wrong password gives VerifyPasswordFailed and null; a correct download
            // password gives true; a correct default password goes on to the store step below.
            if (!success) { DialogResult = null; }
            else if (!CheckDefaultPassword) { DialogResult = true; }
            else
            {
                // The password just verified as the default is written as the download password.
                // If that succeeds, the timer is stopped rather than started.
                success = DeviceFunctions.SetDownloadPassword(Password).Success;
                if (!success)
                {
                    Comment = Resources.SetDownloadFailed;
                    DialogResult = null;
                }
                else
                {
                    PasswordManager.StopTimer();
                    DialogResult = true;
                }
            }
        }

        /// <summary>
        /// Clears a shown error as soon as the user edits the text, so a stale message is not left
        /// beside new input.
        /// </summary>
        private void BlankString_OK()
        {
            // The guard skips change notifications while no message is shown, so routine edits
            // raise nothing.
            if (!string.IsNullOrEmpty(Comment))
            {
                Comment = String.Empty;
            }
        }

        #endregion
    }
}
