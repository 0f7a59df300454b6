/*
 * Backs a dialog that sets or changes the muting password through the imported IMuting service.
 * Initialize reads the stored hash to decide whether a current password exists; until it runs, the
 * flag stays false, so ChangePasswordOK neither requires nor verifies the current password.
 * ChangePasswordOK checks the entered fields in a fixed order, reports the first failure through
 * Comment, and only then calls IMuting to verify and store. Comment drives MessageImageSource, so
 * any non-empty message carries the error icon, and clearing the message through
 * TextChangedCommand removes both.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Lanrovel.Safety.Common;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.View;
using Lanrovel.SafetyParameterEditor.Properties;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    /// <summary>
    /// NonShared creation gives every import its own instance, so field values and the flag set by
    /// Initialize are never shared between dialogs.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class ChangeMutingPasswordViewModel : Observable<ChangeMutingPasswordViewModel>
    {
        private string comment = string.Empty;

        private string currentPassword = string.Empty, newPassword = string.Empty, confirmNewPassword = string.Empty;

        private bool? dialogResult;

        private bool isMutingPasswordAlreadySet;

        private ImageSource messageImageSource;

        /// <summary>
        /// The error icon is converted once per instance from the system icon handle. It is the
        /// only image MessageImageSource is ever set to besides null.
        /// </summary>
        BitmapSource bs = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

        [Import]
        private IMuting Muting;

        [Import]
        private IDialogService dialogService;

        private static readonly PropertyChangedEventArgs CurrentPasswordProperty = CreateArgs(x => x.CurrentPassword);

        private static readonly PropertyChangedEventArgs CurrentPasswordIsEnabledProperty = CreateArgs(x => x.IsMutingPasswordAlreadySet);

        private static readonly PropertyChangedEventArgs NewPasswordProperty = CreateArgs(x => x.NewPassword);

        private static readonly PropertyChangedEventArgs ConfirmNewPasswordProperty = CreateArgs(x => x.ConfirmNewPassword);

        private static readonly PropertyChangedEventArgs DialogResultProperty = CreateArgs(x => x.DialogResult);

        private static readonly PropertyChangedEventArgs CommentProperty = CreateArgs(x => x.Comment);

        private static readonly PropertyChangedEventArgs MessageImageSourceProperty = CreateArgs(x => x.MessageImageSource);

        /// <summary>
        /// A successfully read hash of zero counts as no password set, so the current password is
        /// not required; a failed hash read counts as a password set.
        /// </summary>
        public void Initialize()
        {
            var hashResult = Muting.GetMutingPasswordHash(false);
            IsMutingPasswordAlreadySet = !hashResult.Success || hashResult.ResultObject != 0;
        }

        public ImageSource MessageImageSource
        {
            get { return this.messageImageSource; }
            set
            {
                this.messageImageSource = value;
                OnPropertyChanged(MessageImageSourceProperty);
            }
        }

        /// <summary>
        /// A new RelayCommand is built on every get; each one only clears the message.
        /// </summary>
        public ICommand TextChangedCommand => new RelayCommand(obj => BlankStringOK());

        public ICommand ChangePasswordCommand => new RelayCommand(obj => ChangePasswordOK());

        public string CurrentPassword
        {
            get { return this.currentPassword; }
            set
            {
                this.currentPassword = value;
                OnPropertyChanged(CurrentPasswordProperty);
            }
        }

        public bool IsMutingPasswordAlreadySet
        {
            get { return this.isMutingPasswordAlreadySet; }
            set
            {
                this.isMutingPasswordAlreadySet = value;
                OnPropertyChanged(CurrentPasswordIsEnabledProperty);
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

        public string ConfirmNewPassword
        {
            get { return this.confirmNewPassword; }
            set
            {
                this.confirmNewPassword = value;
                OnPropertyChanged(ConfirmNewPasswordProperty);
            }
        }

        /// <summary>
        /// Besides raising its own change, the setter keeps the icon in step with the text: null or
        /// empty hides the icon, and anything else shows the error bitmap.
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

        /// <summary>
        /// Validation runs in this order and stops at the first failure: current password missing
        /// while one is set, new password empty, confirmation empty, new equal to current, new
        /// differing from confirmation, new shorter than six characters. For example, a new
        /// password "abc12" with a matching confirmation fails only the length check (5 &lt; 6),
        /// while "abc123" passes on to the service calls.
        /// </summary>
        private void ChangePasswordOK()
        {
            // This is reset at the start of each attempt, so only a run ending in a successful
            // SetMutingPassword leaves it true.
            this.DialogResult = null;

            if (this.IsMutingPasswordAlreadySet && string.IsNullOrEmpty(this.CurrentPassword))
            {
                this.Comment = Resources.OldPasswordEmpty;
                this.MessageImageSource = bs;
                return;
            }

            if (string.IsNullOrEmpty(this.NewPassword))
            {
                this.Comment = Resources.NewPasswordEmpty;
                this.MessageImageSource = bs;
                return;
            }

            if (string.IsNullOrEmpty(this.ConfirmNewPassword))
            {
                this.Comment = Resources.ConfirmPasswordEmpty;
                this.MessageImageSource = bs;
                return;
            }

            // When no password is set and CurrentPassword is empty, this check cannot trigger,
            // because NewPassword is already known to be non-empty.
            if (this.NewPassword == this.CurrentPassword)
            {
                this.Comment = Resources.OldNewUnequal;
                this.MessageImageSource = bs;
                return;
            }

            if (this.NewPassword != this.ConfirmNewPassword)
            {
                this.Comment = Resources.NewConfirmEqual;
                this.MessageImageSource = bs;
                return;
            }

            if (this.NewPassword.Length < 6)
            {
                // No explicit icon assignment is needed here; the Comment setter shows the error
                // icon for this non-empty message.
                this.Comment = Resources.DownloadPasswordLength;
                return;
            }

            // The message is cleared before the service calls, so the finally block sees only a
            // message set by a failed verification or a failed store.
            this.Comment = string.Empty;

            // This starts true so that, when no password is set, verification is skipped and the
            // new password is stored directly.
            var verify = true;

            try
            {
                if (this.IsMutingPasswordAlreadySet)
                {
                    verify = Muting.VerifyMutingPassword(this.CurrentPassword, false).Success;
                }

                if (verify)
                {
                    var change = Muting.SetMutingPassword(this.NewPassword).Success;
                    if (change)
                    {
                        this.DialogResult = true;
                        dialogService.ShowMessage(Resources.ChangeMutingPasswordPreparationSuccess, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    else
                    {
                        this.Comment = Resources.ChangePasswordFailed;
                        this.DialogResult = null;
                    }
                }
                else
                {
                    this.Comment = Resources.MutingPasswordVerificationFailed;
                    this.DialogResult = null;
                }
            }
            finally
            {
                // This reapplies the error icon for whichever failure message the try block left
                // in the comment. After success the comment is empty and the icon stays cleared.
                if (!string.IsNullOrEmpty(this.comment))
                {
                    MessageImageSource = bs;
                }
            }

        }

        /// <summary>
        /// This only writes when a message is showing, so typing without an error raises no Comment
        /// or MessageImageSource change notifications.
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
