namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
  /// <summary>The ResetOptionSelection for 8400 Baseline</summary>
  public class ResetOptionSelection8400Baseline
  {
    #region PropertyMethods

    /// <summary>Gets or sets a value the sources application properties have to downloaded first and afterwards the saved parameter set.</summary>
    public bool LoadSavedParameterSet { get; set; }

    /// <summary>Gets or sets a value the Lanrovel default setting could be found very latter in the 8400 documentation.</summary>
    public bool LoadFactorySetting { get; set; }

    /// <summary>Gets or sets a value the parameter set on the controller should be saved into the saved parameter set.</summary>
    public bool SaveParameterSetAfterLoading { get; set; }

    /// <summary>Gets or sets a value the sources the logbook entries should be deleted during reset to default.</summary>
    public bool DeleteLogbook { get; set; }

    /// <summary>Gets or sets a value the sources CAN node address and CAN baudrate will be reset.</summary>
    public bool CanResetNode { get; set; }
    #endregion
  }
}
