namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
  using System;
  using System.Windows.Forms;

  using global::Engineering.ComponentModel.FunctionStrategies;

  using Lanrovel.AddIn.Device8400.FunctionExtensions.FactorySettings;
  using Lanrovel.Engineering;
  using Lanrovel.FunctionExtensions.FactorySettings;
  using Lanrovel.Model.Device;
  using Lanrovel.Model.FactorySettings;
  using Lanrovel.Services.Action;
  using Lanrovel.Services.Device;
  using Lanrovel.SystemFacade.FactorySettings;
  using Lanrovel.SystemFacade.ParameterSetTransfer;

  /// <summary>The factory settings function extension.</summary>
  public class FactorySettingsFunctionExtension8400 : IFactorySettingsFunctionExtension, IFunctionStrategy
  {
    #region Fields

    /// <summary>The tracing.</summary>
    private readonly ITracing tracing;

    /// <summary>The reset options control.</summary>
    private IResetOptionsControl8400 resetOptionsControl;
    #endregion

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="FactorySettingsFunctionExtension8400"/> class.</summary>
    public FactorySettingsFunctionExtension8400()
    {
      this.tracing = SystemManager.GetTracing(this);
    }
    #endregion

    #region Event handler

    /// <summary>
    /// Re-raises the control's event with a null sender and the same args, so the host sees one
    /// event source.
    /// </summary>
    private void ResetOptionsControl_ResetOptionChanged(object sender, ResetOptionsEventArgs e)
    {
      this.ResetOptionChanged?.Invoke(null, e);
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
        // The control is created once, so every later read returns the same instance and its
        // current choices.
        if (this.resetOptionsControl == null)
        {
          // Context must be an IDevice. Motec and Motec OEM devices get the Motec options control;
          // all others get the standard one.
          if (Utility.Is8400Motec((IDevice)this.Context) || Utility.Is8400MotecOem((IDevice)this.Context))
          {
            this.resetOptionsControl = new ResetOptionsControl8400Motec(this.Context);
            this.resetOptionsControl.ResetOptionChanged += this.ResetOptionsControl_ResetOptionChanged;
          }
          else
          {
            this.resetOptionsControl = new ResetOptionsControl8400(this.Context);
            this.resetOptionsControl.ResetOptionChanged += this.ResetOptionsControl_ResetOptionChanged;
          }
        }

        return (Control)this.resetOptionsControl;
      }
    }

    /// <summary>The get factory settings transfer.</summary>
    /// <param name="device">The device.</param>
    /// <returns>The <see cref="IFactorySettingsTransfer"/>.</returns>
    /// <exception cref="ArgumentNullException">the device param.</exception>
    public IFactorySettingsTransfer GetFactorySettingsTransfer(IDevice device)
    {
      // Tracing is entered before the null check, so a null device is traced and then throws
      // without LeaveService.
      this.tracing.EnterService(device);
      if (device == null)
      {
        throw new ArgumentNullException(nameof(device));
      }

      // GetResetOptionControl creates the control where it was not read before.
      var factorySettingsTransfer = new FactorySettingsTransfer8400
                                      {
                                        Device = device,
                                        ResetOptionSelections =
                                          ((IResetOptionsControl8400)this
                                            .GetResetOptionControl)
                                            .GetResetOptionSelection()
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
