namespace Lanrovel.Gui.MotorAndEncoder
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    using Engineering;

    using Lanrovel.Gui.Common;

    using Model.Device;
    using Model.Encoder;
    using Model.Motor;
    using Model.Parameter;
    using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;

    using Services.Device;
    using Services.Encoder;
    using Services.Motor;
    using Services.Parameter;


    /// <summary>
    /// Define the motor commissioning wizard with preset values.
    /// </summary>
    public partial class WizardWithPresetValuesForm : Form
    {
        #region Methods

        /// <summary>
        /// Fills the current 'my data grid view' (class global member) of all motors with the content of
        /// the motor description index.
        /// </summary>
        /// <param name="motorDescriptionIndex">
        /// The motor description index. 
        /// </param>
        private void FillDgvDataOfAllMotors(IMotorDescriptionIndex motorDescriptionIndex)
        {
            tracing.Info("Fill data grid view using motor description index with {0} entries", motorDescriptionIndex.Entries.Count);

            // Clear data grid view
            dgvDataOfAllMotors.Clear();

            // Iterate over all motor description index entries
            foreach (IMotorDescriptionIndexEntry entry in motorDescriptionIndex.Entries)
            {
                // C86
                int c86 = entry.LanrovelMotorIdC86;

                // Motor name
                string motorName = string.Empty;

                // Name lookup order is current culture, then en-US, then whichever entry the
                // dictionary enumerates first; with an empty name list the name stays an empty
                // string.
                if (entry.MotorNameList.ContainsKey(myCurrentCulture))
                {
                    motorName = entry.MotorNameList[myCurrentCulture];
                }
                else if (entry.MotorNameList.ContainsKey(CiEnUs))
                {
                    motorName = entry.MotorNameList[CiEnUs];
                }
                else
                {
                    foreach (CultureInfo cultureInfo in entry.MotorNameList.Keys)
                    {
                        motorName = entry.MotorNameList[cultureInfo];
                        break;
                    }
                }

                // A missing or unparsable rated power is shown as 0.0 rather than skipping the
                // motor.
                double currentMotorRatedPower = 0.0;
                IResult<IMotorItem> motorItemRatedPower = entry.GetMotorItem("RatedPower");
                if (motorItemRatedPower != null)
                {
                    double test;
                    // Catalogue values are parsed with the XML document's fixed numeric format,
                    // not the user's culture, so a decimal point in the file is read the same on
                    // every system.
                    if (double.TryParse(motorItemRatedPower.ResultObject.Value, NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER, out test))
                    {
                        currentMotorRatedPower = test;
                    }
                }

                // Now, add the values as new row to the data grid view
                var dgvRow = new DataGridViewRow
                                 {
                                     Height = 18
                                 };
                dgvRow.CreateCells(
                    dgvMotors, 
                    c86, 
                    motorName, 
                    currentMotorRatedPower);
                // The row keeps its catalogue entry in Tag, which the selection handler reads back
                // to create the selected motor.
                dgvRow.Tag = entry;

                var dgvMotorDataMotorDescriptionIndexForm = new MotorDataForDataGridView
                                                                {
                                                                    C86Code = c86, 
                                                                    MotorName = motorName, 
                                                                    RatedPowerValue = currentMotorRatedPower, 
                                                                    MotorDescriptionIndexEntry = entry, 
                                                                    DataGridViewRow = dgvRow
                                                                };
                // Keyed by Ldp; the Add call expects each entry to have a distinct Ldp.
                dgvDataOfAllMotors.Add(entry.Ldp, dgvMotorDataMotorDescriptionIndexForm);
            }
        }

        /// <summary>
        /// Occurs after a row has been selected in the motors data grid view. This triggers an update of the list
        /// view that displays motor details.
        /// </summary>
        private void dgvMotors_SelectionChanged(object sender, EventArgs e)
        {
            // Motor details (shown in list view area)
            lvMotorDetails.Items.Clear();

            // Check number of selected rows -> more than 1 selection is not allowed
            if (1 != dgvMotors.SelectedRows.Count)
            {
                // Leaves SelectedMotor and the next button untouched; only the details list has
                // been emptied.
                return;
            }

            var motorDescriptionIndexEntry = dgvMotors.SelectedRows[0].Tag as IMotorDescriptionIndexEntry;
            if (null == motorDescriptionIndexEntry)
            {
                // No valid entry -> no chance to update description (maybe without any more checks, but better be save than sorry ...).
                SelectedMotor = null;
                return;
            }

            // Without the commissioning service no selectable motor can be created, so neither the
            // details nor the next button are refreshed.
            if (null == motorThermalSensorCommissioningService)
            {
                return;
            }

            // SelectedMotor is only replaced when a single valid row is selected and the service
            // exists; on zero or several selected rows it keeps its previous value, while the
            // details list is still cleared.
            SelectedMotor = motorThermalSensorCommissioningService.CreateSelectableMotor(motorDescriptionIndexEntry);

            // First determine stator winding
            IResult<IMotorItem> motorCircuitConfigurationItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("MotorCircuitConfiguration");
            if (null != motorCircuitConfigurationItem)
            {
                // Any value other than "Stern" is displayed as a delta connection, including
                // unexpected values.
                ListViewItem lviCircuitConfiguration = motorCircuitConfigurationItem.ResultObject.Value.Equals("Stern") ? 
                    new ListViewItem(new[] { Resource.MotorCircuitConfiguration, Resource.StarConnection }) 
                    : new ListViewItem(new[] { Resource.MotorCircuitConfiguration, Resource.DeltaConnection });

                lvMotorDetails.Items.Add(lviCircuitConfiguration);
            }

            // Then add all other items ...
            IResult<IMotorItem> isolationClassItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("IsolationClass");
            if (null != isolationClassItem)
            {
                ListViewItem lviIsolationClass = new ListViewItem(new[] { Resource.IsolationClass, isolationClassItem.ResultObject.Value });

                lvMotorDetails.Items.Add(lviIsolationClass);
            }

            IResult<IMotorItem> motorTypeItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("MotorType");
            if (null != motorTypeItem)
            {
                ListViewItem lviMotorType = new ListViewItem(new[] { Resource.MotorType, motorTypeItem.ResultObject.Value });

                lvMotorDetails.Items.Add(lviMotorType);
            }

            IResult<IMotorItem> ratedCosinePhiItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("RatedCosinePhi");
            if (null != ratedCosinePhiItem)
            {
                ListViewItem lviRatedCosinePhi = new ListViewItem(new[] { Resource.RatedCosinePhi, this.GetDoubleValueString(ratedCosinePhiItem.ResultObject) });

                lvMotorDetails.Items.Add(lviRatedCosinePhi);
            }

            IResult<IMotorItem> ratedCurrentItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("RatedCurrent");
            if (null != ratedCurrentItem)
            {
                ListViewItem lviRatedCurrent = new ListViewItem(new[] { Resource.RatedCurrent, this.GetDoubleValueString(ratedCurrentItem.ResultObject) + " " + ratedCurrentItem.ResultObject.Unit });

                lvMotorDetails.Items.Add(lviRatedCurrent);
            }

            IResult<IMotorItem> ratedFrequencyItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("RatedFrequency");
            if (null != ratedFrequencyItem)
            {
                ListViewItem lviRatedFrequency = new ListViewItem(new[] { Resource.RatedFrequency, this.GetDoubleValueString(ratedFrequencyItem.ResultObject) + " " + ratedFrequencyItem.ResultObject.Unit });

                lvMotorDetails.Items.Add(lviRatedFrequency);
            }

            IResult<IMotorItem> ratedPowerItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("RatedPower");
            if (null != ratedPowerItem)
            {
                ListViewItem lviRatedPower = new ListViewItem(new[] { Resource.RatedPower, this.GetDoubleValueString(ratedPowerItem.ResultObject) + " " + ratedPowerItem.ResultObject.Unit });

                lvMotorDetails.Items.Add(lviRatedPower);
            }

            IResult<IMotorItem> ratedSpeedItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("RatedSpeed");
            if (null != ratedSpeedItem)
            {
                ListViewItem lviRatedSpeed = new ListViewItem(new[] { Resource.RatedSpeed, this.GetDoubleValueString(ratedSpeedItem.ResultObject) + " " + ratedSpeedItem.ResultObject.Unit });

                lvMotorDetails.Items.Add(lviRatedSpeed);
            }

            IResult<IMotorItem> ratedVoltageItem = SelectedMotor.MotorDescriptionIndexEntry.GetMotorItem("RatedVoltage");
            if (null != ratedVoltageItem)
            {
                ListViewItem lviRatedVoltage = new ListViewItem(new[] { Resource.RatedVoltage, this.GetDoubleValueString(ratedVoltageItem.ResultObject) + " " + ratedVoltageItem.ResultObject.Unit });

                lvMotorDetails.Items.Add(lviRatedVoltage);
            }

            // Refresh thermal sensor panel (will be shown or hidden)
            this.RefreshThermalSensorGuiElements(true);

            if (null != motorThermalSensorCommissioningService)
            {
                // Evaluated after RefreshThermalSensorGuiElements so the service sees the
                // SensorToBeUsed value that was just set on the motor.
                this.showThermalSensorStep = motorThermalSensorCommissioningService.ShowThermalSensorPage(myDevice, this.SelectedMotor);
            }
            else
            {
                this.showThermalSensorStep = false;
            }

            // Whether the thermal sensor step appears changes the index of every following step,
            // so the step list is rebuilt only when the wanted state differs from the shown one,
            // and the wizard is put back on the motor selection step it is still on.
            if (this.showThermalSensorStep != this.thermalSensorStepIsShown)
            {
                /* We have to adapt the step index of all following steps, i.e.
                 * we call InitializeStepList and afterwards we have to set
                 * the current step to the select motor step. */

                this.InitializeStepList();
                this.ActiveStep = stepIndexSelectMotor;
            }

            // Enable next button
            EnableBtnSelectMotorNext();
        }

        /// <summary>
        /// Converts motor item value strings into a double and converts the double into
        /// a string with the current culture info's decimal separator.
        /// </summary>
        /// <param name="item">The motor item.</param>
        /// <returns>
        /// A double string formatted for the current culture info.
        /// </returns>
        private string GetDoubleValueString(IMotorItem item)
        {
            if (null != item)
            {
                double doubleValue;
                // Values are read in the document's numeric format and written in the user's
                // culture; for example "0.85" shows as "0,85" for a German culture. Text that does
                // not parse is shown unchanged, and a null item gives an empty string.
                if (double.TryParse(item.Value, NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER, out doubleValue))
                {
                    return doubleValue.ToString(myCurrentCulture);
                }

                return item.Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Enables the button 'select motor next'.
        /// </summary>
        private void EnableBtnSelectMotorNext()
        {
            if (this.SelectedMotor == null)
            {
                this.btnSelectMotorNext.Enabled = false;
                return;
            }

            if (!this.panelThermalSensor.Visible)
            {
                this.btnSelectMotorNext.Enabled = true;
                return;
            }

            // With the sensor panel visible, proceeding requires a real sensor choice; the "please
            // select" placeholder counts as no selection.
            this.btnSelectMotorNext.Enabled = this.ThermalSensorSelected;
        }

        /// <summary>
        /// Occurs after the 'next' button of the motor selection step has been clicked. This jumps to the next step.
        /// </summary>
        private void btnSelectMotorNext_Click(object sender, EventArgs e)
        {
            if (null == this.SelectedMotor || null == this.SelectedMotor.MotorDescriptionIndexEntry || 1 != dgvMotors.SelectedRows.Count)
            {
                return;
            }

            // The 0 passed here is forwarded unchanged to the service; its meaning is not visible
            // in this form.
            this.thermalSensorScenarioData = motorThermalSensorCommissioningService.GetThermalSensorScenarioData(
                this.myDevice,
                0,
                this.SelectedMotor);

            // Resolved before the branch on success, so selectedMotorDescription is set even when
            // preset values fail and the wizard stays on this step.
            var motorDescriptionManager = SystemManager.GetService<IMotorDescriptionManager>();
            this.selectedMotorDescription = motorDescriptionManager.GetMotorDescription(this.SelectedMotor.MotorDescriptionIndexEntry);

            // Put the motor C6 motor-specific parameters together to be transferred to the device
            this.c6ParameterDataResultingFromMotor = null;
            // Both result sets and both extracted values are reset before loading, so a second
            // click or another motor never mixes in values from an earlier run.
            this.motorParameterData = new SortedDictionary<ParameterId, IResult<string, IParameterValue>>();

            this.c11ParameterDataResultingFromMotor = null;
            this.plantParameterData = new SortedDictionary<ParameterId, IResult<string, IParameterValue>>();

            // Retrieve preset values with commissioning guide service
            IDictionary<ParameterId, IResult<string, IParameterValue>> presetValues;
            IDictionary<ParameterId, IResult<string, IParameterValue>> presetValuesExpert;
            bool success = this.motorCommissioningWithPresetValuesService.GetPresetValuesUsingMotorDataPartition(
                this.myDevice,
                this.SelectedMotor.MotorDescriptionIndexEntry,
                out presetValues,
                out presetValuesExpert);
            // On failure the wizard stays on the motor selection step and only shows an abort
            // message; no report line is written.
            if (success)
            {
                // Fill values from preset values for code 6
                foreach (KeyValuePair<ParameterId, IResult<string, IParameterValue>> pair in presetValues)
                {
                    // Entries with an error, without a value or with an invalid value are skipped
                    // silently and are neither stored nor reported.
                    if (null != pair.Value && !pair.Value.HasError && null != pair.Value.ResultObject)
                    {
                        IParameterValue paramValue = pair.Value.ResultObject;
                        if (paramValue.IsValid)
                        {
                            CodeId paramId = pair.Key as CodeId;
                            if (null != paramId)
                            {
                                // Code 6 with any subcode is held apart from the rest; if several
                                // such entries exist, the last one iterated wins. All other codes
                                // go into motorParameterData.
                                switch (paramId.Code)
                                {
                                    case 6:
                                        this.c6ParameterDataResultingFromMotor = paramValue;
                                        break;

                                    default:
                                        // SortedDictionary.Add throws on a duplicate key, so
                                        // presetValues must not hold the same ParameterId twice.
                                        this.motorParameterData.Add(pair.Key, pair.Value);
                                        break;
                                }
                            }
                        }
                    }
                }
                
                // Fill values from preset values for code 11
                foreach (KeyValuePair<ParameterId, IResult<string, IParameterValue>> pair in presetValuesExpert)
                {
                    if (null != pair.Value && !pair.Value.HasError && null != pair.Value.ResultObject)
                    {
                        IParameterValue paramValue = pair.Value.ResultObject;
                        if (paramValue.IsValid)
                        {
                            CodeId paramId = pair.Key as CodeId;
                            if (null != paramId)
                            {
                                // Unlike code 6 above, only subcode 0 of code 11 is taken out;
                                // other subcodes of 11 stay in plantParameterData.
                                if (paramId.Code == 11 && paramId.SubCode == 0)
                                {
                                    this.c11ParameterDataResultingFromMotor = paramValue;
                                }
                                else
                                {
                                    this.plantParameterData.Add(pair.Key, pair.Value);
                                }
                            }
                        }
                    }
                }

                // Report that the motor selection step is completed
                this.wizardReport.ReportLine(
                    string.Format(
                        "Selected motor: C86={0}, {1}",
                        dgvMotors.SelectedRows[0].Cells[dgvMotorsColumnC86.Name].Value,
                        dgvMotors.SelectedRows[0].Cells[dgvMotorsColumnName.Name].Value));
                this.wizardReport.FinishStep(WizardReportResult.Finished);

                // Hide the motor selection step GUI
                this.panelStepSelectMotor.Visible = false;

                // The next step is the thermal sensor step if required, otherwise the feedback
                // step if supported, otherwise the preset values step directly.
                if (this.showThermalSensorStep)
                {
                    this.wizardReport.ReportNewStep(Resource.StepTextThermalSensor);
                    this.ActiveStep = stepIndexThermalSensor;
                    this.PrepareThermalSensorStep();
                }
                else if (this.feedbackSupported)
                {
                    this.wizardReport.ReportNewStep(Resource.StepTextMotorFeedbackSystem);
                    this.ActiveStep = stepIndexMotorFeedbackSystem;
                    this.PrepareMotorFeedbackSystemStep();
                }
                else
                {
                    this.wizardReport.ReportNewStep(Resource.StepTextUsePresetValues);
                    this.ActiveStep = stepIndexUsePresetValues;
                    this.PrepareAndShowPresetValuesStep();
                }
            }
            else
            {
                // Preset values failed ...
                AbortMessageForm amForm = new AbortMessageForm();
                amForm.SetMessage(Resource.NoMotorParameters);
                amForm.ShowDialog(this);
            }
        }
        
        /// <summary>
        /// Will enable or disable (show or hide) and initialize GUI elements for thermal sensor commissioning.
        /// </summary>
        /// <param name="initializeThermalSensorPanel">
        /// If set to true the thermal sensor panel will be initialized, yet if the thermal sensor panel is visible only.
        /// </param>
        private void RefreshThermalSensorGuiElements(bool initializeThermalSensorPanel)
        {
            // Is a motor selected?
            if (null == SelectedMotor)
            {
                // Each early exit clears the selected option and the combo box, so a stale sensor
                // choice is never kept for another motor.
                this.panelThermalSensor.Visible = false;
                selectedThermalSensorOptionItem = null;
                this.comboBoxThermalSensor.Items.Clear();
                return;
            }

            // Does the device support parameterization of thermal sensors by the Lanrovel Engineering Tools?
            if (!this.DeviceSupportsThermalSensorParameterization)
            {
                // No! -> Hide thermal sensor panel, the content will be not available below that panel (as region of the panel).
                // The selected motor's thermal sensor value will become a string with an internal text.
                this.panelThermalSensor.Visible = false;
                selectedThermalSensorOptionItem = null;
                this.comboBoxThermalSensor.Items.Clear();
                // When the sensor is not asked from the user, SensorToBeUsed still gets a value:
                // the motor's own sensor if known, otherwise this fixed internal text.
                SelectedMotor.SensorToBeUsed = "No thermal sensor parameterization";
                return;
            }

            // OK, the device supports parameterization of thermal sensors.
            // Do we have to ask the user to select the thermal sensor (or not)?
            if (!SelectedMotor.UserHasToSelectThermalSensor)
            {
                // No user interaction is required -> Hide thermal sensor panel, the content will be not available below that panel (as region of the panel).
                // The selected motor's thermal sensor value will become a string with an internal text.
                this.panelThermalSensor.Visible = false;
                selectedThermalSensorOptionItem = null;
                this.comboBoxThermalSensor.Items.Clear();
                if (null != this.SelectedMotor.ThermalSensorDescriptionData)
                {
                    SelectedMotor.SensorToBeUsed = this.SelectedMotor.ThermalSensorDescriptionData.ThermalSensor;
                }
                else
                {
                    SelectedMotor.SensorToBeUsed = "No thermal sensor parameterization";
                }

                return;
            }
            
            // * The user has to select the thermal sensor*
            // Is it required to initialize the thermal sensor panel before the panel is accessible by the user?
            if (initializeThermalSensorPanel)
            {
                // Only reached when the user must choose a sensor; a false argument keeps the
                // current combo box content and selection.
                this.InitializeThermalSensorPanel(this.SelectedMotor);
            }
        }
        
        /// <summary>
        /// Reacts on changes of the selection of the thermal sensor combo box. 
        /// </summary>
        private void comboBoxThermalSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxThermalSensor.SelectedItem == null)
            {
                // Nothing selected ...
                return;
            }

            if (this.initializingThermalSensorPanel)
            {
                return;
            }

            ThermalSensorOptionItem thermalSensorItem = this.comboBoxThermalSensor.SelectedItem as ThermalSensorOptionItem;
            if (null == thermalSensorItem)
            {
                // Invalid item in combo box
                return;
            }

            this.selectedThermalSensorOptionItem = thermalSensorItem;
            if (this.selectedThermalSensorOptionItem == null)
            {
                return;
            }

            // The placeholder stays at index 0 only until the first real choice; removing it then
            // means the user cannot go back to "please select", and the warning icon disappears
            // with it. Items[0] is read without a count check, so this relies on the list holding
            // at least one item whenever a selection exists.
            if (this.comboBoxThermalSensor.Items[0] == this.pleaseSelectItem && thermalSensorItem != this.pleaseSelectItem)
            {
                this.comboBoxThermalSensor.Items.RemoveAt(0);
                this.pictureBoxWarning.Visible = false;
            }

            this.SelectedMotor.SensorToBeUsed = selectedThermalSensorOptionItem.InternalOptionValue;

            if (null != this.motorThermalSensorCommissioningService)
            {
                this.showThermalSensorStep = motorThermalSensorCommissioningService.ShowThermalSensorPage(myDevice, this.SelectedMotor);
            }
            else
            {
                this.showThermalSensorStep = false;
            }

            // Same rule as after a motor selection: the chosen sensor can switch the thermal
            // sensor step on or off, so the step indices are rebuilt and the wizard is set back to
            // the motor selection step.
            if (this.showThermalSensorStep != this.thermalSensorStepIsShown)
            {
                /* We have to adapt the step index of all following steps, i.e.
                 * we call InitializeStepList and afterwards we have to set
                 * the current step to the select motor step. */

                this.InitializeStepList();
                this.ActiveStep = stepIndexSelectMotor;
            }

            // Enable next button
            EnableBtnSelectMotorNext();
        }

        /// <summary>
        /// Will initialize the thermal sensor panel.
        /// </summary>
        /// <param name="motor">
        /// The motor.
        /// </param>
        private void InitializeThermalSensorPanel(ISelectableMotor motor)
        {
            // Guards comboBoxThermalSensor_SelectedIndexChanged, which fires when SelectedIndex is
            // set to 0 below; while true that handler returns early, so building the list neither
            // removes the placeholder nor sets SensorToBeUsed nor rebuilds the step list. Must be
            // reset at the end, or every later user selection would be ignored.
            this.initializingThermalSensorPanel = true;

            this.selectedThermalSensorOptionItem = null;

            // The panel is visible exactly when the motor requires a sensor choice; when hidden,
            // the combo box keeps its previous items.
            this.panelThermalSensor.Visible = motor.UserHasToSelectThermalSensor;

            if (this.panelThermalSensor.Visible)
            {
                this.comboBoxThermalSensor.Items.Clear();

                this.pleaseSelectItem = new ThermalSensorOptionItem
                                   {
                                       GuiText = GetTextForThermalSensorOption(StringPleaseSelect), 
                                       InternalOptionValue = StringPleaseSelect
                                   };
                this.comboBoxThermalSensor.Items.Add(this.pleaseSelectItem);
                this.pictureBoxWarning.Visible = true;

                if (null != motor.ThermalSensorOptions)
                {
                    foreach (string tso in motor.ThermalSensorOptions)
                    {
                        var item = new ThermalSensorOptionItem
                                       {
                                           GuiText = GetTextForThermalSensorOption(tso), 
                                           InternalOptionValue = tso
                                       };
                        this.comboBoxThermalSensor.Items.Add(item);
                    }
                }

                // Forcing readinit of visual data
                this.comboBoxThermalSensor.SelectedIndex = 0;
            }

            this.initializingThermalSensorPanel = false;
        }

        /// <summary>
        /// Gets the text that should be displayed in the thermal sensor combo box for a string that
        /// represents a thermal sensor (as in definitely defined).
        /// </summary>
        /// <param name="thermalSensorValue">
        /// The thermal sensor value.
        /// </param>
        /// <returns>
        /// The text to be displayed vor the passed string.
        /// </returns>
        private static string GetTextForThermalSensorOption(string thermalSensorValue)
        {
            // Compared against internal option values, not display texts; any other value is
            // displayed as is.
            if (thermalSensorValue.Equals(StringPleaseSelect))
            {
                return Resource.PleaseSelect;
            }

            if (thermalSensorValue.Equals("No thermal sensor exists"))
            {
                return Resource.NoThermalSensorExists;
            }

            return thermalSensorValue;
        }

        /// <summary>
        /// Gets a value indicating the "Thermal Sensor Selected state".
        /// </summary>
        private bool ThermalSensorSelected
        {
            get
            {
                ThermalSensorOptionItem thermalSensorItem = this.comboBoxThermalSensor.SelectedItem as ThermalSensorOptionItem;
                if (null == thermalSensorItem)
                {
                    return false;
                }

                // The placeholder is a real item in the list, so being selected is not enough; its
                // internal value has to be checked.
                if (thermalSensorItem.InternalOptionValue.Equals(StringPleaseSelect))
                {
                    return false;
                }

                return true;
            }
        }

        private void buttonThermalSensorHelp_Click(object sender, EventArgs e)
        {
            ThermalSensorHelpForm helpForm = new ThermalSensorHelpForm();
            helpForm.ShowDialog(this);
        }

        /// <summary>
        /// Will determine if the device supports parameterization of thermal sensors by the Lanrovel Engineering Tools.
        /// </summary>
        private bool DeviceSupportsThermalSensorParameterization
        {
            get
            {
                // Get thermal sensor extension for current device
                IMotorThermalSensorCommissioningExtension thermalSensorExtension = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IMotorThermalSensorCommissioningExtension>(this.myDevice);
                // A device without this extension is treated as not supporting thermal sensor
                // parameterization.
                if (null == thermalSensorExtension)
                {
                    // No thermal sensor service available, mayble the device does not support that OCU ...
                    return false;
                }

                return thermalSensorExtension.DeviceSupportsThermalSensorParameterization(this.myDevice);
            }
        }

        /// <summary>
        /// Needs to be called after the page model has been created by the device coordinator.
        /// </summary>
        private void PrepareThermalSensorStep()
        {
            // The GUI element that displays the thermal sensor value does no support multiline strings ...
            this.lblInverterNameAndVersion.Text = this.thermalSensorScenarioData.InverterNameAndVersion;
            this.lblThermalSensorValue.Text = this.thermalSensorScenarioData.ThermalSensorText;
            this.lblThermalSensorValue_2.Text = this.thermalSensorScenarioData.ThermalSensorText;
            this.lblMotorContext.Text = string.Format(CultureInfo.CurrentCulture, Resource.OfMotor, this.thermalSensorScenarioData.MotorContext);
            this.lblMotorContext_2.Text = string.Format(CultureInfo.CurrentCulture, Resource.OfMotor, this.thermalSensorScenarioData.MotorContext);

            // In Megamax scenario the scenario that the motor is peculiar and therefore the
            // inverter does not provide a predefined sensor characteristic and furthermore
            // the motor itself does not provide motor-individual characteristic points, the wizard
            // has to approximate a characteristic.

            // There are three relevant scenarios:
            // a) The motors is of Lanrovel classification and does use a Pt1000 sensor.
            // b) The motors is of Lanrovel classification and does use a 2Pt1000 sensor.
            // c) The motors is not of Lanrovel classification.

            if (this.thermalSensorScenarioData.MotorClassification == MotorClassification.Lanrovel
               && this.thermalSensorScenarioData.ThermalSensor == ThermalSensor.Pt1000
               && this.thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.NoSpecificCharacteristic
               && this.thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
            {
                // Scenario a)
                this.lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                this.lblPt1000InterpolationPoint1.Text =
                    string.Format(
                    CultureInfo.CurrentCulture,
                    Resource.InterpolationPoint1,
                    this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Temperature,
                    this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Resistance);
                this.lblPt1000InterpolationPoint2.Text =
                    string.Format(
                    CultureInfo.CurrentCulture,
                    Resource.InterpolationPoint2,
                    this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Temperature,
                    this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Resistance);
                this.panelHead.Visible = true;
                this.panelLanrovelMotorWithPt1000.Visible = true;
                this.panelLanrovelMotorWithPt1000And2Ptc.Visible = false;
                this.panelUnsupportedSensor.Visible = false;
                this.panelHeadUnknownThermalSensor.Visible = false;
                this.panelUnknownThermalSensor.Visible = false;
            }
            else if (this.thermalSensorScenarioData.MotorClassification == MotorClassification.Lanrovel
                    && this.thermalSensorScenarioData.ThermalSensor == ThermalSensor.Pt1000And2Ptc
                    && this.thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.NoSpecificCharacteristic
                    && this.thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
            {
                // Scenario b)
                this.lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                this.lblPt1000And2PtcInterpolationPoint1.Text =
                   string.Format(
                   CultureInfo.CurrentCulture,
                   Resource.InterpolationPoint1,
                   this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Temperature,
                   this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint1.Resistance);
                this.lblPt1000And2PtcInterpolationPoint2.Text =
                    string.Format(
                    CultureInfo.CurrentCulture,
                    Resource.InterpolationPoint2,
                    this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Temperature,
                    this.thermalSensorScenarioData.ApproximatedLinearCharacteristic.InterpolationPoint2.Resistance);
                // Preselects the first option; GetThermalSensorSettings later reads this radio
                // button to choose the 2xPtc characteristic.
                this.rbtnPt1000And2xPtc_1.Checked = true;
                this.panelHead.Visible = true;
                this.panelLanrovelMotorWithPt1000.Visible = false;
                this.panelLanrovelMotorWithPt1000And2Ptc.Visible = true;
                this.panelUnsupportedSensor.Visible = false;
                this.panelHeadUnknownThermalSensor.Visible = false;
                this.panelUnknownThermalSensor.Visible = false;
            }
            else if (this.thermalSensorScenarioData.ThermalSensor == ThermalSensor.Unknown)
            {
                // The Lanrovel Engineering Tools do not know the motor's thermal sensor value
                var toolName = "EASY Starter";
                this.lblHeadUnknownSensor_1.Text = string.Format(CultureInfo.CurrentCulture, Resource.PresentToolVersionIsNotPrepared, toolName);
                this.lblUnknownSensor_2.Text = string.Format(CultureInfo.CurrentCulture, Resource.NewerToolVersionIsRecommended, toolName);
                this.btnThermalSensorNext.Enabled = false;
                this.panelHead.Visible = false;
                this.panelLanrovelMotorWithPt1000.Visible = false;
                this.panelLanrovelMotorWithPt1000And2Ptc.Visible = false;
                this.panelUnsupportedSensor.Visible = false;
                this.panelHeadUnknownThermalSensor.Visible = true;
                this.panelUnknownThermalSensor.Visible = true;
            }
            else if (this.thermalSensorScenarioData.ThermalSensor != ThermalSensor.Unknown
                     && this.thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.NoSpecificCharacteristic)
            {
                // Scenario c)
                this.lblProblemDescription.Text = Resource.InverterWithoutPredefinedSensorCharacteristic;
                // The user has to confirm the unsupported sensor check box before moving on. If
                // none of the four branches matches, panel visibility is left as it was before.
                this.btnThermalSensorNext.Enabled = false;
                this.panelHead.Visible = true;
                this.panelLanrovelMotorWithPt1000.Visible = false;
                this.panelMotorWithPt1000NoSpecificCharacteristicAvailable.Visible = true;
                this.panelLanrovelMotorWithPt1000And2Ptc.Visible = false;
                this.panelUnsupportedSensor.Visible = true;
                this.panelHeadUnknownThermalSensor.Visible = false;
                this.panelUnknownThermalSensor.Visible = false;
            }
            
            // These region contains the GUI element that hold most of the instructions (First line depending on the scenario)
            this.panelStepThermalSensor.Visible = true;
        }

        /// <summary>
        /// Occurs if the user clicks on the thermal sensor's next button.
        /// </summary>
        private void btnThermalSensorNext_Click(object sender, EventArgs e)
        {
            // Report that the thermal sensor step is completed
            this.wizardReport.FinishStep(WizardReportResult.Finished);
            
            // Hide the thermal sensor step GUI
            this.panelStepThermalSensor.Visible = false;

            if (this.feedbackSupported)
            {
                this.wizardReport.ReportNewStep(Resource.StepTextMotorFeedbackSystem);
                this.ActiveStep = stepIndexMotorFeedbackSystem;
                this.PrepareMotorFeedbackSystemStep();
            }
            else
            {
                this.wizardReport.ReportNewStep(Resource.StepTextUsePresetValues);
                this.ActiveStep = stepIndexUsePresetValues;
                this.PrepareAndShowPresetValuesStep();
            }
        }

        /// <summary>
        /// Will get the thermal sensor settings object.
        /// </summary>
        private ThermalSensorSettings GetThermalSensorSettings()
        {
            ThermalSensorSettings thermalSensorSettings = ThermalSensorSettings.CreateThermalSensorSettings(this.thermalSensorScenarioData);
            if (null == thermalSensorSettings)
            {
                return null;
            }

            // In case of a 'Lanrovel Motor' with 'Pt1000 and 2xPtc' sensor and an 'No specific characteristic available' inverter the user can 
            // chose between Pt1000 and 2xPtc characteristic
            if (this.thermalSensorScenarioData.MotorClassification == MotorClassification.Lanrovel
               && this.thermalSensorScenarioData.ThermalSensor == ThermalSensor.Pt1000And2Ptc
                     && this.thermalSensorScenarioData.InverterSupportsThermalSensor == InverterFirmwareSupportsThermalSensor.NoSpecificCharacteristic
                     && this.thermalSensorScenarioData.InverterProvidesSpecificCharacteristic)
            {
                if (this.rbtnPt1000And2xPtc_1.Checked)
                {
                    thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorSettings.ThermalSensorCharacteristic.Type2xPtc);
                }
                else
                {
                    thermalSensorSettings.SetAllSensorCharacteristics(ThermalSensorSettings.ThermalSensorCharacteristic.Pt1000Approximated);
                }
            }

            return thermalSensorSettings;
        }

        /// <summary>
        /// Occurs if the button for unknown sensor parameterization confirmation is checked.
        /// </summary>
        private void cbxConfirmWithoutSensorParameterizationForUnknownSensor_CheckedChanged(object sender, EventArgs e)
        {
            this.btnThermalSensorNext.Enabled = this.cbxConfirmWithoutSensorParameterizationForUnknownSensor.Checked;
        }

        /// <summary>
        /// Occurs if the button for sensor parameterization confirmation is checked.
        /// </summary>
        private void cbxConfirmWithoutSensorParameterization_CheckedChanged(object sender, EventArgs e)
        {
            this.btnThermalSensorNext.Enabled = this.cbxConfirmWithoutSensorParameterization.Checked;
        }

        /// <summary>
        /// Occurs if the user confirms he/she is aware that thermal sensor is not supported.
        /// </summary>
        private void cbxUnsupportedSensor_CheckedChanged(object sender, EventArgs e)
        {
            this.btnThermalSensorNext.Enabled = this.cbxUnsupportedSensor.Checked;
        }
        
        /// <summary>
        /// Will prepare the (new) motor feedback step after the motor has been selected.
        /// </summary>
        private void PrepareMotorFeedbackSystemStep()
        {
            // Set initial capabilities radio buttons of device, i.e. disable unsupported feedback setup options
            // Example: For some device older than ES 1.01.00 / Gdc 05.16.00 / ECS 1.06.00, setting parameter C03244
            // is prohibited, thus choosing 'Resolver' is prohibited and the respective radio button should be disabled.
            this.radioButtonNoFeedback.Enabled = false;
            this.radioButtonResolver.Enabled = false;
            this.radioButtonEncoder.Enabled = false;
            this.comboBoxEncoderTerminal.Items.Clear();

            // Get motor feedback configuration data 
            this.feedbackConfigurationData = this.feedbackCommissioningService.GetFeedbackConfigurationData(this.myDevice, this.selectedMotorDescription);

            // The chained assignment sets the configuration flag, the check box's Checked and its
            // Visible all to true, no matter what the service returned.
            this.cbUseMotorFeedbackForPositionControl.Checked = this.cbUseMotorFeedbackForPositionControl.Visible = this.feedbackConfigurationData.UseMotorFeedbackForPositionControl = true;

            // Enable/Disable radio button "No Feedback (Sensorless Control)" depending on device properties
            this.radioButtonNoFeedback.Enabled = this.feedbackConfigurationData.EnableNoFeedback;

            // Enable/Disable radio button "Resolver" depending on device properties
            this.radioButtonResolver.Enabled = this.feedbackConfigurationData.EnableResolver;

            // No further details of resolver configuration necessary,
            // as RadioButton.Text was initialized to demand resolver connection (from GUI designer)
            if (this.radioButtonResolver.Enabled)
            {
                this.radioButtonResolver.Text = Resource.RadioButtonResolverTextConnectedVia;
            }
            else
            {
                this.radioButtonResolver.Text = Resource.RadioButtonResolverTextStandard;
            }

            // Enable/Disable radio button "Encoder" depending on device properties
            this.radioButtonEncoder.Enabled = this.feedbackConfigurationData.EnableEncoder;

            // If there are Encoder Terminals: Fill combo box with terminals
            if (this.feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces != null)
            {
                foreach (string terminal in this.feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces.Keys)
                {
                    this.comboBoxEncoderTerminal.Items.Add(terminal);
                }

                // If more than one has been added, display the combo box
                if (comboBoxEncoderTerminal.Items.Count > 1)
                {
                    comboBoxEncoderTerminal.Visible = true;

                    // Furthermore, if there are multiple terminals available,
                    // change the caption of radio button "Encoder" to be more specific
                    radioButtonEncoder.Text = Resource.EncoderVia;
                }

                // Exactly one encoder terminal
                else if (comboBoxEncoderTerminal.Items.Count == 1)
                {
                    // Hide combo box        
                    comboBoxEncoderTerminal.Visible = false;

                    // Set caption of Encoder radio button to terminal
                    radioButtonEncoder.Text = string.Format(this.myCurrentCulture, "{0} {1}", Resource.EncoderVia, comboBoxEncoderTerminal.Items[0]);
                }
                else
                {
                    // No Encoder terminals                              
                    comboBoxEncoderTerminal.Visible = false;
                    radioButtonEncoder.Text = Resource.Encoder;
                }

                // Set caption of Resolver RadioButton to terminal if motor has built-in resolver  
                if (!string.IsNullOrEmpty(this.feedbackConfigurationData.ResolverTerminal))
                {
                    // Set RadioButton.Text               
                    radioButtonResolver.Text = string.Format(this.myCurrentCulture, "{0} {1}", Resource.ResolverVia, this.feedbackConfigurationData.ResolverTerminal);
                }
            }

            // Load encoders for datagrid
            bgwLoadEncoderIndex.RunWorkerAsync();
        }

        /// <summary>
        /// Asynchronously loads all encoders that are suitable for the current device.
        /// For this purpose, all encoder descriptions are read one by one, which leads
        /// to the 'encRetrieveEncoderDescriptions' which fires the event to occur, that
        /// updates the progress dialog.
        /// </summary>
        private void bgwLoadEncoderIndex_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not take the form's culture, so both cultures are copied to
            // keep texts and numbers created during loading in the user's language.
            Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
            Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;

            var encoderDescriptions = this.encoderDescriptionManager.EncoderDescriptions;

            // At this point we have a list with encoders that theoretically fit the device
            // But the list might not be up to date. Encoders that beginning with a certain firmware version!
            if (null != feedbackCommissioningService)
            {
                encoderDescriptions = this.feedbackCommissioningService.FilterEncoderDescriptions(this.myDevice, encoderDescriptions);
            }

            this.FillDataGridDataForSuitableEncoders(encoderDescriptions);
        }
        #endregion
    }

    // Closing declaration of namespace/class WizardWithPresetValuesForm
}
