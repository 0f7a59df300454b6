/*
 * Hosts the WPF App for a given setup controller and runs it on the App's dispatcher. Any
 * exception from startup, or from the dispatcher's unhandled-exception event, is written to a
 * crash text file in the temp folder.
 */
namespace Lanrovel.Setup.Frame.Gui
{
  using System;
  using System.IO;
  using System.Windows;
  using System.Windows.Threading;

  using Lanrovel.Setup.Frame.Contracts;

  public class GuiSetupApplication : ISetupApplication
  {
    private readonly App wpfApp;

    public GuiSetupApplication(ISetupController controller)
    {
      this.wpfApp = new App { Controller = controller };
    }

    public void Run()
    {
      try
      {
        if (this.wpfApp.Dispatcher == null)
        {
          throw new ApplicationException("Missing Dispatcher");
        }

        this.wpfApp.Dispatcher.UnhandledException += this.OnUnhandledException;
        this.wpfApp.Dispatcher.Invoke(() => { this.wpfApp.Run(); });
      }
      catch (Exception e)
      {
        this.HandleException(e);
      }
    }

    private void HandleException(Exception e)
    {
      // Named from the local time in yyyyMMdd_hhmmss form, so two crashes within the same second
      // write to one file, the later overwriting the earlier.
      var filePath = Path.Combine(Path.GetTempPath(), $"SetupCrash{DateTime.Now:yyyyMMdd_hhmmss}.txt");
      File.WriteAllText(filePath, e.ToString());
    }

    private void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
      this.HandleException(e.Exception);
    }
  }
}
