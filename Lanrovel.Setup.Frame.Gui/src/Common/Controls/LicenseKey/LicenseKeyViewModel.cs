/*
 * Holds the state of the license key editor: whether it is open, whether writing is allowed, the
 * key text and its validation result. The owning control pushes values in through the Set methods.
 * The Enter, Ok and Cancel commands drive the editor, and Ok hands the accepted key back through
 * the key callback. Setters of derived properties raise change notifications for the properties
 * that depend on them.
 */
using System;
using System.Windows.Input;
using Lanrovel.Setup.Frame.Contracts.License;
using Prism.Commands;
using Prism.Mvvm;

namespace Lanrovel.Setup.Frame.Gui.Common.Controls.LicenseKey
{
	public class LicenseKeyViewModel : BindableBase
	{
		private bool isEditorVisible;
		private Action<bool> isOpenCallback;
		private bool isWriteEnable;
		private Action<string> keyCallback;
		private string licenseKey;
		private LicenseNumberValidationResult validationResult;

		public LicenseKeyViewModel()
		{
			licenseKey = "";
			isWriteEnable = true;
			EnterCommand = new DelegateCommand(OnButtonEnterPressed);
			OkCommand = new DelegateCommand(OnButtonOkPressed);
			CancelCommand = new DelegateCommand(OnButtonCancelPressed);
		}

		public ICommand CancelCommand { get; }
		public ICommand EnterCommand { get; }

		/// <summary>
		/// Maps IsModified to the invalid header and None to the hidden header; every other value,
		/// including Ok, gets the no-license header.
		/// </summary>
		public string Headertext
		{
			get
			{
				switch (ValidationResult)
				{
					case LicenseNumberValidationResult.IsModified:
						return TextData.HeaderInvalidLicense;

					case LicenseNumberValidationResult.None:
						return TextData.HeaderIsHidden;

					default:
						// license not available
						return TextData.HeaderNoLic;
				}
			}
		}

		public virtual bool IsEditorVisible
		{
			get => isEditorVisible;
			private set {
				// The open callback and the IsHeaderVisible notification fire only when the value
				// really changes, so repeated closes make no calls.
				if( SetProperty( ref isEditorVisible, value))
				{
					RaisePropertyChanged( nameof(IsHeaderVisible));
					isOpenCallback?.Invoke( isEditorVisible);
				}
			}
		}

		public virtual bool IsHeaderVisible => !IsEditorVisible;

		public bool IsValidationError => ValidationResult == LicenseNumberValidationResult.IsModified;

		public bool IsWriteEnable
		{
			get => isWriteEnable;
			private set => SetProperty( ref isWriteEnable, value );
		}

		public string LicenseKey
		{
			get => licenseKey;
			set => SetProperty( ref licenseKey, value );
		}

		public ICommand OkCommand { get; }
		public LicenseNumberValidationResult ValidationResult
		{
			get => validationResult;
			private set
			{
				if( SetProperty( ref validationResult, value ) )
				{
					RaisePropertyChanged( nameof(Headertext) );
					RaisePropertyChanged( nameof(IsValidationError) );
				}
			}
		}

		public void OnLoaded()
		{
			IsEditorVisible=false;
		}
		public void SetIsOpenCallback( Action<bool> cb) {
			isOpenCallback = cb;
		}
		public void SetKey( string key)
		{
			LicenseKey = key;
		}
		public void SetKeyChangedCallback( Action<string> cb)
		{
			keyCallback = cb;
		}

		public void SetKeyState( LicenseNumberValidationResult e)
		{
			ValidationResult = e;
		}
		/// <summary>
		/// Changing write permission also closes the editor, discarding any text typed but not
		/// confirmed.
		/// </summary>
		public void SetWriteEnable( bool isEnabled)
		{
			IsWriteEnable = isEnabled;
			IsEditorVisible=false;
		}

		private void OnButtonCancelPressed()
		{
			IsEditorVisible=false;
		}
		private void OnButtonEnterPressed()
		{
			// Clears the field, so the editor opens empty rather than showing the current key.
			LicenseKey = "";
			IsEditorVisible=true;
		}
		private void OnButtonOkPressed()
		{
			IsEditorVisible=false;
			string sub = LicenseKey;
			// Caps the key at 99 characters. For example, a 150-character entry passes on its
			// first 99 characters, while a 20-character entry passes whole.
			string key = sub.Substring( 0, Math.Min( 99, sub.Length ));
			keyCallback?.Invoke( key);
		}
	}

	/// <summary>Mockup für die LicenseKeyControl</summary>
	internal class LicenseKeyViewModelMockup : LicenseKeyViewModel
	{
		/// <summary>
		/// Both overrides return true, so header and editor show together, a state the base class
		/// never reaches because IsHeaderVisible is its negation.
		/// </summary>
		public override bool IsHeaderVisible => true;
		public override bool IsEditorVisible => true;
	}
}
