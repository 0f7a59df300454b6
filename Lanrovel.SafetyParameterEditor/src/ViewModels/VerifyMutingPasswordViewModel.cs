/*
 * Backs the dialog that checks the muting password against the device. Initialize reads the stored
 * password hash first, and when it cannot be used it reports an error box and returns false. The
 * verify command then rejects an empty entry locally and otherwise asks the device, writing any
 * failure into Comment. Comment drives the error icon, and the text-changed command clears a shown
 * comment while the user types; DialogResult becomes true only after a successful check.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Lanrovel.Safety.Common;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.View;
using Lanrovel.SafetyParameterEditor.Properties;

namespace Lanrovel.SafetyParameterEditor.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class VerifyMutingPasswordViewModel : Observable<VerifyMutingPasswordViewModel>
    {
        private static readonly PropertyChangedEventArgs PasswordProperty = CreateArgs(x => x.Password);
        private static readonly PropertyChangedEventArgs DialogResultProperty = CreateArgs(x => x.DialogResult);
        private static readonly PropertyChangedEventArgs MessageImageSourceProperty = CreateArgs(x => x.MessageImageSource);
        private static readonly PropertyChangedEventArgs CommentProperty = CreateArgs(x => x.Comment);

        private String password = String.Empty;
        private String comment = String.Empty;
        private Nullable<Boolean> dialogResult;
        private ImageSource messageImageSource;
        /// <summary>
        /// System error icon as a WPF bitmap, shown through MessageImageSource whenever Comment is
        /// non-empty.
        /// </summary>
        private readonly BitmapSource bs = Imaging.CreateBitmapSourceFromHIcon(SystemIcons.Error.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());

        [Import]
        private IMuting Muting { get; set; }

        [Import]
        internal IDialogService DialogService { get; set; }

        /// <summary>
        /// A failed read and a hash of 0 both give the same error box and a false return; only a
        /// successful non-zero hash returns true.
        /// </summary>
        public Boolean Initialize()
        {
            var result = Muting.GetMutingPasswordHash(true);
            if (!result.Success || result.ResultObject == 0)
            {
                DialogService.ShowMessage(
                    Resources.MutingPasswordVerificationError,
                    Resources.MutingPasswordVerificationTitle,
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);

                return false;
            }

            return true;
        }

        #region public object VerifyMutingPasswordCommand

        /// <summary>
        /// A new RelayCommand is returned on every read, each one running EnterPassword_OK.
        /// </summary>
        public ICommand VerifyMutingPasswordCommand
        {
            [SuppressMessage(
                "StyleCopPlus.StyleCopPlusRules", "SP2119:LambdaHandlersBodiesMustFitIntoSingleLine", Justification = "Esthetics")]
            get
            {
                return new RelayCommand(obj =>
                {
                    EnterPassword_OK();
                });
            }
        }

        #endregion

        private void EnterPassword_OK()
        {
            // An empty entry never reaches the device; only the hint is shown and DialogResult is
            // left as it was.
            if (string.IsNullOrEmpty(Password))
            {
                Comment = Resources.PasswordNotEmpty;

                return;
            }

            // Clears a previous hint before the device call.
            Comment = string.Empty;

            // verify the password
            var result = Muting.VerifyMutingPassword(Password, true);

            // On failure DialogResult is set to null and the failure hint shown; only a successful
            // check sets it to true.
            if (!result.Success)
            {
                Comment = Resources.VerifyPasswordFailed;
                DialogResult = null;
                return;
            }

            Comment = string.Empty;
            DialogResult = true;
        }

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

        /// <summary>
        /// Clears the hint only when one is shown, so typing while no hint is shown raises no extra
        /// change notifications.
        /// </summary>
        private void BlankString_OK()
        {
            if (!string.IsNullOrEmpty(Comment))
            {
                Comment = String.Empty;
            }
        }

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

            // Each Comment change also updates the icon: null or empty removes it, and any text
            // shows the error bitmap.
            set
            {
                comment = value;
                OnPropertyChanged(CommentProperty);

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

        /// <summary>
        /// Null after a failed check and true after a successful one; nothing here sets false.
        /// </summary>
        public Nullable<Boolean> DialogResult
        {
            get
            {
                return dialogResult;
            }

            set
            {
                dialogResult = value;
                OnPropertyChanged(DialogResultProperty);
            }
        }
    }
}
