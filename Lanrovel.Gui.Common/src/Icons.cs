namespace Lanrovel.Gui.Common
{
  using System.Diagnostics.CodeAnalysis;
  using System.Drawing;
  using System.Windows.Forms;
  using Lanrovel.Common.Resources;
  using Lanrovel.Engineering;
  using Lanrovel.Gui.Information;
  using Lanrovel.Model.ConnectionManager;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.Parameter;
  using Lanrovel.Services.ApplicationController;
  using Lanrovel.Services.ConnectionManager;

  /// <summary>
  /// Manges any icon in a form or dialog.
  /// </summary>
  public static class Icons
  {
    #region fields

    /// <summary>
    /// Filled on first use and kept for the process lifetime; a null result from the service lookup
    /// is asked for again on the next access.
    /// </summary>
    private static IConnectionManager connectionManager = null;

    #endregion

    #region properties

    private static IConnectionManager ConnectionManager
    {
      get
      {
        if (connectionManager == null)
        {
          connectionManager = SystemManager.GetService<IConnectionManager>();
        }

        return connectionManager;
      }
    }

    /// <summary>
    /// Gets the form icon.
    /// </summary>
    public static Icon FormIcon
    {
      get
      {
        // The service is looked up on every read, so a change in the switches shows up in the next
        // form created.
        var applicationController = SystemManager.GetService<IApplicationController>();

        // set icon depending on application switches
        if (applicationController.IsSwitchSet(ApplicationSwitches.UiSwitchOnlineAndViewOnly))
        {
          return CommonResources.easy_starter_online_and_view_only;
        }

        if (applicationController.IsSwitchSet(ApplicationSwitches.UiSwitchOnlineOnly))
        {
          return CommonResources.easy_starter_online_only;
        }

        return CommonResources.easy_starter;
      }
    }

    /// <summary>
    /// Gets the icon of the network dialogs: the form icon (no art of its own is in the files).
    /// </summary>
    public static Icon NetworkIcon => FormIcon;

    /// <summary>
    /// Gets the error icon.
    /// </summary>
    public static Image ErrorIcon
    {
      get
      {
        return CommonResources.ImageError;
      }
    }

    /// <summary>
    /// Gets the warning icon.
    /// </summary>
    public static Image WarningIcon
    {
      get
      {
        return CommonResources.ImageWarning;
      }
    }

    /// <summary>
    /// Gets the information icon.
    /// </summary>
    public static Image InfoIcon
    {
      get
      {
        return CommonResources.ImageInfo;
      }
    }

    /// <summary>
    /// Gets the question icon.
    /// </summary>
    public static Image QuestionIcon
    {
      get
      {
        return CommonResources.ImageQuestion;
      }
    }

    #endregion

    #region methods

    /// <summary>
    /// Method to get the icon for the device.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>Used icon for the device.</returns>
    public static Image GetIcon(IDevice device)
    {
      // The description check runs even for offline devices, where its result is not used.
      var correctDescription = Icons.CheckDescription(device);
      var connectionState = Icons.ConnectionManager.GetConnectionState(device);

      // An offline device gets the plain icon whatever its description warnings are.
      if (connectionState == ConnectionState.Offline)
      {
        return Icons_16x16.ic_device_16x16;
      }

      // A failed connection shows the error icon only when the description has no warnings;
      // otherwise the combined icon shows both problems.
      if (connectionState == ConnectionState.Failed)
      {
        if (correctDescription == true)
        {
          return Icons_16x16.ic_device_error_16x16;
        }

        return Icons_16x16.ic_device_online_without_communication_and_actual_description_16x16;
      }

      // Any other state counts as online, so it gets the online icon or the online warning icon.
      if (correctDescription == true)
      {
        return Icons_16x16.ic_device_online_16x16;
      }

      return Icons_16x16.ic_device_online_warning_16x16;
    }

    /// <summary>
    /// Checks whether the description file of the device is free of warnings.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns><c>true</c> if the description has no warnings.</returns>
    private static bool CheckDescription(IDevice device)
    {
      // Returns the inverse of HasDescriptionWarnings, so true means no warnings.
      if (DescriptionInformation.HasDescriptionWarnings(device) == true)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Method to get the icon for the parameter.
    /// </summary>
    /// <param name="parameter">The parameter.</param>
    /// <returns>Used icon for the parameter.</returns>
    public static Image GetIcon(IParameter parameter)
    {
      // Index parameters get their own icon; every other parameter type falls back to the code
      // parameter icon.
      if (parameter is IIndexParameter)
      {
        return CommonResources.IndexParameter;
      }

      return CommonResources.CodeParameter;
    }

    #endregion
  }
}
