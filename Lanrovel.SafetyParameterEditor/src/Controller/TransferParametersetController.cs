/*
 * Reads the safety parameter set from a connected device and puts it in place of the set held by
 * SafetyParameterManager. UploadParameterset first checks the connection and the imported services
 * and asks before overwriting. It then pauses background communication and shows a progress dialog
 * on a separate STA thread while the transfer runs on the calling thread. After a successful
 * transfer, VerifyImporting compares the dump with the safety option description, and every value
 * is encrypted. Only then is the old set cleared, the new values stored and
 * DeviceParametersetChangedEvent published. Background communication restarts in a finally block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Lanrovel.Safety.Adapters;
using Lanrovel.Safety.Events;
using Lanrovel.Safety.Model;
using Lanrovel.Safety.Services;
using Lanrovel.Safety.View;
using Lanrovel.SafetyParameterEditor.Properties;
using Lanrovel.SafetyParameterEditor.Views;
using Microsoft.Practices.Prism.Events;

namespace Lanrovel.SafetyParameterEditor.Controller
{ 
  [Export(typeof(ITransferParametersetController))]
  public class TransferParametersetController : ITransferParametersetController
  {
    /// <summary>
    /// Field import used on the dialog thread to build the progress bar dialog.
    /// </summary>
    [Import]
    internal IDialogFactory DialogFactory;

    [Import]
    internal IDeviceFunctions DeviceFunctions { get; set; }

    [Import]
    internal IDeviceCommunication DeviceCommunication { get; set; }

    [Import]
    internal IDialogService DialogService { get; set; }

    [Import]
    internal IPasswordManager PasswordManager { get; set; }

    [Import]
    internal IParameterCoder ParameterCoder { get; set; }

    [Import]
    internal IEventAggregator EventAggregator { get; set; }

    [Import]
    internal ICommonSettings CommonSettings { get; set; }

    [Import]
    internal ISafetyParameterManager SafetyParameterManager { get; set; }

    [Import]
    internal IDescriptionManager DescriptionManager { get; set; }

    /// <summary>
    /// The return value reflects only the device transfer, so a successful transfer returns true
    /// even when the import window was cancelled or an encryption failed.
    /// </summary>
    public bool UploadParameterset(bool showMessages)
    {
      // Leaves before the device is touched, so no stop or restart of background communication
      // happens on this path.
      if (DeviceCommunication == null || DeviceCommunication.ConnectionState != ConnectionState.Connected)
      {
        if (DialogService != null)
        {
          DialogService.ShowMessage(Resources.DeviceOfflineUploadFails, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        return false;
      }

      if (DeviceFunctions == null || SafetyParameterManager == null || PasswordManager == null)
      {
        if (DialogService != null)
        {
          DialogService.ShowMessage(Resources.UnableToPerformOperation, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        return false;
      }

      // Later steps report through DialogService, so without it the upload stops here.
      // showMessages set to false skips only the overwrite question.
      if (DialogService != null)
      {
        if (showMessages && (DialogService.ShowMessage(Resources.UploadDataOverwrite, Resources.UploadDataOverwriteTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes))
        {
          return false;
        }
      }
      else
      {
        return false;
      }

      // Paired with RestartBackgroundCommunication in the finally block below.
      DeviceFunctions.StopBackgroundCommunication();
      OperationResult result;
      Thread dialogThread = null;
      IProgressBarDialog progressBarDialog = null;
      // Set by the dialog thread once creating the dialog has been attempted, whether or not it
      // succeeded, so the finally block can wait for it.
      var dialogCreated = new ManualResetEventSlim(false);
      try
      {
        dialogThread = new Thread(() =>
          {
            try
            {
              progressBarDialog = DialogFactory.GetDialogControl(DialogType.ProgressBar) as IProgressBarDialog;
            }
            finally
            {
              // Setting this in finally means a throwing GetDialogControl still releases the Wait
              // in the outer finally block, which would otherwise block for good.
              dialogCreated.Set();
            }

            if (progressBarDialog != null)
            {
              progressBarDialog.ShowControl();
            }
          });
        // WPF UI objects need a single-threaded apartment, and a background thread does not keep
        // the process alive.
        dialogThread.SetApartmentState(ApartmentState.STA);
        dialogThread.IsBackground = true;
        dialogThread.Start();

        // Passed to the transfer; its entries afterwards are the values encrypted and stored
        // below.
        List<IParameterValue> unknownParameterValues = new List<IParameterValue>();
        result = DeviceFunctions.TransferParametersetFromDevice(unknownParameterValues);

        List<IParameterValue> encryptedParameterValues = new List<IParameterValue>();
        if (result.Success)
        {
          // The cast gives null when the result carries no dump, and VerifyImporting treats null
          // as abort, so nothing is stored.
          var dumpResult = result as OperationResult<IParametersetDump>;
          var unknownParameterValuesImportAbort = VerifyImporting(dumpResult?.ResultObject, ImportWindowType.Upload);
          if (!unknownParameterValuesImportAbort)
          {
            foreach (var unknownParameterValue in unknownParameterValues)
            {
              // A failure marks the import as aborted, but the loop keeps going, so the error
              // message can appear once for each failing value.
              var encryptResult = ParameterCoder.EncryptValue(unknownParameterValue.Parameter, unknownParameterValue.Value);
              if (encryptResult.Success)
              {
                encryptedParameterValues.Add(encryptResult.ResultObject);
              }
              else
              {
                unknownParameterValuesImportAbort = true;
                DialogService.ShowMessage(Resources.ErrorEncryptingFailed, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
              }
            }
          }

          if (!unknownParameterValuesImportAbort)
          {
            // The old set is cleared only once every value has encrypted, so an encryption failure
            // above leaves it as it was.
            SafetyParameterManager.ResetParameterset();
            SafetyParameterManager.SetParameterValues(encryptedParameterValues);
            // Subscribers learn of the new set only after it has been stored in full.
            EventAggregator.GetEvent<DeviceParametersetChangedEvent>()?.Publish(new DeviceParametersetChangedEvent());
          }
        }
      }
      finally
      {
        // The close waits until the dialog thread has created the dialog, so its dispatcher
        // exists; progressBarDialog stays null where no dialog was created, and the
        // null-conditional covers that.
        if (dialogThread != null)
        {
          dialogCreated.Wait();
        }

        // Dispatcher.FromThread returns null for a thread that never created a dispatcher, and
        // Invoke runs CloseControl on the dialog's own thread.
        if (dialogThread != null && dialogThread.IsAlive && dialogThread.ThreadState != ThreadState.Stopped)
        {
          Dispatcher.FromThread(dialogThread)?.Invoke(() => progressBarDialog?.CloseControl());
        }

        DeviceFunctions.RestartBackgroundCommunication();
      }

      // The device's message is appended directly after UploadFailed, with no separator added.
      if (!result.Success)
      {
        var message = Resources.UploadFailed;
        if (!string.IsNullOrEmpty(result.Message))
        {
          message += result.Message;
        }

        DialogService.ShowMessage(message, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
      }

      return result.Success;
    }

    /// <summary>
    /// Returns true to abort the import, and a null dump aborts. If described parameters are
    /// missing, the outcome depends on the import window; if none are missing, a differing version
    /// only shows an information message and never aborts.
    /// </summary>
    private bool VerifyImporting(IParametersetDump parametersetDump, ImportWindowType importWindowType)
    {
      if (parametersetDump == null)
      {
        return true;
      }

      var unknownParameterValuesImportAbort = false;
      var missedParameters = GetMissedParameters(DescriptionManager.SafetyOptionDescription, parametersetDump);
      var safetyOptionDescriptionVersion = DescriptionManager.SafetyOptionDescription.Version;
      var safetyOptionDescriptionParameterSetVersion = parametersetDump.SafetyOptionVersion;
      var versionEqual = safetyOptionDescriptionVersion == safetyOptionDescriptionParameterSetVersion;

      if (missedParameters.Count > 0)
      {
        // Starts as true, so a missing import window lets the import go on.
        bool? confirmResult = true;

        IParameterListImportWindow importWindow = DialogService.GetWindow<IParameterListImportWindow>();

        if (importWindow != null)
        {
          importWindow.ViewModel.ParametersetDump = parametersetDump;
          importWindow.ViewModel.MissedParameters = missedParameters;
          importWindow.ViewModel.WindowType = importWindowType;
          confirmResult = importWindow.ShowDialog();
        }

        // A dialog closed without a result gives null, which does not abort; only an explicit
        // false does.
        if (confirmResult == false)
        {
          unknownParameterValuesImportAbort = true;
        }
      }
      else if (safetyOptionDescriptionParameterSetVersion != null && !versionEqual)
      {
        // Shows the dump's version and the description's version on separate lines.
        var msg = string.Format(CultureInfo.CurrentCulture, Resources.VersionMismatch + "\n\n" + Resources.LoadedParameterSet + " " + safetyOptionDescriptionParameterSetVersion.ToString() + "\n" + Resources.CurrentParameterSet + " " + safetyOptionDescriptionVersion.ToString());

        this.DialogService.ShowMessage(msg, Resources.Title, MessageBoxButton.OK, MessageBoxImage.Information);
      }

      return unknownParameterValuesImportAbort;
    }

    /// <summary>
    /// Copies the description's parameters and removes each one that has a value in the dump, so
    /// the list that remains holds the described parameters the device did not return. For example,
    /// description {A, B, C} and dump values for A and C give {B}. Dump values for parameters
    /// outside the description are ignored, since Remove simply returns false.
    /// </summary>
    private static IList<ISafetyParameter> GetMissedParameters(ISafetyOptionDescription description, IParametersetDump parametersetDump)
    {
      var parameterList = new List<ISafetyParameter>(description.Parameters);

      foreach (var parameterValue in parametersetDump.ParameterValues)
      {
        parameterList.Remove(parameterValue.Parameter);
      }

      return parameterList;
    }
  }
}
