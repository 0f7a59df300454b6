/*
 * An add-in that contributes a diagnosis tab only for devices whose LXD identity reports the
 * device family "IPC". On startup it registers a function strategy factory that uses the same
 * IsIPC test. GetControlDescriptions creates the single diagnosis description on first use and
 * then hands back that same instance. GetControl recognises it by reference and builds a
 * DiagnosisControl for the device. ReleaseAddInControl disposes the controls it is given, and both
 * description managers are injected lazily on first access.
 */
using System;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Gui.Common;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.Device;
using DorsaVo;

namespace Lanrovel.AddIn.DeviceIPC
{
  public class DeviceIPCAddIn : IAddIn
  {
    /// <summary>
    /// This is created on the first IPC context and reused afterwards. GetControl matches against
    /// this exact instance.
    /// </summary>
    private IAddInControlDescription diagnosisControlDescriptionController;
    private IDescriptionManager descriptionManager;
    private ILxdDescriptionManager lxdDescriptionManager;

    [Unity.Dependency]
    public IDescriptionManager DescriptionManager
    {
      get
      {
        if (null == descriptionManager)
          Engineering.SystemManager.InjectServices(this);
        return descriptionManager;
      }
      set { descriptionManager = value; }
    }

    [Unity.Dependency]
    [CLSCompliant(false)]
    public ILxdDescriptionManager LxdDescriptionManager
    {
      get
      {
        // The same lazy-injection fallback as DescriptionManager applies; IsIPC depends on it to
        // look up LXD data.
        if (null == lxdDescriptionManager)
          Engineering.SystemManager.InjectServices(this);
        return lxdDescriptionManager;
      }
      set { lxdDescriptionManager = value; }
    }

    public void StartUpAddIn()
    {
      // IsIPC is passed as a delegate, so the factory applies the same device-family test as the
      // tab logic.
      Engineering.SystemManager.FunctionStrategyManager.RegisterFunctionStrategyFactory
        (new FunctionExtentions.FunctionStrategyFactory(IsIPC));
    }

    public void ShutDownAddIn()
    {
      // Do nothing.
    }

    /// <summary>
    /// For non-IPC contexts this returns null rather than an empty collection, so callers must
    /// handle null.
    /// </summary>
    public Engineering.ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
    {
      if (IsIPC(context))
      {
        var addInManager = Engineering.SystemManager.GetService<IAddInManager>();
        if (diagnosisControlDescriptionController == null)
          diagnosisControlDescriptionController = addInManager.CreateAddInControlDescription(this,
            "Lanrovel.IPC.DiagnosisContoller", CommonResources.TabPageNameDiagnosis, 1000, null);

        return new Engineering.ReadOnlyCollection<IAddInControlDescription>
          (new[] {diagnosisControlDescriptionController});
      }
      return null;
    }

    /// <summary>
    /// Returns null for a null description, for a description owned by another add-in, for any
    /// description other than the diagnosis one, and for a non-IPC device.
    /// </summary>
    public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
    {
      if (null == controlDescription)
        return null;

      if (controlDescription.AddIn != this)
        return null;

      if (controlDescription == diagnosisControlDescriptionController)
      {
        var device = context as IDevice;
        if (IsIPC(device))
        {
          var control = new DiagnosisControl();
          control.Initialize(controlDescription, device);
          return control;
        }
      }

      return null;
    }

    /// <summary>
    /// Only controls that are WinForms UserControls are disposed; anything else is left alone.
    /// </summary>
    public void ReleaseAddInControl(IAddInControl addInControl)
    {
      var item = addInControl as System.Windows.Forms.UserControl;
      if (null != item)
        item.Dispose();
    }

    /// <summary>
    /// A missing device, LXD entry or identity yields false. The family check is an exact,
    /// case-sensitive string comparison.
    /// </summary>
    private bool IsIPC(object context)
    {
      var device = context as IDevice;

      if (device == null)
        return false;

      LXDDevice lxdDevice = LxdDescriptionManager.GetLxd(device);
      if (lxdDevice == null)
        return false;

      LXDIdentity identity = lxdDevice.Identity;
      if (identity == null)
        return false;

      return identity.DeviceFamily == "IPC";
    }
  }
}
