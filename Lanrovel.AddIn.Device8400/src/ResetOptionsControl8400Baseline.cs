/*
 * Shows the reset choices for a device, restores them from user configuration on construction, and
 * turns them into a ResetOptionSelection8400Baseline. GetResetOptionSelection also writes the
 * current choices back to configuration. The two radio buttons and the save box only count while
 * the reset-parameter-set box is checked, and the handler for that box enables or disables them.
 * Every change raises ResetOptionChanged, telling the host whether Start may be enabled.
 */
namespace Lanrovel.AddIn.Device8400.FunctionExtensions
{
  using System;
  using System.ComponentModel;
  using System.Resources;
  using System.Windows.Forms;

  using Lanrovel.Engineering;
  using Lanrovel.FunctionExtensions.FactorySettings;
  using Lanrovel.Gui.Action;
  using Lanrovel.Model.Configuration;
  using Lanrovel.Model.Device;
  using Lanrovel.Services.Configuration;
  using Lanrovel.Services.HelpManager;

  /// <summary>The reset options control 8400 baseline.</summary>
  public class ResetOptionsControl8400Baseline : UserControl
  {
    #region Fields

    /// <summary>The components.</summary>
    private IContainer components;

    /// <summary>The radio button load factory setting.</summary>
    private RadioButton radioButtonLoadFactorySetting;

    /// <summary>The radio button load saved parameter set.</summary>
    private RadioButton radioButtonLoadSavedParameterSet;

    /// <summary>The check box can reset node.</summary>
    private CheckBox checkBoxCanResetNode;

    /// <summary>The check box delete logbook.</summary>
    private CheckBox checkBoxDeleteLogbook;

    /// <summary>The check box save parameter set.</summary>
    private CheckBox checkBoxSaveParameterSet;

    /// <summary>The check box reset parameter set.</summary>
    private CheckBox checkBoxResetParameterSet;
    #endregion

    #region Constructors

    /// <summary>Initializes a new instance of the <see cref="ResetOptionsControl8400Baseline"/> class.</summary>
    public ResetOptionsControl8400Baseline(object context)
    {
      this.InitializeComponent();
      // context must be an IDevice or null; any other object makes this cast throw.
      this.Device = (IDevice)context;

      // Without a configuration service the designer defaults stay: all four boxes checked and
      // factory setting selected.
      this.Configuration = SystemManager.GetService<IConfiguration>();
      if (this.Configuration != null)
      {
        // Setting Checked here runs the CheckedChanged handlers, so a stored false for this box
        // already disables the dependent options; ResetOptionChanged has no subscribers yet at
        // this point. When no value is stored, the logbook box starts unchecked, unlike the
        // designer default.
        this.checkBoxResetParameterSet.Checked = this.Configuration.GetValue("ResetDeviceResetParameterSet8400Base", true);
        this.radioButtonLoadSavedParameterSet.Checked = this.Configuration.GetValue("ApplicationLoadDefaultSettings8400Base", false);
        this.radioButtonLoadFactorySetting.Checked = this.Configuration.GetValue("ResetDeviceLoadDefaultSettings8400Base", true);
        this.checkBoxSaveParameterSet.Checked = this.Configuration.GetValue("ResetDeviceSaveParameterSet8400Base", true);
        this.checkBoxDeleteLogbook.Checked = this.Configuration.GetValue("ResetDeviceDeleteLogbook8400Base", false);
        this.checkBoxCanResetNode.Checked = this.Configuration.GetValue("ResetDeviceCanResetNode8400Base", true);

        // Both radio buttons share one container, so checking one unchecks the other: if both
        // stored values are true, the later factory-setting assignment wins. If neither ends up
        // selected, factory setting is forced.
        if (!this.radioButtonLoadSavedParameterSet.Checked && !this.radioButtonLoadFactorySetting.Checked)
        {
          this.radioButtonLoadFactorySetting.Checked = true;
        }
      }
    }
    #endregion

    #region Event handler

    /// <summary>The check box default settings_ checked changed.</summary>
    private void checkBoxDefaultSettings_CheckedChanged(object sender, EventArgs e)
    {
      // Only the reset-parameter-set box is wired to this handler; it toggles the options that
      // GetResetOptionSelection ignores while this box is unchecked.
      if (sender is CheckBox cbx)
      {
        if (cbx.Checked)
        {
          this.radioButtonLoadSavedParameterSet.Enabled = true;
          this.radioButtonLoadFactorySetting.Enabled = true;
          this.checkBoxSaveParameterSet.Enabled = true;
        }
        else
        {
          this.radioButtonLoadSavedParameterSet.Enabled = false;
          this.radioButtonLoadFactorySetting.Enabled = false;
          this.checkBoxSaveParameterSet.Enabled = false;
        }
      }

      // Raised whatever the sender, so the host's Start state is refreshed on every change.
      this.FireResetOptionChanged();
    }

    /// <summary>The save settings.</summary>
    private void SaveSettings()
    {
      // Writes all six choices to user storage under the same keys the constructor reads, so the
      // next control shows the last used options.
      if (this.Configuration != null)
      {
        this.Configuration.SetValue(StorageOption.User, "ResetDeviceResetParameterSet8400Base", this.checkBoxResetParameterSet.Checked);
        this.Configuration.SetValue(StorageOption.User, "ApplicationLoadDefaultSettings8400Base", this.radioButtonLoadSavedParameterSet.Checked);
        this.Configuration.SetValue(StorageOption.User, "ResetDeviceLoadDefaultSettings8400Base", this.radioButtonLoadFactorySetting.Checked);
        this.Configuration.SetValue(StorageOption.User, "ResetDeviceSaveParameterSet8400Base", this.checkBoxSaveParameterSet.Checked);
        this.Configuration.SetValue(StorageOption.User, "ResetDeviceDeleteLogbook8400Base", this.checkBoxDeleteLogbook.Checked);
        this.Configuration.SetValue(StorageOption.User, "ResetDeviceCanResetNode8400Base", this.checkBoxCanResetNode.Checked);
      }
    }

    /// <summary>The get reset option selection.</summary>
    public ResetOptionSelection8400Baseline GetResetOptionSelection()
    {
      // Saving happens on every call, so reading the selection also persists it.
      this.SaveSettings();
      // Load, factory and save count only while the reset-parameter-set box is checked; with it
      // unchecked all three are false, whatever the radio buttons show.
      return new ResetOptionSelection8400Baseline
      {
        LoadSavedParameterSet = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadSavedParameterSet.Checked,
        LoadFactorySetting = this.checkBoxResetParameterSet.Checked && this.radioButtonLoadFactorySetting.Checked,
        SaveParameterSetAfterLoading = this.checkBoxResetParameterSet.Checked && this.checkBoxSaveParameterSet.Checked,
        DeleteLogbook = this.checkBoxDeleteLogbook.Checked,
        CanResetNode = this.checkBoxCanResetNode.Checked
      };
    }

    /// <summary>The check box delete logbook_ checked changed.</summary>
    private void checkBoxDeleteLogbook_CheckedChanged(object sender, EventArgs e)
    {
      this.FireResetOptionChanged();
    }

    /// <summary>The check box can reset node_ checked changed.</summary>
    private void checkBoxCanResetNode_CheckedChanged(object sender, EventArgs e)
    {
      this.FireResetOptionChanged();
    }
    #endregion

    #region Methods

    /// <summary>The fire reset option changed.</summary>
    private void FireResetOptionChanged()
    {
      var args = new ResetOptionsEventArgs();
      // Start is enabled when at least one of the three top-level boxes is checked; the save box
      // and radio choices don't affect it. Close is always enabled.
      if (this.checkBoxResetParameterSet.Checked || this.checkBoxDeleteLogbook.Checked || this.checkBoxCanResetNode.Checked)
      {
        args.EnableStart = true;
      }
      else
      {
        args.EnableStart = false;
      }

      args.EnableClose = true;

      // Raised with a null sender.
      this.ResetOptionChanged?.Invoke(null, args);
    }

    /// <summary>Called on form load.</summary>
    protected override void OnLoad(EventArgs e)
    {
      // Fires once on load, so the host gets an initial Start state before any box changes.
      base.OnLoad(e);
      this.FireResetOptionChanged();
    }

    #endregion

    #region PropertyMethods

    /// <summary>Gets or sets the device.</summary>
    private IDevice Device { get; set; }

    /// <summary>Gets or sets the configuration.</summary>
    private IConfiguration Configuration { get; set; }
    #endregion

    /// <summary>The reset option changed.</summary>
    public event EventHandler<ResetOptionsEventArgs> ResetOptionChanged;

    /// <summary>The dispose.</summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here; the base call handles the rest.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(ResetOptionsControl8400Baseline));
      this.radioButtonLoadFactorySetting = new RadioButton();
      this.radioButtonLoadSavedParameterSet = new RadioButton();
      this.checkBoxCanResetNode = new CheckBox();
      this.checkBoxDeleteLogbook = new CheckBox();
      this.checkBoxSaveParameterSet = new CheckBox();
      this.checkBoxResetParameterSet = new CheckBox();
      this.SuspendLayout();
      // 
      // radioButtonLoadFactorySetting
      // 
      resources.ApplyResources(this.radioButtonLoadFactorySetting, "radioButtonLoadFactorySetting");
      this.radioButtonLoadFactorySetting.Checked = true;
      this.radioButtonLoadFactorySetting.Name = "radioButtonLoadFactorySetting";
      this.radioButtonLoadFactorySetting.TabStop = true;
      this.radioButtonLoadFactorySetting.UseVisualStyleBackColor = true;
      // 
      // radioButtonLoadSavedParameterSet
      // 
      resources.ApplyResources(this.radioButtonLoadSavedParameterSet, "radioButtonLoadSavedParameterSet");
      this.radioButtonLoadSavedParameterSet.Name = "radioButtonLoadSavedParameterSet";
      this.radioButtonLoadSavedParameterSet.TabStop = true;
      this.radioButtonLoadSavedParameterSet.UseVisualStyleBackColor = true;
      // 
      // checkBoxCanResetNode
      // 
      this.checkBoxCanResetNode.Checked = true;
      this.checkBoxCanResetNode.CheckState = CheckState.Checked;
      resources.ApplyResources(this.checkBoxCanResetNode, "checkBoxCanResetNode");
      this.checkBoxCanResetNode.Name = "checkBoxCanResetNode";
      this.checkBoxCanResetNode.UseVisualStyleBackColor = true;
      this.checkBoxCanResetNode.CheckedChanged += new EventHandler(this.checkBoxCanResetNode_CheckedChanged);
      // 
      // checkBoxDeleteLogbook
      // 
      this.checkBoxDeleteLogbook.Checked = true;
      this.checkBoxDeleteLogbook.CheckState = CheckState.Checked;
      resources.ApplyResources(this.checkBoxDeleteLogbook, "checkBoxDeleteLogbook");
      this.checkBoxDeleteLogbook.Name = "checkBoxDeleteLogbook";
      this.checkBoxDeleteLogbook.UseVisualStyleBackColor = true;
      this.checkBoxDeleteLogbook.CheckedChanged += new EventHandler(this.checkBoxDeleteLogbook_CheckedChanged);
      // 
      // checkBoxSaveParameterSet
      // 
      this.checkBoxSaveParameterSet.Checked = true;
      this.checkBoxSaveParameterSet.CheckState = CheckState.Checked;
      resources.ApplyResources(this.checkBoxSaveParameterSet, "checkBoxSaveParameterSet");
      this.checkBoxSaveParameterSet.Name = "checkBoxSaveParameterSet";
      this.checkBoxSaveParameterSet.UseVisualStyleBackColor = true;
      // 
      // checkBoxResetParameterSet
      // 
      this.checkBoxResetParameterSet.Checked = true;
      this.checkBoxResetParameterSet.CheckState = CheckState.Checked;
      resources.ApplyResources(this.checkBoxResetParameterSet, "checkBoxResetParameterSet");
      this.checkBoxResetParameterSet.Name = "checkBoxResetParameterSet";
      this.checkBoxResetParameterSet.UseVisualStyleBackColor = true;
      this.checkBoxResetParameterSet.CheckedChanged += new EventHandler(this.checkBoxDefaultSettings_CheckedChanged);
      // 
      // ResetOptionsControl8400Baseline
      // 
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.Controls.Add(this.radioButtonLoadFactorySetting);
      this.Controls.Add(this.radioButtonLoadSavedParameterSet);
      this.Controls.Add(this.checkBoxCanResetNode);
      this.Controls.Add(this.checkBoxDeleteLogbook);
      this.Controls.Add(this.checkBoxSaveParameterSet);
      this.Controls.Add(this.checkBoxResetParameterSet);
      this.Name = "ResetOptionsControl8400Baseline";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
