/*
 * Shows modal Windows Forms message boxes with an error icon, one for general errors and one for a
 * missing license. The license text is built from a resource format string in the configured
 * culture, and the two-argument overload forwards with a default caption.
 */
using System;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.GuiToolbox;
using Lanrovel.Services.DialogsService;

namespace Lanrovel.Implementations.DialogsService
{
  // This file implements the framework service IDialogsService.

  [Component]
  public class DialogsComponent : IDialogsService
  {
    public void ShowErrorMessageBox(object parent, string text, string caption)
    {
      // The splash screen is closed before this box appears, whereas the license path below keeps
      // it open and uses it as the owner.
      SplashScreen.CloseSplash();
      // A parent that is not an IWin32Window becomes null, so the box then has no owner window.
      MessageBox.Show(parent as IWin32Window, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public void ShowRequiredLicense(object parent, string requiredLicenseName, string caption)
    {
      // With no caller-supplied parent, the open splash screen becomes the box's owner.
      if (parent == null && SplashScreen.Instance != null)
      {
        parent = SplashScreen.Instance;
      }

      var message = String.Format(CultureSettings.Language, Properties.Resources.RequiredLicenseNotInstalled, requiredLicenseName);
      MessageBox.Show(parent as IWin32Window, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public void ShowRequiredLicense(object parent, string requiredLicenseName)
    {
      ShowRequiredLicense(parent, requiredLicenseName, Properties.Resources.EASYLicenseCaption);
    }
  }
}
