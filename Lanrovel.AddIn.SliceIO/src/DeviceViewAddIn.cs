/*
 * Offers a diagnosis view for devices that the GUI factory reports as IO1000 CAN or IO1000
 * EtherCAT. GetControlDescriptions creates one control description on first need and caches it.
 * Enabled and GetControl recognise that description by reference. GetControl asks the factory for
 * a diagnosis control, initializes it and fills its host. ReleaseAddInControl disposes controls
 * that implement the slice IO control interface.
 */
using Lanrovel.Engineering;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Services.AddInManagement;
using Lanrovel.Services.SliceIO;
using System.Drawing;
using Unity;
using Lanrovel.AddIn.SliceIO.Properties;

namespace Lanrovel.AddIn.SliceIO
{
  public class DeviceViewAddIn : IAddIn
  {
    /// <summary>
    /// Created once in GetControlDescriptions and reused, so Enabled and GetControl can match it by
    /// reference.
    /// </summary>
    private IAddInControlDescription diagnosisControlDescription;
    private ISliceIOGuiFactory guiFactory;

    [Dependency]
    public ISliceIOGuiFactory GuiFactory
    {
      get
      {
        // When nothing has set the field yet, asks SystemManager to inject services into this
        // instance, then returns whatever the field holds afterwards.
        if (guiFactory == null)
          SystemManager.InjectServices(this);

        return guiFactory;
      }
      set
      {
        guiFactory = value;
      }
    }

    public void StartUpAddIn()
    {
    }

    public void ShutDownAddIn()
    {
    }

    public ReadOnlyCollection<IAddInControlDescription> GetControlDescriptions(object context)
    {
      Lanrovel.Model.Device.IDevice device = context as Lanrovel.Model.Device.IDevice;
      // Contexts that are not devices get no descriptions.
      if (device == null) return null;

      if ((GuiFactory.IsIO1000Can(device)) || (GuiFactory.IsIO1000EtherCAT(device)))
      {
        // Created only on first need, so every later call returns the same instance.
        if (diagnosisControlDescription == null)
        {
          IAddInManager addInManager = SystemManager.GetService<IAddInManager>();
          diagnosisControlDescription = addInManager.CreateAddInControlDescription(this, "Lanrovel.IO1000.Diagnosis", Resources.Diagnosis, 800, (Image)null);
        }

        return new ReadOnlyCollection<IAddInControlDescription>(new IAddInControlDescription[] { diagnosisControlDescription });
      }

      return null;
    }

    public bool Enabled(IAddInControlDescription controlDescription, object context)
    {
      Lanrovel.Model.Device.IDevice device = null;
      // Descriptions from other sources are always disabled.
      if (controlDescription == diagnosisControlDescription)
      {
        device = context as Lanrovel.Model.Device.IDevice;
        if (device != null) return (GuiFactory.IsIO1000Can(device)) || (GuiFactory.IsIO1000EtherCAT(device));
      }

      return false;
    }

    public IAddInControl GetControl(IAddInControlDescription controlDescription, object context)
    {
      // Descriptions owned by another add-in are rejected before any device check.
      if (controlDescription.AddIn != this) return null;

      if (controlDescription == diagnosisControlDescription)
      {
        Lanrovel.Model.Device.IDevice device = context as Lanrovel.Model.Device.IDevice;
        if (device != null)
        {
          ISliceIODiagnosisAddInControl slicIODiagnosisAddIn = GuiFactory.CreateDiagnosisControl(device);
          // A null control from the factory is returned unchanged.
          if (slicIODiagnosisAddIn != null) slicIODiagnosisAddIn.Initialize(controlDescription, device);
          // Only Windows Forms controls are docked to fill their host.
          if (slicIODiagnosisAddIn is System.Windows.Forms.Control) (slicIODiagnosisAddIn as System.Windows.Forms.Control).Dock = System.Windows.Forms.DockStyle.Fill;
          return slicIODiagnosisAddIn;
        }
      }

      return null;
    }

    public void ReleaseAddInControl(IAddInControl addInControl)
    {
      ISliceIOAddInControl disposableAddInControl = addInControl as ISliceIOAddInControl;

      // Controls that do not implement ISliceIOAddInControl are left undisposed.
      if (disposableAddInControl != null) disposableAddInControl.Dispose();
    }
  }
}
