/*
 * Builds the list of warning sections shown for a device from its connection's identification
 * result. The connection manager supplies the result for Device. No result gives an empty list.
 * Otherwise two section factories are each asked for a section, and each non-null one is added.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
  using System.Collections.Generic;

  using global::Engineering.ComponentModel.FunctionStrategies;

  using Lanrovel.Engineering;
  using Lanrovel.Gui.Information;
  using Lanrovel.Gui.Information.WarningSections;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.ProjectManager;
  using Lanrovel.Services.ConnectionManager;

  internal class DeviceDescriptionStatusExtension : IDeviceDescriptionStatusExtension, IFunctionStrategy
  {
    #region IWarningSectionsExtension Members

    /// <summary>Gets or sets the device.</summary>
    public IDevice Device { get; set; }

    /// <summary>Gets or sets the context.</summary>
    public object Context { get; set; }

    /// <summary>Gets the warning sections.</summary>
    public ICollection<IWarningSection> WarningSections
    {
      get
      {
        var list = new List<IWarningSection>();
        // Device is cast to IConnectableElement, so it must implement that interface or the cast
        // throws InvalidCastException.
        var identificationResult =
          SystemManager.GetService<IConnectionManager>()
            .GetIdentificationResult((IConnectableElement)this.Device);
        // A missing identification result yields an empty, non-null collection, so callers can
        // iterate without a null check.
        if (identificationResult == null)
        {
          return list;
        }

        var oddDescriptionWarningSection = OldDeviceDescriptionSection.CreateWarningSection(this.Device, identificationResult);
        if (oddDescriptionWarningSection != null)
        {
          list.Add(oddDescriptionWarningSection);
        }

        var moduleNotLoadedWarningSection = DeviceModuleDescriptionSection.CreateWarningSection(this.Device, identificationResult);
        if (moduleNotLoadedWarningSection != null)
        {
          list.Add(moduleNotLoadedWarningSection);
        }

        return list;
      }
    }
    #endregion
  }
}
