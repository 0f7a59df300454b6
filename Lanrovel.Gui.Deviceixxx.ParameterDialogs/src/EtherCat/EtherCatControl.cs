/*
 * Builds the EtherCAT parameter page. InitializeComponent lays out parameter controls that all
 * share parameterMonitorComponent. Initialize then adds the custom words control, collapses the
 * expandable panels, fills the four motion labels, points the mapping table at 0x24E0 and decides
 * whether alarm suppression is shown. OnShow and OnHide attach and detach the table's reload
 * handlers and start or stop the custom words monitor. Once initialized is true, the PDO combo box
 * switches the table between the 0x24E0/RPDO1 and 0x24E1/TPDO1 mappings.
 */
namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.EtherCat
{
	using Lanrovel.Common.Resources;
	using Lanrovel.Engineering;
	using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
	using Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords;
	using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox;
	using Lanrovel.Gui.ParameterDialogs;
	using Lanrovel.Gui.ParameterToolbox;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.Services.Parameter;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Linq;
	using System.Windows.Forms;

	/// <summary>
	/// The parameter dialog for the EtherCAT.
	/// </summary>
	public class EtherCatControl : ParameterDialogBase
	{
		#region Fields
		/// <summary>
		/// Created in Initialize, so it is null before that. OnShow, OnHide and the ExpandedChanged
		/// handler use it without a null check, so Initialize must run before any of them.
		/// </summary>
		private FieldbusCustomWordsControl fieldbusCustomWordsControl;
		/// <summary>
		/// Stays false until Initialize has finished, so that setting the PDO selection during
		/// setup does not rebuild the mapping table before it has been initialized.
		/// </summary>
		private bool initialized;
		#endregion

		#region Constructors
		/// <summary>
		/// Only the designer layout is built here. Everything that needs a device waits for
		/// Initialize.
		/// </summary>
		public EtherCatControl()
		{
			this.InitializeComponent();
		}
		#endregion

		#region ParameterDialogBase implementation
		/// <summary>
		/// Perform the tasks that are required to initialize this instance
		/// </summary>
		///
		/// <param name="device">
		/// the device associated with the parameter dialog.
		/// </param>
		/// <param name="description">
		/// a description that allows for displaying a header above the BrowserView.
		/// </param>
		/// <param name="container">
		/// the container both controls can access parameters from.
		/// </param>
		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			// This must run first, because ParameterDialogContainer, which is passed to the custom
			// words control below, is set by the base class.
			base.Initialize(device, description, container);
			// The tooltip for this icon comes from resources in InitializeComponent. Only the
			// image is assigned here.
			this.pictureBoxInfo0x2361Sub4.Image = Icons_16x16.ic_info_16x16;

			// The custom words control is created here, not in the designer code, because it needs
			// the device and the container to initialize.
			this.fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
			// The control is initialized before it is added and docked, so it is fully set up by
			// the time it joins the panel.
			this.fieldbusCustomWordsControl.Initialize(device, this.ParameterDialogContainer);
			this.panelContainerFieldbusCustomWords.Controls.Add(this.fieldbusCustomWordsControl);
			// With Dock set to Top, the control sits at the top of its container panel and takes
			// the container's width.
			this.fieldbusCustomWordsControl.Dock = DockStyle.Top;

			// The custom words panel starts collapsed, so the next OnShow stops its monitor rather
			// than starting it. The alarm suppression panel is collapsed or hidden separately in
			// InitializeAlarmSuppressionPanel.
			this.expandablePanelFaultReaction.IsExpanded = false;
			this.expandablePanelFieldbusDataMapping.IsExpanded = false;
			this.expandablePanelFieldbusCustomWords.IsExpanded = false;

			// This raises SelectedIndexChanged, but the handler returns early while initialized is
			// false. Index 0 matches the RPDO1 mapping that the table is given below.
			this.cbxSelectedPdo.SelectedIndex = 0;

			// Each label except the last gets a ", " suffix, so the four names read as one
			// comma-separated list.
			this.lblStartForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 6)) + ", ";
			this.lblStartReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 7)) + ", ";
			this.lblRunForwardCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 8)) + ", ";
			// The last label has no suffix, so the list ends without a trailing comma.
			this.lblRunReverseCCW.Text = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(0x2631, 9));

			// The table starts on the receive mapping 0x24E0, which matches PDO index 0 selected
			// above.
			this.fieldbusMappingTableControl.Initialize(device, new IndexId(0x24E0, 0), 16, 256);
			// This overrides the designer's ShowEdit = true.
			this.fieldbusMappingTableControl.ShowEdit = false;
			// If OnShow has not run yet, no reload handlers from this page are attached, so this
			// first load leaves the combo box enabled.
			this.fieldbusMappingTableControl.RefreshData();

			// This must run before initialized is set. On devices without support, it hides the
			// alarm suppression panel.
			this.InitializeAlarmSuppressionPanel(device);

			// From here on, a change to the PDO selection rebuilds the mapping table.
			this.initialized = true;
		}
		#endregion

		#region Methods


		/// <summary>
		/// Shows the alarm suppression panel only when parameter 0x285C:1 exists on the device and
		/// the error list has at least one entry. A null list counts as empty. Otherwise the panel
		/// is hidden and its control is never initialized.
		/// </summary>
		private void InitializeAlarmSuppressionPanel(IDevice device)
		{
			// The service is looked up on each call. A null result from GetParameter means the
			// device lacks 0x285C:1 and counts as unsupported.
			IParameterManager parameterManager = SystemManager.GetService<IParameterManager>();
			IParameter isErrorMappingSupported = parameterManager.GetParameter(device, new IndexId(0x285C, 1));

			var errorListRetriever = new ErrorListRetriever(device);
			// The error list is fetched even when the parameter is missing, because both
			// conditions are evaluated before the check.
			var errorList = errorListRetriever.GetErrorList();

			// Any() on an empty list gives false, so an empty list hides the panel just as a null
			// list does.
			var showAlarmSuppressionPanel = errorList != null && errorList.Any();

			if ((isErrorMappingSupported != null) && showAlarmSuppressionPanel)
			{
				this.expandablePanelAlarmSuppression.IsExpanded = false;
				// The control only ever receives the list that was just checked, so it never gets
				// a null or empty list.
				this.AlarmSuppressionControl.Initialize(device, errorList);
			}
			else
			{
				// Hide takes the whole panel out of view, unlike collapsing, which would leave the
				// header visible.
				this.expandablePanelAlarmSuppression.Hide();
			}
		}

		/// <summary>
		/// Reload handlers are attached on every show and detached in OnHide, so a hidden page does
		/// not react to table reloads. The two methods must stay paired, or handlers would be
		/// attached more than once.
		/// </summary>
		public override void OnShow()
		{
			// The base runs first, and OnHide reverses this order by calling the base last.
			base.OnShow();
			// The table is null after Dispose, so this check keeps a disposed page from touching
			// it.
			if (this.fieldbusMappingTableControl != null)
			{
				// While the table reloads, the PDO combo box is disabled, so the mapping cannot be
				// switched during a reload.
				this.fieldbusMappingTableControl.ReloadDataStart += new EventHandler(this.fieldbusMappingTableControl_ReloadDataStart);
				this.fieldbusMappingTableControl.ReloadDataFinished += new EventHandler(this.fieldbusMappingTableControl_ReloadDataFinished);
				// The table gets its own show notification after the handlers are attached, so a
				// reload it starts here already disables the combo box.
				this.fieldbusMappingTableControl.OnShow();
			}

			// The panel keeps its expanded state across hide and show. The custom words monitor
			// runs only while the panel is expanded.
			if (this.expandablePanelFieldbusCustomWords.IsExpanded)
			{
				this.fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
			}
			else
			{
				this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
			}
		}

		/// <summary>
		/// Undoes OnShow in reverse order: handlers are removed, the table is hidden, the monitor
		/// stops and the base runs last.
		/// </summary>
		public override void OnHide()
		{
			if (this.fieldbusMappingTableControl != null)
			{
				// A new delegate with the same target and method compares equal, so this removes
				// the handler that was added in OnShow.
				this.fieldbusMappingTableControl.ReloadDataStart -= new EventHandler(this.fieldbusMappingTableControl_ReloadDataStart);
				this.fieldbusMappingTableControl.ReloadDataFinished -= new EventHandler(this.fieldbusMappingTableControl_ReloadDataFinished);
				// The table is told it is hidden after its handlers are removed, so a reload it
				// finishes now cannot re-enable the combo box.
				this.fieldbusMappingTableControl.OnHide();
			}

			// The monitor is always stopped on hide, whatever the panel state, so no parameters
			// are polled for a page that is not visible.
			this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
			base.OnHide();
		}

		/// <summary>
		/// Together with the start handler, this keeps the combo box disabled exactly from a
		/// reload's start to its finish.
		/// </summary>
		private void fieldbusMappingTableControl_ReloadDataFinished(object sender, System.EventArgs eventArgs)
		{
			this.cbxSelectedPdo.Enabled = true;
		}

		private void fieldbusMappingTableControl_ReloadDataStart(object sender, System.EventArgs eventArgs)
		{
			this.cbxSelectedPdo.Enabled = false;
		}

		/// <summary>
		/// Starts or stops the custom words monitor as the panel opens or closes, so polling
		/// happens only while the words are visible.
		/// </summary>
		private void expandablePanelFieldbusCustomWords_ExpandedChanged(object sender, EventArgs e)
		{
			if (this.expandablePanelFieldbusCustomWords.IsExpanded)
			{
				this.fieldbusCustomWordsControl.ParameterMonitorComponent.Start();
			}
			else
			{
				this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();
			}
		}

		/// <summary>
		/// Also runs when Initialize sets SelectedIndex, which is why the initialized flag is
		/// checked.
		/// </summary>
		private void cbxSelectedPdo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.initialized)
			{
				return;
			}

			// The items come from resources. If their text is not exactly "RPDO1" or "TPDO1",
			// neither branch runs and the table keeps its current mapping. Each branch sets
			// MappingParameter and AppliedPdoType before RefreshData, so the reload uses the new
			// pair.
			if (this.cbxSelectedPdo.SelectedItem.ToString() == "RPDO1")
			{
				// This is the same mapping Initialize used, so switching back to RPDO1 restores
				// the starting table.
				this.fieldbusMappingTableControl.MappingParameter = new IndexId(0x24E0, 0);
				this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.RPDO1;
				this.fieldbusMappingTableControl.RefreshData();
			}
			else if (this.cbxSelectedPdo.SelectedItem.ToString() == "TPDO1")
			{
				// The transmit mapping sits at the next index, 0x24E1.
				this.fieldbusMappingTableControl.MappingParameter = new IndexId(0x24E1, 0);
				this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.TPDO1;
				this.fieldbusMappingTableControl.RefreshData();
			}
		}
		#endregion

		/// <summary>
		/// Disposes the mapping table explicitly before the designer components, then lets the base
		/// dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				// The mapping table is set to null after disposal, so the null checks in OnShow
				// and OnHide skip it afterwards. This only happens when components is not null.
				if (this.fieldbusMappingTableControl != null)
				{
					this.fieldbusMappingTableControl.Dispose();
					this.fieldbusMappingTableControl = null;
				}

				// Disposes toolTip1, the only component created with this container in
				// InitializeComponent.
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.Gui.Deviceixxx.ParameterDialogs.EtherCat.EtherCatControl));
			this.panelArea1 = new System.Windows.Forms.Panel();
			this.parameterControl0x2369Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2368Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2362Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2362Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2362Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2362Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panel2 = new System.Windows.Forms.Panel();
			this.pictureBoxInfo0x2361Sub4 = new System.Windows.Forms.PictureBox();
			this.parCtrl2363Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.rotarySwitchControl2363Sub0 = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox.RotarySwitchControl();
			this.parameterControl0x2362Sub6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblRunReverseCCW = new System.Windows.Forms.Label();
			this.lblRunForwardCW = new System.Windows.Forms.Label();
			this.lblStartReverseCCW = new System.Windows.Forms.Label();
			this.lblStartForwardCW = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
			this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parCtrl2361Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parCtrl2362Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parCtrl2360Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.panelForExpandablePanels = new System.Windows.Forms.Panel();
			this.expandablePanelFieldbusCustomWords = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
			this.expandablePanelFieldbusDataMapping = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.fieldbusMappingTableControl = new Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl();
			this.parameterControl0x2362Sub7 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterControl0x2362Sub8 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parameterDialogLabelPdoSelection = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.cbxSelectedPdo = new System.Windows.Forms.ComboBox();
			this.expandablePanelAlarmSuppression = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.AlarmSuppressionControl = new Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl();
			this.expandablePanelFaultReaction = new Lanrovel.GuiToolbox.ExpandablePanel();
			this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
			this.parCtrl2859Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parCtrl2859Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parCtrl2859Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.parCtrl2859Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelArea1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2361Sub4)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
			this.panelForExpandablePanels.SuspendLayout();
			this.expandablePanelFieldbusCustomWords.SuspendLayout();
			this.expandablePanelFieldbusDataMapping.SuspendLayout();
			this.expandablePanelAlarmSuppression.SuspendLayout();
			this.expandablePanelFaultReaction.SuspendLayout();
			this.SuspendLayout();
			//
			// panelArea1
			//
			this.panelArea1.Controls.Add(this.parameterControl0x2369Sub0);
			this.panelArea1.Controls.Add(this.parameterControl0x2368Sub0);
			this.panelArea1.Controls.Add(this.parameterControl0x2362Sub5);
			this.panelArea1.Controls.Add(this.parameterControl0x2362Sub3);
			this.panelArea1.Controls.Add(this.parameterControl0x2362Sub2);
			this.panelArea1.Controls.Add(this.parameterControl0x2362Sub1);
			this.panelArea1.Controls.Add(this.panel2);
			this.panelArea1.Controls.Add(this.parameterControl0x2362Sub6);
			this.panelArea1.Controls.Add(this.panel1);
			this.panelArea1.Controls.Add(this.label1);
			this.panelArea1.Controls.Add(this.pictureBoxWarning);
			this.panelArea1.Controls.Add(this.parameterControl_282B_1);
			this.panelArea1.Controls.Add(this.parameterControl_2631_37);
			this.panelArea1.Controls.Add(this.parameterDialogLabel1);
			this.panelArea1.Controls.Add(this.parCtrl2361Sub4);
			this.panelArea1.Controls.Add(this.parCtrl2362Sub4);
			this.panelArea1.Controls.Add(this.parCtrl2360Sub0);
			resources.ApplyResources(this.panelArea1, "panelArea1");
			this.panelArea1.Name = "panelArea1";
			//
			// parameterControl0x2369Sub0
			//
			this.parameterControl0x2369Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl0x2369Sub0, "parameterControl0x2369Sub0");
			this.parameterControl0x2369Sub0.Name = "parameterControl0x2369Sub0";
			this.parameterControl0x2369Sub0.ParameterId = "I2369:0";
			this.parameterControl0x2369Sub0.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl0x2368Sub0
			//
			this.parameterControl0x2368Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl0x2368Sub0, "parameterControl0x2368Sub0");
			this.parameterControl0x2368Sub0.Name = "parameterControl0x2368Sub0";
			this.parameterControl0x2368Sub0.ParameterId = "I2368:0";
			this.parameterControl0x2368Sub0.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl0x2362Sub5
			//
			this.parameterControl0x2362Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl0x2362Sub5, "parameterControl0x2362Sub5");
			this.parameterControl0x2362Sub5.Name = "parameterControl0x2362Sub5";
			this.parameterControl0x2362Sub5.ParameterId = "I2362:5";
			this.parameterControl0x2362Sub5.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl0x2362Sub3
			//
			this.parameterControl0x2362Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl0x2362Sub3, "parameterControl0x2362Sub3");
			this.parameterControl0x2362Sub3.Name = "parameterControl0x2362Sub3";
			this.parameterControl0x2362Sub3.ParameterId = "I2362:3";
			this.parameterControl0x2362Sub3.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl0x2362Sub2
			//
			this.parameterControl0x2362Sub2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl0x2362Sub2, "parameterControl0x2362Sub2");
			this.parameterControl0x2362Sub2.Name = "parameterControl0x2362Sub2";
			this.parameterControl0x2362Sub2.ParameterId = "I2362:2";
			this.parameterControl0x2362Sub2.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl0x2362Sub1
			//
			this.parameterControl0x2362Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl0x2362Sub1, "parameterControl0x2362Sub1");
			this.parameterControl0x2362Sub1.Name = "parameterControl0x2362Sub1";
			this.parameterControl0x2362Sub1.ParameterId = "I2362:1";
			this.parameterControl0x2362Sub1.ParameterMonitor = this.parameterMonitorComponent;
			//
			// panel2
			//
			this.panel2.Controls.Add(this.pictureBoxInfo0x2361Sub4);
			this.panel2.Controls.Add(this.parCtrl2363Sub0);
			this.panel2.Controls.Add(this.rotarySwitchControl2363Sub0);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			//
			// pictureBoxInfo0x2361Sub4
			//
			resources.ApplyResources(this.pictureBoxInfo0x2361Sub4, "pictureBoxInfo0x2361Sub4");
			this.pictureBoxInfo0x2361Sub4.Name = "pictureBoxInfo0x2361Sub4";
			this.pictureBoxInfo0x2361Sub4.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBoxInfo0x2361Sub4, resources.GetString("pictureBoxInfo0x2361Sub4.ToolTip"));
			//
			// parCtrl2363Sub0
			//
			this.parCtrl2363Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.LabelAboveDescriptionLeft;
			resources.ApplyResources(this.parCtrl2363Sub0, "parCtrl2363Sub0");
			this.parCtrl2363Sub0.Name = "parCtrl2363Sub0";
			this.parCtrl2363Sub0.ParameterId = "I2363:0";
			this.parCtrl2363Sub0.ParameterMonitor = this.parameterMonitorComponent;
			//
			// rotarySwitchControl2363Sub0
			//
			resources.ApplyResources(this.rotarySwitchControl2363Sub0, "rotarySwitchControl2363Sub0");
			this.rotarySwitchControl2363Sub0.Name = "rotarySwitchControl2363Sub0";
			this.rotarySwitchControl2363Sub0.ParameterId = "I2363:0";
			this.rotarySwitchControl2363Sub0.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl0x2362Sub6
			//
			this.parameterControl0x2362Sub6.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl0x2362Sub6, "parameterControl0x2362Sub6");
			this.parameterControl0x2362Sub6.Name = "parameterControl0x2362Sub6";
			this.parameterControl0x2362Sub6.ParameterId = "I2362:6";
			this.parameterControl0x2362Sub6.ParameterMonitor = this.parameterMonitorComponent;
			//
			// panel1
			//
			this.panel1.Controls.Add(this.lblRunReverseCCW);
			this.panel1.Controls.Add(this.lblRunForwardCW);
			this.panel1.Controls.Add(this.lblStartReverseCCW);
			this.panel1.Controls.Add(this.lblStartForwardCW);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			//
			// lblRunReverseCCW
			//
			resources.ApplyResources(this.lblRunReverseCCW, "lblRunReverseCCW");
			this.lblRunReverseCCW.Name = "lblRunReverseCCW";
			//
			// lblRunForwardCW
			//
			resources.ApplyResources(this.lblRunForwardCW, "lblRunForwardCW");
			this.lblRunForwardCW.Name = "lblRunForwardCW";
			//
			// lblStartReverseCCW
			//
			resources.ApplyResources(this.lblStartReverseCCW, "lblStartReverseCCW");
			this.lblStartReverseCCW.Name = "lblStartReverseCCW";
			//
			// lblStartForwardCW
			//
			resources.ApplyResources(this.lblStartForwardCW, "lblStartForwardCW");
			this.lblStartForwardCW.Name = "lblStartForwardCW";
			//
			// label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			// pictureBoxWarning
			//
			this.pictureBoxWarning.Image = Resource.message_warning_40x40;
			resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
			this.pictureBoxWarning.Name = "pictureBoxWarning";
			this.pictureBoxWarning.TabStop = false;
			//
			// parameterControl_282B_1
			//
			this.parameterControl_282B_1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
			this.parameterControl_282B_1.Name = "parameterControl_282B_1";
			this.parameterControl_282B_1.ParameterId = "I282B:1";
			this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl_2631_37
			//
			this.parameterControl_2631_37.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
			this.parameterControl_2631_37.Name = "parameterControl_2631_37";
			this.parameterControl_2631_37.ParameterId = "I2631:37";
			this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterDialogLabel1
			//
			resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
			this.parameterDialogLabel1.Name = "parameterDialogLabel1";
			//
			// parCtrl2361Sub4
			//
			this.parCtrl2361Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parCtrl2361Sub4, "parCtrl2361Sub4");
			this.parCtrl2361Sub4.Name = "parCtrl2361Sub4";
			this.parCtrl2361Sub4.ParameterId = "I2361:4";
			this.parCtrl2361Sub4.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parCtrl2362Sub4
			//
			this.parCtrl2362Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parCtrl2362Sub4, "parCtrl2362Sub4");
			this.parCtrl2362Sub4.Name = "parCtrl2362Sub4";
			this.parCtrl2362Sub4.ParameterId = "I2362:4";
			this.parCtrl2362Sub4.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parCtrl2360Sub0
			//
			this.parCtrl2360Sub0.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parCtrl2360Sub0, "parCtrl2360Sub0");
			this.parCtrl2360Sub0.Name = "parCtrl2360Sub0";
			this.parCtrl2360Sub0.ParameterId = "I2360:0";
			this.parCtrl2360Sub0.ParameterMonitor = this.parameterMonitorComponent;
			//
			// panelForExpandablePanels
			//
			this.panelForExpandablePanels.Controls.Add(this.expandablePanelFieldbusCustomWords);
			this.panelForExpandablePanels.Controls.Add(this.expandablePanelFieldbusDataMapping);
			this.panelForExpandablePanels.Controls.Add(this.expandablePanelAlarmSuppression);
			this.panelForExpandablePanels.Controls.Add(this.expandablePanelFaultReaction);
			resources.ApplyResources(this.panelForExpandablePanels, "panelForExpandablePanels");
			this.panelForExpandablePanels.Name = "panelForExpandablePanels";
			//
			// expandablePanelFieldbusCustomWords
			//
			this.expandablePanelFieldbusCustomWords.Controls.Add(this.panelContainerFieldbusCustomWords);
			resources.ApplyResources(this.expandablePanelFieldbusCustomWords, "expandablePanelFieldbusCustomWords");
			this.expandablePanelFieldbusCustomWords.ExpandedHeight = 815;
			this.expandablePanelFieldbusCustomWords.Name = "expandablePanelFieldbusCustomWords";
			this.expandablePanelFieldbusCustomWords.ExpandedChanged += new System.EventHandler(this.expandablePanelFieldbusCustomWords_ExpandedChanged);
			//
			// panelContainerFieldbusCustomWords
			//
			resources.ApplyResources(this.panelContainerFieldbusCustomWords, "panelContainerFieldbusCustomWords");
			this.panelContainerFieldbusCustomWords.Name = "panelContainerFieldbusCustomWords";
			//
			// expandablePanelFieldbusDataMapping
			//
			this.expandablePanelFieldbusDataMapping.Controls.Add(this.fieldbusMappingTableControl);
			this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterControl0x2362Sub7);
			this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterControl0x2362Sub8);
			this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterDialogLabelPdoSelection);
			this.expandablePanelFieldbusDataMapping.Controls.Add(this.cbxSelectedPdo);
			resources.ApplyResources(this.expandablePanelFieldbusDataMapping, "expandablePanelFieldbusDataMapping");
			this.expandablePanelFieldbusDataMapping.ExpandedHeight = 580;
			this.expandablePanelFieldbusDataMapping.Name = "expandablePanelFieldbusDataMapping";
			//
			// fieldbusMappingTableControl
			//
			this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.None;
			resources.ApplyResources(this.fieldbusMappingTableControl, "fieldbusMappingTableControl");
			this.fieldbusMappingTableControl.MappingParameter = null;
			this.fieldbusMappingTableControl.Name = "fieldbusMappingTableControl";
			this.fieldbusMappingTableControl.ReadOnly = false;
			this.fieldbusMappingTableControl.ShowEdit = true;
			this.fieldbusMappingTableControl.ShowOnlyMappedParameter = false;
			this.fieldbusMappingTableControl.Title = null;
			//
			// parameterControl0x2362Sub7
			//
			resources.ApplyResources(this.parameterControl0x2362Sub7, "parameterControl0x2362Sub7");
			this.parameterControl0x2362Sub7.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			this.parameterControl0x2362Sub7.Name = "parameterControl0x2362Sub7";
			this.parameterControl0x2362Sub7.ParameterId = "I2362:7";
			this.parameterControl0x2362Sub7.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterControl0x2362Sub8
			//
			resources.ApplyResources(this.parameterControl0x2362Sub8, "parameterControl0x2362Sub8");
			this.parameterControl0x2362Sub8.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			this.parameterControl0x2362Sub8.Name = "parameterControl0x2362Sub8";
			this.parameterControl0x2362Sub8.ParameterId = "I2362:8";
			this.parameterControl0x2362Sub8.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parameterDialogLabelPdoSelection
			//
			resources.ApplyResources(this.parameterDialogLabelPdoSelection, "parameterDialogLabelPdoSelection");
			this.parameterDialogLabelPdoSelection.Name = "parameterDialogLabelPdoSelection";
			//
			// cbxSelectedPdo
			//
			this.cbxSelectedPdo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbxSelectedPdo, "cbxSelectedPdo");
			this.cbxSelectedPdo.FormattingEnabled = true;
			this.cbxSelectedPdo.Items.AddRange(new object[] {
			resources.GetString("cbxSelectedPdo.Items"),
			resources.GetString("cbxSelectedPdo.Items1")});
			this.cbxSelectedPdo.Name = "cbxSelectedPdo";
			this.cbxSelectedPdo.SelectedIndexChanged += new System.EventHandler(this.cbxSelectedPdo_SelectedIndexChanged);
			//
			// expandablePanelAlarmSuppression
			//
			this.expandablePanelAlarmSuppression.Controls.Add(this.AlarmSuppressionControl);
			resources.ApplyResources(this.expandablePanelAlarmSuppression, "expandablePanelAlarmSuppression");
			this.expandablePanelAlarmSuppression.ExpandedHeight = 411;
			this.expandablePanelAlarmSuppression.Name = "expandablePanelAlarmSuppression";
			//
			// AlarmSuppressionControl
			//
			resources.ApplyResources(this.AlarmSuppressionControl, "AlarmSuppressionControl");
			this.AlarmSuppressionControl.Name = "AlarmSuppressionControl";
			//
			// expandablePanelFaultReaction
			//
			this.expandablePanelFaultReaction.Controls.Add(this.parameterDialogLabel2);
			this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub5);
			this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub4);
			this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub3);
			this.expandablePanelFaultReaction.Controls.Add(this.parCtrl2859Sub1);
			resources.ApplyResources(this.expandablePanelFaultReaction, "expandablePanelFaultReaction");
			this.expandablePanelFaultReaction.ExpandedHeight = 195;
			this.expandablePanelFaultReaction.Name = "expandablePanelFaultReaction";
			//
			// parameterDialogLabel2
			//
			resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
			this.parameterDialogLabel2.Name = "parameterDialogLabel2";
			//
			// parCtrl2859Sub5
			//
			this.parCtrl2859Sub5.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parCtrl2859Sub5, "parCtrl2859Sub5");
			this.parCtrl2859Sub5.Name = "parCtrl2859Sub5";
			this.parCtrl2859Sub5.ParameterId = "I2859:5";
			this.parCtrl2859Sub5.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parCtrl2859Sub4
			//
			this.parCtrl2859Sub4.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parCtrl2859Sub4, "parCtrl2859Sub4");
			this.parCtrl2859Sub4.Name = "parCtrl2859Sub4";
			this.parCtrl2859Sub4.ParameterId = "I2859:4";
			this.parCtrl2859Sub4.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parCtrl2859Sub3
			//
			this.parCtrl2859Sub3.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parCtrl2859Sub3, "parCtrl2859Sub3");
			this.parCtrl2859Sub3.Name = "parCtrl2859Sub3";
			this.parCtrl2859Sub3.ParameterId = "I2859:3";
			this.parCtrl2859Sub3.ParameterMonitor = this.parameterMonitorComponent;
			//
			// parCtrl2859Sub1
			//
			this.parCtrl2859Sub1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayout.AboveLabel;
			resources.ApplyResources(this.parCtrl2859Sub1, "parCtrl2859Sub1");
			this.parCtrl2859Sub1.Name = "parCtrl2859Sub1";
			this.parCtrl2859Sub1.ParameterId = "I2859:1";
			this.parCtrl2859Sub1.ParameterMonitor = this.parameterMonitorComponent;
			//
			// EtherCatControl
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelForExpandablePanels);
			this.Controls.Add(this.panelArea1);
			this.Name = "EtherCatControl";
			this.Controls.SetChildIndex(this.panelArea1, 0);
			this.Controls.SetChildIndex(this.panelForExpandablePanels, 0);
			this.panelArea1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo0x2361Sub4)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).EndInit();
			this.panelForExpandablePanels.ResumeLayout(false);
			this.expandablePanelFieldbusCustomWords.ResumeLayout(false);
			this.expandablePanelFieldbusDataMapping.ResumeLayout(false);
			this.expandablePanelAlarmSuppression.ResumeLayout(false);
			this.expandablePanelAlarmSuppression.PerformLayout();
			this.expandablePanelFaultReaction.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Created at the start of InitializeComponent. Dispose checks it for null before disposing
		/// it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelArea1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2363Sub0;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2361Sub4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2362Sub4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2360Sub0;
		private Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox.RotarySwitchControl rotarySwitchControl2363Sub0;
		private System.Windows.Forms.Panel panelForExpandablePanels;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFaultReaction;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub5;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub1;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFieldbusDataMapping;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFieldbusCustomWords;
		private System.Windows.Forms.Panel panelContainerFieldbusCustomWords;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelPdoSelection;
		/// <summary>
		/// Holds two resource strings. Index 0 is the first one, which Initialize selects to match
		/// the RPDO1 mapping.
		/// </summary>
		private System.Windows.Forms.ComboBox cbxSelectedPdo;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblRunReverseCCW;
		private System.Windows.Forms.Label lblRunForwardCW;
		private System.Windows.Forms.Label lblStartReverseCCW;
		private System.Windows.Forms.Label lblStartForwardCW;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBoxWarning;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_282B_1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_37;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2369Sub0;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2368Sub0;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub5;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub1;
		private System.Windows.Forms.Panel panel2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub6;
		private System.Windows.Forms.PictureBox pictureBoxInfo0x2361Sub4;
		private System.Windows.Forms.ToolTip toolTip1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub7;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl0x2362Sub8;
		/// <summary>
		/// Set to null in Dispose, so OnShow and OnHide check it before use.
		/// </summary>
		private Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl fieldbusMappingTableControl;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelAlarmSuppression;
		/// <summary>
		/// Initialized only when InitializeAlarmSuppressionPanel shows its panel. Otherwise it
		/// stays uninitialized inside a hidden panel.
		/// </summary>
		private Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression.AlarmSuppressionControl AlarmSuppressionControl;
		#endregion
	}
}
