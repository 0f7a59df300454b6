#region UsingDirectives

#endregion UsingDirectives

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
  /// <summary>
  ///  This will hold the information about reset upgrade options
  /// </summary>
  public class ResetOptionSelectioni700
  {
    #region Public members

    /// <summary>
    /// Gets or sets the state of the device before applying settings
    /// </summary>
    public OnlineState AppliedOnlineState { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether factory setting need to be loaded .
    /// </summary>
    public bool LoadFactorySetting { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether delete logbook  need to be loaded.
    /// </summary>
    public bool DeleteLogbook { get; set; }

    #endregion Public members
  }
}
