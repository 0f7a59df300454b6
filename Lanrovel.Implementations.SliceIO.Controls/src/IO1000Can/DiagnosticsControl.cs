/*
 * Builds a diagnostics view for one device with two expandable panels. The first panel holds fixed
 * parameter controls, and the second holds one parameter control per module, found by probing
 * consecutive subindexes of index 4135. Initialize sets the panel titles, adds the module
 * controls, initializes the shared monitor component with the device and then sizes the control.
 * Every parameter control reads through that one monitor, which ShowAddInControl starts and
 * HideAddInControl stops.
 */
using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can
{
	public class DiagnosticsControl : UserControl
	{
		private readonly ITracing tracing;

		private System.ComponentModel.IContainer components;

		private ParameterControl parameterControl1;

		/// <summary>
		/// Shared by the four designer controls and by every module control created in
		/// CreateParameterControl; it is built with the components container.
		/// </summary>
		private ParameterMonitorComponent parameterMonitorComponent;

		private ParameterControl parameterControl2;

		private ParameterControl parameterControl3;

		private ExpandablePanel expandablePanel1;

		private ExpandablePanel expandablePanel2;

		private Label label2;

		private Label label1;

		private ParameterControl parameterControl4;

		public DiagnosticsControl()
		{
			this.InitializeComponent();
			// Tracing is used only by CountModules when no parameter manager is available.
			this.tracing = SystemManager.GetTracing(this);
		}

		public void ShowAddInControl()
		{
			this.parameterMonitorComponent.Start();
		}

		public void HideAddInControl()
		{
			this.parameterMonitorComponent.Stop();
		}

		public void Initialize(Lanrovel.Model.Device.IDevice device)
		{
			this.expandablePanel1.Text = device.DisplayName;
			this.expandablePanel2.Text = Resources.Modules;
			// The module controls are added and bound to the monitor before the monitor is
			// initialized with the device.
			this.CreateModuleContent(device);
			this.parameterMonitorComponent.Initialize(device);
			// This must come after CreateModuleContent, because that method sets the height of the
			// second panel.
			this.SetOwnHeight();
		}

		/// <summary>
		/// Up to 10 modules use one column. From 11 on they split into two columns, and the first
		/// column takes the extra one. For example, 11 gives 1-6 and 7-11.
		/// </summary>
		private void CreateModuleContent(Lanrovel.Model.Device.IDevice device)
		{
			int moduleCount = this.CountModules(device);
			if (moduleCount == 0)
			{
				this.label1.Visible = true;
				this.label2.Visible = false;
				this.label1.Text = "0 " + Resources.Modules;
				return;
			}
			int firstColumnCount;
			if (moduleCount < 11)
			{
				firstColumnCount = moduleCount;
				this.label1.Text = Resources.Modules + string.Format(" {0} - {1} ", 1, moduleCount);
				this.label1.Visible = true;
				this.label2.Visible = false;
			}
			else
			{
				// With an even count the columns are equal, so 12 modules give 1-6 and 7-12.
				if (moduleCount % 2 == 0)
				{
					firstColumnCount = moduleCount / 2;
				}
				else
				{
					firstColumnCount = moduleCount / 2 + 1;
				}
				this.label1.Text = Resources.Modules + string.Format(" {0} - {1} ", 1, firstColumnCount);
				this.label2.Text = Resources.Modules + string.Format(" {0} - {1} ", firstColumnCount + 1, moduleCount);
				this.label1.Visible = true;
				this.label2.Visible = true;
			}
			for (int i = 1; i < firstColumnCount + 1; i++)
			{
				// Rows are 26 px apart, starting at y = 40. The second column sits at x = 365,
				// just right of the 350 px wide first column.
				int top = 40 + (i - 1) * 26;
				// These ids pair with the probe in CountModules: 4135 is 0x1027.
				string parameterId = "I1027:" + i;
				this.expandablePanel2.Controls.Add(this.CreateParameterControl(5, top, parameterId));
			}
			// The second column restarts at y = 40, so for 11 modules module 7 sits at top 40
			// beside module 1.
			for (int j = firstColumnCount + 1; j < moduleCount + 1; j++)
			{
				int top2 = 40 + (j - 1 - firstColumnCount) * 26;
				string parameterId2 = "I1027:" + j;
				this.expandablePanel2.Controls.Add(this.CreateParameterControl(365, top2, parameterId2));
			}
			// Controls[0] is the first label added in InitializeComponent. The panel grows by 26
			// px per row of the taller column.
			this.expandablePanel2.Height = this.expandablePanel2.Controls[0].Height + 24 + firstColumnCount * 26;
		}

		/// <summary>
		/// The 350 px width matches the 365 px offset of the second column, so the two columns do
		/// not overlap.
		/// </summary>
		private ParameterControl CreateParameterControl(int left, int top, string parameterId)
		{
			return new ParameterControl
			{
				ParameterId = parameterId,
				Left = left,
				Top = top,
				Width = 350,
				Height = 21,
				LanrovelLayout = LanrovelLayout.Left,
				ParameterMonitor = this.parameterMonitorComponent,
				Visible = true
			};
		}

		/// <summary>
		/// Counts consecutive subindexes 1, 2, ... of index 4135 until one is missing. A gap ends
		/// the count, and 0 is returned when no parameter manager exists.
		/// </summary>
		private int CountModules(Lanrovel.Model.Device.IDevice device)
		{
			IParameterManager service = SystemManager.GetService<IParameterManager>();
			if (service == null)
			{
				this.tracing.Error("ParameterManager could not be initialized");
				return 0;
			}
			int moduleCount = 0;
			// Probing starts at subindex 1 and stops at the first null, so modules after a gap are
			// never counted.
			while (service.GetParameter(device, new IndexId(4135, moduleCount + 1)) != null)
			{
				moduleCount++;
			}
			return moduleCount;
		}

		/// <summary>
		/// Re-run whenever either panel expands or collapses, so the control always matches the sum
		/// of both panels.
		/// </summary>
		private void SetOwnHeight()
		{
			this.Height = this.expandablePanel1.Height + this.expandablePanel2.Height;
		}

		private void expandablePanel2_ExpandedChanged(object sender, EventArgs e)
		{
			this.SetOwnHeight();
		}

		private void expandablePanel1_ExpandedChanged(object sender, EventArgs e)
		{
			this.SetOwnHeight();
		}

		protected override void Dispose(bool disposing)
		{
			// parameterMonitorComponent was created with this container.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout comes from the resources; the ExpandedChanged handlers wired here keep the
		/// control's height in step with both panels.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiagnosticsControl));
			this.parameterControl1 = new ParameterControl();
			this.parameterMonitorComponent = new ParameterMonitorComponent(this.components);
			this.parameterControl2 = new ParameterControl();
			this.parameterControl3 = new ParameterControl();
			this.expandablePanel1 = new ExpandablePanel();
			this.parameterControl4 = new ParameterControl();
			this.expandablePanel2 = new ExpandablePanel();
			this.label2 = new Label();
			this.label1 = new Label();
			this.expandablePanel1.SuspendLayout();
			this.expandablePanel2.SuspendLayout();
			base.SuspendLayout();
			this.parameterControl1.LanrovelLayout = LanrovelLayout.Left;
			resources.ApplyResources(this.parameterControl1, "parameterControl1");
			this.parameterControl1.Name = "parameterControl1";
			this.parameterControl1.ParameterId = "I1001";
			this.parameterControl1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl2.LanrovelLayout = LanrovelLayout.Left;
			resources.ApplyResources(this.parameterControl2, "parameterControl2");
			this.parameterControl2.Name = "parameterControl2";
			this.parameterControl2.ParameterId = "I1003:1";
			this.parameterControl2.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterControl3.LanrovelLayout = LanrovelLayout.Left;
			resources.ApplyResources(this.parameterControl3, "parameterControl3");
			this.parameterControl3.Name = "parameterControl3";
			this.parameterControl3.ParameterId = "I1014";
			this.parameterControl3.ParameterMonitor = this.parameterMonitorComponent;
			this.expandablePanel1.Controls.Add(this.parameterControl4);
			this.expandablePanel1.Controls.Add(this.parameterControl1);
			this.expandablePanel1.Controls.Add(this.parameterControl2);
			this.expandablePanel1.Controls.Add(this.parameterControl3);
			resources.ApplyResources(this.expandablePanel1, "expandablePanel1");
			this.expandablePanel1.ExpandedHeight = 91;
			this.expandablePanel1.Name = "expandablePanel1";
			this.expandablePanel1.ExpandedChanged += new EventHandler(this.expandablePanel1_ExpandedChanged);
			this.parameterControl4.LanrovelLayout = LanrovelLayout.Left;
			resources.ApplyResources(this.parameterControl4, "parameterControl4");
			this.parameterControl4.Name = "parameterControl4";
			this.parameterControl4.ParameterId = "I2359";
			this.parameterControl4.ParameterMonitor = this.parameterMonitorComponent;
			this.expandablePanel2.Controls.Add(this.label2);
			this.expandablePanel2.Controls.Add(this.label1);
			resources.ApplyResources(this.expandablePanel2, "expandablePanel2");
			this.expandablePanel2.ExpandedHeight = 53;
			this.expandablePanel2.Name = "expandablePanel2";
			this.expandablePanel2.ExpandedChanged += new EventHandler(this.expandablePanel2_ExpandedChanged);
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Inherit;
			base.Controls.Add(this.expandablePanel2);
			base.Controls.Add(this.expandablePanel1);
			base.Name = "DiagnosticsControl";
			this.expandablePanel1.ResumeLayout(false);
			this.expandablePanel2.ResumeLayout(false);
			this.expandablePanel2.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
