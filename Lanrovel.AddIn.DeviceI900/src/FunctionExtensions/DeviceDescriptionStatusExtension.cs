/*
 * Builds the warning sections shown for a device, taking the device from Context. The
 * identification result comes from the connection manager and is turned into a section by
 * ApplicationDeviceDescriptionSection. The getter builds a new list on every read.
 */
using System;
using System.Collections.Generic;
using Lanrovel.AddIn.DeviceI900Base;
using Lanrovel.Engineering;
using Lanrovel.Gui.Information;
using Lanrovel.Model.Communication;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Device;

namespace Lanrovel.AddIn.DeviceI900.FunctionExtensions
{
  /// <summary>
  /// This class extends the device information with warning sections
  /// </summary>
  public class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension
  {
    #region IBasicFunctionStrategy Members

    /// <summary>
    /// Gets or sets the context.
    /// </summary>
    /// <value>The context.</value>
    public object Context { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Gets the warning sections.
    /// </summary>
    /// <value>The warning sections.</value>
    public ICollection<IWarningSection> WarningSections
    {
      get
      {
        // Context must hold an IDevice before the getter is read; any other object makes this cast
        // throw.
        var device = (IDevice)this.Context;
        var sections = new List<IWarningSection>();

        // Get identification result
        var connectionManager = SystemManager.GetService<IConnectionManager>();
        var result = connectionManager.GetIdentificationResult(device);

        // A device that has not been identified yet gets an empty collection, not null.
        if (result == null)
        {
          return sections;
        }

        var section = ApplicationDeviceDescriptionSection.CreateWarningSection(device, result);
        // The factory may return null when it has nothing to warn about, so only a real section is
        // added.
        if (section != null)
        {
          sections.Add(section);
        }

        return sections;
      }
    }
    /// <summary>
    /// Checks the application.
    /// </summary>
    /// <param name="device">The device.</param>
    private static bool CheckApplication(IDevice device)
    {
      // Returns false only when the description's encoded type ends in "#Neutral", ignoring case.
      // Any exception while fetching the description, for example a null description or identity,
      // counts as true.
      try
      {
        var descriptionManager = SystemManager.GetService<IDescriptionManager>();
        return !descriptionManager.GetDescription(device).Identity.EncodedType.EndsWith("#Neutral", StringComparison.InvariantCultureIgnoreCase);
      }
      catch (Exception)
      {
        return true;
      }
    }

    #endregion
  }
}
