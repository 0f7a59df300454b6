#region Usings

using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion Usings

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.IoLink
{
    /// <summary>
    /// Class represents a parametrizing dialog
    /// </summary>
    public partial class IoLinkControl : ParameterDialogBase
    {
        /// <summary>
        ///  FieldbusCustomWordsControl
        /// </summary>
        private FieldbusCustomWordsControl _fieldbusCustomWordsControl;

        /// <summary>
        /// Flag wheater control is initialized
        /// </summary>
        private bool initialized;

        /// <summary>
        ///  For translation only
        /// </summary>
        public IoLinkControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the control with a device and a parameter dialog description.
        /// </summary>
        /// <param name="device">device with which the control is initialized</param>
        /// <param name="description">description with which the control is initialized</param>
        /// <param name="container">dialog container of the control</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);
            _fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
            // Must follow base.Initialize, which provides ParameterDialogContainer for the custom
            // words control.
            _fieldbusCustomWordsControl.Initialize(device, ParameterDialogContainer);
            panelContainerFieldbusCustomWords.Controls.Add(_fieldbusCustomWordsControl);
            _fieldbusCustomWordsControl.Dock = System.Windows.Forms.DockStyle.Top;
            // Both panels start collapsed, so custom word monitoring is stopped when the tab is
            // first shown.
            expandablePanelFieldbusDataMapping.IsExpanded = false;
            expandablePanelFieldbusCustomWords.IsExpanded = false;

            //Set Default Pdo RPDO
            cbxSelectedPdo.SelectedIndex = 0;

            // The first three labels end with ", " and the last one does not, so together the four
            // names read as a single comma-separated list.
            lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 6)) + ", ";
            lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 7)) + ", ";
            lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 8)) + ", ";
            lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 9));

            //Initialize FieldbusMappingTableControl with current selected pdo as default
            fieldbusMappingTableControl.Initialize(device, new IndexId(9440, 0), 12, 96);

            //Update Table with current Data
            fieldbusMappingTableControl.RefreshData();

            InitializeAlarmSuppressionPanel(device);

            // Set last so that selection changes made during initialization, including the default
            // PDO, are ignored by the selection handler.
            initialized = true;
        }

        /// <summary>
        /// Initialize the AlarmSuppressionPanel
        /// </summary>
        private void InitializeAlarmSuppressionPanel(IDevice device)
        {
            IParameter alarmChannelParameter = SystemManager.GetService<IParameterManager>().GetParameter(device, (ParameterId)new IndexId(10332, 1));
            IEnumerable<DorsaVo.LXDError> errorList = new ErrorListRetriever(device).GetErrorList();
            // A null or empty error list counts as not supported, just like a missing alarm
            // channel parameter.
            bool isErrorListValid = errorList != null && errorList.Any();
            if (alarmChannelParameter != null && isErrorListValid)
            {
                expandablePanelAlarmSuppression.IsExpanded = false;
                AlarmSuppressionControl.Initialize(device, errorList);
            }
            else
            {
                // The alarm suppression panel is hidden when the device lacks the channel
                // parameter or has no error list, and AlarmSuppressionControl is then never
                // initialized.
                expandablePanelAlarmSuppression.Hide();
            }
        }

        /// <summary>
        /// Called when parametrizing is opened as dialog tab.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();

            if (fieldbusMappingTableControl != null)
            {
                // Subscribed on show and removed again in OnHide, so each show/hide pair leaves
                // exactly one handler attached. Subscribing twice without a hide would run each
                // handler twice per reload.
                fieldbusMappingTableControl.ReloadDataStart += fieldbusMappingTableControl_ReloadDataStart;
                fieldbusMappingTableControl.ReloadDataFinished += fieldbusMappingTableControl_ReloadDataFinished;
                fieldbusMappingTableControl.OnShow();
            }
            // Monitoring only runs while the custom words panel is expanded, so reopening the tab
            // must restore the state that panel had when the tab was hidden.
            if (expandablePanelFieldbusCustomWords.IsExpanded)
            {
                _fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                _fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        /// <summary>
        /// Called when parametrizing dialog is hidden.
        /// </summary>
        public override void OnHide()
        {
            // Stopped before base.OnHide so no monitor updates reach the custom words control
            // after the tab has been hidden.
            _fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();

            if (fieldbusMappingTableControl != null)
            {
                fieldbusMappingTableControl.ReloadDataStart -= fieldbusMappingTableControl_ReloadDataStart;
                fieldbusMappingTableControl.ReloadDataFinished -= fieldbusMappingTableControl_ReloadDataFinished;
                fieldbusMappingTableControl.OnHide();
            }

            base.OnHide();
        }

        /// <summary>
        /// Handle ReloadDataFinished of FieldbusMappingTableControl
        /// </summary>
        /// <param name="sender">sender, normally FieldbusMappingTableControl </param>
        /// <param name="eventArgs">Event args</param>
        private void fieldbusMappingTableControl_ReloadDataFinished(object sender, EventArgs eventArgs)
        {
            //Enable Combobox again
            cbxSelectedPdo.Enabled = true;
        }

        /// <summary>
        /// Handle RealoadDataStart of FieldbuMappingTableControl
        /// </summary>
        /// <param name="sender">sender, normally FieldbusMappingTableControl</param>
        /// <param name="eventArgs">Event args</param>
        private void fieldbusMappingTableControl_ReloadDataStart(object sender, EventArgs eventArgs)
        {
            //Disable Combobox until Data reloading has finished
            cbxSelectedPdo.Enabled = false;
        }

        /// <summary>
        /// Handle ExpandedChanged of ExpandablePanelFieldbusCustomWords
        /// </summary>
        /// <param name="sender">Sender, normally ExpandablePanelFieldbusCustomWords</param>
        /// <param name="e">Event args</param>
        private void expandablePanelFieldbusCustomWords_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelFieldbusCustomWords.IsExpanded)
            {
                _fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                _fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        /// <summary>
        /// Changes Table to selected ComboBox item (RxPDO / TxPDO)
        /// </summary>
        /// <param name="sender">Sender, should be ComboBox</param>
        /// <param name="e">Event args</param>
        private void cbxSelectedPdo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex in Initialize fires this handler before the table is
            // initialized; the flag keeps it from switching the mapping parameter at that point.
            if (!initialized)
            {
                return;
            }

            // Matches the item text exactly, so the combo box items must read "RPDO" and "TPDO";
            // any other text leaves the table unchanged. SelectedItem is dereferenced without a
            // check, so this relies on an item always being selected.
            if (cbxSelectedPdo.SelectedItem.ToString() == "RPDO")
            {
                fieldbusMappingTableControl.MappingParameter = new IndexId(9440, 0);
                fieldbusMappingTableControl.AppliedPdoType = PdoType.Rpdo;
                fieldbusMappingTableControl.RefreshData();
            }
            else if (cbxSelectedPdo.SelectedItem.ToString() == "TPDO")
            {
                fieldbusMappingTableControl.MappingParameter = new IndexId(9441, 0);
                fieldbusMappingTableControl.AppliedPdoType = PdoType.Tpdo;
                fieldbusMappingTableControl.RefreshData();
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="T:System.ComponentModel.Component"/>.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The mapping table is disposed only when components is not null; otherwise it is left
            // for base.Dispose to handle through the Controls collection.
            if (disposing && (this.components != null))
            {
                if (fieldbusMappingTableControl != null)
                {
                    this.fieldbusMappingTableControl.Dispose();
                    this.fieldbusMappingTableControl = null;
                }
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
