/*
 * Adds runtime behavior to the designer-built Profibus dialog. Initialize fills in the
 * device-dependent parts: the custom words control, the conditional DIP switch panel, the
 * direction labels, the mapping table and alarm suppression. The show, hide and expand handlers
 * start or stop the parameter monitors so that each one runs only while its section is expanded
 * and the dialog is shown. Initialize must run before OnShow or OnHide, because both use
 * fieldbusCustomWordsControl, which is created there.
 */
#region Usings

using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

#endregion

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Profibus
{
    /// <summary>
    ///     Control of the parameter dialog 'Profibus'.
    /// </summary>
    public partial class ProfibusControl : ParameterDialogBase
    {
        #region Fields

        /// <summary>
        /// Created in Initialize rather than by the designer and placed in
        /// panelContainerFieldbusCustomWords; OnShow, OnHide and the expand handler use its
        /// ParameterMonitorComponent.
        /// </summary>
        private FieldbusCustomWordsControl fieldbusCustomWordsControl;
        /// <summary>
        /// Set only as the last step of Initialize; while false, the PDO combo box handler ignores
        /// changes, including the selection made during Initialize and every change if Initialize
        /// returned early.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Looked up in Initialize to decide whether the panel holding the DIP switch control and
        /// the I2343:0 editor is shown.
        /// </summary>
        private static readonly IndexId ParameterId2343Sub0 = new IndexId(0x2343, 0);

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProfibusControl" /> class.
        /// </summary>
        public ProfibusControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden default methods

        /// <summary>
        ///     Initializes the specified device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="description">The description.</param>
        /// <param name="container">The container.</param>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // The fault-reaction controls are bound to this separate monitor instead of the base
            // parameterMonitorComponent, so it needs the device here; it is started only when its
            // panel is expanded.
            parameterMonitorComponentFaultReaction.Initialize(device);
            fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
            fieldbusCustomWordsControl.Initialize(device, ParameterDialogContainer);
            panelContainerFieldbusCustomWords.Controls.Add(fieldbusCustomWordsControl);
            fieldbusCustomWordsControl.Dock = DockStyle.Top;

            // The sections start collapsed, so OnShow keeps the fault-reaction and custom-words
            // monitors stopped until the user expands them.
            expandablePanelFaultReaction.IsExpanded = false;
            expandablePanelFieldbusDataMapping.IsExpanded = false;
            expandablePanelFieldbusCustomWords.IsExpanded = false;

            pictureBoxInfo0x2341Sub1.Image = Lanrovel.Common.Resources.Icons_16x16.ic_info_16x16;

            var parameterManager = SystemManager.GetService<IParameterManager>();
            // Without the parameter manager the remaining steps are skipped: no panel visibility,
            // PDO selection, labels, mapping table or alarm suppression setup, and initialized
            // stays false.
            if (parameterManager == null)
            {
                return;
            }
            var parameter2343Sub0 = parameterManager.GetParameter(device, ParameterId2343Sub0);
            panelDependent_2343_000.Visible = parameter2343Sub0 != null;

            // Any SelectedIndexChanged raised here returns early because initialized is still
            // false; the table is set up explicitly below instead.
            cbxSelectedPdo.SelectedIndex = 0;

            //label for starting and running
            lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device,
                                         new IndexId(0x2661, 6)) + ", ";
            lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device,
                                          new IndexId(0x2661, 7)) + ", ";
            lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device,
                                       new IndexId(0x2661, 8)) + ", ";
            // The last of the four names gets no trailing ", " since it ends the list.
            lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device,
                                        new IndexId(0x2661, 9));
            
            // Starts with mapping parameter 0x24E0:0, the same one the combo box handler applies
            // for "RPDO1".
            fieldbusMappingTableControl.Initialize(device,
                            new IndexId(0x24E0, 0), 16, 256);

            // Overrides the designer value ShowEdit = true before the first load by RefreshData.
            fieldbusMappingTableControl.ShowEdit = false;
            fieldbusMappingTableControl.RefreshData();
            InitializeAlarmSuppressionPanel(device);
            initialized = true;
        }

        /// <summary>
        /// The panel is kept, collapsed, only when the device has parameter 0x2868:1 and the
        /// retriever returns a non-empty error list; a null or empty list hides it. Called only
        /// after Initialize has already checked that the parameter manager is not null.
        /// </summary>
        private void InitializeAlarmSuppressionPanel(IDevice device)
        {
            var alarmSuppressionSettingsParameter = SystemManager.GetService<IParameterManager>().
                                                                  GetParameter(device, new IndexId(0x2868, 1));
            
            var retriever = new ErrorListRetriever(device);
            var errorList = retriever.GetErrorList();
            var errorListIsGiven  = errorList != null && errorList.Any();

            if (alarmSuppressionSettingsParameter != null && errorListIsGiven)
            {
                expandablePanelAlarmSuppression.IsExpanded = false;
                AlarmSuppressionControl.Initialize(device, errorList);
            } else
            {
                expandablePanelAlarmSuppression.Hide();
            }
        }

        private void FieldbusMappingTableControlOnReloadDataFinished(object sender, EventArgs eventArgs)
        {
            // Re-enables PDO selection once the reload that disabled it has finished.
            cbxSelectedPdo.Enabled = true;
        }

        private void FieldbusMappingTableControlOnReloadDataStart(object sender, EventArgs eventArgs)
        {
            // Blocks switching the PDO while the table is reloading.
            cbxSelectedPdo.Enabled = false;
        }

        /// <summary>
        ///     Called when the dialog is shown.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            if (fieldbusMappingTableControl != null)
            {
                // Subscribed here and removed in OnHide, so the handlers are attached only while
                // the dialog is shown; unpaired show and hide calls would attach them more than
                // once.
                fieldbusMappingTableControl.ReloadDataStart += FieldbusMappingTableControlOnReloadDataStart;
                fieldbusMappingTableControl.ReloadDataFinished += FieldbusMappingTableControlOnReloadDataFinished;
                fieldbusMappingTableControl.OnShow();
            }

            // Each monitor's state follows the current expansion of its panel, as the
            // ExpandedChanged handlers do while the dialog is shown.
            if (expandablePanelFaultReaction.IsExpanded)
            {
                parameterMonitorComponentFaultReaction.Start();
            }
            else
            {
                parameterMonitorComponentFaultReaction.Stop();
            }
            if (expandablePanelFieldbusCustomWords.IsExpanded)
            {
                fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        /// <summary>
        ///     Called when the dialog is hidden.
        /// </summary>
        public override void OnHide()
        {
            base.OnHide();
            if (fieldbusMappingTableControl != null)
            {
                fieldbusMappingTableControl.ReloadDataStart -= FieldbusMappingTableControlOnReloadDataStart;
                fieldbusMappingTableControl.ReloadDataFinished -= FieldbusMappingTableControlOnReloadDataFinished;
                fieldbusMappingTableControl.OnHide();
            }
            // Both monitors stop regardless of expansion; the next OnShow restarts them according
            // to the panel states.
            parameterMonitorComponentFaultReaction.Stop();
            fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
        }

        #endregion

        #region Event handling

        /// <summary>
        /// Handles the ExpandedChanged event of the expandablePanelFaultReaction control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandablePanelFaultReaction_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelFaultReaction.IsExpanded)
            {
                parameterMonitorComponentFaultReaction.Start();
            }
            else
            {
                parameterMonitorComponentFaultReaction.Stop();
            }
        }

        private void expandablePanelFieldbusCustomWords_ExpandedChanged(object sender, EventArgs e)
        {
            if (expandablePanelFieldbusCustomWords.IsExpanded)
            {
                fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }

        private void cbxSelectedPdo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!initialized)
            {
                return;
            }
            // Selection is matched by the item text; any text other than "RPDO1" or "TPDO1" leaves
            // the table unchanged. Each branch sets the mapping parameter (0x24E0:0 or 0x24E1:0)
            // and the PDO type before RefreshData reloads.
            if (cbxSelectedPdo.SelectedItem.ToString() == "RPDO1")
            {
                fieldbusMappingTableControl.MappingParameter = new IndexId(0x24E0, 0);
                fieldbusMappingTableControl.AppliedPdoType = PdoType.Rpdo1;
                fieldbusMappingTableControl.RefreshData();
            }
            else if (cbxSelectedPdo.SelectedItem.ToString() == "TPDO1")
            {
                fieldbusMappingTableControl.MappingParameter = new IndexId(0x24E1, 0);
                fieldbusMappingTableControl.AppliedPdoType = PdoType.Tpdo1;
                fieldbusMappingTableControl.RefreshData();
            }

        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                // The mapping table is disposed explicitly and set to null, so the null checks in
                // OnShow and OnHide skip it afterwards.
                if(fieldbusMappingTableControl != null)
                {
                    fieldbusMappingTableControl.Dispose();
                    fieldbusMappingTableControl = null;
                }

                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
