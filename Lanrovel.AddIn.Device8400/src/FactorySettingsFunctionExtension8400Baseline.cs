namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
  using System;
  using System.Windows.Forms;

  using global::Engineering.ComponentModel.FunctionStrategies;

  using Lanrovel.Engineering;
  using Lanrovel.FunctionExtensions.FactorySettings;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.FactorySettings;
  using Lanrovel.Services.Action;
  using Lanrovel.Services.Device;
  using Lanrovel.SystemFacade.FactorySettings;
  using Lanrovel.SystemFacade.ParameterSetTransfer;

  /// <summary>The factory settings function extension.</summary>
  public class FactorySettingsFunctionExtension8400Baseline : IFactorySettingsFunctionExtension, IFunctionStrategy
  {
    #region Fields

    /// <summary>The tracing.</summary>
    private readonly ITracing tracing;

    /// <summary>The reset options control.</summary>
    private ResetOptionsControl8400Baseline resetOptionsControl;
    #endregion

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="FactorySettingsFunctionExtension8400Baseline"/> class.</summary>
    public FactorySettingsFunctionExtension8400Baseline()
    {
      this.tracing = SystemManager.GetTracing(this);
    }
    #endregion

    #region Event handler

    /// <summary>
    /// Forwards the control's event with a null sender and unchanged args.
    /// </summary>
    private void ResetOptionsControlOnResetOptionChanged(object sender, ResetOptionsEventArgs resetOptionsEventArgs)
    {
      this.ResetOptionChanged?.Invoke(null, resetOptionsEventArgs);
    }
    #endregion

    #region IFactorySettingsFunctionExtension Members

    /// <summary>Gets a value indicating whether can factory settings.</summary>
    public bool CanFactorySettings => true;

    /// <summary>Gets a value indicating whether can factory settings offline.</summary>
    public bool CanFactorySettingsOffline => false;

    /// <summary>Gets the get reset option control.</summary>
    public Control GetResetOptionControl
    {
      get
      {
        // The control is created once on first read. Later reads, and the transfer, share this
        // instance.
        if (this.resetOptionsControl == null)
        {
          this.resetOptionsControl = new ResetOptionsControl8400Baseline(this.Context);
          this.resetOptionsControl.ResetOptionChanged += this.ResetOptionsControlOnResetOptionChanged;
        }

        return this.resetOptionsControl;
      }
    }

    /// <summary>The get factory settings transfer.</summary>
    /// <param name="device">The device.</param>
    /// <returns>The <see cref="IFactorySettingsTransfer"/>.</returns>
    /// <exception cref="ArgumentNullException">the device param.</exception>
    public IFactorySettingsTransfer GetFactorySettingsTransfer(IDevice device)
    {
      this.tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException(nameof(device));
      }

      // GetResetOptionControl creates the control where it was not read before. This call also
      // stores the choices in the user configuration.
      var resetSetting =  ((ResetOptionsControl8400Baseline)this.GetResetOptionControl).GetResetOptionSelection();
      this.resetOptionsControl.GetResetOptionSelection();
      var factorySettingsTransfer = new FactorySettingsTransfer8400Baseline
      {
        Device = device,
        ResetOptionSelections = resetSetting
      };
      this.tracing.LeaveService(factorySettingsTransfer);
      return factorySettingsTransfer;
    }

    /// <summary>Gets or sets the context.</summary>
    public object Context { get; set; }
    #endregion

    /// <summary>The reset option changed.</summary>
    public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;
  }
}
