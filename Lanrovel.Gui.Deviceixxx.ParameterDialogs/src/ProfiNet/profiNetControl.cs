/*
 * Builds a device parameter page out of a top panel of parameter-bound controls and four
 * collapsible sections: fault reaction, fieldbus data mapping, fieldbus custom words and alarm
 * suppression. InitializeComponent lays out the controls from resources, and Initialize then binds
 * them to the device. OnShow and OnHide attach and detach the mapping table's reload events and
 * start or stop the custom-words monitor. Initialize must run before OnShow, OnHide or an expand
 * toggle, because those dereference the custom-words control it creates.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.AlarmSuppression;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.FieldbusCustomWords;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.ProfiNet
{
	public class ProfiNetControl : ParameterDialogBase
	{
		#region Fields

		/// <summary>
		/// Created only in Initialize, so it is null until then; OnShow, OnHide and the expand
		/// handler use it without a null check.
		/// </summary>
		private FieldbusCustomWordsControl fieldbusCustomWordsControl;
		/// <summary>
		/// Set as the last step of Initialize, so the SelectedIndex = 0 assignment made during
		/// Initialize is ignored by the combo handler, and the mapping table is loaded once by the
		/// explicit RefreshData instead.
		/// </summary>
		private bool                       initialized;

		#endregion

		#region Constructor

		public ProfiNetControl()
		{
			// for IDE visualisations
			InitializeComponent();
		}

		#endregion

		/// <summary>
		/// Creates and docks the custom-words control, collapses three sections, and fills the four
		/// labels with device display names. It then loads the mapping table for index 9440 and
		/// decides whether the alarm-suppression section is kept.
		/// </summary>
		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			base.Initialize(device, description, container);

			this.fieldbusCustomWordsControl = new FieldbusCustomWordsControl();
			this.fieldbusCustomWordsControl.Initialize(device, this.ParameterDialogContainer);

			this.panelContainerFieldbusCustomWords.Controls.Add(this.fieldbusCustomWordsControl);
			this.fieldbusCustomWordsControl.Dock = DockStyle.Top;

			this.expandablePanelFaultReaction.IsExpanded     = false;
			this.expandablePanelFieldbusDataMapping.IsExpanded = false;
			this.expandablePanelFieldbusCustomWords.IsExpanded = false;

			// set predefined selection to RPDO
			this.cbxSelectedPdo.SelectedIndex = 0;

			// Subindices 6 to 9 of index 9777 form one comma-separated line: the first three
			// labels get a trailing ", " and the last one gets none.
			this.lblStartForwardCW.Text   = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 6)) + ", ";
			this.lblStartReverseCCW.Text  = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 7)) + ", ";
			this.lblRunForwardCW.Text     = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 8)) + ", ";
			this.lblRunReverseCCW.Text    = Defines.GetDisplayNameAfterColonOrComplete(device, new IndexId(9777, 9));

			// initialize fieldbus mapping table control
			this.fieldbusMappingTableControl.Initialize(device, new IndexId(9440, 0), 16, 256);
			// Overrides the ShowEdit = true set in InitializeComponent, so the table is shown
			// without its edit option.
			this.fieldbusMappingTableControl.ShowEdit = false;
			// Initial load of the receive mapping (9440,0), matching combo index 0 selected above.
			this.fieldbusMappingTableControl.RefreshData();

			InitializeAlarmSuppressionPanel(device);

			this.initialized = true;
		}

		/// <summary>
		/// The section stays only when parameter (10332,1) exists and the error list is non-null
		/// with at least one entry. An empty list gives Any() == false, and the panel is hidden
		/// without initializing AlarmSuppressionControl.
		/// </summary>
		private void InitializeAlarmSuppressionPanel(IDevice device)
		{
			var parameterPresent = SystemManager.GetService<IParameterManager>().GetParameter(device, new IndexId(10332, 1));
			var errorList = new ErrorListRetriever(device).GetErrorList();
			var isErrorListPresent = errorList != null && errorList.Any();

			if (parameterPresent != null && isErrorListPresent)
			{
				this.expandablePanelAlarmSuppression.IsExpanded = false;

				this.AlarmSuppressionControl.Initialize(device, errorList);
			}
			else
			{
				this.expandablePanelAlarmSuppression.Hide();
			}
		}

		/// <summary>
		/// Subscribes the reload handlers on every show. OnHide removes them, so each show must be
		/// paired with one hide, or the handlers would be attached twice.
		/// </summary>
		public override void OnShow()
		{
			base.OnShow();
			if (this.fieldbusMappingTableControl != null)
			{
				this.fieldbusMappingTableControl.ReloadDataStart    += this.FieldbusMappingTableControlOnReloadDataStart;
				this.fieldbusMappingTableControl.ReloadDataFinished += this.FieldbusMappingTableControlOnReloadDataFinished;
				this.fieldbusMappingTableControl.OnShow();
			}

			// The custom-words monitor runs only while its section is expanded; a collapsed
			// section stays stopped.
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
		/// Stops the monitor and detaches the handlers before base.OnHide, reversing the order used
		/// in OnShow.
		/// </summary>
		public override void OnHide()
		{
			this.fieldbusCustomWordsControl.ParameterMonitorComponent.Stop();

			if (this.fieldbusMappingTableControl != null)
			{
				this.fieldbusMappingTableControl.ReloadDataStart    -= this.FieldbusMappingTableControlOnReloadDataStart;
				this.fieldbusMappingTableControl.ReloadDataFinished -= this.FieldbusMappingTableControlOnReloadDataFinished;
				this.fieldbusMappingTableControl.OnHide();
			}

			base.OnHide();
		}

		/// <summary>
		/// Re-enables PDO selection once the reload finishes, since it was disabled when the reload
		/// began.
		/// </summary>
		private void FieldbusMappingTableControlOnReloadDataFinished(object sender, EventArgs eventArgs)
		{
			this.cbxSelectedPdo.Enabled = true;
		}

		/// <summary>
		/// Blocks a switch of the mapping parameter while the table is still reloading.
		/// </summary>
		private void FieldbusMappingTableControlOnReloadDataStart(object sender, EventArgs eventArgs)
		{
			this.cbxSelectedPdo.Enabled = false;
		}

		/// <summary>
		/// Keeps the monitor state in step with the section while the page is visible.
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
		/// Chooses the mapping by the item's display text, which comes from resources. Selecting
		/// "TPDO1" sets (9441,0) with PdoType.Transmit and reloads. Text matching neither string
		/// leaves the table unchanged.
		/// </summary>
		private void cbxSelectedPdo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.initialized)
			{
				return;
			}

			if (this.cbxSelectedPdo.SelectedItem.ToString() == "RPDO1")
			{
				this.fieldbusMappingTableControl.MappingParameter = new IndexId(9440, 0);
				this.fieldbusMappingTableControl.AppliedPdoType   = PdoType.Receive;
				this.fieldbusMappingTableControl.RefreshData();
			}

			if (this.cbxSelectedPdo.SelectedItem.ToString() == "TPDO1")
			{
				this.fieldbusMappingTableControl.MappingParameter = new IndexId(9441, 0);
				this.fieldbusMappingTableControl.AppliedPdoType   = PdoType.Transmit;
				this.fieldbusMappingTableControl.RefreshData();
			}
		}

		/// <summary>
		/// The mapping table is disposed explicitly and set to null; the null checks in OnShow and
		/// OnHide then skip it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				if (this.fieldbusMappingTableControl != null)
				{
					this.fieldbusMappingTableControl.Dispose();
					this.fieldbusMappingTableControl = null;
				}


				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2381Sub4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2381Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2381Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2381Sub3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2382Sub4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2382Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2382Sub2;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2382Sub3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2380Sub0;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelForExpandablePanels;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFaultReaction;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub3;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub4;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parCtrl2859Sub5;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabel2;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFieldbusDataMapping;
		private Lanrovel.GuiToolbox.ParameterDialogLabel parameterDialogLabelPdoSelection;
		private System.Windows.Forms.ComboBox cbxSelectedPdo;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelFieldbusCustomWords;
		private System.Windows.Forms.Panel panelContainerFieldbusCustomWords;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblRunReverseCCW;
		private System.Windows.Forms.Label lblRunForwardCW;
		private System.Windows.Forms.Label lblStartReverseCCW;
		private System.Windows.Forms.Label lblStartForwardCW;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBoxWarning;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_282B_1;
		private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl_2631_37;
		/// <summary>
		/// Becomes null after Dispose, which is why OnShow and OnHide test it before use.
		/// </summary>
		private Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl fieldbusMappingTableControl;
		private Lanrovel.GuiToolbox.ExpandablePanel expandablePanelAlarmSuppression;
		private AlarmSuppression.AlarmSuppressionControl AlarmSuppressionControl;

	/// <summary>
	/// Creates every control, nests them in panels and applies texts and layout from resources. It
	/// also fills the PDO combo with two resource strings and wires the ExpandedChanged and
	/// SelectedIndexChanged handlers. Parameter controls are bound through ParameterId strings such
	/// as "I2381:4".
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ProfiNetControl));
		this.parameterDialogLabel1 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
		this.parCtrl2381Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2381Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2381Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2381Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2382Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2382Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2382Sub2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2382Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2380Sub0 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.panelTop = new System.Windows.Forms.Panel();
		this.panel1 = new System.Windows.Forms.Panel();
		this.lblRunReverseCCW = new System.Windows.Forms.Label();
		this.lblRunForwardCW = new System.Windows.Forms.Label();
		this.lblStartReverseCCW = new System.Windows.Forms.Label();
		this.lblStartForwardCW = new System.Windows.Forms.Label();
		this.label1 = new System.Windows.Forms.Label();
		this.pictureBoxWarning = new System.Windows.Forms.PictureBox();
		this.parameterControl_282B_1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parameterControl_2631_37 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.panelForExpandablePanels = new System.Windows.Forms.Panel();
		this.expandablePanelFieldbusCustomWords = new Lanrovel.GuiToolbox.ExpandablePanel();
		this.panelContainerFieldbusCustomWords = new System.Windows.Forms.Panel();
		this.expandablePanelFieldbusDataMapping = new Lanrovel.GuiToolbox.ExpandablePanel();
		this.fieldbusMappingTableControl = new Lanrovel.Gui.CommonDialogs.FieldbusMappingTableControl();
		this.parameterDialogLabelPdoSelection = new Lanrovel.GuiToolbox.ParameterDialogLabel();
		this.cbxSelectedPdo = new System.Windows.Forms.ComboBox();
		this.expandablePanelAlarmSuppression = new Lanrovel.GuiToolbox.ExpandablePanel();
		this.AlarmSuppressionControl = new AlarmSuppression.AlarmSuppressionControl();
		this.expandablePanelFaultReaction = new Lanrovel.GuiToolbox.ExpandablePanel();
		this.parameterDialogLabel2 = new Lanrovel.GuiToolbox.ParameterDialogLabel();
		this.parCtrl2859Sub5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2859Sub4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2859Sub3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.parCtrl2859Sub1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
		this.panelTop.SuspendLayout();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.pictureBoxWarning)).BeginInit();
		this.panelForExpandablePanels.SuspendLayout();
		this.expandablePanelFieldbusCustomWords.SuspendLayout();
		this.expandablePanelFieldbusDataMapping.SuspendLayout();
		this.expandablePanelAlarmSuppression.SuspendLayout();
		this.expandablePanelFaultReaction.SuspendLayout();
		this.SuspendLayout();
		// 
		// parameterDialogLabel1
		// 
		resources.ApplyResources(this.parameterDialogLabel1, "parameterDialogLabel1");
		this.parameterDialogLabel1.Name = "parameterDialogLabel1";
		// 
		// parCtrl2381Sub4
		// 
		this.parCtrl2381Sub4.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2381Sub4, "parCtrl2381Sub4");
		this.parCtrl2381Sub4.Name = "parCtrl2381Sub4";
		this.parCtrl2381Sub4.ParameterId = "I2381:4";
		this.parCtrl2381Sub4.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2381Sub1
		// 
		this.parCtrl2381Sub1.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2381Sub1, "parCtrl2381Sub1");
		this.parCtrl2381Sub1.Name = "parCtrl2381Sub1";
		this.parCtrl2381Sub1.ParameterId = "I2381:1";
		this.parCtrl2381Sub1.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2381Sub2
		// 
		this.parCtrl2381Sub2.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2381Sub2, "parCtrl2381Sub2");
		this.parCtrl2381Sub2.Name = "parCtrl2381Sub2";
		this.parCtrl2381Sub2.ParameterId = "I2381:2";
		this.parCtrl2381Sub2.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2381Sub3
		// 
		this.parCtrl2381Sub3.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2381Sub3, "parCtrl2381Sub3");
		this.parCtrl2381Sub3.Name = "parCtrl2381Sub3";
		this.parCtrl2381Sub3.ParameterId = "I2381:3";
		this.parCtrl2381Sub3.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2382Sub4
		// 
		this.parCtrl2382Sub4.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2382Sub4, "parCtrl2382Sub4");
		this.parCtrl2382Sub4.Name = "parCtrl2382Sub4";
		this.parCtrl2382Sub4.ParameterId = "I2382:4";
		this.parCtrl2382Sub4.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2382Sub1
		// 
		this.parCtrl2382Sub1.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2382Sub1, "parCtrl2382Sub1");
		this.parCtrl2382Sub1.Name = "parCtrl2382Sub1";
		this.parCtrl2382Sub1.ParameterId = "I2382:1";
		this.parCtrl2382Sub1.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2382Sub2
		// 
		this.parCtrl2382Sub2.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2382Sub2, "parCtrl2382Sub2");
		this.parCtrl2382Sub2.Name = "parCtrl2382Sub2";
		this.parCtrl2382Sub2.ParameterId = "I2382:2";
		this.parCtrl2382Sub2.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2382Sub3
		// 
		this.parCtrl2382Sub3.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2382Sub3, "parCtrl2382Sub3");
		this.parCtrl2382Sub3.Name = "parCtrl2382Sub3";
		this.parCtrl2382Sub3.ParameterId = "I2382:3";
		this.parCtrl2382Sub3.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2380Sub0
		// 
		this.parCtrl2380Sub0.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2380Sub0, "parCtrl2380Sub0");
		this.parCtrl2380Sub0.Name = "parCtrl2380Sub0";
		this.parCtrl2380Sub0.ParameterId = "I2380:0";
		this.parCtrl2380Sub0.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// panelTop
		// 
		this.panelTop.Controls.Add(this.panel1);
		this.panelTop.Controls.Add(this.label1);
		this.panelTop.Controls.Add(this.pictureBoxWarning);
		this.panelTop.Controls.Add(this.parameterControl_282B_1);
		this.panelTop.Controls.Add(this.parameterControl_2631_37);
		this.panelTop.Controls.Add(this.parameterDialogLabel1);
		this.panelTop.Controls.Add(this.parCtrl2380Sub0);
		this.panelTop.Controls.Add(this.parCtrl2381Sub4);
		this.panelTop.Controls.Add(this.parCtrl2382Sub3);
		this.panelTop.Controls.Add(this.parCtrl2381Sub1);
		this.panelTop.Controls.Add(this.parCtrl2382Sub2);
		this.panelTop.Controls.Add(this.parCtrl2381Sub2);
		this.panelTop.Controls.Add(this.parCtrl2382Sub1);
		this.panelTop.Controls.Add(this.parCtrl2381Sub3);
		this.panelTop.Controls.Add(this.parCtrl2382Sub4);
		resources.ApplyResources(this.panelTop, "panelTop");
		this.panelTop.Name = "panelTop";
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
		this.pictureBoxWarning.Image = global::Lanrovel.Gui.Deviceixxx.ParameterDialogs.Resource.message_warning_40x40;
		resources.ApplyResources(this.pictureBoxWarning, "pictureBoxWarning");
		this.pictureBoxWarning.Name = "pictureBoxWarning";
		this.pictureBoxWarning.TabStop = false;
		// 
		// parameterControl_282B_1
		// 
		this.parameterControl_282B_1.LanrovelLayout = 1;
		resources.ApplyResources(this.parameterControl_282B_1, "parameterControl_282B_1");
		this.parameterControl_282B_1.Name = "parameterControl_282B_1";
		this.parameterControl_282B_1.ParameterId = "I282B:1";
		this.parameterControl_282B_1.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parameterControl_2631_37
		// 
		this.parameterControl_2631_37.LanrovelLayout = 1;
		resources.ApplyResources(this.parameterControl_2631_37, "parameterControl_2631_37");
		this.parameterControl_2631_37.Name = "parameterControl_2631_37";
		this.parameterControl_2631_37.ParameterId = "I2631:37";
		this.parameterControl_2631_37.ParameterMonitor = this.parameterMonitorComponent;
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
		this.expandablePanelFieldbusDataMapping.Controls.Add(this.parameterDialogLabelPdoSelection);
		this.expandablePanelFieldbusDataMapping.Controls.Add(this.cbxSelectedPdo);
		resources.ApplyResources(this.expandablePanelFieldbusDataMapping, "expandablePanelFieldbusDataMapping");
		this.expandablePanelFieldbusDataMapping.ExpandedHeight = 525;
		this.expandablePanelFieldbusDataMapping.Name = "expandablePanelFieldbusDataMapping";
		// 
		// fieldbusMappingTableControl
		// 
		resources.ApplyResources(this.fieldbusMappingTableControl, "fieldbusMappingTableControl");
		this.fieldbusMappingTableControl.AppliedPdoType = Lanrovel.Gui.CommonDialogs.PdoType.Any;
		this.fieldbusMappingTableControl.MappingParameter = null;
		this.fieldbusMappingTableControl.Name = "fieldbusMappingTableControl";
		this.fieldbusMappingTableControl.ReadOnly = false;
		this.fieldbusMappingTableControl.ShowEdit = true;
		this.fieldbusMappingTableControl.ShowOnlyMappedParameter = false;
		this.fieldbusMappingTableControl.Title = null;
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
		this.expandablePanelFaultReaction.ExpandedHeight = 190;
		this.expandablePanelFaultReaction.Name = "expandablePanelFaultReaction";
		// 
		// parameterDialogLabel2
		// 
		resources.ApplyResources(this.parameterDialogLabel2, "parameterDialogLabel2");
		this.parameterDialogLabel2.Name = "parameterDialogLabel2";
		// 
		// parCtrl2859Sub5
		// 
		this.parCtrl2859Sub5.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2859Sub5, "parCtrl2859Sub5");
		this.parCtrl2859Sub5.Name = "parCtrl2859Sub5";
		this.parCtrl2859Sub5.ParameterId = "I2859:5";
		this.parCtrl2859Sub5.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2859Sub4
		// 
		this.parCtrl2859Sub4.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2859Sub4, "parCtrl2859Sub4");
		this.parCtrl2859Sub4.Name = "parCtrl2859Sub4";
		this.parCtrl2859Sub4.ParameterId = "I2859:4";
		this.parCtrl2859Sub4.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2859Sub3
		// 
		this.parCtrl2859Sub3.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2859Sub3, "parCtrl2859Sub3");
		this.parCtrl2859Sub3.Name = "parCtrl2859Sub3";
		this.parCtrl2859Sub3.ParameterId = "I2859:3";
		this.parCtrl2859Sub3.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// parCtrl2859Sub1
		// 
		this.parCtrl2859Sub1.LanrovelLayout = 1;
		resources.ApplyResources(this.parCtrl2859Sub1, "parCtrl2859Sub1");
		this.parCtrl2859Sub1.Name = "parCtrl2859Sub1";
		this.parCtrl2859Sub1.ParameterId = "I2859:1";
		this.parCtrl2859Sub1.ParameterMonitor = this.parameterMonitorComponent;
		// 
		// ProfiNetControl
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.panelForExpandablePanels);
		this.Controls.Add(this.panelTop);
		this.Name = "ProfiNetControl";
		this.Controls.SetChildIndex(this.panelTop, 0);
		this.Controls.SetChildIndex(this.panelForExpandablePanels, 0);
		this.panelTop.ResumeLayout(false);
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
	}
}
