#region UsingDirectives

using Lanrovel.AddIn.DeviceI700.FunctionExtensions.FactorySettings;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.FactorySettings;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.FactorySettings;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.ConnectionManager;
using System;
using System.Windows.Forms;
using Lanrovel.AddIn.DeviceI700.Properties;
#endregion UsingDirectives

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
  /// <summary>
  /// The factory settings extension
  /// </summary>
  public class FactorySettingsFunctionExtensioni700 : IFactorySettingsFunctionExtension
  {
    #region Members

    /// <summary>
    /// The tracing interface
    /// </summary>
    private readonly ITracing tracing;
    #endregion Members

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="FactorySettingsFunctionExtensioni700" /> class.
    /// </summary>
    public FactorySettingsFunctionExtensioni700()
    {
      tracing = SystemManager.GetTracing(this);
    }

    #endregion Constructor

    #region IFactorySettingsFunctionExtension interface

    /// <summary>
    /// Gets or sets the context device.
    /// </summary>
    /// <value>The context.</value>
    public object Context { get; set; }

    /// <summary>
    /// Gets a value indicating whether can execute factory settings.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance can execute factory settings; otherwise, <c>false</c>.
    /// </value>
    public bool CanFactorySettings
    {
      get { return true; }
    }

    /// <summary>
    /// Gets a value indicating whether can execute factory settings.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance can execute factory settings; otherwise, <c>false</c>.
    /// </value>
    public bool CanFactorySettingsOffline
    {
      get { return true; }
    }

    /// <summary>
    /// Gets the factory settings transfer.
    /// </summary>
    /// <param name="device">The device.</param>
    /// <returns>An IFactorySettingsTransfer object containing all the actual
    /// reset options to be executed (take notice of the non-zero return value
    /// of GetResetOptionControl if you need dynamic reset options).</returns>
    public IFactorySettingsTransfer GetFactorySettingsTransfer(IDevice device)
    {
      tracing.EnterService(device);

      if (device == null)
      {
        throw new ArgumentNullException(nameof(device));
      }

      // resetOptionsControl is created by GetResetOptionControl, read here where it was not read
      // before. The selection is read at this moment.
      IFactorySettingsTransfer factorySettingsTransfer = new FactorySettingsTransferi700
      {
        Device = device,
        ResetOptionSelections = ((IResetOptions)GetResetOptionControl).ResetOptionSelection
      };

      tracing.LeaveService(factorySettingsTransfer);
      return factorySettingsTransfer;
    }

    /// <summary>
    /// Gets a value indicating reset option control.
    /// </summary>
    /// <value>Control type containing additional reset selection options</value>
    public Control GetResetOptionControl
    {
      get
      {
        // Without a device context there is no panel.
        if (!(Context is IDevice device))
        {
          return null;
        }

        var connectionManager = SystemManager.GetService<IConnectionManager>();
        if (connectionManager is null)
        {
          return null;
        }

        // The panel type is chosen on first access only. Once created, the same panel is returned
        // even if the connection state changes later.
        if (connectionManager.GetConnectionState(device) == ConnectionState.Disconnected)
        {
          if (resetOptionsControl == null)
          {
            // A disconnected device gets the offline panel, and a connected one gets the online
            // panel.
            resetOptionsControl = new ResetOptionsControli700Offline(Context);
            resetOptionsControl.ResetOptionChanged += ResetOptionsControl_ResetOptionChanged;
          }
        }
        else
        {
          if (resetOptionsControl == null)
          {
            resetOptionsControl = new ResetOptionsControl(Context);
            resetOptionsControl.ResetOptionChanged += ResetOptionsControl_ResetOptionChanged;
          }
        }

        return (Control)resetOptionsControl;
      }
    }

    /// <summary>
    /// The control's event is re-raised with this extension as the sender.
    /// </summary>
    private void ResetOptionsControl_ResetOptionChanged(object sender, ResetOptionsEventArgs e)
    {
      ResetOptionChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Event triggered when reset options change.
    /// This event is raised by the control and will in turn raise this event.
    /// </summary>
    public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

    private IResetOptions resetOptionsControl;
    #endregion IFactorySettingsFunctionExtension interface
  }
}
