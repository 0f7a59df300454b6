/*
 * Supplies status bar text for the user's login state and for read-only mode. Settings, device
 * functions and the password manager arrive by MEF import. Once the imports are set, the model
 * subscribes to the password manager's log-on event. Each event rewrites UserLoginStatus, which
 * raises a property change for bindings.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;

namespace Lanrovel.Safety.StatusInformationModule.ViewModels
{
  [Export]
  public class StatusInformationViewModel : Observable<StatusInformationViewModel>, IDisposable, IPartImportsSatisfiedNotification
  {

    [Import]
    public ICommonSettings CommonSettings { get; set; }

    [Import]
    public IDeviceFunctions DeviceFunctions { get; set; }

    [Import]
    public IPasswordManager PasswordManager;

    private string userLoginStatus = string.Empty;
    /// <summary>
    /// Created once and reused for every UserLoginStatus notification.
    /// </summary>
    private static readonly PropertyChangedEventArgs UserLoginStatusProperty = CreateArgs( x => x.UserLoginStatus );
    public string UserLoginStatus
    {
      get { return userLoginStatus; }
      set
      {
        // The text is kept only when the device requires a download password; otherwise it is
        // blanked, so even a logged-in event shows an empty status.
        userLoginStatus = this.DeviceFunctions.IsDownloadPasswordRequired ? value : "";
        this.OnPropertyChanged( UserLoginStatusProperty );
      }
    }

    public string ReadOnlyStatus
    {
      // Computed from the shared settings on every read, giving an empty string when the settings
      // are not read-only.
      get { return CommonSettings.IsReadOnly ? Resources.ReadOnly : string.Empty; }
    }

    #region IDisposable Members
    #region Dispose pattern
    public void Dispose()
    {
      Dispose( true );
      GC.SuppressFinalize( this );
    }

    protected virtual void Dispose( bool disposing )
    {
    }
    #endregion
    #endregion

    #region IPartImportsSatisfiedNotification Members
    public void OnImportsSatisfied()
    {
      // The subscription is skipped when no password manager was imported, so login status then
      // stays empty.
      if( PasswordManager != null )
      {
        PasswordManager.LogOnStatusChanged += new EventHandler<LogOnEventArgs>( PasswordManager_LoginStatusChanged );
      }
    }
    #endregion

    private void PasswordManager_LoginStatusChanged( object sender, LogOnEventArgs e )
    {
      this.UserLoginStatus = e.UserLoggedIn ? Resources.LoggedIn : Resources.LoggedOut;
    }
  }
}
