/*
 * Drives the motor feedback step of the wizard. Encoder descriptions become cached grid rows keyed
 * by description file name. Whenever a filter control changes, those rows are filtered by
 * terminal, interface, type text, increments and absolute flag. The selected encoder's data items
 * are shown in a detail list. On Next, the feedback commissioning service supplies parameter
 * values, which are sorted into the code 6 field and the feedback table before the preset values
 * page is built. The state is shared through form fields: dgvDataOfSuitableEncoders,
 * allAvailableEncoderInterfaces, feedbackConfigurationData, feedbackParameterData and the c6/c11
 * parameter fields. Most handlers here do nothing while panelStepMotorFeedbackSystem is hidden, so
 * the list is first built when the load-completed handler makes that panel visible and refreshes
 * it.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.Services.Device;
using Lanrovel.Services.Encoder;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Model = Lanrovel.Model;

#endregion

namespace Lanrovel.Gui.MotorAndEncoder
{
  public partial class WizardWithPresetValuesForm : Form
  {
    #region Private methods



    /// <summary>
    /// Fill the data for all suitable encoders into the DataGridView
    /// </summary>
    /// <param name="encoderDescriptions">Encoder descriptions</param>
    private void FillDataGridDataForSuitableEncoders(Lanrovel.Engineering.IReadOnlyCollection<Model.Encoder.IEncoderDescription> encoderDescriptions)
    {
      tracing.Info("Fill data grid using encoder descriptions with {0} entries", encoderDescriptions.Count);
      // Both caches are cleared first, so a repeated call replaces the entries of an earlier load
      // instead of merging with them.
      dgvDataOfSuitableEncoders.Clear();
      allAvailableEncoderInterfaces.Clear();
      foreach (var encoderDescription in encoderDescriptions)
      {
        // The display type combines both keys after trimming. Product key "A" with manufacturer
        // key "B" gives "A (B)". Only one of them present gives just that value. Both empty leaves
        // an empty type.
        string type = string.Empty;
        DorsaVo.LXDDataItem lxdDataItemProductKey = encoderDescription.LxdEncoder.GetDataItem(ItemKeyProductKey);
        // A missing product key is only logged here; the record is dropped only when both key
        // items are missing, which is checked below.
        if (null == lxdDataItemProductKey)
        {
          tracing.Info("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyProductKey, encoderDescription.EncoderId);
        }
        else
        {
          if (!string.IsNullOrEmpty(lxdDataItemProductKey.Value))
          {
            type = lxdDataItemProductKey.Value.Trim();
          }
        }
        DorsaVo.LXDDataItem lxdDataItemManufacturerProductKey = encoderDescription.LxdEncoder.GetDataItem(ItemKeyManufacturerProductKey);
        if (null == lxdDataItemManufacturerProductKey)
        {
          tracing.Info("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyManufacturerProductKey, encoderDescription.EncoderId);
        }
        else
        {
          if (!string.IsNullOrEmpty(lxdDataItemManufacturerProductKey.Value))
          {
            if (string.IsNullOrEmpty(type))
            {
              type = lxdDataItemManufacturerProductKey.Value.Trim();
            }
            else
            {
              type = type + " (" + lxdDataItemManufacturerProductKey.Value.Trim() + ")";
            }
          }
        }
        // The record is skipped only when both items are absent. Items that exist but hold empty
        // values still produce a row, with an empty type cell.
        if (null == lxdDataItemProductKey && null == lxdDataItemManufacturerProductKey)
        {
          tracing.Error("No type key information for encoder with Id = \"{0}\"", encoderDescription.EncoderId);
          continue;
        }

        // The interface item is required; without it the record gets no row at all.
        DorsaVo.LXDDataItem lxdDataItemEncoderInterface = encoderDescription.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);
        if (null == lxdDataItemEncoderInterface)
        {
          tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyEncoderInterface, encoderDescription.EncoderId);
          continue;
        }
        // The trimmed interface name is the value the terminal and interface filters later compare
        // against.
        string encoderInterface = lxdDataItemEncoderInterface.Value.Trim();
        // Each distinct interface is stored once, with key and value equal. The terminal handler
        // uses this to offer only interfaces that at least one loaded encoder actually has.
        if (!allAvailableEncoderInterfaces.ContainsKey(encoderInterface))
        {
          allAvailableEncoderInterfaces.Add(encoderInterface, encoderInterface);
        }
        // Increments must be present, non-empty and parse as an unsigned integer with the LXD
        // numeric format provider, or the record is skipped. "2048" gives 2048, while "-1" or
        // "2048.5" fails under NumberStyles.Integer.
        uint incrementsPerRevolution;
        DorsaVo.LXDDataItem lxdDataItemIncrementsPerRevolution = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);
        if (null == lxdDataItemIncrementsPerRevolution)
        {
          tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
          continue;
        }
        else
        {
          if (!string.IsNullOrEmpty(lxdDataItemIncrementsPerRevolution.Value))
          {
            if (!uint.TryParse(lxdDataItemIncrementsPerRevolution.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out incrementsPerRevolution))
            {
              tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
              continue;
            }
          }
          else
          {
            tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
            continue;
          }
        }
        // Absolute revolutions are parsed as ushort, so a value above 65535 fails conversion and
        // the record is skipped. A value of 0 is what the "only absolute encoders" filter treats
        // as not absolute.
        ushort absoluteRevolutions;
        DorsaVo.LXDDataItem lxdDataItemAbsoluteRevolutions = encoderDescription.LxdEncoder.GetDataItem(ItemKeyAbsoluteRevolutions);
        if (null == lxdDataItemAbsoluteRevolutions)
        {
          tracing.Error("Missing entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
          continue;
        }
        else
        {
          if (!string.IsNullOrEmpty(lxdDataItemAbsoluteRevolutions.Value))
          {
            if (!ushort.TryParse(lxdDataItemAbsoluteRevolutions.Value, NumberStyles.Integer, DorsaVo.LXD.NUMERICFORMATPROVIDER, out absoluteRevolutions))
            {
              tracing.Error("Error in conversion of entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
              continue;
            }
          }
          else
          {
            tracing.Error("Invalid entry \"{0}\" in encoder with Id = \"{1}\"", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
            continue;
          }
        }
        // The row is built once, here, with cells in dgvEncoder's column order: type, interface,
        // increments, revolutions, each formatted in the current culture. Later refreshes add this
        // same row object back to the grid instead of creating new rows.
        DataGridViewRow dataGridViewRow = new DataGridViewRow();
        dataGridViewRow.Height = 18;
        dataGridViewRow.CreateCells(dgvEncoder, type, encoderInterface, incrementsPerRevolution.ToString(myCurrentCulture), absoluteRevolutions.ToString(myCurrentCulture));
        EncoderDataForDataGridView encoderDataForDataGridView = new EncoderDataForDataGridView();
        encoderDataForDataGridView.Type = type;
        encoderDataForDataGridView.EncoderInterface = encoderInterface;
        encoderDataForDataGridView.IncrementsPerRevolution = incrementsPerRevolution;
        encoderDataForDataGridView.AbsoluteRevolutions = absoluteRevolutions;
        encoderDataForDataGridView.EncoderDescription = encoderDescription;
        encoderDataForDataGridView.DataGridViewRow = dataGridViewRow;
        // The Tag links the row back to its record, so SelectedEncoderDescription and the Next
        // handler can get from a selected row to the encoder description.
        dataGridViewRow.Tag = encoderDataForDataGridView;
        // The key is the description file name, so SortedList keeps the rows in file-name order. A
        // second description with the same file name would make Add throw.
        dgvDataOfSuitableEncoders.Add(encoderDescription.DescriptionFileName, encoderDataForDataGridView);
      }
    }


    /// <summary>
    /// Completed event handler of BackGroundWorker which loads the encoder index.
    /// </summary>
    /// <param name="sender">Not used</param>
    /// <param name="e">Not used</param>
    private void bgwLoadEncoderIndex_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // The initial radio choice follows the default feedback type. Encoder is chosen only when at
      // least one suitable encoder was cached; otherwise the encoder button is disabled and no
      // feedback is chosen. Unknown types also fall back to no feedback.
      switch (feedbackConfigurationData.DefaultFeedbackType)
      {
        case Model.Encoder.FeedbackType.None:
          radioButtonNoFeedback.Checked = true;
          break;
        case Model.Encoder.FeedbackType.Resolver:
          radioButtonResolver.Checked = true;
          break;
        case Model.Encoder.FeedbackType.Encoder:
          if (0 < dgvDataOfSuitableEncoders.Count)
          {
            radioButtonEncoder.Checked = true;
          }
          else
          {
            radioButtonEncoder.Enabled = false;
            radioButtonNoFeedback.Checked = true;
          }
          break;
        default:
          radioButtonNoFeedback.Checked = true;
          break;
      }
      // A terminal must be selected before the refresh, because the refresh reads
      // comboBoxEncoderTerminal.SelectedItem whenever the encoder button is checked.
      if (radioButtonEncoder.Enabled && 0 < comboBoxEncoderTerminal.Items.Count)
      {
        comboBoxEncoderTerminal.SelectedIndex = 0;
      }
      // The panel has to be visible before the refresh, since RefreshEncoderListAndUpdateButtons
      // returns at once while it is hidden.
      panelStepMotorFeedbackSystem.Visible = true;
      RefreshEncoderListAndUpdateButtons();
    }

    /// <summary>
    /// Gets the currently selected encoder description
    /// </summary>
    /// <value>Selected encoder description or null if nothing is selected</value>
    private Model.Encoder.IEncoderDescription SelectedEncoderDescription
    {
      get
      {
        // Only the first selected row counts. Rows whose Tag is not an encoder record yield null,
        // as does an empty selection.
        if (0 < dgvEncoder.SelectedRows.Count && null != dgvEncoder.SelectedRows[0].Tag && dgvEncoder.SelectedRows[0].Tag is EncoderDataForDataGridView)
        {
          return (dgvEncoder.SelectedRows[0].Tag as EncoderDataForDataGridView).EncoderDescription;
        }
        else
        {
          return null;
        }
      }
    }

    /// <summary>
    /// Refresh the encoder list and the states of all motor encoder related elements 
    /// in the step "Motor feedback system".
    /// </summary>
    private void RefreshEncoderListAndUpdateButtons()
    {
      // While the step is hidden, filter changes made during setup cause no grid work.
      if (!panelStepMotorFeedbackSystem.Visible)
      {
        return;
      }

      // The hint panel is hidden first and is shown again only by one of the two empty-result
      // branches below.
      panelEncoderIndexIsEmpty.Visible = false;

      // The grid is emptied on every refresh and refilled from the cache. With resolver or no
      // feedback chosen it stays empty, and only the Next button state is updated.
      dgvEncoder.ClearSelection();
      dgvEncoder.Rows.Clear();
      if (radioButtonEncoder.Checked)
      {
        // Two messages are possible. An empty description manager means there is no index at all.
        // Descriptions existing but none cached means none suits the selected inverter.
        if (0 == dgvDataOfSuitableEncoders.Count)
        {
          lblEncoderIndexIsEmptyInfo.Text = (0 == encoderDescriptionManager.EncoderDescriptions.Count) ? Resource.EncoderDescriptionIndexIsEmptyLabel : Resource.ForSelectedInverterNoSuitableEncoderDescription;
          panelEncoderIndexIsEmpty.Visible = true;
          tbType.Enabled = false;
          comboBoxEncoderInterface.Enabled = false;
          tbIncrementsPerRevolution.Enabled = false;
          checkBoxOnlyAbsoluteEncoders.Enabled = false;
          lvMotorDetails.Enabled = false;
          dgvEncoder.Enabled = false;
          return;
        }
        else
        {
          // This first pass only checks whether any cached encoder uses an interface the selected
          // terminal supports. If none does, the terminal hint is shown and the filter controls
          // are disabled.
          bool anyAvailableSuitableEncoderDataRecord = false;
          string selectedEncoderTerminal = comboBoxEncoderTerminal.SelectedItem.ToString();
          foreach (var encoderDataRecord in dgvDataOfSuitableEncoders.Values)
          {
            if (feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces[selectedEncoderTerminal].Contains(encoderDataRecord.EncoderInterface))
            {
              anyAvailableSuitableEncoderDataRecord = true;
              break;
            }
          }
          if (!anyAvailableSuitableEncoderDataRecord)
          {
            lblEncoderIndexIsEmptyInfo.Text = Resource.ForSelectedTerminalNoSuitableEncoderDescription;
            panelEncoderIndexIsEmpty.Visible = true;
            tbType.Enabled = false;
            comboBoxEncoderInterface.Enabled = false;
            tbIncrementsPerRevolution.Enabled = false;
            checkBoxOnlyAbsoluteEncoders.Enabled = false;
            lvMotorDetails.Enabled = false;
            dgvEncoder.Enabled = false;
            return;
          }
          // A fresh filtered list is built each time, with the same file-name keys, so the grid
          // keeps the order of the suitable list.
          dgvDataOfFilteredEncoders = new SortedList<string, EncoderDataForDataGridView>();
          // Commas become dots before parsing with en-US culture and NumberStyles.Integer. "4096"
          // gives 4096 and keeps the valid look. "4,096" becomes "4.096", fails the parse, and
          // switches the box to the invalid font and color. Empty text counts as valid and means
          // no increments filter.
          uint incrementsPerRevolution = 0;
          if (!string.IsNullOrEmpty(tbIncrementsPerRevolution.Text))
          {
            if (uint.TryParse(tbIncrementsPerRevolution.Text.Replace(",", "."), NumberStyles.Integer, CiEnUs, out incrementsPerRevolution))
            {
              tbIncrementsPerRevolution.Font = validInputFont;
              tbIncrementsPerRevolution.ForeColor = validInputForeColor;
            }
            else
            {
              tbIncrementsPerRevolution.Font = invalidInputFont;
              tbIncrementsPerRevolution.ForeColor = invalidInputForeColor;
            }
          }
          else
          {
            tbIncrementsPerRevolution.Font = validInputFont;
            tbIncrementsPerRevolution.ForeColor = validInputForeColor;
          }

          // A record is kept only if it passes every filter in turn: type text, terminal support,
          // interface choice, valid increments text, equal increments, and absolute flag.
          foreach (var encoderDataRecord in dgvDataOfSuitableEncoders.Values)
          {
            // The type match is a case-insensitive substring test: the filter "ab" matches the
            // type "XAB (C)".
            if (!string.IsNullOrEmpty(tbType.Text) && !encoderDataRecord.Type.ToUpperInvariant().Contains(tbType.Text.ToUpperInvariant()))
            {
              continue;
            }
            // The record is skipped when the terminal is missing from the map, maps to null or to
            // an empty list, or does not list the record's interface.
            if (null != comboBoxEncoderTerminal.SelectedItem)
            {
              if (!feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces.ContainsKey(selectedEncoderTerminal)
                    || null == feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces[selectedEncoderTerminal]
                    || 0 == feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces[selectedEncoderTerminal].Count
                    || !feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces[selectedEncoderTerminal].Contains(encoderDataRecord.EncoderInterface))
              {
                continue;
              }
            }
            if (null != comboBoxEncoderInterface.SelectedItem)
            {
              string selectedEncoderInterface = comboBoxEncoderInterface.SelectedItem.ToString();
              // The "any" entry at index 0 switches this filter off.
              if (!selectedEncoderInterface.Equals(Resource.EncoderInterfaceSelectionAny) && !encoderDataRecord.EncoderInterface.Equals(selectedEncoderInterface))
              {
                continue;
              }
            }
            // The font set above acts as the invalid marker. Invalid increments text therefore
            // hides every row instead of being ignored.
            if (tbIncrementsPerRevolution.Font.Equals(invalidInputFont))
            {
              continue;
            }
            // Increments must match exactly; there is no range or tolerance.
            if (!string.IsNullOrEmpty(tbIncrementsPerRevolution.Text) && encoderDataRecord.IncrementsPerRevolution != incrementsPerRevolution)
            {
              continue;
            }
            // Zero absolute revolutions counts as non-absolute, so such encoders are hidden while
            // the check box is ticked.
            if (checkBoxOnlyAbsoluteEncoders.Checked && 0 == encoderDataRecord.AbsoluteRevolutions)
            {
              continue;
            }
            dgvDataOfFilteredEncoders.Add(encoderDataRecord.EncoderDescription.DescriptionFileName, encoderDataRecord);
          }

          // The controls that the two empty-result branches disable are enabled again here.
          if (radioButtonEncoder.Checked)
          {
            EnableEncoderSelection(true);
            tbType.Enabled = true;
            comboBoxEncoderInterface.Enabled = true;
            tbIncrementsPerRevolution.Enabled = true;
            checkBoxOnlyAbsoluteEncoders.Enabled = true;
            lvMotorDetails.Enabled = true;
          }
          // The cached row objects themselves are added, so each row keeps the Tag set when it was
          // built.
          foreach (var encoderDataRecord in dgvDataOfFilteredEncoders.Values)
          {
            dgvEncoder.Rows.Add(encoderDataRecord.DataGridViewRow);
          }
          dgvEncoder.Refresh();
        }
      }

      // This is reached for the resolver and no-feedback choices too, so the Next button follows
      // every radio change.
      UpdateMotorFeedbackButtons();
    }

    /// <summary>
    /// TextBox "tbType" content changed handler.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void tbType_TextChanged(object sender, EventArgs e)
    {
      // The visibility guard matches RefreshEncoderListAndUpdateButtons, so typing during setup
      // does nothing.
      if (!panelStepMotorFeedbackSystem.Visible)
      {
        return;
      }

      RefreshEncoderListAndUpdateButtons();
    }

    /// <summary>
    /// ComboBox "comboBoxEncoderTerminal" selected index changed handler.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void comboBoxEncoderTerminal_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Before the feedback configuration exists there is nothing to record or look up.
      if (null == feedbackConfigurationData)
      {
        return;
      }

      // The chosen terminal is stored in the configuration that GetFeedbackParameterization later
      // receives.
      feedbackConfigurationData.SelectedEncoderTerminal = comboBoxEncoderTerminal.SelectedItem.ToString();

      // Only interfaces that the terminal supports and at least one loaded encoder uses are
      // offered, sorted by name. If the terminal supports A, B and C but the encoders use only B
      // and C, the list is "any", B, C.
      SortedList<string, string> encoderInterfaces = new SortedList<string, string>();
      foreach (string item in feedbackConfigurationData.EncoderTerminalsAndSupportedInterfaces[feedbackConfigurationData.SelectedEncoderTerminal])
      {
        if (allAvailableEncoderInterfaces.ContainsValue(item))
        {
          encoderInterfaces.Add(item, item);
        }
      }
      comboBoxEncoderInterface.Items.Clear();
      comboBoxEncoderInterface.Items.Add(Resource.EncoderInterfaceSelectionAny);
      foreach (var item in encoderInterfaces.Keys)
      {
        comboBoxEncoderInterface.Items.Add(item);
      }
      // The selection is reset to "any", so changing the terminal clears any interface filter
      // chosen before.
      comboBoxEncoderInterface.SelectedIndex = 0;
    }

    /// <summary>
    /// ComboBox "comboBoxEncoderInterface" selected index changed handler.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void comboBoxEncoderInterface_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (!panelStepMotorFeedbackSystem.Visible)
      {
        return;
      }

      RefreshEncoderListAndUpdateButtons();
    }

    /// <summary>
    /// TextBox "tbIncrementsPerRevolution" content changed handler.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void tbIncrementsPerRevolution_TextChanged(object sender, EventArgs e)
    {
      if (!panelStepMotorFeedbackSystem.Visible)
      {
        return;
      }

      RefreshEncoderListAndUpdateButtons();
    }

    /// <summary>
    /// CheckBox "checkBoxOnlyAbsoluteEncoders" checked changed handler.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void checkBoxOnlyAbsoluteEncoders_CheckedChanged(object sender, EventArgs e)
    {
      if (!panelStepMotorFeedbackSystem.Visible)
      {
        return;
      }

      RefreshEncoderListAndUpdateButtons();
    }

    /// <summary>
    /// DataGridView "dgvEncoder" selection changed handler.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void dgvEncoder_SelectionChanged(object sender, EventArgs e)
    {
      if (!panelStepMotorFeedbackSystem.Visible)
      {
        return;
      }

      // The detail list is cleared even when the selection becomes empty, so old details never
      // stay beside a deselected grid.
      lvEncoderDetails.Items.Clear();
      if (0 == dgvEncoder.SelectedRows.Count)
      {
        return;
      }
      Model.Encoder.IEncoderDescription encoderDescription = SelectedEncoderDescription;
      if (null == encoderDescription)
      {
        return;
      }
      foreach (DorsaVo.LXDDataItem dataItem in encoderDescription.LxdEncoder.DataItems)
      {
        // Empty values and values of "-" are left out of the details.
        if (!string.IsNullOrEmpty(dataItem.Value) && !dataItem.Value.Trim().Equals("-"))
        {
          string itemDisplayNameToShow = dataItem.Name;
          // A localized name is looked up under the item name plus "#Name" in the current culture.
          // When the lookup comes back empty, the raw item name is used.
          string localizedItemName = dataItem.EnclosingLXD.GetLocalizedStringFromDictionary(dataItem.Name + "#Name", myCurrentCulture);
          if (!string.IsNullOrEmpty(localizedItemName))
          {
            itemDisplayNameToShow = localizedItemName;
          }
          if (string.IsNullOrEmpty(dataItem.Unit))
          {
            lvEncoderDetails.Items.Add(new ListViewItem(new string[] { itemDisplayNameToShow, dataItem.Value }));
          }
          else
          {
            // A value with a unit that parses as a number is shown again in the current culture. A
            // value that does not parse is shown as stored, followed by a space and the unit.
            string formattedValue = dataItem.Value;
            double parsedValue;
            if (double.TryParse(formattedValue, NumberStyles.Float, DorsaVo.LXD.NUMERICFORMATPROVIDER, out parsedValue))
            {
              formattedValue = parsedValue.ToString(myCurrentCulture);
            }
            lvEncoderDetails.Items.Add(new ListViewItem(new string[] { itemDisplayNameToShow, formattedValue + " " + dataItem.Unit }));
          }
        }
      }
      // The description text is localized with the UI culture, whereas the item names above use
      // the current culture.
      DorsaVo.LXDNamedLocalizedElement lxdEncoderDescription = encoderDescription.LxdEncoder.GetTextItem("Description");
      lblEncoderDescription.Text = (null != lxdEncoderDescription) ? lxdEncoderDescription.GetLocalizedCDATA(myCurrentUiCulture) : string.Empty;
      // The Next button's state depends on SelectedEncoderDescription, which has just changed.
      UpdateMotorFeedbackButtons();
    }


    /// <summary>
    /// Click event handler of the button "btnMotorFeedbackSystemNext"
    /// in panel "panelStepMotorFeedbackSystem".
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Not used.</param>
    private void btnMotorFeedbackSystemNext_Click(object sender, EventArgs e)
    {
      if (radioButtonNoFeedback.Checked)
      {
        wizardReport.ReportLine(string.Format("No motor feedback system is used."));
      }
      else if (radioButtonResolver.Checked)
      {
        wizardReport.ReportLine(string.Format("Selected motor feedback system: Resolver"));
      }
      else if (radioButtonEncoder.Checked)
      {
        // The report names the encoder's type, or the generic word "Encoder" when the row has no
        // record or the type is empty.
        EncoderDataForDataGridView encoderDataRecord = dgvEncoder.SelectedRows[0].Tag as EncoderDataForDataGridView;
        if (null != encoderDataRecord && !string.IsNullOrEmpty(encoderDataRecord.Type))
        {
          wizardReport.ReportLine(string.Format("Selected motor feedback system: {0}", encoderDataRecord.Type));
        }
        else
        {
          wizardReport.ReportLine(string.Format("Selected motor feedback system: Encoder"));
        }
      }

      // Get the feedback parameterization
      c6ParameterDataResultingFromFeedbackSystem = null;
      // Both outputs are reset before each request, so going back and pressing Next again does not
      // keep values from an earlier run.
      feedbackParameterData = new SortedDictionary<ParameterId, IResult<string, IParameterValue>>();
      // SelectedEncoderDescription is null unless an encoder row is selected. The configuration
      // passed along carries the selected feedback type and terminal.
      IResult<IDictionary<ParameterId, IResult<object, IParameterValue>>> result = 
        feedbackCommissioningService.GetFeedbackParameterization(myDevice, 0, selectedMotorDescription, SelectedEncoderDescription,
                                                                 feedbackConfigurationData);
      // Only entries are kept that have a result, no error, a non-null valid value and a CodeId
      // key; all others are dropped without a log entry.
      foreach (var parameterData in result.ResultObject)
      {
        if ((null != parameterData.Value) && !parameterData.Value.HasError && (null != parameterData.Value.ResultObject))
        {
          IParameterValue parameterValue = parameterData.Value.ResultObject;
          if (parameterValue.IsValid)
          {
            CodeId c = parameterData.Key as CodeId;
            if (null == c)
            {
              continue;
            }
            // Code 6 entries go to a separate field instead of the table. If several arrive, the
            // last one is kept.
            if (6 == c.Code)
            {
              // Substitution parameter value of motor parameter "c6" can also be provided by the feedback system and not only by the motor
              c6ParameterDataResultingFromFeedbackSystem = parameterValue;
            }
            else
            {
              // The value is stored again with its context object turned into a string, matching
              // the string-keyed result type that feedbackParameterData holds.
              feedbackParameterData.Add(parameterData.Key,
                                        new Result<string, IParameterValue>(parameterData.Value.ContextObject.ToString(), parameterData.Value.ResultObject, parameterData.Value.ErrorObject));
            }
          }
        }
      }

      // The order is: close the report step, hide this panel, open the next report step, set the
      // active step, and only then build the preset page.
      wizardReport.FinishStep(WizardReportResult.Finished);

      panelStepMotorFeedbackSystem.Visible = false;
      wizardReport.ReportNewStep(Resource.StepTextUsePresetValues);
      ActiveStep = stepIndexUsePresetValues;
      PrepareAndShowPresetValuesStep();
    }

    /// <summary>
    /// Enable or disable encoder selection depending on the boolean parameter.
    /// </summary>
    /// <param name="enable">Enable(true) or Disable(false) encoder selection.</param>
    private void EnableEncoderSelection(bool enable)
    {
      // The filter panel and the terminal combo follow the flag together.
      this.panelFilterCriteriaEncoder.Visible = enable;
      this.comboBoxEncoderTerminal.Enabled = enable;

      // Disabling clears the motor details and the encoder grid. Enabling does not refill them, so
      // a refresh has to follow.
      if (!enable)
      {
        lvMotorDetails.Items.Clear();
        lvMotorDetails.Refresh();
        dgvEncoder.ClearSelection();
        dgvEncoder.Rows.Clear();
        dgvEncoder.Refresh();
      }
      dgvEncoder.Enabled = enable;
    }

    /// <summary>
    /// CheckedChanged event handler of radio buttons:
    /// - radioButtonNoFeedback
    /// - radioButtonResolver
    /// - radioButtonEncoder
    /// for motor feedback.
    /// </summary>
    /// <param name="sender">Reference to the radio button which changed the checked state.</param>
    /// <param name="e">Not used</param>
    private void rbSelection_CheckedChanged(object sender, EventArgs e)
    {
      // Unchecked notifications are ignored, so a switch between buttons is handled once, by the
      // button that became checked.
      RadioButton radioButton = sender as RadioButton;
      if (null == radioButton || !radioButton.Checked)
      {
        return;
      }
      if (sender == radioButtonNoFeedback)
      {
        // With no feedback, the position-control option is cleared and locked. Resolver and
        // encoder enable it and tick it.
        cbUseMotorFeedbackForPositionControl.Checked = false;
        cbUseMotorFeedbackForPositionControl.Enabled = false;
        EnableEncoderSelection(false);
        feedbackConfigurationData.SelectedFeedbackType = Model.Encoder.FeedbackType.None;
      }
      else if (sender == radioButtonResolver)
      {
        cbUseMotorFeedbackForPositionControl.Enabled = true;
        cbUseMotorFeedbackForPositionControl.Checked = true;
        EnableEncoderSelection(false);
        feedbackConfigurationData.SelectedFeedbackType = Model.Encoder.FeedbackType.Resolver;
      }
      else if (sender == radioButtonEncoder)
      {
        cbUseMotorFeedbackForPositionControl.Enabled = true;
        cbUseMotorFeedbackForPositionControl.Checked = true;
        EnableEncoderSelection(true);
        feedbackConfigurationData.SelectedFeedbackType = Model.Encoder.FeedbackType.Encoder;
      }

      // The feedback type is recorded even while the step is hidden, but the list refresh waits
      // until the panel is visible.
      if (!panelStepMotorFeedbackSystem.Visible)
      {
        return;
      }

      RefreshEncoderListAndUpdateButtons();
    }

    /// <summary>
    /// Update the enabled state of all motor feedback buttons.
    /// </summary>
    private void UpdateMotorFeedbackButtons()
    {
      // Next is allowed for resolver or no feedback, or for the encoder choice once a row with an
      // encoder record is selected.
      btnMotorFeedbackSystemNext.Enabled = (null != SelectedEncoderDescription) || radioButtonResolver.Checked || radioButtonNoFeedback.Checked;
    }


    /// <summary>
    /// Prepare and show the preset values step.
    /// </summary>
    private void PrepareAndShowPresetValuesStep()
    {
      // With neither a motor value nor a feedback value for code 6, the label is blanked and its
      // check box is unticked and disabled.
      if ((null == c6ParameterDataResultingFromMotor) && (null == c6ParameterDataResultingFromFeedbackSystem))
      {
        lblPresetValueC6.Text = string.Empty;
        lblPresetValueC6.Enabled = false;
        cbxUsePresetValueC6.Enabled = false;
        cbxUsePresetValueC6.Checked = false;
      }
      else
      {
        lblPresetValueC6.Enabled = true;
        cbxUsePresetValueC6.Enabled = true;
        cbxUsePresetValueC6.Checked = true;

        // The value from the feedback system takes precedence over the motor value, both for the
        // text and for the Tag.
        if (null != c6ParameterDataResultingFromFeedbackSystem)
        {
          lblPresetValueC6.Text = c6ParameterDataResultingFromFeedbackSystem.GetFormattedValueText();
          lblPresetValueC6.Tag = c6ParameterDataResultingFromFeedbackSystem;
        }
        else if (null != c6ParameterDataResultingFromMotor)
        {
          lblPresetValueC6.Text = c6ParameterDataResultingFromMotor.GetFormattedValueText();
          lblPresetValueC6.Tag = c6ParameterDataResultingFromMotor;
        }

        // If substitution parameters values are different indicate this by a hint 
        if (null != c6ParameterDataResultingFromMotor && null != c6ParameterDataResultingFromFeedbackSystem && 0 != c6ParameterDataResultingFromMotor.Compare(c6ParameterDataResultingFromFeedbackSystem))
        {
          // The change hint appears only when both sources exist and Compare reports that they
          // differ.
          ShowC6Change(true);
        }
        else
        {
          ShowC6Change(false);
        }
      }

      // The motor parameter check box is always enabled and ticked on entering this step.
      cbxUsePresetValuesMotorParameter.Enabled = true;
      cbxUsePresetValuesMotorParameter.Checked = true;

      // The thermal sensor revision runs only when the service exists and settings are available.
      // Its result replaces motorParameterData before the rows below are built, so the grid shows
      // the revised values.
      if (null != motorThermalSensorCommissioningService)
      {
        // Revise the thermal sensor presets after the feedback system has been defined.
        Model.Motor.ThermalSensorSettings thermalSensorSettings = GetThermalSensorSettings();
        if (null != thermalSensorSettings)
        {
          motorParameterData = motorThermalSensorCommissioningService.ReviseThermalSensorParameterization(myDevice, 0, thermalSensorSettings, motorParameterData);
        }
      }

      // Rows are built only for CodeId keys, with columns for code, subcode, display name,
      // formatted value and unit (empty when the unit is missing). The Tag keeps the parameter
      // value for later use.
      foreach (var parameterData in motorParameterData)
      {
        IParameterValue parameterValue = parameterData.Value.ResultObject;
        CodeId c = parameterData.Key as CodeId;
        if (null != c)
        {
          DataGridViewRow dataGridViewRow = new DataGridViewRow();
          dataGridViewRow.Height = 18;
          dataGridViewRow.CreateCells(dgvMotorParameters,
                                       c.Code,
                                       c.SubCode,
                                       parameterValue.Parameter.DisplayName,
                                       parameterValue.GetFormattedValueText(),
                                       string.IsNullOrEmpty(parameterValue.Parameter.Unit) ? string.Empty : parameterValue.Parameter.Unit);
          dataGridViewRow.Tag = parameterData.Value.ResultObject;
          dgvMotorParameters.Rows.Add(dataGridViewRow);
        }
      }

      if (feedbackSupported)
      {
        IDescriptionManager inverterDescriptionManager = Lanrovel.Engineering.SystemManager.GetService<IDescriptionManager>();
        if (null != inverterDescriptionManager)
        {
          Model.Device.IDeviceDescription deviceDescription = inverterDescriptionManager.GetDescription(myDevice);
          if ((null != deviceDescription) && (null != deviceDescription.Identity) && (null != deviceDescription.Identity.EncodedType))
          {
            // E94AxHE or old E84DxHx device is used
            if (deviceDescription.Identity.EncodedType.StartsWith("E94") || deviceDescription.Identity.EncodedType.StartsWith("E84"))
            {
              // Move operation zero load codes to feedback settings for this devices
              List<ParameterId> operationZeroParameterToRemove = new List<ParameterId>();
              // Matching keys are collected first and removed afterwards, because standard .NET
              // collections throw when changed during enumeration.
              foreach (var item in plantParameterData)
              {
                CodeId c = item.Key as CodeId;
                if (null != c)
                {
                  if (497 == c.Code)
                  {
                    // If feedbackParameterData already holds the same key, Add throws.
                    feedbackParameterData.Add(item.Key, item.Value);
                    operationZeroParameterToRemove.Add(item.Key);
                  }
                }
              }
              foreach (var itemKey in operationZeroParameterToRemove)
              {
                plantParameterData.Remove(itemKey);
              }
            }
          }
        }
      }

      // Config values for feedback parameters are available
      if (feedbackSupported)
      {
        // With no feedback values, the "no feedback parameter" panel replaces the grid.
        if (0 == feedbackParameterData.Count)
        {
          panelFeedbackParameter.Visible = false;
          panelNoFeedbackParameter.Visible = true;
        }
        else
        {
          panelFeedbackParameter.Visible = true;
          panelNoFeedbackParameter.Visible = false;
          cbxUsePresetValuesFeedbackParameter.Visible = true;
          cbxUsePresetValuesFeedbackParameter.Checked = true;

          foreach (var parameterData in feedbackParameterData)
          {
            IParameterValue parameterValue = parameterData.Value.ResultObject;
            CodeId c = parameterData.Key as CodeId;
            if (null != c)
            {
              DataGridViewRow dataGridViewRow = new DataGridViewRow();
              dataGridViewRow.Height = 18;
              dataGridViewRow.CreateCells(dgvFeedbackParameters,
                                           c.Code,
                                           c.SubCode,
                                           parameterValue.Parameter.DisplayName,
                                           parameterValue.GetFormattedValueText(),
                                           string.IsNullOrEmpty(parameterValue.Parameter.Unit) ? string.Empty : parameterValue.Parameter.Unit);
              dataGridViewRow.Tag = parameterData.Value.ResultObject;
              dgvFeedbackParameters.Rows.Add(dataGridViewRow);
            }
          }
        }
        // The grid height is fitted to the panel with a 4 pixel margin. For example, a panel 300
        // high with the grid top at 40 gives a height of 256.
        dgvFeedbackParameters.Size = new Size(dgvFeedbackParameters.Width, panelFeedbackParameter.Height - dgvFeedbackParameters.Top - 4);
      }
      else
      {
        // Hide tab page for feedback parameters
        tcPresetValues.TabPages.Remove(tpFeedbackParameters);
      }

      // Config values for plant dependent parameters are available
      if (0 == plantParameterData.Count && null == c11ParameterDataResultingFromMotor)
      {
        // The plant panel is shown when there is plant data or a code 11 value from the motor.
        panelOperationZeroLoadParameter.Visible = false;
        panelNoOperationZeroLoadParameter.Visible = true;
      }
      else
      {
        panelOperationZeroLoadParameter.Visible = true;
        panelNoOperationZeroLoadParameter.Visible = false;
        if (null != c11ParameterDataResultingFromMotor)
        {
          // The unit is appended after a space only when it is non-empty.
          if (string.IsNullOrEmpty(c11ParameterDataResultingFromMotor.Parameter.Unit))
          {
            lblPresetValueC11.Text = c11ParameterDataResultingFromMotor.GetFormattedValueText();
          }
          else
          {
            lblPresetValueC11.Text = c11ParameterDataResultingFromMotor.GetFormattedValueText() + " " + c11ParameterDataResultingFromMotor.Parameter.Unit;
          }
          lblPresetValueC11.Tag = c11ParameterDataResultingFromMotor;
          lblPresetValueC11.Enabled = true;
          cbxUsePresetValueC11.Enabled = true;
          cbxUsePresetValueC11.Checked = true;
        }
        else
        {
          lblPresetValueC11.Text = string.Empty;
          lblPresetValueC11.Enabled = false;
          cbxUsePresetValueC11.Enabled = false;
          cbxUsePresetValueC11.Checked = false;
        }
        // The plant rows are built like the motor rows, except that the unit is passed through
        // unchanged.
        cbxUsePresetValuesPlantParameter.Enabled = true;
        cbxUsePresetValuesPlantParameter.Checked = true;
        foreach (var parameterData in plantParameterData)
        {
          IParameterValue parameterValue = parameterData.Value.ResultObject;
          CodeId c = parameterData.Key as CodeId;
          if (null != c)
          {
            DataGridViewRow dataGridViewRow = new DataGridViewRow();
            dataGridViewRow.Height = 18;
            dataGridViewRow.CreateCells(dgvPlantParameters,
                                         c.Code,
                                         c.SubCode,
                                         parameterValue.Parameter.DisplayName,
                                         parameterValue.GetFormattedValueText(),
                                         parameterValue.Parameter.Unit);
            dataGridViewRow.Tag = parameterData.Value.ResultObject;
            dgvPlantParameters.Rows.Add(dataGridViewRow);
          }
        }
        // The plant grid is sized the same way as the feedback grid: panel height minus grid top
        // minus 4.
        dgvPlantParameters.Size = new Size(dgvPlantParameters.Width, panelOperationZeroLoadParameter.Height - dgvPlantParameters.Top - 4);
      }

      // The check boxes above were ticked before their grids and values were filled in.
      RefreshNextButtonOnPresetValuesPanel();
      // The panel is shown last, after every grid and label has been filled.
      panelStepPresetValues.Visible = true;
    }

    #endregion
  }
}
