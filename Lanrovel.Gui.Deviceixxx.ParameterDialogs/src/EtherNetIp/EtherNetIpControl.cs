/*
 * Builds the EtherNet/IP parameter page at runtime on top of its designer layout: Initialize fills
 * the page, and OnShow and OnHide start and stop its background work. Initialize adds a
 * custom-words control into its container panel, collapses the expandable panels, fills the
 * direction labels from device parameters and loads the mapping table. The alarm-suppression panel
 * is kept only when the device has both the alarm parameter and a non-empty error list. While the
 * page is visible, the PDO combo box is disabled during each mapping-table reload, and the
 * custom-words monitor runs only while its panel is expanded.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.EtherNetIp
{
    public partial class EtherNetIpControl : ParameterDialogBase
    {
        private FieldbusCustomWordsControl fieldbusCustomWordsControl;
        /// <summary>
        /// Stays false until Initialize finishes, so that setting the combo box index during setup
        /// does not remap the table.
        /// </summary>
        private bool initialized;

        public EtherNetIpControl()
        {
            InitializeComponent();
        }
        
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            // Initialize fieldbus custom words
            fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
            // base.Initialize runs first, and this call gets the ParameterDialogContainer property
            // rather than the container argument.
            fieldbusCustomWordsControl.Initialize(device, ParameterDialogContainer);

            panelContainerFieldbusCustomWords.Controls.Add(fieldbusCustomWordsControl);
            fieldbusCustomWordsControl.Dock = DockStyle.Top;

            expandablePanelFaultReaction.IsExpanded = false;
            expandablePanelFieldbusDataMapping.IsExpanded = false;
            expandablePanelFieldbusCustomWords.IsExpanded = false;

            // This raises SelectedIndexChanged while initialized is still false, so the handler
            // returns and the table keeps the mapping set further down.
            cbxSelectedPdo.SelectedIndex = 0;

            // The first three names end in ", " so that the four labels read as one
            // comma-separated list.
            lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 6)) + ", ";
            lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 7)) + ", ";
            lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 8)) + ", ";
            lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 9));

            fieldbusMappingTableControl.Initialize(device, new IndexId(9440, 0), 16, 256);
            fieldbusMappingTableControl.RefreshData();

			InitializeAlarmSuppressionPanel(device);

			initialized = true;
        }

	    /// <summary>
	    /// Shows the panel collapsed and fills it when the parameter exists and the error list has
	    /// at least one entry; in every other case, including a null list, it hides the panel.
	    /// </summary>
	    private void InitializeAlarmSuppressionPanel(IDevice device)
	    {
		    var alarmDictionaryParameter = SystemManager.GetService<IParameterManager>().GetParameter(device, new IndexId(10332, 1));
			var errorList = (new ErrorListRetriever(device)).GetErrorList();
		    var ifErrorListExists = errorList != null && errorList.Any();

			if (alarmDictionaryParameter != null && ifErrorListExists)
			{
				expandablePanelAlarmSuppression.IsExpanded = false;
				AlarmSuppressionControl.Initialize(device, errorList);
				return;
			}

			expandablePanelAlarmSuppression.Hide();
		}

        /// <summary>
        /// The reload handlers are attached here and detached in OnHide, so each show/hide cycle
        /// leaves exactly one subscription.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();

            if (fieldbusMappingTableControl != null)
            {
                fieldbusMappingTableControl.ReloadDataStart += fieldbusMappingTableControl_ReloadDataStart;
                fieldbusMappingTableControl.ReloadDataFinished += fieldbusMappingTableControl_ReloadDataFinished;

                fieldbusMappingTableControl.OnShow();
            }

            // Brings the monitor in line with the panel state the user left it in.
            if (expandablePanelFieldbusCustomWords.IsExpanded)
            {
                fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
            }
            else
            {
                fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
            }
        }
        
        public override void OnHide()
        {
            // The monitor is stopped whatever the panel state, so nothing is polled while the page
            // is hidden.
            fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();

            if (fieldbusMappingTableControl != null)
            {
                fieldbusMappingTableControl.ReloadDataStart -= fieldbusMappingTableControl_ReloadDataStart;
                fieldbusMappingTableControl.ReloadDataFinished -= fieldbusMappingTableControl_ReloadDataFinished;

                fieldbusMappingTableControl.OnHide();
            }

            base.OnHide();
        }

        void fieldbusMappingTableControl_ReloadDataFinished(object sender, EventArgs eventArgs)
        {
            cbxSelectedPdo.Enabled = true;
        }

        /// <summary>
        /// Blocks a new assembly choice until the running reload raises ReloadDataFinished.
        /// </summary>
        void fieldbusMappingTableControl_ReloadDataStart(object sender, EventArgs eventArgs)
        {
            cbxSelectedPdo.Enabled = false;
        }

        /// <summary>
        /// Polls custom-word values only while their panel is open.
        /// </summary>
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

            // Each branch points the table at another mapping parameter and PDO type and then
            // reloads it; any other item text leaves the table unchanged.
            if (cbxSelectedPdo.SelectedItem.ToString().Equals("Assembly 110"))
            {
                fieldbusMappingTableControl.MappingParameter = new IndexId(9440, 0);
                fieldbusMappingTableControl.AppliedPdoType = PdoType.AssemblyStandard;
                fieldbusMappingTableControl.RefreshData();
            }
            else if (cbxSelectedPdo.SelectedItem.ToString().Equals("Assembly 111"))
            {
                fieldbusMappingTableControl.MappingParameter = new IndexId(9441, 0);
                fieldbusMappingTableControl.AppliedPdoType = PdoType.AssemblyExtended;
                fieldbusMappingTableControl.RefreshData();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                // Cleared after disposal so the null checks in OnShow and OnHide skip it.
                if (fieldbusMappingTableControl != null)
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
