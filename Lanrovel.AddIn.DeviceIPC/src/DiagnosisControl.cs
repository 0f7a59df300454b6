/*
 * A diagnosis page for an IPC device that shows read-only parameter values and opens a logbook
 * dialog. Initialize must be called after construction. It sets the device help provider and binds
 * the shared monitor component to the device. It also hides the IO terminal and field-bus sections
 * and subscribes to connection state changes. The logbook option is enabled only while the device
 * is connected. Monitoring runs only while the page is shown, and Dispose removes the
 * subscription.
 */
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Model.AddInManagement;
using System.ComponentModel;
using Lanrovel.Gui.DiagnosisControl;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.HelpManager;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Model.ConnectionManager;

namespace Lanrovel.AddIn.DeviceIPC
{
  [HelpContextType(HelpTargetContext.Device)]
  [HelpDialogReferenceName("HI_00000001")]
  public class DiagnosisControl : DiagnosisMainControl
  {
    /// <summary>
    /// This is the device passed to Initialize. Connection events are matched against it by
    /// reference.
    /// </summary>
    private IDevice context;

    #region Ctor + IVendorControl implementation

    public DiagnosisControl()
    {
      InitializeComponent();
    }

    public override Control AddInControl
    {
      get { return this; }
    }

    #endregion

    /// <summary>
    /// The monitor starts before the base handler runs and stops on hide, so parameters are polled
    /// only while the page is visible.
    /// </summary>
    public override void OnShowAddInControl()
    {
      parameterMonitorComponent1.Start();
      base.OnShowAddInControl();
    }

    public override void OnHideAddInControl()
    {
      parameterMonitorComponent1.Stop();
      base.OnHideAddInControl();
    }

    /// <summary>
    /// Each call adds another ConnectionStateChanged subscription, while Dispose removes one.
    /// </summary>
    public void Initialize(IAddInControlDescription addInControlDescription, IDevice device)
    {
      var helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();
      HelpProvider = helpProviderFactory.GetDeviceHelpProvider(device);

      AddInControlDescription = addInControlDescription;
      parameterMonitorComponent1.Initialize(device);
			context = device;

      IOTerminalVisible = false;
      FieldBusDiagnosisVisible = false;

      var connectionManager = SystemManager.GetService<IConnectionManager>();
      connectionManager.ConnectionStateChanged += ConnectionManagerOnConnectionStateChanged;
      UpdateButtons();
    }

    /// <summary>
    /// The logbook is enabled only in the Connected state. Every other state disables it.
    /// </summary>
    private void UpdateButtons()
    {
      var connectionManager = SystemManager.GetService<IConnectionManager>();
      LogbookEnabled = connectionManager.GetConnectionState(context) == ConnectionState.Connected;
    }

    /// <summary>
    /// The connection manager raises this event for all devices, so events for other devices are
    /// ignored.
    /// </summary>
    private void ConnectionManagerOnConnectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
    {
      if (deviceEventArgs.Device != context)
        return;
      UpdateButtons();
    }

    /// <summary>
    /// The dialog is modal and owned by this control, so the call blocks until the user closes it.
    /// </summary>
    private void OnLogbookClick()
    {
      var form = new Logbook.LogbookForm();
      form.Initialize(parameterMonitorComponent1.Device);
      form.ShowDialog(this);
    }

    /// <summary>
    /// Only the logbook option is handled; other diagnosis options do nothing here.
    /// </summary>
    protected override void OnDiagnosisOptionButtonClick(DiagnosisOption option)
    {
      if (option == DiagnosisOption.LogbookParametersResource)
        OnLogbookClick();
    }

    /// <summary>
    /// Removing the handler stops the connection manager from keeping this control alive and from
    /// calling UpdateButtons after disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        var connectionManager = SystemManager.GetService<IConnectionManager>();
        connectionManager.ConnectionStateChanged -= ConnectionManagerOnConnectionStateChanged;
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// This container owns parameterMonitorComponent1, so disposing it also disposes the monitor.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private ParameterMonitorComponent parameterMonitorComponent1;
    private Panel panel1;
    private Label label3;
    private ThermometerControl thermometerControl1;
    private ParameterControl parameterControl5;
    private ParameterControl parameterControl4;
    private ParameterControl parameterControl3;
    private Label label2;
    private Label label1;
    private ParameterControl parameterControl2;
    private ParameterControl parameterControl1;
    private ParameterControl parameterControl8;
    private ParameterControl parameterControl7;
    private ParameterControl parameterControl6;
    private ParameterControl parameterControl9;
    private ParameterControl parameterControl16;

    /// <summary>
    /// Every ParameterControl and the thermometer share one monitor and select their value by
    /// parameter id. The parameter controls have editing turned off, and positions and texts come
    /// from the resource file.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof (DiagnosisControl));
      parameterMonitorComponent1 = new ParameterMonitorComponent(components);
      panel1 = new Panel();
      parameterControl16 = new ParameterControl();
      parameterControl9 = new ParameterControl();
      parameterControl8 = new ParameterControl();
      parameterControl7 = new ParameterControl();
      parameterControl6 = new ParameterControl();
      label3 = new Label();
      thermometerControl1 = new ThermometerControl();
      parameterControl5 = new ParameterControl();
      parameterControl4 = new ParameterControl();
      parameterControl3 = new ParameterControl();
      label2 = new Label();
      label1 = new Label();
      parameterControl2 = new ParameterControl();
      parameterControl1 = new ParameterControl();
      panel1.SuspendLayout();
      SuspendLayout();
      // 
      // panel1
      // 
      resources.ApplyResources(panel1, "panel1");
      panel1.Controls.Add(parameterControl16);
      panel1.Controls.Add(parameterControl9);
      panel1.Controls.Add(parameterControl8);
      panel1.Controls.Add(parameterControl7);
      panel1.Controls.Add(parameterControl6);
      panel1.Controls.Add(label3);
      panel1.Controls.Add(thermometerControl1);
      panel1.Controls.Add(parameterControl5);
      panel1.Controls.Add(parameterControl4);
      panel1.Controls.Add(parameterControl3);
      panel1.Controls.Add(label2);
      panel1.Controls.Add(label1);
      panel1.Controls.Add(parameterControl2);
      panel1.Controls.Add(parameterControl1);
      panel1.Name = "panel1";
      // 
      // parameterControl16
      // 
      parameterControl16.AllowEdit = false;
      resources.ApplyResources(parameterControl16, "parameterControl16");
      parameterControl16.Name = "parameterControl16";
      parameterControl16.ParameterId = "C42";
      parameterControl16.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl9
      // 
      parameterControl9.AllowEdit = false;
      parameterControl9.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl9, "parameterControl9");
      parameterControl9.Name = "parameterControl9";
      parameterControl9.ParameterId = "C90";
      parameterControl9.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl8
      // 
      parameterControl8.AllowEdit = false;
      parameterControl8.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl8, "parameterControl8");
      parameterControl8.Name = "parameterControl8";
      parameterControl8.ParameterId = "C92";
      parameterControl8.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl7
      // 
      parameterControl7.AllowEdit = false;
      parameterControl7.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl7, "parameterControl7");
      parameterControl7.Name = "parameterControl7";
      parameterControl7.ParameterId = "C91";
      parameterControl7.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl6
      // 
      parameterControl6.AllowEdit = false;
      resources.ApplyResources(parameterControl6, "parameterControl6");
      parameterControl6.Name = "parameterControl6";
      parameterControl6.ParameterId = "C41";
      parameterControl6.ParameterMonitor = parameterMonitorComponent1;
      // 
      // label3
      // 
      resources.ApplyResources(label3, "label3");
      label3.Name = "label3";
      // 
      // thermometerControl1
      // 
      resources.ApplyResources(thermometerControl1, "thermometerControl1");
      thermometerControl1.Name = "thermometerControl1";
      thermometerControl1.ParameterId = "C30";
      thermometerControl1.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl5
      // 
      parameterControl5.AllowEdit = false;
      parameterControl5.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl5, "parameterControl5");
      parameterControl5.Name = "parameterControl5";
      parameterControl5.ParameterId = "C624";
      parameterControl5.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl4
      // 
      parameterControl4.AllowEdit = false;
      parameterControl4.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl4, "parameterControl4");
      parameterControl4.Name = "parameterControl4";
      parameterControl4.ParameterId = "C622";
      parameterControl4.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl3
      // 
      parameterControl3.AllowEdit = false;
      parameterControl3.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl3, "parameterControl3");
      parameterControl3.Name = "parameterControl3";
      parameterControl3.ParameterId = "C620";
      parameterControl3.ParameterMonitor = parameterMonitorComponent1;
      // 
      // label2
      // 
      resources.ApplyResources(label2, "label2");
      label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // parameterControl2
      // 
      parameterControl2.AllowEdit = false;
      parameterControl2.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl2, "parameterControl2");
      parameterControl2.Name = "parameterControl2";
      parameterControl2.ParameterId = "C4";
      parameterControl2.ParameterMonitor = parameterMonitorComponent1;
      // 
      // parameterControl1
      // 
      parameterControl1.AllowEdit = false;
      parameterControl1.LanrovelLayout = LanrovelControlLayout.LabelAboveControl;
      resources.ApplyResources(parameterControl1, "parameterControl1");
      parameterControl1.Name = "parameterControl1";
      parameterControl1.ParameterId = "C3";
      parameterControl1.ParameterMonitor = parameterMonitorComponent1;
      // 
      // DiagnosisControl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(panel1);
      Name = "DiagnosisControl";
      Controls.SetChildIndex(panel1, 0);
      panel1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion
  }
}
