/*
 * Restores the factory-reset options from stored configuration keys, keeps the parameter-set
 * choices enabled only while the reset checkbox is ticked, and turns the controls' state into a
 * ResetOptionSelectioni400. Reading ResetOptionSelection writes every control's state back under
 * the same keys before building the result, so a new instance opens with the last choices. Without
 * a configuration service the designer defaults stay and nothing is saved.
 */
using Lanrovel.Model.Device;
using Lanrovel.Services.Configuration;
using System;
using System.Windows.Forms;

namespace Lanrovel.AddIn.Devicei400.FunctionExtensions.FactorySettings
{
	/// <summary>
	/// Factory reset option control.
	/// </summary>
	public partial class ResetOptionsControli400 : UserControl
   {
      #region Properties

      /// <summary>
      /// Gets or sets the current device.
      /// </summary>
      IDevice Device { get; set; }

      /// <summary>
      /// Gets or sets the configuration service.
      /// </summary>
      IConfiguration Configuration { get; set; }

      #endregion

      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="ResetOptionsControli400"/> class.
      /// </summary>
      /// <param name="context">Contextual object for which this instance is created.</param>
      public ResetOptionsControli400(object context)
      {
         // Must run first, because it creates the controls read below and wires the reset checkbox
         // to checkBoxDefaultSettings_CheckedChanged.
         InitializeComponent();

         // A hard cast, so a context that is not an IDevice throws InvalidCastException here.
         Device = (IDevice)context;

         Configuration = Engineering.SystemManager.GetService<IConfiguration>();
         if(Configuration != null)
         {
            // The designer starts this box checked, so a stored false changes it and fires the
            // CheckedChanged handler, which disables the parameter-set options.
            checkBoxResetParameterSet.Checked = Configuration.GetValue("ResetDeviceResetParameterSetI400", true);

            radioButtonLoadSavedParameterSet.Checked = Configuration.GetValue("ResetDeviceLoadSavedParameterSetI400", false);
            radioButtonLoadOemParameterSet.Checked = Configuration.GetValue("ResetDeviceLoadOemParameterSetI400", false);
            radioButtonLoadFactorySetting.Checked = Configuration.GetValue("ResetDeviceLoadDefaultSettingsI400", true);

            checkBoxSaveParameterSet.Checked = Configuration.GetValue("ResetDeviceSaveParameterSetI400", true);
            checkBoxDeleteLogbook.Checked = Configuration.GetValue("ResetDeviceDeleteLogbookI400", false);
            checkBoxEnable.Checked = Configuration.GetValue("ResetDeviceEnableI400", true);

            // If every stored radio value is false, no load option would be selected; for example,
            // stored false, false and false fall back to loading factory settings.
            if(!radioButtonLoadSavedParameterSet.Checked 
               && !radioButtonLoadOemParameterSet.Checked 
               && !radioButtonLoadFactorySetting.Checked)
            {
               radioButtonLoadFactorySetting.Checked = true;
            }
         }
      }

      #endregion

      #region Event callbacks

      /// <summary>
      /// Only toggles Enabled and leaves Checked unchanged, so choices made under a disabled state
      /// are kept. ResetOptionSelection masks them with the reset checkbox instead.
      /// </summary>
      void checkBoxDefaultSettings_CheckedChanged(object sender, EventArgs e)
      {
         var checkBox = sender as CheckBox;
         if(checkBox != null)
         {
            if(checkBox.Checked)
            {
               radioButtonLoadSavedParameterSet.Enabled = true;
               radioButtonLoadOemParameterSet.Enabled = true;
               radioButtonLoadFactorySetting.Enabled = true;
               checkBoxSaveParameterSet.Enabled = true;
            }
            else
            {
               radioButtonLoadSavedParameterSet.Enabled = false;
               radioButtonLoadOemParameterSet.Enabled = false;
               radioButtonLoadFactorySetting.Enabled = false;
               checkBoxSaveParameterSet.Enabled = false;
            }
         }
      }

      #endregion 

      #region Methods

      /// <summary>
      /// Saves current state in configuration.
      /// </summary>
      void SaveSettings()
      {
         // Values are written with StorageOption.Roaming under the same keys the constructor
         // reads, so the two must stay in step.
         if(Configuration != null)
         {
            Configuration.SetValue(Model.Configuration.StorageOption.Roaming, 
               "ResetDeviceResetParameterSetI400",                          checkBoxResetParameterSet.Checked);

            Configuration.SetValue(Model.Configuration.StorageOption.Roaming, 
               "ResetDeviceLoadSavedParameterSetI400",                      radioButtonLoadSavedParameterSet.Checked);
            Configuration.SetValue(Model.Configuration.StorageOption.Roaming, 
               "ResetDeviceLoadOemParameterSetI400",                        radioButtonLoadOemParameterSet.Checked);
            Configuration.SetValue(Model.Configuration.StorageOption.Roaming, 
               "ResetDeviceLoadDefaultSettingsI400",                        radioButtonLoadFactorySetting.Checked);

            Configuration.SetValue(Model.Configuration.StorageOption.Roaming, 
               "ResetDeviceSaveParameterSetI400",                           checkBoxSaveParameterSet.Checked);
            Configuration.SetValue(Model.Configuration.StorageOption.Roaming, 
               "ResetDeviceDeleteLogbookI400",                              checkBoxDeleteLogbook.Checked);
            Configuration.SetValue(Model.Configuration.StorageOption.Roaming, 
               "ResetDeviceEnableI400",                                     checkBoxEnable.Checked);
         }
      }

      #endregion

      #region ResetInterfaceParameterSelection members

      /// <summary>
      /// Gets a selection that mirrors the state of the radio- and checkbuttons.
      /// </summary>
      public ResetOptionSelectioni400 ResetOptionSelection
      {
         get
         {
            // Reading the property has a side effect: every read persists the current control
            // states.
            SaveSettings();
            // Every parameter-set flag is ANDed with the reset checkbox. With reset unticked and
            // "load saved" selected, LoadSavedParameterSet is false. DeleteLogbook and Enable do
            // not depend on it.
            return new ResetOptionSelectioni400
            {
               LoadSavedParameterSet = checkBoxResetParameterSet.Checked && (radioButtonLoadSavedParameterSet.Checked),
               LoadOemParameterSet = checkBoxResetParameterSet.Checked && (radioButtonLoadOemParameterSet.Checked),
               LoadFactorySetting = checkBoxResetParameterSet.Checked && (radioButtonLoadFactorySetting.Checked),
               SaveParameterSetAfterLoading = checkBoxResetParameterSet.Checked && checkBoxSaveParameterSet.Checked,
               DeleteLogbook = checkBoxDeleteLogbook.Checked,
               Enable = checkBoxEnable.Checked
            };
         }
      }

      #endregion
   }

   /// <summary>
   /// Carries the options to the caller. When built by ResetOptionSelection, the three load flags
   /// and SaveParameterSetAfterLoading are all false if the reset checkbox is off.
   /// </summary>
   public class ResetOptionSelectioni400
   {
      public bool LoadSavedParameterSet { get; set; }
      public bool LoadOemParameterSet { get; set; }
      public bool LoadFactorySetting { get; set; }
      public bool SaveParameterSetAfterLoading { get; set; }
      public bool DeleteLogbook { get; set; }
      public bool Enable { get; set; }
   }
}
