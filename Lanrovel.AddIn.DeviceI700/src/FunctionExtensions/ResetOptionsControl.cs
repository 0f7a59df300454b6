using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.AddIn.DeviceI700.FunctionExtensions.FactorySettings;
using Lanrovel.AddIn.DeviceI700.Properties;
using Lanrovel.Engineering;
using Lanrovel.FunctionExtensions.FactorySettings;

using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Services.Configuration;

namespace Lanrovel.AddIn.DeviceI700.FunctionExtensions
{
  /// <summary>
  /// This control holds all the device specific options for Factory Setting.
  /// </summary>
  public class ResetOptionsControl : UserControl, IResetOptions
  {
    #region Private members

    /// <summary>
    /// Holds device reference 
    /// </summary>
    private IDevice Device { get; set; }

    /// <summary>
    /// Instance of IConfiguration
    /// </summary>
    private IConfiguration Configuration { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ResetOptionsControl"/> class.
    /// </summary>
    /// <param name="context">The context.</param>
    public ResetOptionsControl(object context)
    {
      InitializeComponent();

      Device = (IDevice)context;

      Configuration = SystemManager.GetService<IConfiguration>();

      if (Configuration != null)
      {
        // Each stored value defaults to true when nothing is saved. A value that differs from the
        // designer default raises CheckedChanged, which runs the enable and logbook-lock handlers.
        checkBoxResetParameterSet.Checked = Configuration.GetValue("ResetDeviceResetParameterSetI700", true);
        radioButtonLoadFactorySetting.Checked = Configuration.GetValue("ResetDeviceLoadDefaultSettingsI700", true);
        checkBoxDeleteLogbook.Checked = Configuration.GetValue("ResetDeviceDeleteLogbookI700", true);

        // Load factory setting is the only radio button, so it is always forced on.
        if (!radioButtonLoadFactorySetting.Checked)
        {
          radioButtonLoadFactorySetting.Checked = true;
        }
      }

      // A parameter-set choice equal to the designer default raises no CheckedChanged, so the
      // logbook lock is applied here for the choice in effect.
      checkBoxResetParameterSet_CheckedChanged(checkBoxResetParameterSet, System.EventArgs.Empty);

      // The info icon sits right next to the logbook checkbox. It is shown only while that
      // checkbox is locked.
      pictureBoxDeleteLogbookInfo.Left = checkBoxDeleteLogbook.Right;
      pictureBoxDeleteLogbookInfo.Visible = !checkBoxDeleteLogbook.Enabled;
      if (!checkBoxDeleteLogbook.Enabled)
      {
        toolTip.SetToolTip(pictureBoxDeleteLogbookInfo, Strings.HintDeleteLogbook);
      }
    }

    /// <summary>
    /// Saves the settings
    /// </summary>
    private void SaveSettings()
    {
      if (Configuration != null)
      {
        Configuration.SetValue(StorageOption.User, "ResetDeviceResetParameterSetI700", checkBoxResetParameterSet.Checked);
        Configuration.SetValue(StorageOption.User, "ResetDeviceLoadDefaultSettingsI700", radioButtonLoadFactorySetting.Checked);
        Configuration.SetValue(StorageOption.User, "ResetDeviceDeleteLogbookI700", checkBoxDeleteLogbook.Checked);
      }
    }

    #endregion Private members

    #region Public members

    /// <summary>
    /// Gets the reset option selection.
    /// </summary>
    /// <returns>User selection for ONLINE settings.</returns>
    public ResetOptionSelectioni700 ResetOptionSelection
    {
      get
      {
        // Reading this property also saves the current choices to the user's configuration.
        SaveSettings();
        return new ResetOptionSelectioni700
        {
          LoadFactorySetting = (checkBoxResetParameterSet.Checked && radioButtonLoadFactorySetting.Checked),
          DeleteLogbook = (checkBoxDeleteLogbook.Checked),
        };
      }
    }

    /// <summary>
    /// Event triggered when reset options change.
    /// </summary>
    public event System.EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

    /// <summary>
    /// Handles the CheckedChanged event of the CheckBoxResetParameterSet control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void checkBoxResetParameterSet_CheckedChanged(object sender, System.EventArgs e)
    {
      if (checkBoxResetParameterSet.Checked)
      {
        radioButtonLoadFactorySetting.Enabled = true;
        // Resetting the parameter set forces logbook deletion and locks that checkbox. Unchecking
        // the parameter set unlocks the logbook checkbox but leaves it checked.
        checkBoxDeleteLogbook.Checked = true;
        checkBoxDeleteLogbook.Enabled = false;
      }
      else
      {
        radioButtonLoadFactorySetting.Enabled = false;
        checkBoxDeleteLogbook.Enabled = true;
      }
      // The event is raised before the icon is updated, and subscribers see the new checkbox
      // states.
      RaiseResetOptionChangedEvent();

      pictureBoxDeleteLogbookInfo.Visible = !checkBoxDeleteLogbook.Enabled;
      if (!checkBoxDeleteLogbook.Enabled)
      {
        toolTip.SetToolTip(pictureBoxDeleteLogbookInfo, Strings.HintDeleteLogbook);
      }

    }

    /// <summary>
    /// Raises the reset option changed event.
    /// </summary>
    private void RaiseResetOptionChangedEvent()
    {
      ResetOptionsEventArgs resetOptionsEventArgs;

      // Start is enabled only when at least one option is chosen. Close is always enabled.
      if (!checkBoxResetParameterSet.Checked && !checkBoxDeleteLogbook.Checked)
      {
        resetOptionsEventArgs = new ResetOptionsEventArgs()
        {
          EnableClose = true,
          EnableStart = false
        };
      }
      else
      {
        resetOptionsEventArgs = new ResetOptionsEventArgs()
        {
          EnableClose = true,
          EnableStart = true
        };
      }

      ResetOptionChanged?.Invoke(this, resetOptionsEventArgs);
    }

    /// <summary>
    /// Handles the CheckedChanged event of the checkBoxDeleteLogbook control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void checkBoxDeleteLogbook_CheckedChanged(object sender, System.EventArgs e)
    {
      RaiseResetOptionChangedEvent();
    }

    /// <summary>
    /// Forces factory settings controls to perform a gating check allowing executing or disabling project action in project pad.
    /// Note: this method has been employed to refresh form controls on comming back from DeviceAssignment during execution.
    /// </summary>
    protected override void OnLoad(System.EventArgs e)
    {
      base.OnLoad(e);
      // Raising the event on load brings the host's Start and Close buttons in line with the
      // restored selections.
      RaiseResetOptionChangedEvent();
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();

      var resources = new ComponentResourceManager(typeof(ResetOptionsControl));

      radioButtonLoadFactorySetting = new System.Windows.Forms.RadioButton();
      checkBoxDeleteLogbook = new System.Windows.Forms.CheckBox();
      checkBoxResetParameterSet = new System.Windows.Forms.CheckBox();
      pictureBoxDeleteLogbookInfo = new System.Windows.Forms.PictureBox();
      toolTip = new System.Windows.Forms.ToolTip(components);
      ((ISupportInitialize)(pictureBoxDeleteLogbookInfo)).BeginInit();
      SuspendLayout();

      resources.ApplyResources(radioButtonLoadFactorySetting, "radioButtonLoadFactorySetting");
      radioButtonLoadFactorySetting.Checked = true;
      radioButtonLoadFactorySetting.Name = "radioButtonLoadFactorySetting";
      radioButtonLoadFactorySetting.TabStop = true;
      radioButtonLoadFactorySetting.UseVisualStyleBackColor = true;
      resources.ApplyResources(checkBoxDeleteLogbook, "checkBoxDeleteLogbook");
      checkBoxDeleteLogbook.Checked = true;
      checkBoxDeleteLogbook.CheckState = System.Windows.Forms.CheckState.Checked;
      checkBoxDeleteLogbook.Name = "checkBoxDeleteLogbook";
      checkBoxDeleteLogbook.UseVisualStyleBackColor = true;
      checkBoxDeleteLogbook.CheckedChanged += new System.EventHandler(checkBoxDeleteLogbook_CheckedChanged);
      checkBoxResetParameterSet.Checked = true;
      checkBoxResetParameterSet.CheckState = System.Windows.Forms.CheckState.Checked;
      resources.ApplyResources(checkBoxResetParameterSet, "checkBoxResetParameterSet");
      checkBoxResetParameterSet.Name = "checkBoxResetParameterSet";
      checkBoxResetParameterSet.UseVisualStyleBackColor = true;
      checkBoxResetParameterSet.CheckedChanged += new System.EventHandler(checkBoxResetParameterSet_CheckedChanged);
      pictureBoxDeleteLogbookInfo.Image = Resources.info;
      resources.ApplyResources(pictureBoxDeleteLogbookInfo, "pictureBoxDeleteLogbookInfo");
      pictureBoxDeleteLogbookInfo.Name = "pictureBoxDeleteLogbookInfo";
      pictureBoxDeleteLogbookInfo.TabStop = false;

      AutoScaleMode = AutoScaleMode.Inherit;
      Controls.Add(pictureBoxDeleteLogbookInfo);
      Controls.Add(radioButtonLoadFactorySetting);
      Controls.Add(checkBoxDeleteLogbook);
      Controls.Add(checkBoxResetParameterSet);
      Name = "ResetOptionsControl";
      resources.ApplyResources(this, "$this");
      ((ISupportInitialize)(pictureBoxDeleteLogbookInfo)).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    private CheckBox checkBoxResetParameterSet;
    private RadioButton radioButtonLoadFactorySetting;
    private CheckBox checkBoxDeleteLogbook;
    private PictureBox pictureBoxDeleteLogbookInfo;
    private ToolTip toolTip;
    private IContainer components;
    #endregion

  }
}
